// Stand-in for the engine's MonoBehaviour: a script component; the engine's calls reach it
// through GameObject.SendMessage.
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
    }
}
