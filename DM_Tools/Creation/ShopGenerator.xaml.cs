/*
 * Gathers shop settings from pickers and a name field, then opens a ShopGenerated page built from
 * them. Picking class and economy both call CheckStatus, which shows the create control once both
 * are set. Race is optional and filled at random when none was picked. Opened from a campaign, it
 * also passes the campaign and list view on.
 */
using DM_Tools.Game_Master_Tools;
using NPC_Generator;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopGenerator : ContentPage
    {
        String ClassIN, RaceIN, NameIN, EconomyIN;
        Campaign campaign;
        bool fromCampaign;
        ListView shopListView;
        public ShopGenerator(Campaign campgaignIN, bool fromCampaignIN, ListView shopListViewIN)
        {
            InitializeComponent();
            // Stays hidden until both class and economy are picked.
            CreateNPCAdvanced.IsVisible = false;
            campaign = campgaignIN;
            shopListView = shopListViewIN;
            fromCampaign = fromCampaignIN;
        }

        private async void CreateNPCSelected(object sender, EventArgs e)
        {
            
            NameIN = NPCName.Text;
            // The random race is kept in RaceIN, so a later press reuses it.
            if (RaceIN == null)
            {
                Race Random = new Race();
                RaceIN = Random.RandomRace();

            }

            // Only the campaign overload receives the campaign and list view.
            if (!fromCampaign)
            {
                await Navigation.PushAsync(new ShopGenerated(RaceIN, ClassIN, NameIN, EconomyIN));
            }
            else
            {
                await Navigation.PushAsync(new ShopGenerated(RaceIN, ClassIN, NameIN, EconomyIN, campaign, shopListView));
            }
        }

        private void CheckStatus()
        {
            // Race and name never affect visibility here.
            if (ClassIN == null || EconomyIN == null)
            {
                CreateNPCAdvanced.IsVisible = false;
                return;
            }
            CreateNPCAdvanced.IsVisible = true;
        }

        private void EconomyChosen(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            EconomyIN = picker.SelectedItem.ToString();
            CheckStatus();
        }

        private void RaceChosen(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            // Race does not gate the create control, so CheckStatus is not called.
            RaceIN = picker.SelectedItem.ToString();
        }

        private void ClassChosen(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            ClassIN = picker.SelectedItem.ToString();
            CheckStatus();
        }
    }
}
