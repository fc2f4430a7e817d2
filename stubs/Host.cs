// Stand-in only: the small driver that plays the engine's part for the host. It keeps the objects,
// loads them as a scene (Awake, OnEnable), and steps frames at a fixed deltaTime of game time:
// Start, Update, due Invokes, coroutine steps. Input set by the host lasts one frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static bool loaded;

        public static bool quit { get; internal set; }
        public static IEnumerable<GameObject> roots => objects.Where(g => g.transform.parent == null);

        /// <summary>A new play session: no objects, time 0, and the scripts' statics back to their
        /// defaults, as Unity's domain reload leaves them.</summary>
        public static void Reset(Assembly scripts)
        {
            objects.Clear(); invokes.Clear(); coroutines.Clear();
            loaded = quit = false;
            Time.time = 0;
            Cursor.visible = true;
            Cursor.SetCursor(null, default, CursorMode.Auto);
            Input.mousePosition = default;
            Input.mouseHeld = false;
            EndOfFrame();
            foreach (var f in scripts.GetTypes().Where(t => !t.IsGenericTypeDefinition)
                         .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                         .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.Name.StartsWith("<")))
                f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
        }

        public static void Load()
        {
            loaded = true;
            foreach (GameObject g in roots.ToList()) if (g.activeSelf) Enable(g);
        }

        public static void KeyDown(KeyCode key) => Input.keysDown.Add(key);
        public static void MoveMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        public static void MouseButton(bool held)
        {
            Input.mouseDown = held && !Input.mouseHeld;
            Input.mouseHeld = held;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var live = Behaviours().ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in live.Where(b => b.enabled && b.gameObject.activeInHierarchy)) Call(b, "Update");
            for (int i = 0; i < invokes.Count;)
            {
                var due = invokes[i];
                if (due.time > Time.time + 0.0001f) { i++; continue; }
                invokes.RemoveAt(i);
                Call(due.target, due.method);
                i = 0;
            }
            foreach (var c in coroutines.ToList())
                if (!(c.routine.Current is YieldInstruction y && y.keepWaiting) && !c.routine.MoveNext())
                    coroutines.Remove(c);
            EndOfFrame();
        }

        internal static void Enable(GameObject g)
        {
            if (!loaded) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled) Call(b, "OnEnable");
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Enable(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        static void EndOfFrame()
        {
            Input.keysDown.Clear();
            Input.mouseDown = false;
        }

        // Unity finds its messages and Invoke targets by name, private ones and those of base classes too.
        static void Call(MonoBehaviour b, string method)
        {
            for (var t = b.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (m == null) continue;
                m.Invoke(b, null);
                return;
            }
        }
    }
}
