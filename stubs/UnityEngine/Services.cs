// Stand-in for the Unity engine, which is not rebuilt here: time, input, saved preferences,
// the application, logging and the immediate-mode GUI. What a device would show is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        // Scaled time since the start.
        public static float time { get { return (float)now; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static int touches;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
        /// missing from the input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static int touchCount { get { return touches; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        // Lines are drawn only in the editor's scene view.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>
        /// This stub returns a fixed string, while Unity returns the version set in the project's
        /// player settings.
        /// </summary>
        public static string version { get { return "1.0.0"; } }
        public static int loadedLevel { get { return EngineHost.loadedLevel; } }

        public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
        public static void LoadLevel(string name) { EngineHost.RequestLoad(EngineHost.SceneIndex(name)); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            // This stub only prints and sets a flag for the host, while Unity closes the running
            // player and writes PlayerPrefs to disk as it quits.
            EngineHost.QuitRequested = true;
        }

        /// <summary>
        /// Nothing is opened in this stub, while Unity hands the address to the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    // Values live in memory; Save writes them to the file named by PLAYERPREFS_PATH (else
    // PlayerPrefs.txt in the working folder), which the next process reads.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
                return string.IsNullOrEmpty(path) ? "PlayerPrefs.txt" : path;
            }
        }

        internal static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] f = line.Split('\t');
                            if (f.Length != 3) continue;
                            string key = Unescape(f[1]), v = Unescape(f[2]);
                            if (f[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                            else if (f[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                            else values[key] = v;
                        }
                }
                return values;
            }
        }

        internal static void Clear() { values = new Dictionary<string, object>(); }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t')
                  .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The 1300 by 700 size is fixed in this stub, while Unity reports the current screen or
        /// window size in pixels.
        /// </summary>
        public static int width { get { return 1300; } }
        public static int height { get { return 700; } }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle label = new GUIStyle();
    }

    // OnGUI's drawing is recorded for the host (EngineHost.Gui) instead of rendered.
    public static class GUI
    {
        public static Color color = Color.white;
        public static Color contentColor = Color.white;
        public static GUISkin skin { get; } = new GUISkin();

        public static void Box(Rect position, string text)
        {
            EngineHost.guiDrawing.Add(string.Format(CultureInfo.InvariantCulture, "Box ({0}, {1}, {2}, {3}) {4}",
                position.x, position.y, position.width, position.height, text));
        }
    }

    // Gizmos are drawn only in the editor's scene view.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
