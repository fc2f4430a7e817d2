// Stand-in of the Unity engine: only the members the game's scripts, the example and the tests call,
// with Unity's meaning kept plain. Host.cs beside it loads the objects and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only null is false here; Unity also treats destroyed objects as false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? AddComponent<RectTransform>() : AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Host.Enable(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            // Unity's serializer leaves public string fields empty, not null.
            foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(string) && !f.IsStatic))
                f.SetValue(c, f.GetValue(c) ?? "");
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>()
        {
            T c = GetComponent<T>();
            if (c != null) return c;
            foreach (Transform child in transform.children.Where(t => t.gameObject.activeSelf))
            {
                c = child.GetComponentInChildren<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            if (routine.MoveNext()) Host.coroutines.Add(c);
            return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public void SetParent(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public void SetAsFirstSibling()
        {
            _parent.children.Remove(this);
            _parent.children.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            _parent.children.Remove(this);
            _parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// A fixed 1920 by 1080 screen, whereas Unity's values follow the real display or window.
        /// </summary>
        public int pixelWidth = 1920, pixelHeight = 1080;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3((p.x - pixelWidth / 2f) * unit, (p.y - pixelHeight / 2f) * unit, p.z);
        }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseHeld, mouseDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool anyKeyDown => keysDown.Count > 0 || mouseDown;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// Only the left button (0) is tracked and other buttons always read as up, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible = true;
        public static Texture2D current { get; private set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
    }

    public class Texture2D : Object { public Texture2D(string name) { this.name = name; } }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        // The speakers: what plays is printed.
        public void Play()
        {
            // Play prints the clip's name instead of playing audio as Unity does.
            if (clip) Console.WriteLine("sound: " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        public string state = "";
        readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();
        readonly SortedDictionary<int, float> layers = new SortedDictionary<int, float>();

        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;
        public void SetLayerWeight(int layerIndex, float weight) => layers[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => layers.TryGetValue(layerIndex, out float w) ? w : 0;
        public override string ToString() =>
            string.Join(" ", new[] { state }.Where(s => s != "").Concat(bools.Select(b => b.Key + "=" + b.Value)).Concat(layers.Select(l => "layer" + l.Key + "=" + l.Value)));
    }

    public static class Application
    {
        /// <summary>
        /// Under the program's base directory, where Unity uses its own data or Assets folder.
        /// </summary>
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static void Quit() => Host.quit = true;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.1 s per frame, whereas Unity measures each frame's time.
        /// </summary>
        public static float deltaTime { get; internal set; } = 0.1f;
        public static float time { get; internal set; }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
    }

    public class YieldInstruction
    {
        internal virtual bool keepWaiting => false;
    }

    public class WaitForSeconds : YieldInstruction
    {
        readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
        internal override bool keepWaiting => Time.time + 0.0001f < until;
    }

    /// <summary>
    /// Here the coroutine resumes at the next frame's coroutine step, whereas Unity resumes it at
    /// the end of the same frame.
    /// </summary>
    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class WaitUntil : YieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        internal override bool keepWaiting => !predicate();
    }

    public class WaitWhile : YieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        internal override bool keepWaiting => predicate();
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text; }
    public class Image : MonoBehaviour { public Sprite sprite; public Color color = new Color(1, 1, 1, 1); }
    public class Toggle : MonoBehaviour { public bool isOn = true; }
    public class Dropdown : MonoBehaviour { public int value; }
    public class Button : MonoBehaviour { }
}

// The scripts name these namespaces with `using` and call nothing from them.
namespace UnityEngine.EventSystems { class Placeholder { } }
namespace UnityEngine.Events { class Placeholder { } }
namespace UnityEngine.Networking { class Placeholder { } }
namespace UnityEngine.Rendering { class Placeholder { } }
