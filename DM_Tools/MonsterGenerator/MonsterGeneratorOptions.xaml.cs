/*
 * Menu page that pushes one of three monster tools onto the navigation stack; when built with a
 * campaign, the random and controlled encounter pages receive that campaign and list view,
 * otherwise they open without them.
 */
using DM_Tools.Game_Master_Tools;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.MonsterGenerator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonsterGeneratorOptions : ContentPage
    {
        /// <summary>
        /// Both fields stay null under the parameterless constructor; the handlers test only camp
        /// to choose which page constructor to call.
        /// </summary>
        Campaign camp;
        ListView encounters;
        public MonsterGeneratorOptions()
        {
            InitializeComponent ();
        }

        public MonsterGeneratorOptions(Campaign campIN, ListView encountersIN)
        {
            InitializeComponent();
            camp = campIN;
            encounters = encountersIN;
        }

        private async void RandomMonster_Clicked(object sender, EventArgs e)
        {
            if (camp == null)
                await Navigation.PushAsync(new RandomEncounterGenerator());
            else
                await Navigation.PushAsync(new RandomEncounterGenerator(camp, encounters));

        }

        private async void ControlledMonster_Clicked(object sender, EventArgs e)
        {
            if(camp == null)
                await Navigation.PushAsync(new EcounterCreator());
            else
                await Navigation.PushAsync(new EcounterCreator(camp, encounters));
        }
        private async void addCustomMonster_Clicked(object sender, EventArgs e)
        {
            // This page is opened without the campaign in either case.
            await Navigation.PushAsync(new customMonster());
        }

    }
}
