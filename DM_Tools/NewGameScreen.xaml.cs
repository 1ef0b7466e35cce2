using System;
using System.Collections.Generic;
using System.Text;
using DM_Tools.Game_Master;
using DM_Tools.Game_Master_Tools;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools
{
    [Serializable]
    [XamlFilePath("NewGameScreen.xaml")]
    //Defines the class that allows users to create new games
    public partial class NewGameScreen : ContentPage
    {
        //Defines the game name
        string gameName;

        //Game World
        string gameWorld = "";

        //Game Era
        string gameEra = "";

        //A stringbuilder to hold the game notes entered by the user, if any
        StringBuilder gameNotes;

        //The campaign list
        List<Campaign> gameList;

        //The main view of games, to be refreshed
        ListView campListView;

        //Initially defines assets of the game
        public NewGameScreen(List<Campaign> gameListIN, ListView campListViewIN)
        {
            //Initializes all controls
            InitializeComponent();

            //Initializes the notes
            gameNotes = new StringBuilder();

            //Adds to them
            gameNotes.Append("");

            //Sets campaign list
            gameList = gameListIN;

            //Sets campaign list view
            campListView = campListViewIN;
        }

        //Event thrown when the user enters the game name
        void GameNameChosen(System.Object sender, System.EventArgs e)
        {
            //Checks to see if the game name, era, world name, is not filled in, or is
            if (GameNamed.Text != null && GameNamed.Text != "" && EraIN.Text != null && EraIN.Text != "" && WorldName.Text != null && WorldName.Text != "")
            {
                //Makes the new game button visible
                createGame.IsVisible = true;
            }
            else
            {
                //Makes the new game button invisible
                createGame.IsVisible = false;
            }
        }

        //Event thrown when the user enters the game era
        void EraChosen(System.Object sender, System.EventArgs e)
        {
            //Checks to see if the game name, era, world name, is not filled in, or is
            if (GameNamed.Text != null && GameNamed.Text != "" && EraIN.Text != null && EraIN.Text != "" && WorldName.Text != null && WorldName.Text != "")
            {
                //Makes the new game button visible
                createGame.IsVisible = true;
            }
            else
            {
                //Makes the new game button invisible
                createGame.IsVisible = false;
            }
        }

        //Event thrown when the user enters the world name
        void WorldChosen(System.Object sender, System.EventArgs e)
        {
            //Checks to see if the game name, era, world name, is not filled in, or is
            if (GameNamed.Text != null && GameNamed.Text != "" && EraIN.Text != null && EraIN.Text != "" && WorldName.Text != null && WorldName.Text != "")
            {
                //Makes the new game button visible
                createGame.IsVisible = true;
            }
            else
            {
                //Makes the new game button invisible
                createGame.IsVisible = false;
            }
        }

        //Event thrown when the game is created
        async void CreateGame(System.Object sender, System.EventArgs e)
        {
            //Defines a new campaign
            var newGame = new Campaign();

            //Sets the name of the campaign
            newGame.setName(GameNamed.Text);

            //Sets the world name of the campaign
            newGame.setWorldName(WorldName.Text);

            //Sets the era of the campaign
            newGame.setEra(EraIN.Text);

            //Adds the new campaign to the list of campaigns
            gameList.Add(newGame);

            //Saves the campaign
            newGame.saveCampaign();

            //Refreshes the campaign list
            campListView.BeginRefresh();
            // The list is a plain List, so adding to it does not update the view, and assigning
            // the same instance again would not count as a change. Clearing the source first makes
            // the view reload from the list, which by now holds the new campaign.
            campListView.ItemsSource = null;
            // The view is bound to the shared list itself, so any later additions elsewhere also
            // need this clear-and-reassign step before they show.
            campListView.ItemsSource = gameList;
            // This pairs with the BeginRefresh call above; without it the view is left in its
            // refreshing state after this page is removed.
            campListView.EndRefresh();

            //Gets rid of this page
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]);

            //Pushes the campaign page
            await Navigation.PushAsync(new CampaignPage(newGame, gameList, campListView)
            {
                BarTextColor = Color.White
            });
        }
    }
}
