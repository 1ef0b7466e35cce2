// Stand-in for Xamarin.Forms (not served here): the value types, enums and event arguments DM Tools uses.
using System;
using System.Globalization;
using System.Linq;

namespace Xamarin.Forms
{
    /// <summary>
    /// Holds only a name, where a Forms Color holds red, green, blue and alpha values.
    /// </summary>
    public struct Color
    {
        public string Name { get; }

        Color(string name) => Name = name;

        public override string ToString() => Name ?? "Default";

        public static readonly Color Default = default;
        public static readonly Color Accent = new Color("Accent");
        public static readonly Color Black = new Color("Black");
        public static readonly Color White = new Color("White");
        public static readonly Color WhiteSmoke = new Color("WhiteSmoke");
        public static readonly Color FloralWhite = new Color("FloralWhite");
        public static readonly Color DarkGoldenrod = new Color("DarkGoldenrod");
        public static readonly Color DarkGray = new Color("DarkGray");
        public static readonly Color Gray = new Color("Gray");
        public static readonly Color Red = new Color("Red");
        public static readonly Color Green = new Color("Green");
        public static readonly Color Transparent = new Color("Transparent");

        /// <summary>Any other named colour in the XAML keeps its name.</summary>
        internal static Color Parse(string name) => new Color(name);
    }

    public struct Thickness
    {
        public double Left, Top, Right, Bottom;

        public Thickness(double uniform) : this(uniform, uniform, uniform, uniform) { }

        public Thickness(double horizontal, double vertical) : this(horizontal, vertical, horizontal, vertical) { }

        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        internal static Thickness Parse(string text)
        {
            var v = text.Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return v.Length == 1 ? new Thickness(v[0]) : v.Length == 2 ? new Thickness(v[0], v[1]) : new Thickness(v[0], v[1], v[2], v[3]);
        }
    }

    public struct Rectangle
    {
        public double X, Y, Width, Height;

        public Rectangle(double x, double y, double width, double height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        internal static Rectangle Parse(string text)
        {
            var v = text.Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return new Rectangle(v[0], v[1], v[2], v[3]);
        }
    }

    /// <summary>
    /// Holds only a name, where LayoutOptions in Forms holds an alignment and an Expands flag.
    /// </summary>
    public struct LayoutOptions
    {
        public string Name { get; }

        LayoutOptions(string name) => Name = name;

        public static readonly LayoutOptions Start = new LayoutOptions("Start");
        public static readonly LayoutOptions Center = new LayoutOptions("Center");
        public static readonly LayoutOptions End = new LayoutOptions("End");
        public static readonly LayoutOptions Fill = new LayoutOptions("Fill");
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions("StartAndExpand");
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions("CenterAndExpand");
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions("EndAndExpand");
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions("FillAndExpand");
    }

    public struct FlexBasis
    {
        public float Length { get; }
        public bool IsRelative { get; }

        public FlexBasis(float length, bool isRelative = false)
        {
            Length = length; IsRelative = isRelative;
        }

        internal static FlexBasis Parse(string text) => text.EndsWith("%")
            ? new FlexBasis(float.Parse(text.TrimEnd('%'), CultureInfo.InvariantCulture) / 100, true)
            : new FlexBasis(float.Parse(text, CultureInfo.InvariantCulture));
    }

    public struct GridLength
    {
        public double Value { get; }

        public GridLength(double value) => Value = value;

        public static implicit operator GridLength(double value) => new GridLength(value);

        /// <summary>
        /// The unit is dropped: "2*" gives 2, "120" gives 120, and "*" and "Auto" both give 0.
        /// Star, absolute and automatic sizes therefore can't be told apart, as they can through
        /// GridUnitType in Forms.
        /// </summary>
        internal static GridLength Parse(string text) =>
            new GridLength(text == "*" || text == "Auto" ? 0 : double.Parse(text.TrimEnd('*'), CultureInfo.InvariantCulture));
    }

    public sealed class RowDefinition
    {
        public GridLength Height { get; set; }
    }

    public sealed class ColumnDefinition
    {
        public GridLength Width { get; set; }
    }

    public class Keyboard
    {
        public static Keyboard Default { get; } = new Keyboard();
        public static Keyboard Numeric { get; } = new Keyboard();
        public static Keyboard Text { get; } = new Keyboard();
    }

    /// <summary>An image by its file name; the images are not in the repo, so the screen shows the name.</summary>
    public class ImageSource
    {
        public string File { get; private set; }

        public static ImageSource FromFile(string file) => new ImageSource { File = file };

        public static implicit operator ImageSource(string file) => FromFile(file);

        public override string ToString() => File;
    }

    public enum TextAlignment { Start, Center, End }
    public enum FontAttributes { None, Bold, Italic }
    public enum LineBreakMode { NoWrap, WordWrap, CharacterWrap, HeadTruncation, TailTruncation, MiddleTruncation }
    public enum StackOrientation { Vertical, Horizontal }
    public enum ScrollOrientation { Vertical, Horizontal, Both, Neither }
    public enum FlexWrap { NoWrap, Wrap, Reverse }
    public enum FlexJustify { Start = 1, Center, End, SpaceBetween, SpaceAround, SpaceEvenly }
    public enum FlexAlignItems { Stretch, Center, Start, End }
    public enum FlexAlignSelf { Auto, Stretch, Center, Start, End }
    public enum Aspect { AspectFit, AspectFill, Fill }
    public enum TableIntent { Menu, Settings, Form, Data }

    public class Easing
    {
        public static readonly Easing CubicOut = new Easing();
    }

    public class TextChangedEventArgs : EventArgs
    {
        public string OldTextValue { get; }
        public string NewTextValue { get; }

        public TextChangedEventArgs(string oldTextValue, string newTextValue)
        {
            OldTextValue = oldTextValue; NewTextValue = newTextValue;
        }
    }

    public class ToggledEventArgs : EventArgs
    {
        public bool Value { get; }

        public ToggledEventArgs(bool value) => Value = value;
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }

        public ItemTappedEventArgs(object group, object item, int itemIndex)
        {
            Group = group; Item = item; ItemIndex = itemIndex;
        }
    }
}
