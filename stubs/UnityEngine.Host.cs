// Stand-in for the Unity engine (not Unity's code): the frame loop that a host drives, with the scripts'
// messages (Awake, Start, Update, OnDestroy, 2D triggers), coroutines, end-of-frame destruction and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object waiting;
        internal double resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Host
    {
        /// <summary>Set by the host: builds the named scene's objects, or returns false if there is no such scene.</summary>
        public static Func<string, bool> BuildScene;
        /// <summary>Called once a scene has been built.</summary>
        public static Action<string> SceneLoaded;
        public static bool QuitRequested { get; internal set; }
        public static int frameCount { get; private set; }
        /// <summary>Exceptions thrown by the scripts, each also written out as Unity logs them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string activeScene = "";
        private static bool building;
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        private static string pendingScene;
        private static readonly List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>A fresh start of the program: no scene, time at zero, PlayerPrefs read again from the data folder.</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); toDestroy.Clear(); contacts.Clear(); pendingOperations.Clear(); Errors.Clear();
            pendingScene = null; activeScene = ""; frameCount = 0; QuitRequested = false;
            Time.Reset();
            Input.SetTouch(null);
            Resources.Clear();
            PlayerPrefs.Reload();
        }

        /// <summary>Every object of the current scene, active or not.</summary>
        public static IEnumerable<GameObject> SceneObjects => objects.Where(o => !o.destroyed && o.inScene);

        /// <summary>Takes an object and its children out of the scene: a prefab, as a scene's fields or Resources hand it.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (var child in go.transform.children) MakePrefab(child.gameObject);
            return go;
        }

        internal static void Register(GameObject go) => objects.Add(go);

        /// <summary>Ends the current scene's objects and builds the named scene at once.</summary>
        public static bool LoadScene(string name)
        {
            var old = objects.ToList();
            var oldCoroutines = coroutines.ToList();
            objects.Clear();
            building = true;
            bool known;
            try { known = BuildScene != null && BuildScene(name); }
            finally { building = false; }
            if (!known)
            {
                foreach (var o in objects) o.destroyed = true;
                objects.Clear();
                objects.AddRange(old);
                Debug.LogError("Scene '" + name + "' couldn't be loaded: there is no such scene");
                return false;
            }
            foreach (var o in old) { Destroyed(o); o.destroyed = true; }
            foreach (var c in oldCoroutines) c.done = true;
            coroutines.RemoveAll(c => c.done);
            contacts.Clear(); toDestroy.Clear();
            activeScene = name;
            foreach (var go in objects.ToList())
                if (go.activeInHierarchy) AwakeObject(go);
            SceneLoaded?.Invoke(name);
            StartPass();
            return true;
        }

        internal static AsyncOperation RequestLoad(string name)
        {
            pendingScene = name;
            var op = new AsyncOperation();
            pendingOperations.Add(op);
            return op;
        }

        /// <summary>Runs one frame: Start, triggers, Update, coroutines, then what was destroyed or loaded in the frame.</summary>
        public static void Step()
        {
            frameCount++;
            Time.Advance();

            StartPass();
            // Physics stands still with time, as in Unity
            if (Time.timeScale > 0) Triggers();

            foreach (var mb in Behaviours().ToList())
                if (mb.started && mb.enabled && Alive(mb)) Send(mb, "Update");

            foreach (var c in coroutines.ToList())
            {
                if (c.done) continue;
                if (!Alive(c.owner)) { c.done = true; continue; }
                if (Ready(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);

            EndOfFrame();
        }

        // Start once before the first Update: at once for a scene's objects, next frame for the others
        private static void StartPass()
        {
            foreach (var mb in Behaviours().ToList())
                if (!mb.started && mb.awoken && mb.enabled && Alive(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
        }

        private static void EndOfFrame()
        {
            foreach (var o in toDestroy.ToList())
            {
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c) { c.removed = true; c.owner.components.Remove(c); }
            }
            toDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);

            if (pendingScene != null)
            {
                var name = pendingScene;
                var ops = pendingOperations.ToList();
                pendingScene = null;
                pendingOperations.Clear();
                if (LoadScene(name)) foreach (var op in ops) op.isDone = true;
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => !o.destroyed && o.inScene).SelectMany(o => o.components.OfType<MonoBehaviour>());

        private static bool Alive(MonoBehaviour mb) => !mb.IsDestroyed && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;

        internal static void Destroy(GameObject go)
        {
            if (go is null || go.destroyed) return;
            if (!go.inScene) { DestroyNow(go); return; }
            toDestroy.Add(go);
        }

        internal static void DestroyComponent(Component c) => toDestroy.Add(c);

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            Destroyed(go);
            go.destroyed = true;
            go.transform.parentValue?.children.Remove(go.transform);
            foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
        }

        // OnDestroy for the scripts that have woken, as in Unity
        private static void Destroyed(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                if (mb.awoken) Send(mb, "OnDestroy");
        }

        // Awake when a component comes to life: at its scene's load, at Instantiate, or when first activated
        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            AwakeObject(go);
        }

        private static void AwakeObject(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Awake(mb);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) AwakeObject(child.gameObject);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (building || mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        private static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = FindMethod(mb.GetType(), message);
            if (m != null) Call(mb, m, m.GetParameters().Length == 0 ? null : args);
        }

        // A script's exception is written out and the frame goes on, as in Unity
        internal static object Call(object target, MethodInfo method, object[] args)
        {
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            catch (ArgumentException e) { Report(e); }
            return null;
        }

        /// <summary>Runs a host's call into the scripts (a button's listeners), reporting what it throws.</summary>
        public static void Invoke(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        private static void Report(Exception e)
        {
            Errors.Add(e);
            var frame = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + (frame == null ? "" : " " + frame));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (var c in coroutines)
                if (ReferenceEquals(c.owner, owner) && c.methodName == methodName) c.done = true;
        }

        private static bool Ready(Coroutine c)
        {
            if (frameCount <= c.yieldFrame) return false;
            switch (c.waiting)
            {
                case WaitForSeconds _: return Time.now >= c.resumeAt - 1e-6;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        private static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                Report(e);
                c.done = true;
                return;
            }
            c.waiting = c.routine.Current;
            c.yieldFrame = frameCount;
            if (c.waiting is WaitForSeconds w) c.resumeAt = Time.now + w.seconds;
        }

        // 2D triggers: enabled box colliders of active objects that start or stop overlapping
        private static void Triggers()
        {
            // Every pair of enabled box colliders on active scene objects can trigger here, with
            // no Rigidbody2D or isTrigger needed. Unity sends 2D trigger messages only when at
            // least one collider of the pair is a trigger and one of the two has a Rigidbody2D.
            var colliders = objects.Where(o => !o.destroyed && o.inScene && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && !c.IsDestroyed).ToList();
            var live = new HashSet<Collider2D>(colliders);
            foreach (var pair in contacts.ToList())
                if (!live.Contains(pair.Item1) || !live.Contains(pair.Item2))
                {
                    contacts.Remove(pair);
                    Touch(pair.Item1, pair.Item2, "OnTriggerExit2D");
                }
            var bounds = colliders.Select(c => c.Bounds()).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = bounds[i]; var b = bounds[j];
                    bool overlap = Math.Abs(a.x - b.x) < a.w + b.w && Math.Abs(a.y - b.y) < a.h + b.h;
                    var key = (colliders[i], colliders[j]);
                    if (overlap && contacts.Add(key)) Touch(colliders[i], colliders[j], "OnTriggerEnter2D");
                    else if (!overlap && contacts.Remove(key)) Touch(colliders[i], colliders[j], "OnTriggerExit2D");
                }
        }

        private static void Touch(Collider2D a, Collider2D b, string message)
        {
            Receive(a, b, message);
            Receive(b, a, message);
        }

        private static void Receive(Collider2D self, Collider2D other, string message)
        {
            if (self.IsDestroyed || !self.gameObject.activeInHierarchy) return;
            foreach (var mb in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, other);
        }
    }
}
