// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components,
// behaviours with their lifecycle messages, transforms, coroutines and Instantiate. Plain, but it
// really runs the game's scripts; the host drives it through the Engine class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Game objects, components and their lifecycle messages run for real through Engine, so
    /// scripts see Unity-like behaviour; the visible differences lie mostly in destruction, which
    /// is immediate, and in messages that are never sent.
    /// </summary>
    public class Object
    {
        static int lastId;
        readonly int id = --lastId;
        internal bool destroyed;

        public string name { get; set; }

        public int GetInstanceID() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name; }

        /// <summary>Removes a game object with its children, or a component, at once.</summary>
        public static void Destroy(Object o)
        {
            // Unity defers destruction until after the current frame's Update loop and then sends
            // OnDestroy; here the object compares equal to null at once, and live behaviours get
            // only OnDisable, never OnDestroy.
            if (IsNull(o)) return;
            var go = o as GameObject;
            if (go != null) go.DestroyHierarchy();
            else if (o is Component) ((Component)o).Remove();
            else o.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (go != null) go.transform.root.gameObject.SetKept(true);
        }

        public static T Instantiate<T>(T original) where T : Object { return Cloner.Clone(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Cloner.Clone(original, parent);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool kept;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components) : this(name, false, components) { }

        internal GameObject(string name, bool asset, params Type[] types)
        {
            this.name = name;
            isAsset = asset;
            Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            if (!asset) Engine.scene.Add(this);
            foreach (var t in types)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted, whereas Unity rejects a tag that is not defined in the project's
        /// tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset || !active) return false;
                var p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Transform) transform = (Transform)c;
        }

        /// <summary>The first active object in the scene with that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds the required components first; on an active object Awake and OnEnable run at once.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!req.m_Type0.IsAbstract && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T) return (T)(object)c;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Activation awakes and enables the hierarchy's components; deactivation disables them.</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy) Engine.ActivationChanged(this, !before);
        }

        /// <summary>Calls the named method on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // With no receiver this stays silent, whereas Unity's default options require a
            // receiver and log an error.
            foreach (var c in components.ToArray())
                if (!c.destroyed) Engine.Message(c, methodName, value);
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var o in child.gameObject.Hierarchy()) yield return o;
        }

        internal void SetKept(bool value)
        {
            foreach (var o in Hierarchy()) o.kept = value;
        }

        internal void SetAsset(bool value)
        {
            foreach (var o in Hierarchy())
            {
                if (o.isAsset == value) continue;
                o.isAsset = value;
                if (value) Engine.scene.Remove(o); else Engine.scene.Add(o);
            }
        }

        internal void DestroyHierarchy()
        {
            if (activeInHierarchy) Engine.ActivationChanged(this, false);
            if (transform.parent != null) transform.parent.children.Remove(transform);
            foreach (var o in Hierarchy().ToList())
            {
                foreach (var c in o.components) c.destroyed = true;
                o.destroyed = true;
                Engine.scene.Remove(o);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal bool awoken;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        internal void Remove()
        {
            if (this is Behaviour && gameObject.activeInHierarchy) ((Behaviour)this).SetLive(false);
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        internal bool live;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (awoken && gameObject.activeInHierarchy) SetLive(value);
            }
        }

        /// <summary>Calls OnEnable or OnDisable when the behaviour starts or stops taking part.</summary>
        internal void SetLive(bool value)
        {
            if (live == value) return;
            live = value;
            Engine.Message(this, value ? "OnEnable" : "OnDisable", null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        float resumeTime;
        int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            lastFrame = Time.frameCount;
            if (!routine.MoveNext())
            {
                owner.coroutines.Remove(this);
                return;
            }
            // Only WaitForSeconds is understood: any other yielded value, a nested Coroutine
            // included, waits a single frame, whereas Unity waits for a nested coroutine to
            // finish.
            var wait = routine.Current as WaitForSeconds;
            resumeTime = wait != null ? Time.time + wait.seconds : 0;
        }

        /// <summary>null waits one frame, WaitForSeconds waits simulated time.</summary>
        internal void Resume()
        {
            if (lastFrame != Time.frameCount && Time.time + 1E-4f >= resumeTime) Step();
        }
    }

    public class Transform : Component
    {
        Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public Transform root { get { return m_parent == null ? this : m_parent.root; } }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
            set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return m_parent == null ? local : m_parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = m_parent == null ? p : m_parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (q - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        /// <summary>The child joins the parent's scene; with worldPositionStays it keeps its world placement.</summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (p == m_parent) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = p;
            if (p != null)
            {
                p.children.Add(this);
                gameObject.SetAsset(p.gameObject.isAsset);
                gameObject.SetKept(p.gameObject.kept);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            if (wasActive != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject, !wasActive);
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// A root object returns 0, and SetSiblingIndex leaves it in place; Unity orders root
        /// objects within their scene.
        /// </summary>
        public int GetSiblingIndex() { return m_parent == null ? 0 : m_parent.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null) return;
            var list = m_parent.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
    }

    /// <summary>The anchored position is the local position's x and y (anchors at the parent's centre).</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// Only one required type is held, unlike Unity's attribute, which also accepts two or
        /// three.
        /// </summary>
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
