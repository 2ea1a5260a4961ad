// Stand-in for the Unity engine's core (UnityEngine): objects and components, messages found by
// name, coroutines, Invoke on scaled time, fixed-step frames and scenes built by code. It renders
// nothing: Engine.Screen() lists what each active object shows.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            foreach (var c in original.components.Skip(1))
            {
                // Only the object's own non-transform components are copied, shallowly, and never
                // its children; Unity's Instantiate clones the whole hierarchy.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Activate(copy);
            return copy;
        }

        public static void Destroy(Object o)
        {
            if (!Gone(o)) Engine.doomed.Add(o);
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.all.Add(this);
        }

        /// <summary>An asset to Instantiate from: it is not part of the scene.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name) { inScene = false };
            Engine.all.Remove(g);
            return g;
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => components.OfType<T>()
            .Concat(transform.children.Where(t => t.gameObject.activeSelf).SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Deactivating calls no OnDisable here, unlike Unity; only becoming active runs Awake
            // and OnEnable.
            if (!was && activeInHierarchy) Engine.Activate(this);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no component has is ignored silently, whereas Unity's SendMessage
            // by default logs an error when nothing receives it.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }

        public void BroadcastMessage(string methodName)
        {
            SendMessage(methodName);
            foreach (var t in transform.children.ToList()) if (t.gameObject.activeSelf) t.gameObject.BroadcastMessage(methodName);
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void BroadcastMessage(string methodName) => gameObject.BroadcastMessage(methodName);
        /// <summary>What this component shows on the screen, or null.</summary>
        public virtual string Show() => null;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public override string Show() => enabled ? null : GetType().Name + " off";
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Later { owner = this, method = methodName, at = Time.time + time, every = repeatRate });

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName, null, false), methodName);

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = this, name = methodName, routine = routine };
            Engine.routines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(c => c.owner == this && c.name == methodName);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal float until;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => up;
            set
            {
                var p = position;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            // World position is the parent's position plus the local offset; Unity also applies
            // the parent's rotation and scale.
            set => localPosition = up == null ? value : value - up.position;
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            // This sets the local rotation directly, whereas Unity's setter takes a world
            // rotation.
            set => localRotation = value;
        }

        public override string Show()
        {
            var r = localRotation;
            string s = localPosition == Vector3.zero ? null : "at " + localPosition;
            return r.x == 0 && r.y == 0 && r.z == 0 ? s : (s + " " + string.Format(CultureInfo.InvariantCulture, "rot({0:F3}, {1:F3}, {2:F3}, {3:F3})", r.x, r.y, r.z, r.w)).Trim();
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored, while Unity adds that component when this one is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>The engine's part: frames, messages, coroutines, destruction and scene loads.</summary>
    public static class Engine
    {
        public const float step = 1 / 30f;
        /// <summary>Exceptions thrown by the game's scripts; as in Unity, the frame goes on.</summary>
        public static readonly List<string> errors = new List<string>();
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Later> invokes = new List<Later>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;

        internal class Later
        {
            public MonoBehaviour owner;
            public string method;
            public float at, every;
        }

        /// <summary>Whether a time has come, allowing for float steps: 0.3 s is 9 frames.</summary>
        static bool Due(float time) => Time.time + 0.0001f >= time;

        internal static List<GameObject> Live() => all.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message by name, private ones too; a returned IEnumerator runs as a coroutine.</summary>
        internal static object Call(MonoBehaviour b, string name, object arg = null, bool run = true)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return null;
            var ps = m.GetParameters();
            // Unlike Unity, a string argument is converted to the method's parameter type, so a
            // typed send command can pass numbers.
            if (ps.Length == 1 && arg is string s && ps[0].ParameterType != typeof(string))
                arg = Convert.ChangeType(s, ps[0].ParameterType, CultureInfo.InvariantCulture);
            object result = Guard(() => m.Invoke(b, ps.Length == 0 ? null : new[] { arg }));
            if (run && result is IEnumerator e) b.StartCoroutine(e);
            return result;
        }

        static object Guard(Func<object> f)
        {
            try { return f(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t ? t.InnerException : e;
                errors.Add(inner.ToString());
                Console.Error.WriteLine(inner);
                return null;
            }
        }

        /// <summary>Awake (once) and OnEnable for each behaviour of an object that has become active.</summary>
        internal static void Activate(GameObject g)
        {
            if (building || !g.inScene || g.destroyed) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!g.activeInHierarchy) return;
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b.enabled && g.activeInHierarchy) Call(b, "OnEnable");
            }
            foreach (var t in g.transform.children.ToList()) if (t.gameObject.activeSelf) Activate(t.gameObject);
        }

        internal static void Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) { routines.Remove(c); return; }
            var y = c.routine.Current;
            // Any yield other than WaitForSeconds resumes on the next frame, whereas Unity waits
            // for a yielded coroutine to finish.
            c.until = y is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        /// <summary>Whether a behaviour still gets its frame messages: enabled, not destroyed, on an active object.</summary>
        static bool Running(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        /// <summary>Runs one frame of 1/30 s, scaled by Time.timeScale.</summary>
        public static void Frame()
        {
            // Each frame advances a fixed 1/30 s times timeScale, not real elapsed time as in
            // Unity.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours) if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
            foreach (var a in nextFrame.ToList()) { nextFrame.Remove(a); Guard(() => { a(); return null; }); }
            Physics.Step();
            foreach (var b in behaviours) if (Running(b)) Call(b, "Update");
            foreach (var i in invokes.ToList())
            {
                if (i.owner.destroyed) invokes.Remove(i);
                else if (Due(i.at))
                {
                    if (i.every > 0) i.at += i.every; else invokes.Remove(i);
                    Call(i.owner, i.method);
                }
            }
            foreach (var c in routines.ToList())
            {
                if (!routines.Contains(c)) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
                else if (Due(c.until)) Step(c);
            }
            GUILayout.shown.Clear();
            foreach (var b in behaviours) if (Running(b)) Call(b, "OnGUI");
            GUILayout.click = null;
            Input.touches = new Touch[0];
            Input.pressed.Clear();
            foreach (var o in doomed.ToList()) Remove(o);
            doomed.Clear();
            if (SceneManager.pending is int next)
            {
                // As in Unity, a loaded scene has its Start and first frame before any input.
                Load(next);
                Frame();
            }
        }

        static void Remove(Object o)
        {
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            // An asset such as a texture or sprite is only marked destroyed.
            if (o is not GameObject g)
            {
                o.destroyed = true;
                return;
            }
            g.transform.parent?.children.Remove(g.transform);
            foreach (var t in g.transform.children.ToList()) Remove(t.gameObject);
            foreach (var k in g.components) k.destroyed = true;
            g.destroyed = true;
            all.Remove(g);
        }

        static void Load(int index)
        {
            SceneManager.pending = null;
            // Like Remove, this marks objects destroyed without calling OnDisable or OnDestroy,
            // which Unity calls on destroy and on scene unload.
            foreach (var g in all) { g.destroyed = true; foreach (var k in g.components) k.destroyed = true; }
            all.Clear();
            routines.Clear();
            invokes.Clear();
            Physics.touching.Clear();
            SceneManager.active = new Scene { name = SceneManager.scenes[index].name, buildIndex = index };
            building = true;
            SceneManager.scenes[index].build();
            building = false;
            foreach (var g in all.ToList()) if (g.transform.parent == null) Activate(g);
        }

        /// <summary>Every active object, indented under its parent, with what its components show.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var g in all.ToList()) if (g.transform.parent == null) Draw(g, 0, sb);
            foreach (var label in GUILayout.shown) sb.AppendLine("[" + label + "] (gui)");
            return sb.ToString();
        }

        static void Draw(GameObject g, int depth, StringBuilder sb)
        {
            if (!g.activeSelf) return;
            sb.Append(' ', depth * 2).Append(g.name);
            foreach (var s in g.components.Select(c => c.Show()).Where(s => s != null)) sb.Append("  ").Append(s);
            sb.AppendLine();
            foreach (var t in g.transform.children) Draw(t.gameObject, depth + 1, sb);
        }
    }
}
