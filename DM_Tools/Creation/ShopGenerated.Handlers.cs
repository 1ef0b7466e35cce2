/*
 * Generates a random shop-keeping NPC from race, class, name and economy choices, shows it on the
 * page, and lets the user save it to a campaign, reroll it, copy it as text, favorite, edit or
 * remove it. The constructor does all the generation. It builds the NPC through Generate_NPC, maps
 * the economy name to a stock range and a spawn chance, and then uses the NPC's class to pick a
 * supply list whose items are randomly stocked into the store inventory. The constructor sets
 * campaign, shopListView, the four stored inputs and newNPC, which the click handlers read later.
 * The same plain-text summary is built twice: once at construction for the clipboard, and again
 * when Copy is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NPC_Generator;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Creation
{
    public partial class ShopGenerated : ContentPage
    {
        /// <summary>
        /// Builds the whole shop in one pass. It stores the inputs for rerolling, generates the
        /// NPC, fills the labels, rolls store stock by economy and class, binds the shop list, and
        /// places a text summary on the clipboard. campaignIN and shopListViewIN are only kept
        /// here; AddClicked and ReRunClicked2 use them later.
        /// </summary>
        public ShopGenerated(string RaceIN, string ClassIN, string NameIN, string EconomyIN, Game_Master_Tools.Campaign campaignIN, ListView shopListViewIN)
        {
            InitializeComponent();
            // Clears the clipboard before generation. The task is not awaited, so the page keeps
            // loading while it runs, and the summary set at the end of the constructor replaces
            // this empty text.
            Clipboard.SetTextAsync("");


            campaign = campaignIN;
            shopListView = shopListViewIN;


            // The raw inputs are kept so ReRunClicked2 can build a fresh page from the same
            // choices; EconomyINA is also what the economy checks below compare against.
            RaceINA = RaceIN;
            ClassINA = ClassIN;
            NameINA = NameIN;
            EconomyINA = EconomyIN;

            NPC_Generator.Generate_NPC generate_NPC = new NPC_Generator.Generate_NPC();

            // NameIN is passed through to the generator; when it is null, the block below replaces
            // both names with random ones drawn for the race and the NPC's generated gender.
            newNPC = generate_NPC.Random_Generate_NPC(RaceIN, ClassIN, NameIN);

            List<int> stats;
            string inventoryString = "";
            string shopString = "";
            Add.IsVisible = true;

            if (NameIN == null)
            {
                NPC_Generator.FirstName firstName = new NPC_Generator.FirstName();
                NPC_Generator.LastName lastName = new NPC_Generator.LastName();

                // Gender is read from the already generated NPC, so the random first name is drawn
                // after generation to match it.
                newNPC.ChangeFirstName(firstName.RandomFirstName(RaceIN, newNPC.getGender()));
                newNPC.ChangeLastName(lastName.RandomLastName(RaceIN));
            }


            npcName2.Text = newNPC.getFirstName() + newNPC.getLastName();
            Race2.Text = newNPC.getGender() + " ";
            Race2.Text += newNPC.getRace() + " ";
            Race2.Text += "(" + newNPC.getAlignment() + " ";
            Race2.Text += newNPC.getClass() + ")";
            // Age2 and the six stat labels append to whatever text they already hold, while
            // npcName2, Race2 and Wealth2 have their text replaced.
            Age2.Text = Age2.Text + newNPC.getAge();
            // The stats are read by position 0 to 5 as strength, dexterity, constitution,
            // intelligence, wisdom and charisma, so the list needs at least six entries.
            stats = newNPC.getStats();
            Strength2.Text += System.Convert.ToString(stats[0]);
            Dexterity2.Text += System.Convert.ToString(stats[1]);
            Constitution2.Text += System.Convert.ToString(stats[2]);
            Intelligence2.Text += System.Convert.ToString(stats[3]);
            Wisdom2.Text += System.Convert.ToString(stats[4]);
            Charisma2.Text += System.Convert.ToString(stats[5]);
            Wealth2.Text = newNPC.getWealth();

            List<NPC_and_Merchant.Node> inventoryNodes = newNPC.getInventory();

            // Index 0 is read first, so the NPC inventory must contain at least one item. Every
            // item other than the first is preceded by ", ", so three items give "Dagger, Rope,
            // Torch" with no trailing comma.
            NPC_and_Merchant.Node nextInventory = inventoryNodes[0];
            foreach (NPC_and_Merchant.Node inventory in inventoryNodes)
            {
                if (!inventory.Equals(nextInventory))
                {
                    inventoryString += ", ";
                }
                inventoryString += inventory.AccessName();
            }





            Inventory2.Text = inventoryString;
            personality.Text = newNPC.getPersonality();

            System.Random rnd = new System.Random();
            // These are the values used when EconomyINA matches none of the five names below: a
            // "skimpy" range with chances 20, which stocks about one item in twenty.
            string range = "skimpy";
            int chances = 20;


            //Get range and spawn chances
            if (EconomyINA == "Poor")
            {
                // Each economy name sets a stock range and a chances divisor. An item is stocked
                // when rnd.Next(0, chances) returns 1, so Poor stocks about 1 item in 5, Healing 1
                // in 4, Fine 1 in 3, and Healthy and Wealthy 1 in 2.
                range = "skimpy";
                chances = 5;
            }
            else if (EconomyINA == "Healing")
            {
                range = "small";
                chances = 4;
            }
            else if (EconomyINA == "Fine")
            {
                // "meduim" is matched with exactly this spelling in every check below and is
                // passed as is to randomStoreWealth, so the string must stay identical in all
                // places.
                range = "meduim";
                chances = 3;
            }
            else if (EconomyINA == "Healthy")
            {
                range = "plenty";
                chances = 2;
            }
            else if (EconomyINA == "Wealthy")
            {
                // Wealthy gets the same range and chances as Healthy, so the two economies produce
                // shops drawn from the same distribution.
                range = "plenty";
                chances = 2;
            }



            //Fill inventory with items with quanties based on range and chances
            if (newNPC.getClass() == "Merchant")
            {
                // Merchants draw candidate items from BasicSupplies. The Blacksmith, Criminal,
                // Wizard and Clergy branches repeat the same steps with their own lists. A class
                // outside these five gets no store wealth or store items from this code.
                NPC_and_Merchant.BasicSupplies basicSupplies = new NPC_and_Merchant.BasicSupplies();
                NPC_Generator.Wealth wal = new NPC_Generator.Wealth();

                if (range == "skimpy")
                {
                    // randomStoreWealth receives the range name and the NPC. Since range always
                    // holds one of these four names by this point, exactly one of these calls
                    // runs.
                    newNPC.changeStoreWealth(wal.randomStoreWealth("skimpy", newNPC));
                }
                else if (range == "small")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("small", newNPC));
                }
                else if (range == "meduim")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("meduim", newNPC));
                }
                else if (range == "plenty")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("plenty", newNPC));
                }

                // Each entry of the returned list is considered once, with its own independent
                // roll.
                List<NPC_and_Merchant.Node> nodes = basicSupplies.ReturnList();

                foreach (NPC_and_Merchant.Node node in nodes)
                {
                    // rnd.Next(0, chances) returns a value from 0 to chances-1, so one value in
                    // chances hits 1. With chances 3 (Fine), roughly a third of the list gets
                    // stocked.
                    if (rnd.Next(0, chances) == 1)
                    {

                        if (range == "skimpy")
                        {
                            // The upper bound of Random.Next is exclusive. So skimpy gives 1 to 6
                            // units, small 3 to 8, meduim 3 to 14 and plenty 5 to 24. These are
                            // separate ifs, but range holds only one value, so only one assignment
                            // runs.
                            node.ChangeInStock(rnd.Next(1, 7));
                        }
                        if (range == "small")
                        {
                            node.ChangeInStock(rnd.Next(3, 9));
                        }
                        if (range == "meduim")
                        {
                            node.ChangeInStock(rnd.Next(3, 15));
                        }
                        if (range == "plenty")
                        {
                            node.ChangeInStock(rnd.Next(5, 25));
                        }


                        // This console output only traces each stocked item's quantity, name and
                        // value; it does not affect the page.
                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        // The quantity is set on the node before it is added, so the store
                        // inventory holds the node with its rolled stock count.
                        newNPC.changeStoreInventory(node);

                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }


                }
            }
            else if (newNPC.getClass() == "Blacksmith")
            {
                // The Blacksmith branch follows the same wealth, roll and stock steps as the
                // Merchant branch, but its candidate items come from the Blacksmith list.
                NPC_and_Merchant.Blacksmith blackjackandhookers = new NPC_and_Merchant.Blacksmith();
                NPC_Generator.Wealth wal = new NPC_Generator.Wealth();

                if (range == "skimpy")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("skimpy", newNPC));
                }
                else if (range == "small")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("small", newNPC));
                }
                else if (range == "meduim")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("meduim", newNPC));
                }
                else if (range == "plenty")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("plenty", newNPC));
                }

                List<NPC_and_Merchant.Node> nodes = blackjackandhookers.ReturnList();

                foreach (NPC_and_Merchant.Node node in nodes)
                {
                    if (rnd.Next(0, chances) == 1)
                    {

                        if (range == "skimpy")
                        {
                            node.ChangeInStock(rnd.Next(1, 7));
                        }
                        if (range == "small")
                        {
                            node.ChangeInStock(rnd.Next(3, 9));
                        }
                        if (range == "meduim")
                        {
                            node.ChangeInStock(rnd.Next(3, 15));
                        }
                        if (range == "plenty")
                        {
                            node.ChangeInStock(rnd.Next(5, 25));
                        }


                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        newNPC.changeStoreInventory(node);

                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }


                }
            }
            else if (newNPC.getClass() == "Criminal")
            {
                // The Criminal branch stocks from the Black_Market list, using the same wealth,
                // chances and quantity rules as the other classes.
                NPC_and_Merchant.Black_Market blackMarket = new NPC_and_Merchant.Black_Market();
                NPC_Generator.Wealth wal = new NPC_Generator.Wealth();

                if (range == "skimpy")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("skimpy", newNPC));
                }
                else if (range == "small")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("small", newNPC));
                }
                else if (range == "meduim")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("meduim", newNPC));
                }
                else if (range == "plenty")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("plenty", newNPC));
                }

                List<NPC_and_Merchant.Node> nodes = blackMarket.ReturnList();

                foreach (NPC_and_Merchant.Node node in nodes)
                {
                    if (rnd.Next(0, chances) == 1)
                    {

                        if (range == "skimpy")
                        {
                            node.ChangeInStock(rnd.Next(1, 7));
                        }
                        if (range == "small")
                        {
                            node.ChangeInStock(rnd.Next(3, 9));
                        }
                        if (range == "meduim")
                        {
                            node.ChangeInStock(rnd.Next(3, 15));
                        }
                        if (range == "plenty")
                        {
                            node.ChangeInStock(rnd.Next(5, 25));
                        }


                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        newNPC.changeStoreInventory(node);

                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }


                }
            }
            else if (newNPC.getClass() == "Wizard")
            {
                // The Wizard branch stocks from the Arcane list, using the same wealth, chances
                // and quantity rules as the other classes.
                NPC_and_Merchant.Arcane arcane = new NPC_and_Merchant.Arcane();
                NPC_Generator.Wealth wal = new NPC_Generator.Wealth();

                if (range == "skimpy")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("skimpy", newNPC));
                }
                else if (range == "small")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("small", newNPC));
                }
                else if (range == "meduim")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("meduim", newNPC));
                }
                else if (range == "plenty")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("plenty", newNPC));
                }

                List<NPC_and_Merchant.Node> nodes = arcane.ReturnList();

                foreach (NPC_and_Merchant.Node node in nodes)
                {
                    if (rnd.Next(0, chances) == 1)
                    {

                        if (range == "skimpy")
                        {
                            node.ChangeInStock(rnd.Next(1, 7));
                        }
                        if (range == "small")
                        {
                            node.ChangeInStock(rnd.Next(3, 9));
                        }
                        if (range == "meduim")
                        {
                            node.ChangeInStock(rnd.Next(3, 15));
                        }
                        if (range == "plenty")
                        {
                            node.ChangeInStock(rnd.Next(5, 25));
                        }


                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        newNPC.changeStoreInventory(node);

                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }


                }
            }
            else if (newNPC.getClass() == "Clergy")
            {
                // The Clergy branch stocks from the Clergy list, using the same wealth, chances
                // and quantity rules as the other classes.
                NPC_and_Merchant.Clergy clergy = new NPC_and_Merchant.Clergy();
                NPC_Generator.Wealth wal = new NPC_Generator.Wealth();

                if (range == "skimpy")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("skimpy", newNPC));
                }
                else if (range == "small")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("small", newNPC));
                }
                else if (range == "meduim")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("meduim", newNPC));
                }
                else if (range == "plenty")
                {
                    newNPC.changeStoreWealth(wal.randomStoreWealth("plenty", newNPC));
                }

                List<NPC_and_Merchant.Node> nodes = clergy.ReturnList();

                foreach (NPC_and_Merchant.Node node in nodes)
                {
                    if (rnd.Next(0, chances) == 1)
                    {

                        if (range == "skimpy")
                        {
                            node.ChangeInStock(rnd.Next(1, 7));
                        }
                        if (range == "small")
                        {
                            node.ChangeInStock(rnd.Next(3, 9));
                        }
                        if (range == "meduim")
                        {
                            node.ChangeInStock(rnd.Next(3, 15));
                        }
                        if (range == "plenty")
                        {
                            node.ChangeInStock(rnd.Next(5, 25));
                        }


                        System.Console.WriteLine("Total: " + node.AccesInStock() + " ");

                        newNPC.changeStoreInventory(node);

                        System.Console.Write(node.AccessName() + " ");
                        System.Console.WriteLine(node.AccessValue());
                    }
                }
            }



            foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory())
            {
                shopString += "&#10; ";
                shopString += "[Total: " + node.AccesInStock() + " ";
                shopString += node.AccessName() + " ";
                shopString += node.AccessValue() + "] ";
            }

            // Binds the shop view to the NPC's store inventory, so its rows are the nodes stocked
            // above. For an unlisted class, or when every roll missed, the view is empty.
            shopView.ItemsSource = newNPC.getStoreInventory();


            StoreWealth.Text = newNPC.getStoreWealth();



            // Builds the clipboard summary in the same layout CopyClicked uses: a rule line, name
            // and class, gender and race, age, alignment, personality, labelled stats, NPC
            // inventory, NPC wealth, an optional store section and a closing rule.
            StringBuilder sb = new StringBuilder();

            sb.Append("*-------------------------------------------*\n");
            sb.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() +")\n");
            sb.Append( newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            sb.Append("Age: " + newNPC.getAge().ToString() + "\n");
            sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
            sb.Append("Personality: " + newNPC.getPersonality() + "\n");

            String stats1 = "";
            String pcInventory = "";
            String shopString1 = "";


            List<int> npcStats;

            npcStats = newNPC.getStats();

            int statIndex = 0;
            // statIndex labels the first six entries in order. For example, stats starting 15, 12
            // produce "Strength: 15\nDexterity: 12\n". A seventh entry would be written with no
            // label.
            foreach (int stat in npcStats)
            {
                if (statIndex == 0)
                {
                    stats1 += "Strength: ";
                }
                else if (statIndex == 1)
                {
                    stats1 += "Dexterity: ";
                }
                else if (statIndex == 2)
                {
                    stats1 += "Constitution: ";
                }
                else if (statIndex == 3)
                {
                    stats1 += "Intelligence: ";
                }
                else if (statIndex == 4)
                {
                    stats1 += "Wisdom: ";
                }
                else if (statIndex == 5)
                {
                    stats1 += "Charisma: ";
                }

                stats1 += stat + "\n";
                statIndex++;
            }
            statIndex = 0;

            sb.Append(stats1);

            // Unlike the on-page inventory label, every name here is followed by ", ", including
            // the last one.
            foreach (NPC_and_Merchant.Node node in newNPC.getInventory())
            {
                pcInventory += node.AccessName() + ", ";
            }

            sb.Append("---NPC Inventory---\n" + pcInventory + "\n");

            sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");




            // The store section is written only when at least one item was stocked. Otherwise the
            // summary ends right after NPC wealth and the closing rule.
            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory())
                {
                    shopString1 += node.AccessName() + "   Quantity: " + node.AccesInStock() + "   Price: " + node.AccessValue() + "\n";
                }

                sb.Append("\n" + "-----Store Information-----" + "\n");
                sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                sb.Append("---Store Inventory---\n" + shopString1 + "\n");
            }
            sb.Append("*-------------------------------------------*\n\n");
            // Writes the NPC's own stats list back through ChangeStats before the summary is
            // placed on the clipboard.
            newNPC.ChangeStats(newNPC.getStats());

            // This call is not awaited, so the constructor returns while the copy is still in
            // progress.
            Clipboard.SetTextAsync(sb.ToString());
        }

        /// <summary>
        /// Adds the generated NPC as a shop to the campaign, saves it, refreshes the caller's shop
        /// list, and returns past the generator pages. Any exception, including one from a null
        /// campaign or list view, ends in the error alert instead of navigation.
        /// </summary>
        private async void AddClicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                campaign.addShop(newNPC);
                campaign.saveCampaign();

                shopListView.BeginRefresh();
                // ItemsSource is cleared and then set again so the list view re-reads the
                // collection, even when getShops returns the same list instance it already showed.
                shopListView.ItemsSource = null;
                shopListView.ItemsSource = campaign.getShops();
                shopListView.EndRefresh();

                // The page just below this one (index Count-2) is removed before popping, so the
                // user lands two pages back; a stack [A, B, this] ends as [A].
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not add to town; please try again", "Okay");
            }
        }

        /// <summary>
        /// Rerolls by pushing a new ShopGenerated built from the stored inputs. When there is no
        /// campaign, the overload without a campaign and list view is used.
        /// </summary>
        private async void ReRunClicked2(System.Object sender, System.EventArgs e)
        {
            if (campaign == null)
                await Navigation.PushAsync(new ShopGenerated(RaceINA, ClassINA, NameINA, EconomyINA));
            else
                await Navigation.PushAsync(new ShopGenerated(RaceINA, ClassINA, NameINA, EconomyINA, campaign, shopListView));
            // After the push completes, this page sits at Count-2. Removing it lets the new page
            // take its place, so [A, this] becomes [A, new] and the stack does not grow with each
            // reroll.
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }

        /// <summary>
        /// Rebuilds the summary from the current NPC in the same layout as the constructor and
        /// copies it. Unlike the constructor, it awaits the copy; on failure it clears the builder
        /// and shows an action sheet, which is not awaited.
        /// </summary>
        private async void CopyClicked(System.Object sender, System.EventArgs e)
        {

            StringBuilder sb = new StringBuilder();

            sb.Append("*-------------------------------------------*\n");
            sb.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
            sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
            sb.Append("Age: " + newNPC.getAge().ToString() + "\n");
            sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
            sb.Append("Personality: " + newNPC.getPersonality() + "\n");

            String stats1 = "";
            String pcInventory = "";
            String shopString1 = "";


            List<int> npcStats;

            npcStats = newNPC.getStats();

            int statIndex = 0;
            foreach (int stat in npcStats)
            {
                if (statIndex == 0)
                {
                    stats1 += "Strength: ";
                }
                else if (statIndex == 1)
                {
                    stats1 += "Dexterity: ";
                }
                else if (statIndex == 2)
                {
                    stats1 += "Constitution: ";
                }
                else if (statIndex == 3)
                {
                    stats1 += "Intelligence: ";
                }
                else if (statIndex == 4)
                {
                    stats1 += "Wisdom: ";
                }
                else if (statIndex == 5)
                {
                    stats1 += "Charisma: ";
                }

                stats1 += stat + "\n";
                statIndex++;
            }
            statIndex = 0;

            sb.Append(stats1);

            foreach (NPC_and_Merchant.Node node in newNPC.getInventory())
            {
                pcInventory += node.AccessName() + ", ";
            }

            sb.Append("---NPC Inventory---\n" + pcInventory + "\n");

            sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

            if (newNPC.getStoreInventory().Count != 0)
            {
                foreach (NPC_and_Merchant.Node node in newNPC.getStoreInventory())
                {
                    shopString1 += node.AccessName() + "   Quantity: " + node.AccesInStock() + "   Price: " + node.AccessValue() + "\n";
                }

                sb.Append("\n" + "-----Store Information-----" + "\n");
                sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
                sb.Append("---Store Inventory---\n" + shopString1 + "\n");
            }
            sb.Append("*-------------------------------------------*\n\n");
            try
            {
                await Clipboard.SetTextAsync(sb.ToString());
            }
            catch { sb.Clear(); DisplayActionSheet("Failed to Copy Text", "Cancel", null); }
        }

        /// <summary>
        /// Toggles a " Favorite" marker on person.name, swaps the button icon and its size, saves
        /// the campaign, and refreshes townListView from newTown's citizens.
        /// </summary>
        void favoriteButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (person.name.Contains("Favorite"))
            {
                // " Favorite" is nine characters long counting the leading space, so removing the
                // last nine characters undoes the suffix added in the else branch; this depends on
                // the marker sitting at the end of the name.
                person.name = person.name.Remove(person.name.Length - 9);

                // The button changes run on the main thread. The plain icon is set to 20 by 20
                // units, and the gold icon in the other branch to 35 by 35.
                Device.BeginInvokeOnMainThread(() => {

                    favoriteButton.Source = "Favorite.png";
                    favoriteButton.HeightRequest = 20;
                    favoriteButton.WidthRequest = 20;
                    favoriteButton.HorizontalOptions = LayoutOptions.EndAndExpand;
                    favoriteButton.VerticalOptions = LayoutOptions.Center;
                });


                campaign.saveCampaign();
                // As in AddClicked, clearing ItemsSource before reassigning makes the list re-read
                // the citizens, so the renamed person shows with or without the marker.
                townListView.ItemsSource = null;
                townListView.ItemsSource = newTown.getCitzens();
            }
            else
            {
                // The marker is appended with a leading space, which gives the nine-character
                // suffix that the other branch strips.
                person.name = person.name + " Favorite";

                Device.BeginInvokeOnMainThread(() => {

                    favoriteButton.Source = "FavoriteGold.png";
                    favoriteButton.HeightRequest = 35;
                    favoriteButton.WidthRequest = 35;
                    favoriteButton.HorizontalOptions = LayoutOptions.EndAndExpand;
                    favoriteButton.VerticalOptions = LayoutOptions.Center;
                });


                campaign.saveCampaign();
                townListView.ItemsSource = null;
                townListView.ItemsSource = newTown.getCitzens();
            }

        }

        async void Edit_Clicked(System.Object sender, System.EventArgs e)
        {
            // Opens NPCCreation with the town, campaign, town list view and person, so that person
            // can be edited in the same campaign.
            await Navigation.PushAsync(new NPCCreation(newTown, campaign, townListView, person));
        }

        /// <summary>
        /// Removes newNPC from newTown, saves the campaign and pops this page. If any step throws,
        /// the page stays open and an Okay/Cancel prompt shows the error; the prompt's result is
        /// ignored.
        /// </summary>
        async void RemovePerson_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                newTown.removeCitizen(newNPC);
                campaign.saveCampaign();
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayPromptAsync("Error", "Sorry, we could not remove this citizen", "Okay", "Cancel");
            }
        }
    }
}
