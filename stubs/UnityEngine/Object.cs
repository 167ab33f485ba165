// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): a plain scene graph that the Host loop drives. Not a rebuilt Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj, float t = 0) { Host.destroyAt.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in Host.Active<T>())
                if (!(t is Behaviour b) || b.enabled) return t;
            return null;
        }

        // An active copy of the original's object, its components and children.
        public static T Instantiate<T>(T original) where T : Component
        {
            GameObject copy = Copy(original.gameObject, null);
            // The copy is always made active here, unlike Unity, which keeps the original's active
            // state.
            copy.activeSelf = true;
            return (T)copy.components[original.gameObject.components.IndexOf(original)];
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            // The name is copied unchanged, unlike Unity, which appends "(Clone)".
            GameObject go = new GameObject(source.name);
            go.activeSelf = source.activeSelf;
            go.tag = source.tag;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // This is a shallow copy: fields that point at the original's own components or
                // children still point there in the clone, unlike Unity, which remaps such
                // references to the copy.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                if (k is MonoBehaviour m) { m.awoken = false; m.started = false; m.routines = new List<Routine>(); }
                go.components.Add(k);
            }
            foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, go.transform);
            return go;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;
        public string tag = "Untagged";
        public int layer = 0;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Host.Toggled(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (Find(r.type) == null) components.Add(Make(r.type));
            // No Awake or OnEnable is sent here, unlike Unity, which calls them at once when the
            // object is active.
            T c = (T)Make(typeof(T));
            components.Add(c);
            return c;
        }

        Component Make(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            return c;
        }

        object Find(Type t)
        {
            foreach (Component c in components) if (t.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)Find(typeof(T)); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            object found = Find(typeof(T));
            if (found != null) return (T)found;
            foreach (Transform child in transform.children)
            {
                T t = child.gameObject.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects on the way up are searched too, unlike Unity's default, which only
            // returns components on active objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                object found = t.gameObject.Find(typeof(T));
                if (found != null) return (T)found;
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Host.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine { }
    internal class Routine { public IEnumerator body; public float wakeAt; public int frame; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Routine> routines = new List<Routine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { body = routine };
            if (Host.Advance(r)) routines.Add(r);
            return new Coroutine();
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum Space { World, Self }

    // A hierarchy without scale: the pose is kept local and the world pose worked out from the parents.
    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Transform GetChild(int index) { return children[index]; }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void Translate(Vector3 v, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * v : v;
        }
    }
}
