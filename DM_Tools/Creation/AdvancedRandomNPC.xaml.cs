/*
 * Builds a random NPC from the race, class and name passed to the page and shows it in the page's
 * labels. A Generate_NPC call creates the Person, and a random first and last name is picked when
 * no name is given. Characters of class Merchant, Blacksmith, Criminal, Wizard or Clergy also get
 * a store: store wealth from Wealth.randomStoreWealth, and items sampled from a class-specific
 * catalogue. The constructor then builds a plain-text summary of the same data and starts copying
 * it to the system clipboard, so the clipboard gets a new NPC each time the page is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.FilePicker;
using Xamarin.Essentials;
using NPC_Generator;

namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedRandomNPC : ContentPage
    {
        /// <summary>
        /// Copies of the constructor arguments, kept on the page after construction.
        /// </summary>
        string RaceINA;
        string ClassINA;
        string NameINA;
        NPC_Generator.Town newTown;
        DM_Tools.Game_Master_Tools.Campaign newCamp;
        ListView townListView;
        /// <summary>
        /// The generated character read by every display and clipboard step below. The constructor
        /// replaces this initial Person with the generator's result.
        /// </summary>
        Person newNPC = new Person();
        /// <summary>
        /// All generation, display and clipboard work happens here, so every new instance rolls a
        /// new NPC. InitializeComponent must run first because the later steps write into the named
        /// labels it creates.
        /// </summary>
        public AdvancedRandomNPC(string RaceIN, string ClassIN, string NameIN)
        {
            InitializeComponent();

            StringBuilder copy = new StringBuilder();
            RaceINA = RaceIN;
            ClassINA = ClassIN;
            NameINA = NameIN;
            Generate_NPC newly = new Generate_NPC();
            // The generator gets all three arguments, including a null name, before any name
            // handling below.
            newNPC = newly.Random_Generate_NPC(RaceIN, ClassIN, NameIN);
            List<int> stats;
            String justinventory = "";
            // A null name means pick a random name. The first name depends on both race and the
            // gender already rolled, and the last name only on race. A non-null name is left to
            // the generator.
            if (NameIN == null)
            {
                FirstName newFirst = new FirstName();
                LastName newLast = new LastName();
                newNPC.ChangeFirstName(newFirst.RandomFirstName(RaceIN, newNPC.getGender()));
                newNPC.ChangeLastName(newLast.RandomLastName(RaceIN));
            }

            // First and last name are joined with no separator between them.
            npcName2.Text = newNPC.getFirstName() + newNPC.getLastName() ;

            // Builds a line shaped like "gender race (alignment class)", for example "Female Elf
            // (Neutral Wizard)".
            Race3.Text = newNPC.getGender() + " ";
            Race3.Text += newNPC.getRace() + " ";
            Race3.Text += "(" + newNPC.getAlignment() + " ";
            Race3.Text += newNPC.getClass() + ")";
            // The age and the six stat labels use +=, so the value is added after whatever text
            // the label already has.
            Age3.Text += newNPC.getAge().ToString();
            // Assumes the stat list holds at least six values in the order strength, dexterity,
            // constitution, intelligence, wisdom, charisma. A shorter list throws when indexed.
            stats = newNPC.getStats();
            Strength2.Text += Convert.ToString(stats[0]);
            Dexterity2.Text += Convert.ToString(stats[1]);
            Constitution2.Text += Convert.ToString(stats[2]);
            Intelligence2.Text += Convert.ToString(stats[3]);
            Wisdom2.Text += Convert.ToString(stats[4]);
            Charisma2.Text += Convert.ToString(stats[5]);
            Wealth2.Text = newNPC.getWealth();
            // Precondition: the inventory must hold at least one node, because indexing the first
            // element of an empty list throws ArgumentOutOfRangeException.
            List<NPC_and_Merchant.Node> nodeList = newNPC.getInventory();
            NPC_and_Merchant.Node firstNode = nodeList[0];
            // Builds a comma-separated list. Every node that is not equal to the first one gets ",
            // " before its name, so three items A, B, C give "A, B, C".
            foreach(NPC_and_Merchant.Node items in nodeList)
            {
                if(!items.Equals(firstNode))
                {
                    justinventory += ", ";
                }
                justinventory += items.AccessName();
            }
            Inventory2.Text = justinventory;
            // Only these five class strings get a store; any other class skips straight to the
            // clipboard summary. Matching is exact and case-sensitive.
            if (newNPC.getClass() == "Merchant" || newNPC.getClass() == "Criminal" || newNPC.getClass() == "Blacksmith" || newNPC.getClass() == "Clergy" || newNPC.getClass() == "Wizard")
            {
                // One Random instance is shared by every roll in the store setup, both the
                // one-in-freq draw and the stock amounts.
                Random random = new Random();
                // The size is fixed to "meduim" here, so only the branches that compare against
                // that exact spelling run. The wealth call gets "meduim", and stock amounts are
                // drawn from 3 to 14.
                String storesize = "meduim";
                // Used as the exclusive upper bound of random.Next(0, freq). With 20, the draw
                // equals 1 with probability 1/20, so roughly one catalogue item in twenty is
                // stocked.
                int freq = 20;
                // Each class branch below follows the same steps with a different catalogue: set
                // the store wealth, show the two store labels, then sample items from the
                // catalogue.
                if (newNPC.getClass() == "Merchant")
                {
                    // BasicSupplies is the item catalogue used for a Merchant's store.
                    NPC_and_Merchant.BasicSupplies newStore = new NPC_and_Merchant.BasicSupplies();
                    NPC_Generator.Wealth newWealth = new NPC_Generator.Wealth();
                    // Store wealth is rolled by Wealth.randomStoreWealth with the size string and
                    // the NPC. If no size string matches, store wealth is not set.
                    if (storesize == "skimpy")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("skimpy", newNPC));
                    } else if (storesize == "small")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("small", newNPC));
                    } else if (storesize == "meduim")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("meduim", newNPC));
                    } else if (storesize == "plenty")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("plenty", newNPC));
                    }
                    // The store labels are made visible only for store-owning classes. They are
                    // filled after the class branches finish.
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    // Each catalogue node gets its own independent one-in-freq chance. The number
                    // of stocked items varies from zero up to the whole catalogue.
                    foreach (NPC_and_Merchant.Node NodeCheck in newStore.ReturnList())
                    {
                        // random.Next(0, 20) returns 0 to 19, so only a draw of exactly 1 stocks
                        // the item.
                        if (random.Next(0, freq) == 1)
                        {
                            // Random.Next has an exclusive upper bound, so the ranges below give
                            // 1–6, 3–8, 3–14 and 5–24 units.
                            if (storesize == "skimpy")
                            {
                                NodeCheck.ChangeInStock(random.Next(1, 7));
                            }
                            if (storesize == "small")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 9));
                            }
                            if (storesize == "meduim")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 15));
                            }
                            if (storesize == "plenty")
                            {
                                NodeCheck.ChangeInStock(random.Next(5, 25));
                            }
                            // Writes the stock, name and value of each stocked node to the
                            // console.
                            Console.WriteLine("Total: " + NodeCheck.AccesInStock() + " ");
                            // The node's stock count is set before it is added to the NPC's store
                            // inventory.
                            newNPC.changeStoreInventory(NodeCheck);
                            Console.Write(NodeCheck.AccessName() + " ");
                            Console.WriteLine(NodeCheck.AccessValue());
                        }

                    }
                }
                else if (newNPC.getClass() == "Blacksmith")
                {
                    // Same steps as the Merchant branch, using the Blacksmith catalogue.
                    NPC_and_Merchant.Blacksmith newStore = new NPC_and_Merchant.Blacksmith();
                    NPC_Generator.Wealth newWealth = new NPC_Generator.Wealth();
                    if (storesize == "skimpy")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("skimpy", newNPC));
                    }
                    else if (storesize == "small")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("small", newNPC));
                    }
                    else if (storesize == "meduim")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("meduim", newNPC));
                    }
                    else if (storesize == "plenty")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("plenty", newNPC));
                    }
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    // Same one-in-freq sampling and size-based stock ranges as the Merchant
                    // branch.
                    foreach (NPC_and_Merchant.Node NodeCheck in newStore.ReturnList())
                    {
                        if (random.Next(0, freq) == 1)
                        {
                            if (storesize == "skimpy")
                            {
                                NodeCheck.ChangeInStock(random.Next(1, 7));
                            }
                            if (storesize == "small")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 9));
                            }
                            if (storesize == "meduim")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 15));
                            }
                            if (storesize == "plenty")
                            {
                                NodeCheck.ChangeInStock(random.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + NodeCheck.AccesInStock() + " ");
                            newNPC.changeStoreInventory(NodeCheck);
                            Console.Write(NodeCheck.AccessName() + " ");
                            Console.WriteLine(NodeCheck.AccessValue());
                        }

                    }
                }
                else if (newNPC.getClass() == "Criminal")
                {
                    // Criminal stores use the Black_Market catalogue with the same wealth and
                    // sampling steps.
                    NPC_and_Merchant.Black_Market newStore = new NPC_and_Merchant.Black_Market();
                    NPC_Generator.Wealth newWealth = new NPC_Generator.Wealth();
                    if (storesize == "skimpy")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("skimpy", newNPC));
                    }
                    else if (storesize == "small")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("small", newNPC));
                    }
                    else if (storesize == "meduim")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("meduim", newNPC));
                    }
                    else if (storesize == "plenty")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("plenty", newNPC));
                    }
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    foreach (NPC_and_Merchant.Node NodeCheck in newStore.ReturnList())
                    {
                        if (random.Next(0, freq) == 1)
                        {
                            if (storesize == "skimpy")
                            {
                                NodeCheck.ChangeInStock(random.Next(1, 7));
                            }
                            if (storesize == "small")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 9));
                            }
                            if (storesize == "meduim")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 15));
                            }
                            if (storesize == "plenty")
                            {
                                NodeCheck.ChangeInStock(random.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + NodeCheck.AccesInStock() + " ");
                            newNPC.changeStoreInventory(NodeCheck);
                            Console.Write(NodeCheck.AccessName() + " ");
                            Console.WriteLine(NodeCheck.AccessValue());
                        }

                    }
                }
                else if (newNPC.getClass() == "Wizard")
                {
                    // Wizard stores use the Arcane catalogue.
                    NPC_and_Merchant.Arcane newStore = new NPC_and_Merchant.Arcane();
                    NPC_Generator.Wealth newWealth = new NPC_Generator.Wealth();
                    if (storesize == "skimpy")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("skimpy", newNPC));
                    }
                    else if (storesize == "small")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("small", newNPC));
                    }
                    else if (storesize == "meduim")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("meduim", newNPC));
                    }
                    else if (storesize == "plenty")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("plenty", newNPC));
                    }
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    foreach (NPC_and_Merchant.Node NodeCheck in newStore.ReturnList())
                    {
                        if (random.Next(0, freq) == 1)
                        {
                            if (storesize == "skimpy")
                            {
                                NodeCheck.ChangeInStock(random.Next(1, 7));
                            }
                            if (storesize == "small")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 9));
                            }
                            if (storesize == "meduim")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 15));
                            }
                            if (storesize == "plenty")
                            {
                                NodeCheck.ChangeInStock(random.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + NodeCheck.AccesInStock() + " ");
                            newNPC.changeStoreInventory(NodeCheck);
                            Console.Write(NodeCheck.AccessName() + " ");
                            Console.WriteLine(NodeCheck.AccessValue());
                        }

                    }
                }
                else if (newNPC.getClass() == "Clergy")
                {
                    // Clergy stores use the Clergy catalogue.
                    NPC_and_Merchant.Clergy newStore = new NPC_and_Merchant.Clergy();
                    NPC_Generator.Wealth newWealth = new NPC_Generator.Wealth();
                    if (storesize == "skimpy")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("skimpy", newNPC));
                    }
                    else if (storesize == "small")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("small", newNPC));
                    }
                    else if (storesize == "meduim")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("meduim", newNPC));
                    }
                    else if (storesize == "plenty")
                    {
                        newNPC.changeStoreWealth(newWealth.randomStoreWealth("plenty", newNPC));
                    }
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    foreach (NPC_and_Merchant.Node NodeCheck in newStore.ReturnList())
                    {
                        if (random.Next(0, freq) == 1)
                        {
                            if (storesize == "skimpy")
                            {
                                NodeCheck.ChangeInStock(random.Next(1, 7));
                            }
                            if (storesize == "small")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 9));
                            }
                            if (storesize == "meduim")
                            {
                                NodeCheck.ChangeInStock(random.Next(3, 15));
                            }
                            if (storesize == "plenty")
                            {
                                NodeCheck.ChangeInStock(random.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + NodeCheck.AccesInStock() + " ");
                            newNPC.changeStoreInventory(NodeCheck);
                            Console.Write(NodeCheck.AccessName() + " ");
                            Console.WriteLine(NodeCheck.AccessValue());
                        }

                    }
                }

                // Each stocked item becomes its own line, shaped like "[Total: 5 Rope 1gp] ". The
                // leading "\n" adds an empty first line to the label.
                String storein = "";
                // Reads back the store inventory filled by whichever class branch ran. If no item
                // passed its draw, the label gets an empty string.
                foreach (NPC_and_Merchant.Node everything in newNPC.getStoreInventory())
                {
                    storein += "\n";
                    storein = storein + "[Total: " + everything.AccesInStock() + " ";
                    storein = storein + everything.AccessName() + " ";
                    storein = storein + everything.AccessValue() + "] ";
                }
                StoreInventory.Text = storein;
                // Store wealth is shown as the string returned by getStoreWealth.
                StoreWealth.Text = newNPC.getStoreWealth();
            }
            // From here on, a plain-text copy of the NPC is built, framed by dashed lines, for the
            // clipboard.
            copy.Append("*-------------------------------------------*\n");
            copy.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
            copy.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            copy.Append("Age: " + newNPC.getAge().ToString() + "\n");
            copy.Append("Alignment: " + newNPC.getAlignment() + "\n");
            copy.Append("Personality: " + newNPC.getPersonality() + "\n");

            // Three buffers for the stats, personal inventory and store sections of the copied
            // text.
            String Copystats = "";
            String Copyinventory = "";
            String Copystorein = "";
            List<int> npcStats = newNPC.getStats();
            int statIndex = 0;
            // statIndex maps each stat's position to its label: 0 is Strength and 5 is Charisma.
            // Values past the sixth get no label, only the number and a newline.
            foreach (int things in npcStats)
            {
                if (statIndex == 0)
                {
                    Copystats = Copystats + "Strength: ";
                }
                else if (statIndex == 1)
                {
                    Copystats = Copystats + "Dexterity: ";
                }
                else if (statIndex == 2)
                {
                    Copystats = Copystats + "Constitution: ";
                }
                else if (statIndex == 3)
                {
                    Copystats = Copystats + "Intelligence: ";
                }
                else if (statIndex == 4)
                {
                    Copystats = Copystats + "Wisdom: ";
                }
                else if (statIndex == 5)
                {
                    Copystats = Copystats + "Charisma: ";
                }
                Copystats = Copystats + things.ToString() + "\n";
                statIndex++;
            }

            // Resets the counter after the loop; nothing below reads it.
            statIndex = 0;
            copy.Append(Copystats);
            // Unlike the label version, every item here gets a trailing ", ", so A and B give "A,
            // B, ".
            foreach (NPC_and_Merchant.Node things in newNPC.getInventory())
            {
                Copyinventory = Copyinventory + things.AccessName() + ", ";
            }

            // The personality label is set here, apart from the other labels, but from the same
            // NPC.
            personality.Text = newNPC.getPersonality();
            copy.Append("---NPC Inventory---\n" + Copyinventory + "\n");
            copy.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");
            // The store section is added only when the store inventory is not empty. A
            // store-owning class whose draws all failed produces a summary with no store section.
            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach (NPC_and_Merchant.Node storeitems in newNPC.getStoreInventory())
                {
                    // Each item becomes one line with name, quantity and price separated by three
                    // spaces.
                    Copystorein = Copystorein + storeitems.AccessName() + "   Quantity: " + storeitems.AccesInStock() + "   Price: " + storeitems.AccessValue() + "\n";
                }
                copy.Append("\n-----Store Information-----\n");
                copy.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                copy.Append("---Store Inventory---\n" + Copystorein + "\n");
            }
            copy.Append("*-------------------------------------------*\n\n");
            // The returned task is not awaited, so the constructor finishes without waiting for
            // the clipboard write or seeing any error from it.
            Clipboard.SetTextAsync(copy.ToString());
        }
    }
}
