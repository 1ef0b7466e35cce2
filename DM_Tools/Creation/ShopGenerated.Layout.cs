/*
 * Builds the shop NPC page in code: a title bar with a hidden favorite button, then a scrolling
 * stack of labels for the NPC and store. It also holds a store-item list and action buttons. The
 * constructor runs InitializeComponent, which creates every control field and attaches its click
 * handlers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using Xamarin.Essentials;

namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopGenerated : ContentPage
    {
        public ShopGenerated()
        {
            // Every control field below stays null until this call creates it.
            InitializeComponent();
        }

        private FlexLayout flexLayout;
        private ImageButton favoriteButton;
        private ScrollView MainScroll;
        private Label npcName2;
        private Label Race2;
        private Label Age2;
        private Label Personality;
        private Label personality;
        private Label Stats2;
        private Label Strength2;
        private Label Dexterity2;
        private Label Constitution2;
        private Label Intelligence2;
        private Label Wisdom2;
        private Label Charisma2;
        private Label Wealth2;
        private Label Inventory2;
        private Label StoreWealth;
        private Frame blank;
        private ListView shopView;
        private Button Copy;
        private Button Add;
        private Button Edit;
        private Button RemovePerson;
        private Button ReRun2;

        /// <summary>
        /// Add, Edit, RemovePerson and favoriteButton start hidden. Each shopView row shows its
        /// item's "info" property.
        /// </summary>
        private void InitializeComponent()
        {
            NavigationPage.SetHasBackButton(this, true);
            NavigationPage.SetHasNavigationBar(this, true);
            Title = "NPC (Shop)";
            this.SetAppThemeColor(BackgroundColorProperty, Color.FloralWhite, Color.Black);

            // Title bar
            flexLayout = new FlexLayout
            {
                Wrap = FlexWrap.Wrap,
                JustifyContent = FlexJustify.SpaceBetween
            };
            var titleLabel = new Label
            {
                Text = "NPC (Shop)",
                TextColor = Color.White,
                FontSize = 28,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            flexLayout.Children.Add(titleLabel);
            favoriteButton = new ImageButton
            {
                Source = ImageSource.FromFile("Favorite.png"),
                BackgroundColor = Color.DarkGoldenrod,
                WidthRequest = 20,
                HeightRequest = 22,
                IsVisible = false,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            favoriteButton.Clicked += favoriteButton_Clicked;
            flexLayout.Children.Add(favoriteButton);
            NavigationPage.SetTitleView(this, flexLayout);

            // Main content
            MainScroll = new ScrollView { Orientation = ScrollOrientation.Vertical };
            var mainStack = new StackLayout { Margin = new Thickness(15) };
            mainStack.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FloralWhite, Color.Black);

            npcName2 = new Label { Text = "NPC Name", FontSize = 40, Margin = new Thickness(7, 0, 7, 0) };
            npcName2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(npcName2);

            Race2 = new Label { Text = "Race", FontSize = 24, Margin = new Thickness(7, 0, 7, 0) };
            Race2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(Race2);

            Age2 = new Label { Text = "Age: ", FontSize = 20, Margin = new Thickness(7, 0, 7, 0) };
            Age2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(Age2);

            Personality = new Label { Text = "Personality: ", FontSize = 24, Margin = new Thickness(7, 0, 7, 0) };
            Personality.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(Personality);

            personality = new Label
            {
                IsVisible = true,
                FontSize = 20,
                FontAttributes = FontAttributes.Italic,
                Margin = new Thickness(7, 0, 7, 0)
            };
            personality.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(personality);

            Stats2 = new Label { Text = "Stats", FontSize = 24, Margin = new Thickness(7, 0, 7, 0) };
            Stats2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(Stats2);

            // Physical stats row
            var physicalStats = new FlexLayout();
            Strength2 = new Label { Text = "Strength: ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            FlexLayout.SetGrow(Strength2, 10f);
            Strength2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            physicalStats.Children.Add(Strength2);
            Dexterity2 = new Label { Text = "Dexterity: ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            FlexLayout.SetGrow(Dexterity2, 10f);
            Dexterity2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            physicalStats.Children.Add(Dexterity2);
            Constitution2 = new Label { Text = "Constitution: ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            FlexLayout.SetGrow(Constitution2, 10f);
            Constitution2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            physicalStats.Children.Add(Constitution2);
            mainStack.Children.Add(physicalStats);

            // Mental stats row
            var mentalStats = new FlexLayout();
            Intelligence2 = new Label { Text = "Intelligence: ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            FlexLayout.SetGrow(Intelligence2, 10f);
            Intelligence2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mentalStats.Children.Add(Intelligence2);
            Wisdom2 = new Label { Text = "Wisdom: ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            FlexLayout.SetGrow(Wisdom2, 10f);
            Wisdom2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mentalStats.Children.Add(Wisdom2);
            Charisma2 = new Label { Text = "Charisma: ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            FlexLayout.SetGrow(Charisma2, 10f);
            Charisma2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mentalStats.Children.Add(Charisma2);
            mainStack.Children.Add(mentalStats);

            var wealthHeader = new Label { Text = "Wealth ", FontSize = 24, Margin = new Thickness(7, 0, 7, 0) };
            wealthHeader.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(wealthHeader);

            Wealth2 = new Label { Text = "Wealth ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            Wealth2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(Wealth2);

            var inventoryHeader = new Label { Text = "Inventory ", FontSize = 24, Margin = new Thickness(7, 0, 7, 0) };
            inventoryHeader.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(inventoryHeader);

            Inventory2 = new Label { Margin = new Thickness(7, 0, 7, 0), Text = "Inventory ", FontSize = 14 };
            Inventory2.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(Inventory2);

            blank = new Frame { Padding = new Thickness(2) };
            blank.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(blank);

            var storeWealthHeader = new Label { Text = "Store Wealth ", FontSize = 24, Margin = new Thickness(7, 0, 7, 0) };
            storeWealthHeader.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(storeWealthHeader);

            StoreWealth = new Label { Text = "Store Wealth ", FontSize = 14, Margin = new Thickness(7, 0, 7, 0) };
            StoreWealth.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(StoreWealth);

            var storeInventoryHeader = new Label
            {
                Text = "Store Inventory ",
                FontSize = 24,
                LineBreakMode = LineBreakMode.CharacterWrap,
                Margin = new Thickness(7, 0, 7, 0)
            };
            storeInventoryHeader.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(storeInventoryHeader);

            // Store inventory list
            shopView = new ListView { HeightRequest = 150, RowHeight = 30 };
            shopView.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FloralWhite, Color.Black);
            var _listItemTemplate = new DataTemplate(() =>
            {
                var label = new Label
                {
                    FontSize = 20,
                };
                label.SetBinding(Label.TextProperty, "info");
                label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                var Frame = new Frame
                {
                    CornerRadius = 10,
                    Margin = new Thickness(2),
                    Padding = new Thickness(2),
                    Content = label,
                };
                Frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

                return new ViewCell
                {
                    View = Frame,
                };
            });
            shopView.ItemTemplate = _listItemTemplate;
            mainStack.Children.Add(shopView);

            // Action buttons
            var buttonRow = new FlexLayout();
            Copy = new Button
            {
                Text = "Copy to Clipboard",
                BackgroundColor = Color.DarkGoldenrod,
                TextColor = Color.White,
                Margin = new Thickness(10)
            };
            Copy.Clicked += CopyClicked;
            FlexLayout.SetGrow(Copy, 10f);
            buttonRow.Children.Add(Copy);

            Add = new Button
            {
                Text = "Add to Town",
                BackgroundColor = Color.DarkGoldenrod,
                Margin = new Thickness(10),
                IsVisible = false
            };
            Add.Clicked += AddClicked;
            Add.SetAppThemeColor(Button.TextColorProperty, Color.Black, Color.White);
            FlexLayout.SetGrow(Add, 10f);
            buttonRow.Children.Add(Add);

            Edit = new Button
            {
                Text = "Edit Person",
                BackgroundColor = Color.DarkGoldenrod,
                Margin = new Thickness(10),
                IsVisible = false
            };
            Edit.Clicked += Edit_Clicked;
            Edit.SetAppThemeColor(Button.TextColorProperty, Color.Black, Color.White);
            FlexLayout.SetGrow(Edit, 10f);
            buttonRow.Children.Add(Edit);
            mainStack.Children.Add(buttonRow);

            RemovePerson = new Button
            {
                Text = "Remove From Town",
                BackgroundColor = Color.DarkGoldenrod,
                Margin = new Thickness(10),
                IsVisible = false
            };
            RemovePerson.Clicked += RemovePerson_Clicked;
            RemovePerson.SetAppThemeColor(Button.TextColorProperty, Color.Black, Color.White);
            FlexLayout.SetGrow(RemovePerson, 10f);
            mainStack.Children.Add(RemovePerson);

            ReRun2 = new Button
            {
                Text = "Re-Run",
                BackgroundColor = Color.DarkGoldenrod,
                Margin = new Thickness(10)
            };
            ReRun2.Clicked += ReRunClicked2;
            ReRun2.SetAppThemeColor(Button.TextColorProperty, Color.Black, Color.White);
            mainStack.Children.Add(ReRun2);

            MainScroll.Content = mainStack;
            Content = MainScroll;
        }
    }
}
