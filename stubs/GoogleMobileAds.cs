// Stand-in for Google Mobile Ads (an ad service, not rebuilt): an ad is ready as soon as it is asked for,
// and showing it shows nothing but says so on standard output.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        private readonly string unitId;
        private bool loaded;

        public InterstitialAd(string unitId) { this.unitId = unitId; }

        /// <summary>
        /// This stub loads at once, unlike the real SDK, which loads asynchronously.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = request != null; }

        public bool IsLoaded() { return loaded; }

        public void Destroy() { loaded = false; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            System.Console.WriteLine("ad: interstitial " + unitId + " shown (stand-in, no ad)");
        }
    }
}
