// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// the object tree, activation and messages that the frame loop in Engine.cs drives.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        /// <summary>Copies the object that original belongs to, with its components and children, as a new root.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject copy = source.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf)
                copy.Wake();
            return original is GameObject ? (T)(object)copy : (T)(object)copy.components[source.components.IndexOf((Component)(object)original)];
        }

        /// <summary>Destroys a game object or a component at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool gone;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.roots.Add(transform);
        }

        public Transform transform => (Transform)components[0];

        public bool activeSelf => active;

        internal bool activeInHierarchy => active && !gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Wake();
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            foreach (Transform t in Engine.ActiveTree())
                if (t.name == name)
                    return t.gameObject;
            return null;
        }

        /// <summary>Awake once and OnEnable on this object's behaviours and on its active children's.</summary>
        internal void Wake()
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Engine.starting.Add(b);
                        b.Call("Awake");
                    }
                    if (b.enabled)
                        b.Call("OnEnable");
                }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Wake();
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components)
                if (!(c is Transform))
                    copy.components.Add(c.Clone(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            gone = true;
            foreach (Transform child in transform.children)
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>Calls the method of that name, private ones too, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in gameObject.components.ToArray())
                if (c is MonoBehaviour b)
                    received |= b.Call(methodName, value);
            if (!received)
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        internal virtual Component Clone(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal bool Call(string methodName, object value = null)
        {
            var method = Engine.Method(GetType(), methodName);
            if (method == null)
                return false;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal override Component Clone(GameObject owner)
        {
            MonoBehaviour b = (MonoBehaviour)base.Clone(owner);
            b.awoken = false;
            return b;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        Vector3 local;
        internal Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting it keeps the world pose.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                (up == null ? Engine.roots : up.children).Remove(this);
                up = value;
                (up == null ? Engine.roots : up.children).Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 localPosition
        {
            get => local;
            set => local = value;
        }

        public Vector3 position
        {
            get => up == null ? local : up.rotation * local + up.position;
            set => local = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public int childCount => children.Count;

        /// <summary>The child of that name, active or not, or null.</summary>
        public Transform Find(string name) => children.Find(c => c.name == name);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
