/*
 * Shows an information page with a button that opens a fixed online document in the system's
 * preferred browser.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Info : ContentPage
    {
        public Info()
        {
            InitializeComponent();
        }

        async private void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                System.Uri uri = new System.Uri("https://media.wizards.com/2016/downloads/DND/SRD-OGL_V5.1.pdf");
                // Awaited inside the try so a launch failure is swallowed rather than escaping
                // this async void handler.
                await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            { }
        }
    }
}
