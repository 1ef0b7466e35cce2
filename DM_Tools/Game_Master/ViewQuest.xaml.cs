/*
 * Shows one quest's name, type and XP, and lets the user toggle its completion or delete it. The
 * quest and campaign are shared with the calling page, along with that page's quest ListView. Each
 * handler changes the shared objects, rebinds that list so it shows the changes, and saves the
 * campaign.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Xml.Serialization;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using DM_Tools.Game_Master_Tools;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewQuest : ContentPage
    {
        Quest quest;
        Campaign campaign;
        ListView questListView = null;

        public ViewQuest(ref Quest questIN, ref Campaign campaignIN, ListView questListViewIN)
        {
            InitializeComponent();
            quest = questIN;
            campaign = campaignIN;
            questListView = questListViewIN;

           

            QuestName.Text = questIN.getName();
            Type.Text = questIN.getType();
            Experience.Text = questIN.getXP().ToString();

            // The button text names the action a tap will take, so a completed quest shows "Not
            // Complete". The status string is rebuilt from the name so the list row matches the
            // current state.
            if(quest.getStatus() == true)
            {
                questStatus.Text = "Not Complete";
                quest.status = quest.name + ": Complete";
            }
            else
            {
                questStatus.Text = "Complete Quest";
                quest.status = quest.name + ": Incomplete";
            }

        }


        private async void questStatusUpdate(object sender, EventArgs e)
        {
           
            if (quest.getStatus() == true)
            {

                // Clearing ItemsSource before reassigning it makes the list rebind, so rows show
                // the updated status text.
                questListView.BeginRefresh();
                questListView.ItemsSource = null;
              
                quest.notCompleted();

                questStatus.Text = "Complete Quest";
                quest.status = quest.name + ": Incomplete";


                questListView.ItemsSource = campaign.getQuests();
                questListView.EndRefresh();
            }

            else
            {

                questListView.BeginRefresh();
                questListView.ItemsSource = null;

                quest.complete();

                string action = await this.DisplayActionSheet("Would you like to deal out XP to Players?", "Cancel", null, "Yes", "No");

                questStatus.Text = "Not Complete";
                quest.status = quest.name + ": Complete";

                questListView.ItemsSource = campaign.getQuests();
                questListView.EndRefresh();
            }

            // Runs after either branch, so every toggle is saved.
            campaign.saveCampaign();
        }

        private async void noteAdded(object sender, EventArgs e)
        {
            campaign.saveCampaign();
        }


        private async void questRemoved(object sender, EventArgs e)
        {

            // The quest is removed before the list is rebound, so its row disappears from the
            // caller's page.
            campaign.removeQuest(quest);
                
            questListView.BeginRefresh();
            questListView.ItemsSource = null;
            questListView.ItemsSource = campaign.getQuests();
            questListView.EndRefresh();

            // Saving happens before returning to the previous page.
            campaign.saveCampaign();
            await Navigation.PopAsync();
        }

    }
}
