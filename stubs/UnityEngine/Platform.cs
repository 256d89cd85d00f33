// Stand-in for the Unity engine: time, input fed by the host, the log, saved preferences, the
// application, screen, quality and audio settings, and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>One frame's length times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled time since the start.</summary>
        public static float time { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        C,
        Escape
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        /// <summary>
        /// An axis never set with SetAxis reads 0 in this stub, unlike Unity, which throws an
        /// ArgumentException for an axis the input manager does not define.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>Host side: the key is down for the next frame.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        /// <summary>Host side: the axis holds this value until changed.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void BeginFrame()
        {
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void EndFrame() { down.Clear(); }

        internal static void Clear()
        {
            pressed.Clear();
            down.Clear();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    /// <summary>Kept in a file in Application.persistentDataPath, read at first use and written at each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        prefs[p[0]] = p[1] == "int" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture);
                    }
                return prefs;
            }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in prefs)
                lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + ((IFormattable)kv.Value).ToString("R", CultureInfo.InvariantCulture));
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Host side: forgets what was read, so the next use reads the file again, as after a restart.</summary>
        internal static void Unload() { prefs = null; }
    }

    public static class Application
    {
        /// <summary>The web page the game runs in: the setting GAME_URL, else empty.</summary>
        public static string absoluteURL { get { return Environment.GetEnvironmentVariable("GAME_URL") ?? ""; } }

        /// <summary>The setting GAME_DATA, else a folder in the user's local application data.</summary>
        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("GAME_DATA")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ParkingGame");
            }
        }

        /// <summary>
        /// This stub only logs the address, unlike Unity, which opens it in a browser or the
        /// system's handler. Tests look for this log line.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application: open URL " + url); }

        /// <summary>There is no renderer, so nothing is written.</summary>
        public static void CaptureScreenshot(string filename) { Debug.Log("Application: screenshot asked for, " + filename); }

        /// <summary>Sends OnApplicationQuit, then ends the host's loop.</summary>
        public static void Quit()
        {
            if (Engine.HasQuit) return;
            foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
                Engine.Send((MonoBehaviour)o, "OnApplicationQuit", null);
            Engine.HasQuit = true;
        }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    public static class Screen
    {
        public static bool fullScreen { get; private set; }
        public static Resolution currentResolution { get; private set; } = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

        public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen, 0); }

        /// <summary>
        /// In this stub, width, height and refresh rate are only logged and only fullScreen is
        /// kept, unlike Unity, which applies the new size to the window.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            fullScreen = fullscreen;
            Debug.Log("Screen: " + width + "x" + height + (fullscreen ? " fullscreen" : " windowed"));
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }
}
