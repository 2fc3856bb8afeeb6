// Stand-in for the engine's Time: the fixed step of 50 frames a second.
namespace UnityEngine
{
    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }
}
