// Stand-in for the Google Mobile Ads service: shows no ad; prints and records each banner and interstitial asked for, with its ad unit.
namespace GoogleMobileAds;

public static class MobileAds
{
    public static readonly List<string> Requests = new();

    public static void LoadBanner(string adUnitId, string adSize) => Record($"banner {adSize}: {adUnitId}");

    public static void ShowInterstitial(string adUnitId) => Record($"interstitial: {adUnitId}");

    static void Record(string ad)
    {
        Requests.Add(ad);
        Console.WriteLine("ad " + ad);
    }
}
