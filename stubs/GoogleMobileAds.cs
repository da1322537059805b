// Stand-in for the Google Mobile Ads plugin's AdSize and AdRequest, which the two client
// interfaces name; nothing calls them.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}
