// Engine stand-in (not Unity): game objects, components, scenes and the frame loop that runs the game's
// scripts: Awake, Start and Update by reflection, coroutines, Invoke, Destroy, triggers and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Time.time + t));
        /// <summary>
        /// Only a GameObject can be copied: passing a component throws InvalidCastException here,
        /// whereas Unity copies the component's object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Instantiate((GameObject)(Object)original);
        internal Object Copy() => (Object)MemberwiseClone();
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public int layer;
        public Transform transform { get; }
        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }
        internal T Attach<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }
        public T AddComponent<T>() where T : Component, new() => Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only sets the flag; OnEnable and OnDisable are never sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Call(this, methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Call(this, methodName, Time.time + time, repeatRate));
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;
        // Setting the parent keeps the world position and rotation, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position; var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p; rotation = r;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
    }

    public class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    public class YieldInstruction { }
    /// <summary>
    /// Not waited on specially: yielding it resumes the coroutine in the next frame, whereas Unity
    /// resumes it at the end of the same frame.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitForSeconds : CustomYieldInstruction
    {
        readonly float end;
        public WaitForSeconds(float seconds) => end = Time.time + seconds;
        public override bool keepWaiting => Time.time < end;
    }

    public class AsyncOperation : CustomYieldInstruction
    {
        public bool allowSceneActivation = true, isDone;
        public float progress;
        internal string scene;
        public override bool keepWaiting => !isDone;
    }

    public class TextAsset : Object
    {
        public readonly string text;
        public TextAsset(string text) => this.text = text;
        public override string ToString() => text;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
        public static void UnloadUnusedAssets() { }
        // Called by the start; a prefab leaves the scene and stays as an asset.
        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject prefab) Engine.Unlist(prefab);
        }
    }

    /// <summary>The frame loop: the start registers scene builders and steps frames of fixed time.</summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static string activeScene = "", nextScene;
        static int frame;

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public float time, repeat;
            public Call(MonoBehaviour owner, string method, float time, float repeat) =>
                (this.owner, this.method, this.time, this.repeat) = (owner, method, time, repeat);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public int frame;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Step();
        }

        public static void Step(float dt = 1 / 60f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.gyro.attitude *= Quaternion.Euler(Input.gyro.rotationRate * (dt * Mathf.Rad2Deg));
            Triggers();
            var live = Live<MonoBehaviour>();
            // Awake is sent in the first frame an active behaviour is seen, just before its Start,
            // not when it is created or loaded as in Unity.
            foreach (var b in live.Where(b => !started.Contains(b))) Send(b, "Awake");
            foreach (var b in live.Where(b => started.Add(b)))
                if (Send(b, "Start") is IEnumerator start) StartCoroutine(b, start);
            foreach (var b in live.Where(b => !b.destroyed)) Send(b, "Update");
            foreach (var call in invokes.ToList().Where(c => c.time <= Time.time))
            {
                if (call.repeat < 0 || call.owner.destroyed) invokes.Remove(call);
                else call.time += call.repeat;
                if (!call.owner.destroyed) Send(call.owner, call.method);
            }
            foreach (var r in routines.ToList())
                if (r.owner.destroyed || r.frame != frame && !Advance(r)) routines.Remove(r);
            foreach (var load in loads.ToList())
            {
                // Progress rises by a fixed 0.1 each frame, where Unity reports real loading; at
                // 0.9 it holds until allowSceneActivation is true.
                load.progress = Math.Min(0.9f, load.progress + 0.1f);
                if (load.allowSceneActivation && load.progress >= 0.9f)
                {
                    load.progress = 1; load.isDone = true; loads.Remove(load);
                    nextScene = load.scene;
                }
            }
            foreach (var d in doomed.ToList().Where(d => d.time <= Time.time)) { doomed.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
            if (nextScene != null) LoadNow();
        }

        internal static List<T> Live<T>() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static object Send(Component target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            try { return m?.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            var r = new Routine { owner = owner, frame = frame };
            r.stack.Push(e);
            if (Advance(r)) routines.Add(r);
            // The returned Coroutine has no link to its routine, so yielding it waits one frame
            // instead of until that coroutine ends as in Unity.
            return new Coroutine();
        }

        // Runs a coroutine to its next wait; false once it has ended. A nested IEnumerator runs at once,
        // a yield instruction is first checked in the next frame.
        static bool Advance(Routine r)
        {
            try
            {
                while (r.stack.Count > 0)
                {
                    var top = r.stack.Peek();
                    if (!top.MoveNext()) { r.stack.Pop(); continue; }
                    if (top is CustomYieldInstruction) return true;
                    if (top.Current is IEnumerator nested)
                    {
                        r.stack.Push(nested);
                        if (nested is CustomYieldInstruction) return true;
                        continue;
                    }
                    return true;
                }
            }
            catch (Exception e) { Debug.Log(e); }
            return false;
        }

        /// <summary>
        /// Only OnTriggerEnter is sent, never Stay or Exit, and neither side needs a Rigidbody, as
        /// Unity would require.
        /// </summary>
        static void Triggers()
        {
            var colliders = Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders)
                foreach (var b in colliders.Where(b => b != a && (a.isTrigger || b.isTrigger) && a.Overlaps(b)))
                {
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                        foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", b);
                }
            touching = now;
        }

        internal static AsyncOperation LoadAsync(string scene)
        {
            var load = new AsyncOperation { scene = scene };
            loads.Add(load);
            return load;
        }

        internal static void LoadNow()
        {
            var name = nextScene;
            nextScene = null;
            if (!Scenes.TryGetValue(name, out var build)) { Debug.Log($"Scene '{name}' couldn't be loaded"); return; }
            Unload();
            activeScene = name;
            build();
        }

        internal static void Unload()
        {
            foreach (var g in objects.ToList()) DestroyNow(g);
            invokes.Clear(); doomed.Clear(); loads.Clear(); routines.Clear(); started.Clear(); touching.Clear();
        }

        /// <summary>
        /// OnDestroy is never sent, unlike Unity.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c) { c.gameObject.components.Remove(c); return; }
            if (obj is not GameObject g) return;
            foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
            foreach (var part in g.components) part.destroyed = true;
            objects.Remove(g);
        }

        internal static void Unlist(GameObject g)
        {
            objects.Remove(g);
            foreach (var child in g.transform.children) Unlist(child.gameObject);
        }

        // A deep copy of the hierarchy; fields that point into the original hierarchy point at the copy.
        internal static GameObject Instantiate(GameObject original)
        {
            // Only fields holding a single Object are redirected, so arrays or lists of references
            // still point into the original, unlike Unity; the copy's behaviours get Awake in the
            // next Step, not during the copy.
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { active = original.active, layer = original.layer };
            var (from, to) = (original.transform, copy.transform);
            to.parent = parent;
            (to.localPosition, to.localRotation, to.localScale) = (from.localPosition, from.localRotation, from.localScale);
            map[original] = copy;
            foreach (var c in original.components.Where(c => c != from)) map[c] = copy.Attach((Component)c.Copy());
            map[from] = to;
            foreach (var child in from.children) Clone(child.gameObject, to, map);
            return copy;
        }
    }
}
