using UnityEngine;

// Stand-in for the engine's UI Image: the sprite it shows.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}
