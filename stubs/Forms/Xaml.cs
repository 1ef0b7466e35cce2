// Stand-in for Xamarin.Forms.Xaml (not served here): loads a page's embedded XAML at run time, as
// InitializeComponent asks (the build step in stubs/Build writes the x:Name fields and that call).
// Named fields are set as their element is made; event handlers are attached after the element's
// properties and children, so that no handler runs while the page is still being loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    /// <summary>
    /// Reads a page's markup from the .xaml resources of the page's assembly, cached under their
    /// x:Class, and builds the object tree by reflection. Create makes each element's type, and
    /// Apply sets its attributes, property elements and content children, adding to a list property
    /// when that property has no public setter. Attribute text passes through Markup, which handles
    /// {Binding} and {AppThemeBinding}, and then ValueConverter, which tries enum, primitive,
    /// static member, Parse and implicit conversion in that order.
    /// </summary>
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, AllowMultiple = true)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// This stub ignores the option, whereas Xamarin.Forms keeps it in the attribute's
        /// XamlCompilationOptions property.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        public XamlFilePathAttribute(string filePath = "")
        {
        }
    }

    public static class Extensions
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly Dictionary<string, XElement> byClass = new Dictionary<string, XElement>();

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            Apply(view, Find(callingType), view);
            return view;
        }

        static XElement Find(Type type)
        {
            lock (byClass)
            {
                if (!byClass.ContainsKey(type.FullName))
                {
                    foreach (var name in type.Assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml")))
                    {
                        using (var stream = type.Assembly.GetManifestResourceStream(name))
                        {
                            var root = XDocument.Load(stream).Root;
                            var cls = (string)root.Attribute(X + "Class");
                            if (cls != null)
                                byClass[cls] = root;
                        }
                    }
                }
                return byClass[type.FullName];
            }
        }

        static void Apply(object target, XElement element, object page)
        {
            var name = (string)element.Attribute(X + "Name");
            if (name != null)
                page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.SetValue(page, target);

            var events = new List<(EventInfo, string)>();
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None))
            {
                var member = attribute.Name.LocalName;
                if (member.Contains('.'))
                    SetAttached(target, member, attribute.Value);
                else if (target.GetType().GetEvent(member) is EventInfo ev)
                    events.Add((ev, attribute.Value));
                else
                    SetMember(target, member, attribute.Value);
            }

            foreach (var child in element.Elements())
            {
                var local = child.Name.LocalName;
                if (local.Contains('.'))
                {
                    var member = local.Substring(local.IndexOf('.') + 1);
                    var property = Property(target.GetType(), member);
                    var values = child.Elements().Select(e => Create(e, page)).ToList();
                    if (property == null)
                        SetAttached(target, local, values.Single());
                    else if (property.GetValue(target) is IList list && !(property.GetValue(target) is string) && property.SetMethod?.IsPublic != true)
                        values.ForEach(v => list.Add(v));
                    else
                        property.SetValue(target, values.Single());
                }
                else
                {
                    var content = target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true).Name;
                    var property = Property(target.GetType(), content);
                    var value = Create(child, page);
                    if (property.GetValue(target) is IList list && property.SetMethod?.IsPublic != true)
                        list.Add(value);
                    else
                        property.SetValue(target, value);
                }
            }

            foreach (var (ev, handler) in events)
            {
                var method = page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, page, method));
            }
        }

        static object Create(XElement element, object page)
        {
            if (element.Name == X + "String")
                return element.Value;
            if (element.Name.LocalName == nameof(DataTemplate))
            {
                var content = element.Elements().Single();
                return new DataTemplate(() => Create(content, page));
            }
            var value = Activator.CreateInstance(ResolveType(element.Name));
            Apply(value, element, page);
            return value;
        }

        static Type ResolveType(XName name)
        {
            var ns = name.NamespaceName;
            var typeName = ns.StartsWith("clr-namespace:")
                ? ns.Substring("clr-namespace:".Length).Split(';')[0] + "." + name.LocalName
                : typeof(View).Namespace + "." + name.LocalName;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException("XAML: no type " + typeName);
        }

        /// <summary>Owner.Member="value" (attached properties such as Grid.Row) calls Owner.SetMember(target, value).</summary>
        static void SetAttached(object target, string member, object value)
        {
            var parts = member.Split('.');
            var owner = ResolveType(XName.Get(parts[0]));
            var setter = owner.GetMethod("Set" + parts[1], BindingFlags.Public | BindingFlags.Static);
            var parameter = setter.GetParameters()[1].ParameterType;
            setter.Invoke(null, new[] { target, value is string text ? Markup(text, parameter, target, null) : value });
        }

        static void SetMember(object target, string member, string text)
        {
            var property = Property(target.GetType(), member)
                ?? throw new InvalidOperationException("XAML: " + target.GetType().Name + " has no " + member);
            var value = Markup(text, property.PropertyType, target, member);
            if (value != Unset)
                property.SetValue(target, value);
        }

        /// <summary>The most derived public property of that name (Grid.Children hides Layout's).</summary>
        static PropertyInfo Property(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
                if (type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is PropertyInfo property)
                    return property;
            return null;
        }

        static readonly object Unset = new object();

        /// <summary>Markup extensions ({AppThemeBinding}, {Binding}) and plain values converted to the member's type.</summary>
        static object Markup(string text, Type type, object target, string member)
        {
            if (text.StartsWith("{AppThemeBinding"))
            {
                // This stub always takes the Light value, whereas Xamarin.Forms picks the value
                // for the app's current theme and updates it when the theme changes.
                var light = text.Substring(1, text.Length - 2).Substring("AppThemeBinding".Length).Split(',')
                    .Select(p => p.Split('=')).First(p => p[0].Trim() == "Light")[1].Trim();
                return ValueConverter.Convert(light, type);
            }
            if (text.StartsWith("{Binding"))
            {
                // All of the text after "Binding" becomes the path, so named arguments such as
                // Path=, Mode= or Converter= are not parsed as they are in Xamarin.Forms.
                var binding = new Binding(text.Substring(1, text.Length - 2).Substring("Binding".Length).Trim());
                if (typeof(BindingBase).IsAssignableFrom(type))
                    return binding;
                ((BindableObject)target).SetBinding(member, binding);
                return Unset;
            }
            return ValueConverter.Convert(text, type);
        }
    }

    /// <summary>Turns XAML text and bound values into the type of the property they are set on.</summary>
    public static class ValueConverter
    {
        public static object Convert(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value.ToString();
            if (!(value is string text))
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type.IsPrimitive)
                return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            const BindingFlags statics = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            if (type.GetField(text, statics) is FieldInfo field && field.FieldType == type)
                return field.GetValue(null);
            if (type.GetProperty(text, statics) is PropertyInfo property && property.PropertyType == type)
                return property.GetValue(null);
            if (type.GetMethod("Parse", statics, null, new[] { typeof(string) }, null) is MethodInfo parse)
                return parse.Invoke(null, new object[] { text });
            if (type.GetMethod("op_Implicit", new[] { typeof(string) }) is MethodInfo implicitFromString)
                return implicitFromString.Invoke(null, new object[] { text });
            throw new InvalidOperationException("XAML: cannot make a " + type.Name + " of \"" + text + "\"");
        }
    }
}
