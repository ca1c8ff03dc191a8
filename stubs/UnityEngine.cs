// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour, Transform):
// no engine here; the host (example/) builds the scenes and calls Awake, Start and Update through SendMessage.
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
        bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object o) => o is not null && o.Alive;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// This takes effect at once, while Unity destroys at the end of the frame; a destroyed
        /// component also stays in its GameObject's component list.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
                go.transform.parent?.children.Remove(go.transform);
        }

        /// <summary>
        /// Does nothing here, while Unity keeps the object through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>Clones the original's GameObject with its children and components; fields pointing inside it point at the copies.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var root = (original as Component)?.gameObject ?? original as GameObject;
            var copies = new Dictionary<Object, Object>();
            void Map(GameObject go)
            {
                copies[go] = new GameObject(go.name);
                foreach (var component in go.components)
                    copies[component] = (Object)Activator.CreateInstance(component.GetType(), true);
                foreach (var child in go.transform.children)
                    Map(child.gameObject);
            }
            Map(root);
            foreach (var pair in copies)
                CopyFields(pair.Key, pair.Value, copies);
            ((GameObject)copies[root]).transform.parent = null;
            foreach (var copy in copies.Values.OfType<GameObject>().ToList())
                copy.SendMessage("Awake");
            return (T)copies[original];
        }

        // Unity copies the serialized (public) fields of scripts; the engine's own parts keep all their state.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            for (var type = from.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic || type.Assembly == typeof(Object).Assembly)
                        field.SetValue(to, CopyValue(field.GetValue(from), copies));
        }

        static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o)
                return copies.TryGetValue(o, out var copy) ? copy : o;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var newList = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    newList.Add(CopyValue(item, copies));
                return newList;
            }
            return value is ICloneable cloneable ? cloneable.Clone() : value;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public int layer;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        internal override bool Alive => base.Alive && (transform.parent is null || transform.parent.gameObject.Alive);

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag; Unity would also run OnEnable or OnDisable, and Awake on first
        /// activation.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// Unity runs the new component's Awake and OnEnable right away; here nothing is called.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method of that name, of any visibility, on each of its components.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, a name that no component defines is skipped silently rather than
            // logged as an error, and the Transform is searched too.
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Alive => base.Alive && gameObject.Alive;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine to its end at once: waits pass at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is IEnumerator inner)
                    StartCoroutine(inner);
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; internal set; }
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position => parent is null ? localPosition : parent.position + localPosition;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Only position is carried over; Unity would also keep world rotation and scale.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                localPosition = newParent is null ? world : world - newParent.position;
        }

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(index, this);
        }
    }
}
