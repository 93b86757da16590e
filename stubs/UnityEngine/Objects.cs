// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour), written from what the game's scripts call: activity, messages, copies and
// destruction follow Unity's rules; nothing is drawn and no physics is solved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Gone(a) && Gone(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Copies a GameObject with its children and components; references into the original point at the copy's parts.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            // The cast means only a GameObject can be copied here. Unity also accepts a component,
            // copying its object and returning the matching component.
            GameObject copy = Copy((GameObject)original, copies);
            foreach (var pair in copies)
                if (pair.Key is Component && !(pair.Key is Transform))
                    for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), copies));
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            PlayerLoop.roots.Add(copy);
            PlayerLoop.Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name; Unity appends (Clone) to it.
            var copy = new GameObject(original.name, false) { tag = original.tag, active = original.active };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                var component = (Component)Activator.CreateInstance(c.GetType());
                component.gameObject = copy;
                copy.components.Add(component);
                copies[c] = component;
            }
            foreach (Transform child in original.transform)
            {
                Transform t = Copy(child.gameObject, copies).transform;
                t.parent_ = copy.transform;
                t.localPosition = child.localPosition;
                t.localRotation = child.localRotation;
                copy.transform.children.Add(t);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object copy;
            if (value is Object && copies.TryGetValue((Object)value, out copy))
                return copy;
            var array = value as Object[];
            if (array == null)
                return value;
            var result = (Object[])array.Clone();
            for (int i = 0; i < result.Length; i++)
                result[i] = (Object)Remap(array[i], copies);
            return result;
        }

        // Done at the end of the frame, or once the given seconds of scaled time have passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            PlayerLoop.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static Object FindObjectOfType(Type type)
        {
            return PlayerLoop.Components().FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (inScene)
                PlayerLoop.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool running { get { return !PlayerLoop.loading && activeInHierarchy && PlayerLoop.roots.Contains(transform.root.gameObject); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                PlayerLoop.Wake(this);
            else if (was && !activeInHierarchy)
                PlayerLoop.Disable(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (running)
                PlayerLoop.WakeOne(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponentInChildren(Type type)
        {
            return Tree(false).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            return Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                PlayerLoop.Call(c, methodName, value);
        }

        // This object and the ones below it.
        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                yield break;
            yield return this;
            foreach (Transform child in transform)
                foreach (GameObject g in child.gameObject.Tree(includeInactive))
                    yield return g;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent_;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting it keeps the world position and rotation.
        public Transform parent
        {
            get { return parent_; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parent_ != null) parent_.children.Remove(this); else PlayerLoop.roots.Remove(gameObject);
                parent_ = value;
                if (value != null) value.children.Add(this); else PlayerLoop.roots.Add(gameObject);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition; }
            set { localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position); }
        }

        public Quaternion rotation
        {
            get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
            set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
        }

        public Transform root { get { return parent_ == null ? this : parent_.root; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        /// <summary>
        /// Holds only the rotated axes, with no translation; Unity's matrix also carries position
        /// and scale.
        /// </summary>
        public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 { x = right, y = up, z = forward }; } }

        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;

        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (value == enabled_)
                    return;
                enabled_ = value;
                if (awoken && gameObject.activeInHierarchy)
                    PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    // Coroutines go on while the behaviour is disabled, and end with its object's activity.
    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { PlayerLoop.StartRoutine(this, null, routine); }
        public void StartCoroutine(string methodName) { PlayerLoop.StartRoutine(this, methodName, (IEnumerator)PlayerLoop.Call(this, methodName)); }
        public void StopCoroutine(string methodName) { PlayerLoop.routines.RemoveAll(r => r.owner == this && r.name == methodName); }
    }
}
