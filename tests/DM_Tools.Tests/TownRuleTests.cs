/*
 * Checks town and shop rules directly on the generator classes, with no screen. It covers
 * population by size, race shares, which citizens own shops, store money by economy, inn-only
 * fields and item lookup by name. Mix builds the race-percent list that RandomTown takes as its
 * first argument.
 */
using System.Collections.Generic;
using System.Linq;
using DM_Tools.NPCgenerator.NPC_Merchant;
using NPC_and_Merchant;
using NPC_Generator;
using Xunit;

namespace DM_Tools.Tests
{
    public class TownRuleTests
    {
        /// <summary>
        /// Classes whose citizens are each expected to own exactly one merchant shop.
        /// </summary>
        static readonly string[] ShopClasses = { "Merchant", "Blacksmith", "Criminal", "Wizard", "Clergy" };

        static List<RacePercentNode> Mix(params (string race, int percent)[] races) => races.Select(r =>
        {
            var node = new RacePercentNode();
            node.setRace(r.race);
            node.setPercent(r.percent);
            return node;
        }).ToList();

        [Theory]
        [InlineData("Tiny", 35, 85 + 24)]
        [InlineData("Medium", 155, 350 + 24)]
        public void TheSizeSetsThePopulation(string size, int least, int most)
        {
            var town = new Generate_Town().RandomTown(Mix(("Human", 100)), "Fine", size, "Good");
            Assert.InRange(town.getCitzens().Count, least, most);
        }

        [Fact]
        public void EachRaceGetsItsShareAndNoOtherRaceLives()
        {
            var town = new Generate_Town().RandomTown(Mix(("Human", 60), ("Dwarf", 40), ("Elf", 0)), "Fine", "Tiny", "Good");
            var byRace = town.getCitzens().GroupBy(c => c.getRace()).ToDictionary(g => g.Key, g => g.Count());
            // An Elf share of 0 must produce no elves, so only the Dwarf and Human keys may exist,
            // compared in alphabetical order.
            Assert.Equal(new[] { "Dwarf", "Human" }, byRace.Keys.OrderBy(k => k));
            // Lower bounds scale the Tiny minimum by each share with integer division: 35*60/100 =
            // 21 humans and 35*40/100 = 14 dwarves.
            Assert.True(byRace["Human"] >= 35 * 60 / 100 && byRace["Dwarf"] >= 35 * 40 / 100);
            Assert.Contains("Humans: " + byRace["Human"], town.getRaces());
        }

        [Fact]
        public void EveryShopKeeperHasAShopAndTheEconomySetsItsMoney()
        {
            var poor = new Generate_Town().RandomTown(Mix(("Human", 100)), "Poor", "Tiny", "Good");
            var keepers = poor.getCitzens().Where(c => ShopClasses.Contains(c.getClass())).ToList();
            // Both lists are sorted by hash code, so shop order does not matter, but each keeper
            // must own exactly one shop and every shop must have a keeper.
            Assert.Equal(keepers.OrderBy(k => k.GetHashCode()), poor.getMerchantShops().Select(s => s.owner).OrderBy(k => k.GetHashCode()));
            Assert.All(poor.getMerchantShops().Where(s => s.owner.getClass() == "Merchant"), s => Assert.NotEmpty(s.foodItems));
            // A Poor economy gives every keeper 0 platinum, while the Wealthy town below gives
            // each keeper at least 35.
            Assert.All(keepers, k => Assert.Equal("0", k.getStoreWealthNode().getPlatinum()));

            var wealthy = new Generate_Town().RandomTown(Mix(("Human", 100)), "Wealthy", "Tiny", "Good");
            Assert.All(wealthy.getCitzens().Where(c => ShopClasses.Contains(c.getClass())),
                k => Assert.True(int.Parse(k.getStoreWealthNode().getPlatinum()) >= 35));
        }

        [Fact]
        public void OnlyAnInnHasStableAndRooms()
        {
            var inn = new DM_Tools.Towngenerator.Shop("Inn", new Generate_NPC().Random_Generate_NPC("Human", "Merchant", "Ana"));
            Assert.Matches(@"^\d+ sp$", inn.stableCost);
            // Room fields start with a count, such as "8 rooms", so only the first word is parsed;
            // available rooms must be below the maximum.
            Assert.True(int.Parse(inn.lodgingRoomsAvail.Split(' ')[0]) < int.Parse(inn.lodgingRoomsMax.Split(' ')[0]));
            var forge = new DM_Tools.Towngenerator.Shop("Forge", new Generate_NPC().Random_Generate_NPC("Human", "Blacksmith", "Bo"));
            Assert.Equal("", forge.stableCost + forge.lodgingRoomsMax);
        }

        [Fact]
        public void TheMerchantStockListsAndFoodFindTheirItemsByName()
        {
            var lists = new (List<Node> items, System.Func<string, Node> byName)[]
            {
                (new BasicSupplies().ReturnList(), new BasicSupplies().getItemByName),
                (new Blacksmith().ReturnList(), new Blacksmith().getItemByName),
                (new Arcane().ReturnList(), new Arcane().getItemByName),
                (new Clergy().ReturnList(), new Clergy().getItemByName),
                (new Black_Market().ReturnList(), new Black_Market().getItemByName),
            };
            foreach (var (items, byName) in lists)
            {
                Assert.NotEmpty(items);
                // Each item's info must be its name, a colon, its value, a space, then its weight
                // followed by "lb".
                Assert.All(items, i => Assert.Equal(i.AccessName() + ": " + i.AccessValue() + " " + i.getWeight() + "lb", i.info));
                // Index 1 is looked up, so each list needs at least two items; an unknown name
                // must return null.
                Assert.Equal(items[1].AccessName(), byName(items[1].AccessName()).AccessName());
                Assert.Null(byName("Unobtainium"));
            }
            Assert.Equal("1 gp", Food.getFoodByName("Ale").AccessValue());
            Assert.Null(Food.getFoodByName("Unobtainium"));
        }
    }
}
