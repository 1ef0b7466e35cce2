using System.Linq;
using DM_Tools.Game_Master_Tools;
using NPC_and_Merchant;
using Xunit;

namespace DM_Tools.Tests
{
    public class CampaignRuleTests
    {
        [Fact]
        public void ANoteReplacesTheSameNamedNoteOfItsChapter()
        {
            var chapter = new Chapter("Chapter 1");
            chapter.addNote(new Note("Tavern", "first"));
            chapter.addNote(new Note("Road", "other"));
            chapter.addNote(new Note("Tavern", "second"));
            Assert.Equal(new[] { "Road", "Tavern" }, chapter.getNotes().Select(n => n.Name));
            Assert.Equal("second", chapter.getNotes().Single(n => n.Name == "Tavern").getNote());
        }

        [Fact]
        public void MissingListsAndNamesOfAnOlderSaveAreFilledIn()
        {
            var campaign = new Campaign("Old", null, null, null, null, null, null, null, null);
            Assert.Empty(campaign.getChapters());
            campaign.addChapter(new Chapter("Chapter 1"));
            Assert.Single(campaign.getChapters());
            Assert.Empty(campaign.getEncounters());
            Assert.Equal("Random Era", campaign.getEra());
            Assert.Equal("New World", campaign.getWorldName());

            var note = new Note("Hoard", "gold");
            note.setLoot(null);
            note.addToLoot(new Node("Ale", "1 gp", 1));
            Assert.Equal("Ale: 1 gp 1lb", note.getLoot().Single().info);
        }
    }
}
