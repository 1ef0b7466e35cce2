/*
 * Picks a random age for a character from a fixed range for each race, matching the race name
 * exactly and case-sensitively. Any name not listed, null included, returns 0. Each call builds
 * its own Random and then tests every race name in turn.
 */
using System;

namespace NPC_Generator
{
   internal class Age
    {
        
        public Age()
        { }
        /// <summary>
        /// Random.Next excludes its upper bound, so "Human" yields 14 to 64 and "Elf" yields 68 to
        /// 519.
        /// </summary>
        public int RandomAge(string RaceIN)
        {
            // Stays 0 when RaceIN matches none of the names below.
            int Age = 0;
            var rnd = new Random();
                if (RaceIN == "Human")
                {
                    Age = rnd.Next(14, 65);
                }
                if(RaceIN == "Hill Dwarf")
                    {
                    Age = rnd.Next(44, 315);
                    }
                if (RaceIN == "Dwarf")
                {
                    Age = rnd.Next(44, 315);
                }
                if (RaceIN == "High Elf")
                {
                    Age = rnd.Next(68, 520);
                }
                if (RaceIN == "Elf")
                {
                    Age = rnd.Next(68, 520);
                }
                if (RaceIN == "Halfling")
                {
                    Age = rnd.Next(14, 65);
                }
                if (RaceIN == "Dragonborn")
                {
                    Age = rnd.Next(8, 58);
                }
                if (RaceIN == "Gnome")
                {
                    Age = rnd.Next(40, 420);
                }
                if (RaceIN == "Rock Gnome")
                {
                    Age = rnd.Next(40, 420);
                }
                if (RaceIN == "Half-Elf")
                {
                    // Example: "Half-Elf" draws from 14 through 144.
                    Age = rnd.Next(14, 145);
                }
                if (RaceIN == "Half-Orc")
                {
                    Age = rnd.Next(14, 57);
                }
                if (RaceIN == "Tiefling")
                {
                    Age = rnd.Next(14, 80);
                }
            return Age;
        }
    }
}
