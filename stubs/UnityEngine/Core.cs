// Stand-in for the Unity engine's core (objects, hierarchy, lifecycle, coroutines, time, log, settings), for running the project's scripts outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0) { if (obj) EngineHost.destroyQueue.Add((obj, Time.time + t)); }
        public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj);
        /// <summary>
        /// Empty in this stub, since no scenes are loaded; in Unity it keeps the object alive when
        /// a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var c in EngineHost.components.ToArray())
                if (c is T t && c.gameObject.activeInHierarchy) return t;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)EngineHost.Clone(original);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// Every new object gets a RectTransform here as its first component, whereas Unity gives a
        /// plain Transform to a GameObject made from code.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent(typeof(RectTransform));
            EngineHost.gameObjects.Add(this);
            foreach (var type in components) AddComponent(type);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            EngineHost.HierarchyChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            EngineHost.components.Add(c);
            if (activeInHierarchy) EngineHost.Activate(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            if (!includeInactive && !activeInHierarchy) return found.ToArray();
            found.AddRange(GetComponents<T>());
            foreach (var child in transform.children.ToArray())
                found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        /// <summary>
        /// Only the name is matched here, so a path with '/' finds nothing; Unity's GameObject.Find
        /// walks such a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.gameObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started, live;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (value && awoken && owner.activeInHierarchy) EngineHost.Activate(this);
                else if (!value) EngineHost.Deactivate(this);
            }
        }
        public bool isActiveAndEnabled => isEnabled && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// An inactive object's coroutine ends quietly on its first step here; Unity refuses to
        /// start it and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            EngineHost.coroutines.Add(co);
            co.Step();
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var co in EngineHost.coroutines.Where(c => c.routines.Contains(routine))) co.done = true; }
        public void StopAllCoroutines() { foreach (var co in EngineHost.coroutines.Where(c => c.owner == this)) co.done = true; }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = owner.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            EngineHost.HierarchyChanged(owner, was);
        }

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place in this stub, unlike Unity, which reorders it among
            // the scene's root objects.
            if (parentTransform == null) return;
            var list = parentTransform.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentTransform == null ? v : parentTransform.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
    }

    public class YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always done with progress 1 here; in Unity an operation reports real progress and
        /// finishes later.
        /// </summary>
        public virtual bool isDone => true;
        public virtual float progress => isDone ? 1 : 0;
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running coroutine: a stack of iterators (nested IEnumerators) and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; routines.Push(routine); }

        internal bool Ready(string phase)
        {
            switch (waitFor)
            {
                case WaitForFixedUpdate _: return phase == "fixed";
                case WaitForEndOfFrame _: return phase == "end";
                case WaitForSeconds _: return phase == "update" && Time.time >= resumeAt;
                case Coroutine c: return phase == "update" && c.done;
                case AsyncOperation op: return phase == "update" && op.isDone;
                case CustomYieldInstruction y: return phase == "update" && !y.keepWaiting;
                default: return phase == "update";
            }
        }

        internal void Step()
        {
            while (!done)
            {
                if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
                var top = routines.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { done = true; Debug.LogException(e); return; }
                if (!more)
                {
                    routines.Pop();
                    if (routines.Count == 0) done = true;
                    continue;
                }
                waitFor = top.Current;
                if (waitFor is IEnumerator nested && !(waitFor is CustomYieldInstruction)) { routines.Push(nested); continue; }
                if (waitFor is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Plain fields that only EngineHost.Frame advances, unlike Unity's read-only properties
        /// driven by the engine clock.
        /// </summary>
        public static float time;
        public static float deltaTime;
        public static int frameCount;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        /// <summary>
        /// The context is ignored here; in Unity it links the message to that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(message, LogType.Log);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogError(object message, Object context) => Write(message, LogType.Error);
        public static void LogException(Exception exception)
        {
            var text = exception.GetType().FullName + ": " + exception.Message;
            Console.WriteLine(text);
            Application.Raise(text, exception.StackTrace ?? "", LogType.Exception);
        }

        static void Write(object message, LogType type)
        {
            var text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.Raise(text, ScriptFrames(), type);
        }

        // The frames of the app's own code, as Unity's log shows them (no host or framework frames).
        static string ScriptFrames() => string.Concat(new System.Diagnostics.StackTrace(1, false).GetFrames()
            .Select(f => f.GetMethod()).Where(m => m?.DeclaringType != null && !IsHost(m.DeclaringType.Assembly.GetName().Name))
            .Select(m => m.DeclaringType.FullName + ":" + m.Name + "()\n"));

        static bool IsHost(string assembly) => assembly.StartsWith("System") || assembly.StartsWith("xunit") || assembly.StartsWith("Microsoft") || assembly == "Tests" || assembly == "Example" || assembly == "Stubs";
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// A settable field, starting as LinuxPlayer, whereas Unity reports the platform the player
        /// is running on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistentData");
        public static string dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "project", "Assets");
        public static string version = "1.0";
        public static bool isPlaying = true;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>URLs the app asked to open, in order.</summary>
        public static readonly List<string> openedUrls = new List<string>();
        public static bool quitRequested;

        /// <summary>
        /// Only records and prints the URL; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { openedUrls.Add(url); Console.WriteLine("[Application.OpenURL] " + url); }
        /// <summary>
        /// Only sets quitRequested, which EngineHost.Run checks; Unity ends the player, or ignores
        /// the call in the editor.
        /// </summary>
        public static void Quit() { quitRequested = true; Console.WriteLine("[Application.Quit]"); }

        // As in Unity, the event is raised on the main thread: messages logged on other threads wait for the next frame.
        internal static int mainThread;
        internal static readonly Queue<(string, string, LogType)> pending = new Queue<(string, string, LogType)>();

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            if (mainThread != 0 && Environment.CurrentManagedThreadId != mainThread)
            {
                lock (pending) pending.Enqueue((condition, stackTrace, type));
                return;
            }
            foreach (LogCallback handler in logMessageReceived?.GetInvocationList() ?? new Delegate[0])
            {
                try { handler(condition, stackTrace, type); }
                catch (Exception e) { Console.WriteLine("log handler failed: " + e.Message); }
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and are cleared by EngineHost.Reset, while Unity keeps them
        /// on disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed settable sizes; Unity reports the real screen or window.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static bool fullScreen = true;
    }

    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }

    /// <summary>
    /// The host's side of the engine: the player loop (a fixed time step a frame, optionally paced to real time),
    /// lifecycle calls, coroutines, destruction and cloning. The example and the tests drive frames through it.
    /// </summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static double lastFrame;

        // As in Unity, an exception on a background thread is logged and ends that thread only.
        static EngineHost() => System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { Debug.LogException(e); return true; });

        /// <summary>Seconds of game time per frame.</summary>
        public static float frameTime = 0.02f;
        /// <summary>When true, each frame waits until its time has passed in real time.</summary>
        public static bool realTime;

        /// <summary>Unloads the scene (OnDisable/OnDestroy as Unity runs them) and resets time and settings, for a fresh scene.</summary>
        public static void Reset()
        {
            foreach (var go in gameObjects.ToArray()) if (go && go.transform.parent == null) DestroyNow(go);
            gameObjects.Clear(); components.Clear(); coroutines.Clear(); destroyQueue.Clear();
            Time.time = Time.deltaTime = 0; Time.frameCount = 0;
            PlayerPrefs.values.Clear();
            Application.openedUrls.Clear();
            Application.quitRequested = false;
            lock (Application.pending) Application.pending.Clear();
            Application.isPlaying = true;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            AndroidDevice.Reset();
            Input.ResetInputAxes();
            GUI.pressedRect = null;
            GUI.labels.Clear();
            GUILayout.heldLabel = null;
            clock.Restart();
            lastFrame = 0;
        }

        /// <summary>Runs one frame: FixedUpdate, Start, Update, coroutines, LateUpdate, OnGUI, end-of-frame coroutines, destruction.</summary>
        public static void Frame()
        {
            if (realTime)
            {
                var wait = frameTime - (clock.Elapsed.TotalSeconds - lastFrame);
                if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            lastFrame = clock.Elapsed.TotalSeconds;
            Application.mainThread = Environment.CurrentManagedThreadId;
            while (true)
            {
                (string, string, LogType) log;
                lock (Application.pending) if (!Application.pending.TryDequeue(out log)) break;
                Application.Raise(log.Item1, log.Item2, log.Item3);
            }
            Time.deltaTime = frameTime;
            Time.time += frameTime;
            Time.frameCount++;
            foreach (var c in Live()) if (!c.started && c.awoken) { c.started = true; Call(c, "Start"); }
            // Exactly one FixedUpdate a frame here, whereas Unity runs it zero or more times per
            // frame to keep its fixed time step.
            CallAll("FixedUpdate");
            Resume("fixed");
            CallAll("Update");
            Resume("update");
            CallAll("LateUpdate");
            // Called once a frame here; Unity calls OnGUI several times a frame, once for each GUI
            // event such as layout and repaint.
            CallAll("OnGUI");
            Resume("end");
            foreach (var (obj, at) in destroyQueue.ToArray())
                if (at <= Time.time) { destroyQueue.Remove((obj, at)); DestroyNow(obj); }
        }

        /// <summary>Runs frames until the app quits, the condition holds or the game-time limit passes; true when it stopped early.</summary>
        public static bool Run(float seconds, Func<bool> until = null)
        {
            float end = Time.time + seconds;
            while (Time.time < end)
            {
                if (Application.quitRequested || (until != null && until())) return true;
                Frame();
            }
            return Application.quitRequested || (until != null && until());
        }

        /// <summary>What the editor does for gizmos: OnDrawGizmos on each component of the tree.</summary>
        public static void DrawGizmos(GameObject root)
        {
            foreach (var c in root.GetComponentsInChildren<Component>(true)) Call(c, "OnDrawGizmos");
        }

        static IEnumerable<Behaviour> Live() =>
            components.ToArray().OfType<Behaviour>().Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);

        static void CallAll(string method)
        {
            foreach (var c in Live()) if (c.started) Call(c, method);
        }

        static void Resume(string phase)
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.Ready(phase)) co.Step();
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Call(Component c, string method)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = c.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            if (m == null || !Application.isPlaying && method != "OnDrawGizmos") return;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Activate(Component c)
        {
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (c is Behaviour b && b.enabled && !c.destroyed && !c.live) { c.live = true; Call(c, "OnEnable"); }
        }

        internal static void Deactivate(Component c)
        {
            if (c.live) { c.live = false; Call(c, "OnDisable"); }
        }

        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var g in Tree(go))
            {
                foreach (var c in g.components.ToArray())
                {
                    if (now) Activate(c);
                    else Deactivate(c);
                }
                if (!now) foreach (var co in coroutines.Where(co => co.owner.gameObject == g)) co.done = true;
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    foreach (var g in Tree(child.gameObject)) yield return g;
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.Skip(1).Reverse().ToArray()) DestroyNow(c);
                go.transform.parentTransform?.children.Remove(go.transform);
                gameObjects.Remove(go);
                components.Remove(go.transform);
                go.transform.destroyed = go.destroyed = true;
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                Deactivate(c);
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Object.Instantiate: clones the GameObject tree with its components; references inside the tree point at the clone.</summary>
        internal static Object Clone(Object original)
        {
            var srcRoot = original is GameObject g ? g : original is Component c ? c.gameObject : null;
            if (srcRoot == null) return CloneValue(original, new Dictionary<object, object>()) as Object;
            var map = new Dictionary<object, object>();
            var root = CloneTree(srcRoot, map);
            root.name = srcRoot.name + "(Clone)";
            var src = srcRoot.transform;
            root.transform.localPosition = src.position;
            root.transform.localRotation = src.rotation;
            root.transform.localScale = src.localScale;
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (root.activeInHierarchy) HierarchyChanged(root, false);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name);
            go.SetActive(src.activeSelf);
            map[src] = go;
            var t = go.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (src.transform is RectTransform sr && t is RectTransform tr) { tr.sizeDelta = sr.sizeDelta; tr.pivot = sr.pivot; }
            map[src.transform] = t;
            foreach (var comp in src.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(comp.GetType(), true);
                copy.owner = go;
                go.components.Add(copy);
                components.Add(copy);
                map[comp] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var c = CloneTree(child.gameObject, map);
                c.transform.parentTransform = t;
                t.children.Add(c.transform);
            }
            return go;
        }

        // Copies what Unity would serialize: public or [SerializeField] fields of the script, and every field of the engine's own components.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var type = from.GetType(); type != typeof(Component) && type != typeof(object); type = type.BaseType)
            {
                bool engineType = type.Assembly == typeof(Component).Assembly;
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity does not serialize readonly fields, but a public readonly field passes
                    // this test and is copied into the clone.
                    bool serialized = engineType || f.IsPublic && !f.IsNotSerialized || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    var value = f.GetValue(from);
                    // The clone gets an empty event, whereas Unity copies the listeners set in the
                    // inspector.
                    if (value is Events.UnityEventBase) value = Activator.CreateInstance(value.GetType());
                    else value = CloneValue(value, map);
                    f.SetValue(to, value);
                }
            }
        }

        static object CloneValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null: return null;
                case string _: return value;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CloneValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(CloneValue(item, map));
                    return copy;
            }
            var type = value.GetType();
            // A non-serializable class value is shared with the original here; Unity leaves such a
            // field at its default in the clone.
            if (type.IsValueType || !type.IsSerializable) return value;
            var clone = Activator.CreateInstance(type, true);
            CopyFields(value, clone, map);
            return clone;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are not loaded outside the engine; the namespace is here for the files that name it.</summary>
    public static class SceneManager { }
}
