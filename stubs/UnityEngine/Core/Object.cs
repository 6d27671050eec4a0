// Engine stand-in: UnityEngine.Object, the base of every engine object. A destroyed object compares equal
// to null (==, !=, Equals, bool); Destroy takes effect at the end of the frame; Instantiate copies a
// hierarchy as the engine's serializer does (see Serializer.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            if (other == null)
                return destroyed;
            return other is Object o && this == o;
        }

        public override int GetHashCode() { return instanceId; }

        /// <summary>
        /// Only the immediate form exists here, unlike Unity, which also has Destroy(obj, t) to
        /// destroy the object after t seconds.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
                return;
            World.DestroyAtEndOfFrame(obj);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Serializer.Instantiate(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Serializer.Instantiate(original, position, rotation, null); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in FindObjectsOfType<T>())
                return t;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in World.Objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                if (go is T g)
                    found.Add(g);
                foreach (Component c in go.components)
                    if (c is T tc && !c.destroyed)
                        found.Add(tc);
            }
            return found.ToArray();
        }
    }
}
