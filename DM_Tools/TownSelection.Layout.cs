/*
 * Builds the Town Generator page entirely in code: a vertical stack of town-info pickers, one row
 * per race, and a Generate button, placed in a scroll view. The scroll view and a hidden activity
 * indicator share one grid cell, so the indicator draws centred over the form. The private fields
 * keep references to these controls for event handlers defined elsewhere in this partial class.
 * The small helpers below give every row the same 7-unit side margins and light/dark theme
 * colours.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;

namespace DM_Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TownSelection : ContentPage
    {

        #region Layout

        /// <summary>
        /// These stay null until InitializeComponent assigns them, so code reading them must run
        /// after it.
        /// </summary>
        private ScrollView MainScroll;
        private Entry TownName;
        private Picker Economy;
        private Picker Size;
        private Switch Human;
        private Picker HumanPercent;
        private Switch HalfElf;
        private Picker HalfElfPercent;
        private Switch HighElf;
        private Picker HighElfPercent;
        private Switch Elf;
        private Picker ElfPercent;
        private Switch Dwarf;
        private Picker DwarfPercent;
        private Switch HillDwarf;
        private Picker HillDwarfPercent;
        private Switch RockGnome;
        private Picker RockGnomePercent;
        private Switch Gnome;
        private Picker GnomePercent;
        private Switch Tiefling;
        private Picker TieflingPercent;
        private Switch HalfOrc;
        private Picker HalfOrcPercent;
        private Switch Dragonborn;
        private Picker DragonBornPercent;
        private Switch Halfling;
        private Picker HalflingPercent;
        private Button CreateTown;
        private ActivityIndicator loading;

        /// <summary>
        /// Each race's Switch and Picker are created here, stored in their fields, and then passed
        /// to RaceRow, so the handlers and the layout use the same instances.
        /// </summary>
        void InitializeComponent()
        {
            NavigationPage.SetHasBackButton(this, true);
            NavigationPage.SetHasNavigationBar(this, true);
            Title = "Town Generator";
            this.SetAppThemeColor(BackgroundColorProperty, Color.FloralWhite, Color.Black);

            var mainStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(15)
            };
            mainStack.SetAppThemeColor(BackgroundColorProperty, Color.FloralWhite, Color.Black);

            mainStack.Children.Add(HeaderLabel("Town Info"));

            TownName = new Entry { Placeholder = "Town Name", Margin = new Thickness(7, 0, 7, 0) };
            TownName.SetAppThemeColor(Entry.TextColorProperty, Color.Black, Color.White);
            TownName.SetAppThemeColor(Entry.PlaceholderColorProperty, Color.Black, Color.White);
            TownName.SetAppThemeColor(BackgroundColorProperty, Color.White, Color.Black);
            TownName.TextChanged += nameAdded;
            mainStack.Children.Add(TownName);

            Economy = ChoicePicker(EconomyChosen, "Poor", "Healing", "Fine", "Healthy", "Wealthy");
            mainStack.Children.Add(ChoiceRow("Town Economy", Economy));

            Size = ChoicePicker(SizeChosen, "Tiny", "Small", "Medium", "Large", "City");
            mainStack.Children.Add(ChoiceRow("Town Size", Size));

            mainStack.Children.Add(HeaderLabel("Races"));

            Human = new Switch();
            HumanPercent = new Picker();
            mainStack.Children.Add(RaceRow("Human", Human, humanPickerActivate, HumanPercent, humanPercentChosen, 3f));

            HalfElf = new Switch();
            HalfElfPercent = new Picker();
            mainStack.Children.Add(RaceRow("Half-Elf", HalfElf, halfelfPickerActivate, HalfElfPercent, halfelfPercentChosen, 3f));

            HighElf = new Switch();
            HighElfPercent = new Picker();
            mainStack.Children.Add(RaceRow("High Elf", HighElf, highelfPickerActivate, HighElfPercent, highelfPercentChosen, 3f));

            Elf = new Switch();
            ElfPercent = new Picker();
            mainStack.Children.Add(RaceRow("Elf", Elf, elfPickerActivate, ElfPercent, elfPercentChosen, 3f));

            Dwarf = new Switch();
            DwarfPercent = new Picker();
            mainStack.Children.Add(RaceRow("Dwarf", Dwarf, dwarfPickerActivate, DwarfPercent, dwarfPercentChosen, 3f));

            HillDwarf = new Switch();
            HillDwarfPercent = new Picker();
            mainStack.Children.Add(RaceRow("Hill Dwarf", HillDwarf, hilldwarfPickerActivate, HillDwarfPercent, hilldwarfPercentChosen, 3f));

            RockGnome = new Switch();
            RockGnomePercent = new Picker();
            mainStack.Children.Add(RaceRow("Rock Gnome", RockGnome, rockgnomePickerActivate, RockGnomePercent, rockgnomePercentChosen, 10f));

            Gnome = new Switch();
            GnomePercent = new Picker();
            mainStack.Children.Add(RaceRow("Gnome", Gnome, gnomePickerActivate, GnomePercent, gnomePercentChosen, 10f));

            Tiefling = new Switch();
            TieflingPercent = new Picker();
            mainStack.Children.Add(RaceRow("Tiefling", Tiefling, tieflingPickerActivate, TieflingPercent, tieflingPercentChosen, 5f));

            HalfOrc = new Switch();
            HalfOrcPercent = new Picker();
            mainStack.Children.Add(RaceRow("Half-Orc", HalfOrc, halforcPickerActivate, HalfOrcPercent, halforcPercentChosen, 5f));

            Dragonborn = new Switch();
            DragonBornPercent = new Picker();
            mainStack.Children.Add(RaceRow("Dragonborn", Dragonborn, dragonbornPickerActivate, DragonBornPercent, dragonbornPercentChosen, 5f));

            Halfling = new Switch();
            HalflingPercent = new Picker();
            mainStack.Children.Add(RaceRow("Halfling", Halfling, halflingPickerActivate, HalflingPercent, halflingPercentChosen, 5f));

            CreateTown = new Button
            {
                BackgroundColor = Color.DarkGoldenrod,
                Text = "Generate Town",
                IsVisible = true,
                Margin = new Thickness(15)
            };
            CreateTown.SetAppThemeColor(Button.TextColorProperty, Color.Black, Color.White);
            CreateTown.Clicked += CreateTownSelected;
            mainStack.Children.Add(CreateTown);

            MainScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = mainStack
            };

            loading = new ActivityIndicator
            {
                IsVisible = false,
                IsRunning = true,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            var grid = new Grid();
            grid.Children.Add(MainScroll);
            grid.Children.Add(loading);
            Content = grid;
        }

        Label HeaderLabel(string text)
        {
            var label = new Label { Text = text, FontSize = 28, Margin = new Thickness(7, 0, 7, 0) };
            label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            return label;
        }

        /// <summary>
        /// Items keep the order given, so SelectedIndex maps to that list; for Economy, 0 is "Poor"
        /// and 4 is "Wealthy".
        /// </summary>
        Picker ChoicePicker(EventHandler chosen, params string[] items)
        {
            var picker = new Picker { Margin = new Thickness(7, 0, 7, 0) };
            // The label has no grow factor set, so the picker takes the row's remaining width.
            FlexLayout.SetGrow(picker, 10f);
            picker.SetAppThemeColor(Picker.TextColorProperty, Color.Black, Color.White);
            picker.SetAppThemeColor(BackgroundColorProperty, Color.White, Color.Black);
            foreach (var item in items)
            {
                picker.Items.Add(item);
            }
            picker.SelectedIndexChanged += chosen;
            return picker;
        }

        FlexLayout ChoiceRow(string text, Picker picker)
        {
            var row = new FlexLayout();
            var label = HeaderLabel(text);
            FlexLayout.SetAlignSelf(label, FlexAlignSelf.Center);
            row.Children.Add(label);
            row.Children.Add(picker);
            return row;
        }

        /// <summary>
        /// Grow sets how much free row width the percentage picker claims; rows use 3, 5 or 10.
        /// </summary>
        FlexLayout RaceRow(string race, Switch toggle, EventHandler<ToggledEventArgs> toggled, Picker percent, EventHandler chosen, float grow)
        {
            var row = new FlexLayout();

            var label = new Label { Text = race, Margin = new Thickness(7, 0, 7, 0) };
            FlexLayout.SetAlignSelf(label, FlexAlignSelf.Center);
            label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            row.Children.Add(label);

            toggle.IsToggled = false;
            toggle.Margin = new Thickness(7, 0, 7, 0);
            toggle.Toggled += toggled;
            row.Children.Add(toggle);

            // The percentage picker starts hidden and has no items added here.
            percent.IsVisible = false;
            percent.Title = "Percentage";
            FlexLayout.SetGrow(percent, grow);
            percent.SetAppThemeColor(Picker.TextColorProperty, Color.Black, Color.White);
            percent.SetAppThemeColor(BackgroundColorProperty, Color.White, Color.Black);
            percent.SelectedIndexChanged += chosen;
            row.Children.Add(percent);

            return row;
        }

        #endregion
    }
}
