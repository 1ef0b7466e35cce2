/*
 * Builds a page that shows one generated NPC, writes a text summary of it to the clipboard, and
 * for some classes also rolls a store wealth and a random stock. Each of the three constructors
 * follows the same order. It puts the generated Person in newNPC, fills the XAML labels,
 * optionally rolls the store, and then builds and copies the summary. The town-aware constructor
 * also keeps a town, campaign and list view, so the NPC can be added to that town. The
 * race/class/name constructor passes those choices to the generator and rolls no store. The button
 * handlers all read the shared newNPC: copying rebuilds the same summary, re-running replaces this
 * page with a fresh one, and adding saves the NPC into the town and refreshes the town list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DM_Tools.Game_Master_Tools;
using NPC_Generator;
using NPC_and_Merchant;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.Creation
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RandomNPC : ContentPage
	{
		/// <summary>
		/// Every constructor replaces this with the generator's result. All handlers read it, so
		/// its state after construction is what gets copied or added to a town.
		/// </summary>
		Person newNPC = new Person();
		/// <summary>
		/// Only the town-aware constructor sets this. ReRunClicked treats null as "opened without a
		/// town". addToTown_Clicked depends on it being set, which holds because its button is made
		/// visible only in that constructor.
		/// </summary>
		Town newTown;
		Campaign newCamp;
		/// <summary>
		/// The town page's list, rebound after a citizen is added so it shows the new NPC.
		/// </summary>
		ListView townListView;

		/// <summary>
		/// Fully random NPC with no town. The order is generate, fill the labels, roll a store if
		/// the class has one, then build the summary. Because the summary comes last, it includes
		/// any store that was rolled.
		/// </summary>
		public RandomNPC()
		{
			InitializeComponent();

			StringBuilder sb = new StringBuilder();
			// Empties the clipboard first. The full summary replaces it at the end of the
			// constructor.
			Clipboard.SetTextAsync("");

			//------------------------
			//Random NPC Generator
			//------------------------
			Generate_NPC RandomNPC = new Generate_NPC();
			// The generator decides every field read below, including the class that selects the
			// store branch.
			newNPC = RandomNPC.Random_Generate_NPC();

			List<int> newStats = new List<int>();
			string inv = "";

			//NPC Display
			npcName.Text = newNPC.getFirstName() + newNPC.getLastName();
			// Builds a line such as "Female Elf (Neutral Good Wizard)": gender, race, then
			// alignment and class in parentheses.
			Race.Text = newNPC.getGender() + " ";
			Race.Text += newNPC.getRace() + " ";
			Race.Text += "(" + newNPC.getAlignment() + " ";
			Race.Text += newNPC.getClass() + ")";
			// The += appends to whatever text the XAML gives the label, so its caption stays in
			// front of the value.
			Age.Text += newNPC.getAge();
			newStats = newNPC.getStats();
			// Stats are read by position, 0 for Strength through 5 for Charisma. The list must
			// hold at least six values or this indexing throws.
			Strength.Text += Convert.ToString(newStats[0]);
			Dexterity.Text += Convert.ToString(newStats[1]);
			Constitution.Text += Convert.ToString(newStats[2]);
			Intelligence.Text += Convert.ToString(newStats[3]);
			Wisdom.Text += Convert.ToString(newStats[4]);
			Charisma.Text += Convert.ToString(newStats[5]);
			Wealth.Text = newNPC.getWealth();

			//Inventory Work Around
			List<Node> tempInv = newNPC.getInventory();
			// The first item is kept to decide where commas go. An empty inventory makes this
			// index throw, so the generator must return at least one item.
			Node j = tempInv[0];

			foreach(Node i in tempInv)
            {
				// Skips the separator for the first item, so items A, B, C display as "A, B, C".
				// Any later item that Equals the first one also gets no comma in front of it.
				if (!i.Equals(j))
				{
					inv += ", ";
				}
				inv += i.AccessName();
			}
			Inventory.Text = inv;
			//---------

			//
			//Store NPC Work Around
			//

			if(newNPC.getClass() == "Merchant" || newNPC.getClass() == "Criminal" || newNPC.getClass() == "Blacksmith" || newNPC.getClass() == "Clergy" || newNPC.getClass() == "Wizard")
            {

				//----
				//Random Stuff Goes Here
				//----
				Random rand = new Random();
				// The store type is fixed at "small", so in every class branch only the "small"
				// wealth call and the 3-to-8 stock roll run. The other branches run only if this
				// value changes, and it must match their strings exactly as spelled.
				string store_type = "small";
				// Each catalogue item is stocked when rand.Next(0, 20) returns 1, a 1-in-20
				// chance. For example, a 40-item catalogue yields about 2 stocked items on
				// average, and it can yield none.
				int generate = 20;

				if(newNPC.getClass() == "Merchant")
                {

					// Merchant stock comes from the BasicSupplies catalogue. The other class
					// branches repeat the same steps with a different catalogue.
					BasicSupplies BasicSupply = new BasicSupplies();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						// Store wealth is rolled from the size label and the NPC, then kept on the
						// NPC for the label and the clipboard summary.
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					// The store labels appear only when a store branch runs, so NPCs of other
					// classes show no store section.
					StoreWealth.IsVisible = true;

					foreach (Node i in BasicSupply.ReturnList())
					{
						// Every catalogue item gets its own independent 1-in-20 roll. Items that
						// miss are never touched or added.
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								// Next excludes its upper bound, so "small" gives 3 to 8 units.
								// Likewise "skimpy" gives 1 to 6, "meduim" 3 to 14 and "plenty" 5
								// to 24.
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							// Writes each stocked item's count, name and value to the console as
							// it is added.
							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							// Stock is set before the node is handed over, so the store inventory
							// holds items whose counts are already set.
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if(newNPC.getClass() == "Blacksmith")
                {

					// Blacksmith branch: the same wealth, visibility and 1-in-20 stocking steps as
					// the Merchant branch, drawing on the Blacksmith catalogue.
					Blacksmith CraftShop = new Blacksmith();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in CraftShop.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if (newNPC.getClass() == "Criminal")
                {

					// Criminal branch: the same steps, drawing on the Black_Market catalogue.
					Black_Market BasicSupply = new Black_Market();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in BasicSupply.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if (newNPC.getClass() == "Wizard")
				{

					// Wizard branch: the same steps, drawing on the Arcane catalogue.
					Arcane ArcaneShop = new Arcane();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in ArcaneShop.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if (newNPC.getClass() == "Clergy")
				{
					// Clergy branch: the same steps, drawing on the Clergy catalogue.
					Clergy ClergyShop = new Clergy();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in ClergyShop.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}
				}

				// Puts each store item on its own line as "[Total: count name value] ". For
				// example, one item with 4 in stock adds a newline and then "[Total: 4 " followed
				// by its name and value.
				string store_inv = "";
				//----
				foreach (Node i in newNPC.getStoreInventory())
				{
					store_inv += "\n";
					store_inv += "[Total: " + i.AccesInStock() + " ";
					store_inv += i.AccessName() + " ";
					store_inv += i.AccessValue() + "] ";
				}
				StoreInventory.Text += store_inv;
				// Appended after the label's XAML text, the same way as the other labels.
				StoreWealth.Text += newNPC.getStoreWealth();
				//----

			}
				//------------------------
				//Save NPC Information to Clipboard
				//------------------------
				sb.Append("*-------------------------------------------*\n");
				// The summary opens with a rule line, then "FirstLast (Class)". The first and last
				// name are joined with no space, as on screen.
				sb.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
				sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
				sb.Append("Age: " + newNPC.getAge() + "\n");
				sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
				sb.Append("Personality: " + newNPC.getPersonality() + "\n");

				string tmpsb = "";
				string tmp_inv = "";
				string store_inventory = "";
				// Stats are labelled by position with the counter ti. For example, [15, 12]
				// becomes "Strength: 15\nDexterity: 12\n". A seventh or later value gets its
				// number with no label.
				List<int> tmpstats = newNPC.getStats();
				int ti = 0;
				foreach (int i in tmpstats)
				{
					if (ti == 0)
						tmpsb += "Strength: ";
					else if (ti == 1)
						tmpsb += "Dexterity: ";
					else if (ti == 2)
						tmpsb += "Constitution: ";
					else if (ti == 3)
						tmpsb += "Intelligence: ";
					else if (ti == 4)
						tmpsb += "Wisdom: ";
					else if (ti == 5)
						tmpsb += "Charisma: ";
					tmpsb += i + "\n";
					ti++;
				}
				// The counter is reset but not read again in this constructor.
				ti = 0;
				sb.Append(tmpsb);

				foreach (Node i in newNPC.getInventory())
				{
					// Every name is followed by ", ", including the last, unlike the comma logic
					// used for the on-screen list.
					tmp_inv += i.AccessName() + ", ";
				}
				sb.Append("---NPC Inventory---\n" + tmp_inv + "\n");
				sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

				// The store section is written only when the NPC holds store items. A store NPC
				// whose every roll missed gets no store section, even though its store wealth was
				// rolled.
				if (newNPC.getStoreInventory().Count != 0)
				{
					foreach (Node i in newNPC.getStoreInventory())
					{
						// Each store line reads "name   Quantity: n   Price: v", using the stock
						// set during the roll.
						store_inventory += i.AccessName() + "   Quantity: " + i.AccesInStock() + "   Price: " + i.AccessValue() + "\n";
					}

					sb.Append("\n-----Store Information-----\n");
					sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
					sb.Append("---Store Inventory---\n" + store_inventory + "\n");

				}

				sb.Append("*-------------------------------------------*\n\n");
				//--------

			

			try
			{
				// Replaces the cleared clipboard with the summary. If this call throws, the catch
				// empties the builder and shows an action sheet offering only Cancel.
				Clipboard.SetTextAsync(sb.ToString());
			} catch
			{
				sb.Clear();
				DisplayActionSheet("Failed to Copy Text", "Cancel", null);
			}

			// Filled last. The label's earlier text is overwritten, not appended to.
			personality.Text = newNPC.getPersonality();
		}

		/// <summary>
		/// Town-aware constructor. It runs the same generation, display, store and clipboard steps
		/// as the parameterless one. It also keeps the town, campaign and list view for
		/// addToTown_Clicked and ReRunClicked.
		/// </summary>
		public RandomNPC(Town townIN, Campaign campIN, ListView townListViewIN)
		{
			InitializeComponent();

			StringBuilder sb = new StringBuilder();
			Clipboard.SetTextAsync("");

			//------------------------
			//Random NPC Generator
			//------------------------
			Generate_NPC RandomNPC = new Generate_NPC();
			// A fresh random NPC, with no race, class or name chosen by the caller.
			newNPC = RandomNPC.Random_Generate_NPC();

			List<int> newStats = new List<int>();
			string inv = "";

			// These references are the only route from this page back to the town page's data.
			// Re-running passes them on, so a replacement page can still add to the same town.
			this.newTown = townIN;
			this.newCamp = campIN;
			this.townListView = townListViewIN;

			// The add button is shown only here. That is what guarantees newTown is set when
			// addToTown_Clicked runs.
			addToTown.IsVisible = true;

			//NPC Display
			npcName.Text = newNPC.getFirstName() + newNPC.getLastName();
			Race.Text = newNPC.getGender() + " ";
			Race.Text += newNPC.getRace() + " ";
			Race.Text += "(" + newNPC.getAlignment() + " ";
			Race.Text += newNPC.getClass() + ")";
			Age.Text += newNPC.getAge();
			newStats = newNPC.getStats();
			// The same positional stat rule applies: at least six values, in Strength-to-Charisma
			// order.
			Strength.Text += Convert.ToString(newStats[0]);
			Dexterity.Text += Convert.ToString(newStats[1]);
			Constitution.Text += Convert.ToString(newStats[2]);
			Intelligence.Text += Convert.ToString(newStats[3]);
			Wisdom.Text += Convert.ToString(newStats[4]);
			Charisma.Text += Convert.ToString(newStats[5]);
			Wealth.Text = newNPC.getWealth();

			//Inventory Work Around
			List<Node> tempInv = newNPC.getInventory();
			// The same precondition: the generated inventory must not be empty.
			Node j = tempInv[0];

			foreach (Node i in tempInv)
			{
				if (!i.Equals(j))
				{
					inv += ", ";
				}
				inv += i.AccessName();
			}
			Inventory.Text = inv;
			//---------

			//
			//Store NPC Work Around
			//

			if (newNPC.getClass() == "Merchant" || newNPC.getClass() == "Criminal" || newNPC.getClass() == "Blacksmith" || newNPC.getClass() == "Clergy" || newNPC.getClass() == "Wizard")
			{

				//----
				//Random Stuff Goes Here
				//----
				Random rand = new Random();
				// The same fixed "small" store type and 1-in-20 stocking chance as in the
				// parameterless constructor.
				string store_type = "small";
				int generate = 20;

				if (newNPC.getClass() == "Merchant")
				{

					BasicSupplies BasicSupply = new BasicSupplies();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in BasicSupply.ReturnList())
					{
						// Passes with probability 1/20 per item. For "small" the stock then lands
						// in 3 to 8.
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							// Only items that passed the roll reach the NPC's store inventory, and
							// they already carry their stock count.
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if (newNPC.getClass() == "Blacksmith")
				{

					Blacksmith CraftShop = new Blacksmith();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in CraftShop.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if (newNPC.getClass() == "Criminal")
				{

					Black_Market BasicSupply = new Black_Market();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in BasicSupply.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if (newNPC.getClass() == "Wizard")
				{

					Arcane ArcaneShop = new Arcane();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in ArcaneShop.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}

				}
				else if (newNPC.getClass() == "Clergy")
				{
					Clergy ClergyShop = new Clergy();
					NPC_Generator.Wealth randomWealth = new NPC_Generator.Wealth();

					//Random Money + Inventory
					if (store_type == "skimpy")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("skimpy", newNPC));
					}
					else if (store_type == "small")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("small", newNPC));
					}
					else if (store_type == "meduim")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("meduim", newNPC));
					}
					else if (store_type == "plenty")
					{
						newNPC.changeStoreWealth(randomWealth.randomStoreWealth("plenty", newNPC));
					}

					//Making Visible
					StoreInventory.IsVisible = true;
					StoreWealth.IsVisible = true;

					foreach (Node i in ClergyShop.ReturnList())
					{
						if (rand.Next(0, generate) == 1)
						{
							if (store_type == "skimpy")
							{
								i.ChangeInStock(rand.Next(1, 7));
							}
							if (store_type == "small")
							{
								i.ChangeInStock(rand.Next(3, 9));
							}
							if (store_type == "meduim")
							{
								i.ChangeInStock(rand.Next(3, 15));
							}
							if (store_type == "plenty")
							{
								i.ChangeInStock(rand.Next(5, 25));
							}

							Console.WriteLine("Total: " + i.AccesInStock() + " ");
							newNPC.changeStoreInventory(i);
							Console.Write(i.AccessName() + " ");
							Console.WriteLine(i.AccessValue());
						}
					}
				}

				// The same store label format as above. The text is appended after the label's
				// XAML caption.
				string store_inv = "";
				//----
				foreach (Node i in newNPC.getStoreInventory())
				{
					store_inv += "\n";
					store_inv += "[Total: " + i.AccesInStock() + " ";
					store_inv += i.AccessName() + " ";
					store_inv += i.AccessValue() + "] ";
				}
				StoreInventory.Text += store_inv;
				StoreWealth.Text += newNPC.getStoreWealth();
				//----

			}
				//------------------------
				//Save NPC Information to Clipboard
				//------------------------
				sb.Append("*-------------------------------------------*\n");
				// Same summary layout as the parameterless constructor, so copies from either page
				// type read alike.
				sb.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
				sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
				sb.Append("Age: " + newNPC.getAge() + "\n");
				sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
				sb.Append("Personality: " + newNPC.getPersonality() + "\n");

				string tmpsb = "";
				string tmp_inv = "";
				string store_inventory = "";
				List<int> tmpstats = newNPC.getStats();
				int ti = 0;
				foreach (int i in tmpstats)
				{
					if (ti == 0)
						tmpsb += "Strength: ";
					else if (ti == 1)
						tmpsb += "Dexterity: ";
					else if (ti == 2)
						tmpsb += "Constitution: ";
					else if (ti == 3)
						tmpsb += "Intelligence: ";
					else if (ti == 4)
						tmpsb += "Wisdom: ";
					else if (ti == 5)
						tmpsb += "Charisma: ";
					tmpsb += i + "\n";
					ti++;
				}
				ti = 0;
				sb.Append(tmpsb);

				foreach (Node i in newNPC.getInventory())
				{
					tmp_inv += i.AccessName() + ", ";
				}
				sb.Append("---NPC Inventory---\n" + tmp_inv + "\n");
				sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

				// Store items exist here only if a store branch ran and at least one roll hit.
				if (newNPC.getStoreInventory().Count != 0)
				{
					foreach (Node i in newNPC.getStoreInventory())
					{
						store_inventory += i.AccessName() + "   Quantity: " + i.AccesInStock() + "   Price: " + i.AccessValue() + "\n";
					}

					sb.Append("\n-----Store Information-----\n");
					sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
					sb.Append("---Store Inventory---\n" + store_inventory + "\n");

				}

				sb.Append("*-------------------------------------------*\n\n");
				//--------

			

			try
			{
				// Replaces the cleared clipboard. The failure path matches the parameterless
				// constructor.
				Clipboard.SetTextAsync(sb.ToString());
			}
			catch
			{
				sb.Clear();
				DisplayActionSheet("Failed to Copy Text", "Cancel", null);
			}

			personality.Text = newNPC.getPersonality();
		}

		/// <summary>
		/// Constructor driven by a chosen race, class and name, which are passed straight to the
		/// generator. No store is rolled here, so the summary has a store section only if the
		/// returned Person already holds store items.
		/// </summary>
		public RandomNPC(String RaceIN, String ClassIN, String NameIN)
		{
			InitializeComponent();
			// Empties the clipboard before the summary is built. The summary is written at the
			// very end.
			Clipboard.SetTextAsync("");

			StringBuilder sb = new StringBuilder();

			//------------------------
			//Random NPC Generator
			//------------------------
			Generate_NPC RandomNPC = new Generate_NPC();

			// The caller's choices go to the generator. Whatever it returns is displayed as-is,
			// even if the class would have a store elsewhere.
			newNPC = RandomNPC.Random_Generate_NPC(RaceIN, ClassIN, NameIN);

			List<int> newStats = new List<int>();
			string inv = "";

			//NPC Display
			npcName.Text = newNPC.getFirstName() + newNPC.getLastName();
			Race.Text = newNPC.getGender() + " ";
			Race.Text += newNPC.getRace() + " ";
			Race.Text += "(" + newNPC.getAlignment() + " ";
			Race.Text += newNPC.getClass() + ")";
			Age.Text += newNPC.getAge();
			newStats = newNPC.getStats();
			Strength.Text += Convert.ToString(newStats[0]);
			Dexterity.Text += Convert.ToString(newStats[1]);
			Constitution.Text += Convert.ToString(newStats[2]);
			Intelligence.Text += Convert.ToString(newStats[3]);
			Wisdom.Text += Convert.ToString(newStats[4]);
			Charisma.Text += Convert.ToString(newStats[5]);
			Wealth.Text = newNPC.getWealth();

			//Inventory Work Around
			List<Node> tempInv = newNPC.getInventory();
			// The same precondition: the inventory must hold at least one item.
			Node j = tempInv[0];

			foreach (Node i in tempInv)
			{
				if (!i.Equals(j))
				{
					inv += ", ";
				}
				inv += i.AccessName();
			}
			Inventory.Text = inv;
			//---------

			//------------------------
			//Save NPC Information to Clipboard
			//------------------------
			sb.Append("*-------------------------------------------*\n");
			sb.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
			sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
			sb.Append("Age: " + newNPC.getAge() + "\n");
			sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
			sb.Append("Personality: " + newNPC.getPersonality() + "\n");
			//--------

			string tmpsb = "";
			string tmp_inv = "";
			string store_inventory = "";
			List<int> tmpstats = newNPC.getStats();
			int ti = 0;
			foreach (int i in tmpstats)
			{
				if (ti == 0)
					tmpsb += "Strength: ";
				else if (ti == 1)
					tmpsb += "Dexterity: ";
				else if (ti == 2)
					tmpsb += "Constitution: ";
				else if (ti == 3)
					tmpsb += "Intelligence: ";
				else if (ti == 4)
					tmpsb += "Wisdom: ";
				else if (ti == 5)
					tmpsb += "Charisma: ";
				tmpsb += i + "\n";
				ti++;
			}
			ti = 0;
			sb.Append(tmpsb);

			foreach (Node i in newNPC.getInventory())
			{
				tmp_inv += i.AccessName() + ", ";
			}
			sb.Append("---NPC Inventory---\n" + tmp_inv + "\n");
			sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

			// Depends only on what the generator put in the store inventory, since this
			// constructor adds nothing.
			if (newNPC.getStoreInventory().Count != 0)
			{
				foreach (Node i in newNPC.getStoreInventory())
				{
					store_inventory += i.AccessName() + "   Quantity: " + i.AccesInStock() + "   Price: " + i.AccessValue() + "\n";
				}

				sb.Append("\n-----Store Information-----\n");
				sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
				sb.Append("---Store Inventory---\n" + store_inventory + "\n");

			}

			// Set before the closing rule is appended. Unlike the other two constructors, this one
			// does not wrap the clipboard write in try/catch.
			personality.Text = newNPC.getPersonality();

			sb.Append("*-------------------------------------------*\n\n");
			Clipboard.SetTextAsync(sb.ToString());
		}


		//------------------------
		//Copy to clipboard
		//------------------------
		void CopyClicked(object sender, EventArgs e)
		{
			// Rebuilds the summary from newNPC instead of keeping the constructor's text, using
			// the same layout, so any later change to the NPC shows up in the copy.
			StringBuilder sb = new StringBuilder();
			sb.Append("*-------------------------------------------*\n");
			sb.Append(newNPC.getFirstName() + newNPC.getLastName() + " (" + newNPC.getClass() + ")\n");
			sb.Append(newNPC.getGender() + " (" + newNPC.getRace() + ")\n");
			sb.Append("Age: " + newNPC.getAge() + "\n");
			sb.Append("Alignment: " + newNPC.getAlignment() + "\n");
			sb.Append("Personality: " + newNPC.getPersonality() + "\n");

			string tmpsb = "";
			string inv = "";
			string store_inventory = "";
			List<int> tmpstats = newNPC.getStats();
			int ti = 0;
			// The same positional labelling as the constructors: index 0 is Strength through index
			// 5 is Charisma.
			foreach (int i in tmpstats)
			{
				if (ti == 0)
					tmpsb += "Strength: ";
				else if (ti == 1)
					tmpsb += "Dexterity: ";
				else if (ti == 2)
					tmpsb += "Constitution: ";
				else if (ti == 3)
					tmpsb += "Intelligence: ";
				else if (ti == 4)
					tmpsb += "Wisdom: ";
				else if (ti == 5)
					tmpsb += "Charisma: ";
				tmpsb += i + "\n";
				ti++;
			}
			ti = 0;
			sb.Append(tmpsb);

			foreach (Node i in newNPC.getInventory())
			{
				inv += i.AccessName() + ", ";
			}
			sb.Append("---NPC Inventory---\n" + inv + "\n");
			sb.Append("---NPC Wealth---\n" + newNPC.getWealth() + "\n");

			// The store section is included only when the NPC has store items, as in the
			// constructors.
			if (newNPC.getStoreInventory().Count != 0)
			{
				foreach (Node i in newNPC.getStoreInventory())
				{
					store_inventory += i.AccessName() + "   Quantity: " + i.AccesInStock() + "   Price: " + i.AccessValue() + "\n";
				}

				sb.Append("\n-----Store Information-----\n");
				sb.Append("---Store Wealth---\n" + newNPC.getStoreWealth() + "\n");
				sb.Append("---Store Inventory---\n" + store_inventory + "\n");

			}


			sb.Append("*-------------------------------------------*\n\n");
			// Overwrites the clipboard with no failure handling in this handler.
			Clipboard.SetTextAsync(sb.ToString());

		}

		//------------------------
		//Re-Run NPC Generator
		//------------------------
		async void ReRunClicked(object sender, EventArgs e)
		{
			// Builds the new page the way this one was reached. A null town means the
			// parameterless constructor; otherwise the town-aware one gets the same references. A
			// page built from race, class and name re-runs as a fully random page.
			if (newTown == null)
				await Navigation.PushAsync(new RandomNPC());
			else
				await Navigation.PushAsync(new RandomNPC(newTown, newCamp, townListView));
			// After the push the new page is on top, so Count - 2 is this page. Removing it leaves
			// one generator page in the stack instead of one per re-run.
			Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
		}

		/// <summary>
		/// Adds the NPC as a citizen, saves the campaign, rebinds the town list, then navigates
		/// away. Any exception ends in an alert.
		/// </summary>
		async void addToTown_Clicked(object sender, EventArgs e)
        {
			try
			{
				// Adding comes before saving, so the saved campaign contains the new citizen.
				newTown.addCitizen(newNPC);
				newCamp.saveCampaign();

				townListView.BeginRefresh();
				// Setting ItemsSource to null and back forces the list to rebind, even if
				// getCitzens returns the same list object it showed before.
				townListView.ItemsSource = null;
				townListView.ItemsSource = newTown.getCitzens();
				townListView.EndRefresh();

				// Removes the page directly beneath this one, then pops this one. The user lands
				// on the page that was third from the top when the handler started.
				Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
				await Navigation.PopAsync();

			} catch
			{
				// Any exception in the steps above ends here. Steps already done, such as adding
				// the citizen or saving, are not undone.
				await DisplayAlert("Error", "Sorry, could not add to town; please try again", "Okay");

			}
		}
	}
}
