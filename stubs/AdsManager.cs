// Stand-in for the Heyzap and Leadbolt ad networks that GUIScript calls: it shows nothing and
// counts the interstitials asked of each network.
public static class AdsManager
{
    public static int heyzap;
    public static int leadbolt;

    public static void ShowHeyzapInterstitial() => heyzap++;

    public static void ShowLeadboltInterstial() => leadbolt++;
}
