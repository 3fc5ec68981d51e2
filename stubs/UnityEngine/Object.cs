// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, ScriptableObject): a plain object tree that runs the scripts'
// messages by name, as the engine does. Written from the game's calls; not Unity's code.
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
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object && this == (Object)o || (o == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Only the name is returned in this stub, unlike Unity, which appends the type in
        /// parentheses, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            if (t > 0f) { EngineLoop.later(t, () => Destroy(obj)); return; }
            EngineLoop.pendingDestroy.Add(obj);
        }

        /// <summary>
        /// A child object here marks its whole root tree persistent, unlike Unity, which acts only
        /// on root GameObjects or components on them and only warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.clone(original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.clone(original, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.allObjects().SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    /// <summary>
    /// The type argument is discarded, and AddComponent never adds required components, unlike
    /// Unity, which adds them when the component is added.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public enum Space { World, Self }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        internal bool isPrefab;
        bool activeState = true;

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when an undefined tag
        /// is assigned and logs an error in CompareTag.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform as its first component in this stub, where Unity
            // gives a new GameObject a plain Transform.
            var t = new RectTransform();
            t.attach(this);
            components.Add(t);
            roots.Add(this);
            if (EngineLoop.buildingPrefab) isPrefab = true;
        }

        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (var t in types) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeState; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeState || destroyed || isPrefab) return false;
                Transform p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeState == value) return;
            bool was = activeInHierarchy;
            activeState = value;
            bool now = activeInHierarchy;
            if (was == now) return;
            if (now) EngineLoop.activate(this); else EngineLoop.deactivate(this);
        }

        public bool CompareTag(string t) { return tag == t; }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.attach(this);
            components.Add(c);
            // a particle system always comes with its renderer
            if (c is ParticleSystem && GetComponent<Renderer>() == null) AddComponent<ParticleSystemRenderer>();
            if (!EngineLoop.deferAwake && activeInHierarchy) EngineLoop.awaken(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return transform.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>
        /// The options argument is ignored, so a message nobody handles passes silently here,
        /// unlike Unity, which logs an error under RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value == null) Messages.send(c, methodName); else Messages.send(c, methodName, value);
            }
        }

        internal static IEnumerable<GameObject> allObjects()
        {
            foreach (var r in roots.ToArray())
            {
                if (r.destroyed || r.isPrefab) continue;
                foreach (var t in r.transform.selfAndDescendants()) yield return t.gameObject;
            }
        }

        /// <summary>Finds an active object by name, or by a path such as "A/B" (a leading "/" for a root).</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                bool rooted = name.StartsWith("/");
                string[] parts = name.Trim('/').Split('/');
                IEnumerable<GameObject> starts = rooted ? roots.Where(r => !r.destroyed && !r.isPrefab) : allObjects();
                foreach (var s in starts)
                {
                    if (s.name != parts[0]) continue;
                    Transform found = s.transform.Find(string.Join("/", parts.Skip(1)));
                    if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
                }
                return null;
            }
            return allObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return allObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
    }

    public class Component : Object
    {
        GameObject owner;

        internal virtual void attach(GameObject go) { owner = go; }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) { return owner.tag == t; }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool enabledState = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (enabledState == value) return;
                enabledState = value;
                if (!awoken || gameObject == null || !gameObject.activeInHierarchy) return;
                if (value) Messages.send(this, "OnEnable"); else Messages.send(this, "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return enabledState && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.start(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine c = StartCoroutine((IEnumerator)Messages.invoke(this, methodName));
            c.methodName = methodName;
            return c;
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartCoroutine((IEnumerator)Messages.invoke(this, methodName, value));
        }

        public void StopCoroutine(IEnumerator routine) { Coroutines.stop(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Coroutines.stop(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Coroutines.stop(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { Coroutines.stop(this, c => true); }

        public void Invoke(string methodName, float time) { Invokes.add(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.add(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Invokes.cancel(this, null); }
        public void CancelInvoke(string methodName) { Invokes.cancel(this, methodName); }
        public bool IsInvoking() { return Invokes.isInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Invokes.isInvoking(this, methodName); }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }

    /// <summary>Copies an object tree as Instantiate does: fields that point inside the tree point into the copy.</summary>
    internal static class Cloner
    {
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return (Object)memberwise.Invoke(original, null);
            var map = new Dictionary<object, object>();
            GameObject copy = null;
            EngineLoop.Build(() =>
            {
                copy = copyTree(source, null, map);
                copy.name = source.name + "(Clone)";
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
                foreach (var c in map.Values.OfType<Component>()) remap(c, map);
            });
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject copyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.isPrefab = false;
            if (!source.activeSelf) go.SetActive(false);
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var cc = (Component)memberwise.Invoke(c, null);
                var b = cc as Behaviour;
                if (b != null) { b.awoken = false; b.started = false; }
                cc.attach(go);
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children.ToArray()) copyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    object mapped;
                    if (v != null && map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
                }
            }
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>Creates an instance of the script class of that name.</summary>
        public static ScriptableObject CreateInstance(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            return type == null ? null : CreateInstance(type);
        }

        /// <summary>
        /// The instance is only constructed in this stub, unlike Unity, where CreateInstance also
        /// runs the object's Awake and OnEnable.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
    }
}
