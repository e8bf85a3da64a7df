// Stand-in for the Unity engine, not Unity: objects, components and game objects, doing plainly
// what the game's scripts rely on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Destroyed objects test as null, as in Unity; where a member below does less than Unity's,
    /// the comment at it says how.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;

        string objectName;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        /// <summary>
        /// Gives the bare name; Unity's ToString also appends the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public static Object Instantiate(Object original) { return World.Clone(original, null, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return World.Clone(original, null, null, parent); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return World.Clone(original, position, rotation, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return World.Clone(original, position, rotation, parent); }
        public static T Instantiate<T>(T original) where T : Object { return (T)World.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)World.Clone(original, null, null, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)World.Clone(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)World.Clone(original, position, rotation, parent); }

        /// <summary>Takes effect at the end of the frame (or after t seconds of scaled time).</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj is null) return;
            World.delayedDestroys.Add((obj, Time.time + t));
        }

        /// <summary>
        /// Any object is accepted and the flag goes on its root; Unity acts only on root objects or
        /// components on them, and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.persistent = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool template;
        internal bool persistent;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            World.all.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform) AddComponent(typeof(Transform));
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool IsTemplate { get { return transform.root.gameObject.template; } }
        public GameObject gameObject { get { return this; } }

        internal void SetActiveSilently(bool value) { active = value; }

        public void SetActive(bool value)
        {
            // Turning off only clears the flag here; Unity's SetActive(false) runs OnDisable on
            // the object's scripts at once.
            active = value;
            if (value && activeInHierarchy && !IsTemplate) World.AwakeTree(this);
        }

        public Component AddComponent(Type type)
        {
            Component c;
            if (typeof(Transform).IsAssignableFrom(type) || (type.Namespace == "UnityEngine.UI" && !(transform is RectTransform)))
            {
                // UI widgets live on a RectTransform, which takes the plain Transform's place.
                if (components.Count > 0 && transform.GetType() == typeof(RectTransform)) return transform;
                Transform t = (Transform)Activator.CreateInstance(typeof(RectTransform).IsAssignableFrom(type) || type.Namespace == "UnityEngine.UI" ? typeof(RectTransform) : typeof(Transform));
                t.gameObject = this;
                if (components.Count > 0)
                {
                    t.CopyFrom(transform);
                    components[0] = t;
                }
                else components.Add(t);
                if (typeof(Transform).IsAssignableFrom(type)) return t;
            }
            c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            World.Born(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        /// <summary>
        /// Inactive objects and their children are searched too, unlike Unity's
        /// GetComponentsInChildren&lt;T&gt;(), which skips them by default.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>(GetComponents<T>());
            foreach (Transform child in transform) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return list.ToArray();
        }

        /// <summary>The first active object with this name, in any loaded scene.</summary>
        public static GameObject Find(string name)
        {
            // Names are compared whole, so a slash path of the kind Unity accepts finds only an
            // object named exactly that.
            foreach (GameObject go in World.all)
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }

        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        /// <summary>
        /// The setter only stores the flag; Unity's also runs OnEnable or OnDisable on the spot.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method after t seconds of scaled time, even while disabled.</summary>
        public void Invoke(string methodName, float time)
        {
            World.invokes.Add(new World.Pending { target = this, method = methodName, due = Time.time + time });
        }
    }
}
