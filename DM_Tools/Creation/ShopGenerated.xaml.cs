/*
 * Shows one NPC on a page and copies a plain-text summary of that NPC to the clipboard. The first
 * constructor generates a new person from race, class, name and economy choices, and for five
 * classes also stocks a shop at random. The other two constructors display a person passed in
 * without changing it. Every constructor fills the same labels from the `newNPC` field: name, race
 * line, age, six stats, wealth, inventory, personality, shop list and store wealth. Each
 * constructor then builds the summary in a `StringBuilder`. The constructor that also receives a
 * campaign, town and town list view keeps those in fields and shows the favorite, remove and edit
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;

namespace DM_Tools.Creation {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopGenerated : ContentPage {

        /// <summary>
        /// The person that all display and summary code reads from. Each constructor replaces this
        /// default instance before reading it.
        /// </summary>
        private NPC_Generator.Person newNPC = new NPC_Generator.Person();
        /// <summary>
        /// Copies of the first constructor's arguments. Within that constructor only `EconomyINA`
        /// is read back, to choose the shop tier.
        /// </summary>
        private string RaceINA;
        private string ClassINA;
        private string NameINA;
        private string EconomyINA;


        /// <summary>
        /// Set only by the four-argument constructor, to the same object as `newNPC`.
        /// </summary>
        NPC_Generator.Person person;
        /// <summary>
        /// Campaign, town and town list view handed in by the four-argument constructor and kept
        /// for use after construction.
        /// </summary>
        DM_Tools.Game_Master_Tools.Campaign campaign;
        NPC_Generator.Town newTown;
        private ListView shopListView;
        private ListView townListView;

        /// <summary>
        /// Generates a new NPC, gives it a shop for certain classes, shows everything and copies
        /// the summary. `RaceIN`, `ClassIN` and `NameIN` go to the generator, and `EconomyIN`
        /// chooses the shop tier.
        /// </summary>
        public ShopGenerated (string RaceIN, string ClassIN, string NameIN, string EconomyIN) {
            InitializeComponent ();
            Clipboard.SetTextAsync (""); //refreshes clipboard so the text is correct when sharing or copying again

            RaceINA = RaceIN;
            ClassINA = ClassIN;
            NameINA = NameIN;
            EconomyINA = EconomyIN;

            NPC_Generator.Generate_NPC Person = new NPC_Generator.Generate_NPC ();

            // Generation has to happen before the naming step below, because a random first name
            // needs the gender of the generated NPC.
            newNPC = Person.Random_Generate_NPC (RaceIN, ClassIN, NameIN);


            List<int> Stats;
            string Inventory = "";
            string Items = "";

            // With no name given, the generated names are overwritten. The last name is chosen by
            // race, and the first name by race and the NPC's gender.
            if (NameIN == null) {
                NPC_Generator.FirstName firstname = new NPC_Generator.FirstName();
                NPC_Generator.LastName lastname = new NPC_Generator.LastName();

                newNPC.ChangeFirstName(firstname.RandomFirstName(RaceIN, newNPC.getGender()));
                newNPC.ChangeLastName(lastname.RandomLastName(RaceIN));
            }

            // First and last name are joined exactly as the getters return them, with nothing
            // added in between.
            npcName2.Text = newNPC.getFirstName() + newNPC.getLastName();
            // `Race2` is built up as "gender race (alignment class)", each getter's value followed
            // by the literal spaces and parentheses shown.
            Race2.Text = newNPC.getGender() + " ";
            Race2.Text = Race2.Text + newNPC.getRace() + " ";
            Race2.Text = Race2.Text + "(" + newNPC.getAlignment() + " ";
            Race2.Text = Race2.Text + newNPC.getClass() + ")";
            // Appends to whatever the label already holds, so any prefix text set in the markup is
            // kept ahead of the age.
            Age2.Text = Age2.Text + newNPC.getAge();


            //gives stats
            Stats = newNPC.getStats();
            // Stats are read by position: 0 Strength, 1 Dexterity, 2 Constitution, 3 Intelligence,
            // 4 Wisdom, 5 Charisma. A list shorter than six entries throws
            // `ArgumentOutOfRangeException`.
            Strength2.Text += Convert.ToString(Stats[0]);
            Dexterity2.Text += Convert.ToString(Stats[1]);
            Constitution2.Text += Convert.ToString(Stats[2]);
            Intelligence2.Text += Convert.ToString(Stats[3]);
            Wisdom2.Text += Convert.ToString(Stats[4]);
            Charisma2.Text += Convert.ToString(Stats[5]);

            //provides wealth
            Wealth2.Text = newNPC.getWealth();

            //provides NPC_Generated Person inventory
            List<NPC_and_Merchant.Node> list = newNPC.getInventory();
            // The first node is kept so the loop can skip the separator for it. Every node that
            // does not `Equals` the first gets a leading ", ", so [Dagger, Rope] becomes "Dagger,
            // Rope". An empty inventory throws at `list[0]`.
            NPC_and_Merchant.Node temp = list[0];
            foreach (NPC_and_Merchant.Node node in list) {
                if (!node.Equals(temp)) {
                    Inventory += ", ";
                }
                Inventory += node.AccessName ();
            }
            Inventory2.Text = Inventory;

            //provides personality
            personality.Text = newNPC.getPersonality();

            //generates random store inventory
            System.Random Random = new Random();
            // Defaults if the economy matches none of the five strings below: tier "skimpy" and a
            // 1-in-20 chance per catalog item. The stocking test `Random.Next(0, random) == 1`
            // succeeds with chance 1/random.
            string store = "skimpy";
            int random = 20;

            // Exact, case-sensitive string matches. Chances per item become 1/5 for Poor, 1/4 for
            // Healing, 1/3 for Fine, and 1/2 for Healthy and Wealthy.
            if (EconomyINA == "Poor") {
                store = "skimpy";
                random = 5;
            }

            else if (EconomyINA == "Healing") {
                store = "small";
                random = 4;
            }

            else if (EconomyINA == "Fine") {
                // The tier string must keep this exact spelling, because the same literal is
                // compared below and passed to `randomStoreWealth`.
                store = "meduim";
                random = 3;
            }

            else if (EconomyINA == "Healthy") {
                // Healthy and Wealthy end up identical: same tier and same 1-in-2 chance.
                store = "plenty";
                random = 2;
            }

            else if (EconomyINA == "Wealthy") {
                store = "plenty";
                random = 2;
            }

            //generates random in spsecif class
            if (newNPC.getClass() == "Merchant") {
                NPC_and_Merchant.BasicSupplies Basic = new NPC_and_Merchant.BasicSupplies();
                NPC_Generator.Wealth storeWealth = new NPC_Generator.Wealth();
                // Store wealth comes from `randomStoreWealth` with the tier and the NPC. An
                // unrecognised tier cannot reach here, because `store` is always one of the four
                // literals.
                if (store == "skimpy") {
                    newNPC.changeStoreWealth (storeWealth.randomStoreWealth ("skimpy", newNPC));
                }
                else if (store == "small") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("small", newNPC));
                }
                else if (store == "meduim") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("meduim", newNPC));
                }
                else if (store == "plenty") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("plenty", newNPC));
                }
                // Each catalog item is stocked independently. With "Fine" (random = 3), `Next(0,
                // 3)` yields 0, 1 or 2, so about one item in three is kept.
                foreach (NPC_and_Merchant.Node node in Basic.ReturnList()) {
                    if (Random.Next(0, random) == 1) {
                        // The upper bound of `Next` is exclusive, so the quantities are: skimpy
                        // 1–6, small 3–8, meduim 3–14 and plenty 5–24.
                        if (store == "skimpy") {
                            node.ChangeInStock (Random.Next(1, 7));
                        }
                        if (store == "small") {
                            node.ChangeInStock(Random.Next(3, 9));
                        }
                        if (store == "meduim") {
                            node.ChangeInStock(Random.Next(3, 15));
                        }
                        if (store == "plenty") {
                            node.ChangeInStock(Random.Next(5, 25));
                        }
                        // Console output only, and it does not affect the page or the clipboard.
                        System.Console.WriteLine ("Total: " + node.AccesInStock() + " ");

                        //provides store inventory
                        newNPC.changeStoreInventory(node);
                        System.Console.Write(node.AccessName () + " ");
                        System.Console.WriteLine(node.AccessValue () );
                    }
                }

            }
            else if (newNPC.getClass() == "Blacksmith") {
                // Same stocking steps as the Merchant branch, drawing from the `Blacksmith`
                // catalog.
                NPC_and_Merchant.Blacksmith Blacksmith = new NPC_and_Merchant.Blacksmith();
                NPC_Generator.Wealth storeWealth = new NPC_Generator.Wealth();
                if (store == "skimpy") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("skimpy", newNPC));
                }
                else if (store == "small") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("small", newNPC));
                }
                else if (store == "meduim") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("meduim", newNPC));
                }
                else if (store == "plenty") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("plenty", newNPC));
                }
                // Same per-item chance and tier quantity ranges as the Merchant branch.
                foreach (NPC_and_Merchant.Node node in Blacksmith.ReturnList()) {
                    if (Random.Next(0, random) == 1) {
                        if (store == "skimpy") {
                            node.ChangeInStock(Random.Next(1, 7));
                        }
                        if (store == "small") {
                            node.ChangeInStock(Random.Next(3, 9));
                        }
                        if (store == "meduim") {
                            node.ChangeInStock(Random.Next(3, 15));
                        }
                        if (store == "plenty") {
                            node.ChangeInStock(Random.Next(5, 25));
                        }
                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        //provides store inventory
                        newNPC.changeStoreInventory(node);
                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }
                }

            }
            else if (newNPC.getClass () == "Criminal") {
                // Same stocking steps, drawing from the `Black_Market` catalog for a Criminal.
                NPC_and_Merchant.Black_Market BlackMarket = new NPC_and_Merchant.Black_Market();
                NPC_Generator.Wealth storeWealth = new NPC_Generator.Wealth();
                if (store == "skimpy") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("skimpy", newNPC));
                }
                else if (store == "small") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("small", newNPC));
                }
                else if (store == "meduim") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("meduim", newNPC));
                }
                else if (store == "plenty") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("plenty", newNPC));
                }
                // Same per-item chance and tier quantity ranges as the Merchant branch.
                foreach (NPC_and_Merchant.Node node in BlackMarket.ReturnList()) {
                    if (Random.Next(0, random) == 1) {
                        if (store == "skimpy") {
                            node.ChangeInStock(Random.Next(1, 7));
                        }
                        if (store == "small") {
                            node.ChangeInStock(Random.Next(3, 9));
                        }
                        if (store == "meduim") {
                            node.ChangeInStock(Random.Next(3, 15));
                        }
                        if (store == "plenty") {
                            node.ChangeInStock(Random.Next(5, 25));
                        }
                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        //provides store inventory
                        newNPC.changeStoreInventory(node);
                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }
                }

            }
            else if (newNPC.getClass () == "Wizard") {
                // Same stocking steps, drawing from the `Arcane` catalog for a Wizard.
                NPC_and_Merchant.Arcane Arcane = new NPC_and_Merchant.Arcane();
                NPC_Generator.Wealth storeWealth = new NPC_Generator.Wealth();
                if (store == "skimpy") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("skimpy", newNPC));
                }
                else if (store == "small") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("small", newNPC));
                }
                else if (store == "meduim") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("meduim", newNPC));
                }
                else if (store == "plenty") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("plenty", newNPC));
                }
                // Same per-item chance and tier quantity ranges as the Merchant branch.
                foreach (NPC_and_Merchant.Node node in Arcane.ReturnList()) {
                    if (Random.Next(0, random) == 1) {
                        if (store == "skimpy") {
                            node.ChangeInStock(Random.Next(1, 7));
                        }
                        if (store == "small") {
                            node.ChangeInStock(Random.Next(3, 9));
                        }
                        if (store == "meduim") {
                            node.ChangeInStock(Random.Next(3, 15));
                        }
                        if (store == "plenty") {
                            node.ChangeInStock(Random.Next(5, 25));
                        }
                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        //provides store inventory
                        newNPC.changeStoreInventory(node);
                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }
                }

            }
            else if (newNPC.getClass () == "Clergy") {
                // Same stocking steps, drawing from the `Clergy` catalog.
                NPC_and_Merchant.Clergy clergy = new NPC_and_Merchant.Clergy();
                NPC_Generator.Wealth storeWealth = new NPC_Generator.Wealth();
                if (store == "skimpy") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("skimpy", newNPC));
                }
                else if (store == "small") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("small", newNPC));
                }
                else if (store == "meduim") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("meduim", newNPC));
                }
                else if (store == "plenty") {
                    newNPC.changeStoreWealth(storeWealth.randomStoreWealth("plenty", newNPC));
                }
                // Same per-item chance and tier quantity ranges as the Merchant branch.
                foreach (NPC_and_Merchant.Node node in clergy.ReturnList()) {
                    if (Random.Next(0, random) == 1) {
                        if (store == "skimpy") {
                            node.ChangeInStock(Random.Next(1, 7));
                        }
                        if (store == "small") {
                            node.ChangeInStock(Random.Next(3, 9));
                        }
                        if (store == "meduim") {
                            node.ChangeInStock(Random.Next(3, 15));
                        }
                        if (store == "plenty") {
                            node.ChangeInStock(Random.Next(5, 25));
                        }
                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        //provides store inventory
                        newNPC.changeStoreInventory(node);
                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }
                }

            }

            foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory()) {
                Inventory += "&#10; ";
                Items += "[Total: " + node.AccesInStock() + " ";
                Items += node.AccessName() + " ";
                Items += node.AccessValue() + "] ";
            }
            // The list view is given the store-inventory list itself, so it shows the same nodes
            // whose stock was set above.
            shopView.ItemsSource = newNPC.getStoreInventory();

            // Appended to the label's existing text here. The other two constructors assign the
            // label instead.
            StoreWealth.Text += newNPC.getStoreWealth();

            // The summary reads top to bottom: a border line, then name with class, gender with
            // race, age, alignment, personality, the six stats, the NPC inventory and the NPC
            // wealth. After that comes a store block if the store has items, then a closing border
            // and a blank line.
            StringBuilder sb = new StringBuilder();

            sb.Append("*-------------------------------------------*\n");
            sb.Append((newNPC.getFirstName() + newNPC.getLastName() ) + " (" + newNPC.getClass() + ")\n" );
            sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            sb.Append( "Age: " + newNPC.getAge() + "\n");
            sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
            sb.Append("Personality: " + newNPC.getPersonality() + "\n");

            string stats = "";
            string inventory = "";
            string store_inventory = "";

            List<int> newStats = newNPC.getStats();
            int i = 0;
            // `i` tracks the position so each value gets its ability name. For [15, 12, 14, 10, 8,
            // 13] the text starts "Strength: 15\nDexterity: 12\n". Any entry past the sixth would
            // get the bare number with no name.
            foreach (int stat in newStats) {
                if (i == 0) {
                    stats += "Strength: ";
                }

                else if (i == 1) {
                    stats += "Dexterity: ";
                }

                else if (i == 2) {
                    stats += "Constitution: ";
                }

                else if (i == 3) {
                    stats += "Intelligence: ";
                }

                else if (i == 4) {
                    stats += "Wisdom: ";
                }

                else if (i == 5) {
                    stats += "Charisma: ";
                }

                stats += stat + "\n";
                i++;
            }
            i = 0;
            sb.Append(stats);
            // Unlike the label text, every name here is followed by ", ", including the last,
            // giving for example "Dagger, Rope, ".
            foreach (NPC_and_Merchant.Node newNode in newNPC.getInventory ()) {
                inventory += newNode.AccessName() + ", ";
            }
            sb.Append("---NPC Inventory---\n" + inventory + "\n");
            sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

            // Classes with no stocked shop get no "Store Information" block. Each stocked item
            // becomes one line: "Name   Quantity: n   Price: v".
            if (newNPC.getStoreInventory().Count != 0) {
                foreach (NPC_and_Merchant.Node newNode in newNPC.getStoreInventory()) {
                    store_inventory = store_inventory + newNode.AccessName() + "   Quantity: " + newNode.AccesInStock() + "   Price: " + newNode.AccessValue() + "\n";
                }
                sb.Append("\n-----Store Information-----\n");
                sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                sb.Append("---Store Inventory---\n" + store_inventory + "\n");
            }
            sb.Append("*-------------------------------------------*\n\n");

            // The returned task is not awaited, so the constructor finishes without waiting for
            // the clipboard write.
            Clipboard.SetTextAsync(sb.ToString());

        }

        /// <summary>
        /// Shows a person saved earlier, exactly as stored. No generation, naming or shop stocking
        /// happens, so the store list and store wealth shown are the person's own.
        /// </summary>
        public ShopGenerated(NPC_Generator.Person personIN) {
            //This function acts as a replay function that allows users to view their NPC saved from the campaign
            InitializeComponent();
            // Clears the clipboard, as the first constructor does, before the new summary is
            // written at the end.
            Clipboard.SetTextAsync("");
            newNPC = personIN;
            List<int> Stats;
            string Inventory = "";
            string Items = "";

            // Fills the same labels as the first constructor, in the same way, from the passed-in
            // person.
            npcName2.Text = newNPC.getFirstName() + newNPC.getLastName();
            Race2.Text = newNPC.getGender() + " ";
            Race2.Text = Race2.Text + newNPC.getRace() + " ";
            Race2.Text = Race2.Text + "(" + newNPC.getAlignment() + " ";
            Race2.Text = Race2.Text + newNPC.getClass() + ")";
            Age2.Text = Age2.Text + newNPC.getAge();


            //gives stats
            Stats = newNPC.getStats();
            Strength2.Text += Convert.ToString(Stats[0]);
            Dexterity2.Text += Convert.ToString(Stats[1]);
            Constitution2.Text += Convert.ToString(Stats[2]);
            Intelligence2.Text += Convert.ToString(Stats[3]);
            Wisdom2.Text += Convert.ToString(Stats[4]);
            Charisma2.Text += Convert.ToString(Stats[5]);

            //provides wealth
            Wealth2.Text = newNPC.getWealth();

            //provides NPC_Generated Person inventory
            List<NPC_and_Merchant.Node> list = newNPC.getInventory();
            // The same first-node separator rule applies as in the first constructor. A person
            // with an empty inventory throws here.
            NPC_and_Merchant.Node temp = list[0];
            foreach (NPC_and_Merchant.Node node in list) {
                if (!node.Equals(temp)) {
                    Inventory += ", ";
                }
                Inventory += node.AccessName();
            }
            Inventory2.Text = Inventory;

            //provides personality
            personality.Text = newNPC.getPersonality();



            foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory()) {
                Inventory += "&#10; ";
                Items += "[Total: " + node.AccesInStock() + " ";
                Items += node.AccessName() + " ";
                Items += node.AccessValue() + "] ";
            }
            // The store list view shows the person's stored inventory nodes, which may be empty
            // for a non-shop class.
            shopView.ItemsSource = newNPC.getStoreInventory();

            // Assignment replaces the label text, unlike the `+=` used in the first constructor.
            StoreWealth.Text = newNPC.getStoreWealth();

            StringBuilder sb = new StringBuilder();
            // Builds the same summary layout as the first constructor.
            sb.Append("*-------------------------------------------*\n");
            sb.Append((newNPC.getFirstName() + newNPC.getLastName()) + " (" + newNPC.getClass() + ")\n");
            sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            sb.Append("Age: " + newNPC.getAge() + "\n");
            sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
            sb.Append("Personality: " + newNPC.getPersonality() + "\n");

            string stats = "";
            string inventory = "";
            string store_inventory = "";

            List<int> newStats = newNPC.getStats();
            int i = 0;
            foreach (int stat in newStats) {
                if (i == 0) {
                    stats += "Strength: ";
                }

                else if (i == 1) {
                    stats += "Dexterity: ";
                }

                else if (i == 2) {
                    stats += "Constitution: ";
                }

                else if (i == 3) {
                    stats += "Intelligence: ";
                }

                else if (i == 4) {
                    stats += "Wisdom: ";
                }

                else if (i == 5) {
                    stats += "Charisma: ";
                }

                stats += stat + "\n";
                i++;
            }
            i = 0;
            // The stats are added before the inventory and wealth, matching the first
            // constructor's order.
            sb.Append(stats);
            foreach (NPC_and_Merchant.Node newNode in newNPC.getInventory()) {
                inventory += newNode.AccessName() + ", ";
            }

            sb.Append("---NPC Inventory---\n" + inventory + "\n");
            sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");
            // The store block is added only when the stored store inventory is non-empty.
            if (newNPC.getStoreInventory().Count != 0) {
                foreach (NPC_and_Merchant.Node newNode in newNPC.getStoreInventory()) {
                    store_inventory = store_inventory + newNode.AccessName() + "   Quantity: " + newNode.AccesInStock() + "   Price: " + newNode.AccessValue() + "\n";
                }
                sb.Append("\n-----Store Information-----\n");
                sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                sb.Append("---Store Inventory---\n" + store_inventory + "\n");
            }
            sb.Append("*-------------------------------------------*\n\n");
            // Hides `ReRun2` when viewing a saved person.
            ReRun2.IsVisible = false;

            Clipboard.SetTextAsync(sb.ToString());
        }

        /// <summary>
        /// Opens a person that belongs to a town in a campaign. The display and summary match the
        /// saved-person constructor, and the campaign, town and town list view are kept in fields
        /// for later use. This constructor also shows the favorite, remove and edit controls.
        /// </summary>
        public ShopGenerated(NPC_Generator.Person personIN, NPC_Generator.Town townIN, DM_Tools.Game_Master_Tools.Campaign campIN, ListView townListViewIN) {
            //use this constructor when favoriting and modifying NPCs
            InitializeComponent();
            Clipboard.SetTextAsync("");
            newNPC = personIN;


            List<int> Stats;
            string Inventory = "";
            string Items = "";

            // Stored before any display step, so the references are in place before the
            // constructor returns.
            campaign = campIN;
            newTown = townIN;
            townListView = townListViewIN;

            //make favorite button visible
            favoriteButton.IsVisible = true;

            // `RemovePerson` is shown only by this constructor.
            RemovePerson.IsVisible = true;
            //Determines if the NPC is favoirted in the case that this constructor is accessed when the player edits a NPC
            if (personIN.name.Contains("Favorite")) {
                favoriteButton.Source = "FavoriteGold.png";
            }

            // `person` and `newNPC` now refer to the same object, so changes through one are seen
            // through the other.
            person = personIN;


            //allow edit button on this screen to be visible
            Edit.IsVisible = true;

            // Display steps are the same as in the other constructors and read only from `newNPC`.
            npcName2.Text = newNPC.getFirstName() + newNPC.getLastName();
            Race2.Text = newNPC.getGender() + " ";
            Race2.Text = Race2.Text + newNPC.getRace() + " ";
            Race2.Text = Race2.Text + "(" + newNPC.getAlignment() + " ";
            Race2.Text = Race2.Text + newNPC.getClass() + ")";
            Age2.Text = Age2.Text + newNPC.getAge();

            //gives stats
            Stats = newNPC.getStats();
            Strength2.Text += Convert.ToString(Stats[0]);
            Dexterity2.Text += Convert.ToString(Stats[1]);
            Constitution2.Text += Convert.ToString(Stats[2]);
            Intelligence2.Text += Convert.ToString(Stats[3]);
            Wisdom2.Text += Convert.ToString(Stats[4]);
            Charisma2.Text += Convert.ToString(Stats[5]);

            //provides wealth
            Wealth2.Text = newNPC.getWealth();

            //provides NPC_Generated Person inventory
            List<NPC_and_Merchant.Node> list = newNPC.getInventory();
            // Throws on an empty inventory. Otherwise, names are joined with ", " as in the other
            // constructors.
            NPC_and_Merchant.Node temp = list[0];
            foreach (NPC_and_Merchant.Node node in list) {
                if (!node.Equals(temp)) {
                    Inventory += ", ";
                }
                Inventory += node.AccessName();
            }
            Inventory2.Text = Inventory;

            //provides personality
            personality.Text = newNPC.getPersonality();



            foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory()) {
                Inventory += "&#10; ";
                Items += "[Total: " + node.AccesInStock() + " ";
                Items += node.AccessName() + " ";
                Items += node.AccessValue() + "] ";
            }
            shopView.ItemsSource = newNPC.getStoreInventory();

            // Assigns the stored store wealth, replacing the label text.
            StoreWealth.Text = newNPC.getStoreWealth();

            // Builds the same summary text as the other two constructors.
            StringBuilder sb = new StringBuilder();

            sb.Append("*-------------------------------------------*\n");
            sb.Append((newNPC.getFirstName() + newNPC.getLastName()) + " (" + newNPC.getClass() + ")\n");
            sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            sb.Append("Age: " + newNPC.getAge() + "\n");
            sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
            sb.Append("Personality: " + newNPC.getPersonality() + "\n");

            string stats = "";
            string inventory = "";
            string store_inventory = "";

            List<int> newStats = newNPC.getStats();
            int i = 0;
            foreach (int stat in newStats) {
                if (i == 0) {
                    stats += "Strength: ";
                }

                else if (i == 1) {
                    stats += "Dexterity: ";
                }

                else if (i == 2) {
                    stats += "Constitution: ";
                }

                else if (i == 3) {
                    stats += "Intelligence: ";
                }

                else if (i == 4) {
                    stats += "Wisdom: ";
                }

                else if (i == 5) {
                    stats += "Charisma: ";
                }

                stats += stat + "\n";
                i++;
            }
            i = 0;
            // The stats are added before the inventory and wealth, matching the other
            // constructors' order.
            sb.Append(stats);
            foreach (NPC_and_Merchant.Node newNode in newNPC.getInventory()) {
                inventory += newNode.AccessName() + ", ";
            }
            sb.Append("---NPC Inventory---\n" + inventory + "\n");
            sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");
            // The store block is added only when the person has store items.
            if (newNPC.getStoreInventory().Count != 0) {
                foreach (NPC_and_Merchant.Node newNode in newNPC.getStoreInventory()) {
                    store_inventory = store_inventory + newNode.AccessName() + "   Quantity: " + newNode.AccesInStock() + "   Price: " + newNode.AccessValue() + "\n";
                }
                sb.Append("\n-----Store Information-----\n");
                sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                sb.Append("---Store Inventory---\n" + store_inventory + "\n");
            }
            sb.Append("*-------------------------------------------*\n\n");

            // `ReRun2` is hidden here too, as in the saved-person constructor.
            ReRun2.IsVisible = false;

            // Not awaited, so the summary write to the clipboard can still be in progress after
            // the page is built.
            Clipboard.SetTextAsync(sb.ToString());
        }
    }


}
