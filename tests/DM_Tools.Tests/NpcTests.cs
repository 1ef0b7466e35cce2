/*
 * Tests the NPC generator pages and a town's citizens through the app UI. OpenTown saves a
 * campaign holding one town and navigates to it. Citizen makes random NPCs with a fixed name, race
 * and class. Saved and SavedTown reread the campaign from disk after each change, and Clipboard
 * shows what the copy actions wrote.
 */
using System.IO;
using System.Linq;
using DM_Tools.Game_Master_Tools;
using NPC_Generator;
using Xunit;

namespace DM_Tools.Tests
{
    public class NpcTests : Phone
    {
        /// <summary>A saved campaign with the town Hommlet and its citizens; the app opens at the town.</summary>
        string OpenTown(params Person[] citizens)
        {
            var town = new Town();
            town.setTownName("Hommlet");
            foreach (var citizen in citizens)
                town.addCitizen(citizen);
            var campaign = new Campaign { name = "Greyhawk" };
            campaign.addTown(town);
            campaign.saveCampaign();
            Start();
            // Opens the first campaign, its Towns tab and then the first town, whose page is
            // returned.
            return Run("tap Campaigns\nrow 1\ntab Towns\nrow 1");
        }

        /// <summary>
        /// The campaign holds a single town, so index 0 is always Hommlet.
        /// </summary>
        Town SavedTown() => Saved().getTowns()[0];

        static Person Citizen(string name, string race = "Human", string cls = "Guard") =>
            new Generate_NPC().Random_Generate_NPC(race, cls, name);

        [Fact]
        public void FullRandomShowsAnNpcCopiesItAndReRunReplacesIt()
        {
            Start();
            var page = Run("tap Creation Tools\ntap NPC Generator\ntap Full Random");
            // The NPC's name is the second line of the page, right under the header.
            var name = page.Split('\n')[1].Trim();
            Assert.Contains("Strength: ", page);
            // The NPC is copied as soon as it is made, before Copy to Clipboard is tapped.
            Assert.StartsWith("*---", Clipboard);
            Assert.Contains(name, Clipboard);

            // The clipboard is cleared so the next check can only pass if the Copy button writes
            // again.
            Xamarin.Essentials.Clipboard.SetTextAsync("");
            Run("tap Copy to Clipboard");
            Assert.Contains(name, Clipboard);

            var stack = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count;
            for (var i = 0; i < 8; i++)
            {
                // shopkeepers and the others alike are copied as they are made
                page = Run("tap Re-Run");
                Assert.StartsWith("== NPC ==", page);
                Assert.Contains(page.Split('\n')[1].Trim(), Clipboard);
            }
            // Re-Run replaces the NPC on the same page instead of pushing a new one, so the stack
            // depth is unchanged.
            Assert.Equal(stack, Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count);
        }

        [Fact]
        public void AdvancedRandomKeepsTheChosenNameRaceAndClass()
        {
            Start();
            var page = Run("tap Creation Tools\ntap NPC Generator\ntap Advanced Random\ntype NPC Name... Zed\npick Race Gnome\npick Class Wizard\ntap Generate NPC");
            // Gender is random, so "Female" is rewritten to "Male" to let one check cover both.
            Assert.Contains("Zed\nMale Gnome (", page.Replace("Female", "Male"));
            Assert.Contains("Wizard)", page);
            Assert.Contains("Zed (Wizard)", Clipboard);
            Assert.Contains("Zed", Run("tap Re-Run\ntap Copy to Clipboard"));
            // Re-Run keeps the chosen name and race.
            Assert.Contains("(Gnome)", Clipboard);
        }

        [Fact]
        public void AdvancedRandomDrawsWhatIsLeftEmpty()
        {
            Start();
            var page = Run("tap Creation Tools\ntap NPC Generator\ntap Advanced Random\ntap Generate NPC");
            // With no choices made, gender, race and class are all drawn. The class must be one of
            // the nine.
            Assert.Matches(@"\n(Male|Female) [A-Za-z\- ]+ \([A-Za-z ]+ (Noble|Merchant|Blacksmith|Clergy|Wizard|Guard|Warrior|Criminal|Commoner)\)\n", page);
        }

        [Fact]
        public void AdvancedCreationShowsItsButtonOnceEveryFieldIsFilled()
        {
            Start();
            Run("tap Creation Tools\ntap NPC Generator\ntap Advanced Creation\ntype NPCName Yara\ntype Age 30\npick Gender Custom\npick Race Human\n" +
                "pick Class Guard\npick Alignment Neutral\ntype Strength 10\ntype Dexterity 11\ntype Constitution 12\ntype Intelligence 13\ntype Wisdom 14");
            // With Gender set to Custom, Create NPC stays hidden until CustomGender is filled.
            Assert.DoesNotContain("[Create NPC]", Run("type Charisma 15\ntype Personality Calm"));
            var page = Run("type CustomGender Nonbinary\ntap Create NPC");
            // The custom gender text takes the place of the gender in the summary line.
            Assert.Contains("Yara\nNonbinary Human (Neutral Guard)\nAge: 30", page);
            Assert.Contains("Strength: 10\nDexterity: 11\nConstitution: 12\nIntelligence: 13\nWisdom: 14\nCharisma: 15", page);
            // A random inventory is filled in even though none was entered.
            Assert.Matches(@"Inventory \n\S", page);
        }

        [Fact]
        public void EachGeneratorAddsItsNpcToTheTown()
        {
            OpenTown();
            // Each generator is reached through the town's AddDark.png button, and each adds its
            // NPC with Add to Town.
            Run("tap AddDark.png\ntap Full Random\ntap Re-Run\ntap Add to Town");
            Run("tap AddDark.png\ntap Advanced Random\ntype NPC Name... Zed\ntap Generate NPC\ntap Re-Run\ntap Add to Town");
            var town = Run("tap AddDark.png\ntap Advanced Creation\ntype NPCName Yara\ntype Age 30\npick Gender Female\npick Race Human\n" +
                "pick Class Guard\npick Alignment Neutral\ntype Strength 10\ntype Dexterity 11\ntype Constitution 12\ntype Intelligence 13\n" +
                "type Wisdom 14\ntype Charisma 15\ntype Personality Calm\ntap Create NPC\ntap Add to Town");
            // Citizens are listed in the order added, as Name(Race: Class).
            Assert.Contains("\n2. Zed(", town);
            Assert.Contains("\n3. Yara(Human: Guard)", town);
            Assert.Equal(3, SavedTown().getCitzens().Count);
            // The search is case-insensitive and renumbers the matches from 1.
            Assert.Contains("\n1. Yara(Human: Guard)", Run("type Search Town... yara"));
            // After three additions the navigation stack still has its starting depth of 4.
            Assert.Equal(4, Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count);
        }

        [Fact]
        public void ACitizensCoinsAndFavouriteAreSaved()
        {
            var ana = Citizen("Ana");
            // Ana's gold is set to 0 by subtracting her current amount, so the coin check starts
            // from a known value.
            ana.getWealthNode().changeGold(-int.Parse(ana.getWealthNode().getGold()));
            OpenTown(ana);
            // Answers in order: Add 7, then Remove 2, giving 7 − 2 = 5 gold.
            Run("row CitizensListView 1\ntap Gold\ntap Gold", "Add", "7", "Remove", "2");
            Assert.Equal("5", SavedTown().getCitzens()[0].getWealthNode().getGold());
            Assert.Contains("[FavoriteGold.png]", Run("tap Favorite.png"));
            // Marking a favourite appends " Favorite" to the saved name, and the icon turns to
            // FavoriteGold.png.
            Assert.EndsWith(" Favorite", SavedTown().getCitzens()[0].name);
            Xamarin.Essentials.Clipboard.SetTextAsync("");
            Run("tap Copy to Clipboard");
            Assert.Contains("Ana", Clipboard);
        }

        [Fact]
        public void EditPersonOpensTheFilledFormAndSavesTheChanges()
        {
            OpenTown(Citizen("Ana"));
            var form = Run("row CitizensListView 1\ntap Edit Person");
            // The edit form opens already holding the citizen's name, race and class.
            Assert.Contains("NPC Name...: \"Ana\"", form);
            Assert.Contains("Race: Human", form);
            Assert.Contains("Class: Guard", form);
            Assert.Contains("1. Bea(Elf: Guard)", Run("type NPCName Bea\npick Race Elf\ntap Save"));
            // The changed race is written to disk, not just shown.
            Assert.Equal("Elf", SavedTown().getCitzens()[0].getRace());
        }

        [Fact]
        public void RemoveFromTownLeavesTheOtherCitizensListed()
        {
            OpenTown(Citizen("Ana"), Citizen("Bea"));
            var town = Run("row CitizensListView 1\ntap Remove From Town");
            Assert.Contains("1. Bea(Human: Guard)", town);
            Assert.DoesNotContain("Ana", town);
            // The search "a" would also match Bea, yet Ana stays absent, so she is removed from
            // the data and not just hidden.
            Assert.DoesNotContain("Ana", Run("type Search Town... a"));
            Assert.Equal("Bea", SavedTown().getCitzens().Single().getFirstName());
        }
    }
}
