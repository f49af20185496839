// Stand-in for the Unity engine: game objects, their hierarchy and components, and the MonoBehaviour calls the scripts make.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every new object gets a RectTransform here, whereas in Unity a new GameObject gets a plain
    /// Transform.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal readonly List<GameObject> Children = new List<GameObject>();
        internal GameObject Parent;
        private bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.Register(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (Parent == null || Parent.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                Engine.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            _active = value;
            if (!was && activeInHierarchy)
            {
                Engine.Activate(this);
            }
            else if (was && !activeInHierarchy)
            {
                Engine.Deactivate(this);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// Unity's SetParent keeps the world position by default and adjusts the local values to do
        /// so. This stub only relinks the hierarchy and leaves localPosition, localScale and
        /// localRotation unchanged.
        /// </summary>
        public void SetParent(Transform parent)
        {
            gameObject.Parent?.Children.Remove(gameObject);
            gameObject.Parent = parent?.gameObject;
            parent?.gameObject.Children.Add(gameObject);
        }
    }

    // Anchors sit at the parent's centre here, so the anchored position is the local position.
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool Awoken;
        internal bool Started;

        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);

        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }
}
