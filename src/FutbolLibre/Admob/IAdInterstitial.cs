/*
 * The single call for showing an interstitial ad, implemented by AdInterstitial.
 */
namespace futbollibre.Admob;

public interface IAdInterstitial
{
    void ShowAd();
}
