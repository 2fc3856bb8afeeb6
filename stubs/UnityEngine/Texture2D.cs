// Stand-in for the engine's Texture2D: a blank picture of a size; reading pixels leaves it blank,
// as the stand-in renderer draws nothing.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }
}
