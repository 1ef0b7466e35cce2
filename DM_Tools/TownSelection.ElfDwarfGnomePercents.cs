/*
 * Shares out a TotalPercent budget among per-race percentage pickers as the user fills them in one
 * at a time. Each handler runs for one source picker. It locks that picker and empties every other
 * picker that has no choice yet. It then subtracts the chosen number from TotalPercent and appends
 * the options "0" up to TotalPercent minus one to every visible picker other than the source.
 * TotalPercent is page state shared with the rest of TownSelection, so each handler's arithmetic
 * builds on all earlier choices, and every handler calls CheckStatus last, once the budget and
 * option lists are updated.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools
{
    public partial class TownSelection : ContentPage
    {
        /// <summary>
        /// Handler for the high elf picker. Reading SelectedItem back as an int works because every
        /// option added in this file is a decimal string made by Convert.ToString. Example: with
        /// TotalPercent at 100, choosing "30" leaves 70, and each cleared visible picker is
        /// refilled with "0" through "69".
        /// </summary>
        void highelfPercentChosen(object sender, EventArgs e)
        {
             // Disabling the picker once it holds a value stops it from being chosen again, which
             // would subtract a second share from TotalPercent. If SelectedItem is null, the
             // picker stays enabled and can still be picked later.
             if (HighElfPercent.SelectedItem != null)
                 HighElfPercent.IsEnabled = false;
             // race is the option counter. It moves in step with the loop index and is reset to 0
             // after each picker's fill so every list starts at "0".
             int race = 0;
             // Only pickers still without a choice are emptied, because clearing Items on a picker
             // that holds a value would drop that selection. The high elf picker itself is absent
             // from this list, so its own items are left alone.
             if(HumanPercent.SelectedItem == null)
                  HumanPercent.Items.Clear();
             if(ElfPercent.SelectedItem == null)
                  ElfPercent.Items.Clear();
             if(DwarfPercent.SelectedItem == null)
                  DwarfPercent.Items.Clear();
             if(HillDwarfPercent.SelectedItem == null)
                  HillDwarfPercent.Items.Clear();
             if(GnomePercent.SelectedItem == null)
                  GnomePercent.Items.Clear();
             if(RockGnomePercent.SelectedItem == null)
                  RockGnomePercent.Items.Clear();
             if(HalfElfPercent.SelectedItem == null)
                  HalfElfPercent.Items.Clear();
             if(HalfOrcPercent.SelectedItem == null)
                  HalfOrcPercent.Items.Clear();
             if(HalflingPercent.SelectedItem == null)
                  HalflingPercent.Items.Clear();
             if(DragonBornPercent.SelectedItem == null)
                  DragonBornPercent.Items.Clear();
             if(TieflingPercent.SelectedItem == null)
                  TieflingPercent.Items.Clear();

            // Convert.ToInt32 on a null object returns 0, so a null selection leaves TotalPercent
            // unchanged. Otherwise the chosen string, such as "25", is parsed and taken off the
            // shared budget that the next handler starts from.
            TotalPercent -= Convert.ToInt32(HighElfPercent.SelectedItem);
                 
            // Pickers that are not visible are skipped, so races hidden on the page get no new
            // options and stay as cleared above.
            if (HumanPercent.IsVisible)
            {
                // Adds TotalPercent entries, "0" through TotalPercent minus one. If TotalPercent
                // is zero or negative, the loop body never runs and the picker gets no options.
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HumanPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
            }
             // Without this reset the next list would continue from TotalPercent. For example,
             // with a budget of 70, the elf picker would get "70" through "139" instead of "0"
             // through "69".
             race = 0;
             
             if(ElfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     ElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HillDwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HillDwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (GnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     GnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (RockGnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     RockGnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfElfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The halfling fill comes before half-orc here, unlike the clear block above. Each
             // fill touches only its own picker, so the order does not change the result.
             if (HalflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfOrcPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfOrcPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DragonBornPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DragonBornPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // This is the last fill in this handler. After it, every visible picker except high
             // elf has options bounded by the reduced budget.
             if (TieflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     TieflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             // Called last, once TotalPercent and all option lists reflect this choice.
             CheckStatus();
        }
         /// <summary>
         /// Handler for the elf picker, following the same lock, clear, subtract and refill
         /// sequence with elf as the source and high elf among the targets. Example: after high elf
         /// took 30 of 100, choosing "20" here drops TotalPercent to 50, and each cleared visible
         /// picker then offers "0" through "49".
         /// </summary>
         void elfPercentChosen(object sender, EventArgs e) 
         {
             // Locks the elf picker once chosen, so its share is taken from the budget only on
             // this first selection.
             if (ElfPercent.SelectedItem != null)
                 ElfPercent.IsEnabled = false;
             int race = 0;
             // High elf is cleared here if it has no value yet, while elf is left out because it
             // is the source. A high elf picker that already holds a choice keeps it.
             if(HighElfPercent.SelectedItem == null)
                  HighElfPercent.Items.Clear();
             if(HumanPercent.SelectedItem == null)
                  HumanPercent.Items.Clear();
             if(DwarfPercent.SelectedItem == null)
                  DwarfPercent.Items.Clear();
             if(HillDwarfPercent.SelectedItem == null)
                  HillDwarfPercent.Items.Clear();
             if(GnomePercent.SelectedItem == null)
                  GnomePercent.Items.Clear();
             if(RockGnomePercent.SelectedItem == null)
                  RockGnomePercent.Items.Clear();
             if(HalfElfPercent.SelectedItem == null)
                  HalfElfPercent.Items.Clear();
             if(HalfOrcPercent.SelectedItem == null)
                  HalfOrcPercent.Items.Clear();
             if(HalflingPercent.SelectedItem == null)
                  HalflingPercent.Items.Clear();
             if(DragonBornPercent.SelectedItem == null)
                  DragonBornPercent.Items.Clear();
             if(TieflingPercent.SelectedItem == null)
                  TieflingPercent.Items.Clear();
                  
            // Subtracts before any refill. If the order were reversed, the new lists would still
            // offer values up to the old, larger budget.
            TotalPercent -= Convert.ToInt32(ElfPercent.SelectedItem); 
            // The high elf picker is refilled with the same range as every other target, but only
            // when visible.
            if (HighElfPercent.IsVisible)
            {
                // Example: with TotalPercent now 50, this adds 50 strings, "0" through "49", to
                // the high elf picker.
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HighElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
            }
             // Resets the counter so the human list below also starts at "0".
             race = 0;
             
             // The human picker's options are rebuilt from the reduced budget if the picker is
             // shown.
             if(HumanPercent.IsVisible)
             {
                 for (int i = 0; i < TotalPercent; i++)
                 {
                     HumanPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DwarfPercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     DwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HillDwarfPercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     HillDwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (GnomePercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     GnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (RockGnomePercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     RockGnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfElfPercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalflingPercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     HalflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfOrcPercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfOrcPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DragonBornPercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     DragonBornPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The tiefling picker is the last target refilled before the status check.
             if (TieflingPercent.IsVisible)
             {
                 for(int i = 0; i < TotalPercent; i++)
                 {
                     TieflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             // Runs after the elf choice has been applied to TotalPercent and to every visible
             // picker's options.
             CheckStatus();
        }
        
        /// <summary>
        /// Handler for the hill dwarf picker. Its steps match the other handlers, with hill dwarf
        /// as the source and the human picker filled after dwarf rather than first. Only the
        /// membership of the target set matters, not the order, since each fill writes to a single
        /// picker.
        /// </summary>
        void hilldwarfPercentChosen(object sender, EventArgs e) 
        {
             // Disabling the source after a real selection keeps the subtraction below from
             // repeating for this race.
             if (HillDwarfPercent.SelectedItem != null)
                 HillDwarfPercent.IsEnabled = false;
             int race = 0;
             // Clears the targets that are still empty so that the fills below produce exactly one
             // range each. High elf now joins this list, and hill dwarf is left out.
             if(HighElfPercent.SelectedItem == null)
                  HighElfPercent.Items.Clear();
             if(HumanPercent.SelectedItem == null)
                  HumanPercent.Items.Clear();
             if(ElfPercent.SelectedItem == null)
                  ElfPercent.Items.Clear();
             if(DwarfPercent.SelectedItem == null)
                  DwarfPercent.Items.Clear();
             if(GnomePercent.SelectedItem == null)
                  GnomePercent.Items.Clear();
             if(RockGnomePercent.SelectedItem == null)
                  RockGnomePercent.Items.Clear();
             if(HalfElfPercent.SelectedItem == null)
                  HalfElfPercent.Items.Clear();
             if(HalfOrcPercent.SelectedItem == null)
                  HalfOrcPercent.Items.Clear();
             if(HalflingPercent.SelectedItem == null)
                  HalflingPercent.Items.Clear();
             if(DragonBornPercent.SelectedItem == null)
                  DragonBornPercent.Items.Clear();
             if(TieflingPercent.SelectedItem == null)
                  TieflingPercent.Items.Clear();

            // Takes the hill dwarf share from the budget. Example: if TotalPercent was 50 and "10"
            // is chosen, it becomes 40, so targets offer "0" through "39".
            TotalPercent -= Convert.ToInt32(HillDwarfPercent.SelectedItem);
                 
            // Each target is gated on IsVisible alone. Whether it already holds a choice was
            // handled only by the clear step above.
            if (HighElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HighElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
            }
             race = 0;
             
             if(ElfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     ElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The human picker is refilled here, after dwarf, with the same range as the other
             // targets.
             if (HumanPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HumanPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (GnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     GnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (RockGnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     RockGnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfElfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfOrcPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfOrcPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DragonBornPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DragonBornPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (TieflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     TieflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             // The counter reset after the final fill leaves race at 0. Nothing later in the
             // method reads it.
             race = 0;
             // The status check follows the full refill.
             CheckStatus();
        }
        
        /// <summary>
        /// Handler for the dwarf picker, repeating the shared sequence with dwarf as the source and
        /// hill dwarf as a target. Because TotalPercent only ever decreases in these handlers, each
        /// later choice sees a smaller range.
        /// </summary>
        void dwarfPercentChosen(object sender, EventArgs e) 
        {
             // A dwarf picker with a value is locked so its percentage is committed once.
             if (DwarfPercent.SelectedItem != null)
                 DwarfPercent.IsEnabled = false;
             int race = 0;
             // Clears each other empty picker, including hill dwarf, before the reduced ranges are
             // written.
             if(HighElfPercent.SelectedItem == null)
                  HighElfPercent.Items.Clear();
             if(HumanPercent.SelectedItem == null)
                  HumanPercent.Items.Clear();
             if(ElfPercent.SelectedItem == null)
                  ElfPercent.Items.Clear();
             if(HillDwarfPercent.SelectedItem == null)
                  HillDwarfPercent.Items.Clear();
             if(GnomePercent.SelectedItem == null)
                  GnomePercent.Items.Clear();
             if(RockGnomePercent.SelectedItem == null)
                  RockGnomePercent.Items.Clear();
             if(HalfElfPercent.SelectedItem == null)
                  HalfElfPercent.Items.Clear();
             if(HalfOrcPercent.SelectedItem == null)
                  HalfOrcPercent.Items.Clear();
             if(HalflingPercent.SelectedItem == null)
                  HalflingPercent.Items.Clear();
             if(DragonBornPercent.SelectedItem == null)
                  DragonBornPercent.Items.Clear();
             if(TieflingPercent.SelectedItem == null)
                  TieflingPercent.Items.Clear();

            // Example: with 40 left, choosing "15" leaves 25, and each refilled list runs from "0"
            // to "24".
            TotalPercent -= Convert.ToInt32(DwarfPercent.SelectedItem);
                 
             // High elf is refilled first, as in the other non-high-elf handlers.
             if (HighElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HighElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
            }
             race = 0;
             
            if (ElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     ElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The human list is rebuilt here with the same bound as the rest.
             if (HumanPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HumanPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The hill dwarf picker is a target in this handler, and the dwarf picker is not.
             if (HillDwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HillDwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (GnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     GnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (RockGnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     RockGnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfElfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfOrcPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfOrcPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DragonBornPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DragonBornPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The tiefling fill closes the refill. A budget of 0 here would leave every cleared
             // list empty.
             if (TieflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     TieflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             // Called once the dwarf share is applied.
             CheckStatus();
        }
        
        /// <summary>
        /// Handler for the rock gnome picker. It follows the same sequence, with rock gnome as the
        /// source and gnome, along with all other races, as targets. The human fill sits between
        /// gnome and half-elf in this handler.
        /// </summary>
        void rockgnomePercentChosen(object sender, EventArgs e) 
        {
             // Disabling only when SelectedItem is set means a null selection leaves the picker
             // enabled.
             if (RockGnomePercent.SelectedItem != null)
                 RockGnomePercent.IsEnabled = false;
             int race = 0;
             // Rock gnome is the only picker missing from this clear list, so every other empty
             // picker is reset before the refill.
             if(HighElfPercent.SelectedItem == null)
                  HighElfPercent.Items.Clear();
             if(HumanPercent.SelectedItem == null)
                  HumanPercent.Items.Clear();
             if(ElfPercent.SelectedItem == null)
                  ElfPercent.Items.Clear();
             if(DwarfPercent.SelectedItem == null)
                  DwarfPercent.Items.Clear();
             if(HillDwarfPercent.SelectedItem == null)
                  HillDwarfPercent.Items.Clear();
             if(GnomePercent.SelectedItem == null)
                  GnomePercent.Items.Clear();
             if(HalfElfPercent.SelectedItem == null)
                  HalfElfPercent.Items.Clear();
             if(HalfOrcPercent.SelectedItem == null)
                  HalfOrcPercent.Items.Clear();
             if(HalflingPercent.SelectedItem == null)
                  HalflingPercent.Items.Clear();
             if(DragonBornPercent.SelectedItem == null)
                  DragonBornPercent.Items.Clear();
             if(TieflingPercent.SelectedItem == null)
                  TieflingPercent.Items.Clear();

            // Example: with 25 left and "5" chosen, TotalPercent becomes 20, giving targets "0"
            // through "19".
            TotalPercent -= Convert.ToInt32(RockGnomePercent.SelectedItem);
                 
             // High elf is refilled first, from the updated TotalPercent.
             if (HighElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HighElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
            }
             race = 0;
             
            if (ElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     ElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HillDwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HillDwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The gnome picker is refilled here as a target of the rock gnome choice.
             if (GnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     GnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The human picker is refilled at this point in the sequence, with the same range.
             if (HumanPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HumanPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfElfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfOrcPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfOrcPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DragonBornPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DragonBornPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (TieflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     TieflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             // Resets the counter after the last fill. It is not read again before the method
             // ends.
             race = 0;
             // Runs after the rock gnome share is taken and all visible targets are refilled.
             CheckStatus();
        }
        
        /// <summary>
        /// Handler for the gnome picker, with gnome as the source and rock gnome among the targets.
        /// Everything else matches the other handlers, including the use of the already-reduced
        /// TotalPercent as the starting budget.
        /// </summary>
        void gnomePercentChosen(object sender, EventArgs e) 
        {
             // Locks the gnome picker after a real choice.
             if (GnomePercent.SelectedItem != null)
                 GnomePercent.IsEnabled = false;
             int race = 0;
             // Every picker except gnome is a candidate for clearing, but only those with no
             // selected value are emptied.
             if(HighElfPercent.SelectedItem == null)
                  HighElfPercent.Items.Clear();
             if(HumanPercent.SelectedItem == null)
                  HumanPercent.Items.Clear();
             if(ElfPercent.SelectedItem == null)
                  ElfPercent.Items.Clear();
             if(DwarfPercent.SelectedItem == null)
                  DwarfPercent.Items.Clear();
             if(HillDwarfPercent.SelectedItem == null)
                  HillDwarfPercent.Items.Clear();
             if(RockGnomePercent.SelectedItem == null)
                  RockGnomePercent.Items.Clear();
             if(HalfElfPercent.SelectedItem == null)
                  HalfElfPercent.Items.Clear();
             if(HalfOrcPercent.SelectedItem == null)
                  HalfOrcPercent.Items.Clear();
             if(HalflingPercent.SelectedItem == null)
                  HalflingPercent.Items.Clear();
             if(DragonBornPercent.SelectedItem == null)
                  DragonBornPercent.Items.Clear();
             if(TieflingPercent.SelectedItem == null)
                  TieflingPercent.Items.Clear();

            // Example: with 20 left and "8" chosen, TotalPercent drops to 12, and targets offer
            // "0" through "11".
            TotalPercent -= Convert.ToInt32(GnomePercent.SelectedItem);
                 
             // High elf is the first target rebuilt from the reduced budget.
             if (HighElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HighElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
            }
             race = 0;
             
            if (ElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     ElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HillDwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HillDwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The human list is refilled after hill dwarf in this handler.
             if (HumanPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HumanPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // Rock gnome is refilled here because gnome, not rock gnome, is the source.
             if (RockGnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     RockGnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;

             if (HalfElfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfOrcPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfOrcPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DragonBornPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DragonBornPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (TieflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     TieflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             // The status check follows the gnome update.
             CheckStatus();
        }
        
        /// <summary>
        /// Handler for the half-elf picker. It is the last of the seven handlers in this file and
        /// uses the same sequence, with half-elf as the source and high elf, elf and human all
        /// among the targets.
        /// </summary>
        void halfelfPercentChosen(object sender, EventArgs e) 
        {
             // Disables the half-elf picker once it has a value, so it cannot be chosen and
             // subtracted again.
             if (HalfElfPercent.SelectedItem != null)
                 HalfElfPercent.IsEnabled = false;
             int race = 0;
             // Half-elf is absent from this clear list, and every other picker without a choice is
             // emptied.
             if(HighElfPercent.SelectedItem == null)
                  HighElfPercent.Items.Clear();
             if(HumanPercent.SelectedItem == null)
                  HumanPercent.Items.Clear();
             if(ElfPercent.SelectedItem == null)
                  ElfPercent.Items.Clear();
             if(DwarfPercent.SelectedItem == null)
                  DwarfPercent.Items.Clear();
             if(HillDwarfPercent.SelectedItem == null)
                  HillDwarfPercent.Items.Clear();
             if(GnomePercent.SelectedItem == null)
                  GnomePercent.Items.Clear();
             if(RockGnomePercent.SelectedItem == null)
                  RockGnomePercent.Items.Clear();
             if(HalfOrcPercent.SelectedItem == null)
                  HalfOrcPercent.Items.Clear();
             if(HalflingPercent.SelectedItem == null)
                  HalflingPercent.Items.Clear();
             if(DragonBornPercent.SelectedItem == null)
                  DragonBornPercent.Items.Clear();
             if(TieflingPercent.SelectedItem == null)
                  TieflingPercent.Items.Clear();

            // Example: with 12 left and "4" chosen, TotalPercent becomes 8, and each target list
            // runs from "0" to "7".
            TotalPercent -= Convert.ToInt32(HalfElfPercent.SelectedItem);
                 
             // High elf is refilled first, like in the other handlers whose source is not high
             // elf.
             if (HighElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HighElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
            }
             race = 0;
             
            if (ElfPercent.IsVisible)
            {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     ElfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HillDwarfPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HillDwarfPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (GnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     GnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (RockGnomePercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     RockGnomePercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // The human picker is filled after rock gnome here, with the same bound as every
             // other target.
             if (HumanPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HumanPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;

             // Halfling is filled before half-orc, as in the other handlers. Each loop writes only
             // its own picker.
             if (HalflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (HalfOrcPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     HalfOrcPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             if (DragonBornPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     DragonBornPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             
             // This is the final fill. After it, every visible picker other than half-elf offers
             // values up to the new TotalPercent minus one.
             if (TieflingPercent.IsVisible)
             {
                for(int i = 0; i < TotalPercent; i++)
                 {
                     TieflingPercent.Items.Add(Convert.ToString(race));
                     race += 1;
                 }
             }
             race = 0;
             // Called last, once the half-elf share is applied and the visible targets are
             // rebuilt.
             CheckStatus();
        }
    }
}
