// Stand-in for Unity's input, screen and immediate-mode GUI (UnityEngine): the host sets what the
// player does for the next frame.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, R }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition = new Vector3(400, 240, 0);
        /// <summary>Touches and keys of the coming frame; cleared after it.</summary>
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Screen
    {
        public static int width = 800, height = 480, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class GUILayout
    {
        /// <summary>The label of the GUI button the player clicks in the coming frame.</summary>
        public static string click;
        internal static readonly List<string> shown = new List<string>();

        public static bool Button(string text)
        {
            shown.Add(text);
            return text == click;
        }

        public static bool Shows(string text) => shown.Contains(text);
    }
}
