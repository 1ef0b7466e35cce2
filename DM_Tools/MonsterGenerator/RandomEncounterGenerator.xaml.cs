/*
 * Builds a random encounter from four pickers: environment, difficulty, party size and party
 * level. Each picker's change handler shows the create button once all four have a selection.
 * Clicking it opens an EncounterPage with the chosen values. Built with a campaign and list view,
 * the page also shows a name field and passes the campaign, list and name on.
 */
using DM_Tools.Game_Master_Tools;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.MonsterGenerator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RandomEncounterGenerator : ContentPage
    {
        /// <summary>
        /// Set only by the second constructor; a null value makes CreateEncounter_Clicked take the
        /// branch without a campaign.
        /// </summary>
        private Campaign camp;
        /// <summary>
        /// Not used on this page beyond being handed to EncounterPage.
        /// </summary>
        private ListView encounters;
        public RandomEncounterGenerator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name entry and its label are shown only here, because encName.Text is read only in
        /// the campaign branch.
        /// </summary>
        public RandomEncounterGenerator(Campaign campIN, ListView encountersIN)
        {
            InitializeComponent();
            camp = campIN;
            encounters = encountersIN;

            encName.IsVisible = true;
            encNameLabel.IsVisible = true;
        }

        /// <summary>
        /// Party size and level go through int.Parse, so those picker items must be integer text or
        /// the click throws.
        /// </summary>
        private async void CreateEncounter_Clicked(object sender, EventArgs e)
        {
            if(camp == null)
            {
                await Navigation.PushAsync(new EncounterPage(environment.SelectedItem.ToString(), 
                                                             encounterDifficulty.SelectedItem.ToString(), 
                                                             int.Parse(partySize.SelectedItem.ToString()),
                                                             int.Parse(partyLevel.SelectedItem.ToString())));
            }
            else
            {
                // encName.Text is passed as typed, with no check for empty input.
                await Navigation.PushAsync(new EncounterPage(environment.SelectedItem.ToString(), 
                                                             encounterDifficulty.SelectedItem.ToString(), 
                                                             int.Parse(partySize.SelectedItem.ToString()),
                                                             int.Parse(partyLevel.SelectedItem.ToString()),
                                                             camp,
                                                             encounters,
                                                             encName.Text));
            }
        }

        /// <summary>
        /// All four handlers run the same check, so the selection order does not matter: picking
        /// difficulty first leaves the button hidden until the other three are set. The button is
        /// never hidden again.
        /// </summary>
        private void encounterDifficulty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (encounterDifficulty.SelectedItem != null &&
                environment.SelectedItem != null &&
                partySize.SelectedItem != null &&
                partyLevel.SelectedItem != null)
            {
                CreateEncounter.IsVisible = true;
            }
        }

        private void environment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(encounterDifficulty.SelectedItem != null && 
               environment.SelectedItem != null && 
               partySize.SelectedItem != null &&
               partyLevel.SelectedItem != null)
            {
                CreateEncounter.IsVisible = true;
            }
        }

        private void partySize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (encounterDifficulty.SelectedItem != null &&
               environment.SelectedItem != null &&
               partySize.SelectedItem != null &&
               partyLevel.SelectedItem != null)
            {
                CreateEncounter.IsVisible = true;
            }
        }

        private void partyLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (encounterDifficulty.SelectedItem != null &&
               environment.SelectedItem != null &&
               partySize.SelectedItem != null &&
               partyLevel.SelectedItem != null)
            {
                CreateEncounter.IsVisible = true;
            }
        }
    }
}
