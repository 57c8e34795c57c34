// Stands in for Unity's engine: Object and GameObject, with only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies a GameObject's whole hierarchy into the scene, the root at the position; the
        /// rotation is not kept.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).CopyIntoScene();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// The first T on a scene object, in scene order; prefabs are never searched.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject obj in Scene.objects)
            {
                T found = obj.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            if (inScene)
            {
                Scene.objects.Add(this);
            }
        }

        public Transform transform { get; }

        /// <summary>
        /// Searches the scene at any depth.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Scene.objects.Find(obj => obj.name == name);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Every component is a new instance of its type, so field initialisers run, and then takes
        /// the public field values of the original; children keep their names and local positions.
        /// </summary>
        internal GameObject CopyIntoScene()
        {
            GameObject copy = new GameObject(name);
            copy.transform.localPosition = transform.localPosition;
            foreach (Component component in components)
            {
                Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(componentCopy, field.GetValue(component));
                }
                componentCopy.gameObject = copy;
                copy.components.Add(componentCopy);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyIntoScene().transform.SetParent(copy.transform);
            }
            return copy;
        }
    }
}
