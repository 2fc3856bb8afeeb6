// Stand-in for the engine's Mesh: the arrays a mesh is made of.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uv;
        public Color32[] colors32;
    }
}
