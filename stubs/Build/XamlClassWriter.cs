// The XAML build step of the Xamarin.Forms stand-in (Xamarin's own build is not served here): for each .xaml
// it writes the partial class with the x:Name fields and an InitializeComponent() that loads the embedded XAML.
// Compiled by MSBuild's RoslynCodeTaskFactory (see Xamarin.Forms.targets); not part of the stubs library.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

public class XamlClassWriter : Task
{
    static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

    [Required]
    public ITaskItem[] XamlFiles { get; set; }

    [Required]
    public string OutputDirectory { get; set; }

    [Output]
    public ITaskItem[] Generated { get; set; }

    public override bool Execute()
    {
        var generated = new List<ITaskItem>();
        Directory.CreateDirectory(OutputDirectory);
        foreach (var xaml in XamlFiles)
        {
            var root = XDocument.Load(xaml.ItemSpec).Root;
            var cls = (string)root.Attribute(X + "Class");
            if (cls == null)
                continue;
            var dot = cls.LastIndexOf('.');
            var code = new StringBuilder();
            code.AppendLine("// Written by the XAML build step from " + xaml.GetMetadata("Identity").Replace('\\', '/'));
            code.AppendLine("namespace " + cls.Substring(0, dot) + " {");
            code.AppendLine("    partial class " + cls.Substring(dot + 1) + " {");
            // Unlike the generated code of Xamarin's own XAML build, which sets each of these
            // fields with FindByName after LoadFromXaml, this writes no assignment for them.
            foreach (var named in new[] { root }.Where(r => r.Attribute(X + "Name") != null).Concat(Named(root)))
                code.AppendLine("        " + ((string)named.Attribute(X + "FieldModifier") ?? "private").ToLowerInvariant() + " "
                    + TypeName(named) + " " + (string)named.Attribute(X + "Name") + ";");
            code.AppendLine("        private void InitializeComponent() {");
            code.AppendLine("            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(" + cls.Substring(dot + 1) + "));");
            code.AppendLine("        }");
            code.AppendLine("    }");
            code.AppendLine("}");
            var path = Path.Combine(OutputDirectory, cls + ".xaml.g.cs");
            if (!File.Exists(path) || File.ReadAllText(path) != code.ToString())
                File.WriteAllText(path, code.ToString());
            generated.Add(new TaskItem(path));
        }
        Generated = generated.ToArray();
        return true;
    }

    /// <summary>Named elements outside data templates (those inside are made per row, not fields).</summary>
    static IEnumerable<XElement> Named(XElement element)
    {
        foreach (var child in element.Elements().Where(e => e.Name.LocalName != "DataTemplate"))
        {
            if (child.Attribute(X + "Name") != null)
                yield return child;
            foreach (var named in Named(child))
                yield return named;
        }
    }

    static string TypeName(XElement element)
    {
        var ns = element.Name.NamespaceName;
        return "global::" + (ns.StartsWith("clr-namespace:") ? ns.Substring("clr-namespace:".Length).Split(';')[0] : "Xamarin.Forms")
            + "." + element.Name.LocalName;
    }
}
