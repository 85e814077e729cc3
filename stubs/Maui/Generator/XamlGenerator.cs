// Stand-in for MAUI's XAML source generator, which can't be had here: gives each x:Class its InitializeComponent,
// which has the XAML loader build the tree from the embedded .xaml, and a field for each x:Name.
using System.Linq;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace Microsoft.Maui.Controls.SourceGen;

[Generator]
public class XamlGenerator : IIncrementalGenerator
{
    static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

    public void Initialize(IncrementalGeneratorInitializationContext context) =>
        context.RegisterSourceOutput(context.AdditionalTextsProvider.Where(file => file.Path.EndsWith(".xaml")), (output, file) =>
        {
            var root = XElement.Parse(file.GetText().ToString());
            var xClass = (string)root.Attribute(X + "Class");
            if (xClass == null)
            {
                return;
            }
            var dot = xClass.LastIndexOf('.');
            var fields = root.Descendants().Where(element => element.Attribute(X + "Name") != null)
                .Select(element => $"    {TypeOf(element)} {element.Attribute(X + "Name").Value};\n");
            output.AddSource(xClass + ".xaml.g.cs", $@"#pragma warning disable 649
namespace {xClass.Substring(0, dot)};

partial class {xClass.Substring(dot + 1)}
{{
{string.Concat(fields)}
    void InitializeComponent() => global::Microsoft.Maui.Controls.Xaml.Extensions.LoadFromXaml(this, typeof({xClass.Substring(dot + 1)}));
}}
");
        });

    static string TypeOf(XElement element) => element.Name.NamespaceName.StartsWith("clr-namespace:")
        ? "global::" + element.Name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] + "." + element.Name.LocalName
        : "global::Microsoft.Maui.Controls." + element.Name.LocalName;
}
