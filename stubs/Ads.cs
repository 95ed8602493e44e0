// Stand-in for the game's ad service (AdMob banners and interstitials, Unity Ads): it shows no ad
// and prints each request.
public class Ads
{
    public static Ads instance = new Ads();

    public void ShowAdmobBannerAd() => System.Console.WriteLine("ad: banner shown");
    public void HideAdmobBannerAd() => System.Console.WriteLine("ad: banner hidden");
    public void ShowAdmobInterstitialAd() => System.Console.WriteLine("ad: interstitial");
    public void ShowUnityAd() => System.Console.WriteLine("ad: video");
}
