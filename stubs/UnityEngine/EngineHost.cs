// A stand-in for the Unity engine: the player loop, which is the host's part. One frame of a fixed
// step runs Awake/OnEnable for new components, Start, FixedUpdate and physics contacts, Update, due
// Invokes and coroutines, animation time, LateUpdate, OnPreCull, OnGUI, then destroys and a pending
// level load. The host also sets the screen, the input of the next frame and GUI clicks, loads
// levels through the scene builders it registered, makes prefabs and wires scene references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Every frame advances time by exactly this step, however long it really takes, unlike
        /// Unity, where frame time follows the frame rate.
        /// </summary>
        public const float FrameTime = 0.02f;

        internal sealed class Pending
        {
            public string method;
            public IEnumerator routine;
            public float due, repeat;
        }

        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<Behaviour> deferred = new List<Behaviour>();
        static int deferring;
        internal static int levelToLoad = -1;

        /// <summary>Errors that the engine logged: exceptions in scripts and calls of missing methods.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Everything Debug.Log and the engine wrote.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Whether logs are also written to the console.</summary>
        public static bool Echo;

        /// <summary>Puts the engine back to its first state: no scene, no prefs, time 0, no input.</summary>
        public static void Reset()
        {
            foreach (GameObject g in all)
                g.destroyed = true;
            all.Clear();
            destroys.Clear();
            builders.Clear();
            deferred.Clear();
            deferring = 0;
            levelToLoad = -1;
            Errors.Clear();
            Log.Clear();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Screen.width = 1280;
            Screen.height = 720;
            PlayerPrefs.Reset();
            Application.Reset();
            AudioListener.volume = 1;
            AudioListener.pause = false;
            AudioSource.playedAtPoint.Clear();
            // The random generator is seeded with 1 on every reset, so runs repeat the same
            // numbers; Unity seeds it differently each time it starts.
            Random.InitState(1);
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Registers what builds the scene of a level number.</summary>
        public static void RegisterScene(int level, Action builder) { builders[level] = builder; }

        /// <summary>Builds a scene: components made inside get Awake and OnEnable once it has run.</summary>
        public static void Build(Action builder)
        {
            deferring++;
            try { builder(); }
            finally { deferring--; }
            if (deferring == 0)
                FlushDeferred();
        }

        /// <summary>Unloads the scene and builds the level's registered scene (or an empty one).</summary>
        public static void LoadLevel(int level)
        {
            // Every live root object is destroyed, with no exception for objects meant to outlive
            // a load, unlike Unity, which keeps objects marked with DontDestroyOnLoad.
            foreach (GameObject g in Live())
                if (g.transform.parent == null)
                    DestroyNow(g);
            destroys.Clear();
            levelToLoad = -1;
            Application.loadedLevel = level;
            Action builder;
            if (builders.TryGetValue(level, out builder))
                Build(builder);
        }

        /// <summary>An object outside the running scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        /// <summary>Runs the frames of the given unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime)
                Step();
        }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++)
                Step();
        }

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Step()
        {
            Input.BeginFrame();
            Time.Advance(FrameTime);
            FlushDeferred();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it as many
            // times as whole fixed steps fit into the elapsed time, possibly none.
            Broadcast("FixedUpdate");
            Physics.Simulate(Time.deltaTime);
            Broadcast("Update");
            foreach (MonoBehaviour b in Behaviours())
                RunPending(b);
            foreach (GameObject g in Live())
                foreach (Component c in g.components.ToList())
                    if (c is Behaviour e && e.isActiveAndEnabled)
                        EngineUpdate(e);
            Broadcast("LateUpdate");
            foreach (MonoBehaviour b in Behaviours())
                if (b.isActiveAndEnabled && b.gameObject.camera != null && b.gameObject.camera.enabled)
                    Call(b, "OnPreCull", null);
            GUI.BeginPass();
            Broadcast("OnGUI");
            GUI.EndPass();
            foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            Application.UpdateLoads();
            if (levelToLoad >= 0)
                LoadLevel(levelToLoad);
            Input.EndFrame();
        }

        static void EngineUpdate(Behaviour e)
        {
            if (e is Animation a) a.Advance(Time.deltaTime);
            else if (e is NavMeshAgent n) n.Advance(Time.deltaTime);
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled)
                    Call(b, message, null);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static List<GameObject> Live()
        {
            return all.Where(g => !g.destroyed && g.inScene).ToList();
        }

        internal static void Register(GameObject g)
        {
            all.Add(g);
        }

        /// <summary>Invokes and coroutines run while the object is active, even when the script is disabled.</summary>
        static void RunPending(MonoBehaviour b)
        {
            // Coroutines of an inactive object are only skipped here, so they carry on once it is
            // active again; Unity stops them when the object is deactivated.
            if (!b.gameObject.activeInHierarchy)
                return;
            foreach (Pending p in b.pending.ToList())
            {
                if (b.destroyed || !b.pending.Contains(p) || p.due > Time.time + 1e-5f)
                    continue;
                if (p.routine != null)
                    Resume(b, p);
                else
                {
                    if (p.repeat > 0)
                        p.due += p.repeat;
                    else
                        b.pending.Remove(p);
                    if (!Call(b, p.method, null))
                        Error("Trying to Invoke method: " + b.GetType().Name + "." + p.method + " couldn't be called.");
                }
            }
        }

        internal static void Resume(MonoBehaviour b, Pending p)
        {
            bool more;
            try { more = p.routine.MoveNext(); }
            catch (Exception e) { Error(e.ToString()); more = false; }
            if (!more)
            {
                b.pending.Remove(p);
                return;
            }
            WaitForSeconds w = p.routine.Current as WaitForSeconds;
            // Anything yielded other than WaitForSeconds waits one frame, since half a step puts
            // the due time before the next frame's time; Unity waits until a yielded
            // AsyncOperation is done or a yielded coroutine has ended.
            p.due = Time.time + (w == null ? FrameTime / 2 : w.seconds);
        }

        /// <summary>Calls a script's method by name, as Unity's messages do. False when the class lacks it.</summary>
        internal static bool Call(Component target, string method, object arg)
        {
            MethodInfo m = Find(target.GetType(), method, arg != null);
            if (m == null)
                return false;
            object result = null;
            try { result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Error(e.InnerException.ToString()); }
            if (result is IEnumerator routine && target is MonoBehaviour mb)
                mb.StartCoroutine(routine);
            return true;
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            string key = type.FullName + "." + name + withArg;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                found = ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? ms.FirstOrDefault();
            }
            return methods[key] = found;
        }

        internal static void Error(string message)
        {
            Errors.Add(message);
            Write("Error: " + message);
        }

        internal static void Write(string message)
        {
            Log.Add(message);
            if (Echo)
                Console.WriteLine(message);
        }

        /// <summary>A component was added: it wakes now, or once the scene being built is done.</summary>
        internal static void Added(Component c)
        {
            if (c is Behaviour b)
                ActivationChanged(b, false);
        }

        internal static void ActivationChanged(Behaviour b, bool before)
        {
            bool now = b.isActiveAndEnabled;
            if (deferring > 0 && (now || b.gameObject.activeInHierarchy))
            {
                if (!deferred.Contains(b))
                    deferred.Add(b);
                return;
            }
            if (!b.awoken && b.gameObject.inScene && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                if (b is MonoBehaviour)
                    Call(b, "Awake", null);
            }
            if (now != before && b is MonoBehaviour && b.awoken)
                Call(b, now ? "OnEnable" : "OnDisable", null);
        }

        static void FlushDeferred()
        {
            List<Behaviour> list = deferred.ToList();
            deferred.Clear();
            foreach (Behaviour b in list.Where(x => !x.destroyed))
                ActivationChanged(b, false);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
                return;
            if (obj is GameObject g)
            {
                foreach (Transform t in g.transform.Subtree().ToList())
                    foreach (Component c in t.gameObject.components.ToList())
                        if (!(c is Transform))
                            DestroyNow(c);
                foreach (Transform t in g.transform.Subtree().ToList())
                {
                    t.gameObject.destroyed = true;
                    t.destroyed = true;
                }
                if (!ReferenceEquals(g.transform.parent, null))
                    g.transform.parent.children.Remove(g.transform);
                return;
            }
            Component comp = (Component)obj;
            // Only OnDisable is sent and no OnDestroy message follows, unlike Unity, which calls
            // OnDestroy on each destroyed script.
            if (comp is Behaviour b && b.isActiveAndEnabled && b is MonoBehaviour)
                Call(b, "OnDisable", null);
            comp.destroyed = true;
            comp.gameObject.components.Remove(comp);
        }

        /// <summary>Copies an object with its children, components and their serialized fields.</summary>
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone;
            deferring++;
            try
            {
                clone = CloneTree(source, null, map);
                foreach (KeyValuePair<Object, Object> pair in map.ToList())
                    if (pair.Key is Component from)
                    {
                        from.CopyTo((Component)pair.Value);
                        if (!from.GetType().Assembly.Equals(typeof(EngineHost).Assembly))
                            CopyFields(from, (Component)pair.Value, map);
                    }
                clone.name = source.name + "(Clone)";
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            }
            finally { deferring--; }
            if (deferring == 0)
                FlushDeferred();
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            g.self = source.self;
            map[source] = g;
            map[source.transform] = g.transform;
            if (parent != null)
                g.transform.Attach(parent);
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, g.transform, map);
            foreach (Component c in g.components)
                Added(c);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
                        continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.ContainsKey(o))
                        v = map[o];
                    else if (v is Object[] arr)
                    {
                        Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                        for (int i = 0; i < arr.Length; i++)
                            copy.SetValue(arr[i] != null && map.ContainsKey(arr[i]) ? map[arr[i]] : arr[i], i);
                        v = copy;
                    }
                    f.SetValue(to, v);
                }
        }

        /// <summary>
        /// Fills a script's unassigned public references to objects, engine components and assets with
        /// fresh ones named after the fields, as a scene's wiring would. References to scripts stay.
        /// </summary>
        public static void Wire(Component script)
        {
            for (Type t = script.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(script);
                    if (v is Object o ? o : v != null)
                        continue;
                    object made = Make(f.FieldType, f.Name);
                    if (made != null)
                        f.SetValue(script, made);
                }
        }

        static object Make(Type type, string name)
        {
            if (type == typeof(GameObject))
                return new GameObject(name);
            if (type == typeof(Transform))
                return new GameObject(name).transform;
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type.Assembly.Equals(typeof(EngineHost).Assembly))
                return new GameObject(name).AddComponent(type);
            if (type == typeof(Texture))
                return new Texture2D(64, 64) { name = name };
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type) && type.Assembly.Equals(typeof(EngineHost).Assembly))
            {
                Object o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            if (type == typeof(GUIStyle))
                return new GUIStyle();
            return null;
        }

        // The input of the next frame.

        public static void Touch(params Touch[] touches) { Input.next.touches = touches; }

        public static void Touch(Vector2 position, TouchPhase phase)
        {
            Touch(new Touch { position = position, phase = phase });
        }

        public static void Mouse(Vector2 position, bool held)
        {
            Input.next.mousePosition = position;
            Input.next.mouseHeld = held;
        }

        /// <summary>The key goes down and up in the next frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.next.down.Add(key);
            Input.next.up.Add(key);
        }

        public static void Axis(string name, float value) { Input.next.axes[name] = value; }

        public static void Tilt(Vector3 acceleration) { Input.next.acceleration = acceleration; }

        /// <summary>A click at a point in GUI coordinates (y down), seen by the next OnGUI pass.</summary>
        public static void Click(Vector2 guiPoint) { GUI.click = guiPoint; }
    }
}
