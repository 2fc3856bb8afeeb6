using System.Collections.Generic;
using System.Reflection;

// Stand-in for the engine's GameObject: a Transform and a list of components, shown or hidden.
namespace UnityEngine
{
    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        private List<Component> components = new List<Component>();

        public GameObject()
        {
            AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                T found = component as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one, the way the
        /// engine calls Start, Update, FixedUpdate, OnPostRender and OnApplicationPause.
        /// </summary>
        public void SendMessage(string methodName, params object[] args)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, args);
                }
            }
        }

        public GameObject Copy()
        {
            GameObject copy = new GameObject();
            foreach (Component component in components)
            {
                copy.Add(component.Copy());
            }
            return copy;
        }

        private void Add(Component component)
        {
            component.gameObject = this;
            // A Transform, such as the RectTransform of a UI object, takes the place of the old one.
            Transform newTransform = component as Transform;
            if (newTransform != null)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
        }
    }
}
