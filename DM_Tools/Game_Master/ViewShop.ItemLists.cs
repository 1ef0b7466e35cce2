/*
 * Holds the fixed item-name lists for each kind of shop and builds the cell template that shows
 * one bound "info" string per row. Each list is a static array shared by every ViewShop instance,
 * and each one starts with "Custom" at index 0, so the named items begin at index 1. The
 * constructor only loads the compiled XAML, and the template factory is static, so it can be
 * created without a page instance.
 */
using System;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewShop : ContentPage
    {
		/// <summary>
		/// The array contents are mutable, so any change made at runtime affects every page that
		/// reads these lists, not just one shop.
		/// </summary>
		static string[] food = { "Custom", "Turkey leg", "Turkey breast", "Turkey", "Chicken leg", "Chicken breast", "Chicken", "Lamb leg", "Lamb chop", "Lamb steak", "Pig leg", "Pork chop", "Pork", "Beef Stew", "Steak", "Ribs", "Salad", "Bread", "Cheese", "Fish", "Exotic Fish", "Clam", "Rabbit", "Unknown Meat", "Ale", "Fine Spirit", "Fine Ale", "Wine", "Fine Wine", "Expensive Wine", "Aged Wine" };
		static string[] basicSupplies = { "Custom", "Abacus", "Backpack", "Ball bearings (1,000)", "Barrel", "Basket", "Bedroll", "Bell", "Blanket", "Block and Tackle", "Book", "Bottle(Glass)", "Bucket", "Candle", "Case(Map or Scroll)", "Chain(10 feet)", "Chalk", "Chest", "Climbers Kit", "Clothes(Common)", "Clothes(Fine)", "Clothes(Travelers)", "Crowbar", "Fishing Tackle", "Flask", "Grappling Hook", "Hammer", "Sledge Hammer", "Healer's Kit", "Hourglass", "Hunting Trap", "Ink(1 ounce)", "Ink pen", "Jug", "Ladder(10 feet)", "Lamp", "Lantern(Bullseye)", "Lantern(Hooded)", "Lock", "Magnifying Glass", "Manacles", "Mess Kit", "Mirror(Steel)", "Oil", "Paper(One Sheet)", "Parchment(One Sheet)", "Perfume", "Piton", "Pole(10 feet)", "Pot(Iron)", "Pouch", "Rations(1 Day)", "Robes", "Rope(Hempen 50 Feet)", "Rope(Silk 50 Feet)", "Sack", "Scale(Merchants)", "Sealing Wax", "Shovel", "Signal Whistle", "Signet Ring", "Soap", "Spyglass", "Tent(Two Person)", "Tinderbox", "Torch", "Vial", "Waterskin", "Whetstone" };
		static string[] blackMarket = { "Custom", "Acid", "Poison", "Potion of Healing", "Signet Ring", "Paper(One Sheet)", "Parchment(One Sheet)", "Perfume", "Piton", "Candle", "Clothes(Fine)", "Ball bearings (1,000)" };
		static string[] blacksmith = { "Custom", "Arrows(20)", "Blowgun needles(50)", "Crossbow Bolts(20)", "Sling Bullets(20)", "Case(Crossbow)", "Chain(10 feet)", "Grappling Hook", "Holy Amulet", "Lamp", "Lantern(Bullseye)", "Lantern(Hooded)", "Lock", "Pot(Iron)", "Quiver", "Whetstone", "Club", "Dagger", "GreatClub", "Handaxe", "Javelin", "Light hammer", "Mace", "Quarterstaff", "Sickle", "Spear", "Crossbow(Light)", "Dart", "Shortbow", "Sling", "Battleaxe", "Flail", "Glaive", "Greataxe", "Greatsword", "Halberd", "Lance", "Longsword", "Maul", "Morning Star", "Pike", "Rapier", "Scimitar", "Shortsword", "Trident", "War pick", "Warhammer", "Whip", "Blowgun", "Crossbow(Hand)", "Crossbow(Heavy)", "Longbow", "Net", "Spikes(Iron 10)", "Ram(Portable)", "Pick(Iron Miners)", "Crowbar", "Caltrops(Bag of 20)", "Manacles", "Padded Armor", "Leather", "Studded Leather", "Hide", "Chain Shirt", "Scale Mail", "Breastplate", "Half-Plate", "Ring Mail", "Chain Mail", "Splint", "Plate", "Shield" };
		static string[] wizardSupplies = { "Custom", "Alchemist's Fire", "Antitoxin", "Arcane Focus(Crystal)", "Arcane Focus(Orb)", "Arcane Focus(Rod)", "Arcane Focus(Staff)", "Arcane Focus(Wand)", "Component Pouch", "Potion of Healing", "Spellbook", "Ink(1 ounce)", "Ink pen", "Vial" };
		static string[] holySupplies = { "Custom", "Holy Amulet", "Holy Amulet", "Holy Emblem", "Holy Reliquary", "Holy Water", "Healers Kit" };

        /// <summary>
        /// InitializeComponent must run first, because elements declared in the XAML stay null
        /// until it has run.
        /// </summary>
        public ViewShop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lambda runs once for each cell realised from this template, so every row gets its
        /// own Frame and Label rather than sharing one view.
        /// </summary>
        static DataTemplate CreateInfoTemplate()
        {
            return new DataTemplate(() =>
            {
                var frame = new Frame
                {
                    CornerRadius = 10,
                    Margin = new Thickness(2),
                    Padding = new Thickness(2)
                };
                // The background follows the system theme: WhiteSmoke in light mode and Black in
                // dark mode.
                frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

                var label = new Label
                {
                    Margin = new Thickness(7, 0, 7, 0),
                    FontSize = 18
                };
                // The binding path is resolved against each row's BindingContext, so the bound
                // item needs a property named exactly "info", lower case.
                label.SetBinding(Label.TextProperty, "info");
                // The text colour is the reverse of the frame colour (Black in light mode, White
                // in dark mode), which keeps the text readable in both themes.
                label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                frame.Content = label;
                // The frame is wrapped in a ViewCell because the DataTemplate has to produce a
                // Cell, not a bare View.
                return new ViewCell { View = frame };
            });
        }
    }
}
