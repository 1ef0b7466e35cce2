/*
 * Drives the app's campaign screens end to end through the Phone base class. Start launches the
 * app. Run takes newline-separated steps such as tap, type, pick, row, tab and back, plus extra
 * arguments that answer the dialogs those steps raise, in order, and returns the page text. Saved
 * reads a campaign back from disk, so each test checks both what the page shows and what was
 * written. Campaign files live in AppData as "<name>.campaign". The Stranger class lets the load
 * and import tests see whether a foreign serialized type was ever rebuilt from a file.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DM_Tools.Game_Master_Tools;
using Xunit;

namespace DM_Tools.Tests
{
    /// <summary>
    /// Bracketed items in the page text, such as [Create New Game], are the buttons these tests
    /// expect to be visible. The bracketed tab is the one currently selected.
    /// </summary>
    public class CampaignTests : Phone
    {
        /// <summary>A class that is no part of a save: it notes when a file brings it to life.</summary>
        [Serializable]
        public class Stranger
        {
            /// <summary>
            /// Static so the flag can be read after the app, not the test, has read the file.
            /// SaveStranger resets it before each use.
            /// </summary>
            public static bool Made;
            /// <summary>
            /// Runs only if some reader rebuilds a Stranger from the bytes, so Made stays false
            /// when a file holding one is refused without being deserialized.
            /// </summary>
            [OnDeserialized] void Arrived(StreamingContext context) => Made = true;
        }

        void SaveStranger(string path)
        {
            // Reset first so a true value seen later can only come from reading this file.
            Stranger.Made = false;
            // Writes a well-formed binary-serialized object that is not a Campaign, unlike the
            // plain-text Broken.campaign.
            using (var stream = File.Create(path))
#pragma warning disable SYSLIB0011
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new Stranger());
#pragma warning restore SYSLIB0011
        }

        /// <summary>Campaigns → New Game with a name, world and era: the campaign's page opens.</summary>
        string NewGame(string name = "Greyhawk")
        {
            // Each call relaunches the app, so NewGame always starts from the home page.
            Start();
            // All three boxes are filled before Create New Game is tapped, because that button
            // appears only once every box has text.
            return Run("tap Campaigns\ntap New Game\ntype Game Name... " + name + "\ntype World Name... Oerth\ntype Era... CY 576\ntap Create New Game");
        }

        [Fact]
        public void SavedCampaignsLoadAtStartAndACorruptFileIsSkipped()
        {
            // Written before Start so the app finds it while loading at launch.
            new Campaign { name = "Greyhawk" }.saveCampaign();
            File.WriteAllText(Path.Combine(AppData, "Broken.campaign"), "not a campaign");
            SaveStranger(Path.Combine(AppData, "Stranger.campaign"));
            // At this point AppData holds three .campaign files: one real, one plain text, one
            // holding a Stranger.
            Start();
            var list = Run("tap Campaigns");
            Assert.Contains("1. Greyhawk", list);
            // No second numbered row means both the text file and the Stranger file were left out
            // of the list.
            Assert.DoesNotContain("2.", list);
            // Proves the Stranger file was not deserialized, not merely left unlisted.
            Assert.False(Stranger.Made);
        }

        [Fact]
        public void TheCampaignListSearchFiltersByName()
        {
            new Campaign { name = "Greyhawk" }.saveCampaign();
            new Campaign { name = "Blackmoor" }.saveCampaign();
            Start();
            // "moor" matches Blackmoor as a substring, so the filter is not limited to prefixes.
            var found = Run("tap Campaigns\ntype Search Campaigns... moor");
            Assert.Contains("1. Blackmoor", found);
            Assert.DoesNotContain("Greyhawk", found);
        }

        [Fact]
        public void NewGameSavesTheCampaignAndOpensItsPageInPlaceOfTheForm()
        {
            var page = NewGame();
            // The page that opens is the campaign's own page, with its tab row, rather than the
            // form that created it.
            Assert.StartsWith("== Greyhawk ==\ntabs: [Players] | Chapters | Combat | Towns | Settings", page);
            Assert.Equal("Oerth", Saved().getWorldName());
            // Going back lands on the campaign list, not on the New Game form, which shows the
            // form was replaced.
            Assert.Contains("1. Greyhawk", Run("back"));
        }

        [Fact]
        public void NewGameShowsCreateOnlyOnceEveryBoxIsFilled()
        {
            Start();
            // With World Name still empty, the Create New Game button stays hidden.
            Assert.DoesNotContain("[Create New Game]", Run("tap Campaigns\ntap New Game\ntype Game Name... Greyhawk\ntype Era... CY 576"));
            Assert.Contains("[Create New Game]", Run("type World Name... Oerth"));
        }

        [Fact]
        public void ImportAddsACampaignFileAndRefusesAnyOtherFile()
        {
            var file = Path.Combine(DataFolder, "shared.bin");
            new Campaign { name = "Blackmoor" }.saveCampaign();
            // The file is moved to a name without the .campaign extension, so the import cannot
            // depend on the file's name.
            File.Move(Path.Combine(AppData, "Blackmoor.campaign"), file);
            Start();
            // The file path answers the file picker and "Okay" closes the result dialog.
            Assert.Contains("1. Blackmoor", Run("tap Campaigns\ntap Import", file, "Okay"));
            Assert.Contains("-- Success --", Output.ToString());
            // The imported copy is stored under the campaign's own name, not the picked file's
            // name.
            Assert.True(File.Exists(Path.Combine(AppData, "Blackmoor.campaign")));

            // Output builds up across the test, so this check only shows that an error dialog
            // appeared at some point after the missing path was picked.
            Run("tap Import", Path.Combine(DataFolder, "shared.bin.missing"), "Okay");
            Assert.Contains("-- Error --", Output.ToString());

            // The same path now holds a Stranger, so the import gets a real serialized object of
            // the wrong type.
            SaveStranger(file);
            // The list still holds only Blackmoor and the Stranger was never constructed.
            Assert.DoesNotContain("2.", Run("tap Import", file, "Okay"));
            Assert.False(Stranger.Made);
        }

        [Fact]
        public void TheChaptersTabShowsTheWorldAndEra()
        {
            NewGame();
            Assert.Contains("Oerth\nCY 576", Run("tab Chapters"));
        }

        [Fact]
        public void PlayersAreAddedSearchedAndRemoved()
        {
            NewGame();
            // The two answers name the two players in the order they are added, so Cecil becomes
            // row 2.
            Assert.Contains("2. Cecil", Run("tap New Player\ntap New Player", "Ana", "Cecil"));
            Assert.Equal(2, Saved().getPlayerList().Count);
            var found = Run("type Search Players... cec");
            Assert.Contains("1. Cecil", found);
            Assert.DoesNotContain("Ana", found);
            // Clearing the search restores the full list, so row 1 is Ana again. "Yes" confirms
            // her removal, which leaves only Cecil.
            Run("type Search Players... \nrow 1", "Yes");
            Assert.Equal("Cecil", Saved().getPlayerList().Single().name);
        }

        [Fact]
        public void ChaptersAreAddedSearchedAndDeletingOneRenumbersTheRest()
        {
            NewGame();
            Run("tab Chapters\ntap New Chapter\ntap New Chapter\ntap New Chapter");
            // Searching "2" keeps only Chapter 2, which then sits at row 1.
            Assert.DoesNotContain("Chapter 1", Run("type Search Chapters... 2"));
            Assert.StartsWith("== Chapter 2 ==\ntabs: [Notes] | Quests", Run("row 1"));
            // Deleting Chapter 2 out of Chapters 1 to 3 renames the old Chapter 3 to Chapter 2.
            // The list then reads Chapter 1, Chapter 2 with no gap.
            var chapters = Run("tap Delete Chapter\ntype Search Chapters... ", "Yes");
            Assert.Contains("1. Chapter 1\n2. Chapter 2\n[New Chapter]", chapters);
            Assert.Equal(2, Saved().getChapters().Count);
        }

        [Fact]
        public void NotesAreAddedShownEditedAndDeleted()
        {
            NewGame();
            Run("tab Chapters\ntap New Chapter\nrow 1\ntap Add Note\ntype Note Name... Tavern");
            // Save Note appears only once both the name and the text are filled.
            Assert.Contains("[Save Note]", Run("type Notes... The party meets"));
            Assert.Contains("1. Tavern", Run("tap Save Note"));
            Assert.Contains("Tavern\nThe party meets", Run("row 1"));
            // Editing keeps the note's name and replaces its text. The saved note changes in place
            // rather than a copy being added.
            Assert.Contains("Tavern\nThey fight", Run("tap Edit Note\ntype Notes... They fight\ntap Save Note"));
            Assert.Equal("They fight", Saved().getChapters()[0].getNotes().Single().getNote());
            Assert.DoesNotContain("1. Tavern", Run("tap Delete Note", "Yes"));
            Assert.Empty(Saved().getChapters()[0].getNotes());
        }

        [Fact]
        public void LootIsAddedFromAListOrCustomHiddenAndRemoved()
        {
            NewGame();
            Run("tab Chapters\ntap New Chapter\nrow 1\ntap Add Note\ntype Note Name... Hoard\ntype Notes... Gold\ntap Save Note\nrow 1");
            // Answers are consumed in order. "Food" and "Ale" serve the first LootAdd. The second
            // LootAdd takes the custom path, with "Map", "5 gp" and "1" as its entry.
            var note = Run("tap LootAdd\ntap LootAdd", "Food", "Ale", "General", "Custom", "Map", "5 gp", "1");
            Assert.Contains("1. Ale: 1 gp 1lb\n2. Map: 5 gp 1lb", note);
            // LootExpansion collapses the loot list, so its rows vanish from the page. Tapping it
            // again shows them.
            Assert.DoesNotContain("1. Ale", Run("tap LootExpansion"));
            // "Yes" confirms removing row 1, which is Ale, so Map moves up to row 1.
            Assert.Contains("1. Map: 5 gp 1lb", Run("tap LootExpansion\nrow 1", "Yes"));
            Assert.Equal("Map", Saved().getChapters()[0].getNotes()[0].getLoot().Single().AccessName());
        }

        [Fact]
        public void QuestsAreAddedCompletedSearchedAndDeleted()
        {
            NewGame();
            Run("tab Chapters\ntap New Chapter\nrow 1\ntab Quests\ntap New Quest\ntype Quest Name Rescue");
            // A non-numeric experience value keeps the Make Quest button hidden.
            Assert.DoesNotContain("[Make Quest]", Run("type Quest Experience... ten"));
            Run("type Quest Experience... 100");
            Assert.Contains("1. Rescue: Incomplete", Run("tap Make Quest"));
            // Completing a quest raises a prompt that "No" declines, and the status change still
            // takes effect.
            Assert.Contains("1. Rescue: Complete", Run("row 1\ntap Complete Quest\nback", "No"));
            Assert.True(Saved().getQuests().Single().getStatus());
            Assert.Contains("1. Rescue: Incomplete", Run("row 1\ntap Not Complete\nback"));
            Assert.DoesNotContain("Rescue", Run("type Search Quests... dragon"));
            // The search is cleared first so that the quest is back at row 1 before it is deleted.
            Run("type Search Quests... \nrow 1\ntap Delete Quest");
            Assert.Empty(Saved().getQuests());
        }

        [Fact]
        public void SettingsSurviveReopeningAndARestart()
        {
            NewGame();
            Run("tab Settings\ntoggle Roll enemy initiative\ntoggle Hide enemy order");
            // Both toggles start in the opposite state, since one tap each yields true and false.
            Assert.Equal((true, false), (Saved().getAutoRoll(), Saved().getEnemyOrder()));
            // Going back and reopening row 1 shows the settings survive leaving the page. The
            // Start that follows shows they survive a restart too.
            Run("pick EncounterTime 2 min\nback\nrow 1");
            Start();
            var settings = Run("tap Campaigns\nrow 1\ntab Settings");
            // The timer shows as on with 2 min because picking an encounter time is expected to
            // enable it.
            Assert.Contains("Roll enemy initiative: on\nEncounters\nHide enemy order: off\nEnable Encounter Timer: on\nEncounterTime: 2 min", settings);
            Run("toggle Enable Encounter Timer");
            // Turning the timer off stores 0 as the combat time.
            Assert.Equal(0, Saved().getTimerCombat());
        }

        [Fact]
        public void CopyShareAndDeleteTheCampaign()
        {
            new Campaign { name = "Greyhawk" }.saveCampaign();
            new Campaign { name = "Blackmoor" }.saveCampaign();
            // the campaign found first on disk, so that another file follows it when sharing
            var name = Path.GetFileNameWithoutExtension(Directory.GetFiles(AppData, "*.campaign")[0]);
            Start();
            // "Mystara" names the copy and "Okay" closes the confirmation.
            Run("tap Campaigns\nrow 1\ntab Settings\ntap Copy Campaign", "Mystara", "Okay");
            Assert.True(File.Exists(Path.Combine(AppData, "Mystara.campaign")));
            // The copy is listed after both originals.
            Assert.Contains("3. Mystara", Run("back"));
            Run("row 3\ntap New Player\nback", "Bob");
            // Bob was added to the copy only. The first campaign's Players tab and its saved
            // player list stay empty, so the copy is independent of its source.
            Assert.DoesNotContain("Bob", Run("row 1\ntab Chapters\ntap New Chapter\ntab Players"));
            Assert.Empty(Saved(name).getPlayerList());
            Assert.Equal("Bob", Saved("Mystara").getPlayerList().Single().name);

            Run("tab Settings\ntap Share Campaign");
            // Only lines announcing a composed e-mail are kept, so exactly one mail must be
            // composed.
            var mail = Output.ToString().Split('\n').Where(l => l.StartsWith("(E-mail composed")).ToList();
            // The mail carries the campaign's name and attaches only that campaign's file.
            Assert.Equal(new[] { "(E-mail composed: \"" + name + "\", attached: " + Path.Combine(AppData, name + ".campaign") + ")" }, mail);

            // Deleting returns to the campaign list and removes the file from disk, while the copy
            // stays.
            var list = Run("tap Delete Campaign", "Yes");
            Assert.StartsWith("== Campaigns ==", list);
            Assert.DoesNotContain(name, list);
            Assert.Contains("Mystara", list);
            Assert.False(File.Exists(Path.Combine(AppData, name + ".campaign")));
        }
    }
}
