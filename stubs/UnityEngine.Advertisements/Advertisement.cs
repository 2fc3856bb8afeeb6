// Stand-in for Unity Ads: shows nothing and reaches no network. Its ad is ready from the start and
// spent when shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool ready = true;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            ready = false;
        }
    }
}
