/*
 * Picks a random NPC background name from a fixed list.
 */
using System;

namespace NPC_Generator
{
    //This class handles generating npc classes (backgrounds)
    [Serializable]
    class Class_Background
    {
        private static readonly string[] Classes =
            { "Noble", "Merchant", "Blacksmith", "Clergy", "Wizard", "Guard", "Warrior", "Criminal", "Commoner" };

        /// <summary>
        /// Each call makes a new Random, and Next's exclusive upper bound makes every index from 0
        /// to 8 possible.
        /// </summary>
        public string RandomClass()
        {
            Random rnd = new Random();

            return Classes[rnd.Next(0, Classes.Length)];
        }
    }
}
