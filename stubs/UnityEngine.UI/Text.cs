using UnityEngine;

// Stand-in for the engine's UI Text: the string it shows.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
