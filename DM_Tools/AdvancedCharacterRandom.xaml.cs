/*
 * Takes a name from a text field and an optional race and class from two pickers, fills in a
 * random race or class for any that was not picked, and opens an NPC creation page with those
 * values. When the page is built with a town, a campaign and a list view, it passes them on to
 * that page; otherwise the shorter overload is used.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;



namespace DM_Tools {
    // <summary>
    // AdvancedCharacterRandom page that lets the user choose a name, race and class for a random NPC.
    // </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedCharacterRandom : ContentPage {

        // <summary>
        // This is the constructor for the AdvancedCharacterRandom Class and
        // will be responsible for executing basic page load functions,
        // such as initializing componenets.
        // </summary>
        public AdvancedCharacterRandom()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ClassIN and RaceIN stay null until a picker fires, which is how CreateNPCSelected tells
        /// a choice from no choice.
        /// </summary>
        private string ClassIN;
        private string RaceIN;
        private string NameIN;

        private NPC_Generator.Town newTown;
        private Game_Master_Tools.Campaign newCamp;

        private ListView townListView;

        public AdvancedCharacterRandom(NPC_Generator.Town townIN, Game_Master_Tools.Campaign campIN, ListView townListViewIN)
        {
            InitializeComponent();
            newTown = townIN;
            newCamp = campIN;
            townListView = townListViewIN;
        }

        async void CreateNPCSelected(object sender, EventArgs e)
        {
            // A randomized class is stored in ClassIN, so a later tap reuses it instead of rolling
            // again.
            if(ClassIN == null)
            {
                NPC_Generator.Class_Background classIn = new NPC_Generator.Class_Background();
                ClassIN = classIn.RandomClass();
            }

            if(RaceIN == null)
            {
                NPC_Generator.Race raceIn = new NPC_Generator.Race();
                RaceIN = raceIn.RandomRace();
            }

            NameIN = NPCName.Text;

            // newTown is null only after the parameterless constructor, so it decides which page
            // overload gets the context.
            if (newTown != null)
            {
                await Navigation.PushAsync(new Creation.AdvancedRandomNPC(RaceIN, ClassIN, NameIN, newTown, newCamp, townListView));
            }
            else
            {
                await Navigation.PushAsync(new Creation.AdvancedRandomNPC(RaceIN, ClassIN, NameIN));
            }
        }

        void RaceChosen(object sender, EventArgs e)
        {
            var selectedRace = (Picker)sender;
            RaceIN = selectedRace.SelectedItem.ToString();

        }

        void ClassChosen(object sender, EventArgs e)
        {
            var selectedClass = (Picker)sender;
            ClassIN = selectedClass.SelectedItem.ToString();
        }

    }
}
