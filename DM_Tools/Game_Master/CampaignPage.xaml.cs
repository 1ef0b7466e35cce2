/*
 * Shows one saved campaign as a tabbed page of towns, encounters, players and chapters, with
 * switches and a picker for combat settings. The constructor binds each list view to the
 * campaign's own lists, moves any leftover shops into the first town, and copies saved settings
 * into the controls while firstSetup keeps the change handlers from acting. Edits go through a
 * campaign method and are then saved with campaign.saveCampaign(), and list views are refreshed by
 * setting ItemsSource to null and back. The share, delete and copy handlers work on ".campaign"
 * files in the app data directory and keep the caller's gameList and campListView in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DM_Tools.Game_Master_Tools;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using NPC_Generator;
using System.Security;
using System.Net.NetworkInformation;
using DM_Tools.MonsterGenerator;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignPage : Xamarin.Forms.TabbedPage
    {
        /// <summary>
        /// The campaign being shown; every handler reads and changes this object, and it is saved
        /// through its own saveCampaign method.
        /// </summary>
        DM_Tools.Game_Master_Tools.Campaign campaign;
        List<Quest> quests;
        List<Person> players;
        List<Person> shops;
        List<Town> towns;
        /// <summary>
        /// The caller's list of campaigns and the list view bound to it, held so that delete and
        /// copy can change the list the previous page shows.
        /// </summary>
        List<DM_Tools.Game_Master_Tools.Campaign> gameList;
        ListView campListView;
        List<Encounter> encounters;
        List<Chapter> chapters;
        /// <summary>
        /// True only while the constructor is writing saved values into the switches and picker;
        /// the toggle and picker handlers return early while it is set, so loading the page neither
        /// changes nor re-saves the campaign.
        /// </summary>
        bool firstSetup = true;

        public CampaignPage(DM_Tools.Game_Master_Tools.Campaign campaignIN, List<DM_Tools.Game_Master_Tools.Campaign> gameListIN,
            ListView campListViewIN)
        {
            campaign = campaignIN;
            gameList = gameListIN;
            campListView = campListViewIN;

            this.BarTextColor = Color.White;
            firstSetup = true;

            quests = new List<Quest>();
            towns = new List <Town>();
            shops = new List<Person>();
            encounters = new List<Encounter>();
            players = new List<Person>();
            chapters = new List<Chapter>();

            InitializeComponent();
            // The list views are bound straight to the campaign's lists, so the refreshes further
            // down only need to rebind the same instances.
            TownListView.ItemsSource = campaign.getTowns();
            EncounterListView.ItemsSource = campaign.getEncounters();
            PlayerListView.ItemsSource = campaign.getPlayerList();
            ChapterListView.ItemsSource = campaign.getChapters();
            MainHeader.Title = campaign.name;
            World.Text = campaign.getWorldName();
            Era.Text = campaign.getEra();

            //Take all of the shops and rearrange them for towns
            //All shops will be moved to 1st town on list
            try
            {
                // Shops stored directly on the campaign are moved into the first town as citizens,
                // and the shop list is cleared only after every shop has been added. With no towns
                // the shops stay where they are and are moved the next time this page is built
                // after a town exists. Any exception shows an alert and skips the rest of the
                // move.
                if (campaign.getShops().Count > 0)
                {
                    DisplayAlert("Shops Moved", "Shops will be moved to a town",
                        "Okay");
                    if (campaign.getTowns().Count > 0)
                    {
                        foreach (Person p in campaign.getShops())
                        {
                            campaign.getTowns()[0].addCitizen(p);
                        }
                        campaign.getShops().Clear();
                        DisplayAlert("Shops Moved", "Shops added to " +
                            campaign.getTowns()[0].name,
                            "Okay");
                    }
                    else
                    {
                        DisplayAlert("Shops Moved", "No towns found, will add when a town is added and campaign is pulled up again",
                            "Okay");
                    }
                }
            }
            catch
            {
                DisplayAlert("Shops Moved", "Sorry, error moving shops, nothing has been changed",
                    "Okay");
            }

            enemyOrder.On = campaign.getEnemyOrder();
            roll.On = campaign.getAutoRoll();

            // Maps the saved timer in seconds to a picker index in the order 20, 30, 40, 50, 60,
            // 120, 180; for example 120 selects index 5. Any other value leaves the picker's
            // selection as it is.
            if (campaign.getTimerCombat() == 20)
            {
                EncounterTime.SelectedIndex = 0;
            }
            else if (campaign.getTimerCombat() == 30)
            {
                EncounterTime.SelectedIndex = 1;
            }
            else if (campaign.getTimerCombat() == 40)
            {
                EncounterTime.SelectedIndex = 2;
            }
            else if (campaign.getTimerCombat() == 50)
            {
                EncounterTime.SelectedIndex = 3;
            }
            else if (campaign.getTimerCombat() == 60)
            {
                EncounterTime.SelectedIndex = 4;
            }
            else if (campaign.getTimerCombat() == 120)
            {
                EncounterTime.SelectedIndex = 5;
            }
            else if (campaign.getTimerCombat() == 180)
            {
                EncounterTime.SelectedIndex = 6;
            }
            // The timer switch is on for any positive saved value, so 0 means the encounter timer
            // is off.
            if (campaign.getTimerCombat() > 0)
            {
                encounterTimer.On = true;
            }
            else
            {
                encounterTimer.On = false;
            }

            // From here on, changes to the controls come from the user and are written to the
            // campaign.
            firstSetup = false;
        }

        /// <summary>
        /// Runs again when returning from pushed pages such as an encounter or chapter page.
        /// Setting ItemsSource to null before reassigning the same list makes the list view read it
        /// again, so added or edited items show.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            EncounterListView.BeginRefresh();
            EncounterListView.ItemsSource = null;
            EncounterListView.ItemsSource = campaign.getEncounters();
            EncounterListView.EndRefresh();

            ChapterListView.BeginRefresh();
            ChapterListView.ItemsSource = null;
            ChapterListView.ItemsSource = campaign.getChapters();
            ChapterListView.EndRefresh();
        }

        /// <summary>
        /// Filters towns by a case-insensitive substring match on the name, so "oak" matches
        /// "Oakvale"; blank or whitespace-only text shows the full list again. The three search
        /// handlers below follow the same pattern for players, encounters and chapter titles.
        /// </summary>
        void SearchBar_OnTextChangedTowns(object sender, TextChangedEventArgs e)
        {
            lock (towns)
            {
                TownListView.BeginRefresh();
                if (string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    TownListView.ItemsSource = campaign.getTowns();
                }
                else
                {
                    // The filter is a deferred LINQ query over the campaign's list, so it is
                    // evaluated when the list view reads it.
                    TownListView.ItemsSource = campaign.getTowns().Where(i => i.name.ToLower().Contains(e.NewTextValue.ToLower())); ;
                }
                TownListView.EndRefresh();
            }
        }

        void PlayerSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            lock (players)
            {
                PlayerListView.BeginRefresh();
                if (string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    PlayerListView.ItemsSource = campaign.getPlayerList();
                }
                else
                {
                    PlayerListView.ItemsSource = campaign.getPlayerList().Where(i => i.name.ToLower().Contains(e.NewTextValue.ToLower())); ;
                }
                PlayerListView.EndRefresh();
            }
        }

        void EncounterSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            lock (encounters)
            {
                EncounterListView.BeginRefresh();
                if (string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    EncounterListView.ItemsSource = campaign.getEncounters();
                }
                else
                {
                    EncounterListView.ItemsSource = campaign.getEncounters().Where(i => i.Name.ToLower().Contains(e.NewTextValue.ToLower()));
                }
                EncounterListView.EndRefresh();
            }
        }

        void ChapterSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            lock (chapters)
            {
                ChapterListView.BeginRefresh();
                if (string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    ChapterListView.ItemsSource = campaign.getChapters();
                }
                else
                {
                    ChapterListView.ItemsSource = campaign.getChapters().Where(i => i.Title.ToLower().Contains(e.NewTextValue.ToLower()));
                }
                ChapterListView.EndRefresh();
            }
        }

        /// <summary>
        /// Opens the tapped town's page. If building or pushing the page throws, the town is
        /// trimmed to 600 citizens by removing random ones and the campaign is saved; for example a
        /// town of 750 citizens loses 150.
        /// </summary>
        private void onTownClicked(object sender, EventArgs e)
        {
            Town to = (Town)TownListView.SelectedItem;
            try
            {
                Navigation.PushAsync(new ViewTown(to, campaign));
            }
            catch
            {
                DisplayAlert("Error", "Sorry, this town is too big, removing bottom of the list citizens",
                    "Okay");
                while (to.getCitzens().Count > 600)
                {
                    to.removeRandomCitizen();
                }
                campaign.saveCampaign();
            }
        }

        private async void ChapterListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Chapter chapter = (Chapter)ChapterListView.SelectedItem;
            await Navigation.PushAsync(new ViewChapter(campaign, chapter));
        }

        /// <summary>
        /// Tapping a player asks for confirmation and, on Yes, removes the selected player, rebinds
        /// the list and saves. An exception in any of these steps shows an error alert.
        /// </summary>
        private async void PlayerListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (await DisplayAlert("Remove Player?", "Remove Player from Game?", "Yes", "No"))
                {
                    campaign.removePlayer((Person)PlayerListView.SelectedItem);
                    PlayerListView.BeginRefresh();
                    PlayerListView.ItemsSource = null;
                    PlayerListView.ItemsSource = campaign.getPlayerList();
                    PlayerListView.EndRefresh();
                    campaign.saveCampaign();
                }
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not remove player; try again",
                    "Okay");
            }
        }

        /// <summary>
        /// The encounter list view is passed along so the pushed page can refresh it.
        /// </summary>
        private async void EncounterListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            await Navigation.PushAsync(new EncounterPage(
                    campaign,
                    (Encounter)EncounterListView.SelectedItem,
                    EncounterListView
                 )
            );
        }

        /// <summary>
        /// The true argument and the town list view are handed to the town selection page, which
        /// works with this campaign and that list.
        /// </summary>
        private async void clickedNewTown(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TownSelection(campaign, true, TownListView));
        }

        private async void clickedNewEncounter(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new MonsterGeneratorOptions(campaign, EncounterListView));
        }

        private async void newEncounter_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NewCombat(campaign));
        }

        /// <summary>
        /// A cancelled prompt returns null and a blank name is ignored, so nothing is added in
        /// either case.
        /// </summary>
        private async void addPlayer_Clicked(object sender, EventArgs e)
        {
            var result = await DisplayPromptAsync("Player Name", "What's their name?");
            if (result == null || result.Trim() == "")
            {
                //Left Blank
            }
            else
            {
                // A new player starts with the given name as both first name and display name, 1
                // of 1 HP and AC 0, then is added, saved and shown by rebinding the list.
                Person p = new Person();
                p.ChangeFirstName(result);
                p.name = result;
                p.HP = 1;
                p.MaxHP = 1;
                p.setAC(0);
                campaign.addPlayer(p);
                campaign.saveCampaign();
                PlayerListView.ItemsSource = null;
                PlayerListView.ItemsSource = campaign.getPlayerList();
            }
        }

        /// <summary>
        /// New chapters are titled from the current count, so a campaign with 3 chapters gets
        /// "Chapter 4".
        /// </summary>
        private void addChapter_Clicked(object sender, EventArgs e)
        {
            campaign.addChapter(new Chapter("Chapter " +
                (campaign.getChapters().Count + 1)));
            campaign.saveCampaign();
            ChapterListView.ItemsSource = null;
            ChapterListView.ItemsSource = campaign.getChapters();
        }

        /// <summary>
        /// Calls setAutoRoll with no argument each time the switch changes after setup, then saves;
        /// the firstSetup guard keeps the constructor's own assignment of the switch from calling
        /// it.
        /// </summary>
        private void autoRoll(object sender, EventArgs e)
        {
            if (!firstSetup)
            {
                campaign.setAutoRoll();
                campaign.saveCampaign();
            }
        }

        /// <summary>
        /// Same pattern as autoRoll for the enemy order switch.
        /// </summary>
        private void enemyOrderEncounter(object sender, EventArgs e)
        {
            if (!firstSetup)
            {
                campaign.setEnemyOrder();
                campaign.saveCampaign();
            }
        }

        /// <summary>
        /// Turns the picker's text back into seconds, the reverse of the mapping in the
        /// constructor; for example "2 min" stores 120. Text that matches no branch leaves the
        /// timer unchanged, but the campaign is still saved.
        /// </summary>
        private void timerSelected(object sender, EventArgs e)
        {
            if (firstSetup)
                return;
            if (EncounterTime.SelectedItem.ToString() == "20 sec")
            {
                if (campaign != null)
                {
                    campaign.setTimerCombat(20);
                }
            }
            else if (EncounterTime.SelectedItem.ToString() == "30 sec")
            {
                campaign.setTimerCombat(30);
            }
            else if (EncounterTime.SelectedItem.ToString() == "40 sec")
            {
                campaign.setTimerCombat(40);
            }
            else if (EncounterTime.SelectedItem.ToString() == "50 sec")
            {
                campaign.setTimerCombat(50);
            }
            else if (EncounterTime.SelectedItem.ToString() == "60 sec")
            {
                campaign.setTimerCombat(60);
            }
            else if (EncounterTime.SelectedItem.ToString() == "2 min")
            {
                campaign.setTimerCombat(120);
            }
            else if (EncounterTime.SelectedItem.ToString() == "3 min")
            {
                campaign.setTimerCombat(180);
            }
            campaign.saveCampaign();
        }

        /// <summary>
        /// Switching the timer on resets it to 20 seconds and puts "20 sec" back in the picker, and
        /// switching it off stores 0, the value the constructor reads as off.
        /// </summary>
        private void encounterTimerSelected(object sender, EventArgs e)
        {
            if (!firstSetup)
            {
                if (encounterTimer.On)    //currently on, change to 20 secs
                {
                    EncounterTime.SelectedItem = "20 sec";
                    campaign.setTimerCombat(20);
                }
                else                        //currently off, set to 0
                {
                    campaign.setTimerCombat(0);
                }
                campaign.saveCampaign();
            }
        }

        /// <summary>
        /// Finds this campaign's save file by deserializing each ".campaign" file in the app data
        /// directory with SaveFileBinder and comparing stored names. On a match the loaded copy is
        /// saved again, the matching file is attached as "Gamesave" and the email composer opens.
        /// </summary>
        private async void ShareCampaign_Clicked(object sender, EventArgs e)
        {
            try
            {
                string[] savedCampaigns = Directory.GetFiles(FileSystem.AppDataDirectory, "*.campaign");
                // Starts as the data directory path and is replaced with the matching file's path
                // once a name matches.
                var file = Path.Combine(FileSystem.AppDataDirectory, "");
                bool found = false;
                Console.WriteLine(FileSystem.AppDataDirectory);
                DM_Tools.Game_Master_Tools.Campaign campaignLoad = null;
                foreach (string filename in savedCampaigns)
                {
                    // Each file is read in its own try block, so a file that cannot be read or
                    // deserialized is logged and the loop moves on to the next one.
                    try
                    {
                        var filePath = Path.Combine(FileSystem.AppDataDirectory, filename);
                        BinaryFormatter formatter =
                          new BinaryFormatter { Binder = new DM_Tools.Game_Master_Tools.SaveFileBinder() };
                        using FileStream stream =
                            new FileStream(filePath, FileMode.Open);

                        campaignLoad =
                            formatter.Deserialize(stream)
                              as DM_Tools.Game_Master_Tools.Campaign;
                        if (campaignLoad.getName() == campaign.getName())
                        {
                            file = Path.Combine(FileSystem.AppDataDirectory, filename);
                            found = true;
                        }
                        if (found)
                        {
                            var message = new EmailMessage
                            {
                                Subject = campaignLoad.getName(),
                                Body = ("Check out my awesome campaign!\n\n" +
                                        "If you have an Android you may need to download the file " +
                                        "then move it into Android -> Data -> " +
                                        "Com.ObreVio.DM_Tools -> Files\n\n" +
                                        "After that you can import it from that location\n\n" +
                                        "Download the players app on Google Play\n" +
                                        "https://play.google.com/store/apps/details?id=com.ObreVio.DM_Tools"),
                            };
                            campaignLoad.saveCampaign();
                            message.Attachments.Add(new EmailAttachment(file, "Gamesave"));

                            await Email.ComposeAsync(message);
                            // Reset after sending so a later file is attached only if it also
                            // matches the name.
                            found = false;

                        }
                        stream.Close();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Invalid/Corrupted File Type" + ex);
                    }
                }
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not find campaign",
                    "Okay");
            }
        }

        /// <summary>
        /// After a Yes, deletes the save file named from campaign.name plus ".campaign" if it
        /// exists, removes the campaign from the shared gameList and rebinds the campaign list
        /// view. The page is popped even when the catch runs, and any other choice, including
        /// Cancel, leaves everything unchanged.
        /// </summary>
        private async void DeleteCurrentCampaign(object sender, EventArgs e)
        {
            var result = await DisplayActionSheet("Are you sure you want to delete this Campaign", "Cancel", null, new string[] { "Yes", "No" });
            if (result == "Yes")
            {
                string filename =
                    campaign.name + ".campaign";
                var filePath = Path.Combine(FileSystem.AppDataDirectory, filename);
                try
                {
                    Console.WriteLine(FileSystem.AppDataDirectory);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    gameList.Remove(campaign);

                    campListView.BeginRefresh();
                    campListView.ItemsSource = null;
                    campListView.ItemsSource = gameList;
                    campListView.EndRefresh();
                }
                catch
                {
                    Console.WriteLine("Campaign Missing");
                }
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// A cancelled or blank name does nothing. Otherwise a new campaign is built from the new
        /// title and this campaign's era, world and lists, and saved through saveCopyCampaign.
        /// </summary>
        private async void CopyCampaign_Clicked(object sender, EventArgs e)
        {
            try
            {
                var newTitle = await DisplayPromptAsync("New Name", "What would you like to call this copy?");
                if (newTitle == null || newTitle.Trim() == "")
                {

                }
                else
                {
                    DM_Tools.Game_Master_Tools.Campaign newCampaign = new
                    DM_Tools.Game_Master_Tools.Campaign(newTitle,
                         campaign.getEra(), campaign.getWorldName(),
                         campaign.getPlayerList(), campaign.getShops(),
                         campaign.getQuests(), campaign.getTowns(),
                         campaign.getChapters(), campaign.getEncounters());
                    campaign.saveCopyCampaign(newCampaign);
                    // Reads back the file named after the new title and adds the deserialized
                    // campaign to gameList; if that file cannot be opened or read, the catch shows
                    // the error alert and gameList is not changed.
                    using (var stream = File.OpenRead(Path.Combine(FileSystem.AppDataDirectory, newCampaign.getName() + ".campaign")))
                        newCampaign = new BinaryFormatter().Deserialize(stream) as DM_Tools.Game_Master_Tools.Campaign;
                    gameList.Add(newCampaign);
                    await DisplayAlert("Success!", "Game added to list",
                        "Okay");
                }
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, we could not " +
                    "save a copy at this time",
                    "Okay");
            }
        }
    }
}
