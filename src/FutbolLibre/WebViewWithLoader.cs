/*
 * A grid with a web view and a running activity indicator in one cell. The indicator stops and
 * hides when the web view reports Navigated, and nothing turns it back on. SetWebView sets the URL
 * and the requested size.
 */
namespace futbollibre;

public class WebViewWithLoader : Grid
{
    readonly WebView webView = new WebView();
    readonly ActivityIndicator loader = new ActivityIndicator { IsRunning = true };

    public WebViewWithLoader()
    {
        Children.Add(webView);
        Children.Add(loader);
        webView.Navigated += (sender, e) => loader.IsRunning = loader.IsVisible = false;
    }

    public void SetWebView(string url, int width, int height)
    {
        webView.Source = url;
        webView.WidthRequest = width;
        webView.HeightRequest = height;
    }
}
