/*
 * Android launcher activity hosting MAUI; it handles the listed configuration changes itself
 * instead of being recreated.
 */
using Android.App;
using Android.Content.PM;

namespace futbollibre;

[Activity(Theme = "@style/Maui.MainTheme.NoActionBar", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
public class MainActivity : MauiAppCompatActivity
{
}
