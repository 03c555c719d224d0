// Stand-in for the Unity engine: input, screen and application, all set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Escape, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
        JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15,
        Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5,
        Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9, Joystick1Button10, Joystick1Button11,
        Joystick1Button12, Joystick1Button13, Joystick1Button14, Joystick1Button15,
    }

    public static class Input
    {
        /// <summary>Touches of this frame, set by the host.</summary>
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>Keys that went down, are held, and came up this frame, set by the host.</summary>
        public static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>(), Held = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector3 acceleration;

        public static int touchCount => Touches.Count;
        public static Touch GetTouch(int i) => Touches[i];
        public static Touch[] touches => Touches.ToArray();

        /// <summary>Unity's key names: "a", "1", "escape", "up", "joystick button 14", ...</summary>
        public static KeyCode KeyFromName(string name)
        {
            name = name.Trim().ToLowerInvariant();
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            if (name.Length == 1 && char.IsLetter(name[0])) return KeyCode.A + (name[0] - 'a');
            switch (name)
            {
                case "escape": return KeyCode.Escape;
                case "space": return KeyCode.Space;
                case "return": return KeyCode.Return;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
            }
            if (name.StartsWith("joystick 1 button ")) return KeyCode.Joystick1Button0 + int.Parse(name.Substring(18));
            if (name.StartsWith("joystick button ")) return KeyCode.JoystickButton0 + int.Parse(name.Substring(16));
            return Enum.TryParse<KeyCode>(name, true, out var k) ? k : throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKey(KeyCode k) => Held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => Down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => Up.Contains(k);
        public static bool GetKey(string n) => GetKey(KeyFromName(n));
        public static bool GetKeyDown(string n) => GetKeyDown(KeyFromName(n));
        public static bool GetKeyUp(string n) => GetKeyUp(KeyFromName(n));
        /// <summary>
        /// An axis the host never set reads as 0 here, where Unity throws an ArgumentException for
        /// an axis that is not set up in its input manager.
        /// </summary>
        public static float GetAxis(string name) => Axes.TryGetValue(name, out var v) ? v : 0;

        public static void Clear() { Touches.Clear(); Down.Clear(); Held.Clear(); Up.Clear(); Axes.Clear(); acceleration = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are plain fields that stay at 1280 by 720 unless the host writes them,
        /// where Unity reports the real display size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public enum RuntimePlatform { Android }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application
    {
        /// <summary>The game ships on Android, so its Android paths run against the stand-ins.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The save folder: the environment variable PERSISTENT_DATA_PATH, else a folder under the home.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".jetgame");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static SystemLanguage systemLanguage =>
            Enum.TryParse<SystemLanguage>(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out var l) ? l : SystemLanguage.Unknown;

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.SceneCount) { Debug.LogError("Level " + index + " is not in the build"); return; }
            Engine.pendingLevel = index;
        }

        public static void LoadLevel(string name) => LoadLevel(Engine.SceneIndex(name));
        public static void Quit() => Engine.Quit();
        /// <summary>
        /// Does nothing in this stub, so QuitRequested stays set once Quit has run, where Unity's
        /// CancelQuit stops a pending quit.
        /// </summary>
        public static void CancelQuit() { }
    }

    /// <summary>The java/util/Locale calls of the game, answered from the machine's culture.</summary>
    public class AndroidJavaObject
    {
        internal readonly CultureInfo culture;
        internal AndroidJavaObject(CultureInfo culture) { this.culture = culture; }
        public T Call<T>(string method, params object[] args)
        {
            // Any arguments are ignored and the name is always English, taken from the two-letter
            // language code, where Java gives the name in the language of the given or default
            // locale; the invariant culture gives an empty string here.
            if (method == "getDisplayLanguage")
                return (T)(object)(culture.TwoLetterISOLanguageName == "iv" ? "" : CultureInfo.GetCultureInfo(culture.TwoLetterISOLanguageName).EnglishName);
            throw new NotSupportedException(method);
        }
    }

    public class AndroidJavaClass
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public T CallStatic<T>(string method, params object[] args) =>
            className == "java/util/Locale" && method == "getDefault" ? (T)(object)new AndroidJavaObject(CultureInfo.CurrentUICulture) : throw new NotSupportedException(method);
        public T GetStatic<T>(string field) =>
            className == "java/util/Locale" && field == "US" ? (T)(object)new AndroidJavaObject(new CultureInfo("en-US")) : throw new NotSupportedException(field);
    }
}
