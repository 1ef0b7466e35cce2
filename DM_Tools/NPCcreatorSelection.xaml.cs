/*
 * Offers a choice of three NPC creation pages and opens the chosen one on the navigation stack.
 * Each handler forwards the stored town, campaign and town list view when a town was supplied;
 * otherwise it opens the page without that context.
 */
using NPC_Generator;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools
{
	/// <summary>
	/// View For The NPC Creator Selector 
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NPCcreatorSelection : ContentPage
	{
		/// <summary>
		/// A null town decides the path in every handler: that page opens without town, campaign or
		/// list view.
		/// </summary>
		private Town newTown;
		private Game_Master_Tools.Campaign newCamp;
		private ListView townListView;

		/// <summary>
		/// Constructor For This View
		/// </summary>
		public NPCcreatorSelection()
		{
			InitializeComponent();
		}

        /// <summary>
        /// A null townIN makes this page behave like the parameterless constructor, because every
        /// handler checks only the town.
        /// </summary>
        public NPCcreatorSelection(Town townIN, Game_Master_Tools.Campaign campIN, ListView townListViewIN)
        {
            InitializeComponent();
            newTown = townIN;
            newCamp = campIN;
            townListView = townListViewIN;

        }

        async void FullRandomSelected(object sender, EventArgs e)
        {
            if (newTown == null)
                await Navigation.PushAsync(new DM_Tools.Creation.RandomNPC());
            else
                await Navigation.PushAsync(new DM_Tools.Creation.RandomNPC(newTown, newCamp, townListView));

        }

        async void AdvancedRandomSelected(object sender, EventArgs e)
        {
            if (newTown == null)
                await Navigation.PushAsync(new AdvancedCharacterRandom());
            else
                await Navigation.PushAsync(new AdvancedCharacterRandom(newTown, newCamp, townListView));
        }

        /// <summary>
        /// Follows the same town check as the other two handlers, so this branch opens NPCCreation
        /// with or without context.
        /// </summary>
        async void AdvancedCreationSelected(object sender, EventArgs e)
        {
            if (newTown == null)
                await Navigation.PushAsync(new NPCCreation());
            else
                await Navigation.PushAsync(new NPCCreation(newTown, newCamp, townListView));

        }
    }

}
