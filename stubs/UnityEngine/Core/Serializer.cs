// Engine stand-in: what the engine's serializer does for scripts. A new component's serialized fields
// (public or [SerializeField]) that are null and of a [Serializable] class, a List, an array or string
// get an empty value; Instantiate copies a hierarchy and its serialized fields, pointing references
// inside the original at the copy; lists that held an object destroyed this frame hold null instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Mimics, with reflection, what the engine's native serializer does for scripts: FillEmpty
    /// gives null serialized reference fields of a new script an empty value, Instantiate clones a
    /// hierarchy inside World.Build so all copies wake together, and ForgetDestroyed sweeps lists
    /// after the end-of-frame destroys. When Instantiate copies the fields of the engine's own
    /// components, it skips the serialization filter and copies only lists deep.
    /// </summary>
    internal static class Serializer
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly engine = typeof(Object).Assembly;

        static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object))
                    yield break;
                foreach (FieldInfo f in t.GetFields(Fields))
                    yield return f;
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                return false;
            if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsUserSerializable(Type t)
        {
            return (t.IsClass || (t.IsValueType && !t.IsPrimitive && !t.IsEnum)) && !t.IsAbstract && t.Assembly != typeof(object).Assembly
                && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableType(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == engine) || IsUserSerializable(t);
        }

        static object Empty(Type t, int depth)
        {
            if (t == typeof(string))
                return "";
            if (t.IsArray)
                return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Activator.CreateInstance(t);
            if (t.IsClass && IsUserSerializable(t) && depth < 8 && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object o = Activator.CreateInstance(t);
                FillFields(o, depth + 1);
                return o;
            }
            return null;
        }

        static void FillFields(object o, int depth)
        {
            foreach (FieldInfo f in AllFields(o.GetType()))
                if (IsSerialized(f) && !f.FieldType.IsValueType && f.GetValue(o) == null)
                    f.SetValue(o, Empty(f.FieldType, depth));
        }

        internal static void FillEmpty(Component c)
        {
            if (c.GetType().Assembly != engine)
                FillFields(c, 0);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = null;
            World.Build(() =>
            {
                copy = CloneObjects(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component from && !(from is Transform))
                        CopyFields(from, pair.Value, map, from.GetType().Assembly == engine);
                if (parent != null)
                    copy.transform.SetParent(parent, position.HasValue);
                if (position.HasValue)
                {
                    copy.transform.position = position.Value;
                    copy.transform.rotation = rotation.Value;
                }
            });
            if (!World.deferring)
                World.RefreshHierarchy(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneObjects(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = source.tag;
            go.layer = source.layer;
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            Transform t = go.transform, st = source.transform;
            if (st is RectTransform srt)
                CopyFields(srt, t, map, true);
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            if (parent != null)
                t.SetParent(parent, false);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.children)
                CloneObjects(child.gameObject, t, map);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, bool all)
        {
            foreach (FieldInfo f in AllFields(from.GetType()))
            {
                if (f.IsStatic || (f.IsInitOnly && !all) || (!all && !IsSerialized(f)))
                    continue;
                if (f.DeclaringType == typeof(Transform) || f.DeclaringType == typeof(RectTransform) && !all)
                    continue;
                if (f.IsInitOnly)
                    continue;
                f.SetValue(to, Copy(f.GetValue(from), map, all));
            }
            if (from is Behaviour b)
                ((Behaviour)to).enabled = b.enabled;
        }

        static object Copy(object value, Dictionary<object, object> map, bool shallow)
        {
            if (value == null)
                return null;
            if (value is Object o)
                return map.TryGetValue(o, out object mapped) ? mapped : o;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || shallow && !(value is IList))
                return value;
            if (value is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    na.SetValue(Copy(a.GetValue(i), map, shallow), i);
                return na;
            }
            if (value is IList list)
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                    nl.Add(Copy(item, map, shallow));
                return nl;
            }
            if (IsUserSerializable(t))
            {
                object n = t.IsValueType ? value : Activator.CreateInstance(t, true);
                CopyFields(value, n, map, false);
                return n;
            }
            return value;
        }

        /// <summary>Replaces destroyed objects held in the scripts' lists with null, as the engine's null check sees them.</summary>
        internal static void ForgetDestroyed()
        {
            // Unlike Unity, where a destroyed object stays in the list and only compares equal to
            // null, the entry here becomes a real null. Only List fields of scripts are swept, so
            // arrays and single fields still hold the destroyed object.
            foreach (MonoBehaviour mb in World.Live<MonoBehaviour>())
                foreach (FieldInfo f in AllFields(mb.GetType()))
                    if (!f.IsStatic && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)
                        && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]) && f.GetValue(mb) is IList list)
                        for (int i = 0; i < list.Count; i++)
                            if (list[i] is Object item && item.destroyed)
                                list[i] = null;
        }
    }
}
