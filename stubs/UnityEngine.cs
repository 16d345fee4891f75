// Stands in for the Unity engine (UnityEngine): objects, components, the scene's frames and
// coroutines, audio, PlayerPrefs and the screen, with only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// False only for a null reference here; Unity's operator also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }

        // Finds a component on an active object of the loaded scene.
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).FirstOrDefault();
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to one
            // made by this constructor.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only sets the flag: no OnEnable or OnDisable runs, unlike Unity.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public Component GetComponent(System.Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            // Runs no Awake or OnEnable, unlike Unity, which calls Awake at once on an active
            // object; a component added after a scene's load gets neither Awake nor Start here.
            Component c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // An active object of the loaded scene by name.
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing, and the routine keeps running when its object is deactivated; Unity
        /// returns a Coroutine and stops a behaviour's routines when its object is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.startRoutine(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.stopRoutine(routine);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Stored as set, not combined with the parent's, and unrelated to anchoredPosition; in
        /// Unity position is the world position derived from the parents.
        /// </summary>
        public Vector3 position { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color clear { get { return new Color(0, 0, 0, 0); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public static Color operator +(Color x, Color y)
        {
            return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        }

        // Equal when the difference is within 1e-5, as in Unity.
        public static bool operator ==(Color x, Color y)
        {
            float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
            return dr * dr + dg * dg + db * db + da * da < 1e-10f;
        }

        public static bool operator !=(Color x, Color y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Color c && this == c;
        }

        public override int GetHashCode()
        {
            return (r, g, b, a).GetHashCode();
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public enum RuntimePlatform { WindowsPlayer, WebGLPlayer }

    public static class Application
    {
        // The stand-in is the Windows player.
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

        // There is no browser: the address is printed.
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("open " + url);
        }
    }

    public enum FullScreenMode { FullScreenWindow, Windowed }

    // The player's screen: full screen at the display's size until a mode is set, then the mode
    // and size kept in PlayerPrefs, so a run starts as the last one left it.
    public static class Screen
    {
        public static bool fullScreen
        {
            get { return fullScreenMode != FullScreenMode.Windowed; }
            set
            {
                if (value != fullScreen)
                    fullScreenMode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
            }
        }

        public static FullScreenMode fullScreenMode
        {
            get { return (FullScreenMode)System.Enum.Parse(typeof(FullScreenMode), PlayerPrefs.GetString("screenMode", nameof(FullScreenMode.FullScreenWindow))); }
            set { PlayerPrefs.SetString("screenMode", value.ToString()); }
        }

        public static int width
        {
            get { return PlayerPrefs.GetInt("screenWidth", Display.main.systemWidth); }
        }

        public static int height
        {
            get { return PlayerPrefs.GetInt("screenHeight", Display.main.systemHeight); }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            PlayerPrefs.SetInt("screenWidth", width);
            PlayerPrefs.SetInt("screenHeight", height);
            fullScreen = fullscreen;
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            // The refresh rate is ignored.
            SetResolution(width, height, fullscreen);
        }
    }

    public class Display
    {
        public static Display main { get; } = new Display();
        /// <summary>
        /// Fixed at 1920 by 1080 here; Unity reports the real display's size.
        /// </summary>
        public int systemWidth { get { return 1920; } }
        public int systemHeight { get { return 1080; } }
    }

    public enum FilterMode { Point, Bilinear }

    public class Texture : Object
    {
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; } = new Texture();
    }

    // Blank placeholder art and sound: a name and nothing else.
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
        public Material material { get; } = new Material();
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> builtin = new Dictionary<string, Object>();

        public static T GetBuiltinResource<T>(string path) where T : Object, new()
        {
            // Any path gives a blank object with that name, made once and reused; Unity returns
            // only built-in assets it has.
            if (!builtin.ContainsKey(path))
                builtin[path] = new T { name = path };
            return (T)builtin[path];
        }
    }

    public class CanvasGroup : Behaviour
    {
        float alphaValue = 1;

        public float alpha
        {
            get { return alphaValue; }
            set { alphaValue = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Canvas : Behaviour
    {
        // No renderer to drive.
        public static void ForceUpdateCanvases()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    // No sound device: what starts playing is kept in Engine.sounds for the host to show.
    public class AudioSource : Behaviour
    {
        float volumeValue = 1;
        bool enabledValue = true;
        public bool mute { get; set; }

        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = System.Math.Clamp(value, 0f, 1f); }
        }

        // Enabling the source plays it, as with play on awake.
        public override bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (value && !enabledValue)
                    Engine.sounds.Add(name);
                enabledValue = value;
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            // Records the clip name even if the source is disabled or muted and whatever its
            // volume; Unity plays nothing from a disabled source.
            Engine.sounds.Add(clip.name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // The volume scale is dropped.
            PlayOneShot(clip);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation { get; set; } = true;
        internal string scene;
    }

    // PlayerPrefs kept in a file, env PLAYERPREFS or playerprefs.txt in the working folder,
    // written at the end of the frame that changed them.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static bool changed;

        static string path
        {
            get { return System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, string> prefs
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0)
                                values[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                    }
                }
                return values;
            }
        }

        static void set(string key, string value)
        {
            prefs[key] = value;
            changed = true;
        }

        public static void Save()
        {
            if (changed)
                File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
            changed = false;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            set(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            set(key, value);
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            File.Delete(path);
        }
    }

    // The player loop: the loaded scene's objects, a clock of 30 frames a second of game time,
    // and the coroutines that it resumes.
    public static class Engine
    {
        class Routine
        {
            public IEnumerator body;
            public int due;
            public bool done;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> sounds = new List<string>();
        public static string sceneName;
        public static int frame;
        static List<Routine> routines = new List<Routine>();
        static List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static AsyncOperation loading;

        static List<MonoBehaviour> behaviours
        {
            get { return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList(); }
        }

        // Runs Awake, Start or Update by name, as Unity does, logging what it throws.
        static void send(MonoBehaviour b, string message)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        // Drops the loaded scene and its routines, builds the next, then wakes every component.
        static void load(string name)
        {
            objects = new List<GameObject>();
            routines = new List<Routine>();
            sceneName = name;
            SceneManagement.SceneManager.scenes[name]();
            starting = behaviours;
            // Awake runs here also for components on inactive objects; Unity calls it only once
            // the object is active.
            foreach (MonoBehaviour b in starting)
                send(b, "Awake");
        }

        public static void tick()
        {
            if (loading != null && loading.allowSceneActivation)
            {
                string name = loading.scene;
                loading = null;
                load(name);
            }
            List<MonoBehaviour> start = starting;
            starting = new List<MonoBehaviour>();
            // Start also runs for disabled components and inactive objects, unlike Unity, which
            // waits until both are enabled.
            foreach (MonoBehaviour b in start)
                send(b, "Start");

            frame++;
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                send(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (!r.done && r.due <= frame)
                    step(r);
            }
            routines.RemoveAll(r => r.done);
            PlayerPrefs.Save();
        }

        static void step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    r.done = true;
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
                r.done = true;
            }
            // null waits a frame; WaitForSeconds until the first frame that many seconds on.
            float seconds = r.body.Current is WaitForSeconds w ? w.seconds : 0;
            // Waits are counted in frames at a fixed 30 per second: WaitForSeconds(0.5) resumes 15
            // frames on, where Unity measures scaled game time.
            r.due = frame + System.Math.Max(1, (int)System.Math.Ceiling(seconds * 30 - 1e-4));
        }

        internal static void startRoutine(IEnumerator body)
        {
            Routine r = new Routine { body = body };
            routines.Add(r);
            step(r);
        }

        internal static void stopRoutine(IEnumerator body)
        {
            foreach (Routine r in routines.Where(r => r.body == body))
                r.done = true;
        }
    }
}
