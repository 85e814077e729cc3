/*
 * Android ILocalize: reads the current UI culture, and sets both CurrentCulture and
 * CurrentUICulture to the one given.
 */
using System.Globalization;
using futbollibre.Localization;

namespace futbollibre.Platforms.Android;

public class Localize : ILocalize
{
    public CultureInfo GetCurrentCultureInfo() => CultureInfo.CurrentUICulture;

    public void SetLocale(CultureInfo ci)
    {
        CultureInfo.CurrentCulture = ci;
        CultureInfo.CurrentUICulture = ci;
    }
}
