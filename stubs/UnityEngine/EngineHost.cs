// Stand-in for the Unity engine's player loop. Not a Unity API: the host (example/, tests) drives
// it. It keeps the live objects, calls the Unity messages in Unity's order (Awake and OnEnable
// when a component comes alive on an active object, Start before its first Update, then
// FixedUpdate and physics, Update, coroutines and Invoke, LateUpdate, OnDisable, OnDestroy),
// runs frames on a fixed step, registers the scenes and prefabs the host builds, and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives a player loop that the host steps by hand. It tracks which live components have been
    /// woken and started. It sends messages by reflection and runs coroutines and Invoke timers.
    /// Destroys and scene loads that come during a frame wait until the frame ends. Scene builds
    /// run between Suspend and Resume, so Awake and OnEnable fire only once the whole scene exists.
    /// </summary>
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Component> pending = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> loadedAssets = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        static int suspended;
        static int assetDepth;
        static string sceneToLoad;
        static bool inFrame;

        /// <summary>Errors the game raised inside a Unity message; logged, and the frame goes on, as in Unity.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Runs once a frame after Update, for the plugin stand-ins that keep their own loop.</summary>
        public static event Action AfterUpdate;

        public static string ActiveScene { get; private set; } = "";

        internal static bool BuildingAsset { get { return assetDepth > 0; } }

        /// <summary>Folder that Resources.Load reads (src/Resources/ copied beside the program).</summary>
        public static string ResourcesFolder { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        // ---- registration by the host ----

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
            if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
        }

        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

        /// <summary>Builds an object as an asset (a prefab held by a field): it is not alive in the scene.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            assetDepth++;
            try { return build(); }
            finally { assetDepth--; }
        }

        internal static Object LoadPrefab(string path)
        {
            if (loadedAssets.TryGetValue(path, out Object asset) && asset) return asset;
            if (!prefabBuilders.TryGetValue(path, out Func<GameObject> build)) return null;
            GameObject go = Prefab(build);
            loadedAssets[path] = go;
            return go;
        }

        internal static string SceneName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : null; }

        internal static int SceneIndex(string name) { return sceneOrder.IndexOf(name); }

        internal static bool HasScene(string name) { return scenes.ContainsKey(name); }

        /// <summary>Forgets every object, scene, prefab and timer: a fresh player, for tests.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) go.destroyed = true;
            objects.Clear(); awoken.Clear(); started.Clear(); pending.Clear(); coroutines.Clear(); invokes.Clear();
            destroyQueue.Clear(); scenes.Clear(); sceneOrder.Clear(); prefabBuilders.Clear(); loadedAssets.Clear();
            Errors.Clear();
            AfterUpdate = null;
            suspended = 0; assetDepth = 0; sceneToLoad = null; inFrame = false; ActiveScene = "";
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Physics2D.Reset();
            // Random is seeded with a fixed value so that every run repeats, whereas Unity gives
            // it a different seed each time the player starts.
            Random.InitState(12345);
            ResetHooks?.Invoke();
        }

        /// <summary>Plugin stand-ins clear their own state here on Reset.</summary>
        public static event Action ResetHooks;

        // ---- objects and lifecycle ----

        internal static void Register(GameObject go)
        {
            if (!go.isAsset) objects.Add(go);
        }

        public static IEnumerable<GameObject> LiveObjects() { return objects.Where(o => !o.destroyed).ToList(); }

        internal static void Suspend() { suspended++; }

        internal static void Resume()
        {
            if (--suspended > 0) return;
            while (pending.Count > 0)
            {
                Component c = pending[0];
                pending.RemoveAt(0);
                if (c && c.gameObject.activeInHierarchy) Activate(c);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.isAsset || !c.gameObject.activeInHierarchy) return;
            if (suspended > 0) pending.Add(c);
            else Activate(c);
        }

        static void Activate(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            if (awoken.Add(c))
            {
                Send(mb, "Awake");
                if (!c || !c.gameObject.activeInHierarchy) return;
            }
            if (mb.enabled) Send(mb, "OnEnable");
        }

        /// <summary>Runs a change of active state or parent, then wakes, enables or disables what it turned.</summary>
        internal static void ChangeActive(Transform root, Action change)
        {
            var subtree = new List<Transform>();
            Collect(root, subtree);
            var before = subtree.Select(t => t.gameObject.activeInHierarchy).ToList();
            change();
            for (int i = 0; i < subtree.Count; i++)
            {
                GameObject go = subtree[i].gameObject;
                bool now = go.activeInHierarchy;
                if (now == before[i]) continue;
                foreach (Component c in go.components.ToList())
                {
                    if (!(c is MonoBehaviour mb)) continue;
                    if (now)
                    {
                        if (suspended > 0) { if (!pending.Contains(c)) pending.Add(c); }
                        else Activate(c);
                    }
                    else
                    {
                        pending.Remove(c);
                        StopAllCoroutines(mb);
                        if (awoken.Contains(c) && mb.enabled) Send(mb, "OnDisable");
                    }
                }
            }
        }

        static void Collect(Transform t, List<Transform> into)
        {
            into.Add(t);
            foreach (Transform c in t.children) Collect(c, into);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !b.gameObject.activeInHierarchy) return;
            if (!awoken.Contains(b))
            {
                if (b.enabled) Activate(b);
                return;
            }
            Send(mb, b.enabled ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            // Outside a frame, a Destroy with no delay takes effect at once, whereas Unity always
            // defers Destroy until after the current update loop.
            if (t <= 0f && !inFrame) DestroyNow(obj);
            else destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                var subtree = new List<Transform>();
                Collect(go.transform, subtree);
                foreach (Transform t in subtree)
                    foreach (Component c in t.gameObject.components.ToList())
                        if (c is MonoBehaviour mb && awoken.Contains(c) && mb.enabled && t.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                foreach (Transform t in subtree)
                    foreach (Component c in t.gameObject.components.ToList())
                        DestroyComponent(c, false);
                go.transform.parent?.children.Remove(go.transform);
                foreach (Transform t in subtree)
                {
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && awoken.Contains(c) && mb.enabled && c.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                DestroyComponent(c, true);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool detach)
        {
            if (c is MonoBehaviour mb)
            {
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
                if (awoken.Contains(c)) Send(mb, "OnDestroy");
            }
            awoken.Remove(c);
            started.Remove(c);
            pending.Remove(c);
            c.destroyed = true;
            if (detach) c.gameObject.components.Remove(c);
            Physics2D.Forget(c);
        }

        // ---- messages by name ----

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (argCount < 0 || m.GetParameters().Length == argCount));
                if (found != null) break;
            }
            methodCache[key] = found;
            return found;
        }

        /// <summary>Calls a Unity message; an error inside it is logged and the frame goes on.</summary>
        internal static object Send(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, args.Length);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && m.ReturnType == typeof(IEnumerator)) StartCoroutine(target, routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        /// <summary>SendMessage and animation events: the method of that name, with its argument if it takes one.</summary>
        internal static bool CallByName(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 1);
            if (m == null || arg == null) m = FindMethod(target.GetType(), name, 0) ?? m;
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { ConvertArg(arg, m.GetParameters()[0].ParameterType) };
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        static object ConvertArg(object arg, Type type)
        {
            if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(arg)) return arg;
            if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt32(arg));
            return Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine(owner, routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object which)
        {
            foreach (Coroutine co in coroutines.ToList())
                if (co.owner == (object)owner && (co == which || co.root == which))
                {
                    co.done = true;
                    coroutines.Remove(co);
                }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { Finish(co); return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); Finish(co); return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                else if (y is WaitForSecondsRealtime r) co.resumeAt = Time.unscaledTime + r.seconds;
                co.waitFrame = Time.frameCount;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            object y = co.wait;
            switch (y)
            {
                case null: return Time.frameCount > co.waitFrame;
                case WaitForSeconds _: return Time.time >= co.resumeAt - 1e-5f;
                case WaitForSecondsRealtime _: return Time.unscaledTime >= co.resumeAt - 1e-5f;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > co.waitFrame;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new InvokeCall { owner = owner, method = method, at = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => ReferenceEquals(i.owner, owner) && i.method == method);
        }

        class InvokeCall
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        // ---- the frame ----

        /// <summary>Runs one frame of 1/60 s of unscaled time.</summary>
        public static void Frame()
        {
            inFrame = true;
            try
            {
                Time.Advance(FrameTime);
                RunStarts();
                // FixedUpdate and the physics step run exactly once per 1/60 s frame, and are
                // skipped when timeScale is zero. Unity instead runs them zero or more times per
                // frame on a separate fixed timestep.
                if (Time.timeScale > 0f)
                {
                    ForEachBehaviour(mb => Send(mb, "FixedUpdate"));
                    Physics2D.Simulate(Time.deltaTime);
                }
                RunStarts();
                ForEachBehaviour(mb => Send(mb, "Update"));
                foreach (GameObject go in LiveObjects())
                    if (go.activeInHierarchy)
                        foreach (Component c in go.components.ToList())
                            if (c && (!(c is Behaviour b) || b.enabled)) c.EngineUpdate();
                RunInvokes();
                foreach (Coroutine co in coroutines.ToList())
                    if (!co.done && Ready(co)) Step(co);
                AfterUpdate?.Invoke();
                ForEachBehaviour(mb => Send(mb, "LateUpdate"));
            }
            finally { inFrame = false; }
            foreach (var d in destroyQueue.Where(d => d.Value <= Time.time + 1e-5f).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
            Input.EndFrame();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadSceneNow(name);
            }
        }

        /// <summary>Runs frames for this many seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var toStart = new List<MonoBehaviour>();
                foreach (GameObject go in LiveObjects())
                    if (go.activeInHierarchy)
                        foreach (Component c in go.components)
                            if (c is MonoBehaviour mb && mb.enabled && awoken.Contains(c) && !started.Contains(c)) toStart.Add(mb);
                if (toStart.Count == 0) return;
                foreach (MonoBehaviour mb in toStart)
                    if (mb && mb.enabled && mb.gameObject.activeInHierarchy && started.Add(mb)) Send(mb, "Start");
            }
        }

        static void ForEachBehaviour(Action<MonoBehaviour> call)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToList())
                    if (c is MonoBehaviour mb && mb && mb.enabled && started.Contains(mb) && go.activeInHierarchy) call(mb);
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToList())
            {
                if (!invokes.Contains(call) || call.at > Time.time + 1e-5f) continue;
                invokes.Remove(call);
                // If the named method does not exist, Send returns without doing anything, whereas
                // Unity logs an error when Invoke cannot find the method.
                if (call.owner) Send(call.owner, call.method);
            }
        }

        // ---- scenes ----

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // Outside a frame the scene is built at once, whereas Unity's LoadScene always
            // completes in the next frame.
            if (inFrame) sceneToLoad = name;
            else LoadSceneNow(name);
        }

        static void LoadSceneNow(string name)
        {
            foreach (GameObject go in objects.Where(o => !o.destroyed && o.transform.parent == null && !o.dontDestroyOnLoad).ToList())
                DestroyNow(go);
            ActiveScene = name;
            Suspend();
            try { scenes[name](); }
            finally { Resume(); }
            Debug.Log("[scene] " + name + " loaded");
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly IEnumerator root;
        internal object wait;
        internal float resumeAt;
        internal int waitFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal readonly float seconds;
        readonly float until;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
            until = Time.unscaledTime + time;
        }

        public override bool keepWaiting { get { return Time.unscaledTime < until - 1e-5f; } }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }


    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress is only ever 0 or 1, whereas Unity also reports the values in between while an
        /// operation loads.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
