/*
 * Picks a random race name for an NPC. The main roll chooses one of nine races with equal odds,
 * and Elf, Gnome and Dwarf then roll again to choose a subrace name. The guideline method returns
 * "Human" whatever race is passed in.
 */
using System;

namespace NPC_Generator
{
    //This class handles generating npc races
    [Serializable]
    class Race
    {
        public string RandomRace()
        {
            string RaceOUT = "Human";
            Random rnd = new Random();

            // Random.Next excludes 9, so values 0 to 8 each give one race with a 1 in 9 chance.
            int tempIN = rnd.Next(0, 9);
            int subRace = 0;

            if (tempIN == 0)
            {
                RaceOUT = "Human";
            }
            else if (tempIN == 1)
            {
                RaceOUT = "Elf";

                // 15 outcomes: 0 to 6 (7 of 15) give High Elf and 7 to 14 (8 of 15) keep Elf.
                subRace = rnd.Next(0, 15);

                if (subRace >= 0 && subRace <= 6)
                {
                    RaceOUT = "High Elf";
                }
                else if (subRace >= 7 && subRace <= 14)
                {
                    RaceOUT = "Elf";
                }
            }
            else if (tempIN == 2)
            {
                RaceOUT = "Half-Elf";
            }
            else if (tempIN == 3)
            {
                RaceOUT = "Half-Orc";
            }
            else if (tempIN == 4)
            {
                RaceOUT = "Gnome";
                // Even split between Gnome and Rock Gnome.
                subRace = rnd.Next(0, 2);

                if (subRace == 0)
                {
                    RaceOUT = "Gnome";
                }
                else
                {
                    RaceOUT = "Rock Gnome";
                }
            }
            else if (tempIN == 5)
            {
                RaceOUT = "Halfling";
            }
            else if (tempIN == 6)
            {
                RaceOUT = "Tiefling";
            }
            else if (tempIN == 7)
            {
                RaceOUT = "Dwarf";
                // Even split between Hill Dwarf and Dwarf.
                subRace = rnd.Next(0, 2);

                if (subRace == 0)
                {
                    RaceOUT = "Hill Dwarf";
                }
                else
                {
                    RaceOUT = "Dwarf";
                }
            }
            else if (tempIN == 8)
            {
                RaceOUT = "Dragonborn";
            }

            return RaceOUT;
        }

        /// <summary>
        /// Ignores RaceIN and always returns "Human".
        /// </summary>
        public string RandomRaceWithGuidlines(string RaceIN)
        {
            return "Human";
        }
    }
}
