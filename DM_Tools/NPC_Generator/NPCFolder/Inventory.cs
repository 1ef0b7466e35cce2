/*
 * Builds randomized inventories for generated characters from fixed item tables. The static
 * constructor fills the CommonItems, Clothes and Weapons lists once, in a fixed order.
 * GenerateInventory then draws from those lists by hard-coded index positions, so each list's
 * order and length is part of the contract. Every call starts with one to four random common items
 * and then adds clothing, weapons and class gear according to the exact class string passed in.
 * The lists are static and shared by all Inventory instances, while each call returns its own new
 * list.
 */
using System;
using System.Collections.Generic;

namespace NPC_Generator.NPCFolder
{
    /// <summary>
    /// This is the inventory class.  It will take in the name of the class 
    /// and output an inventory based on the item.
    /// </summary>
    class Inventory
    {
        //These are the main lists that the items will chose from.
       private static List<NPC_and_Merchant.Node> CharacterInventory;
        /// <summary>
        /// This is a list of all the common items.
        /// </summary>
        private static List<NPC_and_Merchant.Node> CommonItems;
        /// <summary>
        /// This is a list of the character clothes.
        /// </summary>
        private static List<NPC_and_Merchant.Node> Clothes;
        /// <summary>
        /// This is a list of all the uncommon items.
        /// </summary>
        private static List<NPC_and_Merchant.Node> UncommonItems;
        /// <summary>
        /// This is a list of all the normal character weapons.
        /// </summary>
        private static List<NPC_and_Merchant.Node> Weapons;
        

        // This part is static constructor.
        static Inventory()
        {
            // First all the lists are created.
            CharacterInventory = new List<NPC_and_Merchant.Node>();
            CommonItems = new List<NPC_and_Merchant.Node>();
            Clothes = new List<NPC_and_Merchant.Node>();
            Weapons = new List<NPC_and_Merchant.Node>();
            UncommonItems = new List<NPC_and_Merchant.Node>();
            // In this block the temp node is created.
            NPC_and_Merchant.Node TempNode = new NPC_and_Merchant.Node("Abacus", "2 gp", 2);
            // after the temp node is created it is then added to the CommonItems list.
            CommonItems.Add(TempNode);
            // Each Node gets a name, a price text and a number. CommonItems ends up with 43
            // entries, indices 0 to 42, and GenerateInventory draws from all of them with
            // rnd.Next(0, 43), so adding or removing an item here also means changing that bound.
            TempNode = new NPC_and_Merchant.Node("Backpack", "2 gp", 5);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Ball bearings (1,000)", "1 gp", 2);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Bell", "1 gp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Blanket", "5 sp", 3);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Block and Tackle", "1 gp", 5);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Book", "25 gp", 5);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Bottle(Glass)", "2 gp", 2);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Candle, ", "1 cp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Case(Map or Scroll)", "1 gp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Chalk", "1 cp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Crowbar", "2 gp", 5);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Fishing Tackle", "1 gp", 4);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Flask", "2 cp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Hammer", "1 gp", 3);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Hourglass", "25 gp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Hunting Trap", "5 gp", 25);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Ink(1 ounce)", "10 gp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Ink pen", "2 cp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Jug", "2 cp", 4);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Lamp", "5 sp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Lantern(Hooded)", "5 gp", 2);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Lock", "10 gp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Manacles", "2 gp", 6);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Mess Kit", "2 sp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Mirror(Steel)", "5 gp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Oil", "1 sp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Paper(One Sheet)", "2 sp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Parchment(One Sheet)", "1 sp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Perfume", "5 gp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Piton", "5 cp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Pouch", "5 sp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Sack", "1 cp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Sealing Wax", "5 sp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Shovel", "2 gp", 5);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Signal Whistle", "5 cp",0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Signet Ring", "5 gp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Soap", "2 cp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Tinderbox", "5 sp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Torch", "1 cp", 1);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Vial", "1 gp", 0);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Waterskin", "2 sp", 5);
            CommonItems.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Whetstone", "1 cp", 1);
            CommonItems.Add(TempNode);
            // Clothes is assigned a new list here while the earlier one is still empty, so the
            // entries below start at index 0. Their order matters: 0 to 2 are ordinary clothing, 3
            // to 14 are armor, 15 is Shield and 16 is Robes, and GenerateInventory picks them by
            // these exact indices.
            Clothes = new List<NPC_and_Merchant.Node>();
            TempNode = new NPC_and_Merchant.Node("Clothes(Common)", "5 sp", 2);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Clothes(Fine)", "15 gp", 2);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Clothes(Travelers)", "2 gp", 3);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Padded Armor", "5 gp", 8);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Leather", "10 gp", 10);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Studded Leather", "45 gp", 13);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Hide", "10 gp", 12);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Chain Shirt", "50 gp", 20);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Scale Mail", "50 gp", 45);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Breastplate", "400 gp", 20);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Half-Plate", "750 gp", 40);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Ring Mail", "30 gp", 40);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Chain Mail", "75 gp", 55);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Splint", "200 gp", 60);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Plate", "1,500 gp", 65);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Shield", "10 gp", 6);
            Clothes.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Robes", "1 gp", 2);
            Clothes.Add(TempNode);
            // Weapons is also read by fixed index: 0 is Dagger, 1 to 18 are melee weapons, 19 to
            // 26 are ranged weapons, 27 to 32 are ammunition and carriers, 33 is Spellbook, 34 to
            // 38 are arcane focuses and 39 to 41 are holy symbols, 42 entries in all.
            TempNode = new NPC_and_Merchant.Node("Dagger", "2 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Spear", "1 gp", 3);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Battleaxe", "10 gp", 4);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Flail", "10 gp", 2);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Glaive", "20 gp", 6);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Greataxe", "30 gp", 7);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Greatsword", "50 gp", 6);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Halberd", "20 gp", 6);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Lance", "10 gp", 6);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Longsword", "15 gp", 3);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Maul", "10 gp", 10);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Morning Star", "15 gp", 4);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Pike", "5 gp", 18);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Rapier", "25 gp", 2);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Scimitar", "25 gp", 3);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Shortsword", "10 gp", 2);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Trident", "5 gp", 4);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("War pick", "5 gp", 2);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Warhammer", "15 gp", 2);
            Weapons.Add(TempNode);
            // Indices 19 to 26 begin here. In the Guard and Warrior branches each ranged weapon is
            // paired with the entries at 27 to 32, so inserting an item above this point shifts
            // every one of those pairings.
            TempNode = new NPC_and_Merchant.Node("Crossbow(Light)", "25 gp", 5);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Dart", "5 cp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Shortbow", "25 gp", 2);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Sling", "1 sp", 0);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Blowgun", "10 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Crossbow(Hand)", "75 gp", 3);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Crossbow(Heavy)", "50 gp", 18);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Longbow", "50 gp", 2);
            Weapons.Add(TempNode);
            // Quiver (27) and the entries after it up to Case(Crossbow) (32) are never rolled
            // directly by the Guard and Warrior weapon roll, which stops at 26. They are only
            // added as companions of the ranged weapon they belong to.
            TempNode = new NPC_and_Merchant.Node("Quiver", "1 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Arrows(20)", "1 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Blowgun needles(50)", "1 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Crossbow Bolts(20)", "1 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Sling Bullets(20)", "4 cp", 2);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Case(Crossbow)", "1 gp", 1);
            Weapons.Add(TempNode);
            // Spellbook (33) is added to every Wizard, and rnd.Next(34, 39) selects one of the
            // five arcane focuses that follow it.
            TempNode = new NPC_and_Merchant.Node("Spellbook", "50 gp", 3);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Arcane Focus(Crystal)", "10 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Arcane Focus(Orb)", "20 gp", 3);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Arcane Focus(Rod)", "10 gp", 2);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Arcane Focus(Staff)", "5 gp", 4);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Arcane Focus(Wand)", "10 gp", 1);
            Weapons.Add(TempNode);
            // The last three entries, 39 to 41, are the pool for Clergy, chosen with rnd.Next(39,
            // 42).
            TempNode = new NPC_and_Merchant.Node("Holy Amulet", "5 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Holy Emblem", "5 gp", 1);
            Weapons.Add(TempNode);
            TempNode = new NPC_and_Merchant.Node("Holy Reliquary", "5 gp", 2);
            Weapons.Add(TempNode);
        }
        /// <summary>
        /// This method will take in the class of a character and return a list of nodes that are the characters inventory.
        /// </summary>
        /// <param name="ClassIN">String that contains the class designation.</param>
        public List<NPC_and_Merchant.Node> GenerateInventory(string ClassIN)
        {
            // A new list is built on every call, so callers can change the result without
            // affecting the shared static lists.
            List<NPC_and_Merchant.Node> TempList = new List<NPC_and_Merchant.Node>();
            // One Random instance drives every draw below, and its upper bounds are exclusive,
            // which is why each range ends one past the last valid index.
            Random rnd = new Random();
            int indx;
            // indx is 0 to 3, and the loop below runs indx + 1 times, giving one to four common
            // items. For example, indx = 2 gives three draws. The draws are independent, so the
            // same item can appear more than once.
            indx = rnd.Next(0, 4);
            int pos = 0;
            for (int i = 0; i <= indx; i++)
            {
                // rnd.Next(0, 43) yields 0 to 42, which covers the whole 43-item CommonItems list.
                pos = rnd.Next(0, 43);
                TempList.Add(CommonItems[pos]);
            }
            // Commoners might have something.
            if (ClassIN == "Commoner")
            {
                // 0 to 2 selects one of the three ordinary clothing entries, Common, Fine or
                // Travelers.
                pos = rnd.Next(0, 3);
                TempList.Add(Clothes[pos]);
                indx = rnd.Next(0, 10);
                // indx is 0 to 9, so values 0, 1 and 2 give a 3 in 10 chance of a Dagger.
                if (indx < 3)
                {
                    TempList.Add(Weapons[0]);
                }
            }
            //Class Inventory Assignments
            //Guards
            if(ClassIN == "Guard")
            {
                // 3 to 14 selects one of the armor entries, from Padded Armor to Plate. Shield
                // (15) and Robes (16) are left out of this roll.
                pos = rnd.Next(3, 15);
                TempList.Add(Clothes[pos]);
                // rnd.Next(0, 11) has eleven outcomes, so indx < 4 adds a Shield with a 4 in 11
                // chance, on top of the armor chosen above.
                indx = rnd.Next(0, 11);
                if (indx < 4)
                {
                    TempList.Add(Clothes[15]);
                }
                // 1 to 26 skips the Dagger and stops before the ammunition entries. For example,
                // pos = 21 (Shortbow) takes the second branch and adds Quiver, Arrows and
                // Shortsword alongside it.
                pos = rnd.Next(1, 27);
                if (pos == 19 || pos == 24 || pos == 25)
                {
                    // The light, hand and heavy crossbows (19, 24, 25) come with Case(Crossbow)
                    // (32), Crossbow Bolts (30) and a Shortsword (15) as a melee backup.
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[32]);
                    TempList.Add(Weapons[30]);
                    TempList.Add(Weapons[15]);
                }
                else if(pos == 21 || pos == 26)
                {
                    // Shortbow (21) and Longbow (26) come with Quiver (27), Arrows (28) and a
                    // Shortsword.
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[27]);
                    TempList.Add(Weapons[28]);
                    TempList.Add(Weapons[15]);
                }
                else if(pos == 22)
                {
                    // The Sling (22) comes with Sling Bullets (31) and a Shortsword.
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[31]);
                    TempList.Add(Weapons[15]);
                }
                else if(pos ==23)
                {
                    // The Blowgun (23) comes with Blowgun needles (29) and a Shortsword.
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[29]);
                    TempList.Add(Weapons[15]);
                }
                else
                {
                    // This covers melee weapons 1 to 18 and the Dart (20), which are added with no
                    // extra gear. A Guard therefore ends with between 3 and 10 items in total: 1
                    // to 4 common items, one armor, an optional shield and 1 to 4 weapon entries.
                    TempList.Add(Weapons[pos]);
                }
            } // end of guard

            // start of warrior
            if (ClassIN == "Warrior")
            {
                // Warrior uses exactly the same rolls, ranges and index pairings as the Guard
                // branch.
                pos = rnd.Next(3, 15);
                TempList.Add(Clothes[pos]);
                indx = rnd.Next(0, 11);
                if (indx < 4)
                {
                    TempList.Add(Clothes[15]);
                }
                pos = rnd.Next(1, 27);
                if (pos == 19 || pos == 24 || pos == 25)
                {
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[32]);
                    TempList.Add(Weapons[30]);
                    TempList.Add(Weapons[15]);
                }
                else if (pos == 21 || pos == 26)
                {
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[27]);
                    TempList.Add(Weapons[28]);
                    TempList.Add(Weapons[15]);
                }
                else if (pos == 22)
                {
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[31]);
                    TempList.Add(Weapons[15]);
                }
                else if (pos == 23)
                {
                    TempList.Add(Weapons[pos]);
                    TempList.Add(Weapons[29]);
                    TempList.Add(Weapons[15]);
                }
                else
                {
                    TempList.Add(Weapons[pos]);
                }
                // end of warrior
            }
            if(ClassIN == "Merchant")
            {
                // Merchant follows the same clothing roll and 3 in 10 Dagger chance as Commoner.
                pos = rnd.Next(0, 3);
                TempList.Add(Clothes[pos]);
                indx = rnd.Next(0, 10);
                if (indx < 3)
                {
                    TempList.Add(Weapons[0]);
                }

            }
            if(ClassIN == "Criminal")
            {
                pos = rnd.Next(0, 3);
                TempList.Add(Clothes[pos]);
                indx = rnd.Next(0, 10);
                // indx < 9 out of 0 to 9 gives a Criminal a 9 in 10 chance of a Dagger.
                if (indx < 9)
                {
                    TempList.Add(Weapons[0]);
                }
            }
            if(ClassIN == "Noble")
            {
                // A Noble always gets Clothes(Fine) at index 1, with no roll, and then has a 7 in
                // 10 chance of a Dagger.
                TempList.Add(Clothes[1]);
                indx = rnd.Next(0, 10);
                if (indx < 7)
                {
                    TempList.Add(Weapons[0]);
                }
            }
            if(ClassIN == "Wizard")
            {
                // Wizard and Clergy both always receive Robes (16). Here indx < 8 gives the Wizard
                // an 8 in 10 chance of a Dagger.
                TempList.Add(Clothes[16]);
                indx = rnd.Next(0, 10);
                if (indx < 8)
                {
                    TempList.Add(Weapons[0]);
                }
                TempList.Add(Weapons[33]);
                // rnd.Next(34, 39) yields 34 to 38, one of the five arcane focuses from Crystal to
                // Wand.
                indx = rnd.Next(34, 39);
                TempList.Add(Weapons[indx]);

            }
            if(ClassIN == "Clergy")
            {
                // For Clergy, indx < 4 out of 0 to 9 gives a 4 in 10 chance of a Dagger.
                TempList.Add(Clothes[16]);
                indx = rnd.Next(0, 10);
                if (indx < 4)
                {
                    TempList.Add(Weapons[0]);
                }
                // rnd.Next(39, 42) yields 39, 40 or 41, which is Holy Amulet, Holy Emblem or Holy
                // Reliquary.
                indx = rnd.Next(39, 42);
                TempList.Add(Weapons[indx]);

            }

            // The list always contains at least one common item, even when no class branch
            // matched.
            return TempList;
        }
    }
}
