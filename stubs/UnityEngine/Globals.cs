// Stand-in for the Unity engine (not Unity's code): Time, Input, Screen, Application, Resources, PlayerPrefs,
// Debug, layers, physics settings and render settings. The settable parts marked "host" are not Unity API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Holds the static engine state the game reads each frame. Time advances and Input edges are
    /// built in the beginFrame methods from what the host set. Screen, level, preferences, layers
    /// and render settings are plain stored values, and the reset methods return their classes to
    /// their start values.
    /// </summary>
    public sealed class Time
    {
        static float frameDelta;
        internal static bool inFixedStep;
        public static float time { get; private set; }
        // inside FixedUpdate deltaTime is the fixed step, as in Unity
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        /// <summary>
        /// The step is fixed at 0.02 and cannot be set, unlike Unity, where fixedDeltaTime is
        /// settable.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; }
        static Time() { reset(); }
        internal static void reset() { time = frameDelta = realtimeSinceStartup = 0; timeScale = 1; }
        internal static void beginFrame(float seconds)
        {
            frameDelta = seconds * timeScale;
            time += frameDelta;
            realtimeSinceStartup += seconds;
        }
    }

    // the keys the game reads (Unity's values)
    public enum KeyCode
    {
        Escape = 27, Space = 32, E = 101, R = 114,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F2 = 283, Mouse0 = 323
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    // Down/Up are the edges since the previous frame, worked out at the start of each Engine.frame;
    // so are the touches: each held finger is Began, Moved or Stationary, a lifted one Ended for one frame
    public sealed class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Dictionary<int, Vector3> fingers = new Dictionary<int, Vector3>();
        static List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition { get; set; }   // host sets it (pixels)
        public static Vector3 acceleration { get; set; }    // host sets it (g)
        public static void setTouch(int fingerId, Vector3 position, bool isHeld)  // host
        {
            if (isHeld) fingers[fingerId] = position; else fingers.Remove(fingerId);
        }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static void setKey(KeyCode key, bool isHeld)  // host
        {
            if (isHeld && held.Add(key)) pressed.Add(key);
            if (!isHeld && held.Remove(key)) released.Add(key);
        }
        public static void setMouseButton(bool isHeld) { setKey(KeyCode.Mouse0, isHeld); }  // host
        internal static void beginFrame()
        {
            down = pressed; up = released;
            pressed = new HashSet<KeyCode>(); released = new HashSet<KeyCode>();
            List<Touch> now = new List<Touch>();
            foreach (Touch t in touches)
                if (t.phase != TouchPhase.Ended && !fingers.ContainsKey(t.fingerId)) now.Add(new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Ended });
            foreach (KeyValuePair<int, Vector3> f in fingers)
            {
                int last = touches.FindIndex(t => t.fingerId == f.Key && t.phase != TouchPhase.Ended);
                TouchPhase phase = last < 0 ? TouchPhase.Began : (Vector3)touches[last].position == f.Value ? TouchPhase.Stationary : TouchPhase.Moved;
                now.Add(new Touch { fingerId = f.Key, position = new Vector2(f.Value.x, f.Value.y), phase = phase });
            }
            touches = now;
        }
        internal static void reset()
        {
            held.Clear(); pressed.Clear(); released.Clear(); down.Clear(); up.Clear(); fingers.Clear(); touches.Clear();
            mousePosition = acceleration = Vector3.zero;
        }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
    }

    public sealed class Screen
    {
        public static int width { get; set; }   // host sets it
        public static int height { get; set; }  // host sets it
        static Screen() { reset(); }
        internal static void reset() { width = 800; height = 480; }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, Android = 11 }

    public sealed class Application
    {
        internal static int loadedLevelValue;
        public static bool hasQuit;   // host reads it: set by Quit()
        public static int loadedLevel { get { return loadedLevelValue; } }
        /// <summary>
        /// This always reports the Windows player, unlike Unity, which reports the platform
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static void LoadLevel(int index) { Engine.loadLevel(index); }
        /// <summary>
        /// This only sets the flag for the host to read, unlike Unity, where Quit ends the player.
        /// </summary>
        public static void Quit() { hasQuit = true; }
        internal static void reset() { loadedLevelValue = 0; hasQuit = false; }
    }

    public sealed class Resources
    {
        public static Object Load(string path) { return Engine.resource(path); }
        /// <summary>
        /// The empty body frees nothing, unlike Unity, which unloads assets that nothing
        /// references.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    // kept in memory; the first use reads the file at $PLAYERPREFS_FILE (default playerprefs.txt),
    // Save() writes every key as one "key<TAB>type<TAB>value" line
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }
        internal static void reset() { prefs = null; }
        static Dictionary<string, object> all
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string v = unescape(p[2]);
                        if (p[1] == "int") prefs[unescape(p[0])] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (p[1] == "float") prefs[unescape(p[0])] = float.Parse(v, CultureInfo.InvariantCulture);
                        else prefs[unescape(p[0])] = v;
                    }
                return prefs;
            }
        }
        static string escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string unescape(string s) { return s.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
        public static void SetInt(string key, int value) { all[key] = value; }
        public static void SetFloat(string key, float value) { all[key] = value; }
        public static void SetString(string key, string value) { all[key] = value; }
        public static int GetInt(string key, int defaultValue) { object v; return all.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { object v; return all.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue) { object v; return all.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return all.ContainsKey(key); }
        /// <summary>
        /// Nothing reaches the file until this is called, unlike Unity, which also writes the
        /// preferences when the application quits.
        /// </summary>
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in all)
            {
                string type = p.Value is int ? "int" : p.Value is float ? "float" : "string";
                string v = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                lines.Add(escape(p.Key) + "\t" + type + "\t" + escape(v));
            }
            File.WriteAllLines(file, lines);
        }
    }

    public sealed class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + message); }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "motor", "biker", "moveObj" };
        static readonly int[] layers = { 0, 8, 9, 10 };
        /// <summary>
        /// Only these four names are known, unlike Unity, which reads the layer names from the
        /// project settings; an unknown name gives -1 in both.
        /// </summary>
        public static int NameToLayer(string layerName) { int i = Array.IndexOf(names, layerName); return i < 0 ? -1 : layers[i]; }
    }

    // no collision detection here: contacts come from Engine.contact; the table is only kept
    public sealed class Physics
    {
        static HashSet<int> ignored = new HashSet<int>();
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
            if (ignore) ignored.Add(key); else ignored.Remove(key);
        }
        internal static void reset() { ignored.Clear(); }
    }

    public enum FogMode { Linear = 1 }

    public sealed class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static Color ambientLight { get; set; }
    }
}
