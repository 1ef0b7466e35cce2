/*
 * Builds a monster encounter for a campaign page and rates how hard it is, either as a new
 * encounter or by editing an existing one. Picking a category fills the monster list, and picking
 * a monster makes a detached copy that Add numbers and appends to currentMonsters. Adding and
 * removing monsters keep currentForce, the sum of their CR, in step, and updateDifficulty compares
 * it with partyTolerance from the party pickers. Add Encounter stores a new Encounter in the
 * campaign and Save writes the edited list back, and both save the campaign and drop the page
 * beneath this one from the navigation stack.
 */
using DM_Tools.Game_Master_Tools;
using DM_Tools.Monster_Library;
using NPC_Generator;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.MonsterGenerator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EcounterCreator : ContentPage
    {
        /// <summary>
        /// Set by the two parameterised constructors; with the parameterless one it stays null, so
        /// Add Encounter and Save fall into their catch alerts.
        /// </summary>
        Campaign camp;
        ListView encounters;
        Person currentMonster;
        List<Person> currentMonsters = new List<Person>();
        Encounter encounter;
        /// <summary>
        /// Party size times party level, and 0 until a party picker changes.
        /// </summary>
        float partyTolerance;
        /// <summary>
        /// Running total of getCR over currentMonsters; every add and remove adjusts it, so it must
        /// change together with the list.
        /// </summary>
        float currentForce;
        public EcounterCreator()
        {
            InitializeComponent();
        }

        public EcounterCreator(Campaign campIN, ListView encountersIN)
        {
            InitializeComponent();
            camp = campIN;
            encounters = encountersIN;
            addEncounter.IsVisible = true;
            encName.IsVisible = true;
            encNameLabel.IsVisible = true;
        }

        public EcounterCreator(Encounter encountersIN, Campaign campIN, string editExisting)
        {
           
            camp = campIN;
            encounter = encountersIN;
            currentMonsters = encounter.monsterList;
            InitializeComponent();
            addEncounter.IsVisible = false;
            saveEncounter.IsVisible = true;
            // Builds each monster's combatInfo line and adds its CR to currentForce, so an edited
            // encounter starts with its real force; the difficulty label still waits for a party
            // picker to change.
            for(int i = 0; i < encountersIN.monsterList.Count; i++)
            {
                encountersIN.monsterList[i].combatInfo = encountersIN.monsterList[i].getRace() + " " + 
                    encountersIN.monsterList[i].name + ": " + 
                    encountersIN.monsterList[i].getAC().ToString() + " AC, " + 
                    encountersIN.monsterList[i].MaxHP.ToString() + " HP";
                currentForce += encountersIN.monsterList[i].getCR();
            }
            currentMonsters = new List<Person>(encounter.monsterList);     //a copy: Save puts it in the encounter
            EncounterListView.ItemsSource = null;
            EncounterListView.ItemsSource = currentMonsters;
        }

        private void category_SelectedIndexChanged(object sender, EventArgs e)
        {
            customMonsters custom = new customMonsters();
            // Matches the picker text against fixed category names; any other text leaves
            // monsterList showing its previous source.
            if (category.SelectedItem.ToString() == "Aberration")
            {
                monsterList.ItemsSource = Monsters.Abberations;
            }
            else if (category.SelectedItem.ToString() == "Beast")
            {
                monsterList.ItemsSource = Monsters.Beasts;
            }
            else if (category.SelectedItem.ToString() == "Celestial")
            {
                monsterList.ItemsSource = Monsters.Celestial;
            }
            else if (category.SelectedItem.ToString() == "Construct")
            {
                monsterList.ItemsSource = Monsters.Construct;
            }
            else if (category.SelectedItem.ToString() == "Dragon")
            {
                monsterList.ItemsSource = Monsters.Dragon;
            }
            else if (category.SelectedItem.ToString() == "Elemental")
            {
                monsterList.ItemsSource = Monsters.Elemental;
            }
            else if (category.SelectedItem.ToString() == "Fiend")
            {
                monsterList.ItemsSource = Monsters.Fiend;
            }
            else if (category.SelectedItem.ToString() == "Fey")
            {
                monsterList.ItemsSource = Monsters.Fey;
            }
            else if (category.SelectedItem.ToString() == "Giant")
            {
                monsterList.ItemsSource = Monsters.Giant;
            }
            else if (category.SelectedItem.ToString() == "Humanoid")
            {
                monsterList.ItemsSource = Monsters.Humanoid;
            }
            else if (category.SelectedItem.ToString() == "Monstrosity")
            {
                monsterList.ItemsSource = Monsters.Monstrosity;
            }
            else if (category.SelectedItem.ToString() == "Ooze")
            {
                monsterList.ItemsSource = Monsters.Ooze;
            }
            else if (category.SelectedItem.ToString() == "Plant")
            {
                monsterList.ItemsSource = Monsters.Plant;
            }
            else if (category.SelectedItem.ToString() == "Undead")
            {
                monsterList.ItemsSource = Monsters.Undead;
            }
            else if (category.SelectedItem.ToString() == "Custom")
            {
                // Custom monsters are read fresh from customMonsters each time this category is
                // picked.
                monsterList.ItemsSource = custom.getCustomMonsters();
            }
        }
        private void partyLevel_SelectedIndexChanged(object sender, EventArgs e)
        //When party level change we set the power tolerance of the party because it might affect diffuculty value
        {
            // Example: a party of 4 at level 5 gives 20, which updateDifficulty then uses as the
            // Deadly threshold.
            partyTolerance = Convert.ToInt32(partySize.SelectedItem) * Convert.ToInt32(partyLevel.SelectedItem);
            updateDifficulty();
        }

        private void partySize_SelectedIndexChanged(object sender, EventArgs e)
        {
            partyTolerance = Convert.ToInt32(partySize.SelectedItem) * Convert.ToInt32(partyLevel.SelectedItem);
            updateDifficulty();
        }

        private void monsterList_SelectedIndexChanged(object sender, EventArgs e)
        //This allows for us to copy off the monster selected that you want to add to the encounter -- it is the basis that 
        //will be added upon adding, then we open up a new one so that the states are not directly tied
        {
            if (monsterList.SelectedItem != null)
            {
                // Only race, AC, HP and CR go into the new Person, so later renaming or numbering
                // in the encounter leaves the library entry unchanged.
                currentMonster = new Person(((Person)monsterList.SelectedItem).getRace(),
                        ((Person)monsterList.SelectedItem).getAC(), ((Person)monsterList.SelectedItem).HP, ((Person)monsterList.SelectedItem).getCR());
            }
            else
                currentMonster = null;
        }
        private async void addMonster_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (currentMonster != null)
                {
                    // Counts monsters already in the encounter whose race, lowercased and with
                    // trailing digits and spaces trimmed, equals this race. Example: with "Goblin
                    // 1" and "Goblin 2" present, the count is 2 and the new one becomes "Goblin
                    // 3".
                    var test = currentMonsters.Where(i => i.Race.ToLower().TrimEnd("0123456789 ".ToCharArray()) == currentMonster.Race.ToLower()).ToList();
                    currentMonster.Race = currentMonster.Race + " " + (test.Count() + 1).ToString();
                    // Uses the numbered race, so the list line shows which copy this is.
                    currentMonster.combatInfo = currentMonster.getRace() + " " + currentMonster.name + ": " + currentMonster.getAC().ToString() + " AC, " + currentMonster.MaxHP.ToString() + " HP";
                    currentMonsters.Add(currentMonster);
                    currentForce = currentForce + currentMonster.getCR();
                    currentMonster = null;
                    //Need to create a new monster so that the states are not directly bound
                    currentMonster = new Person(((Person)monsterList.SelectedItem).getRace(),
                        ((Person)monsterList.SelectedItem).getAC(), ((Person)monsterList.SelectedItem).HP, ((Person)monsterList.SelectedItem).getCR());
                    updateDifficulty();

                }
                // A List does not notify the view, so clearing and resetting ItemsSource is what
                // makes the list redraw.
                EncounterListView.ItemsSource = null;
                EncounterListView.ItemsSource = currentMonsters;
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, no monster displayed", "Okay");
            }
        }
        private void updateDifficulty()
        {
            //This is just checking the CR sum to see how it relates to difficulty
            if (currentForce <= partyTolerance / 5)
            {
                difficulty.Text = "Easy";
            }
            else if (currentForce <= partyTolerance / 4)
            {
                difficulty.Text = "Medium";
            }
            else if (currentForce <= partyTolerance)
            {
                difficulty.Text = "Hard";
            }
            else if (currentForce >= partyTolerance)
            {
                difficulty.Text = "Deadly";
            }
        }

        private async void EncounterListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if(await DisplayAlert("Remove Monster?", "Do you want to remove monster?", "Yes", "No"))
            {
                // Reads the list's selected item, which tapping sets, and subtracts its CR before
                // removing it so currentForce matches the shortened list.
                Person mon = (Person)EncounterListView.SelectedItem;
                currentForce = currentForce - mon.getCR();
                
                currentMonsters.Remove(mon);
                EncounterListView.ItemsSource = null;
                EncounterListView.ItemsSource = currentMonsters;
                updateDifficulty();
            }
        }

        private async void addEncounter_Clicked(object sender, EventArgs e)
        {
            try
            {
                Encounter encounter = new Encounter();
                // The encounter takes the same list object this page has been editing, not a copy.
                encounter.monsterList = currentMonsters;
                encounter.Name = encName.Text;
                // Needs the campaign and the ListView from the second constructor; without them an
                // exception leads to the error alert.
                camp.addEncounter(encounter);
                camp.saveCampaign();

                encounters.ItemsSource = null;
                // Resets the caller's ListView so it shows the campaign's updated encounter list.
                encounters.ItemsSource = camp.getEncounters();
                // Removes the page just below this one first, so the pop that follows lands two
                // levels back.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not add to campaign; please try again", "Okay");
            }
        }

        private async void saveEncounter_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Puts the copy made in the editing constructor back into the encounter being
                // edited before the campaign is saved.
                encounter.monsterList = currentMonsters;
                // Drops the page beneath this one while this page stays open, so going back later
                // skips that page.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                camp.saveCampaign();
                await DisplayAlert("Saved!", "Encounter Changes Saved", "Ok");
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not save; please try again", "Okay");
            }
        }
    }
}
