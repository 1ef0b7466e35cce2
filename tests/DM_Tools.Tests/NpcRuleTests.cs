/*
 * Checks the NPC generator's random rules directly, without the UI. Each rule is checked
 * statistically over many draws: stat ranges and means, the set of classes, and per-race names,
 * ages and alignments. It also checks class gear and how wealth is stored on an NPC.
 */
using System.Collections.Generic;
using System.Linq;
using NPC_Generator;
using Xunit;

namespace DM_Tools.Tests
{
    public class NpcRuleTests
    {
        /// <summary>
        /// The races the generator is expected to handle. The name, age and alignment checks loop
        /// over all of them.
        /// </summary>
        static readonly string[] Races = { "Human", "High Elf", "Elf", "Hill Dwarf", "Dwarf", "Gnome", "Rock Gnome", "Half-Elf", "Half-Orc", "Tiefling", "Dragonborn", "Halfling" };
        /// <summary>
        /// The nine classes RandomClass is expected to draw, compared as a set.
        /// </summary>
        static readonly string[] Classes = { "Noble", "Merchant", "Blacksmith", "Clergy", "Wizard", "Guard", "Warrior", "Criminal", "Commoner" };
        static readonly string[] Alignments = { "Lawful Good", "Lawful Neutral", "Lawful Evil", "Neutral Good", "Neutral", "Neutral Evil", "Chaotic Good", "Chaotic Neutral", "Chaotic Evil" };

        [Theory]
        //            race          Str Dex Con Int Wis Cha: the race's increases (Half-Elf: +2 Cha and +1 to two others)
        [InlineData("Human",         1, 1, 1, 1, 1, 1)]
        [InlineData("High Elf",      0, 2, 0, 1, 0, 0)]
        [InlineData("Elf",           0, 2, 0, 0, 0, 0)]
        [InlineData("Hill Dwarf",    0, 0, 2, 0, 1, 0)]
        [InlineData("Dwarf",         0, 0, 2, 0, 0, 0)]
        [InlineData("Gnome",         0, 0, 0, 2, 0, 0)]
        [InlineData("Rock Gnome",    0, 0, 1, 2, 0, 0)]
        [InlineData("Half-Orc",      2, 0, 1, 0, 0, 0)]
        [InlineData("Tiefling",      0, 0, 0, 1, 0, 2)]
        [InlineData("Dragonborn",    2, 0, 0, 0, 0, 1)]
        public void StatsAreSixRollsOf4d6DropLowestPlusTheRacesIncreasesInOrder(string race, params int[] increase)
        {
            var stats = new Character_Stats();
            // 1000 draws make the mean check steady. The class is fixed at Guard so that only the
            // race varies.
            var rolls = Enumerable.Range(0, 1000).Select(_ => stats.RandomStats("Guard", race)).ToList();
            Assert.All(rolls, r => Assert.Equal(6, r.Count));
            for (var i = 0; i < 6; i++)
            {
                // Each stat is 4d6 with the lowest die dropped, giving 3 to 18, plus the race's
                // increase. For a High Elf, Dex lies in 5 to 20.
                Assert.InRange(rolls.Min(r => r[i]), 3 + increase[i], 18 + increase[i]);
                Assert.InRange(rolls.Max(r => r[i]), 3 + increase[i], 18 + increase[i]);
                // 4d6 drop the lowest averages 12.24
                Assert.InRange(rolls.Average(r => r[i]), 11.74 + increase[i], 12.74 + increase[i]);
            }
        }

        [Fact]
        public void AHalfElfGetsTwoToCharismaAndOneToTwoOthers()
        {
            var stats = new Character_Stats();
            var rolls = Enumerable.Range(0, 1000).Select(_ => stats.RandomStats("Guard", "Half-Elf")).ToList();
            // Charisma averages 12.24 + 2 = 14.24, checked within ±0.5.
            Assert.InRange(rolls.Average(r => r[5]), 13.74, 14.74);
            for (var i = 0; i < 5; i++)
                Assert.InRange(rolls.Average(r => r[i]), 12.14, 13.14);
        }

        [Fact]
        public void RandomClassesAreTheNineTheAppKnows()
        {
            var background = new Class_Background();
            // 500 draws make it very likely that every class appears at least once.
            var drawn = Enumerable.Range(0, 500).Select(_ => background.RandomClass()).Distinct().OrderBy(c => c);
            Assert.Equal(Classes.OrderBy(c => c), drawn);
        }

        [Fact]
        public void EveryRaceTheAppKnowsGetsNamesAnAgeAndAnAlignment()
        {
            foreach (var race in Races)
            {
                // "Hobo" is a value the test forbids for any listed race and gender.
                Assert.NotEqual("Hobo", new FirstName().RandomFirstName(race, "Male"));
                Assert.NotEqual("Hobo", new FirstName().RandomFirstName(race, "Female"));
                Assert.NotEqual("Hobo", new LastName().RandomLastName(race));
                Assert.True(new Age().RandomAge(race) > 0, race);
                Assert.Contains(new Alignment().RollAlignment(race), Alignments);
            }
            // Every alignment must yield some non-blank personality text.
            Assert.All(Alignments, a => Assert.False(string.IsNullOrWhiteSpace(new Personality().generatePersonality(a))));
        }

        [Fact]
        public void AClassGetsItsGear()
        {
            var inventory = new NPC_Generator.NPCFolder.Inventory();
            // Twenty runs are made because the rest of the inventory is random and the required
            // items must appear every time.
            for (var i = 0; i < 20; i++)
            {
                var wizard = inventory.GenerateInventory("Wizard").Select(n => n.AccessName()).ToList();
                Assert.Contains("Robes", wizard);
                Assert.Contains("Spellbook", wizard);
                Assert.Contains(wizard, n => n.StartsWith("Arcane Focus"));
                Assert.Contains(inventory.GenerateInventory("Clergy"), n => n.AccessName().StartsWith("Holy"));
                Assert.Contains(inventory.GenerateInventory("Noble"), n => n.AccessName() == "Clothes(Fine)");
            }
        }

        [Fact]
        public void StoreWealthLeavesTheKeepersPurseAlone()
        {
            // The NPC is a Human Merchant named Ana.
            var keeper = new Generate_NPC().Random_Generate_NPC("Human", "Merchant", "Ana");
            var purse = keeper.getWealth();
            var store = new Wealth().randomStoreWealth("plenty", keeper);
            // The store's wealth is kept apart from the keeper's own purse, which stays the same
            // object state as before.
            keeper.changeStoreWealth(store);
            Assert.Equal(purse, keeper.getWealth());
            // Wealth amounts come back as strings, hence the parse. A "plenty" store has at least
            // 35 platinum.
            Assert.True(int.Parse(keeper.getStoreWealthNode().getPlatinum()) >= 35);

            var wealth = new Wealth().randomWealth("Poor", keeper);
            // randomWealth attaches its result to the NPC as the NPC's wealth node, the same
            // instance, and a "Poor" NPC has 0 gold.
            Assert.Same(wealth, keeper.getWealthNode());
            Assert.Equal("0", wealth.getGold());
        }
    }
}
