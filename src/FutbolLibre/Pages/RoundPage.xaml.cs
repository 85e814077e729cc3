/*
 * Shows three fctables score widgets on one page. After the XAML controls are built, each widget
 * gets its own URL made from the saved timezone preference and App.PrimaryColor. Each URL is
 * passed to a control's SetWebView together with App.WebViewWidth and a fixed height.
 */
using futbollibre.Localization;
using Microsoft.Maui.Storage;

namespace futbollibre.Pages;
public partial class RoundPage : ContentPage
{
    public RoundPage()
    {
        // Must come first, because it creates PrimeraDivision, SegundaDivision and Copa, which are
        // used below.
        InitializeComponent();

        // Preferences.Get returns App.defaultTimeZone when no "timezone" value is saved. The
        // height=400 in the query matches the height passed on the next line.
        var url = "https://www.fctables.com/mexico/liga-mx/iframe/?type=league-scores&lang_id=4&country=141&template=150&stage=&team=180559&timezone=" + Preferences.Get("timezone", App.defaultTimeZone) + "&time=24&width=320&height=400&font=Verdana&fs=12&lh=22&bg=ffffff&fc=333333&logo=0&tlink=0&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=" + App.PrimaryColor + "&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=8f8d8d&sgdcorefc=FFFFFF&sh=1&hfb=1&hbc=" + App.PrimaryColor + "&hfc=FFFFFF";
        PrimeraDivision.SetWebView(url, App.WebViewWidth, 400);

        // Reuses url. The height=254 in the query equals the argument on the next line.
        url = "https://www.fctables.com/mexico/ascenso-mx/iframe/?type=league-scores&lang_id=4&country=141&template=311&stage=&team=&timezone=" + Preferences.Get("timezone", App.defaultTimeZone) + "&time=24&width=320&height=254&font=Verdana&fs=12&lh=22&bg=ffffff&fc=333333&logo=0&tlink=0&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=" + App.PrimaryColor + "&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=8f8d8d&sgdcorefc=FFFFFF&sh=1&hfb=1&hbc=" + App.PrimaryColor + "&hfc=FFFFFF";
        SegundaDivision.SetWebView(url, App.WebViewWidth, 254);

        // The height=740 in the query likewise equals the height given to Copa.
        url = "https://www.fctables.com/mexico/copa-mx/iframe/?type=league-scores&lang_id=4&country=141&template=469&stage=&team=&timezone=" + Preferences.Get("timezone", App.defaultTimeZone) + "&time=24&width=320&height=740&font=Verdana&fs=12&lh=22&bg=ffffff&fc=333333&logo=0&tlink=0&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=" + App.PrimaryColor + "&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=8f8d8d&sgdcorefc=FFFFFF&sh=1&hfb=1&hbc=" + App.PrimaryColor + "&hfc=FFFFFF";
        Copa.SetWebView(url, App.WebViewWidth, 740);
    }
}
