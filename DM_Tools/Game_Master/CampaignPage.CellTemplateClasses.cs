/*
 * Builds list-cell views for CampaignPage: each template returns a ViewCell holding a rounded
 * Frame around a 22-point Label bound to a property of the cell's item, with colors switching
 * between light and dark app themes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.FilePicker;
using AdMob;

namespace DM_Tools.Game_Master {
	public partial class CampaignPage : TabbedPage {
		private sealed partial class NameCellTemplate {
			internal object LoadDataTemplate() {
				var label = new Label { FontSize = 22 };
				// Binding paths are case-sensitive, so this cell shows text only for items
				// exposing a property named exactly Name.
				label.SetBinding(Label.TextProperty, "Name");
				label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

				var frame = new Frame {
					CornerRadius = 10f,
					Margin = new Thickness(2),
					Padding = new Thickness(2),
					Content = label
				};
				frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

				return new ViewCell { View = frame };
			}
		}

		private sealed class ItemNameCellTemplate {
			internal object[] parentValues;
			internal CampaignPage root;

			internal object LoadDataTemplate() {
				var label = new Label { FontSize = 22 };
				// Binds lowercase name, so this template fits items whose member is spelled that
				// way rather than Name.
				label.SetBinding(Label.TextProperty, "name");
				label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

				var frame = new Frame {
					CornerRadius = 10f,
					Margin = new Thickness(2),
					Padding = new Thickness(2),
					Content = label
				};
				frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.WhiteSmoke, Color.Black);

				return new ViewCell { View = frame };
			}
		}
	}
}
