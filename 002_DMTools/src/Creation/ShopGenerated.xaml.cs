using Plugin.FilePicker;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopGenerated : ContentPage
    {
        public ShopGenerated()
        {
            InitializeComponent();
            var _listItemTemplate = new DataTemplate(() =>
            {
                var label = new Label
                {
                    FontSize = 20,
                };
                label.SetBinding(Label.TextProperty, "info");
                label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                var Frame = new Frame
                {
                    CornerRadius = 10,
                    Margin = new Thickness(2),
                    Padding = new Thickness(2),
                    Content = label,
                };
                Frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

                return new ViewCell
                {
                    View = Frame,
                };
            });
            shopView.ItemTemplate = _listItemTemplate;
        }
    }
}
