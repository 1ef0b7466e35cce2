// Stand-in for Xamarin.Forms (not served here): bindable objects, bindings and theme values,
// holding only what DM Tools calls. Bindings are resolved once on the row's item, as Forms does without change notification.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Xamarin.Forms
{
    /// <summary>Names a property of a bindable object; values go through the CLR property of that name.</summary>
    public sealed class BindableProperty
    {
        public string PropertyName { get; }

        internal BindableProperty(string propertyName) => PropertyName = propertyName;
    }

    public abstract class BindingBase
    {
    }

    public sealed class Binding : BindingBase
    {
        public string Path { get; }

        public Binding(string path) => Path = path;

        /// <summary>Follows a dotted path ("owner.name", or "." for the item itself) through properties and fields.</summary>
        internal object Resolve(object source)
        {
            if (Path == null || Path == ".")
                return source;
            foreach (var part in Path.Split('.'))
            {
                if (source == null)
                    return null;
                var type = source.GetType();
                var property = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                    source = property.GetValue(source);
                else
                    source = type.GetField(part, BindingFlags.Public | BindingFlags.Instance)?.GetValue(source);
            }
            return source;
        }
    }

    public abstract class BindableObject
    {
        object bindingContext;
        bool hasOwnContext;
        readonly List<(string property, Binding binding)> bindings = new List<(string, Binding)>();

        internal BindableObject InheritFrom { get; set; }

        public object BindingContext
        {
            get => hasOwnContext ? bindingContext : InheritFrom?.BindingContext;
            set
            {
                bindingContext = value;
                hasOwnContext = true;
                ApplyBindings();
            }
        }

        public void SetValue(BindableProperty property, object value) => SetProperty(property.PropertyName, value);

        public object GetValue(BindableProperty property) =>
            GetType().GetProperty(property.PropertyName).GetValue(this);

        public void SetBinding(BindableProperty property, string path) => SetBinding(property.PropertyName, new Binding(path));

        internal void SetBinding(string property, Binding binding)
        {
            bindings.Add((property, binding));
            if (BindingContext != null)
                ApplyBindings();
        }

        internal void SetProperty(string name, object value)
        {
            var property = GetType().GetProperty(name);
            property.SetValue(this, Xaml.ValueConverter.Convert(value, property.PropertyType));
        }

        /// <summary>Sets each bound property from the binding context, then does the same below.</summary>
        internal void ApplyBindings()
        {
            foreach (var (property, binding) in bindings)
            {
                if (property == nameof(BindingContext))
                {
                    bindingContext = binding.Resolve(InheritFrom?.BindingContext);
                    hasOwnContext = true;
                }
                else if (BindingContext != null)
                    SetProperty(property, binding.Resolve(BindingContext));
            }
            foreach (var child in LogicalChildren())
            {
                child.InheritFrom = this;
                child.ApplyBindings();
            }
        }

        internal virtual IEnumerable<BindableObject> LogicalChildren()
        {
            yield break;
        }
    }

    public static class BindableObjectExtensions
    {
        /// <summary>The phone here is in light mode: the light value is used.</summary>
        public static void SetAppThemeColor(this BindableObject self, BindableProperty property, Color light, Color dark) =>
            self.SetValue(property, light);
    }
}
