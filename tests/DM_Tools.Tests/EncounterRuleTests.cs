using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DM_Tools.Monster_Library;
using NPC_Generator;
using Xunit;

namespace DM_Tools.Tests
{
    public class EncounterRuleTests : Phone
    {
        [Theory]
        [InlineData("Easy")]
        [InlineData("Deadly")]
        public void ARandomEncounterHasAtMostTwiceThePartyInMonsters(string difficulty)
        {
            Start();
            Run("tap Creation Tools\ntap Encounter Generator\ntap Random Generator\npick environment Mountain\npick encounterDifficulty " + difficulty + "\npick partySize 2\npick partyLevel 10");
            for (var i = 0; i < 10; i++)
            {
                Assert.InRange(Regex.Matches(Run("tap Generate Ecounter"), @"\n\d+\. ").Count, 0, 4);
                Run("back");
            }
        }

        [Fact]
        public void HealthStaysBetweenZeroAndItsMaximum()
        {
            var wolf = new Person("Wolf", 13, 11);
            wolf.UpdateHealth(-20);
            Assert.Equal(0, wolf.HP);
            wolf.UpdateHealth(5);
            Assert.Equal(5, wolf.HP);
            wolf.UpdateHealth(50);
            Assert.Equal(11, wolf.HP);
        }

        [Fact]
        public void CustomMonsterFilesAreReadBack()
        {
            new customMonsters().addMonster(new Person("Grue", 14, 30, 2));
            var grue = new customMonsters().getCustomMonsters().Single();
            Assert.Equal(new object[] { "Grue", 14, 30, 2f }, new object[] { grue.Race, grue.getAC(), grue.MaxHP, grue.getCR() });
        }
    }
}
