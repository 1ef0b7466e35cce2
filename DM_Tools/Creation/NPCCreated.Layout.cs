/*
 * Builds the NPC detail page in code. InitializeComponent creates a navigation-bar title view with
 * a hidden favorite button, then a scrollable stack holding name, race, age, personality, six
 * ability labels in two flex rows, a five-coin purse grid, an inventory label and action buttons.
 * Static factory methods give the labels and buttons shared fonts, margins and light/dark theme
 * colours, and attach each button's Clicked handler. The controls are kept in fields so the rest
 * of the class can set their text and visibility.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NPCCreated : ContentPage
    {
        /// <summary>
        /// Becomes the navigation bar's title view. An empty label is added as its first child, so
        /// SpaceBetween spreads the title and favorite button across the bar instead of pinning the
        /// title to the start.
        /// </summary>
        private FlexLayout flexLayout;
        private ImageButton favoriteButton;
        private ScrollView MainScroll;
        private Label npcName3;
        private Label Race3;
        private Label Age3;
        private Label Personality;
        private Label personality;
        private Label Stats3;
        private Label Strength3;
        private Label Dexterity3;
        private Label Constitution3;
        private Label Intelligence3;
        private Label Wisdom3;
        private Label Charisma3;
        private Button Copper;
        private Button Silver;
        private Button Electrum;
        private Button Gold;
        private Button Platinum;
        private Label Inventory3;
        private Button addToTown;
        private Button Copy;
        private Button Edit;
        private Button RemovePerson;
        private Button ReRun3;

        /// <summary>
        /// Grid.Children.Add takes column then row, so each coin name sits in the 20-unit row 0
        /// above its count button in the 40-unit row 1. The five columns total 300 units.
        /// </summary>
        private void InitializeComponent()
        {
            NavigationPage.SetHasBackButton(this, true);
            NavigationPage.SetHasNavigationBar(this, true);
            Title = "NPC";
            this.SetAppThemeColor(BackgroundColorProperty, Color.FloralWhite, Color.Black);

            // Navigation bar title view
            flexLayout = new FlexLayout
            {
                Wrap = FlexWrap.Wrap,
                JustifyContent = FlexJustify.SpaceBetween
            };
            flexLayout.Children.Add(new Label());

            var titleLabel = new Label
            {
                Text = "NPC",
                FontSize = 28,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            titleLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            flexLayout.Children.Add(titleLabel);

            favoriteButton = new ImageButton
            {
                Source = "Favorite.png",
                BackgroundColor = Color.DarkGoldenrod,
                WidthRequest = 20,
                HeightRequest = 20,
                IsVisible = false,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            FlexLayout.SetAlignSelf(favoriteButton, FlexAlignSelf.Center);
            favoriteButton.Clicked += favoriteButton_Clicked;
            flexLayout.Children.Add(favoriteButton);
            NavigationPage.SetTitleView(this, flexLayout);

            // Page body
            var mainStack = new StackLayout { Margin = new Thickness(15) };
            mainStack.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FloralWhite, Color.Black);

            npcName3 = CreateLabel("NPC Name", 40);
            mainStack.Children.Add(npcName3);
            Race3 = CreateLabel("Race", 24);
            mainStack.Children.Add(Race3);
            Age3 = CreateLabel("Age: ", 20);
            mainStack.Children.Add(Age3);
            Personality = CreateLabel("Personality: ", 24);
            mainStack.Children.Add(Personality);

            personality = CreateLabel(null, 20);
            personality.IsVisible = true;
            personality.FontAttributes = FontAttributes.Italic;
            mainStack.Children.Add(personality);

            Stats3 = CreateLabel("Stats", 24);
            mainStack.Children.Add(Stats3);

            var physicalStats = new FlexLayout();
            Strength3 = CreateStatLabel("Strength: ");
            physicalStats.Children.Add(Strength3);
            Dexterity3 = CreateStatLabel("Dexterity: ");
            physicalStats.Children.Add(Dexterity3);
            Constitution3 = CreateStatLabel("Constitution: ");
            physicalStats.Children.Add(Constitution3);
            mainStack.Children.Add(physicalStats);

            var mentalStats = new FlexLayout();
            Intelligence3 = CreateStatLabel("Intelligence: ");
            mentalStats.Children.Add(Intelligence3);
            Wisdom3 = CreateStatLabel("Wisdom: ");
            mentalStats.Children.Add(Wisdom3);
            Charisma3 = CreateStatLabel("Charisma: ");
            mentalStats.Children.Add(Charisma3);
            mainStack.Children.Add(mentalStats);

            // Coin purse
            var coinGrid = new Grid { HorizontalOptions = LayoutOptions.Center };
            coinGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            coinGrid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            coinGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 60 });
            coinGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 55 });
            coinGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 65 });
            coinGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 55 });
            coinGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 65 });

            coinGrid.Children.Add(CreateCoinLabel("Copper"), 0, 0);
            coinGrid.Children.Add(CreateCoinLabel("Silver"), 1, 0);
            coinGrid.Children.Add(CreateCoinLabel("Electrum"), 2, 0);
            coinGrid.Children.Add(CreateCoinLabel("Gold"), 3, 0);
            coinGrid.Children.Add(CreateCoinLabel("Platinum"), 4, 0);

            Copper = CreateCoinButton(Copper_Clicked);
            coinGrid.Children.Add(Copper, 0, 1);
            Silver = CreateCoinButton(Silver_Clicked);
            coinGrid.Children.Add(Silver, 1, 1);
            Electrum = CreateCoinButton(Electrum_Clicked);
            coinGrid.Children.Add(Electrum, 2, 1);
            Gold = CreateCoinButton(Gold_Clicked);
            coinGrid.Children.Add(Gold, 3, 1);
            Platinum = CreateCoinButton(Platinum_Clicked);
            coinGrid.Children.Add(Platinum, 4, 1);
            mainStack.Children.Add(coinGrid);

            mainStack.Children.Add(CreateLabel("Inventory ", 24));
            Inventory3 = CreateLabel("Inventory ", 14);
            mainStack.Children.Add(Inventory3);

            // Actions
            var actions = new FlexLayout();
            addToTown = CreateActionButton("Add to Town", addToTown_Clicked);
            FlexLayout.SetGrow(addToTown, 10f);
            addToTown.IsVisible = false;
            actions.Children.Add(addToTown);
            Copy = CreateActionButton("Copy to Clipboard", CopyClicked);
            FlexLayout.SetGrow(Copy, 10f);
            actions.Children.Add(Copy);
            Edit = CreateActionButton("Edit Person", Edit_Clicked);
            FlexLayout.SetGrow(Edit, 10f);
            Edit.IsVisible = false;
            actions.Children.Add(Edit);
            mainStack.Children.Add(actions);

            RemovePerson = CreateActionButton("Remove From Town", RemovePerson_Clicked);
            FlexLayout.SetGrow(RemovePerson, 10f);
            RemovePerson.IsVisible = false;
            mainStack.Children.Add(RemovePerson);

            ReRun3 = CreateActionButton("Re-Run", ReRunClicked3);
            mainStack.Children.Add(ReRun3);

            MainScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                Content = mainStack
            };
            Content = MainScroll;
        }

        /// <summary>
        /// The first colour applies to the light theme and the second to the dark theme.
        /// </summary>
        private static Label CreateLabel(string text, double fontSize)
        {
            var label = new Label
            {
                Text = text,
                FontSize = fontSize,
                Margin = new Thickness(7, 0, 7, 0)
            };
            label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            return label;
        }

        private static Label CreateStatLabel(string text)
        {
            // Each of the three labels in a row gets the same grow of 10, so they split the row
            // width equally.
            var label = CreateLabel(text, 14);
            FlexLayout.SetGrow(label, 10f);
            return label;
        }

        private static Label CreateCoinLabel(string text)
        {
            var label = new Label
            {
                Text = text,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            return label;
        }

        private static Button CreateCoinButton(EventHandler clicked)
        {
            // Every coin count starts at "0".
            var button = new Button
            {
                Text = "0",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            button.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FloralWhite, Color.Black);
            button.Clicked += clicked;
            return button;
        }

        private static Button CreateActionButton(string text, EventHandler clicked)
        {
            var button = new Button
            {
                Text = text,
                BackgroundColor = Color.DarkGoldenrod,
                Margin = new Thickness(10)
            };
            button.SetAppThemeColor(Button.TextColorProperty, Color.Black, Color.White);
            button.Clicked += clicked;
            return button;
        }
    }
}
