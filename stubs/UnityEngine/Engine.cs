// Stand-in for the Unity engine: the frame loop, scenes, time and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player's side of the engine: register scenes, start a run, run frames, set the
    /// pointer, press a key. Frames last 1/30 s.
    /// </summary>
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public IEnumerator routine;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> coroutines = new List<Pending>();
        internal static bool loading;
        internal static KeyCode? key;
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<Tuple<SphereCollider, SphereCollider>> touching = new HashSet<Tuple<SphereCollider, SphereCollider>>();
        static int? pendingScene;

        public static Vector3 pointer;
        public static bool quit { get; private set; }
        public static string sceneName { get; private set; }

        public static void RegisterScene(int index, string name, Action build)
        {
            scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        /// <summary>A new run: nothing of the last one is left, and the scene is built at once.</summary>
        public static void Start(int index)
        {
            objects.ForEach(Mark);
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            Time.time = 0;
            key = null;
            quit = false;
            Load(index);
        }

        public static void PressKey(KeyCode pressed) { key = pressed; }

        internal static void RequestLoad(int index) { pendingScene = index; }
        internal static void RequestLoad(string name) { pendingScene = scenes.First(s => s.Value.Key == name).Key; }

        public static void Frame()
        {
            if (quit) return;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            }
            Each("Update");
            foreach (Pending c in coroutines.ToArray())
            {
                // Each yielded value waits one frame, whatever it is, and a routine pauses while
                // its behaviour is disabled or its object inactive; Unity honours waits such as
                // WaitForSeconds, keeps coroutines running when only the behaviour is disabled,
                // and ends them when the object is deactivated.
                if (c.owner.destroyed || (c.owner.live && !c.routine.MoveNext())) coroutines.Remove(c);
            }
            foreach (Pending i in invokes.ToArray())
            {
                if (Time.time < i.due) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
            Each("LateUpdate");
            // Trigger messages are sent after LateUpdate here, while Unity sends them from its
            // physics step, which runs before Update.
            Triggers();
            foreach (GameObject go in destroyQueue.ToArray()) DestroyNow(go);
            destroyQueue.Clear();
            if (pendingScene != null && !quit) Load(pendingScene.Value);
            key = null;
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.live && b.started) Call(b, method);
            }
        }

        static void Load(int index)
        {
            pendingScene = null;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(go);
            sceneName = scenes[index].Key;
            int first = objects.Count;
            loading = true;
            scenes[index].Value();
            loading = false;
            foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent == null).ToList()) Refresh(go);
        }

        /// <summary>Ends the run: every live behaviour is disabled.</summary>
        internal static void Quit()
        {
            quit = true;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.live) { b.live = false; Call(b, "OnDisable"); }
            }
        }

        // Runs Awake the first time an object is active, and OnEnable or OnDisable as its state changes.
        internal static void Refresh(GameObject go)
        {
            if (loading) return;
            bool active = go.activeInHierarchy;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (active && !b.awake) { b.awake = true; Call(b, "Awake"); }
                bool live = active && b.enabled;
                if (live != b.live) { b.live = live; Call(b, live ? "OnEnable" : "OnDisable"); }
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            List<GameObject> tree = go.transform.Tree();
            tree.ForEach(Mark);
            // Only OnDisable reaches the destroyed behaviours; Unity also sends them OnDestroy.
            Refresh(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (GameObject o in tree)
            {
                objects.Remove(o);
                behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, o));
            }
        }

        static void Mark(GameObject o)
        {
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
        }

        static List<GameObject> Tree(this Transform t)
        {
            var all = new List<GameObject> { t.gameObject };
            foreach (Transform child in t.children) all.AddRange(child.Tree());
            return all;
        }

        // When two active sphere colliders first overlap, OnTriggerEnter runs on the behaviours of both.
        static void Triggers()
        {
            // Any two active sphere colliders count here; Unity also needs a Rigidbody on one of
            // them and a collider marked as a trigger.
            List<SphereCollider> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<SphereCollider>()).ToList();
            var now = new HashSet<Tuple<SphereCollider, SphereCollider>>();
            var entered = new List<Tuple<SphereCollider, SphereCollider>>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    SphereCollider a = live[i], b = live[j];
                    float reach = a.radius * a.transform.worldScale + b.radius * b.transform.worldScale;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > reach) continue;
                    var pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (!touching.Contains(pair)) entered.Add(pair);
                }
            }
            touching = now;
            foreach (Tuple<SphereCollider, SphereCollider> pair in entered)
            {
                Enter(pair.Item1.gameObject, pair.Item2);
                Enter(pair.Item2.gameObject, pair.Item1);
            }
        }

        static void Enter(GameObject go, Collider other)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                // Disabled behaviours are skipped here, while Unity sends trigger messages to
                // disabled behaviours as well.
                if (b.live) Call(b, "OnTriggerEnter", other);
            }
        }

        // Calls a method by name, private ones included; an exception is printed and the frame goes on.
        internal static void Call(object target, string name, params object[] args)
        {
            string id = target.GetType().FullName + "." + name + "/" + args.Length;
            MethodInfo method;
            if (!methods.TryGetValue(id, out method))
            {
                method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[id] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("exception in " + target.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/30 s; in Unity it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 30; } }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.pointer; } }
        public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
    }
}
