/*
 * Collects a town's name, economy, size and racial mix from a page of toggles and number pickers,
 * then opens a town generator page with those values. A single running total, TotalPercent, sets
 * how many whole-number choices each race picker lists. Turning a race's toggle on fills its
 * picker, and turning it off empties it. Choosing a human share lowers the total and refills the
 * other visible pickers. When the create button is pressed, every picker with a selection becomes
 * a race/percent entry; if no human share is being held off the total, three randomly drawn races
 * with preset shares are added as well.
 */
using NPC_Generator;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TownSelection : ContentPage
    {

        /// <summary>
        /// Exclusive upper bound for the percent pickers: a picker filled while this is 101 lists
        /// "0" to "100". Only humanPercentChosen lowers it, and the toggle-off handlers add a
        /// selected value back, so CreateTownSelected treats 101 as "no human share taken" and
        /// falls back to random races.
        /// </summary>
        private int TotalPercent;
        private string TownNameIN;
        /// <summary>
        /// Campaign and list view handed on to the generator page, used only when forCamp is true.
        /// </summary>
        private Game_Master_Tools.Campaign campaign;
        /// <summary>
        /// Chooses which TownGenerator constructor CreateTownSelected calls; it stays false when
        /// the page is built with the parameterless constructor.
        /// </summary>
        private bool forCamp;
        /// <summary>
        /// Economy and size start at these defaults, so a town can be created without touching
        /// either picker.
        /// </summary>
        private string EconomyIN = "Poor";
        private string SizeIN = "Tiny";
        private ListView townListView;
        /// <summary>
        /// Race entries passed to the generator; rebuilt from scratch on every create press so
        /// repeated presses don't pile up entries.
        /// </summary>
        private List<RacePercentNode> RacesIN = new List<RacePercentNode>();
        /// <summary>
        /// Pool of preset shares for random races; each random race takes one value out, so no
        /// value is handed out more times than it appears.
        /// </summary>
        private List<int> percents = new List<int>();
        /// <summary>
        /// Draws which pool slot a random race gets; separate from the generator that picks the
        /// races themselves.
        /// </summary>
        private Random percentRandom = new Random();

        /// <summary>
        /// Standalone use: with no campaign set, forCamp stays false and the generator page is
        /// opened without campaign data.
        /// </summary>
        public TownSelection()
        {
            InitializeComponent();
            // Set before any toggle fires, because the picker handlers use it as the loop bound
            // when listing percent choices.
            this.TotalPercent = 101;
            // Hidden until nameAdded sees a non-blank town name.
            CreateTown.IsVisible = false;
            CheckStatus();
        }

        /// <summary>
        /// Campaign use: keeps the campaign and its town list view so the generator page can
        /// receive them along with the town settings.
        /// </summary>
        public TownSelection(Game_Master_Tools.Campaign campIN, bool boolIN, ListView townListViewIN)
        {
            InitializeComponent();
            this.TotalPercent = 101;
            CreateTown.IsVisible = false;
            CheckStatus();
            this.forCamp = boolIN;
            this.campaign = campIN;
            this.townListView = townListViewIN;
        }

        private void CheckStatus()
        {

        }

        /// <summary>
        /// Runs as the name text changes; whitespace-only names such as "   " trim to "" and keep
        /// the create button hidden.
        /// </summary>
        private void nameAdded(object sender, EventArgs e)
        {
            if (TownName.Text.Trim() != "" && TownName.Text.Length > 0)
            {
                CreateTown.IsVisible = true;
            }
            else
            {
                CreateTown.IsVisible = false;
            }
        }

        /// <summary>
        /// Turns the current picker selections into RacePercentNode entries in a fixed race order
        /// (Human, High Elf, Elf, Dwarf, Hill Dwarf, Rock Gnome, Gnome, Half-Elf, Half-Orc,
        /// Halfling, Tiefling, Dragonborn), may append random races, then pushes the generator
        /// page.
        /// </summary>
        async private void CreateTownSelected(object sender, EventArgs e)
        {
            RacesIN = new List<RacePercentNode>();
            // One node is filled per race with a selection and replaced by a fresh node right
            // after it is added, so every list entry is a distinct object.
            RacePercentNode newNode = new RacePercentNode();
            if(HumanPercent.SelectedItem != null)
            {
                newNode.setRace("Human");
                // Picker items are the strings "0" to "100", so Convert.ToInt32 turns the chosen
                // item straight into the percent.
                newNode.setPercent(Convert.ToInt32(HumanPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (HighElfPercent.SelectedItem != null)
            {
                newNode.setRace("High Elf");
                newNode.setPercent(Convert.ToInt32(HighElfPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (ElfPercent.SelectedItem != null)
            {
                newNode.setRace("Elf");
                newNode.setPercent(Convert.ToInt32(ElfPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (DwarfPercent.SelectedItem != null)
            {
                newNode.setRace("Dwarf");
                newNode.setPercent(Convert.ToInt32(DwarfPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (HillDwarfPercent.SelectedItem != null)
            {
                newNode.setRace("Hill Dwarf");
                newNode.setPercent(Convert.ToInt32(HillDwarfPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (RockGnomePercent.SelectedItem != null)
            {
                newNode.setRace("Rock Gnome");
                newNode.setPercent(Convert.ToInt32(RockGnomePercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (GnomePercent.SelectedItem != null)
            {
                newNode.setRace("Gnome");
                newNode.setPercent(Convert.ToInt32(GnomePercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (HalfElfPercent.SelectedItem != null)
            {
                newNode.setRace("Half-Elf");
                newNode.setPercent(Convert.ToInt32(HalfElfPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (HalfOrcPercent.SelectedItem != null)
            {
                newNode.setRace("Half-Orc");
                newNode.setPercent(Convert.ToInt32(HalfOrcPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (HalflingPercent.SelectedItem != null)
            {
                newNode.setRace("Halfling");
                newNode.setPercent(Convert.ToInt32(HalflingPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (TieflingPercent.SelectedItem != null)
            {
                newNode.setRace("Tiefling");
                newNode.setPercent(Convert.ToInt32(TieflingPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            if (DragonBornPercent.SelectedItem != null)
            {
                newNode.setRace("Dragonborn");
                newNode.setPercent(Convert.ToInt32(DragonBornPercent.SelectedItem));
                RacesIN.Add(newNode);
                newNode = new RacePercentNode();
            }
            // Runs whenever the human share is not currently subtracted, even if other pickers
            // have selections, so random entries are appended after any picker-derived ones.
            if (this.TotalPercent == 101)
            {
                int human = 0;
                int highElf = 0;
                int elf = 0;
                int dwarf = 0;
                int spinRandom;
                int spinCap = 5;
                int spinCounter = 1;
                Random spinNumRandom = new Random();
                // Coin flip that picks one of two preset pools: 45/25/20/20 or 75/15/10/0.
                if(spinNumRandom.Next(0,2) == 1)
                {
                    human = 45;
                } else
                {
                    human = 75;
                }
                // Emptied first because the field survives between presses; without this, earlier
                // pools would add extra values to the draw.
                percents.Clear();
                percents.Add(human);
                // Each later share follows from the one before it: human 45 leads to high elf 25,
                // which leads to elf 20 and then dwarf 20; human 75 leads to 15, then 10, then 0.
                if(human == 45)
                {
                    highElf = 25;
                } else
                {
                    highElf = 15;
                }
                percents.Add(highElf);
                if(highElf == 25)
                {
                    elf = 20;
                } else
                {
                    elf = 10;
                }
                percents.Add(elf);
                if(elf == 20)
                {
                    dwarf = 20;
                } else
                {
                    // In the 75 pool one value is 0, so a random race can be assigned a 0 percent
                    // share.
                    dwarf = 0;
                }
                percents.Add(dwarf);

                int raceNum = spinNumRandom.Next(0,9);
                int subRace = 0;
                // Exactly three random races are drawn; the same race can come up more than once,
                // giving repeated entries.
                for(int i = 0; i < 3; i++)
                {
                    // Values 0 to 8 each map to one race group below; groups with subraces split
                    // further with a second roll.
                    raceNum = spinNumRandom.Next(0, 9);
                    if (raceNum == 0)
                    {
                        newNode.setRace("Human");
                        percentRandom.Next(0, spinCap);
                        // spinCap minus spinCounter matches the pool size on each pass: 5-1=4
                        // gives index 0..3 from four values, then 5-2=3 gives 0..2 from three,
                        // then 5-3=2 gives 0..1 from two. One pool value is always left unused.
                        spinRandom = percentRandom.Next(0, (spinCap-spinCounter));
                        newNode.setPercent(percents[spinRandom]);
                        // Removes by value, not by index; with two 20s in the pool it takes out
                        // the first 20, which still shrinks the pool by one and keeps the next
                        // index range valid.
                        percents.Remove(percents[spinRandom]);
                        RacesIN.Add(newNode);
                        newNode = new RacePercentNode();
                    } else if (raceNum == 1)
                    {
                        // Roll 0..14: 0 to 6 gives High Elf, and 7 to 14 (both remaining branches)
                        // gives Elf, so Elf is slightly more likely, 8 in 15.
                        subRace = spinNumRandom.Next(0,15);
                        if(subRace >= 0 && subRace <= 6)
                        {
                            newNode.setRace("High Elf");
                            percentRandom.Next(0, spinCap);
                            spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                            newNode.setPercent(percents[spinRandom]);
                            percents.Remove(percents[spinRandom]);
                            RacesIN.Add(newNode);
                            newNode = new RacePercentNode();
                        } else if(subRace >= 7 && subRace <= 13) 
                        {
                            newNode.setRace("Elf");
                            percentRandom.Next(0, spinCap);
                            spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                            newNode.setPercent(percents[spinRandom]);
                            percents.Remove(percents[spinRandom]);
                            RacesIN.Add(newNode);
                            newNode = new RacePercentNode();
                        }
                        else
                        {
                            newNode.setRace("Elf");
                            percentRandom.Next(0, spinCap);
                            spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                            newNode.setPercent(percents[spinRandom]);
                            percents.Remove(percents[spinRandom]);
                            RacesIN.Add(newNode);
                            newNode = new RacePercentNode();
                        }
                    } else if (raceNum == 2)
                    {
                        newNode.setRace("Half-Elf");
                        percentRandom.Next(0, spinCap);
                        spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                        newNode.setPercent(percents[spinRandom]);
                        percents.Remove(percents[spinRandom]);
                        RacesIN.Add(newNode);
                        newNode = new RacePercentNode();
                    } else if (raceNum == 3)
                    {
                        newNode.setRace("Half-Orc");
                        percentRandom.Next(0, spinCap);
                        spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                        newNode.setPercent(percents[spinRandom]);
                        percents.Remove(percents[spinRandom]);
                        RacesIN.Add(newNode);
                        newNode = new RacePercentNode();
                    } else if (raceNum == 4)
                    {
                        // Even split between Rock Gnome and Gnome.
                        subRace = spinNumRandom.Next(0, 2);
                        if (subRace == 0)
                        {
                            newNode.setRace("Rock Gnome");
                            percentRandom.Next(0, spinCap);
                            spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                            newNode.setPercent(percents[spinRandom]);
                            percents.Remove(percents[spinRandom]);
                            RacesIN.Add(newNode);
                            newNode = new RacePercentNode();
                        } else
                        {
                            newNode.setRace("Gnome");
                            percentRandom.Next(0, spinCap);
                            spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                            newNode.setPercent(percents[spinRandom]);
                            percents.Remove(percents[spinRandom]);
                            RacesIN.Add(newNode);
                            newNode = new RacePercentNode();
                        }
                    } else if (raceNum == 5)
                    {
                        newNode.setRace("Halfling");
                        percentRandom.Next(0, spinCap);
                        spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                        newNode.setPercent(percents[spinRandom]);
                        percents.Remove(percents[spinRandom]);
                        RacesIN.Add(newNode);
                        newNode = new RacePercentNode();
                    } else if (raceNum == 6)
                    {
                        newNode.setRace("Tiefling");
                        percentRandom.Next(0, spinCap);
                        spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                        newNode.setPercent(percents[spinRandom]);
                        percents.Remove(percents[spinRandom]);
                        RacesIN.Add(newNode);
                        newNode = new RacePercentNode();
                    } else if (raceNum == 7)
                    {
                        // Even split between Hill Dwarf and Dwarf.
                        subRace = spinNumRandom.Next(0, 2);
                        if (subRace == 0)
                        {
                            newNode.setRace("Hill Dwarf");
                            percentRandom.Next(0, spinCap);
                            spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                            newNode.setPercent(percents[spinRandom]);
                            percents.Remove(percents[spinRandom]);
                            RacesIN.Add(newNode);
                            newNode = new RacePercentNode();
                        } else
                        {
                            newNode.setRace("Dwarf");
                            percentRandom.Next(0, spinCap);
                            spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                            newNode.setPercent(percents[spinRandom]);
                            percents.Remove(percents[spinRandom]);
                            RacesIN.Add(newNode);
                            newNode = new RacePercentNode();
                        }
                    } else if (raceNum == 8)
                    {
                        newNode.setRace("Dragonborn");
                        percentRandom.Next(0, spinCap);
                        spinRandom = percentRandom.Next(0, (spinCap - spinCounter));
                        newNode.setPercent(percents[spinRandom]);
                        percents.Remove(percents[spinRandom]);
                        RacesIN.Add(newNode);
                        newNode = new RacePercentNode();
                    }
                    // Advanced after every pass, even though each of the 0..8 values adds a node,
                    // so the pool-size bound stays in step with the removals above.
                    spinCounter++;
                }
            }

            // Read at press time; nameAdded ensures the button is only visible while this is
            // non-blank.
            TownNameIN = TownName.Text;
            // Campaign pages get the campaign and town list view as well; otherwise only the town
            // settings are passed.
            if (forCamp)
            {
                await Navigation.PushAsync(new Creation.TownGenerator(RacesIN, EconomyIN, SizeIN, TownNameIN, campaign, townListView));
            }
            else
            {
                await Navigation.PushAsync(new Creation.TownGenerator(RacesIN, EconomyIN, SizeIN, TownNameIN));
            }
        }

        /// <summary>
        /// Stores the chosen economy text for the next create press; the cast assumes this handler
        /// is only wired to a Picker.
        /// </summary>
        private void EconomyChosen(object sender, EventArgs e)
        {
            Picker economyIN = (Picker)sender;
            EconomyIN = economyIN.SelectedItem.ToString();
            CheckStatus();
        }

        /// <summary>
        /// Same as EconomyChosen, but for town size.
        /// </summary>
        private void SizeChosen(object sender, EventArgs e)
        {
            Picker sizeIN = (Picker)sender;
            SizeIN = sizeIN.SelectedItem.ToString();
            CheckStatus();
        }   

        /// <summary>
        /// Toggle handler for humans; the other race toggle handlers below follow the same
        /// fill-on/empty-off pattern for their own picker.
        /// </summary>
        private void humanPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            // Re-enabled on every toggle because humanPercentChosen disables the picker once a
            // share is picked; toggling off and on again allows a new choice.
            HumanPercent.IsEnabled = true;
            if (Human.IsToggled)
            {
                HumanPercent.IsVisible = true;
                // Lists "0" up to TotalPercent-1: with the starting 101 that is "0".."100", and
                // after a human share of 40 (TotalPercent 61) it is "0".."60".
                for (int i = 0; i < TotalPercent; i++ )
                {
                    HumanPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            } else
            {
                HumanPercent.IsVisible = false;
                // The selected share is added to TotalPercent before Clear, because clearing the
                // items drops the selection and its value could not be read afterwards.
                if (HumanPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(HumanPercent.SelectedItem);
                }
                HumanPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// High elf toggle: fills its picker from the current TotalPercent when switched on, and
        /// adds any selected share to the total and empties the list when switched off.
        /// </summary>
        private void highelfPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            HighElfPercent.IsEnabled = true;
            if (HighElf.IsToggled)
            {
                HighElfPercent.IsVisible = true;
                // Bound is read when the toggle flips, so a high elf picker opened after a human
                // share was chosen already shows the reduced range.
                for (int i = 0; i < TotalPercent; i++)
                {
                    HighElfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                HighElfPercent.IsVisible = false;
                if (HighElfPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(HighElfPercent.SelectedItem);
                }
                HighElfPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Elf toggle, with the same fill and empty steps as the high elf handler.
        /// </summary>
        private void elfPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            ElfPercent.IsEnabled = true;
            if (Elf.IsToggled)
            {
                ElfPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    ElfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                ElfPercent.IsVisible = false;
                if (ElfPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(ElfPercent.SelectedItem);
                }
                ElfPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Hill dwarf toggle, with the same fill and empty steps.
        /// </summary>
        private void hilldwarfPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            HillDwarfPercent.IsEnabled = true;
            if (HillDwarf.IsToggled)
            {
                HillDwarfPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    HillDwarfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                HillDwarfPercent.IsVisible = false;
                if (HillDwarfPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(HillDwarfPercent.SelectedItem);
                }
                HillDwarfPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Dwarf toggle, with the same fill and empty steps.
        /// </summary>
        private void dwarfPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            DwarfPercent.IsEnabled = true;
            if (Dwarf.IsToggled)
            {
                DwarfPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    DwarfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                DwarfPercent.IsVisible = false;
                if (DwarfPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(DwarfPercent.SelectedItem);
                }
                DwarfPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Rock gnome toggle, with the same fill and empty steps.
        /// </summary>
        private void rockgnomePickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            RockGnomePercent.IsEnabled = true;
            if (RockGnome.IsToggled)
            {
                RockGnomePercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    RockGnomePercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                RockGnomePercent.IsVisible = false;
                if (RockGnomePercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(RockGnomePercent.SelectedItem);
                }
                RockGnomePercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Gnome toggle, with the same fill and empty steps.
        /// </summary>
        private void gnomePickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            GnomePercent.IsEnabled = true;
            if (Gnome.IsToggled)
            {
                GnomePercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    GnomePercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                GnomePercent.IsVisible = false;
                if (GnomePercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(GnomePercent.SelectedItem);
                }
                GnomePercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Half-elf toggle, with the same fill and empty steps.
        /// </summary>
        private void halfelfPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            HalfElfPercent.IsEnabled = true;
            if (HalfElf.IsToggled)
            {
                HalfElfPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    HalfElfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                HalfElfPercent.IsVisible = false;
                if (HalfElfPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(HalfElfPercent.SelectedItem);
                }
                HalfElfPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Half-orc toggle, with the same fill and empty steps.
        /// </summary>
        private void halforcPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            HalfOrcPercent.IsEnabled = true;
            if (HalfOrc.IsToggled)
            {
                HalfOrcPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    HalfOrcPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                HalfOrcPercent.IsVisible = false;
                if (HalfOrcPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(HalfOrcPercent.SelectedItem);
                }
                HalfOrcPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Tiefling toggle, with the same fill and empty steps.
        /// </summary>
        private void tieflingPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            TieflingPercent.IsEnabled = true;
            if (Tiefling.IsToggled)
            {
                TieflingPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    TieflingPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                TieflingPercent.IsVisible = false;
                if (TieflingPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(TieflingPercent.SelectedItem);
                }
                TieflingPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Dragonborn toggle, with the same fill and empty steps.
        /// </summary>
        private void dragonbornPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            DragonBornPercent.IsEnabled = true;
            if (Dragonborn.IsToggled)
            {
                DragonBornPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    DragonBornPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                DragonBornPercent.IsVisible = false;
                if (DragonBornPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(DragonBornPercent.SelectedItem);
                }
                DragonBornPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }

        /// <summary>
        /// Halfling toggle, with the same fill and empty steps.
        /// </summary>
        private void halflingPickerActivate(object sender, EventArgs e)
        {
            int PercentCounter = 0;
            HalflingPercent.IsEnabled = true;
            if (Halfling.IsToggled)
            {
                HalflingPercent.IsVisible = true;
                for (int i = 0; i < TotalPercent; i++)
                {
                    HalflingPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            else
            {
                HalflingPercent.IsVisible = false;
                if (HalflingPercent.SelectedItem != null)
                {
                    TotalPercent += Convert.ToInt32(HalflingPercent.SelectedItem);
                }
                HalflingPercent.Items.Clear();
                PercentCounter = 0;
            }
            CheckStatus();
        }


        /// <summary>
        /// After a human share is picked, takes it out of TotalPercent and rebuilds the lists of
        /// the other open pickers so their ranges reflect what is left. Example: picking 40 turns
        /// 101 into 61, and each visible, unselected picker then lists "0" to "60".
        /// </summary>
        private void humanPercentChosen(object sender, EventArgs e)
        {
            // Locks the human picker after a choice so the same share can't be subtracted again by
            // a second pick; the human toggle handler unlocks it.
            if(HumanPercent.SelectedItem != null)
            {
                HumanPercent.IsEnabled = false;
            }
            int PercentCounter = 0;
            // Only pickers without a selection are emptied, so shares already chosen for other
            // races keep their selected item.
            if(HighElfPercent.SelectedItem == null)
            {
                HighElfPercent.Items.Clear();
            }
            if (ElfPercent.SelectedItem == null)
            {
                ElfPercent.Items.Clear();
            }
            if (DwarfPercent.SelectedItem == null)
            {
                DwarfPercent.Items.Clear();
            }
            if (HillDwarfPercent.SelectedItem == null)
            {
                HillDwarfPercent.Items.Clear();
            }
            if (GnomePercent.SelectedItem == null)
            {
                GnomePercent.Items.Clear();
            }
            if (RockGnomePercent.SelectedItem == null)
            {
                RockGnomePercent.Items.Clear();
            }
            if (HalfElfPercent.SelectedItem == null)
            {
                HalfElfPercent.Items.Clear();
            }
            if (HalfOrcPercent.SelectedItem == null)
            {
                HalfOrcPercent.Items.Clear();
            }
            if (HalflingPercent.SelectedItem == null)
            {
                HalflingPercent.Items.Clear();
            }
            if (DragonBornPercent.SelectedItem == null)
            {
                DragonBornPercent.Items.Clear();
            }
            if (TieflingPercent.SelectedItem == null)
            {
                TieflingPercent.Items.Clear();
            }
            // A null SelectedItem converts to 0, so this subtracts nothing when the selection is
            // cleared.
            TotalPercent -= Convert.ToInt32(HumanPercent.SelectedItem);

            // Refill happens only for pickers whose toggle made them visible; hidden pickers stay
            // empty until their toggle fills them.
            if(HighElfPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    HighElfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            // PercentCounter is shared by all the refill loops, so it is reset to 0 before each
            // one; otherwise each later picker would start listing where the previous one stopped.
            PercentCounter = 0;
            if (ElfPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    ElfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (DwarfPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    DwarfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (HillDwarfPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    HillDwarfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (GnomePercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    GnomePercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (RockGnomePercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    RockGnomePercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (HalfElfPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    HalfElfPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (HalflingPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    HalflingPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (HalfOrcPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    HalfOrcPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (DragonBornPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    DragonBornPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            if (TieflingPercent.IsVisible)
            {
                for (int i = 0; i < TotalPercent; i++)
                {
                    TieflingPercent.Items.Add(Convert.ToString(PercentCounter));
                    PercentCounter++;
                }
            }
            PercentCounter = 0;
            CheckStatus();
        }
    }
}
