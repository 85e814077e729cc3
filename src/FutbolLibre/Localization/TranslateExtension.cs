/*
 * Gives the AppResources string named by Text in AppResources.Culture; an unknown name yields
 * null.
 */
using Microsoft.Maui.Controls.Xaml;

namespace futbollibre.Localization;

[ContentProperty("Text")]
public class TranslateExtension : IMarkupExtension
{
    public string Text { get; set; }

    public object ProvideValue(IServiceProvider serviceProvider) => AppResources.ResourceManager.GetString(Text, AppResources.Culture);
}
