/*
 * Lists shop items and opens a modal detail page for a chosen one. The list is filled from
 * Item.get_items_list() at construction; a button click takes the title from CommandParameter,
 * looks it up with Item.get_item and pushes ViewItem.
 */
using DM_Tools.Data;
using Plugin.FilePicker;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewShop : ContentPage
    {
        /// <summary>
        /// Built once for the type; each cell it makes comes from CreateInfoCell.
        /// </summary>
        public static DataTemplate InfoTemplate { get; } = new DataTemplate(CreateInfoCell);

        public ViewShop()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates items_list from the XAML.
            update_list();
        }

        void update_list()
        {
            items_list.ItemsSource = Item.get_items_list();
        }

        async public void ButtonClicked(Object obj, EventArgs e)
        {
            Button button = (Button)obj;
            // The title is the lookup key; a button with no CommandParameter throws here.
            string title = button.CommandParameter.ToString();
            Item item = Item.get_item(title);
            await Navigation.PushModalAsync(new ViewItem(item));
        }

        static object CreateInfoCell()
        {
            Label label = new Label
            {
                Margin = new Thickness(7, 0, 7, 0),
                FontSize = 18
            };
            label.SetBinding(Label.TextProperty, "info");
            // Dark text on the light theme and light text on the dark one, contrasting with the
            // frame background.
            label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

            Frame frame = new Frame
            {
                CornerRadius = 10f,
                Margin = new Thickness(2),
                Padding = new Thickness(2),
                Content = label
            };
            frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

            return new ViewCell { View = frame };
        }
    }
}
