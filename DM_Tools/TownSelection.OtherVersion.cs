/*
 * Collects a town's name, economy, size and per-race percentages from the page's controls into
 * fields, then on the create button builds and saves a town file. Each picker handler writes one
 * field, while each race switch only shows or hides its percentage picker; createTown later reads
 * that visibility to choose between the stored percentage and "none". createTown refills the
 * shared App item lists from SQLite, draws random positions into the JSON id strings, resolves
 * each id to an item through MainPage.Find, and writes a positional JSON array through
 * ISaveAndLoad. CreateTownSelected wraps that call, guarding the button and reporting the outcome.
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
        #region Constructor
        /// <summary>
        /// Holds the index most recently drawn in createTown; every pick reuses it and appends its
        /// value to townInfo right after the lookup.
        /// </summary>
        int number = 0;
        string town_location;
        string dbloc;
        public TownSelection()
        {
            // InitializeComponent must run first so that the named controls exist before anything
            // touches them.
            InitializeComponent();
            BackgroundColor = App.background;


        }
        #endregion

        #region Event handlers

        /// <summary>
        /// town_name stays null until this fires; createTown saves it first and derives the file
        /// name from it.
        /// </summary>
        void nameAdded(object sender, EventArgs e)
        {
            town_name = TownName.Text;


            
        }

        void EconomyChosen(object sender, EventArgs e)
        {
            // Index 0 to 4 maps onto the economy strings that createTown's switch expects. An
            // index of -1 means nothing is selected, and it leaves town_economy as it was, as does
            // any index outside 0 to 4.
            int selectedIndex = ((Picker)sender).SelectedIndex;

            switch (selectedIndex)
            {
                case -1:
                    break;
                case 0:
                    town_economy = "Poor";
                    break;
                case 1:
                    town_economy = "Healing";
                    break;
                case 2:
                    town_economy = "Fine";
                    break;
                case 3:
                    town_economy = "Healthy";
                    break;
                case 4:
                    town_economy = "Wealthy";
                    break;
            }
        }

        void SizeChosen(object sender, EventArgs e)
        {
            // These strings must match createTown's size switch exactly, because that switch sets
            // town_multiplier, which in turn fixes how many goods rounds run.
            int selectedSizeIndex = ((Picker)sender).SelectedIndex;

            switch (selectedSizeIndex)
            {
                case -1:
                    break;
                case 0:
                    town_size = "Tiny";
                    break;
                case 1:
                    town_size = "Small";
                    break;
                case 2:
                    town_size = "Medium";
                    break;
                case 3:
                    town_size = "Large";
                    break;
                case 4:
                    town_size = "City";
                    break;
            }
        }


        void humanPercentChosen(object sender, EventArgs e)
        {
            int selectedPIndex = ((Picker)sender).SelectedIndex;

            // Passes the index and the current value to PickerPercentChecker.ActivatePercent and
            // stores its result; every race handler below does the same with its own field.
            town_human_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_human_percentage);
        }

        void halfelfPercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_halfelf_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_halfelf_percentage);
        }

        void highelfPercentChosen(object sender, EventArgs e)
        {
            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_highelf_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_highelf_percentage);

        }

        void elfPercentChosen(object sender, EventArgs e)
        {
            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_elf_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_elf_percentage);


        }

        void dwarfPercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_dwarf_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_dwarf_percentage);


        }

        void hilldwarfPercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_hilldwarf_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_hilldwarf_percentage);


        }

        void rockgnomePercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_rockgnome_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_rockgnome_percentage);


        }

        void gnomePercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_gnome_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_gnome_percentage);


        }

        void tieflingPercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_tiefling_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_tiefling_percentage);


        }

        void halforcPercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            // The half-orc picker writes town_orc_percentage, which createTown saves in the
            // half-orc slot.
            town_orc_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_orc_percentage);


        }

        void dragonbornPercentChosen(object sender, EventArgs e)
        {

            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_dragonborn_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_dragonborn_percentage);


        }

        void halflingPercentChosen(object sender, EventArgs e)
        {
            int selectedPIndex = ((Picker)sender).SelectedIndex;

            town_halfling_percentage = DM_Tools.PickerPercentChecker.ActivatePercent(selectedPIndex, town_halfling_percentage);


        }

        async void CreateTownSelected(object sender, EventArgs e)
        {
            // Relabelling the button and making it InputTransparent lets further taps fall through
            // while the town is being built.
            CreateTown.Text = "Creating...";
            CreateTown.InputTransparent = true;
            loading.IsVisible = true;
            loading.IsRunning = true;
            string newTown;
            try
            {
                // createTown runs synchronously here. Only after it returns is the page popped and
                // the returned message shown. Any exception from it, including the one thrown when
                // the database file is missing, skips both steps and lands in the catch.
                newTown = createTown();
                await Navigation.PopAsync();
                await DisplayAlert("Town Created!", newTown, "OK");
            }
            catch(Exception ex)
            {
                // The exception's message is appended so that the user sees the cause, such as the
                // move-the-database text thrown in createTown.
                await DisplayAlert("Error!", "Something went wrong while creating your town. " + ex.Message, "OK");
            }
            // These lines run after both the success path and the error path, so the spinner and
            // the button are always restored.
            loading.IsVisible = false;
            loading.IsRunning = false;
            CreateTown.Text = "Generate Town";
            CreateTown.InputTransparent = false;

        }

        void humanPickerActivate(object sender, ToggledEventArgs e)
        {
            // The picker's visibility follows the switch. createTown tests that visibility, not
            // the switch itself, when choosing between the percentage and "none".
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                HumanPercent.IsVisible = true;
            }
            else
            {
                HumanPercent.IsVisible = false;
            }
        }

        void halfelfPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                HalfElfPercent.IsVisible = true;
            }
            else
            {
                HalfElfPercent.IsVisible = false;
            }
        }

        void highelfPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                HighElfPercent.IsVisible = true;
            }
            else
            {
                HighElfPercent.IsVisible = false;
            }
        }

        void elfPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                ElfPercent.IsVisible = true;
            }
            else
            {
                ElfPercent.IsVisible = false;
            }
        }

        void dwarfPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                DwarfPercent.IsVisible = true;
            }
            else
            {
                DwarfPercent.IsVisible = false;
            }
        }

        void hilldwarfPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                HillDwarfPercent.IsVisible = true;
            }
            else
            {
                HillDwarfPercent.IsVisible = false;
            }
        }

        void rockgnomePickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                RockGnomePercent.IsVisible = true;

            }
            else
            {
                RockGnomePercent.IsVisible = false;
            }
        }

        void gnomePickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                GnomePercent.IsVisible = true;

            }
            else
            {
                GnomePercent.IsVisible = false;
            }
        }

        void tieflingPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                TieflingPercent.IsVisible = true;

            }
            else
            {
                TieflingPercent.IsVisible = false;
            }
        }

        void halforcPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                HalfOrcPercent.IsVisible = true;

            }
            else
            {
                HalfOrcPercent.IsVisible = false;
            }
        }

        void dragonbornPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                DragonBornPercent.IsVisible = true;

            }
            else
            {
                DragonBornPercent.IsVisible = false;
            }
        }

        void halflingPickerActivate(object sender, ToggledEventArgs e)
        {
            var toggledSwitch = (Switch)sender;
            var toggleState = toggledSwitch.IsToggled;
            if (toggleState)
            {
                HalflingPercent.IsVisible = true;
            }
            else
            {
                // This is the last of the twelve race switches. The order of the race blocks in
                // createTown, not the order of these handlers, fixes the saved layout.
                HalflingPercent.IsVisible = false;
            }
        }

        #endregion

        #region method

        string createTown()
        {
            // townInfo is positional: each entry's meaning comes only from its index, so the order
            // of the Adds below is the file layout. The order is name, economy and size; then one
            // pair per race from human to halfling; then four App settings; then a count, the
            // drawn indexes, and the two item JSON strings.
            var townInfo = new List<String>();
            //static and dynamic info
            townInfo.Add(town_name);
            townInfo.Add(town_economy);
            townInfo.Add(town_size);
            // Each race adds its switch state as "True" or "False", followed by either its
            // percentage or "none". Human switched off gives "False", "none"; switched on with 25
            // chosen, it gives "True", "25".
            if (HumanPercent.IsVisible == true)
            {
                townInfo.Add(Human.IsToggled.ToString());
                townInfo.Add(town_human_percentage.ToString());
            }
            else
            {
                townInfo.Add(Human.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (HalfElfPercent.IsVisible == true)
            {
                townInfo.Add(HalfElf.IsToggled.ToString());
                townInfo.Add(town_halfelf_percentage.ToString());
            }
            else
            {
                townInfo.Add(HalfElf.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (HighElfPercent.IsVisible == true)
            {
                townInfo.Add(HighElf.IsToggled.ToString());
                townInfo.Add(town_highelf_percentage.ToString());
            }
            else
            {
                townInfo.Add(HighElf.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (ElfPercent.IsVisible == true)
            {
                townInfo.Add(Elf.IsToggled.ToString());
                townInfo.Add(town_elf_percentage.ToString());
            }
            else
            {
                townInfo.Add(Elf.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (DwarfPercent.IsVisible == true)
            {
                townInfo.Add(Dwarf.IsToggled.ToString());
                townInfo.Add(town_dwarf_percentage.ToString());
            }
            else
            {
                townInfo.Add(Dwarf.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (HillDwarfPercent.IsVisible == true)
            {
                townInfo.Add(HillDwarf.IsToggled.ToString());
                townInfo.Add(town_hilldwarf_percentage.ToString());
            }
            else
            {
                townInfo.Add(HillDwarf.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (RockGnomePercent.IsVisible == true)
            {
                townInfo.Add(RockGnome.IsToggled.ToString());
                townInfo.Add(town_rockgnome_percentage.ToString());
            }
            else
            {
                townInfo.Add(RockGnome.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (GnomePercent.IsVisible == true)
            {
                townInfo.Add(Gnome.IsToggled.ToString());
                townInfo.Add(town_gnome_percentage.ToString());
            }
            else
            {
                townInfo.Add(Gnome.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (TieflingPercent.IsVisible == true)
            {
                townInfo.Add(Tiefling.IsToggled.ToString());
                townInfo.Add(town_tiefling_percentage.ToString());
            }
            else
            {
                townInfo.Add(Tiefling.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (HalfOrcPercent.IsVisible == true)
            {
                townInfo.Add(HalfOrc.IsToggled.ToString());
                townInfo.Add(town_orc_percentage.ToString());
            }
            else
            {
                townInfo.Add(HalfOrc.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (DragonBornPercent.IsVisible == true)
            {
                townInfo.Add(Dragonborn.IsToggled.ToString());
                townInfo.Add(town_dragonborn_percentage.ToString());
            }
            else
            {
                townInfo.Add(Dragonborn.IsToggled.ToString());
                townInfo.Add("none");
            }
            if (HalflingPercent.IsVisible == true)
            {
                townInfo.Add(Halfling.IsToggled.ToString());
                townInfo.Add(town_halfling_percentage.ToString());
            }
            else
            {
                townInfo.Add(Halfling.IsToggled.ToString());
                townInfo.Add("none");
            }
            // These App settings are saved exactly as read; the data source and the banned
            // material list also steer the lookups below.
            string town_banned_races = App.town_banned_races;
            string DM_mode = App.DM_mode;
            string data_source_location = App.custom_data_source;
            string banned_material_list = App.banned_material_list;

            townInfo.Add(town_banned_races);
            townInfo.Add(DM_mode);
            townInfo.Add(data_source_location);
            townInfo.Add(banned_material_list);

            //static goods lists
            List<Item> mundaneGoodsList = App.mundaneGoodsList;
            List<Item> magicGoodsList = App.magicGoodsList;
            // The locals refer to the same List objects that App holds, so clearing them empties
            // App's lists; the queries then refill them with this town's rows.
            mundaneGoodsList.Clear();
            magicGoodsList.Clear();

            //dynamic goods list
            List<Item> townMundaneList = new List<Item> { };
            // These collect only the items drawn for this town and are serialised into the file at
            // the end.
            List<Item> townMagicList = new List<Item> { };

            //bool to check if db is custom or json, then edit string accordingly
            if (File.Exists(data_source_location))
            {
                // dbloc takes the custom source path when that file exists and the fixed device
                // path otherwise; the queries below run on App.conn.
                dbloc = @"" + data_source_location;
            }
            else
            {
                dbloc = @"/storage/emulated/0/DnDTownGenDB.db3";
            }

            // townlist supplies the group numbers. The other lists are read only for their Count,
            // which bounds each random index: 3, 3, 7, 2, 6, 1, 2 and 4.
            var townlist = new List<int> { 100, 200, 300 };
            var city_mundane = new List<int> { 3215, 4037, 2835 };
            var city_magic = new List<int> { 3024, 11026, 11027 };
            var city_mundane_uncommon_weapons = new List<int> { 103, 4026, 4034, 4063, 4067, 4068, 104 };
            var city_mundane_rare_weapons = new List<int> { 4040, 2008 };
            var city_mundane_uncommon_armor = new List<int> { 315, 4039, 4048, 4051, 4053, 4057 };
            var city_mundane_rare_armor = new List<int> { 4061 };
            var city_mundane_uncommon_generic = new List<int> { 4015, 4025 };
            var city_mundane_rare_generic = new List<int> { 4008, 4042, 4064, 4066 };

            //Town economy and size switches


            switch (town_economy)
            {
                // Poor and Healing give group 100, Fine gives 200, and Healthy and Wealthy give
                // 300. An unset economy matches no case and leaves the field unchanged.
                case "Poor":
                    town_multiplier_group = townlist[0];
                    break;
                case "Healing":
                    town_multiplier_group = townlist[0];
                    break;
                case "Fine":
                    town_multiplier_group = townlist[1];
                    break;
                case "Healthy":
                    town_multiplier_group = townlist[2];
                    break;
                case "Wealthy":
                    town_multiplier_group = townlist[2];
                    break;
            }
            // The ceiling of town_multiplier is the number of goods rounds: Tiny gives 3, Small
            // 6.5 gives 7, Medium 12.5 gives 13, Large 17.5 gives 18 and City 23.5 gives 24. City
            // also forces group 300 whatever the economy chose.
            switch (town_size)
            {
                case "Tiny":
                    town_multiplier = 3.0;
                    break;
                case "Small":
                    town_multiplier = 6.5;
                    break;
                case "Medium":
                    town_multiplier = 12.5;
                    break;
                case "Large":
                    town_multiplier = 17.5;
                    break;
                case "City":
                    town_multiplier = 23.5;
                    town_multiplier_group = townlist[2];
                    break;
            }

            // Saves city_mundane's count, "3", ahead of the drawn indexes.
            townInfo.Add(city_mundane.Count.ToString());

            // A single command serves every query below; its positional parameters are cleared
            // before each reuse.
            using var cmd = App.conn.Conn.CreateCommand();
            //MagicItems
            cmd.CommandText = @"SELECT ID, Name, Cost, Weight, RarityID, ContentID FROM MagicItems WHERE NOT ContentID IN (Select value FROM json_each(?)) AND NOT RarityID IN (Select value FROM json_each(?)) AND ID in (Select value FROM json_each(?))";
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = App.banned_material_list });
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = "[6,7,11]" });
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_magic_list });

            using (cmd)
            {
                using (var sqlversion = cmd.ExecuteReader())
                {
                    while (sqlversion.Read())
                    {
                        // Only the first four columns are read; RarityID and ContentID serve the
                        // filter alone.
                        magicGoodsList.Add(new Item
                        {
                            id = sqlversion.GetInt32(0),
                            Name = sqlversion.GetString(1),
                            Cost = sqlversion.GetString(2),
                            Weight = sqlversion.GetString(3),
                        });
                    }
                }
            }



            //MundaneItems
            cmd.Parameters.Clear();
            // The mundane query has no rarity condition, so it binds only two parameters: the
            // banned content and the ID list.
            cmd.CommandText = @"SELECT ID, Name, Cost, Weight FROM MundaneItems WHERE NOT ContentID IN (Select value FROM json_each(?)) AND ID in (Select value FROM json_each(?))";
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = banned_material_list });
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });

            using (cmd)
            {
                using (var sqlversion = cmd.ExecuteReader())
                {
                    while (sqlversion.Read())
                    {
                        mundaneGoodsList.Add(new Item
                        {
                            id = sqlversion.GetInt32(0),
                            Name = sqlversion.GetString(1),
                            Cost = sqlversion.GetString(2),
                            Weight = sqlversion.GetString(3),
                        });
                    }
                }
            }



            //Mundane General Goods
            var r = new Random();

            // Each pick draws an index, asks SQLite for the element at that position of the JSON
            // id array (json_each's key is the array position), and passes the result to
            // MainPage.Find with the list filled above. city_mundane.Count is 3, so number is 0, 1
            // or 2. The drawn index, not the id, goes into townInfo.
            number = r.Next(0, city_mundane.Count);
            cmd.Parameters.Clear();

            cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list, DbType = System.Data.DbType.String });
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });




            var itemID = MainPage.runSQLIntCommandDB(cmd);
            townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
            townInfo.Add(number.ToString());

            // One magic item is always added: r.Next(0, 3) selects key 0, 1 or 2 of
            // town_magic_list.
            number = r.Next(0, city_magic.Count);
            cmd.Parameters.Clear();

            cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_magic_list });
            cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

            itemID = MainPage.runSQLIntCommandDB(cmd);
            townMagicList.Add(MainPage.Find(magicGoodsList, itemID));
            townInfo.Add(number.ToString());

            // Only a City gets these six extra mundane picks, and all of them read
            // town_mundane_list. Each list's Count sets only the range of keys; for example, the 7
            // uncommon weapons give keys 0 to 6.
            if (town_size == "City")
            {
                //City mundane items
                number = r.Next(0, city_mundane_uncommon_weapons.Count);
                cmd.Parameters.Clear();

                cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                itemID = MainPage.runSQLIntCommandDB(cmd);
                townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                townInfo.Add(number.ToString());

                number = r.Next(0, city_mundane_rare_weapons.Count);
                cmd.Parameters.Clear();

                cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                itemID = MainPage.runSQLIntCommandDB(cmd);
                townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                townInfo.Add(number.ToString());

                number = r.Next(0, city_mundane_uncommon_armor.Count);
                cmd.Parameters.Clear();

                cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                itemID = MainPage.runSQLIntCommandDB(cmd);
                townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                townInfo.Add(number.ToString());

                number = r.Next(0, city_mundane_rare_armor.Count);
                cmd.Parameters.Clear();

                cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                itemID = MainPage.runSQLIntCommandDB(cmd);
                townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                townInfo.Add(number.ToString());

                number = r.Next(0, city_mundane_uncommon_generic.Count);
                cmd.Parameters.Clear();

                cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                itemID = MainPage.runSQLIntCommandDB(cmd);
                townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                townInfo.Add(number.ToString());

                number = r.Next(0, city_mundane_rare_generic.Count);
                cmd.Parameters.Clear();

                cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                itemID = MainPage.runSQLIntCommandDB(cmd);
                townMundaneList.Add(MainPage.Find(mundaneGoodsList,itemID));
                townInfo.Add(number.ToString());

            }

            //goods economy
            var num = r.Next(1, 4);
            // For a Medium town, 12.5 rounds up to 13 rounds. Until a size is matched, the
            // multiplier keeps its initial 0 and no rounds run.
            var wholenum = Math.Ceiling(town_multiplier);

            for (int i = 0; i < wholenum; i++)
            {

                // Each round adds one magic item, then one mundane item, and saves both indexes in
                // that order.
                number = r.Next(0, city_magic.Count);
                cmd.Parameters.Clear();

                cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_magic_list });
                cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                itemID = MainPage.runSQLIntCommandDB(cmd);
                townMagicList.Add(MainPage.Find(magicGoodsList, itemID));
                townInfo.Add(number.ToString());

                // num 1 draws from 3 keys, num 2 from 6 and num 3 from 7, all of them in
                // town_mundane_list.
                if (num == 1)
                {

                    number = r.Next(0, city_mundane.Count);
                    cmd.Parameters.Clear();

                    cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                    cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                    cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                    itemID = MainPage.runSQLIntCommandDB(cmd);
                    townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                    townInfo.Add(number.ToString());

                }
                else if (num == 2)
                {
                    number = r.Next(0, city_mundane_uncommon_armor.Count);
                    cmd.Parameters.Clear();

                    cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                    cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                    cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                    itemID = MainPage.runSQLIntCommandDB(cmd);
                    townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                    townInfo.Add(number.ToString());

                }
                else
                {
                    number = r.Next(0, city_mundane_uncommon_weapons.Count);
                    cmd.Parameters.Clear();

                    cmd.CommandText = "SELECT value FROM json_each(?) where key = ?";
                    cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = town_mundane_list });
                    cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter() { Value = number });

                    itemID = MainPage.runSQLIntCommandDB(cmd);
                    townMundaneList.Add(MainPage.Find(mundaneGoodsList, itemID));
                    townInfo.Add(number.ToString());

                }
            }

            //convert the lists to JSON
            string magicItemsJSON = Newtonsoft.Json.JsonConvert.SerializeObject(townMagicList);
            string mundaneItemsJSON = Newtonsoft.Json.JsonConvert.SerializeObject(townMundaneList);
            townInfo.Add(magicItemsJSON);
            townInfo.Add(mundaneItemsJSON);

            //convert the townInfo to JSON
            string townInfoJSON = Newtonsoft.Json.JsonConvert.SerializeObject(townInfo);

            //write the town all of its attributes to a text file user can save

            string filename = town_name.Replace(" ", "_");

            // On UWP, "Old Mill" is saved as Old_Mill.dmt. Elsewhere, saving needs CheckIfExists
            // to find DnDTownGenDB.db3, and the platform name is prefixed, as in
            // AndroidOld_Mill.dmt. A null town_name makes Replace throw, and the handler then
            // shows the error.
            if (Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.UWP)
            {
                DependencyService.Get<ISaveAndLoad>().SaveText(filename + ".dmt", townInfoJSON);
                // This DisplayAlert is not awaited, so createTown carries on and returns without
                // waiting for it.
                DisplayAlert("", "Town Created at My Documents/DMT_SaveData/" + filename + ".dmt", "OK");
            }
            else
            {
                bool checkAndroid = DependencyService.Get<ISaveAndLoad>().CheckIfExists("DnDTownGenDB.db3");
                if (checkAndroid == true)
                {
                    DependencyService.Get<ISaveAndLoad>().SaveText(Xamarin.Essentials.DeviceInfo.Platform + filename + ".dmt", townInfoJSON);
                    DisplayAlert("", "Town Created at Home/DMT_SaveData/" + Xamarin.Essentials.DeviceInfo.Platform + filename + ".dmt", "OK");
                }
                else
                {
                    // The throw happens before anything is saved; CreateTownSelected catches it
                    // and shows this text.
                    throw new Exception("Please move your database to Home/SoSD to generate towns using your own versions of the material books");
                }
            }
            

            // CreateTownSelected shows this text after popping the page.
            return "Town Created at " + App.data_full_save + filename + ".dmt";
        }
        #endregion

        #region variables
        /// <summary>
        /// Set by the size switch and rounded up in createTown to give the number of goods rounds.
        /// </summary>
        public double town_multiplier;
        /// <summary>
        /// Set from townlist by the economy switch, and forced to 300 for a City.
        /// </summary>
        public int town_multiplier_group;
        public string town_name;
        public string town_economy;
        public string town_size;
        /// <summary>
        /// This JSON array of magic ids filters the magic query, and the lookups read single
        /// entries from it by position.
        /// </summary>
        public string town_magic_list = 
            @"[
        24933,
        17299,
        10872,
        22830,
        15346,
        14542,
        29328,
        27807,
        11244,
        21437,
        18512,
        24798,
        20470,
        22368,
        9910,
        11731,
        23535,
        28524,
        20035,
        2599,
        26135,
        27859,
        16894,
        12904,
        7208,
        20081,
        26495,
        9944,
        26131,
        15035,
        20802,
        2315,
        19812,
        18231,
        29717,
        23311,
        9130,
        7059,
        22428,
        23052,
        4179,
        28672,
        24037,
        22493,
        21618,
        3196,
        19465,
        22417,
        5451,
        24166
        ]";
        /// <summary>
        /// Mundane ids in the same form, used by the mundane query and by every mundane pick.
        /// </summary>
        public string town_mundane_list = 
            @"[
       5472,
       12965,
       8102,
       15509,
       17597,
       9068,
       24505,
       23913,
       29888,
       1618,
       18617,
       1230,
       28093,
       17178,
       18333,
       14602,
       13795,
       4603,
       23602,
       27116,
       5806,
       32216,
       24003,
       4136,
       16161,
       2362,
       11878,
       4683,
       940,
       1329,
       21246,
       32150,
       17260,
       1662,
       13629,
       30599,
       24257,
       27559,
       16598,
       22103,
       17210,
       12902,
       30496,
       11890,
       4459,
       16234,
       7350,
       22164,
       12993,
       25927,
       4946,
       28472,
       5145,
       21238,
       16918,
       19727,
       27472,
       3925,
       44,
       27076,
       3418,
       13512,
       31434,
       21493,
       19678,
       27940,
       26750,
       30981,
       31351,
       14019,
       7536,
       25798,
       2407,
       31487,
       14212,
       19553,
       25891,
       25597,
       7181,
       1345,
       24398,
       21152,
       9640,
       6474,
       16024,
       13861,
       7396,
       11974,
       17422,
       19740,
       7820,
       8450,
       3430,
       7148,
       26225,
       24520,
       16415,
       8164,
       18603,
       22241,
       8027,
       26977,
       7993,
       9549,
       9485,
       20401,
       1075,
       1392,
       9182,
       15955,
       6791,
       12953,
       14456,
       14861,
       32259,
       9693,
       737
       ]";
        public string town_danger;
        public string[] banned_races;
        /// <summary>
        /// Each race starts at 0, is replaced by its picker handler, and its value is saved only
        /// while that race's picker is visible.
        /// </summary>
        public double town_human_percentage = 0;
        public double town_halfelf_percentage = 0;
        public double town_highelf_percentage = 0;
        public double town_elf_percentage = 0;
        public double town_dwarf_percentage = 0;
        public double town_hilldwarf_percentage = 0;
        public double town_rockgnome_percentage = 0;
        public double town_gnome_percentage = 0;
        public double town_tiefling_percentage = 0;
        public double town_orc_percentage = 0;
        public double town_dragonborn_percentage = 0;
        public double town_halfling_percentage = 0;
        public double[] town_percentages;
        #endregion

    }
}
