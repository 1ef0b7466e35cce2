/*
 * Builds two list-cell templates that show one bound text property in a large label inside a
 * rounded, theme-colored frame; they differ only in the bound property and the label's side
 * margins.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DM_Tools.Game_Master
{
    public partial class CampaignPage : Xamarin.Forms.TabbedPage
    {
        private static DataTemplate CreateNameCellTemplate()
        {
            // The lambda runs for each cell the template creates, so every cell gets its own label
            // and frame instead of sharing one view.
            return new DataTemplate(() =>
            {
                var label = new Label { FontSize = 22 };
                // The binding path is case-sensitive, and an item without this property leaves the
                // label empty.
                label.SetBinding(Label.TextProperty, "name");
                // The first color applies in the light theme and the second in the dark theme.
                label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                var frame = new Frame
                {
                    CornerRadius = 10,
                    Margin = new Thickness(2),
                    Padding = new Thickness(2),
                    Content = label
                };
                frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

                return new ViewCell { View = frame };
            });
        }

        private static DataTemplate CreateTitleCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // Unlike the name cell, a 7-unit left and right margin keeps the text away from
                // the frame's rounded edges.
                var label = new Label
                {
                    Margin = new Thickness(7, 0, 7, 0),
                    FontSize = 22
                };
                label.SetBinding(Label.TextProperty, "Title");
                label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                var frame = new Frame
                {
                    CornerRadius = 10,
                    Margin = new Thickness(2),
                    Padding = new Thickness(2),
                    Content = label
                };
                frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

                return new ViewCell { View = frame };
            });
        }
    }
}
