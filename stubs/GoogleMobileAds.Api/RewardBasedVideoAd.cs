// Stand-in for the Google Mobile Ads plugin's RewardBasedVideoAd: one shared rewarded ad that
// shows nothing and reaches no network. It is ready once loaded and spent when shown.
namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        private bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
        }
    }
}
