// Stand-in for the Unity player's services the scripts call: Application, PlayerPrefs (kept in a
// file), Debug, Resources (read from the game's Resources folder), JsonUtility (public fields,
// through System.Text.Json), Screen, Input (set by the host), QualitySettings, Shader, SystemInfo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Static services whose state lives in fields that the host or a test sets and reads back:
    /// opened URLs, the log, input, the quality level and shader keywords. PlayerPrefs reads its
    /// JSON file on first use and writes it only on Save or Quit.
    /// </summary>
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian,
        Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish,
        Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool runInBackground;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version = "2.8";
        public static readonly List<string> openedUrls = new List<string>();

        /// <summary>The machine's language, from its culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                if (!c.IsNeutralCulture && !c.Parent.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
                SystemLanguage lang;
                return Enum.TryParse(c.EnglishName.Split(' ')[0], out lang) ? lang : SystemLanguage.Unknown;
            }
        }


        public static void OpenURL(string url)
        {
            // Records and prints the URL; Unity opens it in the browser.
            openedUrls.Add(url);
            Console.WriteLine("[open url] " + url);
        }

        /// <summary>The app closes as a phone's does: it goes to the background (OnApplicationPause), then OnApplicationQuit to every script.</summary>
        public static void Quit()
        {
            if (EngineLoop.quitRequested) return;
            EngineLoop.quitRequested = true;
            EngineLoop.SendToAll("OnApplicationPause", true);
            EngineLoop.SendToAll("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        /// <summary>The file the prefs are kept in: PLAYERPREFS_FILE, or playerprefs.json here.</summary>
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";

        static Dictionary<string, JsonElement> all()
        {
            if (values == null)
                values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
            return values;
        }

        /// <summary>Drops what is held in memory so that the file is read again (a new run of the player).</summary>
        public static void Reload() { values = null; }

        static void set(string key, object value) { all()[key] = JsonSerializer.SerializeToElement(value); }

        public static bool HasKey(string key) { return all().ContainsKey(key); }
        public static void DeleteKey(string key) { all().Remove(key); }
        public static void SetString(string key, string value) { set(key, value); }
        public static void SetInt(string key, int value) { set(key, value); }
        public static void SetFloat(string key, float value) { set(key, value); }

        public static string GetString(string key, string defaultValue = "")
        {
            JsonElement e;
            return all().TryGetValue(key, out e) ? (e.ValueKind == JsonValueKind.String ? e.GetString() : e.ToString()) : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            JsonElement e;
            return all().TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            JsonElement e;
            return all().TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue;
        }

        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(all())); }
    }

    public static class Debug
    {
        /// <summary>Set to false to keep the log quiet (tests).</summary>
        public static bool echo = Environment.GetEnvironmentVariable("UNITY_LOG") != "0";
        public static readonly List<string> log = new List<string>();

        static void write(string kind, object message)
        {
            string line = kind + message;
            lock (log) log.Add(line);
            if (echo) Console.Error.WriteLine(line);
        }

        public static void Log(object message) { write("[log] ", message); }
        public static void LogWarning(object message) { write("[warning] ", message); }
        public static void LogError(object message) { write("[error] ", message); }
        public static void LogException(Exception e) { write("[exception] ", e); }
        /// <summary>
        /// The draw calls do nothing here; Unity shows the lines in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public static class Resources
    {
        /// <summary>The folder Resources.Load reads: the game's Resources beside the program.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        static string find(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(root, path));
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
        }

        /// <summary>Text files come back as TextAsset; missing art as a blank placeholder of the asked type.</summary>
        public static Object Load(string path) { return Load(path, null); }

        public static Object Load(string path, Type type)
        {
            string file = find(path);
            if (file != null && (type == null || type == typeof(TextAsset)) && !file.EndsWith(".png"))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            // A missing asset of an Object type gives a blank, named instance here, where Unity
            // gives null. A found .png also gives a blank object, not its image.
            if (type != null && typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
                return blank(type, Path.GetFileName(path));
            return null;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(root, path);
            if (!Directory.Exists(dir)) return new T[0];
            // Gives blank objects named after the files, one for every file whatever its type,
            // instead of loaded assets.
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f => (T)blank(typeof(T), Path.GetFileNameWithoutExtension(f))).ToArray();
        }

        internal static Object blank(Type type, string name)
        {
            var o = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
            o.name = name;
            return o;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals };

        /// <summary>
        /// Unlike Unity's JsonUtility, System.Text.Json here also handles public properties, not
        /// only serializable fields.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public TouchPhase phase;
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Return, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    /// <summary>Input as the host reports it: touches, keys held, the mouse and the accelerometer.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool mousePresent;
        public static readonly bool[] mouseButtons = new bool[3];
        public static readonly bool[] mouseButtonsDown = new bool[3];
        public static readonly bool[] mouseButtonsUp = new bool[3];
        public static Vector3 acceleration;
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseButtonsDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseButtonsUp[button]; }
    }

    public static class QualitySettings
    {
        public static int level;
        public static void SetQualityLevel(int index) { level = index; }
        /// <summary>
        /// The expensive-changes flag is ignored; Unity uses it to decide whether costly settings
        /// apply at once.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Shader
    {
        public static readonly HashSet<string> keywords = new HashSet<string>();
        public static void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { keywords.Remove(keyword); }
    }

    public static class SystemInfo
    {
        public static Rendering.GraphicsDeviceType graphicsDeviceType = Rendering.GraphicsDeviceType.Null;
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { OpenGLES2, OpenGLES3, Metal, Vulkan, Null }
}
