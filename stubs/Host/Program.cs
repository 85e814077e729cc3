// Stand-in for the phone: starts the app as Android does (MauiProgram.CreateMauiApp, then the App it registered), opens the tabs
// named on the command line (all when none) and prints each page as text. As the renderer would, it reports each web view loaded.
using futbollibre.Admob;
using Microsoft.Extensions.DependencyInjection;

namespace futbollibre;

public static class Phone
{
    public static async Task Main(string[] tabs)
    {
        var shell = Start();
        foreach (var tab in tabs.Length > 0 ? tabs : shell.Items.SelectMany(item => item.Items).Select(content => content.Route))
        {
            await shell.GoToAsync("//" + tab);
            Console.WriteLine($"== {shell.CurrentPage.Title}");
            foreach (var line in Descendants(shell.CurrentPage).Select(element => element switch
                {
                    Label label => $"label: {label.Text}",
                    WebView webView => Load(webView),
                    ActivityIndicator loader => $"loader: {(loader.IsRunning ? "shown" : "gone")}",
                    BannerAd { IsVisible: true } banner => $"banner {banner.AdSize}: {banner.AdUnitId}",
                    _ => null,
                }).Where(line => line != null))
            {
                Console.WriteLine(line);
            }
        }
    }

    // Starts the app as Android does, and gives the shell that it shows once the show-ads answer is in
    // and the banners waiting for it have run (continuations run in the order they were added).
    public static Shell Start()
    {
        var shell = (Shell)((Application)MauiProgram.CreateMauiApp().Services.GetRequiredService<IApplication>()).MainPage;
        App.ShowAdsKnown.ContinueWith(known => { }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default).Wait();
        return shell;
    }

    static string Load(WebView webView)
    {
        var url = ((UrlWebViewSource)webView.Source).Url;
        webView.SendNavigated(new WebNavigatedEventArgs(url));
        return $"web view {webView.WidthRequest}x{webView.HeightRequest}: {url}";
    }

    // The element and all that it holds, in the order of the page.
    public static IEnumerable<Element> Descendants(Element element) =>
        new[] { element }.Concat((element switch
        {
            ContentPage page => new[] { page.Content },
            ScrollView scroll => new[] { scroll.Content },
            Layout layout => layout.Children,
            _ => Enumerable.Empty<Element>(),
        }).SelectMany(Descendants));
}
