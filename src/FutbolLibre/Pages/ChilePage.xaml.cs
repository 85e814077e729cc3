/*
 * Builds two embedded widget addresses for the Chile first division, a standings table and league
 * scores, themed with the app colours and the saved time zone, and passes each to one of the
 * page's views.
 */
namespace futbollibre.Pages;

public partial class ChilePage : ContentPage
{

	public ChilePage()
	{
		// Must run first, since it creates the named views used below.
		InitializeComponent();

        string url;
       
        // The time zone comes from saved preferences, falling back to App.defaultTimeZone when
        // none is stored.
        url=$"https://www.fctables.com/chile/primera-division/iframe/?type=table&lang_id=4&country=42&template=187&timezone={Preferences.Get("timezone",App.defaultTimeZone)}&time=24&po=1&ma=1&wi=1&dr=1&los=1&gf=0&ga=0&gd=1&pts=1&ng=0&form=0&width=320&height=700&font=Verdana&fs=12&lh=22&bg=ffffff&fc=333333&logo=0&tlink=0&scoreb={App.PrimaryColor}&scorefc=FFFFFF&sgdcoreb={App.PrimaryColor}&ths=1&thb=1&thba=FFFFFF&thc=000000&bc={App.PrimaryColor}&hob={App.SecondaryColor}&hobc={App.PrimaryColor}&lc=333333&sh=1&hfb=1&hbc={App.PrimaryColor}&hfc=FFFFFF";
        Posiciones.SetWebView(url, App.WebViewWidth, 547);


        // Reusing the variable is fine because the first address was already passed on.
        url = $"https://www.fctables.com/chile/primera-division/iframe/?type=league-scores&lang_id=4&country=42&template=187&team=&timezone={Preferences.Get("timezone", App.defaultTimeZone)}&time=24&width=320&height=440&font=Verdana&fs=12&lh=22&bg=ffffff&fc=333333&logo=0&tlink=0&scoreb={App.PrimaryColor}&scorefc=FFFFFF&sgdcoreb={App.PrimaryColor}&ths=1&thb=1&thba=FFFFFF&thc=000000&bc={App.PrimaryColor}&hob={App.SecondaryColor}&hobc={App.PrimaryColor}&lc=333333&sh=1&hfb=1&hbc={App.PrimaryColor}&hfc=FFFFFF";
        Round.SetWebView(url, App.WebViewWidth,400);



    }
}
