// Stand-in for the engine's Renderer: the material an object is drawn with.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material;
    }
}
