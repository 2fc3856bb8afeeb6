// Stand-in for the engine's Quaternion: only the identity rotation is used, and nothing turns.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }
}
