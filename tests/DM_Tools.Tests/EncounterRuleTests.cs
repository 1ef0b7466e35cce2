/*
 * Checks the encounter generator's limits and the health bounds of a creature. Randomness is
 * handled by running a draw several times and asserting on every result.
 */
using System.Text.RegularExpressions;
using NPC_Generator;
using Xunit;

namespace DM_Tools.Tests
{
    public class EncounterRuleTests : Phone
    {
        [Fact]
        public void ARandomEncounterHasAtMostTwiceThePartyInMonsters()
        {
            Start();
            // A party of 2 caps a random encounter at 4 monsters, twice the party.
            Run("tap Creation Tools\ntap Encounter Generator\ntap Random Generator\npick environment Mountain\npick encounterDifficulty Deadly\npick partySize 2\npick partyLevel 10");
            for (var i = 0; i < 10; i++)
            {
                // Each numbered row on the page is one monster, so the row count must stay between
                // 0 and 4 on every one of the 10 draws.
                Assert.InRange(Regex.Matches(Run("tap Generate Ecounter"), @"\n\d+\. ").Count, 0, 4);
                Run("back");
            }
        }

        [Fact]
        public void TheLastMonsterOfAnEnvironmentIsDrawnToo()
        {
            Start();
            Run("tap Creation Tools\ntap Encounter Generator\ntap Random Generator\npick environment Desert\npick encounterDifficulty Deadly\npick partySize 4\npick partyLevel 10");
            var seen = false;
            // The loop stops at the first draw that includes a Gnoll and gives up after 20 draws.
            for (var i = 0; i < 20 && !seen; i++)
            {
                seen = Run("tap Generate Ecounter").Contains(". Gnoll 1: ");
                Run("back");
            }
            Assert.True(seen);
        }

        [Fact]
        public void HealthStaysBetweenZeroAndItsMaximum()
        {
            // Health starts at 11 and the maximum is 11, the constructor's third argument.
            var wolf = new Person("Wolf", 13, 11);
            // -20 from 11 would be -9, and HP is floored at 0. +5 then gives 5, and +50 is capped
            // at 11.
            wolf.UpdateHealth(-20);
            Assert.Equal(0, wolf.HP);
            wolf.UpdateHealth(5);
            Assert.Equal(5, wolf.HP);
            wolf.UpdateHealth(50);
            Assert.Equal(11, wolf.HP);
        }
    }
}
