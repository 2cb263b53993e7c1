// Stand-in for Unity's GameObject: name, tag, layer, active state, components and lookup.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        internal bool asset;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only Awake runs here when an object is switched on; Unity also sends OnEnable and
            // OnDisable.
            active = value;
            if (value)
                Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), true);
        }

        public Component AddComponent(Type componentType)
        {
            return AddComponent(componentType, true);
        }

        /// <summary>
        /// Lists and arrays that nothing sets are left empty, as Unity's serializer leaves them.
        /// </summary>
        internal Component AddComponent(Type type, bool wake)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            foreach (FieldInfo field in SerializedFields(type))
            {
                if (field.GetValue(c) == null && typeof(IList).IsAssignableFrom(field.FieldType))
                    field.SetValue(c, field.FieldType.IsArray ? Array.CreateInstance(field.FieldType.GetElementType(), 0) : Activator.CreateInstance(field.FieldType));
            }
            if (wake)
                Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Calls the named method, of any access, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // A method that no component has passes silently here; Unity's default logs an error.
            foreach (Component c in components.ToArray())
                Engine.Call(c, methodName);
        }

        public static GameObject Find(string name)
        {
            // The name is matched whole here; Unity's Find also takes '/' paths through the
            // hierarchy.
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here; Unity throws.
            return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }
}
