/*
 * Shows one campaign note's name, text and loot, and lets the user delete or edit the note and add
 * or remove loot items. The constructor is given the campaign, the chapter holding the note, the
 * note and the calling page's note ListView, and all handlers share these references. Each change
 * goes through the note or chapter, then the campaign is saved with saveCampaign and the affected
 * ListView is rebound. Loot is added by picking a category and then either a listed item, looked
 * up by name through that category's merchant class, or "Custom", which prompts for name, cost and
 * weight.
 */
using System;
using System.ComponentModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using DM_Tools.Game_Master_Tools;
using NPC_and_Merchant;
using DM_Tools.NPCgenerator;

namespace DM_Tools.Game_Master {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewNote : ContentPage {

        /// <summary>
        /// Campaign that owns the chapter and note; each edit on this page ends with its
        /// saveCampaign call.
        /// </summary>
        private Campaign newCamp;
        /// <summary>
        /// Chapter that holds newNote; deleting removes the note from it, and its getNotes list is
        /// rebound into newNoteListView.
        /// </summary>
        private Chapter newChapter;
        /// <summary>
        /// Note shown by this page; its name, text and loot list are read from it and loot changes
        /// are written to it.
        /// </summary>
        private Note newNote;

        /// <summary>
        /// Note list of the page that opened this one, kept so a delete can rebind it before this
        /// page is popped.
        /// </summary>
        ListView newNoteListView;

        /// <summary>
        /// Item labels offered in the action sheet for each loot category; the picked label is
        /// passed unchanged to that category's lookup, so each label must match an item name there,
        /// and the leading "Custom" entry opens the custom-item prompts instead.
        /// </summary>
        private static string[] food = { "Custom", "Turkey leg", "Turkey breast", "Turkey", "Chicken leg", "Chicken breast", "Chicken", "Lamb leg", "Lamb chop", "Lamb steak", "Pig leg", "Pork chop", "Pork",
                                  "Beef Stew", "Steak", "Ribs", "Salad", "Bread", "Cheese", "Fish", "Exotic Fish", "Clam", "Rabbit", "Unknown Meat", "Ale", "Fine Spirit", "Fine Ale", "Wine",
                                  "Fine Wine", "Expensive Wine", "Aged Wine" };
        private static string[] basicSupplies = { "Custom", "Abacus", "Backpack", "Ball bearings (1,000)", "Barrel", "Basket", "Bedroll", "Bell", "Blanket", "Block and Tackle", "Book", "Bottle(Glass)",
                                         "Bucket", "Candle", "Case(Map or Scroll)", "Chain(10 feet)", "Chalk", "Chest", "Climbers Kit", "Clothes(Common)", "Clothes(Fine)", "Clothes(Travelers)", "Crowbar",
                                         "Fishing Tackle", "Flask", "Grappling Hook", "Hammer", "Sledge Hammer", "Healer's Kit", "Hourglass", "Hunting Trap", "Ink(1 ounce)", "Ink pen", "Jug", "Ladder(10 feet)",
                                        "Lamp", "Lantern(Bullseye)", "Lantern(Hooded)", "Lock", "Magnifying Glass", "Manacles", "Mess Kit", "Mirror(Steel)", "Oil", "Paper(One Sheet)", "Parchment(One Sheet)", "Perfume",
                           "Piton", "Pole(10 feet)", "Pot(Iron)", "Pouch", "Rations(1 Day)", "Robes", "Rope(Hempen 50 Feet)", "Rope(Silk 50 Feet)", "Sack", "Scale(Merchants)", "Sealing Wax", "Shovel", "Signal Whistle",
                           "Signet Ring", "Soap", "Spyglass", "Tent(Two Person)", "Tinderbox", "Torch", "Vial", "Waterskin", "Whetstone" };
        private static string[] blackMarket = { "Custom", "Acid", "Poison", "Potion of Healing", "Signet Ring", "Paper(One Sheet)", "Parchment(One Sheet)", "Perfume", "Piton", "Candle", "Clothes(Fine)", "Ball bearings (1,000)" };
        private static string[] blacksmith = { "Custom", "Arrows(20)", "Blowgun needles(50)", "Crossbow Bolts(20)", "Sling Bullets(20)", "Case(Crossbow)", "Chain(10 feet)", "Grappling Hook", "Holy Amulet", 
            "Lamp", "Lantern(Bullseye)", "Lantern(Hooded)", "Lock", "Pot(Iron)", "Quiver", "Whetstone", "Club", "Dagger", "GreatClub", "Handaxe", "Javelin", "Light hammer", "Mace", "Quarterstaff",
                                        "Sickle", "Spear", "Crossbow(Light)", "Dart", "Shortbow", "Sling", "Battleaxe", "Flail", "Glaive", "Greataxe", "Greatsword", "Halberd", "Lance","Longsword", "Maul",
                                        "Morning Star", "Pike", "Rapier", "Scimitar", "Shortsword", "Trident", "War pick", "Warhammer", "Whip", "Blowgun", "Crossbow(Hand)", "Crossbow(Heavy)", "Longbow", "Net",
                                        "Spikes(Iron 10)", "Ram(Portable)", "Pick(Iron Miners)", "Crowbar", "Caltrops(Bag of 20)", "Manacles", "Padded Armor", "Leather", "Studded Leather", "Hide", "Chain Shirt", "Scale Mail",
                                        "Breastplate", "Half-Plate", "Ring Mail", "Chain Mail", "Splint", "Plate","Shield" };
        private static string[] wizardSupplies = { "Custom", "Alchemist's Fire", "Antitoxin", "Arcane Focus(Crystal)", "Arcane Focus(Orb)", "Arcane Focus(Rod)", "Arcane Focus(Staff)", "Arcane Focus(Wand)",
                                    "Component Pouch", "Potion of Healing", "Spellbook", "Ink(1 ounce)", "Ink pen", "Vial" };
        private static string[] holySupplies = { "Custom", "Holy Amulet", "Holy Amulet", "Holy Emblem", "Holy Reliquary", "Holy Water", "Healers Kit" };


        /// <summary>
        /// Stores the shared references and fills the controls once; the loot list is bound only
        /// here and after later loot changes, not in OnAppearing.
        /// </summary>
        public ViewNote(Campaign campIN, Chapter chapterIN, Note noteIN, ListView noteListViewIN) {
            InitializeComponent();

            newCamp = campIN;
            newChapter = chapterIN;
            newNote = noteIN;
            newNoteListView = noteListViewIN;

            // Binds the note's loot collection so the ListView shows its current items.
            lootView.ItemsSource = newNote.getLoot();

            // A null name or note text leaves the control's text from the XAML in place rather
            // than assigning null.
            if (newNote.Name != null)
                NoteName.Text = newNote.Name;

            if (newNote.getNote() != null)
                Notes.Text = newNote.getNote();
        }

        /// <summary>
        /// Re-reads name and text each time the page is shown again, such as after the page pushed
        /// by editNote_Clicked is popped, so edits to the shared Note object appear here.
        /// </summary>
        protected override void OnAppearing() {
            base.OnAppearing();
            if (newNote.Name != null)
                NoteName.Text = newNote.Name;

            if (newNote.getNote() != null)
                Notes.Text = newNote.getNote();
        }

        /// <summary>
        /// Deletes the note only after confirmation, saves, refreshes the previous page's list and
        /// then leaves this page.
        /// </summary>
        async void deleteNote_Clicked(object sender, EventArgs e) {

            // Only "Yes" proceeds; "No" or "Cancel" returns a different string and nothing is
            // changed.
            if (await DisplayActionSheet("Are you sure you want to delete this Note?", "Cancel", null, "Yes", "No") == "Yes") {

                // The note is removed from the chapter before saving, so the saved campaign no
                // longer contains it.
                newChapter.removeNote(newNote);

                newCamp.saveCampaign();

                // Refreshes the list of the page below before popping, so it is current when it
                // becomes visible again.
                newNoteListView.BeginRefresh();

                // Clearing ItemsSource first makes the next assignment a real change even when
                // getNotes returns the same collection object, so the ListView rebuilds its rows.
                newNoteListView.ItemsSource = null;
                newNoteListView.ItemsSource = newChapter.getNotes();

                newNoteListView.EndRefresh();

                // Pops this page only after the removal is saved, since the note it shows no
                // longer exists.
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Opens the editor with the same campaign, chapter, note and note list, so edits act on
        /// the objects shared with this page.
        /// </summary>
        async void editNote_Clicked(object sender, EventArgs e) {
            await Navigation.PushAsync(new NewNote(newCamp, newChapter, newNote, newNoteListView));
        }

        /// <summary>
        /// Toggles the loot list; RotateTo is not awaited, so the 300 ms arrow animation runs while
        /// the visibility changes at once.
        /// </summary>
        void LootExpansion_Clicked(object sender, EventArgs e) {

            if (lootView.IsVisible) {

                // The arrow turns to 180 degrees when the list is hidden and back to 0 when it is
                // shown.
                LootExpansion.RotateTo(180, 300);
                lootView.IsVisible = false;

            } else {

                LootExpansion.RotateTo(0, 300);
                lootView.IsVisible = true;

            }
        }

        /// <summary>
        /// Adds one loot item through a chain of action sheets and prompts; every branch ends by
        /// adding to the note, rebinding lootView and saving, and any exception is caught at the
        /// end.
        /// </summary>
        async void LootAdd_Clicked(object sender, EventArgs e) {

            // The category labels must match the string comparisons below exactly; "Cancel" or any
            // other result matches no branch and the method simply ends.
            string[] i = { "Food", "Blacksmith", "General", "Black Market", "Wizard", "Holy" };

            // Wraps the whole flow so a failed weight conversion or a failing lookup shows the
            // alert instead of ending the async void handler with an exception.
            try {

                // The category answer decides which item array is shown next and which merchant
                // class looks up the picked item.
                string results = await DisplayActionSheet("What Type of Item?", "Cancel", null, i);

                string j = "";

                // Food differs from the other categories by using the static getFoodByName lookup
                // instead of a merchant instance.
                if (results == "Food") {

                    // Picking "Cancel" here is neither "Custom" nor a listed item; the lookup with
                    // that label is expected to find nothing, so nothing is added.
                    j = await DisplayActionSheet("Add Item?", "Cancel", null, food);

                    if (j == "Custom") {

                        // Name input is limited to 15 characters; cancelling a prompt returns
                        // null, which is passed on as the name.
                        string newName = await DisplayPromptAsync("Item Name", "What is its name?", "OK", "Cancel", null, 15);

                        // Cost is kept as free text with its unit, for example "5 gp", and is
                        // limited to 8 characters.
                        string newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);

                        // Weight is limited to two digits, so 0 to 99; Convert.ToInt32 turns "12"
                        // into 12 and a null from a cancelled prompt into 0, while text such as
                        // "1.5" throws FormatException and reaches the catch.
                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2,
                            Keyboard.Numeric));

                        // Constructor order is name, cost, weight.
                        NPC_and_Merchant.Node k = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        newNote.addToLoot(k);

                        // Begin/EndRefresh wrap the rebind, and ItemsSource is cleared first so
                        // the same loot collection object is re-read and the new item appears.
                        lootView.BeginRefresh();

                        lootView.ItemsSource = null;
                        lootView.ItemsSource = newNote.getLoot();

                        lootView.EndRefresh();

                        // Saves after the UI update; if saving throws, the item is already in the
                        // note and the list but the catch alert still shows.
                        newCamp.saveCampaign();

                        // Returns early because the custom item is done; the shared method end
                        // would add nothing more.
                        return;

                    } else {

                        // Looks up the picked label; a null result, for example from an unknown
                        // label, adds nothing and skips the save.
                        NPC_and_Merchant.Node z = NPCgenerator.NPC_Merchant.Food.getFoodByName(j);

                        // Guards against adding a null entry to the loot list.
                        if (z != null) {

                            newNote.addToLoot(z);
                            lootView.BeginRefresh();

                            lootView.ItemsSource = null;
                            lootView.ItemsSource = newNote.getLoot();

                            lootView.EndRefresh();

                            newCamp.saveCampaign();

                        }

                    }

                } else if (results == "Blacksmith") {

                    // Blacksmith items come from the blacksmith array and are resolved by a
                    // Blacksmith instance.
                    j = await DisplayActionSheet("Add Item?", "Cancel", null, blacksmith);

                    if (j == "Custom") {

                        // Here the name prompt's answer is stored in newCost and the cost answer
                        // in newName; they are passed to Node in that swapped order, so the stored
                        // item still gets name first and cost second, as in the other branches.
                        string newCost = await DisplayPromptAsync("Item Name", "What is its name?", "OK", "Cancel", null, 15);

                        string newName = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);

                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2,
                            Keyboard.Numeric));

                        // First argument holds the entered name and second the entered cost,
                        // matching the prompts above despite the variable names.
                        NPC_and_Merchant.Node k = new NPC_and_Merchant.Node(newCost, newName, newWeight);

                        newNote.addToLoot(k);

                        lootView.BeginRefresh();

                        lootView.ItemsSource = null;
                        lootView.ItemsSource = newNote.getLoot();

                        lootView.EndRefresh();

                        newCamp.saveCampaign();

                        return;

                    } else {

                        // A fresh Blacksmith instance is created per lookup; the found Node is
                        // added to the note as returned.
                        Blacksmith n = new Blacksmith();

                        NPC_and_Merchant.Node k = n.getItemByName(j);

                        if (k != null) {

                            newNote.addToLoot(k);
                            lootView.BeginRefresh();

                            lootView.ItemsSource = null;
                            lootView.ItemsSource = newNote.getLoot();

                            lootView.EndRefresh();

                            newCamp.saveCampaign();

                        }

                    } 

                } else if (results == "General") {

                    // General supplies use the basicSupplies array and the BasicSupplies lookup.
                    j = await DisplayActionSheet("Add Item?", "Cancel", null, basicSupplies);

                    if (j == "Custom") {
                        string newName = await DisplayPromptAsync("Item Name", "What is its name?", "OK", "Cancel", null, 15);

                        string newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);

                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2,
                            Keyboard.Numeric));

                        NPC_and_Merchant.Node k = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        newNote.addToLoot(k);

                        lootView.BeginRefresh();

                        lootView.ItemsSource = null;
                        lootView.ItemsSource = newNote.getLoot();

                        lootView.EndRefresh();

                        newCamp.saveCampaign();

                        return;

                    } else {

                        // Resolves the picked label to a Node; null adds nothing.
                        BasicSupplies bs = new BasicSupplies();

                        Node k = bs.getItemByName(j);

                        if (k != null) {

                            newNote.addToLoot(k);
                            lootView.BeginRefresh();

                            lootView.ItemsSource = null;
                            lootView.ItemsSource = newNote.getLoot();

                            lootView.EndRefresh();

                            newCamp.saveCampaign();

                        }

                    }

                } else if (results == "Black Market") {
                    // Black-market items use the blackMarket array and the Black_Market lookup.
                    j = await DisplayActionSheet("Add Item?", "Cancel", null, blackMarket);

                    if (j == "Custom") {

                        // Same swapped variable use as the blacksmith branch: newCost holds the
                        // entered name and newName the entered cost.
                        string newCost = await DisplayPromptAsync("Item Name", "What is its name?", "OK", "Cancel", null, 15);

                        string newName = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);

                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2,
                            Keyboard.Numeric));

                        NPC_and_Merchant.Node k = new NPC_and_Merchant.Node(newCost, newName, newWeight);

                        newNote.addToLoot(k);

                        lootView.BeginRefresh();

                        lootView.ItemsSource = null;
                        lootView.ItemsSource = newNote.getLoot();

                        lootView.EndRefresh();

                        newCamp.saveCampaign();

                        return;

                    } else {

                        // Resolves the picked label through a new Black_Market instance; null adds
                        // nothing.
                        Black_Market bm = new Black_Market();

                        Node k = bm.getItemByName(j);

                        if (k != null) {

                            newNote.addToLoot(k);
                            lootView.BeginRefresh();

                            lootView.ItemsSource = null;
                            lootView.ItemsSource = newNote.getLoot();

                            lootView.EndRefresh();

                            newCamp.saveCampaign();

                        }

                    }

                } else if (results == "Wizard") {

                    // Wizard items use the wizardSupplies array and the Arcane lookup.
                    j = await DisplayActionSheet("Add Item?", "Cancel", null, wizardSupplies);

                    if (j == "Custom") {

                        string newName = await DisplayPromptAsync("Item Name", "What is its name?", "OK", "Cancel", null, 15);

                        string newCost = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);

                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2,
                            Keyboard.Numeric));

                        NPC_and_Merchant.Node k = new NPC_and_Merchant.Node(newName, newCost, newWeight);

                        newNote.addToLoot(k);

                        lootView.BeginRefresh();

                        lootView.ItemsSource = null;
                        lootView.ItemsSource = newNote.getLoot();

                        lootView.EndRefresh();

                        newCamp.saveCampaign();

                        return;

                    } else {

                        // Resolves the picked label through a new Arcane instance; null adds
                        // nothing.
                        Arcane a = new Arcane();

                        NPC_and_Merchant.Node k = a.getItemByName(j);

                        if (k != null) {

                            newNote.addToLoot(k);
                            lootView.BeginRefresh();

                            lootView.ItemsSource = null;
                            lootView.ItemsSource = newNote.getLoot();

                            lootView.EndRefresh();

                            newCamp.saveCampaign();

                        }

                    }

                } else if (results == "Holy") {

                    // Holy items use the holySupplies array and the Clergy lookup.
                    j = await DisplayActionSheet("Add Item?", "Cancel", null, holySupplies);

                    if (j == "Custom") {

                        // Same swapped variable use as the blacksmith branch: newCost holds the
                        // entered name and newName the entered cost.
                        string newCost = await DisplayPromptAsync("Item Name", "What is its name?", "OK", "Cancel", null, 15);

                        string newName = await DisplayPromptAsync("Item Cost", "What is its cost? Put gp for gold or sp for silver and so on", "OK", "Cancel", null, 8);

                        int newWeight = Convert.ToInt32(await DisplayPromptAsync("Item Weight", "What is its weight in lbs? If less than 1 please enter 0", "OK", "Cancel", null, 2,
                            Keyboard.Numeric));

                        NPC_and_Merchant.Node k = new NPC_and_Merchant.Node(newCost, newName, newWeight);

                        newNote.addToLoot(k);

                        lootView.BeginRefresh();

                        lootView.ItemsSource = null;
                        lootView.ItemsSource = newNote.getLoot();

                        lootView.EndRefresh();

                        newCamp.saveCampaign();

                        return;

                    } else {

                        // Resolves the picked label through a new Clergy instance; null adds
                        // nothing.
                        Clergy c = new Clergy();

                        NPC_and_Merchant.Node k = c.getItemByName(j);

                        if (k != null) {

                            newNote.addToLoot(k);
                            lootView.BeginRefresh();

                            lootView.ItemsSource = null;
                            lootView.ItemsSource = newNote.getLoot();

                            lootView.EndRefresh();

                            newCamp.saveCampaign();

                        }

                    }

                }

            } catch {

                // Shown for any failure in any category, including a non-numeric weight.
                await DisplayAlert("Error", "Could not add food; please try again", "Okay");

            }

        }

        /// <summary>
        /// Removes the tapped loot row after a Yes/No alert, then rebinds and saves.
        /// </summary>
        async void lootView_ItemTapped(object sender, ItemTappedEventArgs e) {
            try {
                if (await DisplayAlert("Remove Loot?", "Remove Loot from Note?", "Yes", "No")) {

                    // Reads the row from lootView.SelectedItem rather than from the event
                    // arguments; the cast throws if the selected item is not a Node, which reaches
                    // the catch.
                    NPC_and_Merchant.Node k = (NPC_and_Merchant.Node)lootView.SelectedItem;

                    // With no selection nothing is removed and nothing is saved.
                    if (k != null) {

                        newNote.removeFromLoot(k);
                        lootView.BeginRefresh();

                        lootView.ItemsSource = null;
                        lootView.ItemsSource = newNote.getLoot();

                        lootView.EndRefresh();

                        // Rebinding clears the selection along with the rows, and the campaign is
                        // saved only after the removal.
                        newCamp.saveCampaign();

                    }

                }
            } catch {

                // Covers a failed cast, removal or save.
                await DisplayAlert("Error", "Could not remove loot; please try again", "Okay");

            }
        }
    }
}
