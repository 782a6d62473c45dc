// Part of the plain stand-in for the Unity engine: objects, components and script messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike UnityEngine.Object, this class overrides neither == nor the bool conversion, so a
    /// reference equals null only when it really is null.
    /// </summary>
    public class Object
    {
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            EngineHost.Objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Messages.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Messages.Refresh(mb);
            return c;
        }

        /// <summary>
        /// As in Unity, a missing component gives null, since List.Find returns the default for a
        /// class type.
        /// </summary>
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (var c in t.gameObject.components) if (c is T x) list.Add(x);
            foreach (var ch in t.children) Collect(ch, includeInactive, list);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { _enabled = value; if (this is MonoBehaviour mb) Messages.Refresh(mb); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
    }

    // Finds and sends Awake, Start, OnEnable, OnDisable, Update and FixedUpdate by reflection.
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        public static void Send(MonoBehaviour mb, string message)
        {
            var key = (mb.GetType(), message);
            if (!cache.TryGetValue(key, out var m))
            {
                for (var t = key.Item1; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                cache[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { EngineHost.Errors.Add(e.InnerException); Debug.LogError(message + " of " + mb.GetType().Name + ": " + e.InnerException); }
        }

        // Brings one behaviour's Awake / OnEnable / OnDisable up to date with its object's state.
        public static void Refresh(MonoBehaviour mb)
        {
            if (EngineHost.Loading) return;
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            bool on = active && mb.enabled && mb.awoken;
            if (on == mb.live) return;
            mb.live = on;
            Send(mb, on ? "OnEnable" : "OnDisable");
        }

        // The same for an object and its subtree, pre-order (after a change of activeInHierarchy).
        public static void Refresh(GameObject go)
        {
            if (EngineHost.Loading) return;
            foreach (var c in go.components.ToArray()) if (c is MonoBehaviour mb) Refresh(mb);
            foreach (var ch in go.transform.children.ToArray()) if (ch.gameObject.activeSelf) Refresh(ch.gameObject);
        }
    }
}
