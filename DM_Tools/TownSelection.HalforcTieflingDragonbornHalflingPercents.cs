/*
 * Keeps a group of percentage pickers consistent as the user fills them in one at a time, so the
 * chosen shares cannot add up to more than the amount left in TotalPercent. Each of the four
 * handlers runs when its own picker fires: it locks that picker once it holds a value, and empties
 * every other picker that has no choice yet. It then subtracts the chosen value from the shared
 * TotalPercent field and refills each visible picker with whole-number strings from "0" up to one
 * below the new total. Every handler ends by calling CheckStatus, so the handlers depend on
 * TotalPercent already holding the starting amount before the first choice.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Xml.Serialization;

namespace DM_Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TownSelection : ContentPage
    {
        /// <summary>
        /// Handler for the half-orc picker; the other three handlers follow the same steps,
        /// differing only in which picker is locked and subtracted and which eleven pickers are
        /// rebuilt.
        /// </summary>
        void halforcPercentChosen(object sender, System.EventArgs e)
        {
            // A null SelectedItem means the event fired without a choice; the picker then stays
            // enabled and, further down, nothing is subtracted.
            if (HalfOrcPercent.SelectedItem != null)
            {
                // Disabling the picker stops the user from choosing again, which would subtract a
                // second value from TotalPercent without giving the first one back.
                HalfOrcPercent.IsEnabled = false;
            }
            // Counter used to build each option's text; it is reset to 0 before every refill loop
            // so each list starts at "0".
            int i = 0;
            // Only pickers with no choice yet are emptied, so a picker that already holds a value
            // keeps the list that value came from. The half-orc picker itself is not in this list.
            if (HighElfPercent.SelectedItem == null)
            {
                HighElfPercent.Items.Clear();
            }
            if (HumanPercent.SelectedItem == null)
            {
                HumanPercent.Items.Clear();
            }
            if (ElfPercent.SelectedItem == null)
            {
                ElfPercent.Items.Clear();
            }
            if (DwarfPercent.SelectedItem == null)
            {
                DwarfPercent.Items.Clear();
            }
            if (HillDwarfPercent.SelectedItem == null)
            {
                HillDwarfPercent.Items.Clear();
            }
            if (GnomePercent.SelectedItem == null)
            {
                GnomePercent.Items.Clear();
            }
            if (RockGnomePercent.SelectedItem == null)
            {
                RockGnomePercent.Items.Clear();
            }
            if (HalfElfPercent.SelectedItem == null)
            {
                HalfElfPercent.Items.Clear();
            }
            if (HalflingPercent.SelectedItem == null)
            {
                HalflingPercent.Items.Clear();
            }
            if (DragonBornPercent.SelectedItem == null)
            {
                DragonBornPercent.Items.Clear();
            }
            if (TieflingPercent.SelectedItem == null)
            {
                TieflingPercent.Items.Clear();
            }
            // Convert.ToInt32 parses the chosen string, such as "30", and turns a null
            // SelectedItem into 0, so an empty selection leaves the total unchanged. Example:
            // TotalPercent 100 with "30" chosen leaves 70.
            TotalPercent = TotalPercent - Convert.ToInt32(HalfOrcPercent.SelectedItem);
            // Only visible pickers are refilled; hidden ones stay empty. The loop adds
            // TotalPercent entries counting from 0, so with 70 remaining the options run "0" to
            // "69". If TotalPercent is 0 or negative, the loop body never runs and the picker is
            // left with no options.
            if (HighElfPercent.IsVisible)
            {
                // x counts the entries added and i supplies their text; the two advance together,
                // so each entry equals its position in the list.
                for (int x = 0; x < TotalPercent; x++)
                {
                    HighElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            // Without this reset, the next picker's list would start where the previous loop
            // stopped, for example at "70" instead of "0".
            i = 0;
            if (ElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    ElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (DwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    DwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HillDwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HillDwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (GnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    GnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (RockGnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    RockGnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalfElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalfElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalflingPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalflingPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HumanPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HumanPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (DragonBornPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    DragonBornPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (TieflingPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    TieflingPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            // CheckStatus runs only after TotalPercent and every list have been updated, so it
            // sees the state left by this choice.
            i = 0;
            CheckStatus();
        }

        /// <summary>
        /// Tiefling handler: it locks the tiefling picker, and it clears and rebuilds the other
        /// eleven pickers, including half-orc, against the reduced total.
        /// </summary>
        void tieflingPercentChosen(object sender, System.EventArgs e)
        {
            // The lock is applied only when a value is actually selected; a null event leaves the
            // picker usable.
            if (TieflingPercent.SelectedItem != null)
            {
                TieflingPercent.IsEnabled = false;
            }
            int i = 0;
            // The unselected pickers are emptied before the refill loops. Otherwise the loops
            // below would append a second run of numbers after the old options.
            if (HighElfPercent.SelectedItem == null)
            {
                HighElfPercent.Items.Clear();
            }
            if (HumanPercent.SelectedItem == null)
            {
                HumanPercent.Items.Clear();
            }
            if (ElfPercent.SelectedItem == null)
            {
                ElfPercent.Items.Clear();
            }
            if (DwarfPercent.SelectedItem == null)
            {
                DwarfPercent.Items.Clear();
            }
            if (HillDwarfPercent.SelectedItem == null)
            {
                HillDwarfPercent.Items.Clear();
            }
            if (GnomePercent.SelectedItem == null)
            {
                GnomePercent.Items.Clear();
            }
            if (RockGnomePercent.SelectedItem == null)
            {
                RockGnomePercent.Items.Clear();
            }
            if (HalfElfPercent.SelectedItem == null)
            {
                HalfElfPercent.Items.Clear();
            }
            // Half-orc takes the place here that tiefling held in the half-orc handler. Each
            // handler leaves its own picker out of both the clearing and the refilling.
            if (HalfOrcPercent.SelectedItem == null)
            {
                HalfOrcPercent.Items.Clear();
            }
            if (HalflingPercent.SelectedItem == null)
            {
                HalflingPercent.Items.Clear();
            }
            if (DragonBornPercent.SelectedItem == null)
            {
                DragonBornPercent.Items.Clear();
            }
            // TotalPercent is shared by all four handlers, so each choice reduces it further.
            // Example: starting at 100, half-orc "30" leaves 70, and tiefling "20" then leaves 50.
            TotalPercent = TotalPercent - Convert.ToInt32(TieflingPercent.SelectedItem);
            // From here on, each visible picker receives TotalPercent entries starting at "0".
            // With 50 remaining that is "0" through "49".
            if (HighElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HighElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (ElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    ElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (DwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    DwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HillDwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HillDwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (GnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    GnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (RockGnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    RockGnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalfElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalfElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalflingPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalflingPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            // Half-orc is rebuilt like any other picker, using the total that already has the
            // tiefling value removed.
            if (HalfOrcPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalfOrcPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (DragonBornPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    DragonBornPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HumanPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HumanPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            // Resetting i has no effect on the method's result; it only mirrors the reset that
            // comes before each loop.
            i = 0;
            // Hands off to CheckStatus once the new lists are in place, as in every handler of
            // this group.
            CheckStatus();
        }

        /// <summary>
        /// Dragonborn handler: same sequence of lock, clear, subtract, refill and CheckStatus. Here
        /// dragonborn is the picker being locked and subtracted.
        /// </summary>
        void dragonbornPercentChosen(object sender, System.EventArgs e)
        {
            // The picker is disabled only once a real value exists, so each chosen amount is
            // subtracted once at most through this path.
            if (DragonBornPercent.SelectedItem != null)
            {
                DragonBornPercent.IsEnabled = false;
            }
            int i = 0;
            // Clearing depends on SelectedItem rather than IsEnabled, so a picker counts as
            // decided as soon as it holds a value.
            if (HighElfPercent.SelectedItem == null)
            {
                HighElfPercent.Items.Clear();
            }
            if (HumanPercent.SelectedItem == null)
            {
                HumanPercent.Items.Clear();
            }
            if (ElfPercent.SelectedItem == null)
            {
                ElfPercent.Items.Clear();
            }
            if (DwarfPercent.SelectedItem == null)
            {
                DwarfPercent.Items.Clear();
            }
            if (HillDwarfPercent.SelectedItem == null)
            {
                HillDwarfPercent.Items.Clear();
            }
            if (GnomePercent.SelectedItem == null)
            {
                GnomePercent.Items.Clear();
            }
            if (RockGnomePercent.SelectedItem == null)
            {
                RockGnomePercent.Items.Clear();
            }
            if (HalfElfPercent.SelectedItem == null)
            {
                HalfElfPercent.Items.Clear();
            }
            if (HalfOrcPercent.SelectedItem == null)
            {
                HalfOrcPercent.Items.Clear();
            }
            if (HalflingPercent.SelectedItem == null)
            {
                HalflingPercent.Items.Clear();
            }
            if (TieflingPercent.SelectedItem == null)
            {
                TieflingPercent.Items.Clear();
            }
            // The parsed value comes from strings this code itself writes ("0", "1", ...), so the
            // parse receives numeric text or null.
            TotalPercent = TotalPercent - Convert.ToInt32(DragonBornPercent.SelectedItem);
            // The visibility checks mean that pickers hidden elsewhere on the page get no options
            // and so cannot be chosen.
            if (HighElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HighElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (ElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    ElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (DwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    DwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HillDwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HillDwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (GnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    GnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (RockGnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    RockGnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalfElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalfElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalflingPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalflingPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            // Half-orc and tiefling are both refilled here, because in this handler neither of
            // them is the picker being decided.
            if (HalfOrcPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalfOrcPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HumanPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HumanPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (TieflingPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    TieflingPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            // After this, i is not used again; the method's work ends with the call below.
            i = 0;
            // CheckStatus receives the total after the dragonborn value has been subtracted.
            CheckStatus();
        }

        /// <summary>
        /// Halfling handler: it locks halfling, subtracts its value and rebuilds the other eleven
        /// pickers. Its refill order puts human, half-orc, dragonborn and tiefling last, but the
        /// order does not change the result.
        /// </summary>
        void halflingPercentChosen(object sender, System.EventArgs e)
        {
            // As in the other handlers, the disable step depends only on this picker holding a
            // value.
            if (HalflingPercent.SelectedItem != null)
            {
                HalflingPercent.IsEnabled = false;
            }
            int i = 0;
            // Emptying happens before TotalPercent changes, and refilling after. Running the loops
            // first would fill the lists from the old, larger total.
            if (HighElfPercent.SelectedItem == null)
            {
                HighElfPercent.Items.Clear();
            }
            if (HumanPercent.SelectedItem == null)
            {
                HumanPercent.Items.Clear();
            }
            if (ElfPercent.SelectedItem == null)
            {
                ElfPercent.Items.Clear();
            }
            if (DwarfPercent.SelectedItem == null)
            {
                DwarfPercent.Items.Clear();
            }
            if (HillDwarfPercent.SelectedItem == null)
            {
                HillDwarfPercent.Items.Clear();
            }
            if (GnomePercent.SelectedItem == null)
            {
                GnomePercent.Items.Clear();
            }
            if (RockGnomePercent.SelectedItem == null)
            {
                RockGnomePercent.Items.Clear();
            }
            if (HalfElfPercent.SelectedItem == null)
            {
                HalfElfPercent.Items.Clear();
            }
            if (HalfOrcPercent.SelectedItem == null)
            {
                HalfOrcPercent.Items.Clear();
            }
            if (DragonBornPercent.SelectedItem == null)
            {
                DragonBornPercent.Items.Clear();
            }
            if (TieflingPercent.SelectedItem == null)
            {
                TieflingPercent.Items.Clear();
            }
            // Subtracting here makes the halfling share unavailable to every picker rebuilt below.
            // Example: with 50 left, a halfling choice of "10" leaves 40, and the lists then run
            // "0" to "39".
            TotalPercent = TotalPercent - Convert.ToInt32(HalflingPercent.SelectedItem);
            // Each visible picker ends up with exactly TotalPercent entries, so an empty list
            // means the remaining total has reached 0 or below.
            if (HighElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HighElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (ElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    ElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (DwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    DwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HillDwarfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HillDwarfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (GnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    GnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (RockGnomePercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    RockGnomePercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalfElfPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalfElfPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            // The human picker is rebuilt here from the same reduced total as the pickers before
            // it.
            if (HumanPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HumanPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (HalfOrcPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    HalfOrcPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (DragonBornPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    DragonBornPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            i = 0;
            if (TieflingPercent.IsVisible)
            {
                for (int x = 0; x < TotalPercent; x++)
                {
                    TieflingPercent.Items.Add(Convert.ToString(i));
                    i++;
                }
            }
            // The counter is reset once more before the method ends, as in the other three
            // handlers.
            i = 0;
            // CheckStatus is the last step of every handler, so it runs once per picker event.
            CheckStatus();
        }
    }
}
