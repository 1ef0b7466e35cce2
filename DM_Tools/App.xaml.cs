using Xamarin.Forms;

namespace DM_Tools
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // Wrapping the first page in a NavigationPage gives the app a navigation bar and a
            // page stack; only the bar's colour is set here.
            MainPage = new NavigationPage(new MainPage())
            {
                BarBackgroundColor = Color.DarkGoldenrod
            };
        }

        protected override void OnStart()
        {
            // handle when your app starts
        }
        protected override void OnSleep()
        {
            // handle when your app sleeps
        }
        protected override void OnResume()
        {
            // handle when your app resumes
        }
    }
}
