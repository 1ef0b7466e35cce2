/*
 * Holds a fixed table of food and drink items, each a Node made from a name, a price string and
 * the value 1, and finds an item by its exact name.
 */
using System;
using System.Collections.Generic;
using NPC_and_Merchant;

namespace DM_Tools.NPCgenerator.NPC_Merchant
{
    [Serializable]
    static class Food
    {
        /// <summary>
        /// Built once when the class is first used and shared by every caller; prices are text such
        /// as "1 gp 2 sp", not numbers, so they cannot be compared or summed without parsing.
        /// </summary>
        private static List<Node> food = new List<Node>()
        {
            new Node("Turkey leg", "1 gp", 1),
            new Node("Turkey breast", "1 gp 2 sp", 1),
            new Node("Turkey", "4 gp", 1),
            new Node("Chicken leg", "1 gp", 1),
            new Node("Chicken breast", "1 gp", 1),
            new Node("Chicken", "3 gp", 1),
            new Node("Lamb leg", "10 gp", 1),
            new Node("Lamb chop", "6 gp 5 sp", 1),
            new Node("Lamb steak", "8 gp", 1),
            new Node("Pig leg", "3 gp", 1),
            new Node("Pork chop", "8 sp", 1),
            new Node("Pork", "6 sp", 1),
            new Node("Beef Stew", "5 sp", 1),
            new Node("Steak", "5 gp", 1),
            new Node("Ribs", "4 gp", 1),
            new Node("Salad", "5 sp", 1),
            new Node("Bread", "3 sp", 1),
            new Node("Cheese", "2 sp", 1),
            new Node("Fish", "1 gp", 1),
            new Node("Exotic Fish", "12 gp", 1),
            new Node("Clam", "7 gp", 1),
            new Node("Rabbit", "4 sp", 1),
            new Node("Unknown Meat", "1 sp", 1),
            new Node("Ale", "1 gp", 1),
            new Node("Fine Spirit", "2 gp", 1),
            new Node("Fine Ale", "1 gp 5 sp", 1),
            new Node("Wine", "4 gp", 1),
            new Node("Fine Wine", "6 gp", 1),
            new Node("Expensive Wine", "15 gp", 1),
            new Node("Aged Wine", "40 gp", 1),
        };

        /// <summary>
        /// Scans the table in order and returns the first Node whose AccessName() equals foodName,
        /// or null when none does, so callers must check for null; a found Node is the shared
        /// instance from the table, not a copy.
        /// </summary>
        public static NPC_and_Merchant.Node getFoodByName(String foodName)
        {
            foreach(NPC_and_Merchant.Node node in food)
            {
                if(node.AccessName() == foodName)
                {
                    return node;
                }
            }
            return null;
        }
    }
}
