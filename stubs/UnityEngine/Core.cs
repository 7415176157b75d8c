// Stand-in for Unity's core services (Time, Input, Application, Screen, Debug, PlayerPrefs,
// Resources, attributes, enums): not the engine, just enough for the game's scripts to run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; } = 1;

        // The stand-in's real time is frame time, so runs repeat exactly.
        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
            realtimeSinceStartup += seconds;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0;
            timeScale = 1;
        }
    }

    public enum KeyCode { Escape, M }

    public static class Input
    {
        public static int touchCount { get; set; }
        public static bool touchSupported { get; set; }
        public static Vector3 mousePosition { get; set; }
        static HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// A key reads as up on the frame right after the frame it was down, whether or not it was
        /// released; Unity reports up only when the key is let go.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        internal static void Press(KeyCode key) => queued.Add(key);

        internal static void NextFrame()
        {
            up = down;
            down = queued;
            queued = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            touchCount = 0;
            touchSupported = false;
            mousePosition = Vector3.zero;
            queued.Clear(); down.Clear(); up.Clear();
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum SystemLanguage
    {
        Chinese, Danish, English, French, German, Italian, Japanese, Korean, Norwegian, Polish, Portuguese,
        Russian, Spanish, Turkish, ChineseSimplified, ChineseTraditional
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static RuntimePlatform platform { get; set; }
        // A device reports its system language: here the machine's UI culture, English when unknown.
        public static SystemLanguage systemLanguage { get; set; } =
            Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.English;
        /// <summary>
        /// A fixed string whatever the build, unlike Unity, which gives the app's bundle
        /// identifier.
        /// </summary>
        public static string identifier => "com.Company.ProductName";
        public static int targetFrameRate { get; set; } = -1;
        public static int loadedLevel => Engine.activeScene;

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        /// <summary>
        /// Only writes the URL to the console, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        /// <summary>
        /// Only sets a flag on Engine, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;

        internal static void Raise(string condition, string stackTrace, LogType type) =>
            logMessageReceived?.Invoke(condition, stackTrace ?? Environment.StackTrace, type);

        internal static void Reset()
        {
            platform = RuntimePlatform.LinuxPlayer;
            systemLanguage = SystemLanguage.English;
            targetFrameRate = -1;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 and settable, unlike Unity, where width and height are read-only
        /// and come from the display.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        internal static void Reset()
        {
            width = 1280;
            height = 720;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log, "");
        public static void LogWarning(object message) => Write(message, LogType.Warning, "Warning: ");
        public static void LogError(object message) => Write(message, LogType.Error, "Error: ");
        public static void LogException(Exception exception) =>
            Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, "Exception: ", exception.StackTrace);

        static void Write(object message, LogType type, string prefix, string stackTrace = null)
        {
            string text = message is null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
            Console.WriteLine(prefix + text);
            Application.Raise(text, stackTrace, type);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        // When the host names a file, the prefs are read from it and every change is written back.
        internal static string File
        {
            get => file;
            set
            {
                file = value;
                values.Clear();
                if (file == null || !System.IO.File.Exists(file)) return;
                foreach (var line in System.IO.File.ReadAllLines(file))
                {
                    var p = line.Split('\t');
                    string key = Uri.UnescapeDataString(p[1]), text = Uri.UnescapeDataString(p[2]);
                    values[key] = p[0] == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
                        : p[0] == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            values[key] = value;
            // Writes the file on every set, whereas Unity writes prefs at Save or on quit.
            Save();
        }

        public static void Save()
        {
            if (file == null) return;
            System.IO.File.WriteAllLines(file, values.Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
                + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() => text;
    }

    public class Font : Object { }

    public static class Resources
    {
        // A text asset is read from Resources/<path>.<any extension> beside the running assembly.
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(folder)) return null;
            var found = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
            return found == null ? null : new TextAsset(System.IO.File.ReadAllText(found)) { name = Path.GetFileName(path) };
        }

        /// <summary>
        /// The type is ignored and only text assets come back, unlike Unity, which returns an asset
        /// of the asked type.
        /// </summary>
        public static Object Load(string path, Type type) => Load(path);

        /// <summary>
        /// Always a Font named after the path, whatever type is asked for, unlike Unity, which
        /// loads that built-in asset.
        /// </summary>
        public static Object GetBuiltinResource(Type type, string path) => new Font { name = path };
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
