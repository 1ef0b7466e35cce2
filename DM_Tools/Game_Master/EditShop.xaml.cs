/*
 * Edits a shop that belongs to a campaign. The constructor copies the shop's values into the
 * page's controls and shows the lodging, stable and food controls only when the owner's class is
 * "Merchant". The save handler writes the entries back into the same shop object, saves the
 * campaign, and then leaves this page and the page below it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using NPC_Generator;
using DM_Tools;
using DM_Tools.Towngenerator;

namespace DM_Tools.Game_Master {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditShop : ContentPage {
        DM_Tools.Game_Master_Tools.Campaign newCamp;
        /// <summary>
        /// The shop passed in is edited directly, so changes reach the campaign when it is saved.
        /// </summary>
        DM_Tools.Towngenerator.Shop newShop;
        public EditShop(Shop ShopIN, DM_Tools.Game_Master_Tools.Campaign campIN) {
            InitializeComponent();
            newShop = ShopIN;
            newCamp = campIN;
            Person thePerson = ShopIN.owner;
            shopName.Text = ShopIN.name;
            OwnerName.Text = ShopIN.owner.name;
            // For other owners these controls stay hidden, yet saving still copies their Text into
            // the shop.
            if (thePerson.getClass() == "Merchant") {
                stable.IsVisible = true;
                lodgeCost.IsVisible = true;
                lodgeRoomsMax.IsVisible = true;
                lodgeRoomAvailable.IsVisible = true;
                foodView.ItemsSource = ShopIN.foodItems;
                foodView.IsVisible = true;
                Food.IsVisible = true;
                stableCost.Text = ShopIN.stableCost;
                stableCost.IsVisible = true;
                lodgingCost.Text = ShopIN.lodgingCost;
                lodgingCost.IsVisible = true;
                lodgingRoomsMax.Text = ShopIN.lodgingRoomsMax;
                lodgingRoomsMax.IsVisible = true;
                lodgingRoomsAvail.Text = ShopIN.lodgingRoomsAvail;
                lodgingRoomsAvail.IsVisible = true;
            }
            // The inventory list comes from the owner, not from the shop.
            shopView.ItemsSource = thePerson.getStoreInventory();
        }
        private async void saveShop_Clicked(object sender, EventArgs e) {
            try {
                newShop.name = shopName.Text;
                newShop.stableCost = stableCost.Text;
                newShop.lodgingCost = lodgingCost.Text;
                newShop.lodgingRoomsMax = lodgingRoomsMax.Text;
                newShop.lodgingRoomsAvail = lodgingRoomsAvail.Text;
                newCamp.saveCampaign();
                // With a stack [A, B, EditShop], index Count-2 removes B, so PopAsync lands on A.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count-2]);
                await Navigation.PopAsync();
            }
            catch { await DisplayPromptAsync("Error", "Some data may be missing or invalid", "Okay", "Cancel");  }
        }
    }
}
