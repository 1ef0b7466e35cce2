/*
 * Lists campaigns from a list shared with the caller and lets the user filter them by name, open
 * one, create one or import one from a picked file. The same list object and list view are passed
 * to NewGameScreen and CampaignPage, so those pages can change them. OnAppearing rebinds the view
 * when the page shows again so their changes appear. Imported files are deserialized, saved,
 * appended to the list and then shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using AdMob.CustomRenders;
using DM_Tools.Game_Master_Tools;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using Xamarin.Forms;

namespace DM_Tools
{
    public partial class GameTools : ContentPage
    {

        private List<Campaign> gameList = new List<Campaign>();
        public GameTools(List<Campaign> gameListIN)
        {
            InitializeComponent();
            // Keeps the caller's list reference rather than a copy, so campaigns added here are
            // visible to the caller too.
            gameList = gameListIN;
            CampListView.BeginRefresh();
            CampListView.ItemsSource = gameList;
            CampListView.EndRefresh();

        }



        protected override void OnAppearing()
        {
            base.OnAppearing();
            CampListView.BeginRefresh();
            // List<T> raises no change notices, so clearing ItemsSource before reassigning the
            // same list makes the view reload items added elsewhere.
            CampListView.ItemsSource = null;
            CampListView.ItemsSource = gameList;
            CampListView.EndRefresh();
        }

        private async void newGameSelected(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NewGameScreen(gameList, CampListView));
        }

        void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            CampListView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                CampListView.ItemsSource = gameList;
            }
            else
            {
                // Matches names case-insensitively by substring; for example, "dra" matches
                // "Dragon Keep". Where is lazy, so the filter runs when the view reads the items.
                CampListView.ItemsSource = (gameList).Where(i => i.name.ToLower().Contains(e.NewTextValue.ToLower()));
            }

            CampListView.EndRefresh();
        }

        private void onCampaignClicked(object sender, EventArgs e)
        {
            var campaignSelected = (Campaign)CampListView.SelectedItem;
            Navigation.PushAsync(new Game_Master.CampaignPage(campaignSelected, gameList, CampListView));
        }

        async void ImportCampaign_Clicked(object sender, EventArgs e)
        {
            try
            {

                FileData fileData = await CrossFilePicker.Current.PickFile();

                // The binder lets SaveFileBinder control how serialized type names are resolved
                // while deserializing.
                var bf = new BinaryFormatter { Binder = new SaveFileBinder() };


                // A null fileData ends the handler silently, with no alert.
                if (fileData != null)
                {
                    using Stream stream = fileData.GetStream();
                    Campaign importedCampaign = bf.Deserialize(stream) as Campaign;
                    importedCampaign.saveCampaign();
                    gameList.Add(importedCampaign);
                    CampListView.BeginRefresh();
                    CampListView.ItemsSource = null;
                    CampListView.ItemsSource = gameList;

                    CampListView.EndRefresh();
                    await DisplayAlert("Success", "Game added to list", "Okay");

                }
            }
            catch (Exception ex)
            {
                //Some error occured. Cry.
                System.Console.WriteLine(ex.Message);
                // A failure anywhere before Add leaves gameList unchanged.
                await DisplayAlert("Error", "Sorry, could not open file", "Okay");
            }
        }
    }
}
