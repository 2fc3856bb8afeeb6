using System;
using System.IO;

// Stand-in for the engine's Application: where saves go, and the platform, a phone unless set.
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game");
        public static RuntimePlatform platform = RuntimePlatform.Android;
    }
}
