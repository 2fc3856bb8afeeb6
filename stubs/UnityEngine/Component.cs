// Stand-in for the engine's Component: a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// A field by field copy, for Instantiate.
        /// </summary>
        public virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }
}
