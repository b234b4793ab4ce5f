// Stand-in for the Unity engine's platform services (UnityEngine, UnityEngine.SceneManagement):
// time, input fed by the host, logging, application paths and language, PlayerPrefs kept in a
// file, resources and scenes registered by the host, and the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Answers from the touch and mouse state the host sets, as a device would feed it.</summary>
    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static Touch[] frameTouches = new Touch[0];
        internal static bool pressed, wasPressed, down, up;

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return frameTouches.Length; } }

        public static Touch GetTouch(int index) { return frameTouches[index]; }
        /// <summary>
        /// Only button 0 is tracked: buttons 1 and 2 always read false here, while Unity reports
        /// the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void BeginFrame()
        {
            frameTouches = touches;
            touches = new Touch[0];
            down = pressed && !wasPressed;
            up = !pressed && wasPressed;
        }

        internal static void EndFrame()
        {
            wasPressed = pressed;
            frameTouches = new Touch[0];
            down = up = false;
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLog(text, type);
        }

        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }

        /// <summary>Nothing is drawn: rendering is not rebuilt.</summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        /// <summary>A stable folder; the PERSISTENT_DATA_PATH environment variable points it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-standin");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The language of the process's culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                if (!culture.IsNeutralCulture) culture = culture.Parent;
                SystemLanguage lan;
                return Enum.TryParse(culture.EnglishName.Split(' ')[0], out lan) ? lan : SystemLanguage.Unknown;
            }
        }

        internal static void RaiseQuitting() { if (quitting != null) quitting(); }

        internal static void RaiseLog(string text, LogType type)
        {
            // The stack trace handed to logMessageReceived is always empty here, while Unity
            // passes the logging call's stack trace.
            if (logMessageReceived != null) logMessageReceived(text, "", type);
        }
    }

    /// <summary>Values live in memory; Save writes them to a file that the next start reads back.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                        foreach (var line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public static class Resources
    {
        /// <summary>The asset the host registered under that path, null otherwise.</summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            return Engine.resources.TryGetValue(path, out asset) ? asset as T : null;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The size changes at once and fullscreen is ignored; Unity applies a resolution
            // switch when the current frame ends.
            Screen.width = width;
            Screen.height = height;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeScene = "";

        public static Scene GetActiveScene() { return new Scene { name = activeScene }; }

        /// <summary>Destroys every object not kept and builds the scene the host registered under that name.</summary>
        public static void LoadScene(string sceneName)
        {
            Action build;
            if (!Engine.scenes.TryGetValue(sceneName, out build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // The new scene is built at once inside this call; Unity loads a scene given to
            // LoadScene on the next frame.
            foreach (var o in Engine.scene.ToArray())
                if (!o.kept && o.transform.parent == null) Object.Destroy(o);
            activeScene = sceneName;
            build();
        }
    }
}
