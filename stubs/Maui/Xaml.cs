// Stand-in for MAUI's XAML at run time, which can't be had here: markup extensions, StaticResource, and a loader that builds
// the element tree of an x:Class from its embedded .xaml, resolving each type from its xmlns as MAUI does.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;

namespace Microsoft.Maui.Controls.Xaml;

public interface IMarkupExtension
{
    object ProvideValue(IServiceProvider serviceProvider);
}

public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

/// <summary>
/// Nothing here reads this attribute, so XAML is always loaded at run time; in MAUI it decides
/// whether XAML is compiled at build time.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) : Attribute
{
    public XamlCompilationOptions XamlCompilationOptions { get; } = xamlCompilationOptions;
}

[ContentProperty(nameof(Key))]
public class StaticResourceExtension : IMarkupExtension
{
    public string Key { get; set; }

    /// <summary>
    /// Looks only in Application.Current.Resources, not in the resources of the element and its
    /// parents as MAUI does, and a miss throws KeyNotFoundException where MAUI throws a
    /// XamlParseException.
    /// </summary>
    public object ProvideValue(IServiceProvider serviceProvider) =>
        Application.Current.Resources.TryGetValue(Key, out var value) ? value : throw new KeyNotFoundException("StaticResource not found: " + Key);
}

public static class Extensions
{
    public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
    {
        var loader = new XamlLoader(view, callingType.Assembly);
        loader.Fill(view, callingType.Assembly.GetManifestResourceNames().Where(name => name.EndsWith(".xaml")).Select(loader.Read)
            .First(root => (string)root.Attribute(XamlLoader.X + "Class") == callingType.FullName));
        return view;
    }
}

class XamlLoader(object root, Assembly assembly)
{
    public static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

    static readonly string[] MauiTypes =
    [
        "Microsoft.Maui.Controls.{0}, Microsoft.Maui.Controls",
        "Microsoft.Maui.Controls.Xaml.{0}, Microsoft.Maui.Controls",
        "Microsoft.Maui.Graphics.{0}, Microsoft.Maui.Graphics",
    ];

    public XElement Read(string resourceName)
    {
        using var stream = assembly.GetManifestResourceStream(resourceName);
        return XElement.Load(stream);
    }

    public void Fill(object target, XElement element)
    {
        foreach (var attribute in element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration))
        {
            var name = attribute.Name.LocalName;
            if (attribute.Name == X + "Name")
            {
                root.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(root, target);
            }
            else if (attribute.Name.Namespace == X)
            {
                continue;
            }
            else if (target is ResourceDictionary && name == "Source")
            {
                Fill(target, Read(attribute.Value));
            }
            else if (name.Contains('.'))
            {
                var setter = Resolve(element.GetDefaultNamespace() + name.Split('.')[0]).GetMethod("Set" + name.Split('.')[1]);
                setter.Invoke(null, [target, Value(attribute.Value, setter.GetParameters()[1].ParameterType, element)]);
            }
            else
            {
                var property = target.GetType().GetProperty(name);
                property.SetValue(target, Value(attribute.Value, property.PropertyType, element));
            }
        }
        foreach (var child in element.Elements())
        {
            if (child.Name.LocalName.Contains('.'))
            {
                var property = target.GetType().GetProperty(child.Name.LocalName.Split('.')[1]);
                foreach (var item in child.Elements())
                {
                    Add(target, property, Create(item));
                }
            }
            else if (target is IDictionary dictionary)
            {
                dictionary[(string)child.Attribute(X + "Key")] = Create(child);
            }
            else
            {
                Add(target, target.GetType().GetProperty(target.GetType().GetCustomAttribute<ContentPropertyAttribute>().Name), Create(child));
            }
        }
    }

    object Create(XElement element)
    {
        var type = Resolve(element.Name);
        if (!element.HasElements && element.Value.Trim() != "")
        {
            return Convert(element.Value.Trim(), type);
        }
        var created = Activator.CreateInstance(type);
        Fill(created, element);
        return created;
    }

    static void Add(object target, PropertyInfo property, object value)
    {
        if (property.CanWrite && property.PropertyType.IsInstanceOfType(value))
        {
            property.SetValue(target, value);
        }
        else
        {
            ((IList)property.GetValue(target)).Add(value);
        }
    }

    // A markup extension such as {i18n:Translate Round} or {StaticResource Key=Primary}, else the text converted.
    object Value(string text, Type type, XElement scope)
    {
        if (!text.StartsWith('{'))
        {
            return Convert(text, type);
        }
        var parts = text.Trim('{', '}').Split(' ', 2);
        var prefixed = parts[0].Split(':');
        var extension = (IMarkupExtension)Activator.CreateInstance(Resolve(
            (prefixed.Length > 1 ? scope.GetNamespaceOfPrefix(prefixed[0]) : scope.GetDefaultNamespace()) + prefixed[^1], "Extension"));
        // Arguments are split on every comma, with no quoting and no nested extensions, both of
        // which MAUI's markup parser handles.
        foreach (var argument in parts.Length > 1 ? parts[1].Split(',') : [])
        {
            var pair = argument.Split('=', 2);
            var property = pair.Length > 1 ? pair[0].Trim() : extension.GetType().GetCustomAttribute<ContentPropertyAttribute>().Name;
            extension.GetType().GetProperty(property).SetValue(extension, pair[^1].Trim());
        }
        // Each extension gets null for its service provider; MAUI passes one that offers the
        // target object and property.
        return extension.ProvideValue(null);
    }

    static object Convert(string text, Type type) =>
        type == typeof(string) || type == typeof(object) ? text
        : type.IsEnum ? Enum.Parse(type, text)
        : typeof(IConvertible).IsAssignableFrom(type) ? System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture)
        : type.GetProperty(text, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
            ?? type.GetMethod("Parse", [typeof(string)])?.Invoke(null, [text])
            ?? Activator.CreateInstance(type, text.Split(',').Select(number => (object)double.Parse(number, CultureInfo.InvariantCulture)).ToArray());

    // The maui xmlns names MAUI's own namespaces; "clr-namespace:NS;assembly=A" names NS in A, or in the app's assembly without one.
    Type Resolve(XName name, string suffix = "")
    {
        var clr = name.NamespaceName.Split(';');
        string[] patterns = name.NamespaceName == "http://schemas.microsoft.com/dotnet/2021/maui" ? MauiTypes
            : [clr[0].Replace("clr-namespace:", "") + ".{0}, " + (clr.Length > 1 ? clr[1].Replace("assembly=", "") : assembly.FullName)];
        return patterns.SelectMany(pattern => new[] { name.LocalName + suffix, name.LocalName }.Select(typeName => Type.GetType(string.Format(pattern, typeName))))
            .FirstOrDefault(type => type != null) ?? throw new InvalidOperationException($"Type {name.LocalName} not found in xmlns {name.NamespaceName}");
    }
}
