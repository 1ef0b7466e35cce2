/*
 * Rolls six NPC ability scores, kept in the fixed order given by the index constants, then adds
 * racial increases chosen by exact race name.
 */
using System;
using System.Collections.Generic;

namespace NPC_Generator
{
    //This class handles generating npc ability scores, always in the order
    //Strength, Dexterity, Constitution, Intelligence, Wisdom, Charisma
    [Serializable]
    class Character_Stats
    {
        /// <summary>
        /// These are indexes into the returned list; the dice loop fills positions 0 to 5 in this
        /// order.
        /// </summary>
        private const int Strength = 0, Dexterity = 1, Constitution = 2, Intelligence = 3, Wisdom = 4, Charisma = 5;

        /// <summary>
        /// This one generator is used for both the dice and the half-elf picks.
        /// </summary>
        private Random rnd = new Random();

        //Rolls 4d6 and drops the lowest for each score, then adds the race's increases (SRD 5.1)
        public List<int> RandomStats(string ClassIN, string RaceIN)
        {
            List<int> StatsOUT = new List<int>();

            for (int i = 0; i < 6; i++)
            {
                // rnd.Next(1, 7) gives 1 to 6. After the ascending sort, index 0 holds the lowest
                // die, which is dropped: rolls 2, 5, 3, 6 sort to 2, 3, 5, 6 and give 3 + 5 + 6 =
                // 14, so every score is 3 to 18 before increases.
                List<int> rolls = new List<int> { rnd.Next(1, 7), rnd.Next(1, 7), rnd.Next(1, 7), rnd.Next(1, 7) };
                rolls.Sort();
                StatsOUT.Add(rolls[1] + rolls[2] + rolls[3]);
            }

            // Race names match exactly and case-sensitively; an unlisted name gets no increase.
            // Human adds 1 to all six scores.
            if (RaceIN == "Human")
            {
                for (int i = 0; i < 6; i++)
                {
                    StatsOUT[i] += 1;
                }
            }
            else if (RaceIN == "High Elf")
            {
                StatsOUT[Dexterity] += 2;
                StatsOUT[Intelligence] += 1;
            }
            else if (RaceIN == "Elf" || RaceIN == "Halfling")
            {
                StatsOUT[Dexterity] += 2;
            }
            else if (RaceIN == "Half-Elf")
            {
                StatsOUT[Charisma] += 2;
                // Two different scores among indexes 0 to 4 get +1. second adds an offset of 1 to
                // 4 and wraps modulo 5, so it never equals first and never reaches Charisma: first
                // 3 with offset 4 gives (3 + 4) % 5 = 2.
                int first = rnd.Next(0, 5);
                int second = (first + rnd.Next(1, 5)) % 5;
                StatsOUT[first] += 1;
                StatsOUT[second] += 1;
            }
            else if (RaceIN == "Half-Orc")
            {
                StatsOUT[Strength] += 2;
                StatsOUT[Constitution] += 1;
            }
            else if (RaceIN == "Gnome")
            {
                StatsOUT[Intelligence] += 2;
            }
            else if (RaceIN == "Rock Gnome")
            {
                StatsOUT[Intelligence] += 2;
                StatsOUT[Constitution] += 1;
            }
            else if (RaceIN == "Tiefling")
            {
                StatsOUT[Charisma] += 2;
                StatsOUT[Intelligence] += 1;
            }
            else if (RaceIN == "Dwarf")
            {
                StatsOUT[Constitution] += 2;
            }
            else if (RaceIN == "Hill Dwarf")
            {
                StatsOUT[Constitution] += 2;
                StatsOUT[Wisdom] += 1;
            }
            else if (RaceIN == "Dragonborn")
            {
                StatsOUT[Strength] += 2;
                StatsOUT[Charisma] += 1;
            }

            return StatsOUT;
        }
    }
}
