// Stand-in for Xamarin.Forms (not served here): elements, layouts and controls, with the members DM Tools calls.
// Events fire on changes made from code, as in Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    /// <summary>The property that XAML content (child elements without a property element) goes to.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public string Name { get; }

        public ContentPropertyAttribute(string name) => Name = name;
    }

    public abstract class Element : BindableObject
    {
        Element parent;

        public Element Parent
        {
            get => parent;
            set
            {
                // The inherited context is only read when asked for. The child's bindings are not
                // applied on parenting but when an ancestor's BindingContext is next set, whereas
                // Forms applies the inherited context as soon as the parent is set.
                parent = value;
                InheritFrom = value;
            }
        }

        internal readonly Dictionary<string, object> Attached = new Dictionary<string, object>();

        internal T GetAttached<T>(string name, T fallback) => Attached.TryGetValue(name, out var v) ? (T)v : fallback;
    }

    /// <summary>A list of children that become the owner's logical children.</summary>
    public class ElementCollection<T> : Collection<T> where T : Element
    {
        /// <summary>
        /// Removing, replacing or clearing children leaves their Parent as it was here, while Forms
        /// sets a removed child's Parent to null.
        /// </summary>
        readonly Element owner;

        internal ElementCollection(Element owner) => this.owner = owner;

        protected override void InsertItem(int index, T item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            item.Parent = owner;
            base.SetItem(index, item);
        }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty BackgroundColorProperty = new BindableProperty(nameof(BackgroundColor));

        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public Color BackgroundColor { get; set; }
        public double HeightRequest { get; set; } = -1;
        public double WidthRequest { get; set; } = -1;
        public double Rotation { get; set; }
        public double ScaleX { get; set; } = 1;

        /// <summary>No animation on the text screen: the end value is set at once.</summary>
        public Task<bool> RotateTo(double rotation, uint length = 250, Easing easing = null)
        {
            Rotation = rotation;
            return Task.FromResult(true);
        }

        public Task<bool> ScaleXTo(double scale, uint length = 250, Easing easing = null)
        {
            ScaleX = scale;
            return Task.FromResult(true);
        }
    }

    public class View : VisualElement
    {
        public Thickness Margin { get; set; }
        public LayoutOptions HorizontalOptions { get; set; }
        public LayoutOptions VerticalOptions { get; set; }
    }

    [ContentProperty(nameof(Children))]
    public abstract class Layout<T> : View where T : View
    {
        protected Layout() => Children = new ElementCollection<T>(this);

        public IList<T> Children { get; private protected set; }
        public Thickness Padding { get; set; }

        internal override IEnumerable<BindableObject> LogicalChildren() => Children;
    }

    public class StackLayout : Layout<View>
    {
        public StackOrientation Orientation { get; set; }
    }

    public class FlexLayout : Layout<View>
    {
        public FlexWrap Wrap { get; set; }
        public FlexJustify JustifyContent { get; set; }
        public FlexAlignItems AlignItems { get; set; }

        public static void SetGrow(BindableObject view, float value) => ((Element)view).Attached["Grow"] = value;
        public static void SetAlignSelf(BindableObject view, FlexAlignSelf value) => ((Element)view).Attached["AlignSelf"] = value;
        public static void SetBasis(BindableObject view, FlexBasis value) => ((Element)view).Attached["Basis"] = value;
    }

    public class Grid : Layout<View>
    {
        public Grid() => base.Children = new GridList(this);

        public new GridList Children => (GridList)base.Children;
        public IList<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public IList<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        public static void SetRow(BindableObject view, int value) => ((Element)view).Attached["Row"] = value;
        public static void SetColumn(BindableObject view, int value) => ((Element)view).Attached["Column"] = value;
    }

    public sealed class GridList : ElementCollection<View>
    {
        internal GridList(Element owner) : base(owner)
        {
        }

        public void Add(View view, int left, int top)
        {
            Grid.SetColumn(view, left);
            Grid.SetRow(view, top);
            Add(view);
        }
    }

    public class AbsoluteLayout : Layout<View>
    {
        public static void SetLayoutBounds(BindableObject view, Rectangle bounds) => ((Element)view).Attached["LayoutBounds"] = bounds;
    }

    [ContentProperty(nameof(Content))]
    public class ScrollView : View
    {
        View content;

        public ScrollOrientation Orientation { get; set; }

        public View Content
        {
            get => content;
            set { content = value; if (value != null) value.Parent = this; }
        }

        internal override IEnumerable<BindableObject> LogicalChildren() => content == null ? new BindableObject[0] : new[] { content };
    }

    [ContentProperty(nameof(Content))]
    public class Frame : View
    {
        View content;

        public float CornerRadius { get; set; } = -1;
        public bool HasShadow { get; set; } = true;
        public Color BorderColor { get; set; }
        public Thickness Padding { get; set; } = new Thickness(20);

        public View Content
        {
            get => content;
            set { content = value; if (value != null) value.Parent = this; }
        }

        internal override IEnumerable<BindableObject> LogicalChildren() => content == null ? new BindableObject[0] : new[] { content };
    }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = new BindableProperty(nameof(Text));
        public static readonly BindableProperty TextColorProperty = new BindableProperty(nameof(TextColor));

        public string Text { get; set; }
        public Color TextColor { get; set; }
        public double FontSize { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }
        public LineBreakMode LineBreakMode { get; set; }
        public Thickness Padding { get; set; }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextColorProperty = new BindableProperty(nameof(TextColor));

        public string Text { get; set; }
        public Color TextColor { get; set; }
        public double FontSize { get; set; }
        public int CornerRadius { get; set; } = -1;
        public object CommandParameter { get; set; }
        public Thickness Padding { get; set; }

        public event EventHandler Clicked;

        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class ImageButton : View
    {
        public ImageSource Source { get; set; }
        public int CornerRadius { get; set; } = -1;
        public Thickness Padding { get; set; }
        public object CommandParameter { get; set; }

        public event EventHandler Clicked;

        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
        public Aspect Aspect { get; set; }
    }

    public class ActivityIndicator : View
    {
        public bool IsRunning { get; set; }
    }

    /// <summary>Entry, Editor and SearchBar: text that raises TextChanged whenever it changes.</summary>
    public abstract class InputView : View
    {
        string text;

        public string Text
        {
            get => text;
            set
            {
                if (text == value)
                    return;
                var old = text;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs(old, value));
            }
        }

        public string Placeholder { get; set; }
        public Color TextColor { get; set; }
        public Color PlaceholderColor { get; set; }
        public double FontSize { get; set; }
        public Keyboard Keyboard { get; set; } = Keyboard.Default;

        public event EventHandler<TextChangedEventArgs> TextChanged;
    }

    public class Entry : InputView
    {
        public static readonly BindableProperty TextColorProperty = new BindableProperty(nameof(TextColor));
        public static readonly BindableProperty PlaceholderColorProperty = new BindableProperty(nameof(PlaceholderColor));
    }

    public class Editor : InputView
    {
    }

    public class SearchBar : InputView
    {
        public static readonly BindableProperty TextColorProperty = new BindableProperty(nameof(TextColor));
        public static readonly BindableProperty PlaceholderColorProperty = new BindableProperty(nameof(PlaceholderColor));
    }

    public class Picker : View
    {
        public static readonly BindableProperty TextColorProperty = new BindableProperty(nameof(TextColor));

        int selectedIndex = -1;
        IList itemsSource;

        public Picker()
        {
            var items = new ObservableCollection<string>();
            items.CollectionChanged += (s, e) => Select(selectedIndex);
            Items = items;
        }

        public string Title { get; set; }
        public Color TextColor { get; set; }
        public double FontSize { get; set; }
        public IList<string> Items { get; }
        public BindingBase ItemDisplayBinding { get; set; }

        public IList ItemsSource
        {
            get => itemsSource;
            // The display texts are worked out once, when this is set. An ItemDisplayBinding set
            // afterwards, or later changes to an observable list, don't reach Items, unlike Forms.
            set
            {
                itemsSource = value;
                Items.Clear();
                foreach (var item in value ?? new object[0])
                    Items.Add(((ItemDisplayBinding as Binding)?.Resolve(item) ?? item)?.ToString());
            }
        }

        public int SelectedIndex
        {
            get => selectedIndex;
            set => Select(value);
        }

        public object SelectedItem
        {
            get => selectedIndex < 0 || selectedIndex >= Items.Count ? null
                : itemsSource != null ? itemsSource[selectedIndex] : Items[selectedIndex];
            set => Select(itemsSource != null ? itemsSource.IndexOf(value) : Items.IndexOf(value as string));
        }

        public event EventHandler SelectedIndexChanged;

        void Select(int index)
        {
            index = Math.Max(-1, Math.Min(index, Items.Count - 1));
            if (index == selectedIndex)
                return;
            selectedIndex = index;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Switch : View
    {
        bool isToggled;

        public bool IsToggled
        {
            get => isToggled;
            set
            {
                if (isToggled == value)
                    return;
                isToggled = value;
                Toggled?.Invoke(this, new ToggledEventArgs(value));
            }
        }

        public event EventHandler<ToggledEventArgs> Toggled;
    }
}
