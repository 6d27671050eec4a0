// Engine stand-in: GameObject, a named, tagged, layered holder of components with a Transform. Components
// join through AddComponent (Awake and OnEnable run when the object is active); SetActive sends
// OnEnable/OnDisable down the hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
            Component t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            World.Objects.Add(this);
            foreach (Type type in types)
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                    return false;
                Transform p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>True when the loop runs this object's scripts: active, not a prefab, not destroyed.</summary>
        internal bool Running { get { return activeInHierarchy && !transform.root.gameObject.isPrefab; } }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            World.RefreshHierarchy(this);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) && !(transform is RectTransform))
            {
                Transform old = transform;
                RectTransform rt = new RectTransform();
                rt.gameObject = this;
                rt.CopyPoseFrom(old);
                components[0] = rt;
                return rt;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Serializer.FillEmpty(c);
            components.Add(c);
            World.Refresh(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public Component GetComponent(string typeName)
        {
            foreach (Component c in components)
                if (c.GetType().Name == typeName && !c.destroyed)
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed)
                    list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            list.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children)
                child.gameObject.CollectInChildren(list, includeInactive);
        }

        /// <summary>
        /// Inactive parents are not skipped here, unlike Unity's GetComponentInParent, which by
        /// default leaves out components on inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && !c.Equals(null))
                    return c;
            }
            return default(T);
        }

        /// <summary>Engine side: sends a message to every script of this object, enabled or not.</summary>
        internal void SendEngineMessage(string methodName, object arg) { World.SendMessage(this, methodName, arg); }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in World.Objects)
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // The primitive gets only a Transform and its type's name here, unlike Unity, which
            // also adds a mesh, a renderer and a collider.
            return new GameObject(type.ToString());
        }
    }
}
