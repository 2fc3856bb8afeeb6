// Stand-in for the engine's Object: the base of everything a scene holds, and Instantiate.
namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A new GameObject with a copy of each of the original's components, at position.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.transform.localPosition = position;
            return copy;
        }
    }
}
