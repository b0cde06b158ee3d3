// Stand-ins for Unity's static services: Input, Time, PlayerPrefs (kept in memory), Application,
// Screen and Debug (writes to standard error, as Unity's log).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Input
    {
        internal static bool tapped;
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition;

        // True for the one frame after the host taps.
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
        /// <summary>
        /// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
        /// not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0; }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum SystemLanguage { Unknown, English, Russian, Ukrainian, Belarusian, German, French, Spanish, Italian, Portuguese, Polish, Chinese, Japanese, Korean }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        // From the machine's UI language; the host may set it.
        public static SystemLanguage systemLanguage = FromCulture(CultureInfo.CurrentUICulture);

        static SystemLanguage FromCulture(CultureInfo c)
        {
            var language = (c.IsNeutralCulture ? c : c.Parent).EnglishName;
            return Enum.TryParse(language, out SystemLanguage l) ? l : SystemLanguage.Unknown;
        }

        public static void LoadLevel(string name) { Host.pendingLoad = name; }
        public static void LoadLevel(int index) { Host.pendingLoad = Host.SceneName(index); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 in this stub, while Unity reports the real screen size.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }
}
