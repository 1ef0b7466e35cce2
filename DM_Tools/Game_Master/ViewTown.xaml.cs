/*
 * Displays a generated town as a tabbed page with its name, size, races, merchants, a searchable
 * citizen list and a searchable shop list. The constructor fills the labels and lists from the
 * town it is given, builds a plain-text dump of every citizen and copies it to the clipboard;
 * CopyClicked rebuilds the same text on request. Tapping a citizen or shop, or the add button,
 * pushes a detail or creator page that receives the shared town, campaign and citizen ListView.
 * OnAppearing rebinds both lists so changes made on those pages show on return. Save and Back both
 * drop the page beneath this one before popping, which returns the user two levels up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NPC_Generator;
using DM_Tools;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DM_Tools.Creation;
using DM_Tools.Towngenerator;
using DM_Tools.Game_Master_Tools;
using System.Text;
using Xamarin.Essentials;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewTown : TabbedPage
    {
        /// <summary>
        /// Replaced by the constructor's town argument, so every handler works on the caller's Town
        /// instance rather than this initial one.
        /// </summary>
        Town newTown = new Town();
        Campaign campaign;
        /// <summary>
        /// Holds the same control as CitizensListView; it is handed to child pages so they can
        /// rebind the citizen list themselves.
        /// </summary>
        ListView townListView;
        /// <summary>
        /// Filled in town order by the constructor and used only as the first ItemsSource; later
        /// rebinding reads getCitzens() directly.
        /// </summary>
        List<Person> citizenList = new List<Person>();

        public ViewTown(Town townIN, Campaign campIN)
        {
            // Must run before any named XAML control below is touched, because those fields are
            // assigned inside it.
            InitializeComponent();
            newTown = townIN;
            campaign = campIN;
            townListView = CitizensListView;
            ShopsListView.ItemsSource = newTown.getMerchantShops();

            StringBuilder globalString = new StringBuilder();

            TownName.Text = townIN.getTownName();
            // Appends with += so the size follows whatever label text the XAML already set.
            Population.Text += newTown.getSize();
            Races.Text = newTown.getRaces();
            Merchants.Text = newTown.getMerchants();

            globalString.Append(townIN.getTownName() + "\n");
            globalString.Append("Size: "+ newTown.getSize() + "\n");
            globalString.Append("Races \n"+ newTown.getRaces() + "\n");
            globalString.Append(newTown.getMerchants() + "\n\n\n");

            // Starts at 30 and grows by 34 per citizen, so a town of three citizens gives 132.
            int listViewHeight = 30;
            // These buffers are declared outside the loop and cleared at its end, so each
            // citizen's block holds only that citizen's text.
            string stats = "";
            string items = "";
            string storeData = "";

            foreach (var citizen in newTown.getCitzens())
            {
                globalString.Append("*-------------------------------------------*\n");
                globalString.Append(citizen.getFirstName() + citizen.getLastName() + " (" + citizen.getClass() + ")\n");
                globalString.Append(citizen.getGender() + " (" + citizen.getRace() + ")\n");
                globalString.Append("Age: " + citizen.getAge()+"\n");
                globalString.Append("Alignment: " + citizen.getAlignment() + "\n");
                globalString.Append("Personality: " + citizen.getPersonality() + "\n");

                // Appends stats

                List<int> statsList = citizen.getStats();
                // Maps a stat's position to an ability name: 0 is Strength through 5 is Charisma.
                // For example, [10, 14] gives "Strength: 10\nDexterity: 14\n". A seventh value
                // would still be written, but with no label.
                int itemCount = 0;

                foreach (int stat in statsList)
                {
                    if (itemCount == 0)
                    {
                        stats = stats + "Strength: ";
                    }
                    else if (itemCount == 1)
                    {
                        stats = stats + "Dexterity: ";
                    }
                    else if (itemCount == 2)
                    {
                        stats = stats + "Constitution: ";
                    }
                    else if (itemCount == 3)
                    {
                        stats = stats + "Intelligence: ";
                    }
                    else if (itemCount == 4)
                    {
                        stats = stats + "Wisdom: ";
                    }
                    else if (itemCount == 5)
                    {
                        stats = stats + "Charisma: ";
                    }
                    stats = stats + stat + "\n";
                    itemCount++;
                }
                itemCount = 0;
                globalString.Append(stats);

                // Appends citizen inventory
                List<NPC_and_Merchant.Node> inventoryList = citizen.getInventory();

                // Each name is followed by ", ", so the line ends with a trailing comma, and an
                // empty inventory yields an empty line.
                foreach (NPC_and_Merchant.Node item in inventoryList)
                {
                    items = items + item.AccessName() + ", ";
                }
                globalString.Append("---NPC Inventory---\n" + items + "\n");
                globalString.Append("---NPC Wealth---\n" + citizen.getWealth()+"\n");

                // The store section is written only for citizens whose store inventory has at
                // least one entry; others get just their personal inventory and wealth.
                if (citizen.getStoreInventory().Count != 0)
                {
                    foreach (NPC_and_Merchant.Node item in citizen.getStoreInventory())
                    {
                        // Writes one line per store item with its name, stock count and value.
                        storeData = storeData + item.AccessName() + "   Quantity: " + item.AccesInStock() + "   Price: " + item.AccessValue() + "\n";
                    }
                    globalString.Append("\n-----Store Information-----\n");
                    globalString.Append("---Store Wealth---\n" + citizen.getStoreWealth() + "\n");
                    globalString.Append("---Store Inventory---\n" + storeData + "\n");
                }

                globalString.Append("*-------------------------------------------*\n\n");

                listViewHeight += 34;

                // Resetting here keeps the next citizen's stats, items and store lines from being
                // appended to this one's.
                stats = "";
                items = "";
                storeData = "";

                citizenList.Add(citizen);
            }

            CitizensListView.ItemsSource = citizenList;

            // Not awaited because a constructor cannot await; the copy finishes in the background.
            Clipboard.SetTextAsync(globalString.ToString());
        }

        async void onPersonClicked(object sender, EventArgs e)
        {
            // Reads the selected citizen and opens its page with the town, campaign and list view
            // so that page can act on the same data.
            var item = (Person)CitizensListView.SelectedItem;
            await Navigation.PushAsync(new NPCCreated(item, newTown, campaign, this.townListView));
        }

        void SearchBar_OnTextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            // Begin/EndRefresh wrap the ItemsSource swap so the list shows one refresh.
            CitizensListView.BeginRefresh();
            // Blank or whitespace input restores the full list; otherwise citizens are kept whose
            // name contains the text, ignoring case, so "ann" matches "Joanna".
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                CitizensListView.ItemsSource = newTown.getCitzens();
            }
            else
            {
                CitizensListView.ItemsSource = newTown.getCitzens().Where(i => i.name.ToLower().Contains(e.NewTextValue.ToLower()));
            }
            CitizensListView.EndRefresh();
        }

        async private void SaveClicked(System.Object sender, System.EventArgs e)
        {
            // The town is added before saving so the saved campaign includes it.
            campaign.addTown(newTown);
            campaign.saveCampaign();
            // Count - 2 is the page directly beneath this one. With a stack of [A, B, ViewTown], B
            // is removed and the pop lands on A.
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
            await Navigation.PopAsync();
        }

        void CopyClicked(System.Object sender, System.EventArgs e)
        {
            // Repeats the constructor's text building against the town's current state, so
            // citizens added after the page opened are included.
            StringBuilder globalString = new StringBuilder();

            globalString.Append(newTown.getTownName() + "\n");
            globalString.Append("Size: " + newTown.getSize() + "\n");
            globalString.Append("Races \n" + newTown.getRaces() + "\n");
            globalString.Append(newTown.getMerchants() + "\n\n\n");

            string stats = "";
            string items = "";
            string storeData = "";

            foreach (var citizen in newTown.getCitzens())
            {
                globalString.Append("*-------------------------------------------*\n");
                globalString.Append(citizen.getFirstName() + citizen.getLastName() + " (" + citizen.getClass() + ")\n");
                globalString.Append(citizen.getGender() + " (" + citizen.getRace() + ")\n");
                globalString.Append("Age: " + citizen.getAge() + "\n");
                globalString.Append("Alignment: " + citizen.getAlignment() + "\n");
                globalString.Append("Personality: " + citizen.getPersonality() + "\n");

                // Appends stats

                List<int> statsList = citizen.getStats();
                int itemCount = 0;

                foreach (int stat in statsList)
                {
                    if (itemCount == 0)
                    {
                        stats = stats + "Strength: ";
                    }
                    else if (itemCount == 1)
                    {
                        stats = stats + "Dexterity: ";
                    }
                    else if (itemCount == 2)
                    {
                        stats = stats + "Constitution: ";
                    }
                    else if (itemCount == 3)
                    {
                        stats = stats + "Intelligence: ";
                    }
                    else if (itemCount == 4)
                    {
                        stats = stats + "Wisdom: ";
                    }
                    else if (itemCount == 5)
                    {
                        stats = stats + "Charisma: ";
                    }
                    stats = stats + stat + "\n";
                    itemCount++;
                }
                itemCount = 0;
                globalString.Append(stats);

                // Appends citizen inventory
                List<NPC_and_Merchant.Node> inventoryList = citizen.getInventory();

                foreach (NPC_and_Merchant.Node item in inventoryList)
                {
                    items = items + item.AccessName() + ", ";
                }
                globalString.Append("---NPC Inventory---\n" + items + "\n");
                globalString.Append("---NPC Wealth---\n" + citizen.getWealth() + "\n");

                if (citizen.getStoreInventory().Count != 0)
                {
                    foreach (NPC_and_Merchant.Node item in citizen.getStoreInventory())
                    {
                        storeData = storeData + item.AccessName() + "   Quantity: " + item.AccesInStock() + "   Price: " + item.AccessValue() + "\n";
                    }
                    globalString.Append("\n-----Store Information-----\n");
                    globalString.Append("---Store Wealth---\n" + citizen.getStoreWealth() + "\n");
                    globalString.Append("---Store Inventory---\n" + storeData + "\n");
                }

                globalString.Append("*-------------------------------------------*\n\n");
                stats = "";
                items = "";
                storeData = "";
            }
            // Not awaited; the handler returns before the clipboard write completes.
            Clipboard.SetTextAsync(globalString.ToString());
        }

        async private void BackClicked(System.Object sender, System.EventArgs e)
        {
            // Same two-level return as SaveClicked, but nothing is added to the campaign or saved.
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
            await Navigation.PopAsync();
        }

        async private void ImageButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // The lines below run once the push completes, not when the creator page closes;
            // OnAppearing rebinds again when this page returns.
            await Navigation.PushAsync(new NPCcreatorSelection(this.newTown, this.campaign, this.townListView));
            // Setting null first makes the ListView re-read the lists even when the same
            // collection instances are assigned again.
            townListView.ItemsSource = null;
            townListView.ItemsSource = newTown.getCitzens();
            ShopsListView.ItemsSource = null;
            ShopsListView.ItemsSource = newTown.getMerchantShops();
        }

        protected override void OnAppearing()
        {
            // Runs on every return to this page, so citizens or shops changed on pushed pages are
            // shown without extra wiring.
            base.OnAppearing();
            townListView.BeginRefresh();
            townListView.ItemsSource = null;
            townListView.ItemsSource = newTown.getCitzens();
            ShopsListView.ItemsSource = null;
            ShopsListView.ItemsSource = newTown.getMerchantShops();
            townListView.EndRefresh();
        }

        /// <summary>
        /// Works like the citizen search but filters shops by name, again ignoring case, with blank
        /// input restoring all shops.
        /// </summary>
        void SearchBar_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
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

        async private void ShopsListView_ItemTapped(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // The tapped shop is read from SelectedItem and opened with only the campaign, not the
            // town.
            var item = (DM_Tools.Towngenerator.Shop)ShopsListView.SelectedItem;
            await Navigation.PushAsync(new ViewShop(item, campaign));
        }
    }
}
