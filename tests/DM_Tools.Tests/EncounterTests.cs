/*
 * Tests encounters: random generation per environment, the encounter creator, custom monsters, a
 * campaign's saved encounters, and the combat screen with its turn timer. Page text comes back
 * from Run on the Phone base class. Extra arguments to Run answer dialogs in order. Screen.Elapse
 * advances time for the timer, and Saved rereads the campaign from disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DM_Tools.Game_Master_Tools;
using DM_Tools.Monster_Library;
using NPC_Generator;
using Xunit;

namespace DM_Tools.Tests
{
    public class EncounterTests : Phone
    {
        /// <summary>
        /// Parses monster rows. For "\n1. Grue 1 : 14 AC, 30 HP" the groups are "Grue", "1", "14"
        /// and "30". The lazy name group lets names contain spaces, and the optional space allows
        /// "Wolf 1 :" as well as "Wolf 1:".
        /// </summary>
        static readonly Regex MonsterRow = new Regex(@"\n\d+\. (.+?) (\d+) ?: (\d+) AC, (\d+) HP");

        /// <summary>A saved campaign with the player Ana (and the given settings); the app opens at its Combat tab.</summary>
        void OpenCombatTab(int timer = 0, bool autoRoll = false)
        {
            // Timer and auto-roll are set before saving, because Start loads the campaign from
            // disk.
            var campaign = new Campaign { name = "Greyhawk" };
            var ana = new Person();
            ana.name = "Ana";
            // Ana starts at 30 of 30 HP, the value the combat rows show.
            ana.HP = ana.MaxHP = 30;
            campaign.addPlayer(ana);
            campaign.setTimerCombat(timer);
            if (autoRoll)
                campaign.setAutoRoll();
            campaign.saveCampaign();
            Start();
            Run("tap Campaigns\nrow 1\ntab Combat");
        }

        [Theory]
        [InlineData("Arctic")] [InlineData("Coastal")] [InlineData("Desert")] [InlineData("Forest")] [InlineData("Hill")]
        [InlineData("Mountain")] [InlineData("Swamp")] [InlineData("Underdark")] [InlineData("Underwater")] [InlineData("Hellish")]
        public void ARandomEncounterListsMonstersOfTheEnvironment(string environment)
        {
            Start();
            var page = Run("tap Creation Tools\ntap Encounter Generator\ntap Random Generator\npick environment " + environment +
                "\npick encounterDifficulty Medium\npick partySize 4\npick partyLevel 5\ntap Generate Ecounter");
            // Distinct turns numbered copies such as Wolf 1 and Wolf 2 into one race name.
            var monsters = MonsterRow.Matches(page).Select(m => m.Groups[1].Value).Distinct().ToList();
            Assert.NotEmpty(monsters);
            // Arctic is looked up as the field "Artic", matched without regard to case. Single
            // requires exactly one matching field.
            var lists = typeof(Monsters).GetFields().Where(f => f.Name.Equals(environment == "Arctic" ? "Artic" : environment, StringComparison.OrdinalIgnoreCase));
            // The fields are static Person arrays, hence GetValue(null). Their Race values are the
            // monsters allowed for that environment.
            var known = ((Person[])lists.Single().GetValue(null)).Select(p => p.Race);
            Assert.All(monsters, m => Assert.Contains(m, known));
        }

        [Fact]
        public void TheEncounterCreatorAddsAndRemovesMonstersAndTheDifficultyFollows()
        {
            Start();
            var page = Run("tap Creation Tools\ntap Encounter Generator\ntap Encounter Creator\npick partySize 4\npick partyLevel 3\npick category Beast\npick monsterList Wolf\ntap Add Monster\ntap Add Monster");
            // For 4 players of level 3, two wolves rate Easy and adding an Allosaurus raises the
            // rating to Medium.
            Assert.Contains("Current Difficulty\nEasy", page);
            Assert.Contains("\n1. Wolf 1 : 13 AC, ", page);
            Assert.Contains("\n2. Wolf 2 : 13 AC, ", page);
            Assert.Contains("Current Difficulty\nMedium", Run("pick monsterList Allosaurus\ntap Add Monster"));
            // Removing row 3, the Allosaurus, with "Yes" drops the rating back to Easy.
            page = Run("row EncounterListView 3", "Yes");
            Assert.Contains("Current Difficulty\nEasy", page);
            Assert.DoesNotContain("3. Allosaurus", page);
            // After the category changes to Dragon with no monster picked, Add Monster adds no
            // third row and raises no error dialog.
            page = Run("pick category Dragon\ntap Add Monster");
            Assert.DoesNotContain("\n3. ", page);
            Assert.DoesNotContain("-- Error --", Output.ToString());
        }

        [Fact]
        public void CustomMonstersAreSavedListedSearchedOfferedAndDeleted()
        {
            Start();
            var page = Run("tap Creation Tools\ntap Encounter Generator\ntap Custom Monster Creator\ntype Monster Name... Grue\ntype AC... 14\n" +
                "type Initiative Bonus... 2\ntype Health... 30\ntype Challenge Rating... 2\ntap Add New Monster", "Ok");
            Assert.Contains("1. Grue", page);
            // Each custom monster is stored as its own "<name>.player" file in AppData.
            Assert.True(File.Exists(Path.Combine(AppData, "Grue.player")));
            Assert.DoesNotContain("1. Grue", Run("type Search Monsters... orc"));
            Assert.Contains("1. Grue", Run("type Search Monsters... gr"));

            // Custom monsters are offered in the encounter creator under the Custom category, with
            // the AC and health entered.
            page = Run("back\ntap Encounter Creator\npick partySize 1\npick partyLevel 1\npick category Custom\npick monsterList Grue\ntap Add Monster");
            Assert.Contains("1. Grue 1 : 14 AC, 30 HP", page);

            // Deleting the listed monster with "Yes" also removes its file.
            Assert.DoesNotContain("1. Grue", Run("back\ntap Custom Monster Creator\nrow MonsterListView 1", "Yes"));
            Assert.False(File.Exists(Path.Combine(AppData, "Grue.player")));
        }

        [Fact]
        public void ACampaignsEncountersAreAddedSearchedEditedAndRemoved()
        {
            OpenCombatTab();
            Run("tap New Encounter\ntap Random Generator\ntype encName Ambush\npick environment Forest\npick encounterDifficulty Medium\npick partySize 4\npick partyLevel 5\ntap Generate Ecounter");
            // Add Monsters and then back return to the generator, and Add Encounter saves it to
            // the campaign.
            Assert.Contains("1. Ambush\n[New Encounter]", Run("tap Add Monsters\nback\ntap Add Encounter"));
            var page = Run("tap New Encounter\ntap Encounter Creator\ntype encName Lair\npick partySize 4\npick partyLevel 3\npick category Beast\npick monsterList Wolf\ntap Add Monster\ntap Add to Game");
            Assert.Contains("1. Ambush\n2. Lair\n", page);
            // Encounters are saved in the order they were added.
            Assert.Equal(new[] { "Ambush", "Lair" }, Saved().getEncounters().Select(e => e.Name));

            // Searching "lai" leaves only Lair at row 1, and opening it lists its wolf.
            Assert.StartsWith("== Encounter ==\n1. Wolf 1 : 13 AC", Run("type Search Encounters... lai\nrow 1"));
            Run("tap Add Monsters\npick category Beast\npick monsterList Ape\ntap Add Monster\nback\nback");
            // The Ape was added without tapping Save. After another edit to the campaign is saved,
            // here a new player "Bob", the Lair still lacks the Ape.
            Assert.DoesNotContain("Ape", Run("tab Players\ntap New Player\ntab Combat\nrow 2", "Bob"));
            // On disk the Lair keeps only its first wolf.
            Assert.Single(Saved().getEncounters()[1].monsterList);
            // With Save tapped and "Ok" answered, the added wolf is kept.
            Run("tap Add Monsters\npick category Beast\npick monsterList Wolf\ntap Add Monster\ntap Save\nback", "Ok");
            Assert.Equal(2, Saved().getEncounters()[1].monsterList.Count);

            Assert.Contains("1. Ambush\n[New Encounter]", Run("row 2\ntap Remove from Game"));
            Assert.Equal("Ambush", Saved().getEncounters().Single().Name);
        }

        [Fact]
        public void CombatListsEveryoneInInitiativeOrderAndKeepsHpInBounds()
        {
            OpenCombatTab();
            // Answers in order: Ana's initiative 12, "Yes" to add another, then Bob's name and his
            // numbers, then "No" to stop. Bob at 15 is listed above Ana at 12.
            var page = Run("tap Enter Combat", "12", "Yes", "Bob", "15", "18", "20", "20", "No");
            Assert.Matches(@"\n1\.  Bob \| .* \| 20/20 \| .* \| 15\n2\.  Ana \| .* \| 30/30 \|", page);
            // The Orc's answers put it first in the order, with 15 of 15 HP.
            page = Run("tap Add Person/Creature", "Orc", "13", "20", "15", "15");
            Assert.Contains("\n1.  Orc | ", page);
            // 40 damage on 15 HP would go negative, and the row shows 0/15. Healing 99 is capped
            // at 15/15.
            Assert.Contains("| 0/15 |", Run("tap CombatListView 1", "Damage", "40"));
            Assert.Contains("| 15/15 |", Run("tap CombatListView 1", "Healed", "99"));
        }

        [Fact]
        public void ACancelledOrEmptyAnswerIsRolledOrZero()
        {
            OpenCombatTab();
            // A cancelled initiative prompt still puts Ana in the list.
            Assert.Contains("1.  Ana | ", Run("tap Enter Combat", "cancel", "No"));
            // Empty answers for Ana's initiative and the Orc's numbers still add both rows instead
            // of failing.
            var page = Run("back\ntap Enter Combat", "", "Yes", "Orc", "", "", "", "", "No");
            Assert.Contains("Ana | ", page);
            Assert.Contains(" Orc | ", page);
            Assert.Contains(" Gob | ", Run("tap Add Person/Creature", "Gob", "", "", "", ""));
            Run("back\ntap New Encounter\ntap Encounter Creator\ntype encName Lair\npick partySize 4\npick partyLevel 3\npick category Beast\npick monsterList Wolf\ntap Add Monster\ntap Add to Game");
            // A saved encounter also enters combat with empty initiative answers and lists its
            // wolf.
            Assert.Contains("Wolf 1  | ", Run("row 1\ntap Enter Combat", "", "", "No"));
        }

        [Fact]
        public void CombatOnASavedEncounterAsksOrRollsTheMonstersInitiative()
        {
            OpenCombatTab(autoRoll: true);
            Run("tap New Encounter\ntap Encounter Creator\ntype encName Lair\npick partySize 4\npick partyLevel 3\npick category Beast\npick monsterList Wolf\ntap Add Monster\ntap Add to Game");
            // With auto-roll on, "5" answers Ana's prompt and "No" ends the prompts. The wolf
            // still appears.
            var page = Run("row 1\ntap Enter Combat", "5", "No");
            Assert.Matches(@"\n\d\. Wolf 1  \|", page);
            Assert.Contains("Ana", page);
            // No prompt titled for Wolf 1 appeared, so the monster's initiative was rolled, not
            // asked.
            Assert.DoesNotContain("-- Wolf 1", Output.ToString());
        }

        [Fact]
        public void TheTurnTimerStartsPausesResetsAndVibratesAtZero()
        {
            OpenCombatTab(timer: 20);
            Run("tap Enter Combat", "12", "No");
            Screen.Elapse(TimeSpan.FromSeconds(3));
            // Time passing before Start Turn Timer leaves the timer blank.
            Assert.Contains("Timer: \n", Screen.Show());
            Run("tap Start Turn Timer");
            Screen.Elapse(TimeSpan.FromSeconds(3));
            // 20 seconds minus 3 elapsed shows 18.
            Assert.Contains("Time Remaining: 18\n", Screen.Show());
            Run("tap Pause Turn Timer");
            Screen.Elapse(TimeSpan.FromSeconds(5));
            // While paused, 5 more seconds leave it at 18.
            Assert.Contains("Time Remaining: 18\n", Screen.Show());
            // Reset restores the full 20 seconds.
            Assert.Contains("Time Remaining: 20\n", Run("tap Reset Turn Timer"));
            Run("tap Resume Turn Timer");
            Screen.Elapse(TimeSpan.FromSeconds(21));
            // After resuming, 21 seconds bring no vibration and 22 seconds bring one 500 ms
            // vibration.
            Assert.DoesNotContain("(Vibrating", Output.ToString());
            Screen.Elapse(TimeSpan.FromSeconds(1));
            Assert.Contains("(Vibrating for 500 ms)", Output.ToString());

            // Only output written after this point is checked, so the earlier vibration is
            // ignored.
            var shaken = Output.ToString().Length;
            Run("back");
            Screen.Elapse(TimeSpan.FromSeconds(30));
            // Once the combat page is left, the timer causes no further vibration.
            Assert.DoesNotContain("(Vibrating", Output.ToString().Substring(shaken));
        }
    }
}
