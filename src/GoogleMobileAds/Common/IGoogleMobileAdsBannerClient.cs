using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    /// <summary>
    /// This interface is required by GoogleMobileAds.BannerClient to get and set info and
    /// callbacks from a specific banner view client.
    /// </summary>
    interface IGoogleMobileAdsBannerClient {

        // Create a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Load an ad on the banner view.
        void LoadAd(AdRequest request);

        // Show the banner view on the screen.
        void ShowBannerView();

        // Hide the banner view from the screen.
        void HideBannerView();

        // Destroy the banner view.
        void DestroyBannerView();
    }
}
