// Stand-in for the Unity engine's services to scripts: time, input, screen, application,
// log, PlayerPrefs, scene loading, the web request and the phone's Java bridge. Input and
// the prefs file are set by the host (example/) and the tests through members of their own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { Alpha2, C, E, F, Q, V, X, Z, RightShift }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        public static Vector3 acceleration { get; set; }

        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
        /// <summary>True on the first frame the key is held.</summary>
        public static bool GetKeyDown(KeyCode key) { int frame; return held.TryGetValue(key, out frame) && frame == Time.frameCount; }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (!held.ContainsKey(key)) held[key] = Time.frameCount + 1;
        }

        internal static void Reset() { axes.Clear(); held.Clear(); acceleration = Vector3.zero; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// This field is only stored here and keeps no device awake, unlike Unity's
        /// Screen.sleepTimeout.
        /// </summary>
        public static int sleepTimeout;
        /// <summary>
        /// Width and height are fixed here, where Unity reports the real screen's size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Application
    {
        /// <summary>
        /// Both names are fixed strings here, where Unity reads them from the player settings.
        /// </summary>
        public static string identifier { get { return "com.example.bikedriving3d"; } }
        public static string productName { get { return "Bike Racing 3D"; } }
        /// <summary>
        /// This gives the program's base directory here, not Unity's StreamingAssets folder.
        /// </summary>
        public static string streamingAssetsPath { get { return AppContext.BaseDirectory; } }
        /// <summary>
        /// The URL is only logged here and nothing is opened, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
        /// <summary>
        /// The application does not quit here; the call is logged and Engine.QuitRequested is set.
        /// </summary>
        public static void Quit() { Debug.Log("Application quits"); Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Kept in memory, and in a plain text file when the host names one, a line a key.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 3) continue;
                string v = string.Join("\t", parts.Skip(2));
                values[parts[1]] = parts[0] == "int" ? int.Parse(v) : parts[0] == "float" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); Save(); }

        /// <summary>
        /// Every change is written to the file at once here, where Unity keeps changes in memory
        /// until Save or a normal quit.
        /// </summary>
        static void Set(string key, object value) { values[key] = value; Save(); }

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + kv.Key + "\t"
                + (kv.Value is float ? ((float)kv.Value).ToString(System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
        }
    }

    /// <summary>Constructed only by a method nothing calls: no network is reached, so it answers an error.</summary>
    public class WWW
    {
        public string error = "no network here";
        public WWW(string url) { }
    }

    /// <summary>The phone's Java bridge: prints each call it gets and answers GetStatic with the field's name.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (!(this is AndroidJavaClass)) Print("new", args);
        }

        void Print(string method, object[] args)
        {
            Debug.Log("Java: " + className + "." + method + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")");
        }

        public void Call(string methodName, params object[] args) { Print(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return this is T ? (T)(object)this : default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)fieldName;
            return (T)(object)new AndroidJavaClass(fieldName);
        }

        public override string ToString() { return className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Engine.activeScene; }
        /// <summary>Progress climbs over several frames to 0.9; the scene loads once activation is allowed.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.LoadAsync(sceneBuildIndex); }
    }
}
