/*
 * Provides a page for entering a new NPC or editing an existing one, and the constructor used
 * decides which. Every picker or text change handler stores the value and calls CheckStatus.
 * CheckStatus shows the Create button (new NPC, canAdd true) or the Save button (editing, canAdd
 * false) once every required field is filled and each "Custom" choice has its text. Create
 * resolves the custom values and pushes an NPCCreated page, passing the town, campaign and list
 * when they were supplied. Save writes the form back into the Person, rebinds the town list, saves
 * the campaign and navigates back.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NPCCreation : ContentPage
    {
        /// <summary>
        /// Selects the mode: true means a new NPC, so CheckStatus drives the Create button; the
        /// editing constructor sets it to false, so CheckStatus drives the Save button instead.
        /// </summary>
        private bool canAdd = true;
        /// <summary>
        /// Current value of each field; Race, Gender and Class are recomputed from the pickers and
        /// custom boxes just before they are passed on or saved.
        /// </summary>
        private string ClassIN, RaceIN, GenderIN, AgeIN, NameIN, PersonalityIN, AlignmentIN, StrengthIN, DexterityIN, ConstitutionIN, IntelligenceIN, WisdomIN, CharismaIN;
        /// <summary>
        /// Town, campaign and list stay null with the parameterless constructor, and
        /// CreateNPCSelected tests newTown to pick the NPCCreated overload.
        /// </summary>
        private NPC_Generator.Town newTown;
        private Game_Master_Tools.Campaign newCamp;
        private ListView townListView;
        /// <summary>
        /// Set only by the editing constructor; saveNPCCreated_Clicked writes the edited values
        /// into this same object.
        /// </summary>
        private NPC_Generator.Person newPerson;

        #region Constructors

        public NPCCreation()
        {
            InitializeComponent();
            // Create stays hidden until CheckStatus finds a complete form.
            CreateNPCAdvanced.IsVisible = false;
        }

        public NPCCreation(NPC_Generator.Town townIN, Game_Master_Tools.Campaign campIN, ListView townListViewIN)
        {
            InitializeComponent();
            CreateNPCAdvanced.IsVisible = false;
            newTown = townIN;
            newCamp = campIN;
            townListView = townListViewIN;
        }

        /// <summary>
        /// Fills every control from an existing person so the page can edit it in place.
        /// </summary>
        public NPCCreation(NPC_Generator.Town townIN, Game_Master_Tools.Campaign campIN, ListView townListViewIN, NPC_Generator.Person personIN)
        {
            //Initialize everything with current information
            InitializeComponent();
            // Save starts visible because the form is filled from an existing person, and canAdd
            // is false before any control is set, so any CheckStatus that runs while the fields
            // fill takes the editing branch.
            saveNPCCreated.IsVisible = true;
            CreateNPCAdvanced.IsVisible = false;
            canAdd = false;
            newPerson = personIN; 

            // First and last name are joined with no separator, e.g. "Ann" and "Lee" show as
            // "AnnLee"; on save this whole text becomes the first name and the last name is
            // cleared.
            NPCName.Text = personIN.getFirstName() + personIN.getLastName();
            Age.Text = personIN.getAge().ToString();

            // The indices assume the gender picker lists Male, Female, then Custom at index 2; any
            // other stored gender selects Custom and is shown in the custom box.
            if (personIN.getGender() == "Male")
            {
                Gender.SelectedIndex = 0;
            }
            else if (personIN.getGender() == "Female")
            {
                Gender.SelectedIndex = 1;
            }
            else
            {
                Gender.SelectedIndex = 2;
                CustomGender.IsVisible = true;
                CustomGender.Text = personIN.getGender();
            }

            //Initialize Class, Race, or Alignment in the same way
            #region Class,Race,Alignment initialization
            if (personIN.getClass() == "Noble")
            {
                Class.SelectedIndex = 0;
            }
            else if (personIN.getClass() == "Merchant")
            {
                Class.SelectedIndex = 1;
            }
            else if (personIN.getClass() == "Blacksmith")
            {
                Class.SelectedIndex = 2;
            }
            else if (personIN.getClass() == "Clergy")
            {
                Class.SelectedIndex = 3;
            }
            else if (personIN.getClass() == "Wizard")
            {
                Class.SelectedIndex = 4;
            }
            else if (personIN.getClass() == "Guard")
            {
                Class.SelectedIndex = 5;
            }
            else if (personIN.getClass() == "Warrior")
            {
                Class.SelectedIndex = 6;
            }
            else if (personIN.getClass() == "Criminal")
            {
                Class.SelectedIndex = 7;
            }
            else if (personIN.getClass() == "Commoner")
            {
                Class.SelectedIndex = 8;
            }
            else
            {
                // A class outside the nine listed names selects index 9, treated as Custom, and
                // the stored text goes into the custom class box.
                Class.SelectedIndex = 9;
                CustomClass.IsVisible = true;
                CustomClass.Text = personIN.getClass();
            }

            // The race indices follow the same scheme, with index 12 as Custom for any race
            // outside the twelve listed names.
            if (personIN.getRace() == "Human")
            {
                Race.SelectedIndex = 0;
            }
            else if (personIN.getRace() == "High Elf")
            {
                Race.SelectedIndex = 1;
            }
            else if (personIN.getRace() == "Elf")
            {
                Race.SelectedIndex = 2;
            }
            else if (personIN.getRace() == "Hill Dwarf")
            {
                Race.SelectedIndex = 3;
            }
            else if (personIN.getRace() == "Dwarf")
            {
                Race.SelectedIndex = 4;
            }
            else if (personIN.getRace() == "Gnome")
            {
                Race.SelectedIndex = 5;
            }
            else if (personIN.getRace() == "Rock Gnome")
            {
                Race.SelectedIndex = 6;
            }
            else if (personIN.getRace() == "Half-Elf")
            {
                Race.SelectedIndex = 7;
            }
            else if (personIN.getRace() == "Half-Orc")
            {
                Race.SelectedIndex = 8;
            }
            else if (personIN.getRace() == "Tiefling")
            {
                Race.SelectedIndex = 9;
            }
            else if (personIN.getRace() == "Dragonborn")
            {
                Race.SelectedIndex = 10;
            }
            else if (personIN.getRace() == "Halfling")
            {
                Race.SelectedIndex = 11;
            }
            else
            {
                Race.SelectedIndex = 12;
                CustomRace.IsVisible = true;
                CustomRace.Text = personIN.getRace();
            }

            // Alignment has no fallback branch, so an alignment outside these nine leaves the
            // picker unselected and CheckStatus keeps Save hidden until one is picked.
            if (personIN.getAlignment() == "Lawful Good")
            {
                Alignment.SelectedIndex = 0;
            }
            else if (personIN.getAlignment() == "Lawful Neutral")
            {
                Alignment.SelectedIndex = 1;
            }
            else if (personIN.getAlignment() == "Lawful Evil")
            {
                Alignment.SelectedIndex = 2;
            }
            else if (personIN.getAlignment() == "Neutral Good")
            {
                Alignment.SelectedIndex = 3;
            }
            else if (personIN.getAlignment() == "Neutral")
            {
                Alignment.SelectedIndex = 4;
            }
            else if (personIN.getAlignment() == "Neutral Evil")
            {
                Alignment.SelectedIndex = 5;
            }
            else if (personIN.getAlignment() == "Chaotic Good")
            {
                Alignment.SelectedIndex = 6;
            }
            else if (personIN.getAlignment() == "Chaotic Neutral")
            {
                Alignment.SelectedIndex = 7;
            }
            else if (personIN.getAlignment() == "Chaotic Evil")
            {
                Alignment.SelectedIndex = 8;
            }
            #endregion
            // Stat indices 0 to 5 map to Strength, Dexterity, Constitution, Intelligence, Wisdom
            // and Charisma, the same order saveNPCCreated_Clicked uses to build its list.
            Strength.Text = personIN.getStats()[0].ToString();
            Dexterity.Text = personIN.getStats()[1].ToString();
            Constitution.Text = personIN.getStats()[2].ToString();
            Intelligence.Text = personIN.getStats()[3].ToString();
            Wisdom.Text = personIN.getStats()[4].ToString();
            Charisma.Text = personIN.getStats()[5].ToString();
            Personality.Text = personIN.getPersonality();

            // Kept so the Save handler can rebind this town's citizen list and save this campaign.
            newTown = townIN;
            newCamp = campIN;
            townListView = townListViewIN;


        }

        #endregion
        #region Checks

        /// <summary>
        /// Checks to make sure all criteria was met for the created NPC
        /// 
        /// Checks if all relivent entry boxes have been filled
        /// Checks if any custom fields are filled if customs are seleceted
        /// </summary>
        private void CheckStatus()
        {
            // Create-mode check: every text box must be non-null and non-empty, and every picker
            // must have a selection. A Custom choice with an empty box hides Create and returns,
            // which ends the whole method, so the editing block below is skipped. Example: new NPC
            // with Race on Custom and CustomRace empty, so Create is hidden and nothing else is
            // checked.
            if (NPCName.Text != null && NPCName.Text != "" && Age.Text != null && Age.Text != "" && Gender.SelectedItem != null && Race.SelectedItem != null
                && Class.SelectedItem != null && Alignment.SelectedItem != null && Strength.Text != null && Strength.Text != "" && Dexterity.Text != null
                && Dexterity.Text != "" && Constitution.Text != null && Constitution.Text != "" && Intelligence.Text != null && Intelligence.Text != "" && Wisdom.Text != null
                && Wisdom.Text != "" && Charisma.Text != null && Charisma.Text != "" && Personality.Text != null && Personality.Text != "" && canAdd == true)//Main NPC Creation
            {
                // Trim is applied before comparing with "Custom" here, while the click handlers
                // compare the untrimmed text.
                if (Race.SelectedItem.ToString().Trim() == "Custom")
                {
                    if (CustomRace.Text == null || CustomRace.Text == "")
                    {
                        CreateNPCAdvanced.IsVisible = false;
                        return;
                    }
                }
                if (Gender.SelectedItem.ToString().Trim() == "Custom")
                {
                    if (CustomGender.Text == null || CustomGender.Text == "")
                    {
                        CreateNPCAdvanced.IsVisible = false;
                        return;
                    }
                }
                if (Class.SelectedItem.ToString().Trim() == "Custom")
                {
                    if (CustomClass.Text == null || CustomClass.Text == "")
                    {
                        CreateNPCAdvanced.IsVisible = false;
                        return;
                    }
                }

                CreateNPCAdvanced.IsVisible = true;

            }
            else
            {
                CreateNPCAdvanced.IsVisible = false;
            }

            // Mirrors the check above for edit mode and controls Save. In create mode canAdd is
            // true, so this condition fails and Save is hidden.
            if (NPCName.Text != null && NPCName.Text != "" && Age.Text != null && Age.Text != "" && Gender.SelectedItem != null && Race.SelectedItem != null 
                && Class.SelectedItem != null && Alignment.SelectedItem != null && Strength.Text != null && Strength.Text != "" && Dexterity.Text != null 
                && Dexterity.Text != "" && Constitution.Text != null && Constitution.Text != "" && Intelligence.Text != null && Intelligence.Text != "" && Wisdom.Text != null
                && Wisdom.Text != "" && Charisma.Text != null && Charisma.Text != "" && Personality.Text != null && Personality.Text != "" && canAdd == false)//Editing NPC
            {
                if (Race.SelectedItem.ToString().Trim() == "Custom")
                {
                    if (CustomRace.Text == null || CustomRace.Text == "")
                    {
                        saveNPCCreated.IsVisible = false;
                        return;
                    }
                }
                if (Gender.SelectedItem.ToString().Trim() == "Custom")
                {
                    if (CustomGender.Text == null || CustomGender.Text == "")
                    {
                        saveNPCCreated.IsVisible = false;
                        return;
                    }
                }
                if (Class.SelectedItem.ToString().Trim() == "Custom")
                {
                    if (CustomClass.Text == null || CustomClass.Text == "")
                    {
                        saveNPCCreated.IsVisible = false;
                        return;
                    }
                }

                saveNPCCreated.IsVisible = true;
            }
            else
            {
                saveNPCCreated.IsVisible = false;
            }
        }
        #endregion
        #region Button Clicks
        /// <summary>
        /// Goes to NPC advanced creation page after compiling neccesary information
        /// </summary>
        private async void CreateNPCSelected(object sender, EventArgs e)
        {
            // A Custom choice with text uses that text; Custom with an empty box keeps the literal
            // "Custom", although CheckStatus normally keeps the button hidden in that case.
            if (Race.SelectedItem.ToString() == "Custom" && CustomRace.Text != null && CustomRace.Text != "")
            {
                RaceIN = CustomRace.Text;
            }
            else
            {
                RaceIN = Race.SelectedItem.ToString();
            }

            if (Gender.SelectedItem.ToString() == "Custom" && CustomGender.Text != null && CustomGender.Text != "")
            {
                GenderIN = CustomGender.Text;
            }
            else
            {
                GenderIN = Gender.SelectedItem.ToString();
            }

            if (Class.SelectedItem.ToString() == "Custom" && CustomClass.Text != null && CustomClass.Text != "")
            {
                ClassIN = CustomClass.Text;
            }
            else
            {
                ClassIN = Class.SelectedItem.ToString();
            }

            // newTown is null only after the parameterless constructor, so that case uses the
            // overload without town, campaign and list.
            if (newTown != null)
            {
                // Age and the stats are passed as the raw entry text; no number parsing happens on
                // this page for a new NPC.
                await Navigation.PushAsync(new Creation.NPCCreated(RaceIN, ClassIN, NPCName.Text, Age.Text, Personality.Text, Alignment.SelectedItem.ToString(),
                    Strength.Text, Dexterity.Text, Constitution.Text, Intelligence.Text, Wisdom.Text, Charisma.Text, GenderIN, newTown, newCamp, townListView));
            }
            else
            {
                await Navigation.PushAsync(new Creation.NPCCreated(RaceIN, ClassIN, NPCName.Text, Age.Text, Personality.Text, Alignment.SelectedItem.ToString(),
                    Strength.Text, Dexterity.Text, Constitution.Text, Intelligence.Text, Wisdom.Text, Charisma.Text, GenderIN));
            }
        }
        #endregion


        #region OnChange

        /// <summary>
        /// Check if custom field should be displayed depending on status of drop down box and sets data
        /// </summary>
        private void GenderChosen(object sender, EventArgs e)
        {
            Picker picker = (Picker)sender;
            // The custom box is visible only while Custom is selected; GenderIN holds "Custom"
            // until a click handler replaces it with the box text.
            if (picker.SelectedItem.ToString() == "Custom")
            {
                CustomGender.IsVisible = true;
            }
            else
            {
                CustomGender.IsVisible = false;
            }
            GenderIN = picker.SelectedItem.ToString();
            CheckStatus();
        }

        private void ClassChosen(object sender, EventArgs e)
        {
            Picker picker = (Picker)sender;
            if (picker.SelectedItem.ToString() == "Custom")
            {
                CustomClass.IsVisible = true;
            }
            else
            {
                CustomClass.IsVisible = false;
            }
            ClassIN = picker.SelectedItem.ToString();
            CheckStatus();
        }

        /// <summary>
        /// Alignment has no custom option, so it only stores the choice and rechecks.
        /// </summary>
        private void AlignmentChosen(object sender, EventArgs e)
        {
            Picker picker = (Picker)sender;
            AlignmentIN = picker.SelectedItem.ToString();
            CheckStatus();
        }

        private void RaceChosen(object sender, EventArgs e)
        {
            Picker picker = (Picker)sender;
            if (picker.SelectedItem.ToString() == "Custom")
            {
                CustomRace.IsVisible = true;
            }
            else
            {
                CustomRace.IsVisible = false;
            }
            RaceIN = picker.SelectedItem.ToString();
            CheckStatus();
        }

        private void AgeChosen(object sender, EventArgs e)
        {
            // Each text handler stores the entry and rechecks, so the buttons appear or hide as
            // the user types.
            AgeIN = Age.Text;
            CheckStatus();
        }

        private void CustomClassChosen(object sender, EventArgs e)
        {
            // Custom box handlers store the raw text; rechecking makes the button appear once a
            // required custom box is filled.
            ClassIN = CustomClass.Text;
            CheckStatus();
        }

        private void CustomRaceChosen(object sender, EventArgs e)
        {
            RaceIN = CustomRace.Text;
            CheckStatus();
        }

        private void CustomGenderChosen(object sender, EventArgs e)
        {
            GenderIN = CustomGender.Text;
            CheckStatus();
        }

        private void NameChosen(object sender, EventArgs e)
        {
            NameIN = NPCName.Text;
            CheckStatus();
        }

        private void PersonalityChosen(object sender, EventArgs e)
        {
            PersonalityIN = Personality.Text;
            CheckStatus();
        }
        #endregion


        private async void saveNPCCreated_Clicked(object sender, EventArgs e)
        {
            // Any exception from parsing, updating the person, saving or navigating lands in the
            // catch, which shows an alert and leaves this page open.
            try
            {
                if (Race.SelectedItem.ToString() == "Custom" && CustomRace.Text != null && CustomRace.Text != "")
                {
                    RaceIN = CustomRace.Text;
                }
                else
                {
                    RaceIN = Race.SelectedItem.ToString();
                }

                if (Gender.SelectedItem.ToString() == "Custom" && CustomGender.Text != null && CustomGender.Text != "")
                {
                    GenderIN = CustomGender.Text;
                }
                else
                {
                    GenderIN = Gender.SelectedItem.ToString();
                }

                if (Class.SelectedItem.ToString() == "Custom" && CustomClass.Text != null && CustomClass.Text != "")
                {
                    ClassIN = CustomClass.Text;
                }
                else
                {
                    ClassIN = Class.SelectedItem.ToString();
                }

                // Convert.ToInt32 throws on text such as "12a" or on values outside the int range.
                // The list is built before any Change call, so a bad stat leaves the person
                // untouched. A bad age fails at ChangeAge, after the name fields are already
                // changed.
                List<int> ListIN = new List<int>
            {
                Convert.ToInt32(Strength.Text),
                Convert.ToInt32(Dexterity.Text),
                Convert.ToInt32(Constitution.Text),
                Convert.ToInt32(Intelligence.Text),
                Convert.ToInt32(Wisdom.Text),
                Convert.ToInt32(Charisma.Text)
            };

                newPerson.ChangeFirstName(NPCName.Text);
                // The last name is cleared because the single name box was written wholly into the
                // first name.
                newPerson.ChangeLastName("");
                newPerson.ChangeAge(Convert.ToInt32(Age.Text));
                newPerson.ChangeGender(GenderIN);
                newPerson.ChangeClassBackground(ClassIN);
                newPerson.ChangeAlignment(Alignment.SelectedItem.ToString());
                newPerson.ChangeRace(RaceIN);
                newPerson.ChangePersonality(Personality.Text);
                newPerson.ChangeStats(ListIN);


                // Setting ItemsSource to null and then back forces the list to rebind, so the
                // edited person's new values are shown.
                townListView.BeginRefresh();
                townListView.ItemsSource = null;
                townListView.ItemsSource = newTown.getCitzens();
                townListView.EndRefresh();
                // Saved after the person and list are updated, so the stored campaign includes the
                // edit.
                newCamp.saveCampaign();
                // The last entry of NavigationStack is removed first, and PopAsync then pops
                // whichever page is on top afterwards.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]);
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could save this person; please try again", "Okay");
            }
        }
    }
}
