// Stand-in for the Google Mobile Ads plugin's InterstitialAd: shows nothing and reaches no
// network. It is ready once loaded and spent when shown.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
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
