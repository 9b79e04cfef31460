// Stand-in for the Unity engine: the engine-wide services (time, application, saved preferences,
// screen, listener, immediate-mode GUI and input).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, real;
        internal static float delta;

        public static float timeScale = 1;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get { return delta; } }
        /// <summary>Unscaled, from the program's start.</summary>
        public static float realtimeSinceStartup { get { return (float)real; } }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Host.level; } }
        public static bool isEditor { get { return false; } }

        /// <summary>Replaces the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) { Host.pendingLevel = index; }

        /// <summary>Ends the host's loop after the frame.</summary>
        public static void Quit() { Host.quit = true; }
    }

    public static class PlayerPrefs
    {
        public class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        /// <summary>The file that Save writes and the next start reads back.</summary>
        public static string path = "PlayerPrefs.json";
        static Store store;

        static Store Data
        {
            get { return store ?? (store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store()); }
        }

        public static int GetInt(string key) { int v; return Data.ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { Data.ints[key] = value; }
        public static string GetString(string key) { string v; return Data.strings.TryGetValue(key, out v) ? v : ""; }
        public static void SetString(string key, string value) { Data.strings[key] = value; }
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Data)); }
        public static void DeleteAll() { store = new Store(); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class GUI
    {
        internal static string typed;

        public static void Box(Rect position, string text) { }

        /// <summary>What the user typed into it, cut to maxLength, else the text it was given.</summary>
        public static string TextField(Rect position, string text, int maxLength)
        {
            if (typed == null) return text;
            string t = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            typed = null;
            return t;
        }
    }

    public static class Input
    {
        internal static bool mouseDown;

        public static Vector3 acceleration { get; internal set; }
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
    }
}
