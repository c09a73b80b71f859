// Stand-in for the Unity engine (UnityEngine): Time on a fixed step, Debug (to standard output),
// Application, QualitySettings, Input fed by the host, and the serialization attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            deltaTime = step * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            frameCount = 0;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Write(LogType.Exception, e.GetType().Name + ": " + e.Message + (at.Length > 0 ? " (" + at + ")" : ""), e.StackTrace);
        }

        /// <summary>
        /// Only LogException passes a stack trace to logMessageReceived here; by default Unity also
        /// gives one for logs, warnings and errors.
        /// </summary>
        static void Write(LogType type, object message, string stack = "")
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
            Application.Raise(text, stack ?? "", type);
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Raise(string condition, string stack, LogType type) { logMessageReceived?.Invoke(condition, stack, type); }

        /// <summary>The stand-in runs as a Linux player; the host may set another for a run.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// This stub returns a fixed text; Unity returns the version set in the project's player
        /// settings.
        /// </summary>
        public static string version { get { return "1.0"; } }

        /// <summary>
        /// This stub returns a fixed text; Unity returns the bundle identifier from the player
        /// settings.
        /// </summary>
        public static string identifier { get { return "com.security.game"; } }

        /// <summary>Nothing opens here: the address is printed "[url] ..." and kept in OpenedURLs.</summary>
        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Debug.Log("[url] " + url);
        }

        public static readonly List<string> OpenedURLs = new List<string>();

    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }

        static int qualityLevel;

        public static int GetQualityLevel() { return qualityLevel; }

        public static void SetQualityLevel(int index) { qualityLevel = index; }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, R = 114 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; } = true;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        /// <summary>The host presses a key: GetKeyDown answers true for the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }

        internal static void EndFrame() { down.Clear(); }

        internal static void Reset() { down.Clear(); multiTouchEnabled = true; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
