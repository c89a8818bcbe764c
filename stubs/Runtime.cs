// Stand-in for the Unity engine: input, time, screen, preferences, application, resources and
// raycasts, kept in memory and set by the host through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { Escape, Minus, Plus, KeypadMinus, KeypadPlus }

    public static class Input
    {
        internal static bool mouseDown;
        internal static Vector3 mouse;
        internal static Touch[] touches = new Touch[0];
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        /// <summary>
        /// Only button 0 can read as held here, whereas Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseDown;
        public static Vector3 mousePosition => mouse;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// Each frame is a fixed 1/60 s here, whereas Unity reports the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public enum ScreenOrientation { LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static ScreenOrientation orientation { get; set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory for the process, unlike Unity's PlayerPrefs, which
        /// persist between runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) ? v as string ?? "" : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
    }

    public enum SystemLanguage { English, Spanish }

    public static class Application
    {
        /// <summary>Asks the host for the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.level = name;

        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
    }

    /// <summary>Loads from the Resources folder in the current directory: name.txt or name.png.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine("Resources", path);
            if (systemTypeInstance == typeof(TextAsset) && File.Exists(file + ".txt"))
                return new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
            if (systemTypeInstance == typeof(Texture2D) && File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                // The PNG header's IHDR chunk holds width and height, big-endian, at bytes 16 and 20.
                int Read(int at) => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
                return new Texture2D(Read(16), Read(20)) { name = path };
            }
            return null;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Engine.Raycast(ray, -1, out hitInfo);
    }
}
