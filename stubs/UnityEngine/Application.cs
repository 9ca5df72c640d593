// Stand-in for UnityEngine's Application, Debug, PlayerPrefs, SystemInfo, QualitySettings, Input, Time-free helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, OSXPlayer }

    public enum LogType { Error, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived = delegate { };

        public static int targetFrameRate;
        /// <summary>Where the stand-in keeps PlayerPrefs and cached files: PersistentData/ under the working folder.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        /// <summary>There is no browser here: the URL is printed.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        internal static void Log(string message, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            logMessageReceived(message, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message?.ToString(), LogType.Log);
        public static void LogWarning(object message) => Application.Log(message?.ToString(), LogType.Warning);
        public static void LogError(object message) => Application.Log(message?.ToString(), LogType.Error);
        public static void LogException(Exception exception) => Application.Log(exception.GetType().Name + ": " + exception.Message, LogType.Exception);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != File)
                {
                    loadedFrom = File;
                    values = System.IO.File.Exists(File)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var value) ? value : defaultValue;
        /// <summary>
        /// A value stored with SetString that parses as a number reads back here, and a SetInt
        /// value reads back through GetString; Unity keeps the two types apart and returns the
        /// default instead.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key, null), out var value) ? value : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();

        public static void DeleteKey(string key) => Values.Remove(key);

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>
        /// Only Save and DeleteAll write the file here; Unity also writes the prefs when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values));
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The machine name here, unlike the device-specific identifier that Unity returns.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class QualitySettings
    {
        static int level = 2;

        public static string[] names => new[] { "Low", "Medium", "High" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public enum KeyCode { F, Keypad2, Keypad8 }

    /// <summary>Stand-in input: the start sets the axes, keys and tilt that a player's fingers would.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; set; }
        /// <summary>
        /// An axis that was never set reads 0 here, while Unity throws for an axis missing from its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Min(max, Math.Max(min, value));
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Sin(float f) => (float) Math.Sin(f);
        public static float Cos(float f) => (float) Math.Cos(f);
    }
}
