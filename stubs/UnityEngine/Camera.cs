// Stand-in for the engine's Camera: renders into its target texture, which stays blank here.
namespace UnityEngine
{
    public class Camera : Component
    {
        public RenderTexture targetTexture;

        public void Render()
        {
        }
    }
}
