/*
 * Walks the text screen through the main menu and each Creation Tools page, checking the heading
 * or buttons each step shows, and checks that Info hands the licence document to the browser.
 */
using Xunit;

namespace DM_Tools.Tests
{
    public class StartTests : Phone
    {
        [Fact]
        public void TheMainMenuOpensEachPartAndBackReturns()
        {
            Start();
            // Show can contain carriage returns, so they are removed before the three main-menu
            // buttons are matched as separate lines.
            Assert.Contains("[Campaigns]\n[Creation Tools]\n[Info]", Screen.Show().Replace("\r", ""));
            Assert.StartsWith("== Campaigns ==", Run("tap Campaigns"));
            Assert.Contains("[Creation Tools]", Run("back"));
            Assert.Contains("[NPC Generator]", Run("tap Creation Tools"));
            Assert.Contains("[Full Random]", Run("tap NPC Generator"));
            // Each back returns to the Creation Tools menu, so the next generator can be tapped
            // from there.
            Assert.StartsWith("== Town Generator ==", Run("back\ntap Town Generator"));
            Assert.StartsWith("== Shop Creator ==", Run("back\ntap Shop Generator"));
            Assert.Contains("[Custom Monster Creator]", Run("back\ntap Encounter Generator"));
            Assert.StartsWith("== Encounter Creator ==", Run("tap Encounter Creator"));
        }

        [Fact]
        public void InfoOpensTheLicenceInTheBrowser()
        {
            Start();
            Run("tap Info\ntap Open Game License");
            Assert.Contains("(Opened in the browser: https://media.wizards.com/2016/downloads/DND/SRD-OGL_V5.1.pdf)", Output.ToString());
        }
    }
}
