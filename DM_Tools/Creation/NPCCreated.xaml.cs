/*
 * Shows one NPC on a Xamarin.Forms page and lets the user copy it as text, add it to a town, mark
 * it as a favorite or open it for editing. Five constructors fill the same labels from different
 * sources: two generate a random Person and then overwrite its stats, age, gender, name, alignment
 * and personality with the passed strings, one takes loose values plus a wealth string, and two
 * show an existing Person. The Person a constructor leaves in newNPC is what CopyClicked and
 * addToTown_Clicked later read, and the two generating constructors also build and copy the same
 * text once on their own. Constructors that receive a Town, Campaign and ListView keep them so the
 * handlers can change citizens, save the campaign and rebind the town list. Button visibility
 * depends on the constructor: addToTown only after a town-bound generation, favoriteButton, Edit
 * and RemovePerson only for a town-bound existing Person, and ReRun3 is hidden by the three
 * constructors that do not generate.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using NPC_Generator;


namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NPCCreated : ContentPage
    {
        /// <summary>
        /// Starts as an empty Person so the loose-values constructor has an object to attach a
        /// wealth node to; the other four constructors replace it, and CopyClicked and
        /// addToTown_Clicked read whatever is left here.
        /// </summary>
        Person newNPC = new Person();
        string RaceINA;
        string ClassINA;
        string NameINA;

        /// <summary>
        /// newTown, newCamp and townListView are set only by the two constructors that take a town;
        /// the handlers that use them sit behind buttons that only those constructors make visible.
        /// </summary>
        Town newTown;
        Game_Master_Tools.Campaign newCamp;
        ListView townListView;
        /// <summary>
        /// Set only by the constructor that takes an existing Person with a town;
        /// favoriteButton_Clicked and Edit_Clicked depend on it and their buttons are shown only
        /// there.
        /// </summary>
        Person person;
        /// <summary>
        ///     Used for creating a random NPC with no initial custom NPC variables
        /// </summary>
        /// <param name="RaceIN"></param>
        /// <param name="ClassIN"></param>
        /// <param name="NameIN"></param>
        /// <param name="AgeIN"></param>
        /// <param name="PersonalityIN"></param>
        /// <param name="AlignmentIN"></param>
        /// <param name="StrengthIN"></param>
        /// <param name="DexterityIN"></param>
        /// <param name="ConstitutionIN"></param>
        /// <param name="IntelligenceIN"></param>
        /// <param name="WisdomIN"></param>
        /// <param name="CharismaIN"></param>
        /// <param name="GenderIN"></param>
        public NPCCreated(string RaceIN, string ClassIN, string NameIN, string AgeIN, string PersonalityIN, string AlignmentIN, 
            string StrengthIN, string DexterityIN, string ConstitutionIN, string IntelligenceIN, string WisdomIN, string CharismaIN, string GenderIN)
        {
            InitializeComponent();

            // Empties the clipboard first, so the previous content is gone even if the copy at the
            // end of the constructor does not happen.
            Clipboard.SetTextAsync("");
            StringBuilder Stringer = new StringBuilder();

            RaceINA = RaceIN;
            ClassINA = ClassIN;
            NameINA = NameIN;

            Generate_NPC NPC_Gen = new Generate_NPC();
            // The generator builds a full Person from race, class and name, including the wealth,
            // inventory and store data read further down; the Change calls below overwrite only
            // the fields the user supplied, so wealth, inventory and store stay as generated.
            newNPC = NPC_Gen.Random_Generate_NPC(RaceIN, ClassIN, NameIN);

            List<int> StatsSt = new List<int>();
            string inventoryText = "";
            NPC_and_Merchant.Node firstNode;

            // Order is fixed: indices 0 to 5 are Strength, Dexterity, Constitution, Intelligence,
            // Wisdom, Charisma, and both the labels and the copy text read them back in that
            // order. Convert.ToInt32 throws FormatException for text such as "ten" and
            // OverflowException past the int range, which stops the page from being built.
            StatsSt.Add(Convert.ToInt32(StrengthIN));
            StatsSt.Add(Convert.ToInt32(DexterityIN));
            StatsSt.Add(Convert.ToInt32(ConstitutionIN));
            StatsSt.Add(Convert.ToInt32(IntelligenceIN));
            StatsSt.Add(Convert.ToInt32(WisdomIN));
            StatsSt.Add(Convert.ToInt32(CharismaIN));


            newNPC.ChangeStats(StatsSt);

            newNPC.ChangeAge(Convert.ToInt32(AgeIN));

            newNPC.ChangeGender(GenderIN);

            newNPC.ChangeFirstName(NameIN);

            // Clearing the last name makes the displayed name, which joins first and last name
            // with no space, exactly NameIN.
            newNPC.ChangeLastName("");

            newNPC.ChangeAlignment(AlignmentIN);

            newNPC.ChangePersonality(PersonalityIN);


            npcName3.Text = newNPC.getFirstName() + newNPC.getLastName();

            // Builds the header piece by piece; with gender "Female", race "Elf", alignment
            // "Neutral" and class "Wizard" it reads "Female Elf (Neutral Wizard)".
            Race3.Text = newNPC.getGender() + " ";
            Race3.Text = (Race3.Text) + newNPC.getRace() + " ";
            Race3.Text = (Race3.Text) + "(" + newNPC.getAlignment() + " ";
            Race3.Text = (Race3.Text) + newNPC.getClass() + ")";


            // Appends the value to the text the label already has from the markup; each page is
            // built once, so the value is never appended twice.
            Age3.Text = Age3.Text + newNPC.getAge();


            // Reads the stats back from the Person instead of reusing the local list, so the
            // labels show what ChangeStats actually stored.
            StatsSt = newNPC.getStats();

            Strength3.Text = (Strength3.Text) + Convert.ToString(StatsSt[0]);
            Dexterity3.Text = (Dexterity3.Text) + Convert.ToString(StatsSt[1]);
            Constitution3.Text = (Constitution3.Text) + Convert.ToString(StatsSt[2]);
            Intelligence3.Text = (Intelligence3.Text) + Convert.ToString(StatsSt[3]);
            Wisdom3.Text = (Wisdom3.Text) + Convert.ToString(StatsSt[4]);
            Charisma3.Text = (Charisma3.Text) + Convert.ToString(StatsSt[5]);

            // Each coin type comes from the Person's wealth node and gets its own label.
            Copper.Text = newNPC.getWealthNode().getCopper().ToString();
            Silver.Text = newNPC.getWealthNode().getSilver().ToString();
            Electrum.Text = newNPC.getWealthNode().getElectrum().ToString();
            Gold.Text = newNPC.getWealthNode().getGold().ToString();
            Platinum.Text = newNPC.getWealthNode().getPlatinum().ToString();

            List<NPC_and_Merchant.Node> newInventory = newNPC.getInventory();

            // Requires at least one inventory node; an empty list makes index 0 throw before the
            // inventory label is set. For nodes named Rope, Torch, Lamp the loop yields "Rope,
            // Torch, Lamp".
            firstNode = newInventory[0];

            foreach (NPC_and_Merchant.Node node in newInventory)
            {
                // The separator goes before every node except ones that Equal the first node, so
                // the first name has no leading comma; a later node equal to the first is also
                // written without one.
                if (!(node.Equals(firstNode)))
                {
                    inventoryText += ", ";
                }
                inventoryText += node.AccessName();
            }
            Inventory3.Text = inventoryText;

            // Set here from the argument and again near the end from the Person after
            // ChangePersonality.
            personality.Text = PersonalityIN;


            // Clipboard layout: border, name and class, gender and race, age, alignment,
            // personality, stats, inventory, wealth, an optional store section, border;
            // CopyClicked builds the same layout.
            Stringer.Append("*-------------------------------------------*\n");
            Stringer.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
            Stringer.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            Stringer.Append("Age: " + newNPC.getAge() + "\n");
            Stringer.Append("Alignment: " + newNPC.getAlignment() + "\n");
            Stringer.Append("Personality: " + newNPC.getPersonality() + "\n");

            string StatsString = "";
            string inventoryCopy = "";
            string StoreInventory = "";
            int StatCount = 0;

            StatsSt = newNPC.getStats();

            // The label is picked by position, so a list of [15, 12, 14, 10, 8, 13] gives
            // "Strength: 15" through "Charisma: 13", one per line; a seventh value would be
            // written with no label.
            foreach (int ST in StatsSt)
            {
                if(StatCount == 0)
                {
                    StatsString += "Strength: ";
                }
                else if (StatCount == 1)
                {
                    StatsString += "Dexterity: ";
                }
                else if (StatCount == 2)
                {
                    StatsString += "Constitution: ";
                }
                else if (StatCount == 3)
                {
                    StatsString += "Intelligence: ";
                }
                else if (StatCount == 4)
                {
                    StatsString += "Wisdom: ";
                }
                else if (StatCount == 5)
                {
                    StatsString += "Charisma: ";
                }
                StatsString += ST + "\n";
                StatCount++;
            }
            StatCount = 0;
            Stringer.Append(StatsString);

            // Unlike the inventory label, every name here is followed by ", ", the last one
            // included, so Rope and Torch give "Rope, Torch, ".
            foreach (NPC_and_Merchant.Node node in newNPC.getInventory())
            {
                inventoryCopy += node.AccessName() + ", ";
            }
            Stringer.Append("---NPC Inventory---\n" + inventoryCopy + "\n");

            // The wealth string from the Person is inserted as it is.
            Stringer.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

            // The store section is written only when the store inventory has at least one node;
            // each node gives one line with name, quantity in stock and price.
            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach(NPC_and_Merchant.Node node in newNPC.getStoreInventory())
                {
                    StoreInventory += node.AccessName() + "   Quantity: " + node.AccesInStock() + "   Price: " + node.AccessValue() + "\n";
                }
                Stringer.Append("\n-----Store Information-----\n");
                Stringer.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                Stringer.Append("---Store Inventory---\n" + StoreInventory + "\n");
            }

            personality.Text = newNPC.getPersonality();

            Stringer.Append("*-------------------------------------------*\n\n");

            // On an exception the built text is discarded and a notice with only a Cancel button
            // is shown; the notice is not awaited, so the constructor finishes right away.
            try
            {
                Clipboard.SetTextAsync(Stringer.ToString());
            } catch (Exception)
            {
                Stringer.Clear();
                DisplayActionSheet("Failed to Copy Text", "Cancel", null);
            }
        }

        /// <summary>
        ///  Used for creating random NPC with intent to save NPC to a town
        /// </summary>
        /// <param name="RaceIN"></param>
        /// <param name="ClassIN"></param>
        /// <param name="NameIN"></param>
        /// <param name="AgeIN"></param>
        /// <param name="PersonalityIN"></param>
        /// <param name="AlignmentIN"></param>
        /// <param name="StrengthIN"></param>
        /// <param name="DexterityIN"></param>
        /// <param name="ConstitutionIN"></param>
        /// <param name="IntelligenceIN"></param>
        /// <param name="WisdomIN"></param>
        /// <param name="CharismaIN"></param>
        /// <param name="GenderIN"></param>
        /// <param name="townIN"></param>
        /// <param name="campIN"></param>
        /// <param name="townListViewIN"></param>
        public NPCCreated(string RaceIN, string ClassIN, string NameIN, string AgeIN, string PersonalityIN, string AlignmentIN,
            string StrengthIN, string DexterityIN, string ConstitutionIN, string IntelligenceIN, string WisdomIN, string CharismaIN, string GenderIN, Town townIN, Game_Master_Tools.Campaign campIN, 
            ListView townListViewIN)
        {
            InitializeComponent();

            Clipboard.SetTextAsync("");
            StringBuilder Stringer = new StringBuilder();

            RaceINA = RaceIN;
            ClassINA = ClassIN;
            NameINA = NameIN;
            // Kept for addToTown_Clicked, which adds the NPC to this town, saves this campaign and
            // rebinds this list.
            newTown = townIN;
            newCamp = campIN;
            townListView = townListViewIN;

            // Only this constructor offers adding to a town; the NPC joins the town only when that
            // button is pressed.
            addToTown.IsVisible = true;

            Generate_NPC NPC_Gen = new Generate_NPC();
            // Same generate-then-overwrite sequence as the constructor without a town.
            newNPC = NPC_Gen.Random_Generate_NPC(RaceIN, ClassIN, NameIN);

            List<int> StatsSt = new List<int>();
            string inventoryText = "";
            NPC_and_Merchant.Node firstNode;

            StatsSt.Add(Convert.ToInt32(StrengthIN));
            StatsSt.Add(Convert.ToInt32(DexterityIN));
            StatsSt.Add(Convert.ToInt32(ConstitutionIN));
            StatsSt.Add(Convert.ToInt32(IntelligenceIN));
            StatsSt.Add(Convert.ToInt32(WisdomIN));
            StatsSt.Add(Convert.ToInt32(CharismaIN));


            newNPC.ChangeStats(StatsSt);

            newNPC.ChangeAge(Convert.ToInt32(AgeIN));

            newNPC.ChangeGender(GenderIN);

            newNPC.ChangeFirstName(NameIN);

            newNPC.ChangeLastName("");

            newNPC.ChangeAlignment(AlignmentIN);

            newNPC.ChangePersonality(PersonalityIN);


            npcName3.Text = newNPC.getFirstName() + newNPC.getLastName();

            Race3.Text = newNPC.getGender() + " ";
            Race3.Text = (Race3.Text) + newNPC.getRace() + " ";
            Race3.Text = (Race3.Text) + "(" + newNPC.getAlignment() + " ";
            Race3.Text = (Race3.Text) + newNPC.getClass() + ")";


            Age3.Text = Age3.Text + newNPC.getAge();


            StatsSt = newNPC.getStats();

            Strength3.Text = (Strength3.Text) + Convert.ToString(StatsSt[0]);
            Dexterity3.Text = (Dexterity3.Text) + Convert.ToString(StatsSt[1]);
            Constitution3.Text = (Constitution3.Text) + Convert.ToString(StatsSt[2]);
            Intelligence3.Text = (Intelligence3.Text) + Convert.ToString(StatsSt[3]);
            Wisdom3.Text = (Wisdom3.Text) + Convert.ToString(StatsSt[4]);
            Charisma3.Text = (Charisma3.Text) + Convert.ToString(StatsSt[5]);

            Copper.Text = newNPC.getWealthNode().getCopper().ToString();
            Silver.Text = newNPC.getWealthNode().getSilver().ToString();
            Electrum.Text = newNPC.getWealthNode().getElectrum().ToString();
            Gold.Text = newNPC.getWealthNode().getGold().ToString();
            Platinum.Text = newNPC.getWealthNode().getPlatinum().ToString();

            List<NPC_and_Merchant.Node> newInventory = newNPC.getInventory();

            // Same precondition as the first constructor: the generated inventory must hold at
            // least one node.
            firstNode = newInventory[0];

            foreach (NPC_and_Merchant.Node node in newInventory)
            {
                if (!(node.Equals(firstNode)))
                {
                    inventoryText += ", ";
                }
                inventoryText += node.AccessName();
            }
            Inventory3.Text = inventoryText;

            personality.Text = PersonalityIN;


            Stringer.Append("*-------------------------------------------*\n");
            Stringer.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
            Stringer.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            Stringer.Append("Age: " + newNPC.getAge() + "\n");
            Stringer.Append("Alignment: " + newNPC.getAlignment() + "\n");
            Stringer.Append("Personality: " + newNPC.getPersonality() + "\n");

            string StatsString = "";
            string inventoryCopy = "";
            string StoreInventory = "";
            int StatCount = 0;

            StatsSt = newNPC.getStats();

            foreach (int ST in StatsSt)
            {
                if (StatCount == 0)
                {
                    StatsString += "Strength: ";
                }
                else if (StatCount == 1)
                {
                    StatsString += "Dexterity: ";
                }
                else if (StatCount == 2)
                {
                    StatsString += "Constitution: ";
                }
                else if (StatCount == 3)
                {
                    StatsString += "Intelligence: ";
                }
                else if (StatCount == 4)
                {
                    StatsString += "Wisdom: ";
                }
                else if (StatCount == 5)
                {
                    StatsString += "Charisma: ";
                }
                StatsString += ST + "\n";
                StatCount++;
            }
            StatCount = 0;
            Stringer.Append(StatsString);

            foreach (NPC_and_Merchant.Node node in newNPC.getInventory())
            {
                inventoryCopy += node.AccessName() + ", ";
            }
            Stringer.Append("---NPC Inventory---\n" + inventoryCopy + "\n");

            Stringer.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory())
                {
                    StoreInventory += node.AccessName() + "   Quantity: " + node.AccesInStock() + "   Price: " + node.AccessValue() + "\n";
                }
                Stringer.Append("\n-----Store Information-----\n");
                Stringer.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                Stringer.Append("---Store Inventory---\n" + StoreInventory + "\n");
            }

            personality.Text = newNPC.getPersonality();

            Stringer.Append("*-------------------------------------------*\n\n");

            // Copies the freshly built text just as the first constructor does.
            try
            {
                Clipboard.SetTextAsync(Stringer.ToString());
            }
            catch (Exception)
            {
                Stringer.Clear();
                DisplayActionSheet("Failed to Copy Text", "Cancel", null);
            }
        }

        /// <summary>
        /// Shows an NPC from separate values. The labels are filled straight from the arguments; of
        /// these values only the wealth is written into newNPC. ReRun3 is hidden.
        /// </summary>
        public NPCCreated(string nameIN, string genderIN, string raceIN, string classIN, string alignmentIN, List<int> statsIN, List<NPC_and_Merchant.Node> inventoryIN, string wealthIN, string personalityIN)
        {
            InitializeComponent();

            Clipboard.SetTextAsync("");
            StringBuilder Stringer = new StringBuilder();

            string inventoryText = "";
            NPC_and_Merchant.Node firstNode;

            npcName3.Text = nameIN;

            Race3.Text = genderIN + " ";
            Race3.Text = (Race3.Text) + raceIN + " ";
            Race3.Text = (Race3.Text) + "(" + alignmentIN + " ";
            Race3.Text = (Race3.Text) + classIN + ")";


            Age3.Text = Age3.Text + newNPC.getAge();

            //the passed wealth reads as Person.getWealth() writes it: "Copper 1 Silver 2 Electrum 3 Gold 4 Platinum 5"
            string[] coins = wealthIN.Split(' ');
            // Gives the Person a fresh wealth node before the coin setters below write to it, so
            // the coin labels read back these parsed values.
            newNPC.changeGoldNode(new GoldNode());
            newNPC.getWealthNode().changeCopper(Convert.ToInt32(coins[1]));
            newNPC.getWealthNode().changeSilver(Convert.ToInt32(coins[3]));
            newNPC.getWealthNode().changeElectrum(Convert.ToInt32(coins[5]));
            newNPC.getWealthNode().changeGold(Convert.ToInt32(coins[7]));
            newNPC.getWealthNode().changePlatinum(Convert.ToInt32(coins[9]));

            // statsIN must hold at least six values in the usual stat order.
            Strength3.Text = (Strength3.Text) + Convert.ToString(statsIN[0]);
            Dexterity3.Text = (Dexterity3.Text) + Convert.ToString(statsIN[1]);
            Constitution3.Text = (Constitution3.Text) + Convert.ToString(statsIN[2]);
            Intelligence3.Text = (Intelligence3.Text) + Convert.ToString(statsIN[3]);
            Wisdom3.Text = (Wisdom3.Text) + Convert.ToString(statsIN[4]);
            Charisma3.Text = (Charisma3.Text) + Convert.ToString(statsIN[5]);

            Copper.Text = newNPC.getWealthNode().getCopper().ToString();
            Silver.Text = newNPC.getWealthNode().getSilver().ToString();
            Electrum.Text = newNPC.getWealthNode().getElectrum().ToString();
            Gold.Text = newNPC.getWealthNode().getGold().ToString();
            Platinum.Text = newNPC.getWealthNode().getPlatinum().ToString();

            // inventoryIN must hold at least one node, or index 0 throws.
            firstNode = inventoryIN[0];

            foreach (NPC_and_Merchant.Node node in inventoryIN)
            {
                if (!(node.Equals(firstNode)))
                {
                    inventoryText += ", ";
                }
                inventoryText += node.AccessName();
            }
            Inventory3.Text = inventoryText;

            personality.Text = personalityIN;

            // Hides the button that starts a new generation.
            ReRun3.IsVisible = false;
        }

        /// <summary>
        ///     Constructor for already created and passed NPC to see
        /// </summary>
        /// <param name="personIN">
        ///     Person to be viewed
        /// </param>
        public NPCCreated(Person personIN)
        {
            InitializeComponent();

            Clipboard.SetTextAsync("");
            StringBuilder Stringer = new StringBuilder();
            string inventoryText = "";
            string inventoryCopy = "";
            // Stored so that CopyClicked reads this Person.
            newNPC = personIN;

            npcName3.Text = personIN.getFirstName() + personIN.getLastName();

            Race3.Text = personIN.getGender() + " ";
            Race3.Text = (Race3.Text) + personIN.getRace() + " ";
            Race3.Text = (Race3.Text) + "(" + personIN.getAlignment() + " ";
            Race3.Text = (Race3.Text) + personIN.getClass() + ")";


            Age3.Text = Age3.Text + personIN.getAge();



            // Each label calls getStats again and takes one index, so the list must hold six
            // values in stat order.
            Strength3.Text = (Strength3.Text) + Convert.ToString(personIN.getStats()[0]);
            Dexterity3.Text = (Dexterity3.Text) + Convert.ToString(personIN.getStats()[1]);
            Constitution3.Text = (Constitution3.Text) + Convert.ToString(personIN.getStats()[2]);
            Intelligence3.Text = (Intelligence3.Text) + Convert.ToString(personIN.getStats()[3]);
            Wisdom3.Text = (Wisdom3.Text) + Convert.ToString(personIN.getStats()[4]);
            Charisma3.Text = (Charisma3.Text) + Convert.ToString(personIN.getStats()[5]);

            // Reads through newNPC, which was just set to personIN.
            Copper.Text = newNPC.getWealthNode().getCopper().ToString();
            Silver.Text = newNPC.getWealthNode().getSilver().ToString();
            Electrum.Text = newNPC.getWealthNode().getElectrum().ToString();
            Gold.Text = newNPC.getWealthNode().getGold().ToString();
            Platinum.Text = newNPC.getWealthNode().getPlatinum().ToString();

            // Unlike the generating constructors, null or empty lists are checked first; an empty
            // inventory simply leaves Inventory3 empty.
            if (personIN.getStoreInventory() != null && personIN.getStoreInventory().Count > 0)
            {
                NPC_and_Merchant.Node firstNode;
                firstNode = personIN.getStoreInventory()[0];

                foreach (NPC_and_Merchant.Node node in personIN.getStoreInventory())
                {
                    if (!(node.Equals(firstNode)))
                    {
                        inventoryCopy += ", ";
                    }
                    inventoryCopy += node.AccessName();
                }
            }


            if (personIN.getInventory() != null && personIN.getInventory().Count > 0)
            {
                NPC_and_Merchant.Node firstInventoryNode;
                firstInventoryNode = personIN.getInventory()[0];

                foreach (NPC_and_Merchant.Node node in personIN.getInventory())
                {
                    if (!(node.Equals(firstInventoryNode)))
                    {
                        inventoryText += ", ";
                    }
                    inventoryText += node.AccessName();
                }
            }

            Inventory3.Text = inventoryText;

            personality.Text = personIN.getPersonality();

            ReRun3.IsVisible = false;
        }

        /// <summary>
        ///     Used for NPC that was created by user, passes along any changes for NPC to be save
        /// </summary>
        /// <param name="personIN"></param>
        /// <param name="townIN"></param>
        /// <param name="campIN"></param>
        /// <param name="townListViewIN"></param>
        public NPCCreated(Person personIN, Town townIN, Game_Master_Tools.Campaign campIN,
            ListView townListViewIN)
        {
            InitializeComponent();

            Clipboard.SetTextAsync("");
            StringBuilder Stringer = new StringBuilder();
            string inventoryText = "";
            string inventoryCopy = "";

            // Kept for the favorite, edit and remove actions, which save the campaign and refresh
            // the town list.
            newCamp = campIN;
            newTown = townIN;
            townListView = townListViewIN;

            favoriteButton.IsVisible = true;

            // Favorite status is stored as the word "Favorite" inside the name; when it is
            // present, the gold icon is shown from the start.
            if(personIN.name.Contains("Favorite"))
            {
                favoriteButton.Source = "FavoriteGold.png";
            }

            // person and newNPC both hold personIN: the favorite and edit handlers use person, and
            // copying uses newNPC.
            person = personIN;

            // Edit and RemovePerson are made visible only by this constructor.
            Edit.IsVisible = true;
            RemovePerson.IsVisible = true;
            newNPC = personIN;

            npcName3.Text = personIN.getFirstName() + personIN.getLastName();

            Race3.Text = personIN.getGender() + " ";
            Race3.Text = (Race3.Text) + personIN.getRace() + " ";
            Race3.Text = (Race3.Text) + "(" + personIN.getAlignment() + " ";
            Race3.Text = (Race3.Text) + personIN.getClass() + ")";


            Age3.Text = Age3.Text + personIN.getAge();



            Strength3.Text = (Strength3.Text) + Convert.ToString(personIN.getStats()[0]);
            Dexterity3.Text = (Dexterity3.Text) + Convert.ToString(personIN.getStats()[1]);
            Constitution3.Text = (Constitution3.Text) + Convert.ToString(personIN.getStats()[2]);
            Intelligence3.Text = (Intelligence3.Text) + Convert.ToString(personIN.getStats()[3]);
            Wisdom3.Text = (Wisdom3.Text) + Convert.ToString(personIN.getStats()[4]);
            Charisma3.Text = (Charisma3.Text) + Convert.ToString(personIN.getStats()[5]);

            Copper.Text = newNPC.getWealthNode().getCopper().ToString();
            Silver.Text = newNPC.getWealthNode().getSilver().ToString();
            Electrum.Text = newNPC.getWealthNode().getElectrum().ToString();
            Gold.Text = newNPC.getWealthNode().getGold().ToString();
            Platinum.Text = newNPC.getWealthNode().getPlatinum().ToString();

            if (personIN.getStoreInventory() != null && personIN.getStoreInventory().Count > 0)
            {
                NPC_and_Merchant.Node firstNode;
                firstNode = personIN.getStoreInventory()[0];

                foreach (NPC_and_Merchant.Node node in personIN.getStoreInventory())
                {
                    if (!(node.Equals(firstNode)))
                    {
                        inventoryCopy += ", ";
                    }
                    inventoryCopy += node.AccessName();
                }
            }


            // The same guarded join as above; an empty or null inventory leaves the label blank.
            if (personIN.getInventory() != null && personIN.getInventory().Count > 0)
            {
                NPC_and_Merchant.Node firstInventoryNode;
                firstInventoryNode = personIN.getInventory()[0];

                foreach (NPC_and_Merchant.Node node in personIN.getInventory())
                {
                    if (!(node.Equals(firstInventoryNode)))
                    {
                        inventoryText += ", ";
                    }
                    inventoryText += node.AccessName();
                }
            }

            Inventory3.Text = inventoryText;

            personality.Text = personIN.getPersonality();

            ReRun3.IsVisible = false;
        }

        /// <summary>
        /// Copy to clip board function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyClicked(object sender, EventArgs e)
        {
            // Rebuilds the text from newNPC when clicked, so it reflects that Person as it is now
            // rather than the text from construction. The store check calls Count directly, so
            // getStoreInventory must not return null here.
            StringBuilder Stringer = new StringBuilder();
            Stringer.Append("*-------------------------------------------*\n");
            Stringer.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
            Stringer.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            Stringer.Append("Age: " + newNPC.getAge() + "\n");
            Stringer.Append("Alignment: " + newNPC.getAlignment() + "\n");
            Stringer.Append("Personality: " + newNPC.getPersonality() + "\n");

            string StatsString = "";
            string inventoryCopy = "";
            string StoreInventory = "";
            int StatCount = 0;

            List<int> StatsSt = newNPC.getStats();

            // Same position-to-label mapping as in the constructors: indices 0 to 5 get the six
            // stat names.
            foreach (int ST in StatsSt)
            {
                if (StatCount == 0)
                {
                    StatsString += "Strength: ";
                }
                else if (StatCount == 1)
                {
                    StatsString += "Dexterity: ";
                }
                else if (StatCount == 2)
                {
                    StatsString += "Constitution: ";
                }
                else if (StatCount == 3)
                {
                    StatsString += "Intelligence: ";
                }
                else if (StatCount == 4)
                {
                    StatsString += "Wisdom: ";
                }
                else if (StatCount == 5)
                {
                    StatsString += "Charisma: ";
                }
                StatsString += ST + "\n";
                StatCount++;
            }
            StatCount = 0;
            Stringer.Append(StatsString);

            // Every name is followed by ", ", the last one included.
            foreach (NPC_and_Merchant.Node node in newNPC.getInventory())
            {
                inventoryCopy += node.AccessName() + ", ";
            }
            Stringer.Append("---NPC Inventory---\n" + inventoryCopy + "\n");

            Stringer.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

            // The store section is added only when the store inventory holds at least one node.
            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory())
                {
                    StoreInventory += node.AccessName() + "   Quantity: " + node.AccesInStock() + "   Price: " + node.AccessValue() + "\n";
                }
                Stringer.Append("\n-----Store Information-----\n");
                Stringer.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                Stringer.Append("---Store Inventory---\n" + StoreInventory + "\n");
            }

            Stringer.Append("*-------------------------------------------*\n\n");

            // A failure discards the text and shows a notice with only a Cancel button.
            try
            {
                Clipboard.SetTextAsync(Stringer.ToString());
            }
            catch (Exception)
            {
                Stringer.Clear();
                DisplayActionSheet("Failed to Copy Text", "Cancel", null);
            }
        }

        /// <summary>
        /// Function to rerun NPCCreation; it will remove the NPCCreation menu page being stored to reduce overflow in aplication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ReRunClicked3(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NPCCreation());                         //Sends user to the NPC creation page. 
            // Evaluated after the push completes: with the stack [Home, Menu, this, New], Count is
            // 4 and index 2 is the page that was on top before the push, so going back from the
            // new creation page skips it.
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]); //Removes the middle page, Generator page
        }

        /// <summary>
        ///     Adds passed NPC to town created NPC(s) list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void addToTown_Clicked(object sender, EventArgs e)
        {
            // Any exception from adding, saving or navigating lands in the catch and shows an
            // alert instead of crashing.
            try
            {
                newTown.addCitizen(newNPC);
                // Saved after addCitizen so the stored campaign includes the new citizen.
                newCamp.saveCampaign();

                // Clearing ItemsSource first forces a rebind even if getCitzens returns the same
                // list instance, because setting a property to its current value raises no change.
                townListView.ItemsSource = null;

                townListView.ItemsSource = newTown.getCitzens();
                // Each removal takes the page just below this one: for [Town, P1, P2, this], the
                // first drops P2, the second drops P1, and PopAsync then leaves Town on top.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not add to town; please try again", "Okay");
            }
        }

        /// <summary>
        /// Toggles the " Favorite" marker in the Person's name, updates the icon, saves the
        /// campaign and rebinds the town list; person is set only by the town-bound existing-Person
        /// constructor, the only one that shows this button.
        /// </summary>
        private void favoriteButton_Clicked(object sender, EventArgs e)
        {
            if (person.name.Contains("Favorite"))
            {
                // " Favorite" is nine characters, so "Ana Favorite" (12 characters) becomes
                // Remove(3), which gives "Ana". Contains matches the word anywhere, but the
                // removal always cuts the last nine characters.
                person.name = person.name.Remove(person.name.Length - 9);

                // Icon changes are queued to the main thread; the save and rebind below run
                // without waiting for them.
                Device.BeginInvokeOnMainThread(() =>
                {
                    favoriteButton.Source = "Favorite.png";
                    // The plain icon is sized 20 and the gold icon 35.
                    favoriteButton.HeightRequest = 20;
                    favoriteButton.WidthRequest = 20;
                    favoriteButton.HorizontalOptions = LayoutOptions.EndAndExpand;
                    favoriteButton.VerticalOptions = LayoutOptions.Center;
                });
                
                // Saving after the rename makes the stored name lose the marker.
                newCamp.saveCampaign();
                townListView.ItemsSource = null;

                townListView.ItemsSource = newTown.getCitzens();
            }
            else
            {
                // Appended with a leading space, so the nine-character removal above restores the
                // original name exactly.
                person.name += " Favorite";

                Device.BeginInvokeOnMainThread(() =>
                {
                    favoriteButton.Source = "FavoriteGold.png";
                    favoriteButton.HeightRequest = 35;
                    favoriteButton.WidthRequest = 35;
                    favoriteButton.HorizontalOptions = LayoutOptions.EndAndExpand;
                    favoriteButton.VerticalOptions = LayoutOptions.Center;
                });

                newCamp.saveCampaign();

                // The rebind is wrapped in BeginRefresh and EndRefresh, with ItemsSource cleared
                // first for the same reason as in addToTown_Clicked.
                townListView.BeginRefresh();

                townListView.ItemsSource = null;

                townListView.ItemsSource = newTown.getCitzens();

                townListView.EndRefresh();
            }
        }

        /// <summary>
        ///     Sends user to edit NPC page. A sub-page of NPCCreation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Edit_Clicked(object sender, EventArgs e)
        {
            // Passes the same town, campaign, list view and Person instance, so the edit page
            // works on the Person shown here.
            await Navigation.PushAsync(new NPCCreation(newTown, newCamp, townListView, person));
        }
    }
}
