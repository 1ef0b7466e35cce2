/*
 * A menu page whose XAML-wired handlers each push one generator page onto the navigation stack,
 * while the back button resets the app to the main page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DM_Tools.Game_Master_Tools;
using AdMob;

namespace DM_Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreationToolsHome : ContentPage
    {
        //Constructor
        public CreationToolsHome()
        {
            InitializeComponent();
        }
        protected override bool OnBackButtonPressed()
        {
            // A new navigation root replaces this page's whole stack, so back opens a fresh main
            // menu instead of popping.
            Application.Current.MainPage = new NavigationPage(new MainPage());
            return base.OnBackButtonPressed();
        }
        //Event handlers
        async void NPCselected(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NPCcreatorSelection());
        }
        async void Townselected(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TownSelection());
        }
        async void ShopSelected(object sender, EventArgs e)
        {
            // The shop generator receives a new empty Campaign and ListView, so it is not tied to
            // any existing campaign.
            await Navigation.PushAsync(new Creation.ShopGenerator(new Campaign(), false, new ListView()));
        }
        async void Button_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new MonsterGenerator.MonsterGeneratorOptions());
        }
    }
}
