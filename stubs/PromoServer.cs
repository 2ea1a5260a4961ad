// Stand-in for the studio's promotion server: serves the files in promo/ (the more-games plist, the
// rating plist and blank placeholder icons) over HTTP on loopback. In a plist, {server} stands for
// the server's own address.
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class PromoServer
{
    /// <summary>Starts serving on 127.0.0.1 at the port given (0: any free one); returns the base address.</summary>
    public static string Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
        new Thread(() => Serve(listener, address)) { IsBackground = true }.Start();
        return address;
    }

    static void Serve(TcpListener listener, string address)
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "promo");
        while (true)
        {
            using var client = listener.AcceptTcpClient();
            var stream = client.GetStream();
            var reader = new StreamReader(stream);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            string path = Path.Combine(folder, Path.GetFileName(request.Length > 1 ? request[1] : ""));
            byte[] body = File.Exists(path) ? File.ReadAllBytes(path) : Encoding.ASCII.GetBytes("not found");
            if (path.EndsWith(".plist")) body = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).Replace("{server}", address));
            string head = (File.Exists(path) ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
        }
    }
}
