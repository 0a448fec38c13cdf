// A stand-in for the Unity engine: objects, game objects, components and behaviours, with Unity's
// null rules (a destroyed object equals null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
                EngineHost.ScheduleDestroy(obj, t);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = EngineHost.Clone(source, position, rotation);
            if (original is GameObject)
                return clone;
            return clone.components[source.components.IndexOf((Component)original)];
        }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return id; }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        internal bool prefab;
        internal bool inScene { get { return !transform.root.gameObject.prefab; } }
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            EngineHost.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy
        {
            get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (self == value)
                return;
            List<Behaviour> all = transform.Subtree().SelectMany(t => t.gameObject.components).OfType<Behaviour>().ToList();
            List<bool> before = all.Select(b => b.isActiveAndEnabled).ToList();
            self = value;
            for (int i = 0; i < all.Count; i++)
                EngineHost.ActivationChanged(all[i], before[i]);
        }

        public void SetActiveRecursively(bool value)
        {
            foreach (Transform t in transform.Subtree().ToList())
                t.gameObject.SetActive(value);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, while Unity also accepts a path with slashes that names
            // a parent and then a child.
            return EngineHost.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined just gives an empty array here, and null from
            // FindGameObjectWithTag, unlike Unity, which throws for an undefined tag.
            return EngineHost.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !IsNull(c) && type.IsInstanceOfType(c));
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => !IsNull(c) && c.GetType().Name == type);
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return transform.Subtree().Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).Where(c => !IsNull(c) && type.IsInstanceOfType(c)).ToArray();
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // RequireComponent attributes are not read, so no required component is added
            // alongside, unlike Unity, which adds the required components as well.
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            EngineHost.Added(c);
            return c;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            foreach (Behaviour b in components.OfType<MonoBehaviour>().ToList())
                if (!IsNull(b))
                    EngineHost.Call(b, methodName, value);
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
        public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        public Animation animation { get { return owner.animation; } }
        public AudioSource audio { get { return owner.audio; } }
        public Renderer renderer { get { return owner.renderer; } }
        public Collider collider { get { return owner.collider; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public Camera camera { get { return owner.camera; } }
        public GUITexture guiTexture { get { return owner.guiTexture; } }
        public GUIText guiText { get { return owner.guiText; } }

        /// <summary>Copies the engine's own state of this component into a clone of it.</summary>
        internal virtual void CopyTo(Component clone) { }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                bool before = isActiveAndEnabled;
                on = value;
                EngineHost.ActivationChanged(this, before);
            }
        }

        public bool isActiveAndEnabled { get { return on && !destroyed && gameObject.inScene && gameObject.activeInHierarchy; } }

        internal override void CopyTo(Component clone) { ((Behaviour)clone).on = on; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<EngineHost.Pending> pending = new List<EngineHost.Pending>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            pending.Add(new EngineHost.Pending { method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke() { pending.RemoveAll(p => p.method != null); }

        public void CancelInvoke(string methodName) { pending.RemoveAll(p => p.method == methodName); }

        public bool IsInvoking(string methodName) { return pending.Any(p => p.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            EngineHost.Pending p = new EngineHost.Pending { routine = routine, due = Time.time };
            pending.Add(p);
            EngineHost.Resume(this, p);
            // Returns an empty handle that nothing here can use to stop the routine, while Unity's
            // StopCoroutine accepts the handle StartCoroutine returns.
            return new Coroutine();
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
