// Plain stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): no rendering; the frame loop that drives it is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        public virtual string name { get { return ownName; } set { ownName = value; } }
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        /// <summary>A copy of the object with its components, placed and turned as given.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            // Unity's Instantiate copies the whole hierarchy under the original; this stub gives
            // the copy only its own fresh Transform, so child objects are not cloned and the clone
            // has no children.
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies fields shallowly, so an array or list held by a component
                // is shared with the original. Unity gives the clone its own copies of serialized
                // fields.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour mb) { mb.awoken = mb.started = false; mb.routines = new List<Coroutine>(); }
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            if (!Engine.loading) Engine.Wake(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }

        /// <summary>
        /// Gives the bare name, unlike Unity, whose ToString adds the type in parentheses after the
        /// name.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value && !Engine.loading) Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!Engine.loading) Engine.Wake(this);
            return c;
        }

        /// <summary>The first active object with this tag.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
        internal long resumeFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        /// <summary>Runs to the first yield now; Engine resumes it each frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            routines.Add(c);
            Engine.Resume(this, c);
            return c;
        }

        public void StopAllCoroutines() { routines.Clear(); }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>
    /// Position and angles are kept as given, not composed through the parent; the parent gives
    /// the hierarchy for activeInHierarchy and FindChild.
    /// </summary>
    public class Transform : Component
    {
        Vector3 angles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Vector3 localEulerAngles { get { return angles; } set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); } }
        public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
        public Vector3 forward { get { return TransformDirection(Vector3.forward); } }
        public Vector3 up { get { return TransformDirection(new Vector3(0, 1, 0)); } }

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

        static float Wrap(float a)
        {
            a %= 360f;
            if (a < 0) a += 360f;
            return a >= 360f ? 0f : a;
        }

        /// <summary>Turns v by z, then x, then y, as Unity applies Euler angles.</summary>
        public Vector3 TransformDirection(Vector3 v)
        {
            double r = Math.PI / 180, x = angles.x * r, y = angles.y * r, z = angles.z * r;
            double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z), z1 = v.z;
            double y2 = y1 * Math.Cos(x) - z1 * Math.Sin(x), z2 = y1 * Math.Sin(x) + z1 * Math.Cos(x);
            return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(-x1 * Math.Sin(y) + z2 * Math.Cos(y)));
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            if (flat == 0 && d.y == 0) return;
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        public void Rotate(float x, float y, float z) { localEulerAngles = angles + new Vector3(x, y, z); }

        public Transform FindChild(string name) { return children.Find(c => c.name == name); }
    }
}
