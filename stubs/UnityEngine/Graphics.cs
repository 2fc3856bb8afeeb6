// Stand-in for the engine's Graphics: draws nothing, but counts the meshes and triangles it is
// given, so a caller can tell what a frame drew and reset the counts between frames.
namespace UnityEngine
{
    public static class Graphics
    {
        public static int meshesDrawn;
        public static int trianglesDrawn;

        public static void DrawMeshNow(Mesh mesh, Vector3 position, Quaternion rotation)
        {
            meshesDrawn++;
            trianglesDrawn += mesh.triangles.Length / 3;
        }
    }
}
