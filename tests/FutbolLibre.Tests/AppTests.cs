/*
 * xUnit tests of the tabs, the saved time zone and language, the widget URLs and sizes, the banner
 * and interstitial requests recorded by MobileAds, and the web view loader. They share App's
 * statics, Preferences and MobileAds.Requests, so parallel runs are off and the constructor resets
 * that state.
 */
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using GoogleMobileAds;
using Microsoft.Maui.Storage;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace futbollibre.Tests;

// Each test starts the app as the phone does (stubs/Host), with a show-ads server of its own at the resource's address.
public class AppTests
{
    static readonly string[] Tabs = ["Argentina", "Chile", "Brasil", "Round", "Scorers"];

    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one; AdCounter goes back to 1
    /// so interstitial counts start fresh.
    /// </summary>
    public AppTests()
    {
        Preferences.Clear();
        MobileAds.Requests.Clear();
        App.AdCounter = 1;
    }

    /// <summary>
    /// Written on the listener's thread: true when MainPage was set within five seconds of the
    /// show-ads request arriving, so the shell came up while the answer was still pending.
    /// </summary>
    static bool shownBeforeTheAnswer;

    /// <summary>
    /// Serves the answer to exactly one request; with null no listener is started here. Phone.Start
    /// returns only once the answer is in, so the listener is disposed after it has replied.
    /// </summary>
    static AppShell Start(string showAdsAnswer = "false!")
    {
        using var server = new HttpListener();
        if (showAdsAnswer != null)
        {
            server.Prefixes.Add("http://localhost:8080/");
            server.Start();
            server.GetContextAsync().ContinueWith(request =>
            {
                shownBeforeTheAnswer = SpinWait.SpinUntil(() => Application.Current.MainPage != null, 5000);
                request.Result.Response.OutputStream.Write(Encoding.UTF8.GetBytes(showAdsAnswer));
                request.Result.Response.Close();
            });
        }
        return (AppShell)Phone.Start();
    }

    static string Url(WebView view) => ((UrlWebViewSource)view.Source).Url;

    [Fact]
    public void StartShowsTheFiveTabsWithoutWaitingForTheShowAdsServerAndSetsTheDefaultTimeZoneOnlyWhereNoneIsSaved()
    {
        var shell = Start();
        Assert.True(shownBeforeTheAnswer);
        Assert.Equal(App.defaultTimeZone, Preferences.Get("timezone", ""));
        Assert.Equal(App.defaultTimeZoneIndex, Preferences.Get("timezoneindex", 0));
        Assert.Equal(Tabs, shell.Items.Single().Items.Select(tab => tab.Route));
        // Start saved App.defaultTimeZone; a zone set by hand must survive the next start.
        Preferences.Set("timezone", "Europe/Madrid");
        Start();
        Assert.Equal("Europe/Madrid", Preferences.Get("timezone", ""));
    }

    [Theory]
    [InlineData("Argentina", "Europe/Madrid", "league-scores 550", "table 800")]
    [InlineData("Chile", "Europe/Madrid", "league-scores 400", "table 547")]
    [InlineData("Brasil", "Europe/Madrid", "league-scores 400", "table 547")]
    [InlineData("Round", "Europe/Madrid", "league-scores 400", "league-scores 254", "league-scores 740")]
    [InlineData("Scorers", "America/Mexico_City", "top-scorers 296", "top-scorers 341")]
    public async Task EachTabShowsItsWidgetsInTheSavedTimeZoneAndTheAppsColours(string tab, string timeZone, params string[] widgets)
    {
        Preferences.Set("timezone", "Europe/Madrid");
        var shell = Start();
        await shell.GoToAsync("//" + tab);
        var webViews = Phone.Descendants(shell.CurrentPage).OfType<WebView>().ToList();
        // Each widget reads as the type parameter of its URL plus its requested height; for
        // example, type=table with height 800 gives "table 800".
        Assert.Equal(widgets, webViews.Select(view => $"{Regex.Match(Url(view), "type=([^&]+)").Groups[1]} {view.HeightRequest}"));
        Assert.All(webViews, view =>
        {
            Assert.Equal(App.WebViewWidth, view.WidthRequest);
            // Every row but Scorers expects the saved Europe/Madrid; the Scorers row expects
            // America/Mexico_City instead.
            Assert.Contains($"&timezone={timeZone}&", Url(view));
            Assert.Contains($"&hbc={App.PrimaryColor}&", Url(view));
        });
    }

    [Theory]
    [InlineData(null, "Fecha", "Primera División")]
    [InlineData("en", "Round", "First Division")]
    public async Task TitlesAndLabelsInTheLanguagePreferredElseThePhones(string language, string title, string label)
    {
        // The phone's culture is Spanish, so with no saved language the Round tab is titled
        // "Fecha"; a saved "en" gives "Round".
        CultureInfo.CurrentUICulture = new CultureInfo("es-AR");
        if (language != null)
        {
            Preferences.Set("language", language);
        }
        var shell = Start();
        await shell.GoToAsync("//Round");
        Assert.Equal(title, shell.Items.Single().Items[3].Title);
        Assert.Equal(title, shell.CurrentPage.Title);
        Assert.Equal(label, Phone.Descendants(shell.CurrentPage).OfType<Label>().First().Text);
    }

    [Theory]
    [InlineData("true!", true)]
    [InlineData("false!no ads", false)]
    [InlineData(null, false)]
    public void BannersAboveAndBelowEachPageOnlyWhereTheServerSaysAds(string showAdsAnswer, bool showAds)
    {
        // Starts from the opposite value, so the assertion shows that Start set it from the
        // answer; "false!no ads" and no server both leave ads off.
        App.ShowAds = !showAds;
        Start(showAdsAnswer);
        Assert.Equal(showAds, App.ShowAds);
        string[] banners = ["banner MediumRectangle: " + App.BigBannerAndroidId, "banner Banner: " + App.BannerAndroidId];
        // With no navigation, all five pages have already asked, each for a medium rectangle and
        // then a banner; with ads off, MobileAds gets no request.
        Assert.Equal(Enumerable.Repeat(banners, showAds ? Tabs.Length : 0).SelectMany(page => page), MobileAds.Requests);
    }

    [Theory]
    [InlineData("true!", new[] { 0, 1, 1, 2, 2 })]
    [InlineData("false!", new[] { 0, 0, 0, 0, 0 })]
    public async Task InterstitialEverySecondPageShownOnlyWhereAdsAreOn(string showAdsAnswer, int[] interstitials)
    {
        var shell = Start(showAdsAnswer);
        // AdCounter starts at 1, so the count rises on the second and fourth navigation; with ads
        // off it stays at 0.
        foreach (var (tab, count) in Tabs.Zip(interstitials))
        {
            await shell.GoToAsync("//" + tab);
            Assert.Equal(count, MobileAds.Requests.Count(ad => ad == "interstitial: " + App.InterstitialAndroidId));
        }
    }

    [Fact]
    public async Task LoaderShowsUntilItsWebViewHasLoaded()
    {
        var shell = Start();
        await shell.GoToAsync("//Argentina");
        var view = Phone.Descendants(shell.CurrentPage).OfType<WebViewWithLoader>().First();
        var webView = view.Children.OfType<WebView>().Single();
        var loader = view.Children.OfType<ActivityIndicator>().Single();
        Assert.True(loader.IsRunning && loader.IsVisible);
        webView.SendNavigated(new WebNavigatedEventArgs(Url(webView)));
        Assert.False(loader.IsRunning || loader.IsVisible);
    }
}
