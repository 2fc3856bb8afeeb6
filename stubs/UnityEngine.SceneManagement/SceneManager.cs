// Stand-in for the engine's SceneManager: records the scene asked for, for the program that plays
// the engine's part to switch to.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requestedScene;

        public static void LoadScene(string sceneName)
        {
            requestedScene = sceneName;
        }
    }
}
