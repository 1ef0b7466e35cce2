/*
 * Checks a chapter's note rules through the domain objects alone, with no UI. Adding a note whose
 * name is already used in the chapter replaces the old note instead of adding a second one.
 */
using System.Linq;
using DM_Tools.Game_Master_Tools;
using Xunit;

namespace DM_Tools.Tests
{
    public class CampaignRuleTests
    {
        [Fact]
        public void ANoteReplacesTheSameNamedNoteOfItsChapter()
        {
            // Adding Tavern, Road, then Tavern again leaves two notes. The replacement Tavern ends
            // up after Road, so a same-named note moves to the end of the list.
            var chapter = new Chapter("Chapter 1");
            chapter.addNote(new Note("Tavern", "first"));
            chapter.addNote(new Note("Road", "other"));
            chapter.addNote(new Note("Tavern", "second"));
            Assert.Equal(new[] { "Road", "Tavern" }, chapter.getNotes().Select(n => n.Name));
            // The text check proves the later note's content won, not just that the name survived.
            Assert.Equal("second", chapter.getNotes().Single(n => n.Name == "Tavern").getNote());
        }
    }
}
