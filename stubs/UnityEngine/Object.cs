// Stand-in for the Unity engine: objects, game objects, components and behaviours, with Unity's
// rules for messages, activation, coroutines and Invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Destroyed at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj)) EngineHost.ScheduleDestroy(obj, t);
        }

        /// <summary>
        /// This stub marks the root of whatever hierarchy the target sits in, while Unity applies
        /// DontDestroyOnLoad only to root objects and logs a warning for any other.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        internal virtual void DestroyNow() { destroyed = true; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool keep;
        internal readonly long order;
        public string tag = "Untagged";
        public int layer;

        /// <summary>
        /// Each new object gets a RectTransform here, where Unity gives a plain Transform, so a
        /// cast of transform to RectTransform always succeeds in this stub.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            order = EngineHost.NextOrder();
            var t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
            EngineHost.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => !destroyed && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            Serializer.Fill(c);
            c.gameObject = this;
            c.order = EngineHost.NextOrder();
            components.Add(c);
            if (!EngineHost.Building && activeInHierarchy) c.Activate();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();

        public void SetActive(bool value)
        {
            if (activeSelf_ == value || destroyed) return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            if (!parentActive || EngineHost.Building) { activeSelf_ = value; return; }
            if (value)
            {
                activeSelf_ = true;
                foreach (var go in transform.Subtree(true)) foreach (var c in go.components.ToArray()) if (go.activeInHierarchy) c.Activate();
            }
            else
            {
                foreach (var go in transform.Subtree(true)) foreach (var c in go.components.ToArray()) c.Deactivate();
                activeSelf_ = false;
            }
        }

        /// <summary>The active object with this name (Unity's GameObject.Find sees active objects only).</summary>
        public static GameObject Find(string name) => EngineHost.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.ToArray()) { c.Deactivate(); c.SendDestroy(); c.destroyed = true; }
            transform.SetParent(null, false);
            destroyed = true;
            EngineHost.Unregister(this);
        }
    }

    public class Component : Object
    {
        internal long order;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.tag == t;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            transform.Subtree(false).SelectMany(g => g.components.OfType<T>()).ToArray();

        internal virtual void Activate() { }
        internal virtual void Deactivate() { }
        internal virtual void SendDestroy() { }
        internal override void DestroyNow()
        {
            // Destroying a Transform is silently ignored here, while Unity refuses and logs an
            // error.
            if (this is Transform || destroyed) return;
            Deactivate(); SendDestroy(); destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;
        internal bool awake;

        public bool enabled
        {
            get => enabled_;
            set
            {
                if (enabled_ == value) return;
                bool live = !EngineHost.Building && gameObject != null && gameObject.activeInHierarchy && awake;
                if (live && !value) Send("OnDisable");
                enabled_ = value;
                if (live && value) Send("OnEnable");
            }
        }

        public bool isActiveAndEnabled => enabled_ && gameObject.activeInHierarchy;

        internal override void Activate()
        {
            if (!awake) { awake = true; Send("Awake"); }
            if (enabled_ && !destroyed && gameObject.activeInHierarchy) Send("OnEnable");
        }

        internal override void Deactivate()
        {
            if (awake && enabled_ && gameObject.activeInHierarchy) Send("OnDisable");
            EngineHost.StopCoroutines(this);
        }

        internal override void SendDestroy() { if (awake) Send("OnDestroy"); }

        internal virtual object Send(string message, params object[] args) => null;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name), out var m)) return m;
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                return methods[(type, name)] = m;
            }
        }

        /// <summary>Calls the message by name, as Unity does; an exception is logged and the frame goes on.</summary>
        internal override object Send(string message, params object[] args)
        {
            var m = EngineHost.Silent ? null : Method(GetType(), message);
            if (m == null) return null;
            try
            {
                var ps = m.GetParameters();
                var result = m.Invoke(this, ps.Length == 0 ? null : ps.Select((p, i) => i < args.Length ? args[i] : p.DefaultValue).ToArray());
                if (result is IEnumerator routine) return StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineHost.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Method(GetType(), methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return StartCoroutine(routine);
        }

        public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => EngineHost.CancelInvoke(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// No Awake or OnEnable is sent here, unlike Unity, which sends both when it creates a
        /// ScriptableObject.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            Serializer.Fill(o);
            return o;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int startFrame;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Fills what Unity's serializer fills: strings "", lists and arrays empty, serializable classes new.</summary>
    static class Serializer
    {
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized) yield return f;
        }

        internal static void Fill(object o, int depth = 0)
        {
            if (depth > 7) return;
            foreach (var f in Fields(o.GetType()))
            {
                if (f.GetValue(o) != null) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                else if (t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var v = Activator.CreateInstance(t);
                    Fill(v, depth + 1);
                    f.SetValue(o, v);
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
