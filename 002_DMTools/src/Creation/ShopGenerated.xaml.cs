using Plugin.FilePicker;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopGenerated : ContentPage
    {
    }
}
