// Stands in for Unity's engine: components, with only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Its private Awake, Start and Update are called by the frame loop in Scene.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awake;
        internal bool started;

        internal void Call(string method)
        {
            MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (found != null)
            {
                // A delegate, not Invoke, so an exception reaches the caller as it was thrown.
                ((Action)found.CreateDelegate(typeof(Action), this))();
            }
        }
    }

    /// <summary>
    /// The world position is the parent's plus the local one; there is no rotation or scale.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                SetParent(value);
                position = world;
            }
        }

        /// <summary>
        /// A direct child by name, or null.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }

        internal void SetParent(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }
    }

    /// <summary>
    /// A named placeholder; nothing is drawn.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);
        public string sortingLayerName = "Default";
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
