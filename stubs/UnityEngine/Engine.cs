// Stand-in for the Unity engine, not the engine: the host's part, which no script calls. Scenes are
// registered by name with the code that builds their objects; each frame is a fixed 1/60 s step, scaled
// by Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> fresh = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pending;
        static double time;
        static int frame;

        public static string Scene { get; private set; }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // An object that a scene builds as a prefab, with its children: never live, only its clones are.
        public static GameObject Prefab(GameObject prefab)
        {
            prefab.prefab = true;
            return prefab;
        }

        // The live objects that are active.
        public static List<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

        public static void Load(string name)
        {
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            fresh.Clear();
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            pending = null;
            Scene = name;
            scenes[name]();
            Wake();
        }

        // Objects made since the last call become live, and their active components get Awake.
        internal static void Wake()
        {
            var born = fresh.Where(g => !g.Root().prefab).ToList();
            fresh.Clear();
            objects.AddRange(born);
            // Only objects that are active when they go live get Awake; one made inactive and
            // activated later never gets it here, whereas Unity calls Awake on its first
            // activation.
            foreach (var component in born.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
                Send(component, "Awake");
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Step();
        }

        public static void Step()
        {
            Wake();
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            Time.time = (float)time;
            foreach (var component in Components().Where(c => !c.started))
                if (Alive(component))
                {
                    component.started = true;
                    Send(component, "Start");
                }
            foreach (var component in Components().Where(c => c.started))
                if (Alive(component)) Send(component, "Update");
            foreach (var routine in coroutines.ToList().Where(co => !co.done))
                if (!Alive(routine.owner)) routine.done = true;
                else if (Ready(routine)) Advance(routine);
            coroutines.RemoveAll(co => co.done);
            Triggers();
            foreach (var entry in destroys.Where(d => d.due <= time + 1e-6).ToList())
            {
                destroys.Remove(entry);
                entry.target.transform.parent?.children.Remove(entry.target.transform);
                // No OnDestroy or OnDisable message is sent here, unlike Unity.
                foreach (var g in entry.target.Tree()) { g.destroyed = true; objects.Remove(g); }
            }
            if (pending != null) Load(pending);
        }

        static List<Component> Components() => Live().SelectMany(g => g.components).ToList();
        static bool Alive(Component component) => !component.gone && component.gameObject.activeInHierarchy;

        // Only a GameObject is destroyed: no script destroys a component alone.
        internal static void Destroy(Object target, float t) => destroys.Add(((GameObject)target, time + t));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        static bool Ready(Coroutine co) => co.routine.Current is Coroutine inner ? inner.done : frame > co.frame && time + 1e-6 >= co.until;

        static void Advance(Coroutine co)
        {
            try { co.done = !co.routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); co.done = true; }
            co.frame = frame;
            co.until = !co.done && co.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        // OnTriggerEnter on both objects when two boxes start to overlap and either is a trigger.
        static void Triggers()
        {
            var boxes = Live().SelectMany(g => g.components.OfType<BoxCollider>()).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    int low = Math.Min(a.gameObject.layer, b.gameObject.layer), high = Math.Max(a.gameObject.layer, b.gameObject.layer);
                    // Unity sends trigger messages only when one of the two has a Rigidbody and
                    // runs them in the physics step before Update; this stub needs no Rigidbody,
                    // checks after Update and coroutines, and never sends OnTriggerExit.
                    if ((a.isTrigger || b.isTrigger) && !ignored.Contains((low, high)) && Overlap(a, b)) now.Add((a, b));
                }
            var entered = now.Where(pair => !touching.Contains(pair)).ToList();
            touching = now;
            foreach (var (a, b) in entered)
            {
                a.gameObject.components.ToList().ForEach(c => Send(c, "OnTriggerEnter", b));
                b.gameObject.components.ToList().ForEach(c => Send(c, "OnTriggerEnter", a));
            }
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            var d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y
                && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
        }

        // A script's method by name, private or public, or null.
        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        // Calls a message as the engine does; what it throws goes to the log.
        static void Send(Component component, string message, params object[] args)
        {
            try { Method(component.GetType(), message)?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }
    }
}
