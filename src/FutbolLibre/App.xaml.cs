/*
 * Starts the app: it holds shared static settings (ad unit ids, ad counters, colors, default time
 * zone), asks a platform-specific server in the background whether ads should be shown, seeds
 * missing preferences, registers the interstitial and localization services, applies the saved or
 * device culture, then sets the shell as the main page. The ad check does not block the
 * constructor, so code reading ShowAds can await ShowAdsKnown first.
 */
using System.Net.Http;
using futbollibre.Localization;
using futbollibre.Admob;

namespace futbollibre
{
    public partial class App : Application
    {
        public static int WebViewWidth = 320;

        public static int AdCounter = 1;

        public static int PagesLoadedTillShowAd = 2;
        /// <summary>
        /// Starts true and stays true when no request is made or until the background request
        /// finishes.
        /// </summary>
        public static bool ShowAds = true;
        // Done once the show-ads server has answered or failed; the start doesn't wait for it.
        public static Task ShowAdsKnown = Task.CompletedTask;

        public static string BannerAndroidId = "YOUR_BANNER_ANDROID_AD_UNIT_ID";
        public static string BigBannerAndroidId = "YOUR_BIG_BANNER_ANDROID_AD_UNIT_ID";
        public static string InterstitialAndroidId = "YOUR_INTERSTITIAL_ANDROID_AD_UNIT_ID";

        public static string BanneriOSId = "YOUR_BANNER_IOS_AD_UNIT_ID";
        public static string BigBanneriOSId = "YOUR_BIG_BANNER_IOS_AD_UNIT_ID";
        public static string InterstitialiOSId = "YOUR_INTERSTITIAL_IOS_AD_UNIT_ID";

        public static IAdInterstitial adInterstitial;


        public static int ScreenWidth { get; set; }

        

        public static string defaultTimeZone = "America/Argentina/Buenos_Aires";
        public static int defaultTimeZoneIndex = 129;

        public static string PrimaryColor = "64a843";
        public static string SecondaryColor = "c1dcb3";
        public static string BackgroundColor = "e3e3e3";

        public App()
        {
            InitializeComponent();

            string url = "";
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                url = AppResources.iOSShowAdsUrl;
            } else if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                url = AppResources.AndroidShowAdsUrl;
            }

            // On platforms other than iOS and Android the url stays empty, so no request runs and
            // ShowAdsKnown remains completed.
            if (!url.Equals(""))
            {
                ShowAdsKnown = Task.Run(async () =>
                {
                    try
                    {
                        HttpClient client = new HttpClient();
                        string response = await client.GetStringAsync(url);

                        // Only the text before the first '!' is compared: "false!abc" gives
                        // "false" and turns ads off, while "true", "False" or any other text turns
                        // them on; a response with no '!' is compared whole.
                        var showAdsResponse = response.Split('!')[0];

                        if (showAdsResponse.Equals("false"))
                        {
                            ShowAds = false;
                        }
                        else
                        {
                            ShowAds = true;
                        }
                    }
                    catch
                    {
                        // Any failure of the request turns ads off.
                        ShowAds = false;
                    }
                });
            }

            // Defaults are written only when a key is missing, so a value saved earlier is kept.
            if (!Preferences.ContainsKey("timezone"))
            {
                Preferences.Set("timezone", defaultTimeZone);
            }

            if (!Preferences.ContainsKey("timezoneindex"))
            {
                Preferences.Set("timezoneindex", defaultTimeZoneIndex);
            }
            DependencyService.Register<IAdInterstitial, AdInterstitial>();

            // Resolved right after registration, so the static field holds an AdInterstitial
            // instance.
            adInterstitial = DependencyService.Get<IAdInterstitial>();

            DependencyService.Register<ILocalize, Platforms.Android.Localize>();

            if(DeviceInfo.Platform == DevicePlatform.iOS || DeviceInfo.Platform == DevicePlatform.Android)
            {
                // A saved language takes priority over the device culture; because the key was
                // just checked, the "en" fallback is not reached.
                var ci = Preferences.ContainsKey("language") ? new System.Globalization.CultureInfo(Preferences.Get("language", "en")) : DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
                AppResources.Culture = ci;

                DependencyService.Get<ILocalize>().SetLocale(ci);
            }
         
            MainPage = new AppShell();
        }

       



        protected override void OnStart()
        {
            
        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {

        }
    }
}
