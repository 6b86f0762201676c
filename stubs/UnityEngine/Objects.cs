// Stand-in for the Unity engine: the object model (objects, game objects, components, behaviours and
// transforms), with names, tags, active state, parents and look-ups by name, path, tag and type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Unity destroys the object at the end of the current frame; here a component is removed
        /// and marked destroyed at once, so code later in the same frame already sees it gone.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g) Host.Destroy(g);
            else if (o is Component c && c.gameObject.components.Remove(c)) c.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object o)
        {
            Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
            while (t.parent != null) t = t.parent;
            Host.kept.Add(t.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        // typeof(RectTransform) among the types makes a UI element, as in the engine.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            foreach (Type type in components)
                if (type != typeof(RectTransform)) AddComponent(type);
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// No Awake or OnEnable is sent from here; Unity runs Awake inside AddComponent when the
        /// object is active.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // By name, or by path ("a/b", or "/a/b" from the scene roots); active objects only.
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Host.objects)
            {
                Transform t = g.transform.FindPath(name, true);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Host.objects)
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) => Host.StartCoroutine(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    // A child's world position and rotation follow its parent (no scale).
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        internal Transform() { }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : Quaternion.Mul(parent.rotation, localRotation);
            set => localRotation = parent == null ? value : Quaternion.Mul(parent.rotation.Inverse(), value);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        // A child path below this transform, inactive children included; "/a/b" starts at the roots.
        public Transform Find(string path)
        {
            if (!path.StartsWith("/")) return Below(path.Split('/'), 0, false);
            foreach (GameObject g in Host.objects)
            {
                Transform t = g.transform.FindPath(path, false);
                if (t != null) return t;
            }
            return null;
        }

        // This transform when the path starts at it ("/" paths only at a root).
        internal Transform FindPath(string path, bool activeOnly)
        {
            bool fromRoot = path.StartsWith("/");
            string[] names = (fromRoot ? path.Substring(1) : path).Split('/');
            if (fromRoot && parent != null || gameObject.name != names[0] || activeOnly && !gameObject.activeInHierarchy) return null;
            return Below(names, 1, activeOnly);
        }

        Transform Below(string[] names, int i, bool activeOnly)
        {
            if (i == names.Length) return this;
            foreach (Transform child in children)
            {
                if (child.gameObject.name != names[i] || activeOnly && !child.gameObject.activeInHierarchy) continue;
                Transform found = child.Below(names, i + 1, activeOnly);
                if (found != null) return found;
            }
            return null;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            localRotation = Quaternion.Mul(localRotation, Quaternion.Euler(xAngle, yAngle, zAngle));

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        public void Translate(Vector3 translation) => position = position + rotation * translation;

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
        }

        public Vector3 InverseTransformPoint(float x, float y, float z) => rotation.Inverse() * (new Vector3(x, y, z) - position);

        public Vector3 InverseTransformDirection(Vector3 direction) => rotation.Inverse() * direction;
    }

    // A UI element's transform; its rect is its sizeDelta, at 0,0.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Unity also takes the anchors into account, so its rect equals sizeDelta only when the
        /// anchors coincide.
        /// </summary>
        public Rect rect => new Rect(sizeDelta.x, sizeDelta.y);
    }
}
