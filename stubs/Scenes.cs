// Stand-in for Unity's scenes, Application and PlayerPrefs (UnityEngine,
// UnityEngine.SceneManagement). A scene is registered as the code that builds its objects; a load
// happens at the end of the frame. PlayerPrefs are kept in a file so they survive a restart.
using System.Globalization;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static Scene active;
        internal static int? pending;

        /// <summary>Adds a scene to the build; its index is the order of registration.</summary>
        public static void Register(string name, Action build) => scenes.Add((name, build));
        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pending = scenes.FindIndex(s => s.name == sceneName);
    }
}

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Writable and fixed here; Unity's Application.identifier is read-only and set by the
        /// build.
        /// </summary>
        public static string identifier = "com.samplestudio.fpsshooter";
        /// <summary>
        /// Never changes unless a test sets it; Unity reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static event Action quitting;

        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting?.Invoke();
        }

        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        /// <summary>
        /// Returns nothing and only sets the pending load, unlike Unity's LoadLevelAsync, which
        /// returns an AsyncOperation.
        /// </summary>
        public static void LoadLevelAsync(string name) => SceneManager.LoadScene(name);
    }

    public static class PlayerPrefs
    {
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "fps-shooter", "prefs.txt");
        static Dictionary<string, object> data;

        /// <summary>The file the values are kept in.</summary>
        public static string file
        {
            get => path;
            set { path = value; data = null; }
        }

        static Dictionary<string, object> Data => data ??= !File.Exists(path) ? new Dictionary<string, object>() :
            File.ReadLines(path).Select(l => l.Split('\t', 3)).ToDictionary(p => p[0], p => p[1] == "i" ? int.Parse(p[2])
                : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2]);

        static T Get<T>(string key, T defaultValue) => Data.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

        /// <summary>
        /// Each change rewrites the whole file at once; Unity keeps changes in memory until Save or
        /// a normal quit.
        /// </summary>
        static void Set(string key, object value)
        {
            Data[key] = value;
            Save();
        }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteKey(string key)
        {
            Data.Remove(key);
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Data.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}
