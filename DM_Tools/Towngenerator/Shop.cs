/*
 * A shop has a name, an owner, a food list and lodging details; the constructor fills the stable
 * and lodging fields with random values only when the owner's class is "Merchant".
 */
using System;
using System.Collections.Generic;
using NPC_and_Merchant;
using NPC = NPC_Generator.Person;


namespace DM_Tools.Towngenerator
{
    [Serializable]
    public class Shop
    {
        public string name { get; set; }
        public NPC owner { get; set; }
        public List<Node> foodItems { get; set; }
        public string stableCost { get; set; }
        public string lodgingCost { get; set; }
        public string lodgingRoomsMax { get; set; }
        public string lodgingRoomsAvail { get; set; }

        public Shop(string nameIN, NPC personIN)
        {
            Random rand = new Random();
            name = nameIN;
            owner = personIN;
            foodItems = new List<Node>();

            if (personIN.getClass() == "Merchant")
            {
                // Random.Next excludes its upper bound, so the stable costs 1 or 2 sp, lodging
                // costs 1 to 39 sp, and there are 4 to 29 rooms. Free rooms range from 1 to
                // totalRooms minus 1; with 4 rooms, 1 to 3 are free.
                stableCost = rand.Next(1, 3).ToString() + " sp";
                lodgingCost = rand.Next(1, 40).ToString() + " sp";
                int totalRooms = rand.Next(4, 30);
                lodgingRoomsMax = totalRooms.ToString() + " rooms";
                lodgingRoomsAvail = rand.Next(1, totalRooms).ToString() + " room(s)";
            }
            else
            {
                // Other owners get empty strings, not null.
                stableCost = "";
                lodgingCost = "";
                lodgingRoomsMax = "";
                lodgingRoomsAvail = "";
            }
        }
    }
}
