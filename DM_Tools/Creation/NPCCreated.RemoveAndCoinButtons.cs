/*
 * Handles the buttons on the page for a single NPC: one removes the citizen from its town, and
 * five change one coin type each. All of them act on the page's shared objects: the town, the
 * campaign, the NPC, the selected person and the town list view. Each coin handler runs in the
 * same order. It asks whether to add or remove, reads an amount, changes the NPC's wealth,
 * refreshes that coin's text and saves the campaign. Any exception along the way is caught and
 * shown as an alert instead of crashing the page.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DM_Tools.Game_Master_Tools;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using NPC_Generator;

namespace DM_Tools.Creation
{
    public partial class NPCCreated : ContentPage
    {
        /// <summary>
        /// Removes the citizen, saves, rebinds the list and then closes the page. If a step throws,
        /// the steps before it stay done and only the error alert is shown.
        /// </summary>
        async private void RemovePerson_Clicked(Object sender, EventArgs e)
        {
            try
            {
                newTown.removeCitizen(person);
                newCamp.saveCampaign();
                townListView.BeginRefresh();
                // Clearing ItemsSource before assigning the citizens again makes the ListView
                // rebind, so the removed person no longer appears.
                townListView.ItemsSource = null;
                townListView.ItemsSource = newTown.getCitzens();
                townListView.EndRefresh();
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, we could not remove this citizen", "Okay");
            }
        }
        async private void Copper_Clicked(Object sender, EventArgs e)
        {
            try
            {
                // DisplayAlert returns true only for the Add button, so any other result takes the
                // remove branch.
                Boolean result = await DisplayAlert("Change?", "Would you like to add or remove copper?", "Add", "Remove");
                if (result == true)
                {
                    // Cancel makes DisplayPromptAsync return null, which Convert.ToInt32 turns
                    // into 0, so the coins stay unchanged but the campaign is still saved. An
                    // empty or non-numeric entry throws FormatException and goes to the catch
                    // before anything changes.
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changeCopper(x);
                }
                else
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    // Removal passes the negated amount, so entering 5 applies -5. A negative
                    // entry such as -5 would add 5 instead.
                    newNPC.getWealthNode().changeCopper(-x);
                }
                // Setting Text to null first forces a change, so the text is redrawn even when the
                // new value matches the old one.
                Copper.Text = null;
                Copper.Text = newNPC.getWealthNode().getCopper();
                // Saving comes after the change, so if saving throws, the amount is already
                // changed in memory even though the alert says nothing was saved.
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing was saved; please try again or make sure this is in a campaign", "Okay");
            }
        }
        /// <summary>
        /// Same flow as copper, but it acts on the NPC's silver amount and the Silver text.
        /// </summary>
        async private void Silver_Clicked(Object sender, EventArgs e)
        {
            try
            {
                Boolean result = await DisplayAlert("Change?", "Would you like to add or remove silver?", "Add", "Remove");
                if (result == true)
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changeSilver(x);
                }
                else
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changeSilver(-x);
                }
                Silver.Text = null;
                Silver.Text = newNPC.getWealthNode().getSilver();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing was saved; please try again or make sure this is in a campaign", "Okay");
            }
        }
        /// <summary>
        /// Same flow as copper, but it acts on the electrum amount and the Electrum text.
        /// </summary>
        async private void Electrum_Clicked(Object sender, EventArgs e)
        {
            try
            {
                Boolean result = await DisplayAlert("Change?", "Would you like to add or remove electrum?", "Add", "Remove");
                if (result == true)
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changeElectrum(x);
                }
                else
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changeElectrum(-x);
                }
                Electrum.Text = null;
                Electrum.Text = newNPC.getWealthNode().getElectrum();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing was saved; please try again or make sure this is in a campaign", "Okay");
            }
        }
        /// <summary>
        /// Same flow as copper, but it acts on the gold amount and the Gold text.
        /// </summary>
        async private void Gold_Clicked(Object sender, EventArgs e)
        {
            try
            {
                Boolean result = await DisplayAlert("Change?", "Would you like to add or remove gold?", "Add", "Remove");
                if (result == true)
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changeGold(x);
                }
                else
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changeGold(-x);
                }
                Gold.Text = null;
                Gold.Text = newNPC.getWealthNode().getGold();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing was saved; please try again or make sure this is in a campaign", "Okay");
            }
        }
        /// <summary>
        /// Same flow as copper, but it acts on the platinum amount and the Platinum text.
        /// </summary>
        async private void Platinum_Clicked(Object sender, EventArgs e)
        {
            try
            {
                Boolean result = await DisplayAlert("Change?", "Would you like to add or remove platinum?", "Add", "Remove");
                if (result == true)
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to add?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changePlatinum(x);
                }
                else
                {
                    int x = Convert.ToInt32(await DisplayPromptAsync("Amount", "How much would you like to remove?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    newNPC.getWealthNode().changePlatinum(-x);
                }
                Platinum.Text = null;
                Platinum.Text = newNPC.getWealthNode().getPlatinum();
                newCamp.saveCampaign();
            }
            catch
            {
                await DisplayAlert("Error", "Nothing was saved; please try again or make sure this is in a campaign", "Okay");
            }
        }
    }
}
