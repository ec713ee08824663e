// Stand-in for UnityEngine's Object, GameObject, Component and Transform: a plain scene of components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            // Tests only the component's own GameObject.activeSelf; Unity's FindObjectOfType also
            // skips objects under an inactive parent.
            return Engine.scene.FirstOrDefault(c => c is T && c.gameObject.activeSelf) as T;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            // Only the flag changes; Unity also calls OnEnable or OnDisable.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            if (c is Transform t)
            {
                t.parent = transform.parent;
                t.localPosition = transform.localPosition;
                t.localScale = transform.localScale;
                components[0] = t;
                transform = t;
            }
            else
            {
                components.Add(c);
            }
            if (inScene)
            {
                Engine.Add(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }

        public void SetParent(Transform p)
        {
            parent = p;
        }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Sums parent positions only; Unity's position also applies each parent's rotation and
            // scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class RectTransform : Transform
    {
    }
}
