// Stand-in for the engine's Texture: a size and a filter mode, with no pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
        public FilterMode filterMode = FilterMode.Bilinear;
    }
}
