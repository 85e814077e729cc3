/*
 * A view that asks MobileAds for a banner once App.ShowAdsKnown completes. Setting AdSize queues a
 * continuation that, on the main thread, hides the view unless App.ShowAds is set, and otherwise
 * loads the banner with AdSize's name as the size. AdUnitId picks the medium-rectangle or plain
 * unit for iOS or Android.
 */
using GoogleMobileAds;

namespace futbollibre.Admob;

public enum AdSize { Banner, MediumRectangle }

public class BannerAd : ContentView
{
    AdSize adSize;

    public AdSize AdSize
    {
        get => adSize;
        set
        {
            adSize = value;
            App.ShowAdsKnown.ContinueWith(known => MainThread.BeginInvokeOnMainThread(() =>
            {
                IsVisible = App.ShowAds;
                if (App.ShowAds)
                {
                    MobileAds.LoadBanner(AdUnitId, value.ToString());
                }
            }), CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }

    public string AdUnitId => DeviceInfo.Platform == DevicePlatform.iOS
        ? (AdSize == AdSize.MediumRectangle ? App.BigBanneriOSId : App.BanneriOSId)
        : (AdSize == AdSize.MediumRectangle ? App.BigBannerAndroidId : App.BannerAndroidId);
}
