// Stand-in for the engine's RectTransform: the Transform of a UI object.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
