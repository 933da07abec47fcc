// Stand-in for the Unity engine (UnityEngine): objects, components and the scene they live in.
// Only the members the game and its host call; no rendering, layout, physics or editor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, == is not overridden here, so a destroyed object still compares
    /// unequal to null.
    /// </summary>
    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map);
            foreach (Component component in map.Values.OfType<Component>())
            {
                RemapFields(component, map);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name);
            copy.activeSelfValue = source.activeSelf;
            map[source] = copy;
            foreach (Component component in source.components)
            {
                // Components are copied field by field, private fields too. Unity copies only
                // serialized fields and gives the rest their initial values.
                Component clone = component is Transform ? copy.transform : (Component)component.MemberwiseClone();
                if (clone is Transform transform)
                {
                    transform.CopyValuesFrom((Transform)component);
                }
                else
                {
                    clone.gameObject = copy;
                    copy.components.Add(clone);
                }
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // References inside the copied tree point at the copies; events get no runtime listeners.
        private static void RemapFields(Component component, Dictionary<object, object> map)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Events.UnityEventBase)
                    {
                        field.SetValue(component, Activator.CreateInstance(value.GetType()));
                    }
                    else if (value != null && !(value is Transform) && map.TryGetValue(value, out object mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                }
            }
        }

        /// <summary>
        /// Destruction takes effect at once here; Unity defers it until after the current frame's
        /// update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null, false);
                foreach (GameObject each in gameObject.SelfAndDescendants())
                {
                    each.destroyed = true;
                    Engine.sceneObjects.Remove(each);
                    each.components.ForEach(component => component.destroyed = true);
                }
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.sceneObjects.ToList())
            {
                if (gameObject.activeInHierarchy)
                {
                    T found = gameObject.GetComponent<T>();
                    if (found != null) return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform. Here every object gets a
            // RectTransform, so casting any transform to RectTransform succeeds.
            var rectTransform = new RectTransform { gameObject = this };
            components.Add(rectTransform);
            if (inScene) Engine.sceneObjects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelfValue = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        // Self first, then depth-first in child order; inactive children are skipped unless asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return SelfAndDescendants(includeInactive).SelectMany(each => each.components.OfType<T>()).ToArray();
        }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive = true)
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
            {
                if (!includeInactive && !child.gameObject.activeSelf) continue;
                foreach (GameObject each in child.gameObject.SelfAndDescendants(includeInactive)) yield return each;
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        internal new object MemberwiseClone() => base.MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
