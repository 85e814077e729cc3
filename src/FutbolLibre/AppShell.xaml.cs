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
        if (App.AddCounter == App.PagesLoadedTillShowAdd)
        {
            if (App.ShowAdsKnown.IsCompleted && App.ShowAds)
            {
                App.adInterstitial.ShowAd();
            }
            App.AddCounter = 1;
        }
        else
        {
            App.AddCounter++;
        }
    }
}
