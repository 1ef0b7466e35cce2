using NPC_Generator;
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using DM_Tools.Monster_Library;
using Plugin;


namespace DM_Tools.MonsterGenerator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class customMonster : ContentPage
    {
        //List of custom monsters shown on the page
        private Monster_Library.customMonsters newCustomList = new Monster_Library.customMonsters();

        /// <summary>
        /// Binds the view to the live list object from customMonsters, so any removal from that
        /// list shows up after the view is rebound.
        /// </summary>
        public customMonster()
        {
            // Must run first, because it creates MonsterListView and the other named controls used
            // below.
            InitializeComponent();
            //Set up the monster list
            newCustomList = new Monster_Library.customMonsters();
            //assignt the temp monster list to the list view on the xaml page
            this.MonsterListView.ItemsSource = newCustomList.getCustomMonsters();
        }

        /// <summary>
        /// For checking to see if the monster is birthed yet or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void monsterName_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Call the method to check for the button
            checkForButton();
        }
        /// <summary>
        /// For checking to see if the monster is birthed yet or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void initBonus_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Call the method to check for the button
            checkForButton();
        }
        /// <summary>
        /// For checking to see if the monster is birthed yet or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AC_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Call the method to check for the button
            checkForButton();
        }
        /// <summary>
        /// For checking to see if the monster is birthed yet or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HP_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Call the method to check for the button
            checkForButton();
        }
        /// <summary>
        /// behavior for adding a new monster to the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void addNewMonster_Clicked(object sender, EventArgs e)
        {
            //If there is a problem of any type
            try
            {
                //NPC to create
                Person tempPerson = new Person(monsterName.Text, Convert.ToInt32(AC.Text), Convert.ToInt32(HP.Text), (float)Convert.ToDouble(Challenge.Text));
                //NPC added to list
                newCustomList.addMonster(tempPerson);
                //Alert the user
                await DisplayAlert("Success", "Monster now added to List", "Ok");
                //Start the Refresh
                MonsterListView.BeginRefresh();
                //empty the listview
                MonsterListView.ItemsSource = null;
                //refresh the list of monsters on the listview
                MonsterListView.ItemsSource = newCustomList.getCustomMonsters();
                //end the refresh
                MonsterListView.EndRefresh();
            }
            catch
            {
                //If there is a problem, let the user know
                await DisplayAlert("Error", "Sorry, something went wrong, try again", "Ok");
            }
        }
        /// <summary>
        /// Method for checking if monster is birthed or not
        /// </summary>
        private void checkForButton()
        {
            //Check to see the following items are true, if so, make the button visible
            if (monsterName.Text != null && monsterName.Text.Trim() != ""
                && initBonus.Text != null && initBonus.Text.Trim() != ""
                && AC.Text != null && AC.Text.Trim() != ""
                && HP.Text != null && HP.Text.Trim() != ""
                && Challenge.Text != null && Challenge.Text.Trim() != "")
            {
                // All five fields hold non-blank text. Numbers are parsed only on click, and bad
                // input ends in the error alert there.
                addNewMonster.IsVisible = true;
            }
            //If not, then make the button not visible
            else
            {
                // Any field that is null, empty or whitespace-only hides the button again, even
                // after the form was once complete.
                addNewMonster.IsVisible = false;
            }
        }
        /// <summary>
        /// Method for checking if monster is birthed or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Challenge_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Call the method to check for the button
            checkForButton();
        }

        /// <summary>
        /// method to call when the text changes in the search box at the top
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">used to get text newly typed</param>
        private void MonsterSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Filters on Race, not the monster's name, and ignores case. For example, "elf"
            // matches both "High Elf" and "Half-Elf".
            MonsterListView.BeginRefresh();
            // Blank or whitespace-only search text restores the full list.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                MonsterListView.ItemsSource = newCustomList.getCustomMonsters();
            else
                MonsterListView.ItemsSource = (from i in newCustomList.getCustomMonsters() where i.Race.ToLower().Contains(e.NewTextValue.ToLower()) select i);
            // The query is deferred, so it runs when the view enumerates it, over whatever the
            // live list holds then.
            MonsterListView.EndRefresh();
        }
        /// <summary>
        /// This happens when a new monster selected from the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void MonsterListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Reads the selected item, not the tapped one from the event args. The delete prompt
            // follows every tap.
            Person monster = (Person)MonsterListView.SelectedItem;
            //Display the action sheet asking if they truly do want to delete the monster
            bool answer = await DisplayActionSheet("Are you sure you want to delete this Monster", "Cancel", null, "Yes", "No") == "Yes" ? true : false;
            //if yes -- they do, continue on
            if (answer)
            {
                // Must be built exactly as removeMonster builds it: name, then Race, then the
                // extension, with no separator. For example, name "Goblin" and Race "Cave" give
                // "GoblinCave.player".
                string filename = monster.name + monster.Race + ".player";

                // The same folder the loader scans for *.player files.
                string path = Path.Combine(FileSystem.AppDataDirectory, filename);
                try
                {
                    Console.WriteLine(FileSystem.AppDataDirectory);
                    // A missing file is not an error, and the entry is still removed from the list
                    // below.
                    if (File.Exists(path))
                    {

                        File.Delete(path);
                    }
                    // The file is deleted first. If the delete throws, this line is skipped and
                    // the monster stays listed.
                    newCustomList.getCustomMonsters().Remove(monster);

                    // Puts the view into its refreshing state until EndRefresh below.
                    MonsterListView.BeginRefresh();
                    // A plain List raises no change events, and setting the same instance again
                    // may not rebuild the view. Clearing the source first forces a full reload.
                    MonsterListView.ItemsSource = null;
                    MonsterListView.ItemsSource = newCustomList.getCustomMonsters();
                    MonsterListView.EndRefresh();
                }
                catch
                {
                    // Failures are only logged, and the user sees no alert.
                    Console.WriteLine("Monster Missing");
                }
            }
        }
    }
}
