// Stand-in for the Unity engine's platform services (no Unity here): PlayerPrefs kept in a file, Input fed
// per frame by the host, Application, Time and Screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }
    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }
    public enum SystemLanguage { English, Spanish, Russian, Portuguese, French, German, Turkish, Italian, Unknown }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>The file the values are kept in; setting it loads what it holds.</summary>
        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
        }

        static void save() { if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value)); }
        static void set(string key, string value) { values[key] = value; save(); }

        public static void SetInt(string key, int value) { set(key, "i" + value); }
        public static void SetString(string key, string value) { set(key, "s" + value); }
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v[0] == 's' ? v.Substring(1) : ""; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); save(); }
    }

    public static class Input
    {
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool mousedown, mouseheld;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Only button 0 is tracked; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mousedown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseheld; }
    }

    public static class Application
    {
        public static bool isMobilePlatform;
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = language(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        static SystemLanguage language(string code)
        {
            var i = Array.IndexOf(new[] { "en", "es", "ru", "pt", "fr", "de", "tr", "it" }, code);
            return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
        }

        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Log("open " + url); }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step of one over the target rate, or 1/60 when none is set; Unity measures the
        /// real time between frames.
        /// </summary>
        public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
        public static float time => (float)Engine.now;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable sizes; in Unity these are read-only and come from the actual display.
        /// </summary>
        public static int width = 1080, height = 1920;
    }
}
