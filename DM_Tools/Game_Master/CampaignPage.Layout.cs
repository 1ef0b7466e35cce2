/*
 * Builds the campaign screen in code as five tabs (players, chapters, combat, towns, settings),
 * wiring its search bars, lists, buttons, switches and picker to CampaignPage's event handlers and
 * giving most controls colors that follow the light or dark app theme.
 */
using AdMob.CustomRenders;
using Xamarin.Forms;

namespace DM_Tools.Game_Master
{
    public partial class CampaignPage : TabbedPage
    {
        /// <summary>
        /// Assigned to this page itself, so it refers to the same tabbed page.
        /// </summary>
        private TabbedPage MainHeader;
        private SearchBar PlayerSearch;
        private SearchBar ChapterSearch;
        private SearchBar EncounterSearch;
        private ListView PlayerListView;
        private ListView ChapterListView;
        private ListView EncounterListView;
        private ListView TownListView;
        private Label World;
        private Label Era;
        private Button addPlayer;
        private Button addChapter;
        private Button newEncounter;
        private Button newCombat;
        private Button newTown;
        private Button CopyCampaign;
        private Button ShareCampaign;
        private Button DeleteCampaign;
        private SwitchCell roll;
        private SwitchCell enemyOrder;
        private SwitchCell encounterTimer;
        /// <summary>
        /// Holds seven timer choices from "20 sec" to "3 min" and starts at index 0, the "20 sec"
        /// entry.
        /// </summary>
        private Picker EncounterTime;

        /// <summary>
        /// Builds the campaign tabs: players, chapters, combat, towns and settings
        /// </summary>
        private void InitializeComponent()
        {
            void Background(BindableObject element) =>
                element.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FloralWhite, Color.Black);
            void Foreground(BindableObject element, BindableProperty property) =>
                element.SetAppThemeColor(property, Color.Black, Color.White);

            MainHeader = this;
            NavigationPage.SetHasBackButton(this, true);
            NavigationPage.SetHasNavigationBar(this, true);
            Title = "Campaign";
            BarTextColor = Color.White;
            Background(this);

            //Players tab
            var playersPage = new ContentPage { Title = "Players", IconImageSource = "People.png" };
            Background(playersPage);
            var playersLayout = new StackLayout();
            Background(playersLayout);
            playersLayout.Margin = new Thickness(15);

            PlayerSearch = new SearchBar { Placeholder = "Search Players..." };
            PlayerSearch.TextChanged += PlayerSearch_TextChanged;
            Foreground(PlayerSearch, SearchBar.TextColorProperty);
            Foreground(PlayerSearch, SearchBar.PlaceholderColorProperty);
            Background(PlayerSearch);
            playersLayout.Children.Add(PlayerSearch);

            PlayerListView = new ListView { HasUnevenRows = true };
            PlayerListView.ItemTapped += PlayerListView_ItemTapped;
            Background(PlayerListView);
            PlayerListView.ItemTemplate = new DataTemplate(new ItemNameCellTemplate { root = this }.LoadDataTemplate);
            playersLayout.Children.Add(PlayerListView);

            addPlayer = new Button();
            addPlayer.Clicked += addPlayer_Clicked;
            addPlayer.Text = "New Player";
            addPlayer.BackgroundColor = Color.DarkGoldenrod;
            Foreground(addPlayer, Button.TextColorProperty);
            addPlayer.Margin = new Thickness(10);
            addPlayer.VerticalOptions = LayoutOptions.EndAndExpand;
            playersLayout.Children.Add(addPlayer);

            var playersBanner = new AdBanner();
            Background(playersBanner);
            playersBanner.Size = AdBanner.Sizes.Standardbanner;
            playersBanner.VerticalOptions = LayoutOptions.EndAndExpand;
            playersLayout.Children.Add(playersBanner);

            playersPage.Content = playersLayout;
            Children.Add(playersPage);

            //Chapters tab
            var chaptersPage = new ContentPage { Title = "Chapters", IconImageSource = "Chapters.png" };
            Background(chaptersPage);
            var chaptersLayout = new StackLayout();
            Background(chaptersLayout);
            chaptersLayout.Margin = new Thickness(15);

            World = new Label { Text = "World", HorizontalTextAlignment = TextAlignment.Center };
            Foreground(World, Label.TextColorProperty);
            World.FontSize = 24;
            chaptersLayout.Children.Add(World);

            Era = new Label { Text = "Era", HorizontalTextAlignment = TextAlignment.Center };
            Foreground(Era, Label.TextColorProperty);
            Era.FontSize = 20;
            chaptersLayout.Children.Add(Era);

            ChapterSearch = new SearchBar { Placeholder = "Search Chapters..." };
            ChapterSearch.TextChanged += ChapterSearch_TextChanged;
            Foreground(ChapterSearch, SearchBar.TextColorProperty);
            Foreground(ChapterSearch, SearchBar.PlaceholderColorProperty);
            Background(ChapterSearch);
            chaptersLayout.Children.Add(ChapterSearch);

            ChapterListView = new ListView { HasUnevenRows = true };
            Background(ChapterListView);
            ChapterListView.ItemTapped += ChapterListView_ItemTapped;
            ChapterListView.ItemTemplate = CreateTitleCellTemplate();
            chaptersLayout.Children.Add(ChapterListView);

            addChapter = new Button();
            addChapter.Clicked += addChapter_Clicked;
            addChapter.Text = "New Chapter";
            addChapter.BackgroundColor = Color.DarkGoldenrod;
            Foreground(addChapter, Button.TextColorProperty);
            addChapter.Margin = new Thickness(10);
            addChapter.VerticalOptions = LayoutOptions.EndAndExpand;
            chaptersLayout.Children.Add(addChapter);

            var chaptersBanner = new AdBanner();
            Background(chaptersBanner);
            chaptersBanner.Size = AdBanner.Sizes.Standardbanner;
            chaptersBanner.VerticalOptions = LayoutOptions.EndAndExpand;
            chaptersLayout.Children.Add(chaptersBanner);

            chaptersPage.Content = chaptersLayout;
            Children.Add(chaptersPage);

            //Combat tab
            var combatPage = new ContentPage { Title = "Combat", IconImageSource = "Combat.png" };
            Background(combatPage);
            combatPage.HeightRequest = 75;
            combatPage.WidthRequest = 75;
            var combatLayout = new StackLayout();
            Background(combatLayout);
            combatLayout.Margin = new Thickness(15);

            EncounterSearch = new SearchBar { Placeholder = "Search Encounters..." };
            EncounterSearch.TextChanged += EncounterSearch_TextChanged;
            Foreground(EncounterSearch, SearchBar.TextColorProperty);
            Foreground(EncounterSearch, SearchBar.PlaceholderColorProperty);
            Background(EncounterSearch);
            combatLayout.Children.Add(EncounterSearch);

            EncounterListView = new ListView { HasUnevenRows = true };
            Background(EncounterListView);
            EncounterListView.ItemTapped += EncounterListView_ItemTapped;
            EncounterListView.ItemTemplate = new DataTemplate(new NameCellTemplate().LoadDataTemplate);
            combatLayout.Children.Add(EncounterListView);

            var combatButtons = new FlexLayout();

            newEncounter = new Button();
            newEncounter.Clicked += clickedNewEncounter;
            newEncounter.Text = "New Encounter";
            newEncounter.BackgroundColor = Color.DarkGoldenrod;
            Foreground(newEncounter, Button.TextColorProperty);
            newEncounter.Margin = new Thickness(10);
            FlexLayout.SetGrow(newEncounter, 10f);
            newEncounter.VerticalOptions = LayoutOptions.EndAndExpand;
            combatButtons.Children.Add(newEncounter);

            newCombat = new Button();
            newCombat.Clicked += newEncounter_Clicked;
            newCombat.Text = "Enter Combat";
            newCombat.BackgroundColor = Color.DarkGoldenrod;
            Foreground(newCombat, Button.TextColorProperty);
            FlexLayout.SetGrow(newCombat, 10f);
            newCombat.Margin = new Thickness(10);
            newCombat.VerticalOptions = LayoutOptions.EndAndExpand;
            combatButtons.Children.Add(newCombat);

            combatLayout.Children.Add(combatButtons);

            var combatBanner = new AdBanner();
            Background(combatBanner);
            combatBanner.Size = AdBanner.Sizes.Standardbanner;
            combatBanner.VerticalOptions = LayoutOptions.EndAndExpand;
            combatLayout.Children.Add(combatBanner);

            combatPage.Content = combatLayout;
            Children.Add(combatPage);

            //Towns tab
            var townsPage = new ContentPage { Title = "Towns", IconImageSource = "Town.png" };
            Background(townsPage);
            townsPage.HeightRequest = 75;
            townsPage.WidthRequest = 75;
            var townsLayout = new StackLayout();
            Background(townsLayout);
            townsLayout.Margin = new Thickness(15);

            var townSearch = new SearchBar { Placeholder = "Search Towns..." };
            townSearch.TextChanged += SearchBar_OnTextChangedTowns;
            Foreground(townSearch, SearchBar.TextColorProperty);
            Foreground(townSearch, SearchBar.PlaceholderColorProperty);
            Background(townSearch);
            townsLayout.Children.Add(townSearch);

            TownListView = new ListView { HasUnevenRows = true };
            Background(TownListView);
            TownListView.ItemTapped += onTownClicked;
            TownListView.ItemTemplate = CreateNameCellTemplate();
            townsLayout.Children.Add(TownListView);

            newTown = new Button();
            newTown.Clicked += clickedNewTown;
            newTown.Text = "New Town";
            newTown.BackgroundColor = Color.DarkGoldenrod;
            Foreground(newTown, Button.TextColorProperty);
            newTown.Margin = new Thickness(10);
            newTown.VerticalOptions = LayoutOptions.EndAndExpand;
            townsLayout.Children.Add(newTown);

            var townsBanner = new AdBanner();
            Background(townsBanner);
            townsBanner.Size = AdBanner.Sizes.Standardbanner;
            townsBanner.VerticalOptions = LayoutOptions.EndAndExpand;
            townsLayout.Children.Add(townsBanner);

            townsPage.Content = townsLayout;
            Children.Add(townsPage);

            //Settings tab
            var settingsPage = new ContentPage { Title = "Settings", IconImageSource = "Settings.png" };
            Background(settingsPage);
            var settingsLayout = new StackLayout();
            Background(settingsLayout);
            settingsLayout.Margin = new Thickness(15);

            var settingsTable = new TableView { Intent = TableIntent.Settings };
            Background(settingsTable);
            var settingsRoot = new TableRoot();

            var rollSection = new TableSection { Title = "Roll for Me" };
            Foreground(rollSection, TableSectionBase.TextColorProperty);
            roll = new SwitchCell { Text = "Roll enemy initiative" };
            roll.OnChanged += autoRoll;
            rollSection.Add(roll);
            settingsRoot.Add(rollSection);

            var encounterSection = new TableSection { Title = "Encounters" };
            Foreground(encounterSection, TableSectionBase.TextColorProperty);
            enemyOrder = new SwitchCell { Text = "Hide enemy order" };
            enemyOrder.OnChanged += enemyOrderEncounter;
            encounterSection.Add(enemyOrder);
            encounterTimer = new SwitchCell { Text = "Enable Encounter Timer" };
            encounterTimer.OnChanged += encounterTimerSelected;
            encounterSection.Add(encounterTimer);

            EncounterTime = new Picker();
            EncounterTime.SelectedIndexChanged += timerSelected;
            EncounterTime.IsVisible = true;
            Foreground(EncounterTime, Picker.TextColorProperty);
            EncounterTime.Items.Add("20 sec");
            EncounterTime.Items.Add("30 sec");
            EncounterTime.Items.Add("40 sec");
            EncounterTime.Items.Add("50 sec");
            EncounterTime.Items.Add("60 sec");
            EncounterTime.Items.Add("2 min");
            EncounterTime.Items.Add("3 min");
            EncounterTime.SelectedIndex = 0;
            encounterSection.Add(new ViewCell { View = EncounterTime });
            settingsRoot.Add(encounterSection);

            var manageSection = new TableSection { Title = "Manage Campaign" };
            Foreground(manageSection, TableSectionBase.TextColorProperty);

            CopyCampaign = new Button();
            CopyCampaign.Clicked += CopyCampaign_Clicked;
            CopyCampaign.BackgroundColor = Color.DarkGoldenrod;
            Foreground(CopyCampaign, Button.TextColorProperty);
            CopyCampaign.Margin = new Thickness(0);
            CopyCampaign.Text = "Copy Campaign";
            var copyLayout = new StackLayout();
            copyLayout.Children.Add(CopyCampaign);
            manageSection.Add(new ViewCell { View = copyLayout });

            ShareCampaign = new Button();
            ShareCampaign.Clicked += ShareCampaign_Clicked;
            ShareCampaign.BackgroundColor = Color.DarkGoldenrod;
            Foreground(ShareCampaign, Button.TextColorProperty);
            ShareCampaign.Margin = new Thickness(0);
            ShareCampaign.Text = "Share Campaign";
            var shareLayout = new StackLayout();
            shareLayout.Children.Add(ShareCampaign);
            manageSection.Add(new ViewCell { View = shareLayout });

            DeleteCampaign = new Button();
            DeleteCampaign.Clicked += DeleteCurrentCampaign;
            DeleteCampaign.BackgroundColor = Color.DarkGoldenrod;
            Foreground(DeleteCampaign, Button.TextColorProperty);
            DeleteCampaign.Margin = new Thickness(0);
            DeleteCampaign.Text = "Delete Campaign";
            manageSection.Add(new ViewCell { View = DeleteCampaign });

            settingsRoot.Add(manageSection);
            settingsTable.Root = settingsRoot;
            settingsLayout.Children.Add(settingsTable);

            settingsPage.Content = settingsLayout;
            Children.Add(settingsPage);
        }
    }
}
