// The one small place where this plain stand-in for the Unity engine gives the host program what
// the Unity player does: scenes in build order, the frame loop (Awake, Start, Update, coroutines,
// LateUpdate, then Destroy and scene loads at the end of the frame), keys held down, and the
// trigger and collision messages of two objects that meet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static int pending = -1;
        internal static bool loading;
        internal static double clock;
        static long frame;
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        internal static int loadedLevel;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        /// <summary>Forgets every object, scene, key and the clock, as a new run would.</summary>
        public static void Reset()
        {
            objects.Clear(); doomed.Clear(); scenes.Clear(); Input.held.Clear();
            pending = -1; quit = false; clock = 0; Time.timeScale = 1;
        }

        /// <summary>Registers the next scene in build order; build lays out its objects.</summary>
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        internal static void Load(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) Console.WriteLine("Scene '" + name + "' is not in the build");
            else Load(index);
        }

        internal static void Load(int index) { pending = index; }

        /// <summary>Loads the named scene at once, as the player does with its first scene.</summary>
        public static void Open(string name)
        {
            Load(name);
            EndOfFrame();
        }

        /// <summary>An object kept out of the scene, as a prefab asset is.</summary>
        public static GameObject Asset(string name)
        {
            var go = new GameObject(name);
            objects.Remove(go);
            return go;
        }

        /// <summary>The active object of that name, else an inactive one.</summary>
        public static GameObject Find(string name)
        {
            return objects.Find(o => o.name == name && o.activeInHierarchy) ?? objects.Find(o => o.name == name);
        }

        public static void Hold(KeyCode key, bool down)
        {
            if (down) Input.held.Add(key); else Input.held.Remove(key);
        }

        /// <summary>Both get OnTriggerEnter when either collider is a trigger, else OnCollisionEnter.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca.isTrigger || cb.isTrigger)
            {
                Send(a, "OnTriggerEnter", cb);
                Send(b, "OnTriggerEnter", ca);
            }
            else
            {
                Send(a, "OnCollisionEnter", new Collision { gameObject = b });
                Send(b, "OnCollisionEnter", new Collision { gameObject = a });
            }
        }

        public static void Part(GameObject a, GameObject b)
        {
            Send(a, "OnTriggerExit", b.GetComponent<Collider>());
            Send(b, "OnTriggerExit", a.GetComponent<Collider>());
        }

        /// <summary>One frame of 1/60 s times timeScale.</summary>
        public static void Step()
        {
            Time.deltaTime = Time.timeScale / 60f;
            clock += Time.deltaTime;
            frame++;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => b.enabled && !b.started && b.gameObject.activeInHierarchy).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in live) if (b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var b in live)
            {
                if (!b.gameObject.activeInHierarchy) { b.routines.Clear(); continue; }
                foreach (var c in b.routines.ToList()) if (b.routines.Contains(c) && frame >= c.resumeFrame && clock >= c.resumeAt - 1e-9) Resume(b, c);
            }
            foreach (var b in live) if (b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, "LateUpdate");
            EndOfFrame();
        }

        internal static void Resume(MonoBehaviour owner, Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Console.WriteLine("Exception: " + e.Message); more = false; }
            if (!more) { owner.routines.Remove(c); return; }
            var wait = c.routine.Current as WaitForSeconds;
            c.resumeFrame = frame + 1;
            c.resumeAt = wait == null ? 0 : clock + wait.seconds;
        }

        static void EndOfFrame()
        {
            foreach (var o in doomed.ToList())
            {
                if (o is GameObject go) Remove(go);
                else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            doomed.Clear();
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Remove(go);
            loadedLevel = index;
            Console.WriteLine("Scene " + index + " \"" + scenes[index].Key + "\" loaded");
            loading = true;
            scenes[index].Value();
            loading = false;
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Wake(go);
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            go.transform.parent = null;
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
        }

        /// <summary>Awake, once, for each script of an active object and its active children.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken) continue;
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Send(GameObject go, string message, object argument)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, message, argument);
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var key = new KeyValuePair<Type, string>(b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Key.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException); }
        }
    }
}
