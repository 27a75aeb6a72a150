// A plain stand-in for the Unity engine, not Unity itself: only the members the game's scripts
// call, doing the real work, so that src/ builds and runs here. Engine.cs holds the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Copies the whole hierarchy into the loaded scene (see Engine.Clone).</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone(original);
            copy.name = original.name + "(Clone)";
            // Rotation is ignored here and only the position is set, unlike Unity, which also
            // applies the given rotation to the copy.
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (a is null) return b is null || b.destroyed;
            if (b is null) return a.destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly bool inScene = !Engine.BuildingAssets;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) Engine.roots.Add(transform);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This stub only stores the flag, unlike Unity, where activating or deactivating also
        /// calls OnEnable and OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The first component of type T or of a subclass of it.</summary>
        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
        }

        /// <summary>Only active objects of the loaded scene.</summary>
        public static GameObject Find(string name) => Engine.FindActive(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.FindActive(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>The hierarchy: children in drawing order, a later sibling drawn over an earlier one.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        List<Transform> Siblings => parent is null ? Engine.roots : parent.children;

        /// <summary>
        /// worldPositionStays is ignored and position is never adjusted, unlike Unity, where the
        /// world position is kept or the local one carried over depending on that flag.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Siblings.Remove(this);
            parent = newParent;
            if (parent is not null || gameObject.inScene) Siblings.Add(this);
        }

        public void SetAsLastSibling()
        {
            Siblings.Remove(this);
            Siblings.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs to the first yield at once, then each frame after the Updates.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound is played; isPlaying just records whether a clip was set. Unity starts real
        /// playback.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"({r},{g},{b},{a})";
    }

    public enum KeyCode { Escape = 27, Mouse0 = 323 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    /// <summary>Each event the host feeds is seen for the one frame after it.</summary>
    public static class Input
    {
        internal static List<KeyCode> keysUp = new List<KeyCode>(), keysDown = new List<KeyCode>();
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class SystemInfo
    {
        /// <summary>Desktop unless the host sets Handheld.</summary>
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>Set by the host or a test; by default a folder under the user's local application data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "clicker");
                Directory.CreateDirectory(path);
                return path;
            }
            set => dataPath = value;
        }

        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Public fields, lists and [Serializable] classes.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json with IncludeFields writes public fields and public properties but skips
        /// private [SerializeField] fields, unlike Unity's JsonUtility, which serializes such
        /// private fields and ignores properties.
        /// </summary>
        static JsonSerializerOptions Options(bool indented) => new JsonSerializerOptions { IncludeFields = true, WriteIndented = indented };
        public static string ToJson(object obj, bool prettyPrint) => JsonSerializer.Serialize(obj, obj.GetType(), Options(prettyPrint));
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options(false));
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }

    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    /// <summary>value is kept within 0..maxValue, as Unity does.</summary>
    public class Slider : Behaviour
    {
        float max = 1, current;
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Math.Clamp(value, 0, max); }
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the loaded scene is destroyed and the named one built.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>The button the host pressed.</summary>
        public GameObject currentSelectedGameObject;
        // The host's clicks are all on the playfield; its presses go straight to onClick.
        public bool IsPointerOverGameObject() => false;
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}
