/*
 * Collects a quest name, type and experience value, and shows the create button only while the
 * name is non-blank and the experience text parses as an int. The three input handlers each
 * re-read the text fields into shared fields and rerun the same check. Creating adds the quest to
 * the given campaign, rebinds the list, saves and closes the page.
 */
using DM_Tools.Game_Master_Tools;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Game_Master {

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewQuest : ContentPage {

		Campaign campaign;

		string name = "";	//name of quest
		/// <summary>
		/// Matches the picker item set in the constructor, so the type is valid before the picker
		/// fires.
		/// </summary>
		string type = "Main Story";	//type of quest
		string xp = "";		//experience points for quest

		ListView questListView;

		public NewQuest(ref Campaign campaignIN, ListView listviewIN) {
			campaign = campaignIN;
			questListView = listviewIN;

			InitializeComponent();

			QuestType.SelectedItem = "Main Story";
		}

		void QuestTypeChosen(object sender, System.EventArgs e) {
			name = QuestName.Text;
			xp = Experience.Text;
			if (QuestType.SelectedItem != null)
				type = QuestType.SelectedItem.ToString();

			// For example, experience "12a" fails int.TryParse, so the button hides.
			if (name == null || name.Trim() == "" || type.Trim() == "" || !int.TryParse(xp, out _)) {
				createQuest.IsVisible = false;
				return;
			}

			createQuest.IsVisible = true;
		}
		void XPSelected(object sender, System.EventArgs e) {
			name = QuestName.Text;
			xp = Experience.Text;

			if (name == null || name.Trim() == "" || type.Trim() == "" || !int.TryParse(xp, out _)) {
				createQuest.IsVisible = false;
				return;
			}

			createQuest.IsVisible = true;
		}
		void NameChanged(object sender, System.EventArgs e) {
			name = QuestName.Text;
			xp = Experience.Text;

			if(name == null || name.Trim() == "" || type.Trim() == "" || !int.TryParse(xp, out _)) {
				createQuest.IsVisible = false;
				return;
			}

			createQuest.IsVisible = true;
		}

		async void createQuestSelected(object sender, System.EventArgs e) {

			//create a new quest
			questListView.BeginRefresh();
			if (type == null)
				type = "Main Story";

			// Conversion relies on the visibility check having already validated the experience
			// text.
			Quest quest = new Quest(name, type, System.Convert.ToInt32(xp));
			campaign.addQuest(quest);

			// Clearing the source first makes the list view rebind and show the added quest.
			questListView.ItemsSource = null;
			questListView.ItemsSource = campaign.getQuests();

			quest.status = quest.name + ": Incomplete";

			lock (campaign) {
				//write data
				campaign.saveCampaign();
			}

			questListView.EndRefresh();

			await Navigation.PopAsync();
		}
	}
}
