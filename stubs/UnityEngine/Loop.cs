// Part of the engine stand-in (UnityEngine): the frame loop, lifecycle calls, coroutines, Invoke, Time, scenes and the host API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    // Own addition: what the host program and tests drive the stand-in with.
    public static class EngineHost
    {
        static string dataPath;
        public static string DataPath
        {
            get { if (dataPath == null) dataPath = FindDataPath(); return dataPath; }
            set { dataPath = value; Resources.ClearCache(); }
        }
        public static Action<string> SceneLoaded;

        public static void Step(float deltaTime) { Engine.Step(deltaTime); }
        public static void Run(float seconds, float deltaTime = 0.05f)
        {
            for (float t = 0; t < seconds; t += deltaTime)
            {
                Engine.Step(deltaTime);
                System.Threading.Thread.Sleep(1);   // let network and download threads progress
            }
        }
        public static void Reset() { Engine.Reset(); }

        static string FindDataPath()
        {
            foreach (string start in new[] { Environment.CurrentDirectory, AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return Path.Combine(d.FullName, "src");
            return Path.Combine(Environment.CurrentDirectory, "src");
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;          // what the top routine yielded
        internal float resumeAt;       // for WaitForSeconds
        internal int minFrame;         // not before this frame
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        internal float prog;
        public bool isDone { get { return done; } }
        public float progress { get { return prog; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    // The engine's state and its frame loop (internal; the host uses EngineHost).
    internal static class Engine
    {
        internal static bool buildingAsset;
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static AsyncOperation pendingAsync;
        static float fixedAcc;
        internal static string sceneName = "";
        internal static readonly List<string> sceneNames = new List<string>();

        class Invocation { public MonoBehaviour owner; public string name; public float at, rate; }
        class ClipEvent { public Animation animation; public int play; public string name; public float at; }
        static readonly List<ClipEvent> clipEvents = new List<ClipEvent>();

        internal static void PlayClip(Animation animation, AnimationClip clip)
        {
            animation.plays++;
            foreach (AnimationEvent e in clip.events)
                clipEvents.Add(new ClipEvent { animation = animation, play = animation.plays, name = e.functionName, at = Time.time + e.time });
        }

        // a clip's event calls its method on the scripts of the animation's object, else of the nearest object above
        // that has one (a view's clip on a part whose root script holds the method)
        static void RunClipEvents()
        {
            foreach (ClipEvent e in clipEvents.ToArray())
            {
                if (Time.time < e.at) continue;
                clipEvents.Remove(e);
                Animation a = e.animation;
                if (a.destroyed || e.play != a.plays || !a.enabled || !a.gameObject.activeInHierarchy) continue;
                // Unity delivers an animation event only to scripts on the animation's own object;
                // this stub also passes an unhandled event on up the parent chain until some
                // object's script takes it.
                for (Transform t = a.transform; t != null && !Send(t.gameObject, e.name, null); t = t.parent) { }
            }
        }

        internal static void Register(GameObject go) { scene.Add(go); }
        internal static GameObject[] SceneObjects() { return scene.FindAll(g => !g.destroyed).ToArray(); }

        internal static void MoveIntoScene(GameObject go, bool toAsset)
        {
            foreach (GameObject g in go.transform.Tree(false))
            {
                if (g.isAsset == toAsset) continue;
                g.isAsset = toAsset;
                if (toAsset) scene.Remove(g); else scene.Add(g);
            }
        }

        // ---- reflection calls ----
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo found;
            lock (methods)
            {
                if (methods.TryGetValue(key, out found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
                methods[key] = found;
            }
            return found;
        }

        internal static bool Call(Object target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 0);
            if (m == null) return false;
            IEnumerator routine = Invoke(target, m, null) as IEnumerator;   // an IEnumerator Start() runs as a coroutine
            if (routine != null && target is MonoBehaviour && !target.destroyed) StartCoroutine((MonoBehaviour)target, routine);
            return true;
        }

        internal static object Invoke(Object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m0 = FindMethod(c.GetType(), name, 0), m1 = FindMethod(c.GetType(), name, 1);
                object r;
                if (m1 != null && (value != null || m0 == null)) r = Invoke(c, m1, new[] { value });
                else if (m0 != null) r = Invoke(c, m0, null);
                else continue;
                if (r is IEnumerator && !c.destroyed) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
                any = true;
            }
            return any;
        }

        // ---- lifecycle ----
        internal static void Refresh(Component c)
        {
            Animation animation = c as Animation;
            if (animation != null && !animation.destroyed && animation.gameObject != null && !animation.gameObject.isAsset) animation.Show(animation.gameObject.activeInHierarchy && animation.enabled);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed || mb.gameObject == null) return;
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.destroyed) return;
                active = mb.gameObject.activeInHierarchy;
            }
            bool on = active && mb.enabled;
            if (on && !mb.onEnableDone) { mb.onEnableDone = true; Call(mb, "OnEnable"); }
            else if (!on && mb.onEnableDone) { mb.onEnableDone = false; Call(mb, "OnDisable"); }
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (GameObject g in go.transform.Tree(false))
                foreach (Component c in g.components.ToArray()) Refresh(c);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>(go.transform.Tree(false));
                // the whole tree is disabled before any of it is destroyed
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour m && !m.destroyed && m.onEnableDone) { m.onEnableDone = false; Call(m, "OnDisable"); }
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray()) EndComponent(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components) c.destroyed = true;
                    g.destroyed = true;
                }
                scene.RemoveAll(g => g.destroyed);
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
                EndComponent(comp);
                comp.destroyed = true;
                if (comp.gameObject != null) comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void EndComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed) return;
            if (mb.onEnableDone) { mb.onEnableDone = false; Call(mb, "OnDisable"); }
            if (mb.awoken) Call(mb, "OnDestroy");
            StopCoroutine(mb, null, null, null);
            CancelInvoke(mb, null);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine, Coroutine handle, string name)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner && (routine == null || co.root == routine) && (handle == null || co == handle)
                    && (name == null || co.methodName == name)) co.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutinesUnder(GameObject go)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner.destroyed || co.owner.gameObject == null || !co.owner.gameObject.activeInHierarchy) co.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                if (co.owner.destroyed) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                if (y is Coroutine && ((Coroutine)y).done) continue;
                co.wait = y;
                co.minFrame = Time.frameCount + 1;
                if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, int phase) // phase 0: after Update, 1: end of frame, 2: fixed update
        {
            object w = co.wait;
            if (w is WaitForEndOfFrame) return phase == 1;
            if (w is WaitForFixedUpdate) return phase == 2;
            if (phase != 0 || Time.frameCount < co.minFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeAt;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is WWW) return ((WWW)w).isDone;
            return true;
        }

        static void RunCoroutines(int phase)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && Ready(co, phase)) { co.wait = null; Advance(co); }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, name = name, at = Time.time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return invokes.Exists(i => i.owner == (object)owner && (name == null || i.name == name));
        }
        static void RunInvokes()
        {
            foreach (Invocation inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv) || Time.time < inv.at) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (inv.rate > 0f) inv.at += inv.rate; else if (inv.rate == 0f) inv.at = Time.time; else invokes.Remove(inv);
                MethodInfo m = FindMethod(inv.owner.GetType(), inv.name, 0);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.name + " couldn't be called."); continue; }
                Invoke(inv.owner, m, null);
            }
        }

        // ---- the frame ----
        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.enabled && !mb.destroyed) list.Add(mb);
                }
            }
            return list;
        }

        static void CallEach(List<MonoBehaviour> list, string name)
        {
            foreach (MonoBehaviour mb in list)
            {
                if (mb.destroyed || !mb.isActiveAndEnabled || !mb.started && name == "LateUpdate" && pendingAsync != null && pendingAsync.allowSceneActivation) continue;   // made as a scene activates: starts after it, next frame
                if (!mb.started) { mb.started = true; Call(mb, "Start"); if (mb.destroyed || !mb.isActiveAndEnabled) continue; }
                Call(mb, name);
            }
        }

        internal static void Step(float dt)
        {
            NativeDevice.Activity();   // the device's activity is up as the app starts: it reports its hardware
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            // No cap is applied, so a large dt reaches deltaTime in full; Unity limits deltaTime
            // to Time.maximumDeltaTime.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // realtimeSinceStartup is only the sum of the unscaled dt values passed to Step; Unity
            // reads the real clock, so here it stands still between steps however long they take.
            Time.realtimeSinceStartup += dt;

            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }

            fixedAcc += Time.deltaTime;
            float fixedDt = Time.fixedDeltaTime > 0f ? Time.fixedDeltaTime : 0.02f;
            // Every whole fixed step in the accumulated time runs in this frame, with no upper
            // limit; Unity caps the catch-up by maximumDeltaTime. For example, dt 0.05 with
            // fixedDeltaTime 0.02 gives two FixedUpdate passes (0.05 to 0.03 to 0.01) and leaves
            // about 0.01 for the next Step.
            while (fixedAcc >= fixedDt)
            {
                fixedAcc -= fixedDt;
                Time.fixedTime += fixedDt;
                CallEach(Live(), "FixedUpdate");
                Physics2D.Contacts();
                RunCoroutines(2);
            }

            CallEach(Live(), "Update");
            RunInvokes();
            RunClipEvents();
            RunCoroutines(0);
            CallEach(Live(), "LateUpdate");
            RunCoroutines(1);

            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
                if (Time.time >= d.Value) { destroys.Remove(d); DestroyNow(d.Key); }

            if (pendingAsync != null)
            {
                // Load progress follows a fixed schedule rather than real loading time. The first
                // Step after RequestSceneAsync sets 0.9. The next Step that finds
                // allowSceneActivation true sets 1, loads the scene and marks the operation done.
                // So a request made during frame 10 completes at the end of frame 11 at the
                // earliest.
                if (pendingAsync.prog < 0.9f) pendingAsync.prog = 0.9f;
                else if (pendingAsync.allowSceneActivation) { pendingScene = pendingAsyncScene; pendingAsync.prog = 1f; }
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                AsyncOperation op = pendingAsync;
                pendingScene = null;
                if (op != null && op.prog >= 1f) pendingAsync = null;
                LoadScene(name);
                if (op != null && op.prog >= 1f) op.done = true;
            }
        }

        static string pendingAsyncScene;

        internal static void RequestScene(string name) { pendingScene = name; }
        internal static AsyncOperation RequestSceneAsync(string name)
        {
            pendingAsync = new AsyncOperation();
            pendingAsyncScene = name;
            return pendingAsync;
        }

        /// <summary>
        /// Loading a scene here only destroys the root objects not kept across loads, drops their
        /// pending destroys, records the name and raises EngineHost.SceneLoaded. Unlike Unity, no
        /// objects are built from scene content here.
        /// </summary>
        static void LoadScene(string name)
        {
            foreach (GameObject go in scene.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            destroys.RemoveAll(d => d.Key.destroyed);
            sceneName = name;
            if (!sceneNames.Contains(name)) sceneNames.Add(name);
            Action<string> hook = EngineHost.SceneLoaded;
            if (hook != null) hook(name);
        }

        internal static void Reset()
        {
            foreach (GameObject go in scene.ToArray())
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            scene.Clear();
            coroutines.Clear();
            invokes.Clear();
            clipEvents.Clear();
            destroys.Clear();
            pendingScene = null;
            pendingAsync = null;
            sceneName = "";
            fixedAcc = 0f;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = Time.fixedTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Resources.ClearCache();
        }
    }
}
