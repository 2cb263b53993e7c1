// Stand-in for Unity's UnityEngine.Object: names, lookup, Instantiate and Destroy, and Unity's rule
// that a destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return id;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>(false).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!includeInactive && !go.activeInHierarchy)
                    continue;
                if (go is T)
                    found.Add(go as T);
                found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }

        /// <summary>
        /// Copies the original's object with its children, its components and their serialized
        /// fields; references inside the copied hierarchy point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component ? (original as Component).gameObject : original as GameObject;
            Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Copy(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Wake(clone);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localAngle = source.transform.localAngle;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType(), false);
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component source, Component copy, Dictionary<object, Object> map)
        {
            foreach (FieldInfo field in SerializedFields(source.GetType()))
            {
                object value = field.GetValue(source);
                if (value != null && map.ContainsKey(value))
                    value = map[value];
                // Lists and other reference values are shared with the original here, whereas
                // Unity's Instantiate gives the copy its own.
                field.SetValue(copy, value);
            }
        }

        /// <summary>
        /// The fields that Unity serializes: public or [SerializeField], below Component.
        /// </summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Readonly and [NonSerialized] fields, and fields of any type, count here;
                    // Unity skips those and types it cannot serialize.
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))))
                        yield return field;
                }
            }
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// The object goes at the end of the frame in which the delay, in scaled time, has passed.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                Engine.destroys.Add(new KeyValuePair<Object, float>(obj, t));
        }
    }
}
