// Stand-in for the Unity engine: time, input, player prefs, scenes, the application and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float fixedDeltaTime { get; internal set; } = 0.02f;

        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        LeftShift,
        Space,
        Escape,
        Mouse0,
        Mouse1
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key)
        {
            return _held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        /// <summary>
        /// Unity throws for an axis name it has no setup for, but this stub treats any name other
        /// than Horizontal as the vertical axis, read from W/S and the up and down arrows.
        /// </summary>
        public static float GetAxisRaw(string axis)
        {
            if (axis == "Horizontal")
            {
                return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
            }
            return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
        }

        private static float Axis(KeyCode key, KeyCode arrow)
        {
            return GetKey(key) || GetKey(arrow) ? 1 : 0;
        }
    }

    // Each key holds one value of one type; reading it as the other type gives the default.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private static readonly string _file = Environment.GetEnvironmentVariable("PLAYERPREFS");

        static PlayerPrefs()
        {
            Load();
        }

        // Back to what the process started with: the file's prefs, or none.
        internal static void Load()
        {
            _values.Clear();
            if (string.IsNullOrEmpty(_file) || !File.Exists(_file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(_file))
            {
                string[] parts = line.Split(' ');
                if (parts.Length == 3)
                {
                    _values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return _values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return _values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        /// <summary>
        /// Unity keeps prefs in memory until Save or quit, but this stub rewrites its whole file on
        /// every set, and only when the PLAYERPREFS variable names a file.
        /// </summary>
        private static void Set(string key, object value)
        {
            _values[key] = value;
            if (string.IsNullOrEmpty(_file))
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in _values)
            {
                lines.Add((pair.Value is int ? "int " : "float ") + pair.Key + " " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(_file, lines);
        }
    }

    public static class Application
    {
        /// <summary>
        /// This stub only raises the host's flag, whereas Unity would close the player.
        /// </summary>
        public static void Quit()
        {
            Host.Quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.PendingScene = sceneName;
        }
    }
}
