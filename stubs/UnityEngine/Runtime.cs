// Stand-in for the Unity engine, not the engine: Time, Input, Application, Debug and PlayerPrefs,
// with the enums the scripts name; only the members that the game and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { D, Escape, P }

    public static class Input
    {
        /// <summary>True during the frame after the host pressed that key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return PlayerLoop.IsDown(key);
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Bulgarian, Catalan, Chinese, ChineseSimplified, ChineseTraditional, Czech,
        Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian,
        SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public enum RuntimePlatform { Android, WindowsEditor, LinuxPlayer }

    public static class Application
    {
        /// <summary>The English name of the current UI culture's language, else Unknown.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (!culture.IsNeutralCulture)
                    culture = culture.Parent;
                return Enum.TryParse(culture.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>Raised when the application quits.</summary>
        public static event Action quitting;

        /// <summary>Sends OnApplicationQuit to every script, saves PlayerPrefs and raises quitting.</summary>
        public static void Quit()
        {
            PlayerLoop.Quit();
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Values held in memory, read from and written to one plain text file.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(path))
                        foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
                            values[line[1]] = line[0] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { values = new Dictionary<string, object>(); }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(v => (v.Value is int ? "int" : "string") + "\t" + v.Key + "\t" +
                Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }
    }
}
