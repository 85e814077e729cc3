/*
 * After each navigation, counts pages in App.AdCounter; on reaching App.PagesLoadedTillShowAd it
 * shows an interstitial only if ads are known to be on, then restarts at 1.
 */
namespace futbollibre;

public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
    }

    protected override void OnNavigated(ShellNavigatedEventArgs args)
    {
        base.OnNavigated(args);
        if (App.AdCounter == App.PagesLoadedTillShowAd)
        {
            if (App.ShowAdsKnown.IsCompleted && App.ShowAds)
            {
                App.adInterstitial.ShowAd();
            }
            App.AdCounter = 1;
        }
        else
        {
            App.AdCounter++;
        }
    }
}
