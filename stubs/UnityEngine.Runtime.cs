// Stand-in for the Unity engine (not Unity's code): time, input, the application, PlayerPrefs, Resources,
// scenes, and the components that the scripts use, each keeping its plain state (no rendering, no sound).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; private set; }
        public static float time => (float)now;

        internal static void Reset() { now = 0; timeScale = 1; deltaTime = 0; }

        // A frame lasts 1/60 s of real time, scaled by timeScale
        internal static void Advance()
        {
            deltaTime = timeScale / 60f;
            now += timeScale / 60.0;
        }
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        private static Vector2? finger;

        /// <summary>Set by the host: a finger down that moved by delta this frame, or none.</summary>
        public static void SetTouch(Vector2? delta) { finger = delta; }

        public static int touchCount => finger.HasValue ? 1 : 0;
        /// <summary>
        /// The index is ignored and, with no finger down, a zero delta comes back, where Unity
        /// throws for an index outside touchCount.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch { deltaPosition = finger ?? Vector2.zero };
        /// <summary>
        /// Only button 0 is ever down, and only while the host has set a touch.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && finger.HasValue;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed height, where Unity gives the real screen height in pixels.
        /// </summary>
        public static int height => 1920;
    }

    public enum SystemLanguage { English, French, Spanish, Unknown }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        // The data folder comes from PERSISTENT_DATA_PATH, so that tests and runs can have their own
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Yak");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // The system's language, from LANG
        public static SystemLanguage systemLanguage
        {
            get
            {
                var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("fr")) return SystemLanguage.French;
                if (lang.StartsWith("es")) return SystemLanguage.Spanish;
                return lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Only raises a flag for the host, where Unity closes the player.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    // Kept in PlayerPrefs.txt in the data folder, a key and its value a line: key=value
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        internal static void Reload() { values = null; }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                return values;
            }
        }

        /// <summary>Every key and its value, in the file's order.</summary>
        public static IEnumerable<KeyValuePair<string, string>> All => Values;

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            if (Values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            // Every change rewrites the whole file at once, where Unity keeps changes in memory
            // until PlayerPrefs.Save or quitting. Setting a key to its current value writes
            // nothing.
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        private static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        internal static void Clear() { registered.Clear(); }

        /// <summary>Set by the host: the prefab that Resources.Load gives for that path.</summary>
        public static void Register(string path, GameObject prefab) { registered[path] = Host.MakePrefab(prefab); }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path) => Load(path, typeof(Object));

        // A file shipped under Assets/Resources, a prefab that the host registered, else a blank placeholder (missing art)
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out var prefab) && type.IsInstanceOfType(prefab)) return prefab;
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file != null) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
                if (type == typeof(Object)) return null;
            }
            // A missing GameObject, Sprite or AudioClip gives a blank object, kept per path and
            // type and given back on each later call, where Unity returns null.
            if (placeholders.TryGetValue((path, type), out var blank)) return blank;
            if (type == typeof(GameObject)) blank = Host.MakePrefab(new GameObject(Path.GetFileName(path)));
            else if (type == typeof(Sprite) || type == typeof(AudioClip)) { blank = (Object)Activator.CreateInstance(type); blank.name = path; }
            else return null;
            return placeholders[(path, type)] = blank;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state that was played last; empty after Rebind.</summary>
        public string state { get; private set; } = "";

        public void Play(string stateName) { state = stateName; }
        public void Rebind() { state = ""; }
    }

    public class AudioSource : Behaviour
    {
        private float volumeValue = 1;

        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp01(value); }
        public float pitch { get; set; } = 1;
        public float time { get; set; }
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        /// <summary>
        /// Does nothing, where Unity plays the clip from a temporary object at that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public int sortingOrder { get; set; }
    }

    public class ParticleSystem : Component
    {
        internal bool emissionEnabled = true;

        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            private readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get => system.emissionEnabled; set => system.emissionEnabled = value; }
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual (float x, float y, float w, float h) Bounds()
        {
            var p = transform.position;
            return (p.x, p.y, 0, 0);
        }
    }

    // A box of size times the object's scale, at the object's position
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override (float x, float y, float w, float h) Bounds()
        {
            var p = transform.position;
            var s = transform.lossyScale;
            return (p.x, p.y, Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Loading ends the current scene's objects at the end of the frame and lets the host build the named scene
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.RequestLoad(sceneName);
    }
}
