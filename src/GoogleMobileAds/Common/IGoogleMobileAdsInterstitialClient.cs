using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    /// <summary>
    /// This interface is required by GoogleMobileAds.InterstitialClient to get and set info and
    /// callbacks from a specific interstitial client.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Load an ad with a request.
        void LoadAd(AdRequest request);

        // Returns true if the interstitial ad is loaded and ready to be displayed.
        bool IsLoaded();

        // Show the interstitial ad.
        void ShowInterstitial();

        // Destroy the interstitial ad and its resources.
        void DestroyInterstitial();
    }
}
