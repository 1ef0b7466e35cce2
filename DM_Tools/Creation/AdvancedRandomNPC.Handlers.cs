/*
 * Generates one random NPC, shows it on this page and lets the user re-roll it, copy it or add it
 * to a town. The constructor keeps its arguments in fields, asks Generate_NPC for a character and
 * gives it a random name when none was passed. It fills the labels and, for the five shop-keeping
 * classes, draws random stock from a catalogue. It then formats the NPC as text for the clipboard.
 * The handlers read those fields later: re-run rebuilds the page from the same inputs, copy
 * rebuilds the text, and add-to-town stores the NPC in the campaign.
 */
using NPC_and_Merchant;
using NPC_Generator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Creation
{
    public partial class AdvancedRandomNPC : ContentPage
    {
        /// <summary>
        /// The town, campaign and list view are only read by addToTown_Clicked and ReRunClicked2.
        /// They must be non-null for adding to a town to succeed.
        /// </summary>
        public AdvancedRandomNPC(string RaceIN, string ClassIN, string NameIN, Town townIN, Game_Master_Tools.Campaign campIN, ListView townListViewIN)
        {
            // InitializeComponent has to run first, because it creates the named XAML elements
            // that the following lines write into.
            InitializeComponent();
            StringBuilder clipboard = new StringBuilder();
            // Race, class and name are kept so ReRunClicked2 can build a new page from the same
            // inputs.
            RaceINA = RaceIN;
            ClassINA = ClassIN;
            NameINA = NameIN;
            newTown = townIN;
            newCamp = campIN;
            townListView = townListViewIN;
            addToTown.IsVisible = true;
            Generate_NPC newGen = new Generate_NPC();
            // The NPC's gender is set here, which lets the random first name below be chosen to
            // match it.
            newNPC = newGen.Random_Generate_NPC(RaceIN, ClassIN, NameIN);

            // A null name means both names are drawn at random for the race. When a name is given,
            // the generator's own naming is kept.
            if (NameIN == null)
            {
                FirstName FN = new FirstName();
                LastName LN = new LastName();
                newNPC.ChangeFirstName(FN.RandomFirstName(RaceIN, newNPC.getGender()));
                newNPC.ChangeLastName(LN.RandomLastName(RaceIN));
            }

            // First and last name are joined with no separator between them.
            npcName2.Text = newNPC.getFirstName() + newNPC.getLastName();
            Race3.Text = newNPC.getGender() + " ";
            Race3.Text += newNPC.getRace() + " ";
            Race3.Text += "(" + newNPC.getAlignment() + " ";
            Race3.Text += newNPC.getClass() + ")";
            // Age and the six stats use += and so are appended after whatever text the label
            // already holds.
            Age3.Text += newNPC.getAge();
            // Stats are read by position: 0 to 5 are Strength, Dexterity, Constitution,
            // Intelligence, Wisdom and Charisma. The list needs at least six entries.
            List<int> listStats = newNPC.getStats();
            Strength2.Text += System.Convert.ToString(listStats[0]);
            Dexterity2.Text += System.Convert.ToString(listStats[1]);
            Constitution2.Text += System.Convert.ToString(listStats[2]);
            Intelligence2.Text += System.Convert.ToString(listStats[3]);
            Wisdom2.Text += System.Convert.ToString(listStats[4]);
            Charisma2.Text += System.Convert.ToString(listStats[5]);
            Wealth2.Text = newNPC.getWealth();
            List<Node> listInv = newNPC.getInventory();
            // The first inventory node marks where no separator is needed. Reading index 0
            // requires the inventory to hold at least one item.
            Node firstNode = listInv[0];

            string tempOut2 = "";
            foreach (Node item in listInv)
            {
                // A comma is written before every item that is not the first node. For example, A,
                // B, C gives "A, B, C" with no trailing comma.
                if (!item.Equals(firstNode))
                {
                    tempOut2 = tempOut2 + ", ";
                }
                tempOut2 = tempOut2 + item.AccessName();
            }
            Inventory2.Text = tempOut2;

            //if class keeps a store then randomize items in stock
            if (newNPC.getClass() == "Merchant" || newNPC.getClass() == "Criminal" || newNPC.getClass() == "Blacksmith" || newNPC.getClass() == "Clergy" || newNPC.getClass() == "Wizard")
            {
                // One Random instance serves every draw in this block: which items are stocked and
                // how many of each.
                Random rnd = new Random();
                // The tier string picks both the wealth call and the stock range. With "meduim",
                // store wealth comes from randomStoreWealth("meduim", ...) and each stocked item
                // gets 3 to 14 units.
                string sotreWealth = "meduim";
                // rnd.Next(0, 20) gives 0 to 19, so the test against 1 passes one time in 20. A
                // catalogue of 60 items then stocks about 3 on average, and may stock none.
                int chance = 20;
                if (newNPC.getClass() == "Merchant")
                {
                    // Merchants draw from the BasicSupplies catalogue. The four branches below
                    // differ only in which catalogue they use.
                    BasicSupplies newStore = new BasicSupplies();
                    Wealth genWealth = new Wealth();
                    if (sotreWealth == "skimpy")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("skimpy", newNPC));
                    else if (sotreWealth == "small")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("small", newNPC));
                    else if (sotreWealth == "meduim")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("meduim", newNPC));
                    else if (sotreWealth == "plenty")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("plenty", newNPC));
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    // Each catalogue item gets its own independent draw, so the number and mix of
                    // stocked items changes from run to run.
                    foreach (Node item in newStore.ReturnList())
                    {
                        if (rnd.Next(0, chance) == 1)
                        {
                            // Next's upper bound is exclusive, so the ranges are skimpy 1–6, small
                            // 3–8, meduim 3–14 and plenty 5–24 units.
                            if (sotreWealth == "skimpy")
                                item.ChangeInStock(rnd.Next(1, 7));
                            if (sotreWealth == "small")
                                item.ChangeInStock(rnd.Next(3, 9));
                            if (sotreWealth == "meduim")
                                item.ChangeInStock(rnd.Next(3, 15));
                            if (sotreWealth == "plenty")
                                item.ChangeInStock(rnd.Next(5, 25));
                            // The console lines only trace the chosen stock and have no effect on
                            // the page.
                            System.Console.WriteLine("Total: " + item.AccesInStock() + " ");

                            // The stock count is set on the node before it is added, so the store
                            // inventory holds the quantity drawn above.
                            newNPC.changeStoreInventory(item);
                            System.Console.Write(item.AccessName() + " ");
                            System.Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (newNPC.getClass() == "Blacksmith")
                {
                    // Blacksmiths draw from the Blacksmith catalogue, using the same wealth call,
                    // chance and quantity ranges as merchants.
                    Blacksmith newStore = new Blacksmith();
                    Wealth genWealth = new Wealth();
                    if (sotreWealth == "skimpy")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("skimpy", newNPC));
                    else if (sotreWealth == "small")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("small", newNPC));
                    else if (sotreWealth == "meduim")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("meduim", newNPC));
                    else if (sotreWealth == "plenty")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("plenty", newNPC));
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    foreach (Node item in newStore.ReturnList())
                    {
                        if (rnd.Next(0, chance) == 1)
                        {
                            if (sotreWealth == "skimpy")
                                item.ChangeInStock(rnd.Next(1, 7));
                            if (sotreWealth == "small")
                                item.ChangeInStock(rnd.Next(3, 9));
                            if (sotreWealth == "meduim")
                                item.ChangeInStock(rnd.Next(3, 15));
                            if (sotreWealth == "plenty")
                                item.ChangeInStock(rnd.Next(5, 25));
                            System.Console.WriteLine("Total: " + item.AccesInStock() + " ");

                            newNPC.changeStoreInventory(item);
                            System.Console.Write(item.AccessName() + " ");
                            System.Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (newNPC.getClass() == "Criminal")
                {
                    // Criminals draw from the Black_Market catalogue. Otherwise this branch is
                    // identical to the merchant branch.
                    Black_Market newStore = new Black_Market();
                    Wealth genWealth = new Wealth();
                    if (sotreWealth == "skimpy")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("skimpy", newNPC));
                    else if (sotreWealth == "small")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("small", newNPC));
                    else if (sotreWealth == "meduim")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("meduim", newNPC));
                    else if (sotreWealth == "plenty")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("plenty", newNPC));
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    foreach (Node item in newStore.ReturnList())
                    {
                        if (rnd.Next(0, chance) == 1)
                        {
                            if (sotreWealth == "skimpy")
                                item.ChangeInStock(rnd.Next(1, 7));
                            if (sotreWealth == "small")
                                item.ChangeInStock(rnd.Next(3, 9));
                            if (sotreWealth == "meduim")
                                item.ChangeInStock(rnd.Next(3, 15));
                            if (sotreWealth == "plenty")
                                item.ChangeInStock(rnd.Next(5, 25));
                            System.Console.WriteLine("Total: " + item.AccesInStock() + " ");

                            newNPC.changeStoreInventory(item);
                            System.Console.Write(item.AccessName() + " ");
                            System.Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (newNPC.getClass() == "Wizard")
                {
                    // Wizards draw from the Arcane catalogue. Otherwise this branch is identical
                    // to the merchant branch.
                    Arcane newStore = new Arcane();
                    Wealth genWealth = new Wealth();
                    if (sotreWealth == "skimpy")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("skimpy", newNPC));
                    else if (sotreWealth == "small")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("small", newNPC));
                    else if (sotreWealth == "meduim")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("meduim", newNPC));
                    else if (sotreWealth == "plenty")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("plenty", newNPC));
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    foreach (Node item in newStore.ReturnList())
                    {
                        if (rnd.Next(0, chance) == 1)
                        {
                            if (sotreWealth == "skimpy")
                                item.ChangeInStock(rnd.Next(1, 7));
                            if (sotreWealth == "small")
                                item.ChangeInStock(rnd.Next(3, 9));
                            if (sotreWealth == "meduim")
                                item.ChangeInStock(rnd.Next(3, 15));
                            if (sotreWealth == "plenty")
                                item.ChangeInStock(rnd.Next(5, 25));
                            System.Console.WriteLine("Total: " + item.AccesInStock() + " ");

                            newNPC.changeStoreInventory(item);
                            System.Console.Write(item.AccessName() + " ");
                            System.Console.WriteLine(item.AccessValue());
                        }
                    }
                }
                else if (newNPC.getClass() == "Clergy")
                {
                    // Clergy draw from the Clergy catalogue. Otherwise this branch is identical to
                    // the merchant branch.
                    Clergy newStore = new Clergy();
                    Wealth genWealth = new Wealth();
                    if (sotreWealth == "skimpy")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("skimpy", newNPC));
                    else if (sotreWealth == "small")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("small", newNPC));
                    else if (sotreWealth == "meduim")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("meduim", newNPC));
                    else if (sotreWealth == "plenty")
                        newNPC.changeStoreWealth(genWealth.randomStoreWealth("plenty", newNPC));
                    StoreInventory.IsVisible = true;
                    StoreWealth.IsVisible = true;
                    foreach (Node item in newStore.ReturnList())
                    {
                        if (rnd.Next(0, chance) == 1)
                        {
                            if (sotreWealth == "skimpy")
                                item.ChangeInStock(rnd.Next(1, 7));
                            if (sotreWealth == "small")
                                item.ChangeInStock(rnd.Next(3, 9));
                            if (sotreWealth == "meduim")
                                item.ChangeInStock(rnd.Next(3, 15));
                            if (sotreWealth == "plenty")
                                item.ChangeInStock(rnd.Next(5, 25));
                            System.Console.WriteLine("Total: " + item.AccesInStock() + " ");

                            newNPC.changeStoreInventory(item);
                            System.Console.Write(item.AccessName() + " ");
                            System.Console.WriteLine(item.AccessValue());
                        }
                    }
                }      

                // Each stocked item becomes its own line. For example, 5 units of Rope gives
                // "\n[Total: 5 Rope " followed by its value and "] ". If nothing was stocked, the
                // label is left empty.
                string tempOut3 = "";
                foreach (Node item in newNPC.getStoreInventory())
                {
                    tempOut3 += "\n";
                    tempOut3 += "[" + "Total: " + item.AccesInStock() + " ";
                    tempOut3 = tempOut3 + item.AccessName() + " ";
                    tempOut3 = tempOut3 + item.AccessValue() + "] ";
                }
                StoreInventory.Text = tempOut3;
                // Store wealth is shown only inside this block. Non-store classes leave the
                // StoreWealth label hidden and untouched.
                StoreWealth.Text = newNPC.getStoreWealth();
            }

            // The text built here matches CopyClicked line for line, so a change to the format has
            // to be made in both places.
            clipboard.Append("*-------------------------------------------*\n");
            clipboard.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
            clipboard.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            clipboard.Append("Age: " + newNPC.getAge() + "\n");
            clipboard.Append("Alignment: " + newNPC.getAlignment() + "\n");
            clipboard.Append("Personality: " + newNPC.getPersonality() + "\n");
            string tempOut = "";
            string tempOut4 = "";
            string tempOut5 = "";
            List<int> npcStats = newNPC.getStats();
            int statIndex = 0;
            // The stat labels follow the position order used for the labels above. Any entry past
            // the sixth would get its value with no label.
            foreach (int stats in npcStats)
            {
                if (statIndex == 0)
                    tempOut += "Strength: ";
                else if (statIndex == 1)
                    tempOut += "Dexterity: ";
                else if (statIndex == 2)
                    tempOut += "Constitution: ";
                else if (statIndex == 3)
                    tempOut += "Intelligence: ";
                else if (statIndex == 4)
                    tempOut += "Wisdom: ";
                else if (statIndex == 5)
                    tempOut += "Charisma: ";
                tempOut = tempOut + stats.ToString() + "\n";
                statIndex++;
            }
            statIndex = 0;
            clipboard.Append(tempOut);
            foreach (Node item in newNPC.getInventory())
            {
                // Every item is followed by ", ", so unlike the Inventory label this text keeps a
                // trailing separator.
                tempOut4 = tempOut4 + item.AccessName() + ", ";
            }
            // The personality label is filled here, not with the other labels above.
            personality.Text = newNPC.getPersonality();
            clipboard.Append("---NPC Inventory---\n" + tempOut4 + "\n");
            clipboard.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");
            // The store section appears only when something was stocked. That excludes non-store
            // classes and store classes whose draws all missed.
            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach (Node item in newNPC.getStoreInventory())
                {
                    tempOut5 = tempOut5 + item.AccessName() + "   Quantity: " + item.AccesInStock() + "   Price: " + item.AccessValue() + "\n";
                }
                clipboard.Append("\n-----Store Information-----\n");
                clipboard.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                clipboard.Append("---Store Inventory---\n" + tempOut5 + "\n");
            }
            clipboard.Append("*-------------------------------------------*\n\n");
            // SetTextAsync is started without awaiting, since a constructor cannot await. The page
            // shows without waiting for the clipboard.
            Xamarin.Essentials.Clipboard.SetTextAsync(clipboard.ToString());
        }

        /// <summary>
        /// Re-rolling pushes a brand-new page, which generates a fresh NPC. The town overload is
        /// used only when a town was supplied.
        /// </summary>
        private async void ReRunClicked2(object sender, EventArgs e)
        {
            if (newTown == null)
                await Navigation.PushAsync(new AdvancedRandomNPC(RaceINA, ClassINA, NameINA));
            else
                await Navigation.PushAsync(new AdvancedRandomNPC(RaceINA, ClassINA, NameINA, newTown, newCamp, townListView));
            // After the push, the new page is on top and this page sits just below it, at Count -
            // 2. Removing it means repeated re-rolls never pile up. For example, [A, B, NPC1]
            // becomes [A, B, NPC1, NPC2] and then [A, B, NPC2].
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }

        /// <summary>
        /// The copy button rebuilds the same text as the constructor from the current newNPC and
        /// puts it on the clipboard again.
        /// </summary>
        private void CopyClicked(object sender, EventArgs e)
        {
            StringBuilder clipboard = new StringBuilder();
            clipboard.Append("*-------------------------------------------*\n");
            clipboard.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
            clipboard.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            clipboard.Append("Age: " + newNPC.getAge() + "\n");
            clipboard.Append("Alignment: " + newNPC.getAlignment() + "\n");
            clipboard.Append("Personality: " + newNPC.getPersonality() + "\n");
            string tempOut = "";
            string tempOut2 = "";
            string tempOut3 = "";
            List<int> npcStats = newNPC.getStats();
            int statIndex = 0;
            // Stat labels are assigned by position, in the same order used by the constructor.
            foreach (int stats in npcStats)
            {
                if (statIndex == 0)
                    tempOut += "Strength: ";
                else if (statIndex == 1)
                    tempOut += "Dexterity: ";
                else if (statIndex == 2)
                    tempOut += "Constitution: ";
                else if (statIndex == 3)
                    tempOut += "Intelligence: ";
                else if (statIndex == 4)
                    tempOut += "Wisdom: ";
                else if (statIndex == 5)
                    tempOut += "Charisma: ";
                tempOut = tempOut + stats.ToString() + "\n";
                statIndex++;
            }
            statIndex = 0;
            clipboard.Append(tempOut);
            foreach (Node item in newNPC.getInventory())
            {
                // As in the constructor, every item name is followed by ", ", including the last.
                tempOut2 = tempOut2 + item.AccessName() + ", ";
            }
            clipboard.Append("---NPC Inventory---\n" + tempOut2 + "\n");
            clipboard.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");
            // The store section is added only when the NPC has at least one stocked item.
            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach (Node item in newNPC.getStoreInventory())
                {
                    tempOut3 = tempOut3 + item.AccessName() + "   Quantity: " + item.AccesInStock() + "   Price: " + item.AccessValue() + "\n";
                }
                clipboard.Append("\n-----Store Information-----\n");
                clipboard.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                clipboard.Append("---Store Inventory---\n" + tempOut3 + "\n");
            }
            clipboard.Append("*-------------------------------------------*\n\n");
            // The clipboard write is started without awaiting, so the handler returns at once.
            Xamarin.Essentials.Clipboard.SetTextAsync(clipboard.ToString());
        }

        /// <summary>
        /// The whole sequence sits in the try, so any exception shows the alert instead of
        /// propagating. That includes a null town, campaign or list view.
        /// </summary>
        private async void addToTown_Clicked(object sender, EventArgs e)
        {
            try
            {

                newTown.addCitizen(newNPC);
                // The campaign is saved right after the citizen is added, so the stored campaign
                // includes the new NPC.
                newCamp.saveCampaign();
                townListView.BeginRefresh();
                // Clearing ItemsSource before setting it again makes the list re-read the
                // citizens. Assigning the same list object on its own would not register as a
                // change.
                townListView.ItemsSource = null;
                townListView.ItemsSource = newTown.getCitzens();
                townListView.EndRefresh();
                // Each call removes the page just below this one, so two calls drop the two pages
                // beneath it. For example, [T, X, Y, NPC] becomes [T, X, NPC] and then [T, NPC].
                // PopAsync then returns to T.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                await Navigation.PopAsync();
            }
            catch
            {
                // The alert is awaited so it stays in front until dismissed. The user remains on
                // this page and can press the button again.
                await DisplayAlert("Error", "Sorry, could not add to town; try again", "Okay");
            }


        }
    }


}
