/*
 * Unlike Unity, SetParent(null) throws, an old parent keeps its child, and copies drop children.
 */
using System.Collections.Generic;

// Stand-in for the engine's Transform: a local position and a place among parent and children.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent;
        public int childCount;
        private List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
            parent.childCount = parent.children.Count;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public override Component Copy()
        {
            Transform copy = (Transform)base.Copy();
            copy.parent = null;
            copy.childCount = 0;
            copy.children = new List<Transform>();
            return copy;
        }
    }
}
