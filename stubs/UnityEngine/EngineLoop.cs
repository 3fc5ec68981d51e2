// Stand-in for what the Unity player does around the scripts: message dispatch by name,
// coroutines, Invoke, the frame loop with FixedUpdate at 50 Hz, scene loading by build index.
// EngineLoop is the stand-in's own door for the host; the rest follows Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's handle on the stand-in engine: scenes, prefabs and frames.</summary>
    public static class EngineLoop
    {
        internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static bool deferAwake;
        internal static bool buildingPrefab;
        static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static float fixedAccumulator;

        /// <summary>Runs each frame before the scripts' Update, as a handler script's Update would; outside stand-ins (Photon) dispatch here.</summary>
        public static event Action frameHooks;

        /// <summary>True once Application.Quit was called.</summary>
        public static bool quitRequested;

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        /// <summary>Builds objects as a scene file would: references are set before any Awake runs.</summary>
        public static void Build(Action build)
        {
            bool outer = deferAwake;
            var before = new HashSet<GameObject>(GameObject.roots);
            deferAwake = true;
            try { build(); }
            finally { deferAwake = outer; }
            if (outer) return;
            foreach (var root in GameObject.roots.ToArray())
            {
                if (before.Contains(root) || !root.activeInHierarchy) continue;
                activate(root);
            }
        }

        /// <summary>Builds a template that is never active itself (a prefab asset).</summary>
        public static GameObject BuildPrefab(Func<GameObject> build)
        {
            bool outerDefer = deferAwake, outerPrefab = buildingPrefab;
            deferAwake = true;
            buildingPrefab = true;
            try { return build(); }
            finally { deferAwake = outerDefer; buildingPrefab = outerPrefab; }
        }

        /// <summary>Every object of the loaded scenes, in tree order, active or not.</summary>
        public static IEnumerable<GameObject> AllObjects() { return GameObject.allObjects(); }

        /// <summary>The objects of the scene being built or shown, without those kept from earlier scenes.</summary>
        public static IEnumerable<GameObject> SceneObjects() { return GameObject.allObjects().Where(g => !g.transform.root.gameObject.persistent); }

        public static void LoadFirstScene(int buildIndex) { SceneManager.loadNow(buildIndex); }

        /// <summary>Ends the run: every object but the prefab assets goes without its messages, and time and input start over (a new start of the player).</summary>
        public static void Reset()
        {
            foreach (var root in GameObject.roots.Where(r => !r.isPrefab).ToArray())
            {
                foreach (var t in root.transform.selfAndDescendants()) { t.gameObject.destroyed = true; foreach (var c in t.gameObject.components) c.destroyed = true; }
                GameObject.roots.Remove(root);
            }
            behaviours.Clear();
            pendingDestroy.Clear();
            timers.Clear();
            Coroutines.clear();
            Invokes.clear();
            SceneManager.reset();
            fixedAccumulator = 0f;
            quitRequested = false;
            Time.time = Time.fixedTime = Time.realtimeSinceStartup = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            Input.touches = new Touch[0];
            Input.keysHeld.Clear();
            Input.acceleration = Vector3.zero;
            GUI.pendingClick = null;
            GUI.pendingText.Clear();
            GUI.pendingSlider.Clear();
            GUI.lastFrame = new List<GUIRecord>();
            Application.openedUrls.Clear();
            AudioSource.played.Clear();
            PlayerPrefs.Reload();
        }

        internal static void later(float seconds, Action a) { timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, a)); }

        internal static void awaken(Component c)
        {
            var b = c as Behaviour;
            if (b == null || b.awoken || b.destroyed) return;
            b.awoken = true;
            var mb = b as MonoBehaviour;
            if (mb != null && !behaviours.Contains(mb)) behaviours.Add(mb);
            Messages.send(b, "Awake");
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Messages.send(b, "OnEnable");
        }

        internal static void activate(GameObject go)
        {
            foreach (var t in go.transform.selfAndDescendants().ToArray())
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (var c in t.gameObject.components.ToArray())
                {
                    var b = c as Behaviour;
                    if (b == null || b.destroyed) continue;
                    if (!b.awoken) awaken(b);
                    else if (b.enabled) Messages.send(b, "OnEnable");
                }
            }
        }

        internal static void deactivate(GameObject go)
        {
            foreach (var t in go.transform.selfAndDescendants().ToArray())
            {
                foreach (var c in t.gameObject.components.ToArray())
                {
                    var b = c as MonoBehaviour;
                    if (b == null || !b.awoken || b.destroyed) continue;
                    if (t.gameObject != go && !t.gameObject.activeSelf) continue;
                    Coroutines.stop(b, r => true);
                    if (b.enabled) Messages.send(b, "OnDisable");
                }
            }
        }

        static bool live(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Destroyed this frame, and so given no Start and no OnGUI (an object destroyed in Awake gets neither).</summary>
        static bool doomed(MonoBehaviour b)
        {
            if (pendingDestroy.Count == 0) return false;
            if (pendingDestroy.Contains(b)) return true;
            for (Transform t = b.transform; t != null; t = t.parent) if (pendingDestroy.Contains(t.gameObject)) return true;
            return false;
        }

        /// <summary>Runs the Starts still due, as the player does before it hands input to the scripts.</summary>
        public static void StartPending() { runStarts(); }

        static void runStarts()
        {
            foreach (var b in behaviours.ToArray())
            {
                if (b.started || !live(b) || doomed(b)) continue;
                b.started = true;
                Messages.send(b, "Start");
            }
        }

        static void broadcast(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && live(b)) Messages.send(b, message);
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Frame(float dt)
        {
            // a load asked for between frames (a command, a test) is done before the next frame, as one asked for in a frame
            SceneManager.processLoads();
            // Fixed steps are driven by the unscaled dt here, so FixedUpdate keeps running at a
            // timeScale of zero and doesn't speed up or slow down with it. In Unity, fixed steps
            // follow scaled time and stop when timeScale is 0.
            fixedAccumulator += dt;
            while (fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                // Inside these fixed steps Time.time keeps the previous frame's value, while in
                // Unity Time.time read during FixedUpdate returns Time.fixedTime.
                Time.deltaTime = Time.fixedDeltaTime;
                runStarts();
                broadcast("FixedUpdate");
                Time.fixedTime += Time.fixedDeltaTime;
            }
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledDeltaTime = dt;
            Time.time += dt * Time.timeScale;
            Time.realtimeSinceStartup += dt;
            Time.frameCount++;
            runStarts();
            if (frameHooks != null) frameHooks();
            broadcast("Update");
            foreach (var t in timers.Where(t => t.Key <= Time.time).ToArray()) { timers.Remove(t); t.Value(); }
            Invokes.run();
            Coroutines.run();
            Animator.updateAll(dt * Time.timeScale);
            broadcast("LateUpdate");
            // rendering is plain: each enabled camera's scripts hear that it culled and rendered
            foreach (var camera in Camera.allCameras)
                foreach (var b in camera.GetComponents<MonoBehaviour>().Where(live))
                {
                    Messages.send(b, "OnPreCull");
                    Messages.send(b, "OnPostRender");
                }
            GUI.beginFrame();
            foreach (var b in behaviours.ToArray())
            {
                if (!b.started || !live(b) || doomed(b)) continue;
                GUI.current = b;
                Messages.send(b, "OnGUI");
            }
            GUI.current = null;
            GUI.endFrame();
            destroyPending();
            SceneManager.processLoads();
        }

        /// <summary>Runs frames of dt seconds until the given time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f && !quitRequested; t += dt) Frame(dt);
        }

        internal static void destroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) destroyNow(o);
            }
        }

        internal static void destroyNow(Object o)
        {
            if (o.destroyed) return;
            var go = o as GameObject;
            if (go != null)
            {
                var tree = go.transform.selfAndDescendants().Reverse().ToArray();
                destroyAll(tree.SelectMany(t => t.gameObject.components).ToArray());
                foreach (var t in tree) t.gameObject.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                GameObject.roots.Remove(go);
                return;
            }
            var comp = o as Component;
            if (comp != null) { destroyAll(new[] { comp }); comp.gameObject.components.Remove(comp); return; }
            o.destroyed = true;
        }

        /// <summary>As Unity does: OnDisable to every one of the components, then OnDestroy, all of them still reachable.</summary>
        static void destroyAll(Component[] parts)
        {
            var scripts = parts.Where(c => !c.destroyed).OfType<MonoBehaviour>().Where(b => b.awoken).ToArray();
            foreach (var b in scripts)
            {
                Coroutines.stop(b, r => true);
                Invokes.cancel(b, null);
                if (b.enabled && b.gameObject.activeInHierarchy) Messages.send(b, "OnDisable");
            }
            foreach (var b in scripts) Messages.send(b, "OnDestroy");
            foreach (var c in parts) c.destroyed = true;
            foreach (var b in parts.OfType<MonoBehaviour>()) behaviours.Remove(b);
        }

        /// <summary>Sends a message to every live script, as the player does for OnApplicationPause and the like.</summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (var b in behaviours.ToArray())
                if (live(b)) Messages.send(b, message, args);
        }
    }

    /// <summary>Calls script methods by name, private ones too, as the engine does.</summary>
    public static class Messages
    {
        static readonly Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

        static MethodInfo[] methods(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo[] found;
            lock (cache)
            {
                if (cache.TryGetValue(key, out found)) return found;
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                found = list.ToArray();
                cache[key] = found;
            }
            return found;
        }

        public static bool has(object target, string name) { return methods(target.GetType(), name).Length > 0; }

        /// <summary>Calls the method and returns what it returned; a method that starts a coroutine when it returns IEnumerator.</summary>
        public static object invoke(object target, string name, params object[] args)
        {
            args = args ?? new object[0];
            MethodInfo m = methods(target.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == args.Length)
                ?? methods(target.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) return null;
            object[] callArgs = m.GetParameters().Length == 0 ? new object[0] : args;
            try
            {
                return m.Invoke(target, callArgs);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>Sends a message: an IEnumerator result runs as a coroutine, as Start and the like do.</summary>
        public static void send(object target, string name, params object[] args)
        {
            object result = invoke(target, name, args);
            var routine = result as IEnumerator;
            var mb = target as MonoBehaviour;
            if (routine != null && mb != null) mb.StartCoroutine(routine);
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();
        internal static void clear() { running.Clear(); }

        internal static Coroutine start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (routine == null) { c.done = true; return c; }
            c.stack.Push(routine);
            running.Add(c);
            step(c);
            return c;
        }

        internal static void stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in running.Where(c => c.owner == (object)owner && which(c)).ToArray()) { c.done = true; running.Remove(c); }
        }

        static bool ready(object wait)
        {
            if (wait == null) return true;
            var w = wait as WaitUntilTime;
            if (w != null) return Time.time >= w.time;
            var r = wait as WaitUntilRealtime;
            if (r != null) return Time.realtimeSinceStartup >= r.time;
            var op = wait as AsyncOperation;
            if (op != null) return op.isDone;
            var www = wait as WWW;
            if (www != null) return www.isDone;
            var co = wait as Coroutine;
            if (co != null) return co.done;
            return true;
        }

        class WaitUntilTime { public float time; }
        class WaitUntilRealtime { public float time; }

        internal static void run()
        {
            foreach (var c in running.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed) { c.done = true; running.Remove(c); continue; }
                if (ready(c.waitingOn)) step(c);
            }
        }

        static void step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; running.Remove(c); return; }
                    continue;
                }
                object y = top.Current;
                var nested = y as IEnumerator;
                if (nested != null) { c.stack.Push(nested); continue; }
                var seconds = y as WaitForSeconds;
                if (seconds != null) { c.waitingOn = new WaitUntilTime { time = Time.time + seconds.seconds }; return; }
                var real = y as WaitForSecondsRealtime;
                if (real != null) { c.waitingOn = new WaitUntilRealtime { time = Time.realtimeSinceStartup + real.seconds }; return; }
                // Here WaitForEndOfFrame and WaitForFixedUpdate are treated like a plain null
                // yield, so the routine resumes in the next frame's coroutine pass after Update.
                // Unity resumes the first after that frame is rendered and the second after the
                // next FixedUpdate.
                c.waitingOn = (y is YieldInstruction || y is AsyncOperation || y is WWW) && !(y is WaitForEndOfFrame) && !(y is WaitForFixedUpdate) ? y : null;
                return;
            }
        }
    }

    internal static class Invokes
    {
        class Entry { public MonoBehaviour owner; public string name; public float due; public float rate; }
        static readonly List<Entry> entries = new List<Entry>();
        internal static void clear() { entries.Clear(); }

        internal static void add(MonoBehaviour owner, string name, float time, float rate)
        {
            entries.Add(new Entry { owner = owner, name = name, due = Time.time + time, rate = rate });
        }

        internal static void cancel(MonoBehaviour owner, string name)
        {
            entries.RemoveAll(e => e.owner == (object)owner && (name == null || e.name == name));
        }

        internal static bool isInvoking(MonoBehaviour owner, string name)
        {
            return entries.Any(e => e.owner == (object)owner && (name == null || e.name == name));
        }

        internal static void run()
        {
            foreach (var e in entries.ToArray())
            {
                if (!entries.Contains(e)) continue;
                if (e.owner.destroyed) { entries.Remove(e); continue; }
                if (e.due > Time.time) continue;
                if (e.rate >= 0f) e.due += Math.Max(e.rate, 0.001f); else entries.Remove(e);
                if (e.owner.gameObject.activeInHierarchy || e.rate < 0f) Messages.send(e.owner, e.name);
            }
        }
    }

    /// <summary>
    /// Time's values are plain fields here, written by EngineLoop.Frame and Reset and open to any
    /// caller. In Unity all of these except fixedDeltaTime and timeScale are read-only properties
    /// kept by the engine.
    /// </summary>
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float fixedTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static float realtimeSinceStartup;
        public static int frameCount;
    }
}
