// Stand-in for Unity's sound, animation, text mesh, textures and WWW downloads (UnityEngine).
// Nothing is heard or drawn: a source shows the clip it last played. WWW fetches http(s) and
// file:// addresses at once; a coroutine that yields it goes on in the next frame.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        AudioClip played;
        public void Play() => played = clip;
        public override string Show() => played == null ? base.Show() : "sound " + played.name + (volume == 0 ? " (muted)" : "");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        readonly SortedSet<string> on = new SortedSet<string>();
        public void SetBool(string name, bool value)
        {
            if (value) on.Add(name); else on.Remove(name);
        }
        public override string Show() => on.Count == 0 ? null : "anim " + string.Join(",", on);
    }

    public class TextMesh : Component
    {
        public string text = "";
        public override string Show() => "\"" + text + "\"";
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        /// <summary>The sprite is named by its size, which is what the screen shows of it.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { name = (int)rect.width + "x" + (int)rect.height, texture = texture };
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly string text = "", error;
        readonly byte[] bytes = new byte[0];

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile) bytes = File.ReadAllBytes(uri.LocalPath);
                else
                {
                    var reply = http.GetAsync(uri).Result;
                    bytes = reply.Content.ReadAsByteArrayAsync().Result;
                    if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                }
                text = System.Text.Encoding.UTF8.GetString(bytes);
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        /// <summary>Sizes the texture from the PNG received; anything else gives Unity's 8x8 "?" image.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
            texture.width = png ? bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19] : 8;
            texture.height = png ? bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23] : 8;
        }

        /// <summary>The download is read whole on creation, so nothing is held open to release.</summary>
        public void Dispose() { }
    }
}
