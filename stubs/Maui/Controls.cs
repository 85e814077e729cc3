// Stand-in for .NET MAUI's controls, which can't be had here: only what the app's code and XAML use.
// Elements keep what is set on them; nothing is drawn.
using System.Globalization;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls;

[AttributeUsage(AttributeTargets.Class)]
public sealed class ContentPropertyAttribute(string name) : Attribute
{
    public string Name { get; } = name;
}

public class Element
{
    internal readonly Dictionary<string, object> AttachedValues = new();
}

public class VisualElement : Element
{
    public Color BackgroundColor { get; set; }
    public double WidthRequest { get; set; } = -1;
    public double HeightRequest { get; set; } = -1;
    public bool IsVisible { get; set; } = true;
}

public class View : VisualElement
{
    public LayoutOptions HorizontalOptions { get; set; }
    public LayoutOptions VerticalOptions { get; set; }
    public Thickness Margin { get; set; }
}

public class Page : VisualElement
{
    public string Title { get; set; }
}

[ContentProperty(nameof(Content))]
public class ContentPage : Page
{
    public View Content { get; set; }
}

[ContentProperty(nameof(Content))]
public class ContentView : View
{
    public View Content { get; set; }
}

[ContentProperty(nameof(Content))]
public class ScrollView : View
{
    public View Content { get; set; }
    public Thickness Padding { get; set; }
}

[ContentProperty(nameof(Children))]
public class Layout : View
{
    public IList<View> Children { get; } = new List<View>();
}

public class StackLayout : Layout
{
    public StackOrientation Orientation { get; set; }
}

public class Grid : Layout
{
    public IList<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

    public static void SetRow(Element element, int value) => element.AttachedValues["Grid.Row"] = value;
}

public class RowDefinition
{
    public GridLength Height { get; set; }
}

public class Label : View
{
    public string Text { get; set; }
    public Color TextColor { get; set; }
}

public class BoxView : View
{
    public Color Color { get; set; }
}

public class ActivityIndicator : View
{
    public bool IsRunning { get; set; }
}

public class WebView : View
{
    public WebViewSource Source { get; set; }

    public event EventHandler<WebNavigatedEventArgs> Navigated;

    // What the platform's web view calls when a page has loaded.
    public void SendNavigated(WebNavigatedEventArgs args) => Navigated?.Invoke(this, args);
}

public class WebViewSource
{
    public static implicit operator WebViewSource(string url) => new UrlWebViewSource { Url = url };
}

public class UrlWebViewSource : WebViewSource
{
    public string Url { get; set; }
}

public class WebNavigatedEventArgs(string url) : EventArgs
{
    public string Url { get; } = url;
}

public enum StackOrientation { Vertical, Horizontal }

public enum LayoutAlignment { Start, Center, End, Fill }

public readonly record struct LayoutOptions(LayoutAlignment Alignment, bool Expands)
{
    public static LayoutOptions Center { get; } = new(LayoutAlignment.Center, false);
    public static LayoutOptions EndAndExpand { get; } = new(LayoutAlignment.End, true);
}

public readonly record struct Thickness(double Left, double Top, double Right, double Bottom)
{
    public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
}

public enum GridUnitType { Absolute, Star }

public readonly record struct GridLength(double Value, GridUnitType GridUnitType)
{
    public GridLength(double value) : this(value, GridUnitType.Absolute) { }

    public static GridLength Star { get; } = new(1, GridUnitType.Star);

    // What MAUI's GridLengthTypeConverter does with "*" and "90".
    public static GridLength Parse(string value) => value == "*" ? Star : new(double.Parse(value, CultureInfo.InvariantCulture));
}

public class ResourceDictionary : Dictionary<string, object>
{
    public ICollection<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();

    // Looks in this dictionary, then in the merged ones, the last merged first.
    public new bool TryGetValue(string key, out object value)
    {
        // A key stored with a null value counts as missing in this stub, unlike MAUI's
        // ResourceDictionary, which finds it.
        value = ContainsKey(key) ? this[key]
            : MergedDictionaries.Reverse().Select(merged => merged.TryGetValue(key, out var found) ? found : null).FirstOrDefault(found => found != null);
        return value != null;
    }
}

public class Application : Element, IApplication
{
    public Application() => Current = this;

    public static Application Current { get; private set; }

    public ResourceDictionary Resources { get; set; } = new();

    public Page MainPage { get; set; }

    /// <summary>
    /// Nothing in this stub calls OnStart, OnSleep or OnResume, so overrides never run; MAUI calls
    /// them as the app starts, sleeps and resumes.
    /// </summary>
    protected virtual void OnStart() { }

    protected virtual void OnSleep() { }

    protected virtual void OnResume() { }
}

[ContentProperty(nameof(Items))]
public class Shell : Page
{
    public IList<ShellItem> Items { get; } = new List<ShellItem>();

    public Page CurrentPage { get; private set; }

    // Shows the tab of that route ("//Route") and tells OnNavigated, as MAUI does.
    public Task GoToAsync(string route)
    {
        // Only the exact "//Route" of a tab is matched, and an unknown one throws from First;
        // MAUI's shell routing also accepts relative and registered routes.
        CurrentPage = (Page)Items.SelectMany(item => item.Items).First(content => "//" + content.Route == route).Content;
        OnNavigated(new ShellNavigatedEventArgs());
        return Task.CompletedTask;
    }

    protected virtual void OnNavigated(ShellNavigatedEventArgs args) { }
}

[ContentProperty(nameof(Items))]
public class ShellItem : Element
{
    public IList<ShellContent> Items { get; } = new List<ShellContent>();
}

public class TabBar : ShellItem { }

[ContentProperty(nameof(Content))]
public class ShellContent : Element
{
    public string Title { get; set; }
    public string Route { get; set; }
    public object Content { get; set; }
}

/// <summary>
/// Empty in this stub, whereas MAUI's ShellNavigatedEventArgs carries Current, Previous and Source.
/// </summary>
public class ShellNavigatedEventArgs : EventArgs { }

public static class DependencyService
{
    static readonly Dictionary<Type, Lazy<object>> implementations = new();

    public static void Register<T, TImpl>() where T : class where TImpl : class, T =>
        implementations[typeof(T)] = new Lazy<object>(Activator.CreateInstance<TImpl>);

    /// <summary>
    /// An unregistered type throws KeyNotFoundException in this stub; MAUI's DependencyService.Get
    /// gives null.
    /// </summary>
    public static T Get<T>() where T : class => (T)implementations[typeof(T)].Value;
}
