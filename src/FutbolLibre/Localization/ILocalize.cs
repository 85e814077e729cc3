/*
 * Platform hook for reading the current culture and switching to another.
 */
using System.Globalization;

namespace futbollibre.Localization;

public interface ILocalize
{
    CultureInfo GetCurrentCultureInfo();

    void SetLocale(CultureInfo ci);
}
