// Stand-in for the engine's RuntimePlatform: the platforms the scripts tell apart.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android,
        WindowsEditor
    }
}
