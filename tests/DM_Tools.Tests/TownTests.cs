/*
 * Drives towns and shops end to end through the text screen: generated towns, campaign towns, shop
 * coins, goods and details, and the stand-alone shop generator. Most tests check both the screen
 * and the campaign read back by Saved, so each change must reach the saved file. Commands that
 * open dialogs take their replies, in order, from the answers passed to Run.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DM_Tools.Game_Master_Tools;
using NPC_Generator;
using Xunit;

namespace DM_Tools.Tests
{
    public class TownTests : Phone
    {
        /// <summary>
        /// Every race a town may contain when no race is chosen.
        /// </summary>
        static readonly string[] Races = { "Human", "High Elf", "Elf", "Hill Dwarf", "Dwarf", "Gnome", "Rock Gnome", "Half-Elf", "Half-Orc", "Tiefling", "Dragonborn", "Halfling" };

        const string TinyTown = "type Town Name Hommlet\npick Economy Fine\npick Size Tiny\n";

        /// <summary>A saved campaign whose town has a merchant with food and stock; the app opens at the merchant's shop.</summary>
        string OpenShop()
        {
            // A Merchant keeper with one Lamp gives the saved town a merchant shop whose first
            // stock row is known.
            var keeper = new Generate_NPC().Random_Generate_NPC("Human", "Merchant", "Ana");
            keeper.changeStoreWealth(new Wealth().randomStoreWealth("small", keeper));
            keeper.changeStoreInventory(new NPC_and_Merchant.Node("Lamp", "5 sp", 1));
            var town = new Town();
            town.setTownName("Hommlet");
            town.addCitizen(keeper);
            var campaign = new Campaign { name = "Greyhawk" };
            campaign.addTown(town);
            campaign.saveCampaign();
            Start();
            // Rows count from 1: the first campaign, its first town, then the first shop.
            return Run("tap Campaigns\nrow 1\ntab Towns\nrow 1\ntab Shops\nrow ShopsListView 1");
        }

        [Fact]
        public void TheTownGeneratorMakesTheChosenRacesShowsAndCopiesTheTown()
        {
            Start();
            var town = Run("tap Creation Tools\ntap Town Generator\n" + TinyTown + "toggle Human\npick HumanPercent 60\ntoggle Elf\npick ElfPercent 40\ntap Generate Town");
            // The pattern fixes the header layout, including the space left after the last race
            // count.
            Assert.Matches(@"== Town ==\ntabs: \[Citizens\] \| Shops\nHommlet\nPopulation: \d+\nHumans: \d+ Elves: \d+ \nMerchant's in Town: \d+", town);
            Assert.StartsWith("Hommlet\n", Clipboard);
            // Each numbered citizen row must match one Age and Alignment block in the copied text,
            // so generating copies every citizen.
            Assert.Equal(Regex.Matches(town, @"\n\d+\. ").Count, Regex.Matches(Clipboard, @"\nAge: \d+\nAlignment: ").Count);
            // The clipboard is cleared so the next check proves the button copies again.
            Xamarin.Essentials.Clipboard.SetTextAsync("");
            Run("tap Copy to Clipboard");
            Assert.StartsWith("Hommlet\n", Clipboard);

            var rows = Regex.Matches(Run("type Search Town... Merchant"), @"\n\d+\. (.*)").Select(m => m.Groups[1].Value).ToList();
            Assert.NotEmpty(rows);
            // Rows end with "(Race: Class)", so the search must keep only citizens whose class is
            // Merchant.
            Assert.All(rows, r => Assert.EndsWith(": Merchant)", r));
        }

        [Fact]
        public void WithNoRacesChosenTheTownIsARandomMixOfKnownRaces()
        {
            Start();
            Run("tap Creation Tools\ntap Town Generator\n" + TinyTown);
            for (var i = 0; i < 5; i++)
            {
                var races = Regex.Matches(Run("tap Generate Town"), @"\n\d+\. .*\((.*): \w+\)").Select(m => m.Groups[1].Value).Distinct().ToList();
                Assert.NotEmpty(races);
                Assert.All(races, r => Assert.Contains(r, Races));
                Run("back");
                // four shares are drawn afresh for each town, three of them used: one is left over
                var form = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Last();
                Assert.Single((System.Collections.Generic.List<int>)form.GetType().GetField("percents", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
            }
        }

        [Fact]
        public void AGeneratedTownOpensItsShopkeepersShopsAndOtherCitizens()
        {
            Start();
            var town = Run("tap Creation Tools\ntap Town Generator\n" + TinyTown + "tap Generate Town");
            // The first citizen with a non-shop class must open the plain NPC page, not the shop
            // version.
            var other = Regex.Matches(town, @"\n(\d+)\. .*: (Noble|Guard|Warrior|Commoner)\)").First().Groups[1].Value;
            Assert.StartsWith("== NPC ==", Run("row CitizensListView " + other));
            Assert.StartsWith("== NPC (Shop) ==", Run("back\ntype Search Town... Merchant\nrow CitizensListView 1"));
            var shops = Run("back\ntab Shops");
            var shop = Regex.Match(shops, @"\n1\. (.*) \| ").Groups[1].Value;
            Assert.StartsWith("== " + shop + " ==", Run("row ShopsListView 1"));
        }

        [Fact]
        public void ACampaignTownIsAddedSavedListedSearchedAndReopened()
        {
            new Campaign { name = "Greyhawk" }.saveCampaign();
            Start();
            var generated = Run("tap Campaigns\nrow 1\ntab Towns\ntap New Town\n" + TinyTown + "tap Generate Town");
            // The citizen count is kept to compare with the town after it is saved and reopened.
            var citizens = Regex.Matches(generated, @"\n\d+\. ").Count;
            Assert.Contains("1. Hommlet\n[New Town]", Run("tap Add to Game"));
            Assert.Equal("Hommlet", Saved().getTowns().Single().getTownName());
            // A search with no match hides the town, while "hom" below still finds Hommlet.
            Assert.DoesNotContain("Hommlet", Run("type Search Towns... zz"));

            var town = Run("type Search Towns... hom\nrow 1");
            Assert.Contains("Hommlet\nPopulation: ", town);
            Assert.Equal(citizens, Regex.Matches(town, @"\n\d+\. ").Count);
            Assert.StartsWith("Hommlet\n", Clipboard);
            Assert.Contains(" | ", Run("tab Shops"));
        }

        [Fact]
        public void AShopsCoinsAreChangedAndSaved()
        {
            OpenShop();
            var gold = int.Parse(Saved().getTowns()[0].getCitzens()[0].getStoreWealthNode().getGold());
            // Each Gold tap opens two dialogs: Add with 10, then Remove with 3, for a net change
            // of +7.
            Run("tap Gold\ntap Gold", "Add", "10", "Remove", "3");
            Assert.Equal((gold + 7).ToString(), Saved().getTowns()[0].getMerchantShops()[0].owner.getStoreWealthNode().getGold());
        }

        [Fact]
        public void AShopsFoodAndStockAreShownAddedAndRemoved()
        {
            var shop = OpenShop();
            Assert.Contains("\n1. Lamp: 5 sp 1lb", shop);
            var food = Saved().getTowns()[0].getMerchantShops()[0].foodItems.Count;
            // The count includes the Lamp stock row, which matches the same pattern, so there is
            // one more row than food items.
            Assert.Equal(food + 1, Regex.Matches(Run("tap FoodExpansion"), @"\n\d+\. .*: .* \d+lb").Count);

            // FoodAdd takes Ale, and ShopAdd takes Custom, then the name Rope, the value 1 gp and
            // the weight 10.
            shop = Run("tap FoodAdd\ntap ShopAdd", "Ale", "Custom", "Rope", "1 gp", "10");
            Assert.Contains(". Ale: 1 gp 1lb", shop);
            Assert.Contains("\n2. Rope: 1 gp 10lb", shop);
            var saved = Saved().getTowns()[0].getMerchantShops()[0];
            Assert.Equal(food + 1, saved.foodItems.Count);
            Assert.Equal(new[] { "Lamp", "Rope" }, saved.owner.getStoreInventory().Select(n => n.AccessName()));

            // Each row tap asks for confirmation, answered Yes; removing stock row 1 drops the
            // Lamp and leaves Rope.
            Run("row shopView 1\nrow foodView 1", "Yes", "Yes");
            saved = Saved().getTowns()[0].getMerchantShops()[0];
            Assert.Equal(food, saved.foodItems.Count);
            Assert.Equal("Rope", saved.owner.getStoreInventory().Single().AccessName());
            Assert.DoesNotContain("Rope: 1 gp 10lb", Run("tap ShopExpansion"));
        }

        [Fact]
        public void EditShopSavesAndShowsTheChanges()
        {
            OpenShop();
            var shops = Run("tap Edit Shop\ntype shopName The Pig\ntype stableCost 2 sp\ntype lodgingCost 9 sp\ntype lodgingRoomsMax 8 rooms\ntype lodgingRoomsAvail 2 room(s)\ntap Save Shop");
            Assert.Contains("1. The Pig | Ana(Human: Merchant)", shops);
            var saved = Saved().getTowns()[0].getMerchantShops()[0];
            Assert.Equal(new[] { "The Pig", "2 sp", "9 sp", "8 rooms", "2 room(s)" },
                new[] { saved.name, saved.stableCost, saved.lodgingCost, saved.lodgingRoomsMax, saved.lodgingRoomsAvail });
            // The lodging line is removed so the stable and room lines can be checked as adjacent.
            Assert.Contains("Stable Cost: 2 sp\nInn Rooms: 8 rooms\nAvailable Rooms: 2 room(s)", Run("row ShopsListView 1").Replace("Lodging Cost: 9 sp\n", ""));
        }

        [Fact]
        public void TheShopGeneratorMakesAStockedShopkeeperAndReRunStaysStandAlone()
        {
            Start();
            var shop = Run("tap Creation Tools\ntap Shop Generator\ntype NPC Name... Gus\npick Race Dwarf\npick Class Blacksmith\npick Economy Wealthy\ntap Generate NPC");
            // Gender is random, so the expected line uses whichever of Male or Female the screen
            // shows.
            Assert.Contains("Gus\nMale Dwarf (".Replace("Male", shop.Contains("Female Dwarf") ? "Female" : "Male"), shop);
            Assert.Matches(@"Store Wealth Copper \d+ Silver \d+ Electrum \d+ Gold \d+ Platinum \d+", shop);
            Assert.Matches(@"\n1\. .*: .* \d+lb", shop);
            Assert.Contains("Gus (Blacksmith)", Clipboard);
            Assert.Contains("-----Store Information-----", Clipboard);

            shop = Run("tap Re-Run");
            // A re-run shopkeeper is not offered for adding to a town, but Copy still puts the
            // keeper on the clipboard.
            Assert.DoesNotContain("[Add to Town]", shop);
            Assert.Matches(@"Age: \d+", shop);
            Xamarin.Essentials.Clipboard.SetTextAsync("");
            Run("tap Copy to Clipboard");
            Assert.Contains("Gus (Blacksmith)", Clipboard);
        }
    }
}
