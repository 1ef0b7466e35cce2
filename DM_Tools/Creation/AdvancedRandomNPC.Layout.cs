/*
 * Builds the whole NPC page in code rather than from markup. The constructor calls
 * InitializeComponent, which stacks headings, two rows of stat labels, a divider frame, store
 * labels and buttons into one vertical StackLayout, then wraps that in a ScrollView used as the
 * page content. Three static helpers give every label and button the same margins and light/dark
 * text colours. The fields keep references to the created controls so their text and visibility
 * can be changed after construction.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DM_Tools.Creation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedRandomNPC : ContentPage
	{
		/// <summary>
		/// Each control field stays null until InitializeComponent assigns it, so nothing may touch
		/// these before the constructor finishes.
		/// </summary>
		private ScrollView MainScroll;
		private Label npcName2;
		private Label Race3;
		private Label Age3;
		private Label Personality;
		private Label personality;
		private Label Stats2;
		private Label Strength2;
		private Label Dexterity2;
		private Label Constitution2;
		private Label Intelligence2;
		private Label Wisdom2;
		private Label Charisma2;
		private Label Wealth2;
		private Label Inventory2;
		private Frame blank;
		private Label StoreWealth2;
		private Label StoreWealth;
		private Label StoreInventory2;
		private Label StoreInventory;
		private Button addToTown;
		private Button Copy;
		private Button ReRun2;

		public AdvancedRandomNPC ()
		{
			InitializeComponent ();
		}

		private void InitializeComponent ()
		{
			NavigationPage.SetHasBackButton (this, true);
			NavigationPage.SetHasNavigationBar (this, true);
			Title = "NPC";
			// The light theme uses FloralWhite and the dark theme uses Black; the layout below
			// repeats the same pair.
			this.SetAppThemeColor (BackgroundColorProperty, Color.FloralWhite, Color.Black);

			var layout = new StackLayout { Margin = new Thickness (15) };
			layout.SetAppThemeColor (BackgroundColorProperty, Color.FloralWhite, Color.Black);

			npcName2 = CreateLabel ("NPC Name", 40);
			layout.Children.Add (npcName2);

			Race3 = CreateLabel ("Race", 24);
			layout.Children.Add (Race3);

			Age3 = CreateLabel ("Age: ", 20);
			layout.Children.Add (Age3);

			Personality = CreateLabel ("Personality: ", 24);
			layout.Children.Add (Personality);

			// This label starts with null text, so it shows nothing until it is given content. The
			// italic style sets it apart from the "Personality: " heading above.
			personality = CreateLabel (null, 20);
			personality.IsVisible = true;
			personality.FontAttributes = FontAttributes.Italic;
			layout.Children.Add (personality);

			Stats2 = CreateLabel ("Stats", 24);
			layout.Children.Add (Stats2);

			// A FlexLayout lays its children out in a row by default. Each stat label has a grow
			// factor of 10, so the three labels share the width equally.
			var physicalStats = new FlexLayout ();
			Strength2 = CreateStatLabel ("Strength ");
			physicalStats.Children.Add (Strength2);
			Dexterity2 = CreateStatLabel ("Dexterity ");
			physicalStats.Children.Add (Dexterity2);
			Constitution2 = CreateStatLabel ("Constitution ");
			physicalStats.Children.Add (Constitution2);
			layout.Children.Add (physicalStats);

			var mentalStats = new FlexLayout ();
			Intelligence2 = CreateStatLabel ("Intelligence ");
			mentalStats.Children.Add (Intelligence2);
			Wisdom2 = CreateStatLabel ("Wisdom ");
			mentalStats.Children.Add (Wisdom2);
			Charisma2 = CreateStatLabel ("Charisma ");
			mentalStats.Children.Add (Charisma2);
			layout.Children.Add (mentalStats);

			// This heading is not kept in a field; only the detail label below it can be updated
			// later.
			layout.Children.Add (CreateLabel ("Wealth ", 24));

			Wealth2 = CreateLabel ("Wealth ", 14);
			layout.Children.Add (Wealth2);

			layout.Children.Add (CreateLabel ("Inventory ", 24));

			Inventory2 = CreateLabel ("Inventory ", 14);
			layout.Children.Add (Inventory2);

			// This frame has a padding of 2 and a contrasting background, black in the light theme
			// and white in the dark. It forms a thin bar between the NPC section and the store
			// section.
			blank = new Frame { Padding = new Thickness (2) };
			blank.SetAppThemeColor (VisualElement.BackgroundColorProperty, Color.Black, Color.White);
			layout.Children.Add (blank);

			StoreWealth2 = CreateLabel ("Store Wealth ", 24);
			layout.Children.Add (StoreWealth2);

			StoreWealth = CreateLabel ("Store Wealth ", 14);
			layout.Children.Add (StoreWealth);

			StoreInventory2 = CreateLabel ("Store Inventory ", 24);
			// CharacterWrap lets long text break in the middle of a word instead of running past
			// the edge.
			StoreInventory2.LineBreakMode = LineBreakMode.CharacterWrap;
			layout.Children.Add (StoreInventory2);

			StoreInventory = CreateLabel ("Store Inventory ", 14);
			StoreInventory.LineBreakMode = LineBreakMode.CharacterWrap;
			layout.Children.Add (StoreInventory);

			var buttonRow = new FlexLayout ();
			addToTown = CreateButton ("Add to Town", addToTown_Clicked);
			// The button starts hidden, so Copy fills the row by itself. Once this button is
			// shown, the equal grow factors of 10 split the row in half.
			addToTown.IsVisible = false;
			FlexLayout.SetGrow (addToTown, 10f);
			buttonRow.Children.Add (addToTown);
			Copy = CreateButton ("Copy to Clipboard", CopyClicked);
			FlexLayout.SetGrow (Copy, 10f);
			buttonRow.Children.Add (Copy);
			layout.Children.Add (buttonRow);

			ReRun2 = CreateButton ("Re-Run", ReRunClicked2);
			layout.Children.Add (ReRun2);

			MainScroll = new ScrollView
			{
				Orientation = ScrollOrientation.Vertical,
				Content = layout
			};
			Content = MainScroll;
		}

		/// <summary>
		/// The margin is 7 on the left and right and 0 on the top and bottom.
		/// </summary>
		private static Label CreateLabel (string text, double fontSize)
		{
			var label = new Label
			{
				Text = text,
				FontSize = fontSize,
				Margin = new Thickness (7, 0, 7, 0)
			};
			label.SetAppThemeColor (Label.TextColorProperty, Color.Black, Color.White);
			return label;
		}

		private static Label CreateStatLabel (string text)
		{
			var label = CreateLabel (text, 18);
			// The grow factor only has an effect while the label sits inside a FlexLayout.
			FlexLayout.SetGrow (label, 10f);
			return label;
		}

		private static Button CreateButton (string text, EventHandler clicked)
		{
			var button = new Button
			{
				Text = text,
				BackgroundColor = Color.DarkGoldenrod,
				Margin = new Thickness (10)
			};
			button.SetAppThemeColor (Button.TextColorProperty, Color.Black, Color.White);
			// The handler is attached once, when the button is created.
			button.Clicked += clicked;
			return button;
		}
	}
}
