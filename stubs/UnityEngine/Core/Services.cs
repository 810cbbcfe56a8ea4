// Stand-in for the Unity engine's static services (Debug, Application, PlayerPrefs, Screen, Input...): written from src/'s calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4 }

    public enum TouchPhase { Moved = 1 }

    public enum KeyCode { Escape = 27, KeypadMinus = 269, KeypadPlus = 270 }

    public static class Debug
    {
        // A development build: the stand-ins were built without optimizations (the Debug configuration).
        public static bool isDebugBuild { get; } = typeof(Debug).Assembly.GetCustomAttribute<DebuggableAttribute>()?.IsJITOptimizerDisabled == true;

        public static void Log(object message) { Write(LogType.Log, message?.ToString() ?? "Null", ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, message?.ToString() ?? "Null", ""); }
        public static void LogError(object message) { Write(LogType.Error, message?.ToString() ?? "Null", ""); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }

        static void Write(LogType type, string text, string stack)
        {
            if (type == LogType.Log)
            {
                Console.Out.WriteLine(text);
            }
            else
            {
                Console.Error.WriteLine(type + ": " + text + (stack.Length > 0 ? "\n" + stack : ""));
            }
            Application.RaiseLog(text, stack, type);
        }
    }

    public static class Application
    {
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string text, string stack, LogType type) { logMessageReceived?.Invoke(text, stack, type); }

        public static string dataPath => EngineSettings.dataPath;
        public static string streamingAssetsPath => EngineSettings.streamingAssetsPath;
        public static string persistentDataPath => Directory.CreateDirectory(EngineSettings.persistentDataPath).FullName;
        public static RuntimePlatform platform => EngineSettings.platform;
        public static string version => EngineSettings.version;
        public static NetworkReachability internetReachability => EngineSettings.internetReachability;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is always true here, even when platform names an editor, while Unity gives false in
        /// the editor outside Play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isEditor => platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.LinuxEditor;

        /// <summary>
        /// The request is recorded here on every platform, while Unity ignores Quit in the editor.
        /// </summary>
        public static void Quit() { EngineLoop.quitRequested = true; }
    }

    // Values are kept as "i:5" / "f:1.5" in a JSON file under persistentDataPath; Save writes the file.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Drop() { s_Values = null; }

        static Dictionary<string, string> Values => s_Values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        static string Get(string key, char kind)
        {
            return Values.TryGetValue(key, out string v) && v.Length > 1 && v[0] == kind ? v.Substring(2) : null;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width => EngineSettings.screenWidth;
        public static int height => EngineSettings.screenHeight;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// The orientation is derived from the size here and can't be set; width equal to height
        /// gives Portrait. Unity reports the device orientation and lets scripts set it.
        /// </summary>
        public static ScreenOrientation orientation => width > height ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
        public static Rect safeArea => EngineSettings.safeArea ?? new Rect(0, 0, width, height);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Handheld
    {
        /// <summary>
        /// This does nothing here, while Unity vibrates the device on handheld platforms.
        /// </summary>
        public static void Vibrate() { }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Input reads a static state that the start program or tests set between frames; edges (mouse down/up, button up, key down) last one frame.
    public static class Input
    {
        static readonly bool[] s_Mouse = new bool[3], s_MouseDown = new bool[3], s_MouseUp = new bool[3];
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static readonly HashSet<string> s_Buttons = new HashSet<string>(), s_ButtonsUp = new HashSet<string>();
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeysDown = new HashSet<KeyCode>();
        static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static int touchCount => s_Touches.Length;
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        public static bool GetMouseButton(int button) { return s_Mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return s_MouseUp[button]; }
        /// <summary>
        /// An unknown axis name gives 0 here, while Unity throws an ArgumentException for an axis
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return s_Axes.TryGetValue(axisName, out float v) ? v : 0f; }
        /// <summary>
        /// An unknown button name gives false here, while Unity throws an ArgumentException for a
        /// button that is not set up.
        /// </summary>
        public static bool GetButton(string buttonName) { return s_Buttons.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return s_ButtonsUp.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }

        public static void SetMouseButton(int button, bool held)
        {
            if (s_Mouse[button] != held)
            {
                (held ? s_MouseDown : s_MouseUp)[button] = true;
            }
            s_Mouse[button] = held;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held && s_Keys.Add(key))
            {
                s_KeysDown.Add(key);
            }
            else if (!held)
            {
                s_Keys.Remove(key);
            }
        }

        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }

        public static void SetButton(string buttonName, bool held)
        {
            if (!held && s_Buttons.Remove(buttonName))
            {
                s_ButtonsUp.Add(buttonName);
            }
            else if (held)
            {
                s_Buttons.Add(buttonName);
            }
        }

        public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }

        internal static void EndFrame()
        {
            Array.Clear(s_MouseDown);
            Array.Clear(s_MouseUp);
            s_ButtonsUp.Clear();
            s_KeysDown.Clear();
        }

        internal static void ResetState()
        {
            EndFrame();
            Array.Clear(s_Mouse);
            s_Axes.Clear();
            s_Buttons.Clear();
            s_Keys.Clear();
            s_Touches = new Touch[0];
            mousePosition = default;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // No scene files here: on the next frame the root objects not marked DontDestroyOnLoad are destroyed, then completed is raised.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // Any scene name is accepted here, while Unity logs an error and returns null for a
            // scene that is not in the build.
            var op = new AsyncOperation();
            EngineLoop.RunNextFrame(() =>
            {
                EngineLoop.DestroyRoots(false);
                op.SetDone();
            });
            return op;
        }
    }
}
