// Stand-in for the Unity engine: the host-facing part. The program that stands in for Unity's
// player loads a scene, runs frames, passes input and screen size, and resets all for a new run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at, float repeat, int frame)> invokes = new List<(MonoBehaviour, string, float, float, int)>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Action builder;
        static bool reloadPending;
        static long order;
        static GameObject pressed;

        internal static bool Building, Silent;
        public static bool QuitRequested { get; internal set; }
        public static IReadOnlyList<GameObject> Objects => objects.ToArray();
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values.OrderBy(p => p.Key, StringComparer.Ordinal);

        internal static long NextOrder() => ++order;
        internal static void Register(GameObject go) => objects.Add(go);
        internal static void Unregister(GameObject go) => objects.Remove(go);

        /// <summary>A fresh launch: no objects, prefs, time, input or layers, and the scripts' static state as in a new process.</summary>
        public static void Reset(params Assembly[] scripts)
        {
            Silent = true;
            foreach (var go in objects.ToArray()) go.DestroyNow();
            Silent = false;
            objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear();
            builder = null; reloadPending = false; pressed = null; QuitRequested = false; Building = false;
            PlayerPrefs.values.Clear();
            LayerMask.Clear();
            Time.Reset();
            Input.Reset();
            // Unity seeds Random differently on each launch; here every run starts from seed 0, so
            // runs repeat.
            Random.InitState(0);
            foreach (var type in scripts.SelectMany(a => a.GetTypes()).Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<")))
            {
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (type.TypeInitializer != null) RerunStaticInitializer(type);
            }
        }

        /// <summary>Runs a type's static constructor again (reflection's Invoke won't once it has run).</summary>
        static void RerunStaticInitializer(Type type)
        {
            var dm = new DynamicMethod("cctor", null, Type.EmptyTypes, type.Module, true);
            var il = dm.GetILGenerator();
            il.Emit(OpCodes.Call, type.TypeInitializer);
            il.Emit(OpCodes.Ret);
            ((Action)dm.CreateDelegate(typeof(Action)))();
        }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>Destroys what DontDestroyOnLoad doesn't keep, builds the scene silently, then wakes it in creation order.</summary>
        public static void LoadScene(Action build)
        {
            builder = build;
            foreach (var go in objects.ToArray()) if (!go.keep && go.transform.parent == null) go.DestroyNow();
            int first = objects.Count;
            Building = true;
            try { build(); } finally { Building = false; }
            var fresh = objects.Skip(first).ToList();
            foreach (var c in fresh.SelectMany(g => g.components).OrderBy(c => c.order).ToList())
                if (!c.destroyed && !(c is Behaviour b && b.awake) && c.gameObject.activeInHierarchy) c.Activate();
        }

        internal static void Reload() => reloadPending = true;

        public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
        public static void SetMouse(Vector3 screenPosition, bool held) { Input.pendingMouse = screenPosition; Input.pendingHeld = held; }
        public static void SetTouches(params Touch[] touches) => Input.pendingTouches = touches;

        public static void AppPause(bool paused)
        {
            foreach (var b in Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList()) b.Send("OnApplicationPause", paused);
        }

        public static void Run(float seconds)
        {
            float end = Time.unscaledTime + seconds - 1e-4f;
            do Frame(); while (Time.unscaledTime < end && !QuitRequested);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.destroyed).OrderBy(b => b.order);

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>One frame: Start, physics triggers, mouse, Update, coroutines and Invokes, end of frame.</summary>
        public static void Frame()
        {
            // Each frame advances time by exactly FrameTime, whereas Unity's deltaTime follows the
            // real time elapsed.
            Time.Advance(FrameTime);
            Input.BeginFrame();

            for (int pass = 0; pass < 10; pass++)
            {
                var toStart = Behaviours().Where(b => !b.started && b.awake && Live(b)).ToList();
                if (toStart.Count == 0) break;
                foreach (var b in toStart) if (!b.started && Live(b)) { b.started = true; b.Send("Start"); }
            }

            // Triggers are checked once per frame, before Update; Unity sends them from its
            // fixed-timestep physics, which can run zero or several times in one frame.
            Physics2D.Step(touching);
            Mouse();

            // Only Update is sent here; FixedUpdate and LateUpdate, which Unity also calls, never
            // are.
            foreach (var b in Behaviours().Where(b => b.started).ToList()) if (Live(b)) b.Send("Update");

            foreach (var c in coroutines.ToList()) if (!c.done && c.startFrame < Time.frameCount && Due(c)) Step(c);
            for (int i = 0; i < invokes.Count; i++)
            {
                var inv = invokes[i];
                if (inv.owner.destroyed) { invokes.RemoveAt(i--); continue; }
                if (inv.frame >= Time.frameCount || inv.at > Time.time + 1e-5f) continue;
                if (inv.repeat < 0) invokes.RemoveAt(i--);
                else invokes[i] = (inv.owner, inv.method, inv.at + Mathf.Max(inv.repeat, 1e-4f), inv.repeat, inv.frame);
                inv.owner.Send(inv.method);
            }

            foreach (var c in coroutines.ToList()) if (!c.done && c.wait is WaitForEndOfFrame) Step(c);
            coroutines.RemoveAll(c => c.done);

            foreach (var d in doomed.ToList())
                if (d.at <= Time.time + 1e-5f) { doomed.Remove(d); d.obj.DestroyNow(); }
            Input.EndFrame();

            if (reloadPending) { reloadPending = false; LoadScene(builder); }
        }

        /// <summary>
        /// Only OnMouseDown and OnMouseUp are sent; Unity also sends OnMouseUpAsButton,
        /// OnMouseDrag, OnMouseEnter, OnMouseOver and OnMouseExit.
        /// </summary>
        static void Mouse()
        {
            if (!Input.GetMouseButtonDown(0) && !Input.GetMouseButtonUp(0)) return;
            if (Input.GetMouseButtonDown(0))
            {
                pressed = UnderMouse();
                if (pressed != null) Broadcast(pressed, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0) && pressed != null)
            {
                if (!pressed.destroyed) Broadcast(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        static GameObject UnderMouse()
        {
            var cam = Camera.main;
            if (cam == null) return null;
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            var hit3d = Physics.Hit(ray);
            if (hit3d != null) return hit3d.gameObject;
            var hit2d = Physics2D.Colliders().Where(c => c.Contains(ray.origin))
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.order).FirstOrDefault();
            return hit2d?.gameObject;
        }

        internal static void Broadcast(GameObject go, string message, params object[] args)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) if (!b.destroyed) b.Send(message, args);
        }

        static bool Due(Coroutine c) => c.wait switch
        {
            WaitForSeconds _ => Time.time + 1e-5f >= c.resumeAt,
            WaitForEndOfFrame _ => false,
            Coroutine other => other.done,
            _ => true,
        };

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, startFrame = Time.frameCount };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.startFrame = Time.frameCount;
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
                if (c.done) return;
                if (!more) { c.stack.TryPop(out _); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
            c.done = true;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add((owner, method, Time.time + time, repeat, Time.frameCount));

        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));

        internal static void ScheduleDestroy(Object obj, float t) => doomed.Add((obj, Time.time + t));
    }
}
