// Stands in for the Unity engine: objects, their hierarchy and components, nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";

        // Field by field, so the copy keeps what the original referenced
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            // Unlike Unity, the copies get no Awake or OnEnable call, and references into the
            // copied hierarchy are not redirected to the copies.
            var copy = (GameObject)original.MemberwiseClone();
            copy.components = original.components.Select(component => (Component)component.MemberwiseClone()).ToList();
            copy.components.ForEach(component => component.gameObject = copy);
            copy.transform.children = new List<Transform>();
            foreach (Transform child in original.transform.children)
                Instantiate(child.gameObject, copy.transform);

            copy.transform.SetParent(parent);
            return copy;
        }

        public static void DestroyImmediate(Object obj) => ((Component)obj).gameObject.components.Remove((Component)obj);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object here is UI, so its transform is a RectTransform.
            AddComponent<RectTransform>();
        }

        public Transform transform => (Transform)components[0];

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Sent by the engine whatever their access
            foreach (string message in new[] { "Awake", "OnEnable" })
                typeof(T).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);

            return component;
        }

        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        /// <summary>
        /// includeInactive is ignored, so inactive objects are always searched, unlike Unity when
        /// it is false.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) => components.OfType<T>()
            .Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        /// <summary>
        /// Unlike Unity, a previous parent keeps this child in its list, and a null parent throws.
        /// </summary>
        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }

        public Transform Find(string n) => children.FirstOrDefault(child => child.gameObject.name == n);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, pivot, anchoredPosition;
    }

    public record struct Vector2(float x, float y);

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        private Action<T0> calls = delegate { };

        public void AddListener(Action<T0> call) => calls += call;

        public void Invoke(T0 arg0) => calls(arg0);
    }
}
