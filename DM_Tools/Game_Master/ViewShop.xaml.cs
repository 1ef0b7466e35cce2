/*
 * Shows one shop and lets the user edit it in place: the owner's name, the store's coin counts in
 * five denominations, the owner's inventory, and, for an owner whose class is "Merchant", a food
 * list plus stable, lodging and room figures. The Shop and Campaign passed to the constructor are
 * kept in fields. Every handler changes the shop, its owner's inventory or the owner's wealth node
 * directly, then calls saveCampaign on the campaign. List changes are shown by detaching and
 * reattaching each ListView's ItemsSource. The list of items offered for adding depends on the
 * owner's class string, and a "Custom" pick builds a new Node from three prompts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NPC_and_Merchant;
using DM_Tools.Towngenerator;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewShop : ContentPage
    {
        /// <summary>
        /// Campaign that every edit handler saves through, and that is handed on to EditShop. It is
        /// null when the page is opened without a campaign, and then the edit button is hidden.
        /// </summary>
        private Game_Master_Tools.Campaign newCamp;
        /// <summary>
        /// Shop shown on this page. Its foodItems list and its owner's inventory and wealth node
        /// are changed in place, so other holders of the same object see the edits.
        /// </summary>
        private Towngenerator.Shop newShop;

        /// <summary>
        /// ShopIN and its owner must be non-null, because the owner's name, wealth and class are
        /// read here without checks.
        /// </summary>
        public ViewShop(Towngenerator.Shop ShopIN, Game_Master_Tools.Campaign campIN)
        {
            // The fields are set before InitializeComponent, so they already hold their values
            // when the handlers below first use them.
            newCamp = campIN;
            NPC_Generator.Person owner = ShopIN.owner;
            newShop = ShopIN;
            // Creates the XAML-named controls. Every control access below depends on it running
            // first.
            InitializeComponent();
            // Both lists share the same kind of row template, built by CreateInfoTemplate.
            foodView.ItemTemplate = CreateInfoTemplate();
            shopView.ItemTemplate = CreateInfoTemplate();
            // The edit button is the only control hidden for a null campaign. It is hidden because
            // EditShop is constructed with that campaign.
            if (campIN == null)
            {
                editShop.IsVisible = false;
            }

            Title = ShopIN.name;

            OwnerName.Text = ShopIN.owner.name;

            // Each denomination is read from the owner's store wealth node and shown as text. The
            // coin handlers below rewrite these labels after a change.
            Copper.Text = ShopIN.owner.getStoreWealthNode().getCopper().ToString();
            Silver.Text = ShopIN.owner.getStoreWealthNode().getSilver().ToString();
            Electrum.Text = ShopIN.owner.getStoreWealthNode().getElectrum().ToString();
            Gold.Text = ShopIN.owner.getStoreWealthNode().getGold().ToString();
            Platinum.Text = ShopIN.owner.getStoreWealthNode().getPlatinum().ToString();

            // The food and lodging controls are shown only when the owner's class is exactly
            // "Merchant"; the comparison is case-sensitive. For any other class they keep their
            // XAML state.
            if (owner.getClass() == "Merchant")
            {
                foodView.ItemsSource = ShopIN.foodItems;
                // The food list starts collapsed, and its arrow is turned to 180 degrees over 300
                // ms. FoodExpansion_Clicked treats a hidden list with a 180-degree arrow as the
                // collapsed state, so the two must start out matching.
                foodView.IsVisible = false;
                FoodExpansion.IsVisible = true;
                FoodAdd.IsVisible = true;
                FoodExpansion.RotateTo(180, 300);
                FoodLabel.IsVisible = true;

                // These labels are set once, from the shop's values at construction. Nothing on
                // this page rewrites them afterward.
                stableCost.Text = "Stable Cost: " + ShopIN.stableCost;
                stableCost.IsVisible = true;
                lodgingCost.Text = "Lodging Cost: " + ShopIN.lodgingCost;
                lodgingCost.IsVisible = true;
                lodgingRoomsMax.Text = "Inn Rooms: " + ShopIN.lodgingRoomsMax;
                lodgingRoomsMax.IsVisible = true;
                lodgingRoomsAvail.Text = "Available Rooms: " + ShopIN.lodgingRoomsAvail;
                lodgingRoomsAvail.IsVisible = true;

            }

            // The inventory list is bound for every owner class, unlike the food list.
            shopView.ItemsSource = owner.getStoreInventory();

        }

        /// <summary>
        /// Opens the editor for the same Shop and Campaign objects, so edits made there act on the
        /// objects this page holds.
        /// </summary>
        private async void editShop_Clicked(object sender, EventArgs e)
        {
            //PushAsync to Shops Workspace 
            await Navigation.PushAsync(new EditShop(newShop, newCamp));
        }

        /// <summary>
        /// Toggles the food list. Collapsing turns the arrow to 180 degrees, and expanding turns it
        /// back to 0, each over 300 ms.
        /// </summary>
        private void FoodExpansion_Clicked(object sender, EventArgs e)
        {
            if (foodView.IsVisible)
            {
                FoodExpansion.RotateTo(180, 300);
                foodView.IsVisible = false;
            }
            else
            {
                FoodExpansion.RotateTo(0, 300);
                foodView.IsVisible = true;
            }
        }

        /// <summary>
        /// Same toggle as FoodExpansion_Clicked, applied to the inventory list and its arrow.
        /// </summary>
        private void ShopExpansion_Clicked(object sender, EventArgs e)
        {
            if (shopView.IsVisible)
            {
                ShopExpansion.RotateTo(180, 300);
                shopView.IsVisible = false;
            }
            else
            {
                ShopExpansion.RotateTo(0, 300);
                shopView.IsVisible = true;
            }
        }

        /// <summary>
        /// Adds a food item to the shop's foodItems, taken either from a named pick or from a
        /// custom entry. Any exception in the prompts, the conversion or the save is caught and
        /// reported as a single "Could not add food" alert.
        /// </summary>
        private async void FoodAdd_Clicked(object sender, EventArgs e)
        {
            try
            {
                // DisplayActionSheet returns the caption of the button pressed, so i holds either
                // "Cancel" or one of the strings in food.
                string i = await DisplayActionSheet("Add Item?", "Cancel", null, food);

                NPC_and_Merchant.Node singleFood;

                // Only the exact string "Custom" starts manual entry; any other pick goes to the
                // name lookup below.
                if (i == "Custom")
                {
                    string newName = await DisplayPromptAsync("Food Name", "What is its name?", "OK", "Cancel", null, 15, null, "");
                    // DisplayPromptAsync returns null when the user cancels, so cancelling the
                    // name prompt ends the method and adds nothing. The name prompt limits input
                    // to 15 characters, and the cost prompt limits it to 8.
                    if (newName == null)
                        return;
                    string newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);
                    // Convert.ToInt32 turns a null string (a cancelled prompt) into 0. Non-numeric
                    // text throws FormatException, which the catch turns into the error alert
                    // before anything is added. For example, "3" gives 3 and "abc" shows the
                    // alert.
                    int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2, Keyboard.Numeric));

                    // The cost stays as free text, such as "5 gp". No parsing into coins happens
                    // here.
                    NPC_and_Merchant.Node custFood = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                    // A duplicate name is not checked for, so picking the same item twice adds two
                    // entries.
                    newShop.foodItems.Add(custFood);

                    // Setting ItemsSource to null and then back to the same list makes the
                    // ListView drop its rows and read the list again, so the new item shows up
                    // even if the list sends no change notice.
                    foodView.BeginRefresh();
                    foodView.ItemsSource = null;
                    foodView.ItemsSource = newShop.foodItems;
                    foodView.EndRefresh();

                    // Saving happens only after the list has been changed, so a failed prompt
                    // earlier never leads to a save.
                    newCamp.saveCampaign();
                }
                else
                {
                    // Looks up the picked caption among the food items. "Cancel", or any name the
                    // lookup does not match, gives null, and nothing happens.
                    singleFood = NPCgenerator.NPC_Merchant.Food.getFoodByName(i);
                    if (singleFood != null)
                    {
                        newShop.foodItems.Add(singleFood);

                        foodView.BeginRefresh();
                        foodView.ItemsSource = null;
                        foodView.ItemsSource = newShop.foodItems;
                        foodView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                }
            }
            catch
            {
                await DisplayAlert("Error", "Could not add food; please try again", "Okay");
            }
        }

        /// <summary>
        /// Tapping a food row asks for confirmation, then removes that row's Node from foodItems,
        /// refreshes the list and saves.
        /// </summary>
        private async void foodView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (await DisplayAlert("Remove Food?", "Remove Food from Inn?", "Yes", "No"))
                {
                    // Uses the list's SelectedItem rather than e.Item. If nothing is selected, the
                    // null check below skips the removal.
                    NPC_and_Merchant.Node delFood = (NPC_and_Merchant.Node)foodView.SelectedItem;

                    if (delFood != null)
                    {
                        // Removal goes by the list's Remove, so with duplicate entries only the
                        // first match is taken out.
                        newShop.foodItems.Remove(delFood);
                        foodView.BeginRefresh();
                        foodView.ItemsSource = null;
                        foodView.ItemsSource = newShop.foodItems;
                        foodView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                }

            }
            catch
            {
                await DisplayAlert("Error", "Could not remove food; please try again", "Okay");
            }
        }

        /// <summary>
        /// Adds an item to the owner's store inventory. The owner's class picks which catalog is
        /// offered: "Merchant" offers basicSupplies, "Blacksmith" offers blacksmith, "Criminal"
        /// offers blackMarket, "Wizard" offers wizardSupplies, and "Clergy" offers holySupplies.
        /// Each branch follows the same pattern as FoodAdd_Clicked. For any other class the method
        /// does nothing.
        /// </summary>
        private async void ShopAdd_Clicked(object sender, EventArgs e)
        {
            string newName;
            string newCost;

            // getClass is called again in each else-if, and the first exact match wins.
            if (newShop.owner.getClass() == "Merchant")
            {
                try
                {
                    // The caption picked from the sheet is either "Custom", a catalog name passed
                    // to getItemByName, or "Cancel".
                    string i = await DisplayActionSheet("Add Item?", "Cancel", null, basicSupplies);

                    NPC_and_Merchant.Node singleItem;

                    if (i == "Custom")
                    {
                        newName = await DisplayPromptAsync("Food Name", "What is its name?", "OK", "Cancel", null, 15, null, "");
                        if (newName == null)
                            return;
                        newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);
                        // As in FoodAdd_Clicked, a cancelled weight prompt gives 0, and
                        // non-numeric text jumps to the catch before the inventory changes.
                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2, Keyboard.Numeric));

                        NPC_and_Merchant.Node custItem = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        // getStoreInventory is called again for each use here. The add and the
                        // later rebind work on the same collection only as long as it keeps
                        // returning the same list.
                        newShop.owner.getStoreInventory().Add(custItem);

                        shopView.BeginRefresh();
                        shopView.ItemsSource = null;
                        shopView.ItemsSource = newShop.owner.getStoreInventory();
                        shopView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                    else
                    {
                        // A new catalog object is built on each pick, and it is used only to look
                        // up a Node by its caption.
                        NPC_and_Merchant.BasicSupplies supplies = new NPC_and_Merchant.BasicSupplies();

                        singleItem = supplies.getItemByName(i);

                        // A null result, from "Cancel" or an unmatched name, leaves the inventory
                        // untouched and skips the save.
                        if (singleItem != null)
                        {
                            newShop.owner.getStoreInventory().Add(singleItem);

                            shopView.BeginRefresh();
                            shopView.ItemsSource = null;
                            shopView.ItemsSource = newShop.owner.getStoreInventory();
                            shopView.EndRefresh();

                            newCamp.saveCampaign();
                        }
                    }
                }
                catch
                {
                    await DisplayAlert("Error", "Could not add Item; please try again", "Okay");
                }
            }
            else if (newShop.owner.getClass() == "Blacksmith")
            {
                try 
                {
                    // This is the blacksmith branch. Its steps match the Merchant branch, but
                    // names are looked up in a new Blacksmith catalog.
                    string i = await DisplayActionSheet("Add Item?", "Cancel", null, blacksmith);

                    NPC_and_Merchant.Node singleItem;

                    if (i == "Custom")
                    {
                        newName = await DisplayPromptAsync("Food Name", "What is its name?", "OK", "Cancel", null, 15, null, "");
                        if (newName == null)
                            return;
                        newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);
                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2, Keyboard.Numeric));

                        NPC_and_Merchant.Node custItem = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        newShop.owner.getStoreInventory().Add(custItem);

                        shopView.BeginRefresh();
                        shopView.ItemsSource = null;
                        shopView.ItemsSource = newShop.owner.getStoreInventory();
                        shopView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                    else
                    {
                        NPC_and_Merchant.Blacksmith supplies = new NPC_and_Merchant.Blacksmith();

                        singleItem = supplies.getItemByName(i);

                        if (singleItem != null)
                        {
                            newShop.owner.getStoreInventory().Add(singleItem);

                            shopView.BeginRefresh();
                            shopView.ItemsSource = null;
                            shopView.ItemsSource = newShop.owner.getStoreInventory();
                            shopView.EndRefresh();

                            newCamp.saveCampaign();
                        }
                    }
                }
                catch
                {
                    await DisplayAlert("Error", "Could not add Item; please try again", "Okay");
                }
            }
            else if (newShop.owner.getClass() == "Criminal")
            {
                try
                {
                    // This is the branch for the "Criminal" class. Names are looked up in a new
                    // Black_Market catalog.
                    string i = await DisplayActionSheet("Add Item?", "Cancel", null, blackMarket);

                    NPC_and_Merchant.Node singleItem;

                    if (i == "Custom")
                    {
                        newName = await DisplayPromptAsync("Food Name", "What is its name?", "OK", "Cancel", null, 15, null, "");
                        if (newName == null)
                            return;
                        newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);
                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2, Keyboard.Numeric));

                        NPC_and_Merchant.Node custItem = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        newShop.owner.getStoreInventory().Add(custItem);

                        shopView.BeginRefresh();
                        shopView.ItemsSource = null;
                        shopView.ItemsSource = newShop.owner.getStoreInventory();
                        shopView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                    else
                    {
                        NPC_and_Merchant.Black_Market black = new NPC_and_Merchant.Black_Market();

                        singleItem = black.getItemByName(i);

                        if (singleItem != null)
                        {
                            newShop.owner.getStoreInventory().Add(singleItem);

                            shopView.BeginRefresh();
                            shopView.ItemsSource = null;
                            shopView.ItemsSource = newShop.owner.getStoreInventory();
                            shopView.EndRefresh();

                            newCamp.saveCampaign();
                        }
                    }
                }
                catch
                {
                    await DisplayAlert("Error", "Could not add Item; please try again", "Okay");
                }
            }
            else if (newShop.owner.getClass() == "Wizard")
            {
                try
                {
                    // This is the branch for the "Wizard" class. Names are looked up in a new
                    // Arcane catalog.
                    string i = await DisplayActionSheet("Add Item?", "Cancel", null, wizardSupplies);

                    NPC_and_Merchant.Node singleItem;

                    if (i == "Custom")
                    {
                        newName = await DisplayPromptAsync("Food Name", "What is its name?", "OK", "Cancel", null, 15, null, "");
                        if (newName == null)
                            return;
                        newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);
                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2, Keyboard.Numeric));

                        NPC_and_Merchant.Node custItem = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        newShop.owner.getStoreInventory().Add(custItem);

                        shopView.BeginRefresh();
                        shopView.ItemsSource = null;
                        shopView.ItemsSource = newShop.owner.getStoreInventory();
                        shopView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                    else
                    {
                        NPC_and_Merchant.Arcane arcane = new NPC_and_Merchant.Arcane();

                        singleItem = arcane.getItemByName(i);

                        if (singleItem != null)
                        {
                            newShop.owner.getStoreInventory().Add(singleItem);

                            shopView.BeginRefresh();
                            shopView.ItemsSource = null;
                            shopView.ItemsSource = newShop.owner.getStoreInventory();
                            shopView.EndRefresh();

                            newCamp.saveCampaign();
                        }
                    }
                }
                catch
                {
                    await DisplayAlert("Error", "Could not add Item; please try again", "Okay");
                }
            }
            else if (newShop.owner.getClass() == "Clergy")
            {
                try 
                {
                    // This is the branch for the "Clergy" class. Names are looked up in a new
                    // Clergy catalog.
                    string i = await DisplayActionSheet("Add Item?", "Cancel", null, holySupplies);

                    NPC_and_Merchant.Node singleItem;

                    if (i == "Custom")
                    {
                        newName = await DisplayPromptAsync("Food Name", "What is its name?", "OK", "Cancel", null, 15, null, "");
                        if (newName == null)
                            return;
                        newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);
                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2, Keyboard.Numeric));

                        NPC_and_Merchant.Node custItem = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        newShop.owner.getStoreInventory().Add(custItem);

                        shopView.BeginRefresh();
                        shopView.ItemsSource = null;
                        shopView.ItemsSource = newShop.owner.getStoreInventory();
                        shopView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                    else
                    {
                        NPC_and_Merchant.Clergy clergy = new NPC_and_Merchant.Clergy();

                        singleItem = clergy.getItemByName(i);

                        if (singleItem != null)
                        {
                            newShop.owner.getStoreInventory().Add(singleItem);

                            shopView.BeginRefresh();
                            shopView.ItemsSource = null;
                            shopView.ItemsSource = newShop.owner.getStoreInventory();
                            shopView.EndRefresh();

                            newCamp.saveCampaign();
                        }
                    }
                }
                catch
                {
                    await DisplayAlert("Error", "Could not add Item; please try again", "Okay");
                }
            }
        }

        /// <summary>
        /// Tapping an inventory row asks for confirmation, then removes the selected Node from the
        /// owner's inventory, refreshes the list and saves. The error text is shared with the food
        /// handler.
        /// </summary>
        private async void shopView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (await DisplayAlert("Remove Item?", "Remove Item from Shop?", "Yes", "No"))
                {
                    // As in the food handler, the row comes from SelectedItem. A null selection
                    // skips both the removal and the save.
                    NPC_and_Merchant.Node delItem = (NPC_and_Merchant.Node)shopView.SelectedItem;

                    if (delItem != null)
                    {
                        newShop.owner.getStoreInventory().Remove(delItem);
                        shopView.BeginRefresh();
                        shopView.ItemsSource = null;
                        shopView.ItemsSource = newShop.owner.getStoreInventory();
                        shopView.EndRefresh();

                        newCamp.saveCampaign();
                    }
                }

            }
            catch
            {
                await DisplayAlert("Error", "Could not remove food; please try again", "Okay");
            }
        }

        /// <summary>
        /// Changes the copper count in the owner's store wealth node by a typed amount, then
        /// updates the label and saves. The four handlers below do the same for silver, electrum,
        /// gold and platinum.
        /// </summary>
        private async void Copper_Clicked(object sender, EventArgs e)
        {
            try
            {
                // DisplayAlert returns true for the accept button, here "Add", and false for
                // "Remove". Any result other than "Add" therefore takes the remove path.
                if (await DisplayAlert("Change?", "Would you like to add or remove copper?", "Add", "Remove"))
                {
                    // A maxLength of -1 puts no limit on the input length. A cancelled prompt
                    // converts to 0, so the count does not change but the label is still rewritten
                    // and the campaign is still saved.
                    int copper = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changeCopper(copper);
                }
                else
                {
                    int copper = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    // Removal passes the negated amount to the same change method. For example,
                    // typing 5 here calls changeCopper(-5). Any lower limit on the result is left
                    // to changeCopper.
                    newShop.owner.getStoreWealthNode().changeCopper(-copper);
                }
                // The label is cleared first and then set to the node's current value, so it shows
                // whatever total changeCopper produced.
                Copper.Text = null;
                Copper.Text = newShop.owner.getStoreWealthNode().getCopper();
                // This save runs only after both the change and the label update succeed. A
                // non-numeric entry throws before changeCopper is reached.
                newCamp.saveCampaign();
            }
            catch
            {
                // Conversion errors are caught here. The message says nothing changed, which holds
                // for errors thrown before the change call.
                await DisplayAlert("Error", "Nothing has changed; please try again", "Okay");
            }
        }

        /// <summary>
        /// Same flow as Copper_Clicked, applied to silver.
        /// </summary>
        private async void Silver_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (await DisplayAlert("Change?", "Would you like to add or remove silver?", "Add", "Remove"))
                {
                    int silver = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changeSilver(silver);
                }
                else
                {
                    int silver = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changeSilver(-silver);
                }
                Silver.Text = null;
                Silver.Text = newShop.owner.getStoreWealthNode().getSilver();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing has changed; please try again", "Okay");
            }
        }

        /// <summary>
        /// Same flow as Copper_Clicked, applied to electrum.
        /// </summary>
        private async void Electrum_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (await DisplayAlert("Change?", "Would you like to add or remove electrum?", "Add", "Remove"))
                {
                    int electrum = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changeElectrum(electrum);
                }
                else
                {
                    int electrum = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changeElectrum(-electrum);
                }
                Electrum.Text = null;
                Electrum.Text = newShop.owner.getStoreWealthNode().getElectrum();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing has changed; please try again", "Okay");
            }
        }

        /// <summary>
        /// Same flow as Copper_Clicked, applied to gold.
        /// </summary>
        private async void Gold_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (await DisplayAlert("Change?", "Would you like to add or remove gold?", "Add", "Remove"))
                {
                    int gold = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changeGold(gold);
                }
                else
                {
                    int gold = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changeGold(-gold);
                }
                Gold.Text = null;
                Gold.Text = newShop.owner.getStoreWealthNode().getGold();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing has changed; please try again", "Okay");
            }
        }

        /// <summary>
        /// Same flow as Copper_Clicked, applied to platinum. Removing passes the negated amount, so
        /// typing 2 calls changePlatinum(-2).
        /// </summary>
        private async void Platinum_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (await DisplayAlert("Change?", "Would you like to add or remove platinum?", "Add", "Remove"))
                {
                    int platinum = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changePlatinum(platinum);
                }
                else
                {
                    int platinum = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newShop.owner.getStoreWealthNode().changePlatinum(-platinum);
                }
                Platinum.Text = null;
                Platinum.Text = newShop.owner.getStoreWealthNode().getPlatinum();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing has changed; please try again", "Okay");
            }
        }
    }
}
