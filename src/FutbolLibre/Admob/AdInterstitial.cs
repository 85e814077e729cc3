/*
 * Shows one interstitial, using App's iOS ad unit on iOS and its Android unit elsewhere.
 */
using GoogleMobileAds;

namespace futbollibre.Admob;

public class AdInterstitial : IAdInterstitial
{
    public void ShowAd() => MobileAds.ShowInterstitial(DeviceInfo.Platform == DevicePlatform.iOS ? App.InterstitialiOSId : App.InterstitialAndroidId);
}
