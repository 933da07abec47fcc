// Stand-in for the Unity engine (UnityEngine): time, screen, device, application, logging, saved
// preferences, screenshots and the on-screen keyboard. PlayerPrefs live in memory and are saved to
// one file (PLAYERPREFS_FILE, else a file in the user's local application data), so settings and
// scores last between runs; a null FilePath keeps them in memory only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// This is fixed at one sixtieth of a second, whereas Unity measures each frame. As a
        /// result, Run's frame count and every wait are exact: Run(1f) steps 60 frames.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    // The host sets the screen it stands in for.
    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static float dpi { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This is built from the machine and user names, not the hardware-derived identifier that
        /// Unity reports.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName + "-" + Environment.UserName;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public enum SystemLanguage
    {
        Arabic, ChineseSimplified, ChineseTraditional, English, French, German, Indonesian, Italian,
        Japanese, Korean, Portuguese, Russian, Spanish, Unknown
    }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                // The language is read from the current UI culture. A language that has no case
                // below gives Unknown, even where Unity has a value for it.
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "ar": return SystemLanguage.Arabic;
                    case "zh":
                        bool traditional = culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") || culture.Name.EndsWith("MO");
                        return traditional ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "id": return SystemLanguage.Indonesian;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// The URL is only recorded and logged; unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, JsonElement> values = Load(DefaultFilePath);
        private static string filePath = DefaultFilePath;

        private static string DefaultFilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "PeriodicTableQuiz", "playerprefs.json");

        // Setting it loads that file (or starts empty when null or missing).
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                values.Clear();
                foreach (KeyValuePair<string, JsonElement> entry in Load(value)) values[entry.Key] = entry.Value;
            }
        }

        private static Dictionary<string, JsonElement> Load(string path) =>
            path != null && File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                : new Dictionary<string, JsonElement>();

        /// <summary>
        /// Every Set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk on
        /// Save or when the application quits.
        /// </summary>
        private static void Set(string key, object value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
            if (filePath == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllText(filePath, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out JsonElement value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : defaultValue;
    }

    // Writes a blank placeholder image where Unity would save the screen.
    public static class ScreenCapture
    {
        private const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==";

        public static string outputDirectory = Directory.GetCurrentDirectory();
        public static readonly List<string> captured = new List<string>();

        public static void CaptureScreenshot(string filename)
        {
            // The file is written at once, relative to outputDirectory; Unity captures the screen
            // at the end of the frame.
            string path = Path.Combine(outputDirectory, filename);
            File.WriteAllBytes(path, Convert.FromBase64String(BlankPng));
            captured.Add(path);
            Debug.Log("Screenshot: " + path);
        }
    }

    public enum TouchScreenKeyboardType { Default, NumberPad, NumbersAndPunctuation }

    // The host sets status (Done when the player closes the keyboard with Done).
    public class TouchScreenKeyboard
    {
        public enum Status { Visible, Done }

        public Status status { get; set; } = Status.Visible;
    }

    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    // Play marks the source played; no sound is made.
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This value is only stored; unlike Unity, nothing plays the clip when the object wakes.
        /// </summary>
        public bool playOnAwake { get; set; } = true;
        public AudioClip clip { get; set; }
        public int timesPlayed { get; private set; }

        public void Play() => timesPlayed += 1;
    }

    public class Canvas : Behaviour { }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
