// Stand-in for the Unity engine: the application, saved preferences, logging, randomness, the
// screen, web requests and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum SystemLanguage
    {
        English = 10,
        French = 14,
        German = 15,
        Indonesian = 20,
        Italian = 21,
        Korean = 23,
        Polish = 27,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        Thai = 36,
        Turkish = 37,
        Vietnamese = 39,
        Unknown = 42,
    }

    public static class Application
    {
        /// <summary>The game runs as its Android build.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>The player's folder stands for the app package.</summary>
        public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }

        /// <summary>Where PlayerPrefs keeps its file; the player picks it.</summary>
        public static string persistentDataPath { get; set; }

        /// <summary>From the process's culture; Unknown where no language fits.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentCulture;
                while (!culture.IsNeutralCulture && !culture.Equals(CultureInfo.InvariantCulture)) culture = culture.Parent;
                SystemLanguage language;
                return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// This stub only writes the URL to the log, whereas Unity's OpenURL opens it with the
        /// system's handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("open URL: " + url); }

        public static void Quit() { Engine.Quit(); }
    }

    /// <summary>Strings kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '\t' }, 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { return HasKey(key) ? Values[key] : ""; }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// The context object is ignored here; in Unity it ties the console entry to that object in
        /// the Editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed at 720 by 1280 here, while Unity reports the current screen's
        /// size in pixels.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    /// <summary>
    /// Reads at once. "jar:file://PACKAGE!/ENTRY" reads ENTRY inside the package folder, as the
    /// Android build reads its assets; "file://PATH" reads the file.
    /// </summary>
    public class WWW
    {
        public WWW(string url)
        {
            string path = url.StartsWith("jar:file://") ? url.Substring(11).Replace("!/", "/") : url.Replace("file://", "");
            text = File.ReadAllText(path);
        }

        public string text { get; private set; }
    }

    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is dropped here, whereas in Unity adding this component also adds the
        /// required one.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        internal event Action listeners;

        public void Invoke() { if (listeners != null) listeners(); }
    }
}
