// Stand-in for the engine's Material: a texture and the part of it shown; SetPass has no renderer
// to set up.
namespace UnityEngine
{
    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset = Vector2.zero;
        public Vector2 mainTextureScale = new Vector2(1, 1);

        public bool SetPass(int pass)
        {
            return true;
        }
    }
}
