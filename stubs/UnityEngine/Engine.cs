// Stand-in for the engine's frame loop and level loading (UnityEngine), not the engine: the host
// (example/) registers a builder per level index and calls Frame() once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(GameObject go, float due)> destroys = new List<(GameObject, float)>();
        static readonly List<(GameObject go, string message)> clicks = new List<(GameObject, string)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading;
        internal static int pendingLevel = -1;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float due;
            public int frame;
        }

        public static void Register(int level, Action build)
        {
            levels[level] = build;
        }

        // Takes the object out of the scene: a prefab is found by no Find and gets no messages.
        public static GameObject Prefab(GameObject go)
        {
            Remove(go);
            go.prefab = true;
            return go;
        }

        // Ends every object, routine and pending load, as leaving play mode does.
        public static void Clear()
        {
            foreach (GameObject go in scene.ToArray()) Remove(go);
            routines.Clear();
            destroys.Clear();
            clicks.Clear();
            pendingLevel = -1;
        }

        // A click or UI button: the message reaches the object in the next frame, after Start and
        // before Update, as the engine's input events do.
        public static void Send(GameObject go, string message)
        {
            clicks.Add((go, message));
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step); i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            // Each frame advances a fixed 0.02 seconds times timeScale, unlike Unity, where
            // deltaTime is the measured length of the last frame.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            var live = new List<Component>();
            foreach (GameObject go in Live()) live.AddRange(go.components);
            foreach (Component c in live)
                if (!c.started && c.awoken && c.gameObject.activeInHierarchy)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            foreach (var click in clicks.ToArray())
                foreach (Component c in click.go.components.ToArray()) Call(c, click.message);
            clicks.Clear();
            Each(live, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame != frame && Time.time >= r.due) Resume(r);
            }
            Each(live, "LateUpdate");
            GUI.drawn = null;
            // OnGUI is sent once a frame here, unlike Unity, which calls it at least twice a
            // frame, once for each GUI event such as layout and repaint.
            Each(live, "OnGUI");
            Input.buttonsDown.Clear();
            Input.keysUp.Clear();
            foreach (var d in destroys.ToArray())
                if (d.due <= Time.time)
                {
                    destroys.Remove(d);
                    Remove(d.go);
                }
            if (pendingLevel >= 0) Load();
        }

        static void Each(List<Component> live, string message)
        {
            foreach (Component c in live)
                if (c.started && c.gameObject.activeInHierarchy) Call(c, message);
        }

        static void Load()
        {
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject go in scene.ToArray())
                if (go.transform.parent == null && !go.kept) Remove(go);
            Application.loadedLevel = level;
            loading = true;
            try { levels[level](); }
            finally { loading = false; }
            foreach (GameObject go in scene.ToArray()) Awake(go);
        }

        static void Remove(GameObject go)
        {
            // Removal sends no OnDestroy, unlike Unity, which calls OnDestroy on the scripts of a
            // destroyed object that had been active.
            go.destroyed = true;
            scene.Remove(go);
            foreach (Transform child in go.transform.children) Remove(child.gameObject);
        }

        internal static List<GameObject> Live()
        {
            return scene.FindAll(go => go.activeInHierarchy);
        }

        /// <summary>
        /// Only Awake is sent here, never OnEnable, unlike Unity, which also calls OnEnable on each
        /// enabled script when its object becomes active.
        /// </summary>
        internal static void Awake(GameObject go)
        {
            if (go.prefab || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
            foreach (Transform child in go.transform.children.ToArray()) Awake(child.gameObject);
        }

        // Sends a message by name; a method that returns IEnumerator runs as a coroutine. An
        // exception goes to the log and the frame goes on.
        internal static void Call(Component c, string message)
        {
            if (!methods.TryGetValue((c.GetType(), message), out MethodInfo m))
                methods[(c.GetType(), message)] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                if (m.Invoke(c, null) is IEnumerator body) StartRoutine((MonoBehaviour)c, body);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException.ToString());
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Resume(new Routine { owner = owner, body = body });
        }

        // WaitForSeconds counts scaled time; any other yield waits one frame.
        static void Resume(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e)
            {
                Log(e.ToString());
                more = false;
            }
            routines.Remove(r);
            if (!more) return;
            r.due = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        public static void Log(string message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel;

        // Takes effect after the current frame.
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }
    }
}
