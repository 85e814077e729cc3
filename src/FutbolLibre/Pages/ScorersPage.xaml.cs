/*
 * Shows two top-scorer tables, one for Liga MX and one for Copa MX, by building fctables.com
 * iframe URLs tinted with the app's colors and loading each into its XAML-declared view.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace futbollibre.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ScorersPage : ContentPage
{
    public ScorersPage()
    {
        // Runs first because it creates PrimeraDivision and Copa, which the calls below use.
        InitializeComponent();
        // Several color parameters take App.PrimaryColor and one takes App.SecondaryColor, so the
        // table follows the app's theme; its height=296 matches the height passed below.
        string url = "https://www.fctables.com/mexico/liga-mx/iframe=/?type=top-scorers&lang_id=4&country=141&template=150&stage=&team=&timezone=America/Mexico_City&time=24&limit=10&ppo=1&pte=1&pgo=1&pma=1&pas=1&ppe=0&width=320&height=296&font=Verdana&fs=12&lh=22&bg=ffffff&fc=333333&logo=0&tlink=0&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=" + App.PrimaryColor + "&ths=1&thb=1&thba=FFFFFF&thc=000000&bc=" + App.PrimaryColor + "&hob=" + App.SecondaryColor + "&hobc=" + App.PrimaryColor + "&lc=333333&sh=1&hfb=1&hbc=" + App.PrimaryColor + "&hfc=FFFFFF";
        
        PrimeraDivision.SetWebView(url, App.WebViewWidth, 296);
        
        // Reuses url; height=341 here matches the height passed to Copa.SetWebView.
        url = "https://www.fctables.com/mexico/copa-mx/iframe=/?type=top-scorers&lang_id=4&country=141&template=469&stage=&team=&timezone=America/Mexico_City&time=24&limit=10&ppo=1&pte=1&pgo=1&pma=1&pas=1&ppe=0&width=320&height=341&font=Verdana&fs=12&lh=22&bg=ffffff&fc=333333&logo=0&tlink=0&scoreb=" + App.PrimaryColor + "&scorefc=FFFFFF&sgdcoreb=" + App.PrimaryColor + "&ths=1&thb=1&thba=FFFFFF&thc=000000&bc=" + App.PrimaryColor + "&hob=" + App.SecondaryColor + "&hobc=" + App.PrimaryColor + "&lc=333333&sh=1&hfb=1&hbc=" + App.PrimaryColor + "&hfc=FFFFFF";
        
        Copa.SetWebView(url, App.WebViewWidth, 341);
    }
}
