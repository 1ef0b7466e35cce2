/*
 * Generates a random town, gives its shop-keeping citizens store wealth and randomly stocked
 * goods, shows the result on a tabbed page, and copies a plain-text report of the whole town to
 * the clipboard. Both constructors run the same pipeline in order: Generate_Town.RandomTown builds
 * the town, a pass over the citizens assigns store wealth and stock based on the economy string
 * and each citizen's class, the header labels are filled, the report is built and copied, and the
 * citizen and shop list views are bound. The six-argument constructor also keeps a Campaign and
 * the caller's town ListView, and shows the Save button so SaveClicked can store the town. The
 * fields newTown and citizenList are set during construction and read afterwards by the search,
 * copy, save and tap handlers.
 */
namespace DM_Tools.Creation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using DM_Tools.Game_Master;
    using DM_Tools.Game_Master_Tools;
    using DM_Tools.Towngenerator;
    using NPC_and_Merchant;
    using NPC_Generator;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TownGenerator : TabbedPage
    {
        /// <summary>
        /// Set only by the six-argument constructor. SaveClicked adds the town to it, and
        /// ShopsListView_ItemTapped passes it to ViewShop. After the four-argument constructor it
        /// keeps the default null.
        /// </summary>
        private Campaign campaign;
        /// <summary>
        /// The caller's list of towns, also set only by the six-argument constructor. SaveClicked
        /// rebinds it to the campaign's towns so the new town appears there.
        /// </summary>
        private ListView townListView;
        /// <summary>
        /// Replaced in each constructor by the town RandomTown returns, before anything else reads
        /// it. The copy, save and shop-search handlers all work on that generated town.
        /// </summary>
        Town newTown = new Town();
        /// <summary>
        /// Filled by the constructor with every citizen in town order. It is the unfiltered source
        /// that SearchBar_OnTextChanged restores or filters.
        /// </summary>
        List<Person> citizenList = new List<Person>();

        /// <summary>
        /// Builds a town that can be viewed and copied but not saved, because no campaign is given.
        /// RacesIN supplies the race mix, EconomyIN picks the store tier, SizeIN is passed to the
        /// generator, and TownNameIN becomes the displayed and reported name.
        /// </summary>
        public TownGenerator(List<RacePercentNode> RacesIN, string EconomyIN, string SizeIN, string TownNameIN)
        {
            this.InitializeComponent();

            // Empties the clipboard before generating. The call is fire-and-forget, so the
            // constructor goes on without waiting for it.
            Clipboard.SetTextAsync("");

            // Collects the report text for the clipboard. It is filled in the same order as the
            // header labels and citizen blocks below.
            StringBuilder CompleteTown = new StringBuilder();

            Generate_Town gen = new Generate_Town();

            // A null race list becomes an empty list, so RandomTown always receives a list object.
            if (RacesIN == null)
            {
                RacesIN = new List<RacePercentNode>();
            }

            //generates a random town based on the wealth and size of a town while using the user selected/randomly generated races
            this.newTown = gen.RandomTown(RacesIN, EconomyIN, SizeIN, "Good");
            // One Random serves every citizen and item draw in this constructor, so all stock
            // rolls come from a single sequence.
            Random rand = new Random();
            // These are the fallbacks used when EconomyIN matches none of the five names below.
            // The item test later is rand.Next(0, chanceOfItem) == 1, and Next excludes its upper
            // bound, so each item is stocked with probability 1/chanceOfItem. The default of 20
            // gives 1 in 20, or 5%.
            string wealthOfStore = "skimpy";
            int chanceOfItem = 20;

            //generates the missing inventory and wealth for each person's respective store
            foreach (var person in this.newTown.getCitzens())
            {
                // The tier depends only on EconomyIN, so every citizen in one town gets the same
                // tier. The mapping is: Poor gives skimpy at 1 in 5 (20%), Healing gives small at
                // 1 in 4, Fine gives meduim at 1 in 3, and Healthy or Wealthy give plenty at 1 in
                // 2. The matches are exact and case-sensitive, so "poor" falls through to the
                // defaults.
                if (EconomyIN == "Poor")
                {
                    wealthOfStore = "skimpy";
                    chanceOfItem = 5;
                }
                else if (EconomyIN == "Healing")
                {
                    wealthOfStore = "small";
                    chanceOfItem = 4;
                }
                else if (EconomyIN == "Fine")
                {
                    wealthOfStore = "meduim";
                    chanceOfItem = 3;
                }
                else if (EconomyIN == "Healthy")
                {
                    wealthOfStore = "plenty";
                    chanceOfItem = 2;
                }
                else if (EconomyIN == "Wealthy")
                {
                    wealthOfStore = "plenty";
                    chanceOfItem = 2;
                }
                else
                {
                    //keep default settings
                }

                // Only citizens whose class is exactly Merchant, Blacksmith, Criminal, Wizard or
                // Clergy get a store. The five branches differ only in which catalog supplies the
                // items. Any other class leaves the citizen untouched here, so its store inventory
                // stays whatever RandomTown gave it.
                if (person.getClass() == "Merchant")
                {
                    // A new catalog and Wealth helper are created for each shopkeeper. The
                    // catalog's ReturnList supplies the candidate items.
                    BasicSupplies general = new BasicSupplies();
                    Wealth generalWealth = new Wealth();

                    // The store's wealth comes from randomStoreWealth, which is given the tier
                    // string and the person. wealthOfStore always holds one of these four strings,
                    // so exactly one branch runs.
                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Each catalog item is rolled on its own. For example, with Poor, Next(0, 5)
                    // returns 0 to 4 and only the value 1 stocks the item, so on average one item
                    // in five is stocked.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            // The stock quantity is drawn per tier, and Next's upper bound is
                            // exclusive. That gives skimpy 1–6, small 3–8, meduim 3–14, and plenty
                            // 5–24. These are separate ifs, but only one can match because
                            // wealthOfStore holds a single value.
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            // Writes the quantity, name and value of each stocked item to the
                            // console. This output has no effect on the town.
                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            // Adding at least one item here makes getStoreInventory non-empty, and
                            // that is what later makes the report include a store section for this
                            // citizen.
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Blacksmith")
                {
                    // Blacksmith follows the same steps as Merchant but draws from the Blacksmith
                    // catalog. The local variable has the same name as its type.
                    Blacksmith Blacksmith = new Blacksmith();
                    Wealth generalWealth = new Wealth();

                    // The wealth chain is the same as in the Merchant branch: one
                    // randomStoreWealth call with the current tier string.
                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Same 1-in-chanceOfItem roll per item and the same tier quantity ranges as
                    // the Merchant branch.
                    foreach (Node item in Blacksmith.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Criminal")
                {
                    // Criminal citizens stock from the Black_Market catalog. Everything else
                    // matches the Merchant branch.
                    Black_Market general = new Black_Market();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Same stocking roll and quantity ranges, applied to the Black_Market items.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Wizard")
                {
                    // Wizard citizens stock from the Arcane catalog. Everything else matches the
                    // Merchant branch.
                    Arcane general = new Arcane();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Same stocking roll and quantity ranges, applied to the Arcane items.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Clergy")
                {
                    // Clergy citizens stock from the Clergy catalog. Everything else matches the
                    // Merchant branch.
                    Clergy general = new Clergy();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Same stocking roll and quantity ranges, applied to the Clergy items.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
            }

            // The name is stored on the town only after generation, because RandomTown is not
            // given it. CopyClicked later reads it back through getTownName.
            newTown.setTownName(TownNameIN);
            this.TownName.Text = TownNameIN;
            // Uses += rather than =, so any text the Population label already has from the page
            // markup stays in front of the size.
            this.Population.Text += newTown.getSize();
            this.Races.Text = newTown.getRaces();
            this.Merchants.Text = newTown.getMerchants();

            //for on copy
            CompleteTown.Append(TownNameIN + "\n");
            // The report header is, in order: the name, "Size:", "Races" followed by the race
            // text, then the merchants text. Three newlines separate the header from the citizen
            // blocks.
            CompleteTown.Append("Size: " + newTown.getSize() + "\n");
            CompleteTown.Append("Races \n" + newTown.getRaces() + "\n");
            CompleteTown.Append(newTown.getMerchants() + "\n\n\n");

            int linenum = 30;
            // These buffers collect one citizen's stat lines, personal items and store lines. They
            // are cleared at the end of each iteration so each block holds only its own citizen.
            string stats = "", items = "", store= "";

            // Each citizen becomes a block framed by dashed lines. It contains the name and class,
            // gender and race, age, alignment, personality, stats, inventory and wealth, plus a
            // store section when the citizen has stock.
            foreach (var item in newTown.getCitzens())
            {
                CompleteTown.Append("*-------------------------------------------*\n");
                CompleteTown.Append(item.getFirstName() + item.getLastName() + " (" + item.getClass() + ")\n");
                CompleteTown.Append(item.getGender() + " (" + item.getRace() + ")\n");
                CompleteTown.Append("Age: " + item.getAge().ToString() + "\n");
                CompleteTown.Append("Alignment: " + item.getAlignment() + "\n");
                CompleteTown.Append("Personality: " + item.getPersonality() + "\n");

                // Stats are labelled by position: index 0 to 5 map to Strength, Dexterity,
                // Constitution, Intelligence, Wisdom and Charisma. For example, [10, 14] becomes
                // "Strength: 10\nDexterity: 14\n". A seventh or later value gets no label and is
                // written as a bare number line.
                List<int> statsIN = item.getStats();
                int StatsCounter = 0;

                foreach (int stat in statsIN)
                {
                    if (StatsCounter == 0)
                    {
                        stats += "Strength: ";
                    }

                    else if (StatsCounter == 1)
                    {
                        stats += "Dexterity: ";
                    }

                    else if (StatsCounter == 2)
                    {
                        stats += "Constitution: ";
                    }

                    else if (StatsCounter == 3)
                    {
                        stats += "Intelligence: ";
                    }

                    else if (StatsCounter == 4)
                    {
                        stats += "Wisdom: ";
                    }

                    else if (StatsCounter == 5)
                    {
                        stats += "Charisma: ";
                    }

                    stats = stats + stat.ToString() + "\n";
                    StatsCounter++;
                }

                StatsCounter = 0;

                CompleteTown.Append(stats);

                // Each personal item's name is followed by ", ", so the list ends with a comma and
                // space. An empty inventory leaves a blank line under the heading.
                foreach (var itemSell in item.getInventory())
                {
                    items = items + itemSell.AccessName() + ", ";
                }

                CompleteTown.Append("---NPC Inventory---\n" + items + "\n");
                CompleteTown.Append("---NPC Wealth---\n" + item.getWealth() + "\n");

                // The store section appears only when at least one catalog roll succeeded. A
                // shopkeeper whose rolls all missed gets no store section, even though store
                // wealth was assigned.
                if (item.getStoreInventory().Count != 0)
                {
                    foreach (var ItemForSale in item.getStoreInventory())
                    {
                        // One line per item, in the form "name   Quantity: n   Price: v", using
                        // the stock set during the stocking pass.
                        store = store + ItemForSale.AccessName() + "   Quantity: " + ItemForSale.AccesInStock() + "   Price: " + ItemForSale.AccessValue() + "\n";
                    }

                    CompleteTown.Append("\n-----Store Information-----\n");
                    CompleteTown.Append("---Store Wealth---\n" + item.getStoreWealth() + "\n");
                    CompleteTown.Append("---Store Inventory---\n" + store + "\n");
                }

                CompleteTown.Append("*-------------------------------------------*\n\n");
                linenum += 34;
                // Resets the buffers so the next citizen starts empty.
                stats = "";
                items = "";
                store = "";

                // Citizens are collected in town order. This list becomes the citizen list's
                // source and the base for the citizen search.
                citizenList.Add(item);
            }

            // The list is bound once, after every citizen has been added.
            this.CitizensListView.ItemsSource = citizenList;

            // If the copy call throws, the report is discarded and an action sheet with only a
            // Cancel button reports the failure.
            try
            {
                Clipboard.SetTextAsync(CompleteTown.ToString()); //town generated and coppied
            }
            catch
            {
                CompleteTown.Clear();
                this.DisplayActionSheet("Failed to Copy Text", "Cancel", null);
            }

            // The shop tab shows the town's merchant shops. SearchBar_TextChanged filters this
            // same source.
            this.ShopsListView.ItemsSource = newTown.getMerchantShops();
        }

        /// <summary>
        /// Works like the four-argument constructor but also receives the campaign and the caller's
        /// town ListView. This lets the generated town be saved into the campaign and shown in that
        /// list.
        /// </summary>
        public TownGenerator(List<RacePercentNode> RacesIN, string EconomyIN, string SizeIN, string TownNameIN, Campaign campIN, ListView townListViewIN)
        {
            this.InitializeComponent();

            Clipboard.SetTextAsync("");
            // Save is made visible only on this path, because SaveClicked depends on campaign and
            // townListView, which only this constructor sets.
            this.Save.IsVisible = true;

            // Keeps the campaign for saving and for the ViewShop pages opened from the shop list.
            campaign = campIN;
            // Keeps the caller's list view so SaveClicked can refresh it after adding the town.
            this.townListView = townListViewIN;

            StringBuilder CompleteTown = new StringBuilder();

            Generate_Town gen = new Generate_Town();

            // As before, a null race list is replaced with an empty one before generation.
            if (RacesIN == null)
            {
                RacesIN = new List<RacePercentNode>();
            }

            //generates a random town based on the wealth and size of a town while using the user selected/randomly generated races
            this.newTown = gen.RandomTown(RacesIN, EconomyIN, SizeIN, "Good");
            // As in the first constructor, one Random drives every stocking roll, and skimpy with
            // 1 in 20 is the fallback for an unrecognised economy.
            Random rand = new Random();
            string wealthOfStore = "skimpy";
            int chanceOfItem = 20;

            //generates the missing inventory and wealth for each person's respective store
            foreach (var person in this.newTown.getCitzens())
            {
                // Same economy-to-tier mapping as the first constructor: Poor 1 in 5, Healing 1 in
                // 4, Fine 1 in 3, and Healthy or Wealthy 1 in 2.
                if (EconomyIN == "Poor")
                {
                    wealthOfStore = "skimpy";
                    chanceOfItem = 5;
                }
                else if (EconomyIN == "Healing")
                {
                    wealthOfStore = "small";
                    chanceOfItem = 4;
                }
                else if (EconomyIN == "Fine")
                {
                    wealthOfStore = "meduim";
                    chanceOfItem = 3;
                }
                else if (EconomyIN == "Healthy")
                {
                    wealthOfStore = "plenty";
                    chanceOfItem = 2;
                }
                else if (EconomyIN == "Wealthy")
                {
                    wealthOfStore = "plenty";
                    chanceOfItem = 2;
                }
                else
                {
                    //keep default settings
                }

                // Same five store classes with the same catalogs: BasicSupplies, Blacksmith,
                // Black_Market, Arcane and Clergy. Other classes get no store here.
                if (person.getClass() == "Merchant")
                {
                    BasicSupplies general = new BasicSupplies();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Each Merchant item is stocked when Next(0, chanceOfItem) returns 1, with
                    // quantities of 1–6, 3–8, 3–14 or 5–24 by tier.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Blacksmith")
                {
                    Blacksmith Blacksmith = new Blacksmith();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Blacksmith catalog items go through the same roll and ranges.
                    foreach (Node item in Blacksmith.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Criminal")
                {
                    Black_Market general = new Black_Market();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Black_Market items go through the same roll and ranges.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Wizard")
                {
                    Arcane general = new Arcane();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Arcane items go through the same roll and ranges.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (person.getClass() == "Clergy")
                {
                    Clergy general = new Clergy();
                    Wealth generalWealth = new Wealth();

                    if (wealthOfStore == "skimpy")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("skimpy", person));
                    }
                    else if (wealthOfStore == "small")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("small", person));
                    }
                    else if (wealthOfStore == "meduim")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("meduim", person));
                    }
                    else if (wealthOfStore == "plenty")
                    {
                        person.changeStoreWealth(generalWealth.randomStoreWealth("plenty", person));
                    }

                    // Clergy catalog items go through the same roll and ranges.
                    foreach (Node item in general.ReturnList())
                    {
                        if (rand.Next(0, chanceOfItem) == 1)
                        {
                            if (wealthOfStore == "skimpy")
                            {
                                item.ChangeInStock(rand.Next(1, 7));
                            }

                            if (wealthOfStore == "small")
                            {
                                item.ChangeInStock(rand.Next(3, 9));
                            }

                            if (wealthOfStore == "meduim")
                            {
                                item.ChangeInStock(rand.Next(3, 15));
                            }

                            if (wealthOfStore == "plenty")
                            {
                                item.ChangeInStock(rand.Next(5, 25));
                            }

                            Console.WriteLine("Total: " + item.AccesInStock() + " ");
                            person.changeStoreInventory(item);
                            Console.Write(item.AccessName() + " ");
                            Console.WriteLine(item.AccessValue());
                        }
                    }
                }
            }

            // From here on the steps match the first constructor: set the name, fill the labels,
            // build the report, bind the citizens, copy, and bind the shops.
            newTown.setTownName(TownNameIN);
            this.TownName.Text = TownNameIN;
            this.Population.Text += newTown.getSize();
            this.Races.Text = newTown.getRaces();
            this.Merchants.Text = newTown.getMerchants();

            //for on copy
            CompleteTown.Append(TownNameIN + "\n");
            CompleteTown.Append("Size: " + newTown.getSize() + "\n");
            CompleteTown.Append("Races \n" + newTown.getRaces() + "\n");
            CompleteTown.Append(newTown.getMerchants() + "\n\n\n");
            
            int linenum = 30;
            string stats = "", items = "", store = "";

            // Produces the same per-citizen block layout as the first constructor and the copy
            // handler, so all copied reports share one format.
            foreach (var item in newTown.getCitzens())
            {
                CompleteTown.Append("*-------------------------------------------*\n");
                CompleteTown.Append(item.getFirstName() + item.getLastName() + " (" + item.getClass() + ")\n");
                CompleteTown.Append(item.getGender() + " (" + item.getRace() + ")\n");
                CompleteTown.Append("Age: " + item.getAge().ToString() + "\n");
                CompleteTown.Append("Alignment: " + item.getAlignment() + "\n");
                CompleteTown.Append("Personality: " + item.getPersonality() + "\n");

                List<int> statsIN = item.getStats();
                int StatsCounter = 0;

                // Uses the same positional labels, Strength through Charisma, for indices 0 to 5.
                foreach (int stat in statsIN)
                {
                    if(StatsCounter == 0)
                    {
                        stats += "Strength: ";
                    }

                    else if (StatsCounter == 1)
                    {
                        stats += "Dexterity: ";
                    }

                    else if (StatsCounter == 2)
                    {
                        stats += "Constitution: ";
                    }

                    else if (StatsCounter == 3)
                    {
                        stats += "Intelligence: ";
                    }

                    else if (StatsCounter == 4)
                    {
                        stats += "Wisdom: ";
                    }

                    else if (StatsCounter == 5)
                    {
                        stats += "Charisma: ";
                    }

                    stats = stats + stat.ToString() + "\n";
                    StatsCounter++;
                }

                StatsCounter = 0;

                CompleteTown.Append(stats);

                foreach (var itemSell in item.getInventory())
                {
                    items = items + itemSell.AccessName() + ", ";
                }

                CompleteTown.Append("---NPC Inventory---\n" + items + "\n");
                CompleteTown.Append("---NPC Wealth---\n" + item.getWealth() + "\n");

                // As before, a store section is written only for citizens who ended up with at
                // least one stocked item.
                if (item.getStoreInventory().Count != 0)
                {
                    foreach (var ItemForSale in item.getStoreInventory())
                    {
                        store = store + ItemForSale.AccessName() + "   Quantity: " + ItemForSale.AccesInStock() + "   Price: " + ItemForSale.AccessValue() + "\n";
                    }

                    CompleteTown.Append("\n-----Store Information-----\n");
                    CompleteTown.Append("---Store Wealth---\n" + item.getStoreWealth() + "\n");
                    CompleteTown.Append("---Store Inventory---\n" + store + "\n");
                }

                CompleteTown.Append("*-------------------------------------------*\n\n");
                linenum += 34;
                stats = "";
                items = "";
                store = "";

                // The citizen list is built in the same order the report lists citizens.
                citizenList.Add(item);
            }

            this.CitizensListView.ItemsSource = citizenList;

            // A copy failure here is reported with the same action sheet as in the first
            // constructor.
            try
            {
                Clipboard.SetTextAsync(CompleteTown.ToString()); //town generated and coppied
            }
            catch
            {
                CompleteTown.Clear();
                this.DisplayActionSheet("Failed to Copy Text", "Cancel", null);
            }

            this.ShopsListView.ItemsSource = newTown.getMerchantShops();
        }

        /// <summary>
        /// Opens a detail page for the selected citizen. A class containing Clergy, Blacksmith,
        /// Wizard, Merchant or Criminal opens ShopGenerated, and any other class opens NPCCreated.
        /// The check uses Contains, a substring match, whereas the stocking pass compares exact
        /// strings.
        /// </summary>
        async void onPersonClicked(object sender, EventArgs e)
        {
            Person NPC = (Person)this.CitizensListView.SelectedItem;

            if (NPC.getClass().Contains("Clergy") || NPC.getClass().Contains("Blacksmith") || NPC.getClass().Contains("Wizard") || NPC.getClass().Contains("Merchant") || NPC.getClass().Contains("Criminal"))
            {
                await Navigation.PushAsync(new ShopGenerated(NPC));
            }
            else
            {
                await Navigation.PushAsync(new NPCCreated(NPC));
            }
        }

        /// <summary>
        /// Filters the citizen list by a case-insensitive substring match on name, done by lowering
        /// both sides. Empty or whitespace-only text restores the full citizenList. The filtered
        /// result is a lazy Where query over citizenList and is not copied into a new list.
        /// </summary>
        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            this.CitizensListView.BeginRefresh();

            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                this.CitizensListView.ItemsSource = citizenList;
            }
            else
            {
                this.CitizensListView.ItemsSource = citizenList.Where(i => i.name.ToLower().Contains(e.NewTextValue.ToLower()));
            }

            this.CitizensListView.EndRefresh();
        }

        /// <summary>
        /// Saves the town and leaves the page. The town is added to the campaign, the campaign is
        /// saved, and the caller's town list is rebound. Then the page beneath this one is removed
        /// and this page is popped, so the user lands two pages back. If any step throws, an alert
        /// is shown, but steps already done stay done: if saveCampaign throws, for example, the
        /// town remains added to the in-memory campaign.
        /// </summary>
        async void SaveClicked(object sender, EventArgs e)
        {
            try
            {
                campaign.addTown(newTown);

                campaign.saveCampaign();
                townListView.BeginRefresh();
                // Setting ItemsSource to null first makes the ListView reload even when getTowns
                // returns the same list object it already showed.
                townListView.ItemsSource = null;
                townListView.ItemsSource = campaign.getTowns();
                townListView.EndRefresh();

                // Index Count - 2 is the page directly under this one. Removing it before popping
                // skips over it, so this needs at least two pages on the stack.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not add town; please try again", "Okay");
            }
        }

        /// <summary>
        /// Rebuilds the report from newTown's current state in the same layout the constructors
        /// use, but takes the name from getTownName. This path awaits SetTextAsync, so a failed
        /// copy reaches the catch, which clears the text and shows the "Failed to Copy Text" action
        /// sheet.
        /// </summary>
        private async void CopyClicked(object sender, EventArgs e)
        {
            StringBuilder CompleteTown = new StringBuilder();

            try
            {
                CompleteTown.Append(newTown.getTownName() + "\n");
                CompleteTown.Append("Size: " + newTown.getSize() + "\n");
                CompleteTown.Append("Races \n" + newTown.getRaces() + "\n");
                CompleteTown.Append(newTown.getMerchants() + "\n\n\n");
                string stats = "", items = "", store = "";

                foreach (var item in newTown.getCitzens())
                {
                    CompleteTown.Append("*-------------------------------------------*\n");
                    CompleteTown.Append(item.getFirstName() + item.getLastName() + " (" + item.getClass() + ")\n");
                    CompleteTown.Append(item.getGender() + " (" + item.getRace() + ")\n");
                    CompleteTown.Append("Age: " + item.getAge().ToString() + "\n");
                    CompleteTown.Append("Alignment: " + item.getAlignment() + "\n");
                    CompleteTown.Append("Personality: " + item.getPersonality() + "\n");

                    List<int> statsIN = item.getStats();
                    // Same positional stat labels as the constructors: indices 0 to 5 are
                    // labelled, and any later values are unlabelled.
                    int StatsCounter = 0;

                    foreach (int stat in statsIN)
                    {
                        if (StatsCounter == 0)
                        {
                            stats += "Strength: ";
                        }

                        else if (StatsCounter == 1)
                        {
                            stats += "Dexterity: ";
                        }

                        else if (StatsCounter == 2)
                        {
                            stats += "Constitution: ";
                        }

                        else if (StatsCounter == 3)
                        {
                            stats += "Intelligence: ";
                        }

                        else if (StatsCounter == 4)
                        {
                            stats += "Wisdom: ";
                        }

                        else if (StatsCounter == 5)
                        {
                            stats += "Charisma: ";
                        }

                        stats = stats + stat.ToString() + "\n";
                        StatsCounter++;
                    }

                    StatsCounter = 0;

                    CompleteTown.Append(stats);

                    foreach (var itemSell in item.getInventory())
                    {
                        items = items + itemSell.AccessName() + ", ";
                    }

                    CompleteTown.Append("---NPC Inventory---\n" + items + "\n");
                    CompleteTown.Append("---NPC Wealth---\n" + item.getWealth() + "\n");

                    // A store section is written only for citizens with a non-empty store
                    // inventory, matching the constructors' report.
                    if (item.getStoreInventory().Count != 0)
                    {
                        foreach (var ItemForSale in item.getStoreInventory())
                        {
                            store = store + ItemForSale.AccessName() + "   Quantity: " + ItemForSale.AccesInStock() + "   Price: " + ItemForSale.AccessValue() + "\n";
                        }

                        CompleteTown.Append("\n-----Store Information-----\n");
                        CompleteTown.Append("---Store Wealth---\n" + item.getStoreWealth() + "\n");
                        CompleteTown.Append("---Store Inventory---\n" + store + "\n");
                    }

                    CompleteTown.Append("*-------------------------------------------*\n\n");
                    // Clearing the buffers stops one citizen's stats, items or store lines from
                    // appearing in the next citizen's block.
                    stats = "";
                    items = "";
                    store = "";
                }

                await Clipboard.SetTextAsync(CompleteTown.ToString()); //town generated and coppied
            }
            catch
            {
                CompleteTown.Clear();
                this.DisplayActionSheet("Failed to Copy Text", "Cancel", null);
            }
        }

        /// <summary>
        /// Navigates back exactly as SaveClicked does, removing the page underneath and then
        /// popping, but without touching the campaign.
        /// </summary>
        async void BackClicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Filters the shop tab by a case-insensitive substring match on shop name. Blank text
        /// rebinds the full getMerchantShops result. It fetches the shops from the town on every
        /// keystroke instead of keeping its own list.
        /// </summary>
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            ShopsListView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                ShopsListView.ItemsSource = newTown.getMerchantShops();
            }
            else
            {
                ShopsListView.ItemsSource = newTown.getMerchantShops().Where(i => i.name.ToLower().Contains(e.NewTextValue.ToLower()));
            }

            ShopsListView.EndRefresh();
        }

        /// <summary>
        /// Opens ViewShop for the selected shop together with the campaign. After the four-argument
        /// constructor the campaign passed here is null.
        /// </summary>
        async void ShopsListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            DM_Tools.Towngenerator.Shop current = (Shop)ShopsListView.SelectedItem;
            await Navigation.PushAsync(new Game_Master.ViewShop(current, campaign));
        }
    }
}
