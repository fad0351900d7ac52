// Stand-in for the game engine (UnityEngine, with its AI and SceneManagement modules). The engine is a
// host program that this machine lacks, so this is a plain replacement that runs the scripts the way
// the engine does: objects and components, the frame loop, coroutines, Invoke, delayed Destroy,
// scene loading, PlayerPrefs saved to a file, and agents walking straight to their destinations.
// There is no rendering, physics, sound or art: clips and sprites are named blanks. `Engine` is
// the host's part, which the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: scenes, frames, input and the log of script errors.</summary>
    public static class Engine
    {
        public const float FrameStep = 1f / 30f;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static int pendingScene = -1;
        internal static int frameCount;

        public static string SceneName { get; private set; }
        public static int SceneIndex { get; private set; } = -1;
        public static bool QuitRequested { get; set; }
        public static string PlayerPrefsFile { get; set; } = "playerprefs.txt";
        /// <summary>Exceptions that scripts threw; the engine logs them and goes on, as the real one does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Active and inactive objects of the loaded scene, in creation order.</summary>
        public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

        /// <summary>Adds a scene to the build; registering a name again replaces its builder.</summary>
        public static void RegisterScene(string name, Action build)
        {
            int i = scenes.FindIndex(s => s.Key == name);
            if (i >= 0) scenes[i] = new KeyValuePair<string, Action>(name, build);
            else scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static int SceneIndexOf(string name)
        {
            return scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count) Debug.Log("Scene " + index + " couldn't be loaded: it is not in the build");
            else pendingScene = index;
        }

        /// <summary>Loads a scene at once (the host's first load).</summary>
        public static void LoadScene(string name)
        {
            RequestLoad(SceneIndexOf(name));
            SwapScene();
        }

        /// <summary>Takes an object out of the scene, as a prefab that only Instantiate brings in.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            foreach (var go in prefab.Tree()) objects.Remove(go);
        }

        public static void HoldKey(KeyCode key) { keys.Add(key); }

        public static void SetAxis(string name, float value) { axes[name] = value; }

        /// <summary>One frame: scripts, coroutines, timers, agents, then a pending scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            var snapshot = objects.ToArray();
            foreach (var go in snapshot)
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                    mb.Tick();
            foreach (var go in snapshot)
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.Live && mb.started) mb.Call("LateUpdate");
            // Coroutines resume here, after every Update and LateUpdate; the engine resumes
            // yield-null and WaitForSeconds coroutines after Update and before LateUpdate.
            foreach (var c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame != frameCount && Time.time >= c.resumeAt) c.Step();
            }
            foreach (var t in timers.Where(t => Time.time >= t.Key).ToArray())
            {
                timers.Remove(t);
                Safely(t.Value);
            }
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (var agent in go.components.OfType<AI.NavMeshAgent>())
                        agent.Move();
            keys.Clear();
            SwapScene();
        }

        static void SwapScene()
        {
            if (pendingScene < 0) return;
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in objects) go.MarkDestroyed();
            objects = new List<GameObject>();
            coroutines.Clear();
            timers.Clear();
            SceneIndex = index;
            SceneName = scenes[index].Key;
            scenes[index].Value();
        }

        /// <summary>Runs script code; an exception is logged and kept in Errors, and the game goes on.</summary>
        public static void Safely(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Errors.Add(e);
                Console.Error.WriteLine(e);
            }
        }
    }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Copies the original's object, children and components (field values copied) into the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) return copy as T;
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Removes the object after that much game time (at the end of this frame for 0).</summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.timers.Add(new KeyValuePair<float, Action>(Time.time + t, () =>
            {
                if (obj is GameObject go) { go.MarkDestroyed(); Engine.objects.RemoveAll(o => o.destroyed); }
                else if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            // Awake waits for the next Frame tick in this stub; the engine calls Awake inside
            // AddComponent or Instantiate when the object is active.
            if (c is MonoBehaviour) Serializer.Defaults(c);
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches here; the engine's Find also accepts a hierarchy path
            // with '/'.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        /// <summary>The object and all its children, depth first.</summary>
        public IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var go in child.gameObject.Tree()) yield return go;
        }

        internal void MarkDestroyed()
        {
            foreach (var go in Tree())
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
        }

        internal GameObject Copy(Transform parent)
        {
            // Here a root copy is always active; the engine's clone keeps the original's active
            // state.
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = parent == null || active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var c in components)
            {
                if (c is Transform) continue;
                // MemberwiseClone leaves reference fields pointing at the original's objects; the
                // engine's Instantiate redirects references inside the copied hierarchy to their
                // copies.
                var clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    /// <summary>What the engine's serializer gives a new script: empty arrays and strings, nested settings objects.</summary>
    static class Serializer
    {
        internal static void Defaults(object script)
        {
            // Only public fields get defaults here, and List<T> fields stay null; the engine's
            // serializer also fills [SerializeField] private fields and gives lists an empty list.
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(script) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(script, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(string)) f.SetValue(script, "");
                else if (f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.IsClass)
                    f.SetValue(script, Activator.CreateInstance(f.FieldType));
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;

        internal void Step()
        {
            frame = Engine.frameCount;
            bool more = false;
            Engine.Safely(() => more = routine.MoveNext());
            if (!more) { Engine.coroutines.Remove(this); return; }
            // Any yielded value other than WaitForSeconds waits one frame here, including a nested
            // coroutine or an AsyncOperation; the engine waits for those to finish.
            resumeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        bool awoken, wasLive;
        internal bool started;

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, Type.EmptyTypes, null);
            return m;
        }

        internal void Call(string name)
        {
            var m = Method(GetType(), name);
            if (m != null) Engine.Safely(() => m.Invoke(this, null));
        }

        /// <summary>Awake once, OnEnable on each activation, Start once, then Update.</summary>
        internal void Tick()
        {
            if (destroyed || !gameObject.activeInHierarchy) { wasLive = false; return; }
            if (!awoken) { awoken = true; Call("Awake"); }
            if (!Live) { wasLive = false; return; }
            if (!wasLive) { wasLive = true; Call("OnEnable"); }
            if (!started) { started = true; Call("Start"); }
            if (Live) Call("Update");
        }

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.wasLive = copy.started = false;
            return copy;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Method(GetType(), methodName).Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new KeyValuePair<float, Action>(Time.time + time, () => { if (this) Call(methodName); }));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // There is no scale here, so positions are composed from rotation and offset only; the
            // engine's Transform also applies localScale.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

        /// <summary>Turns about the object's own axes, by degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        static Quaternion AngleAxis(float degrees, float ax, float ay, float az)
        {
            double h = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(h);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
        }

        /// <summary>Turns z degrees about z, then x about x, then y about y (the engine's order).</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);
        }

        public Vector3 eulerAngles
        {
            get
            {
                float r02 = 2 * (x * z + w * y), r12 = 2 * (y * z - w * x), r22 = 1 - 2 * (x * x + y * y);
                float r10 = 2 * (x * y + w * z), r11 = 1 - 2 * (x * x + z * z);
                float r00 = 1 - 2 * (y * y + z * z), r01 = 2 * (x * y - w * z);
                double ex = Math.Asin(Math.Max(-1, Math.Min(1, -r12))), ey, ez;
                if (Math.Abs(r12) < 0.99999f) { ey = Math.Atan2(r02, r22); ez = Math.Atan2(r10, r11); }
                else { ey = Math.Atan2(-r12 * r01, r00); ez = 0; }
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians)
        {
            double d = radians * 180.0 / Math.PI % 360.0;
            if (d < 0) d += 360.0;
            return (float)Math.Round(d, 4) % 360f;
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
            if (r.magnitude < 0.5f) r = new Vector3(1, 0, 0);
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float s2 = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
        }

        /// <summary>Spherical blend from a to b, t clamped to 0..1.</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
            float wa = 1 - t, wb = t;
            if (dot < 0.9995f)
            {
                double angle = Math.Acos(dot), sin = Math.Sin(angle);
                wa = (float)(Math.Sin((1 - t) * angle) / sin);
                wb = (float)(Math.Sin(t * angle) / sin);
            }
            var q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

        public override string ToString()
        {
            // Named colors print as a word here; the engine's Color.ToString always prints the
            // RGBA form.
            if (Equals(white)) return "white";
            if (Equals(red)) return "red";
            if (Equals(green)) return "green";
            if (Equals(yellow)) return "yellow";
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        /// <summary>Upper bound excluded; an empty range gives min.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        /// <summary>
        /// NextDouble never reaches 1, so max is excluded here; the engine's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>Scaled game time at the start of this frame.</summary>
        public static float time { get; internal set; }
        public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        /// <summary>
        /// The engine clears held keys after each frame, so GetKey is true only in the one frame
        /// after HoldKey; the engine reports a key for as long as it is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
        public static float GetAxis(string axisName) { return Engine.axes.TryGetValue(axisName, out var v) ? v : 0f; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.SceneIndex; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        /// <summary>
        /// The load happens at the end of the frame, as with LoadLevel, and the returned
        /// AsyncOperation has no members, unlike the engine's, which loads over several frames and
        /// reports progress.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
        public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
        public static void Quit() { Engine.QuitRequested = true; }
        /// <summary>There is no browser: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public class AsyncOperation { }

    /// <summary>Saved to Engine.PlayerPrefsFile, a line a key, and read back at the next start.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null && loadedFrom == Engine.PlayerPrefsFile) return values;
                loadedFrom = Engine.PlayerPrefsFile;
                values = new Dictionary<string, string>();
                if (File.Exists(loadedFrom))
                    foreach (var line in File.ReadAllLines(loadedFrom))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Every Set rewrites the whole file at once; the engine's PlayerPrefs writes to disk
            // on Save or at quit.
            File.WriteAllLines(loadedFrom, values.Select(kv => kv.Key + "\t" + kv.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(loadedFrom);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    /// <summary>A named blank: there is no art.</summary>
    public class Sprite : Object { }

    /// <summary>A named blank: there is no sound.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        AudioClip current;
        public bool isPlaying { get; private set; }
        /// <summary>The clip that last started, by Play or PlayOneShot.</summary>
        public AudioClip lastPlayed { get; private set; }

        /// <summary>Another clip stops the one playing.</summary>
        public AudioClip clip
        {
            get { return current; }
            set { if (value != current) isPlaying = false; current = value; }
        }

        /// <summary>
        /// isPlaying stays true until Stop or a clip change, since nothing ends a clip here; the
        /// engine clears it when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = clip != null; if (clip != null) lastPlayed = clip; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { if (clip != null) lastPlayed = clip; }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip that last played.</summary>
        public string playing { get; private set; }

        /// <summary>
        /// Play always returns true here, and playing never ends; the engine returns false when
        /// there is no clip of that name.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name gets a new state here; the engine's indexer returns null for it.
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        internal override Component Clone()
        {
            var copy = (Animation)base.Clone();
            copy.states = new Dictionary<string, AnimationState>();
            return copy;
        }
    }

    public class Camera : Behaviour { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        /// <summary>The editor's marker, printed.</summary>
        public static void DrawSphere(Vector3 center, float radius)
        {
            Console.WriteLine("gizmo sphere " + color + " at " + center + " radius " + radius.ToString(CultureInfo.InvariantCulture));
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight to the destination at speed units a second.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }
        public bool isStopped { get; private set; }

        /// <summary>
        /// Always returns true here, and the agent walks straight through anything; the engine
        /// plans a path over the NavMesh and returns false when no path can be requested.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        internal void Move()
        {
            if (enabled && hasPath && !isStopped)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Loads replace the loaded scene at the end of the current frame; names match case-insensitively.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestLoad(Engine.SceneIndexOf(sceneName)); }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
    }
}
