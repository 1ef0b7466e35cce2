/*
 * Rolls an alignment for a race by drawing two independent numbers, one for the law–chaos axis and
 * one for the good–evil axis. Each number is mapped to a word through thresholds set per race.
 * Most races draw from 0 to 33, so one outcome dominates, a middle band takes most of the rest and
 * the single value 33 gives a rare result. Human, and one axis each of Gnome, Rock Gnome and
 * Half-Elf, use an even three-way draw instead. The two words are joined, a double neutral
 * collapses to one word, and unlisted race names fall through to a fixed placeholder string.
 */
using System;

namespace NPC_Generator
{
   /// <summary>
   /// One instance can be reused; its Random and the two part fields carry over from call to call.
   /// </summary>
   internal class Alignment
    {
        /// <summary>
        /// Kept as a field so that successive calls on the same instance continue one random
        /// sequence.
        /// </summary>
        Random rnd = new Random();
        /// <summary>
        /// Holds the law–chaos word with a trailing space, so that joining it to GE gives "Lawful
        /// Good" without adding a separator.
        /// </summary>
        string LC;
        /// <summary>
        /// Holds the good–evil word with no trailing space. Both fields keep the previous call's
        /// values, but every race branch assigns both before reading them, because each threshold
        /// chain covers its whole draw range.
        /// </summary>
        string GE;
        public Alignment()
        { }
        /// <summary>
        /// Compares RaceIN exactly and case-sensitively; the first matching branch returns, so only
        /// one branch runs per call.
        /// </summary>
        public string RollAlignment(string RaceIN) {
            
            if (RaceIN == "Human")
            {
                           // Next(0, 3) yields 0, 1 or 2, giving Lawful, Neutral and Chaotic one
                           // chance in three each.
                           int Lawful = rnd.Next(0, 3);
                           int Good = rnd.Next(0, 3);
                if(Lawful == 0)
                {
                    LC = "Lawful ";
                }
                if(Lawful == 1)
                {
                    LC = "Neutral ";
                }
                if(Lawful == 2)
                {
                    LC = "Chaotic ";
                }
                if(Good == 0)
                {
                    GE = "Good";
                }
                if(Good == 1)
                {
                    GE = "Neutral";
                }
                if(Good == 2)
                {
                    GE = "Evil";
                }
                // Only "Neutral " and "Neutral" can be equal after trimming, since the two axes
                // share no other word; the trim removes LC's trailing space.
                if(LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                // Example: Lawful 2 and Good 0 give "Chaotic " + "Good" = "Chaotic Good".
                return LC + GE;
            }
            if(RaceIN == "Hill Dwarf")
            {
                // Next(0, 34) yields 34 values, 0 through 33, which the chains below split into
                // weighted bands.
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                // 0–27 gives Lawful 28 of 34 draws, 28–32 gives Neutral 5, and 33 alone gives
                // Chaotic 1.
                if (Lawful <= 27)
                {
                    LC = "Lawful ";
                }
                else if (Lawful >= 28 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Chaotic ";
                }
                // Good takes 24 of 34 draws (0–23), Neutral takes 9 (24–32) and Evil takes 1 (33).
                // Example: Lawful 30 and Good 25 are both Neutral, so the call returns "Neutral".
                if (Good <= 23)
                {
                    GE = "Good";
                }
                else if (Good >= 24 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Evil";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            // Same thresholds as "Hill Dwarf", so both names give the same distribution.
            if (RaceIN == "Dwarf")
            {
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                if (Lawful <= 27)
                {
                    LC = "Lawful ";
                }
                else if (Lawful >= 28 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Chaotic ";
                }
                if (Good <= 23)
                {
                    GE = "Good";
                }
                else if (Good >= 24 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Evil";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            if (RaceIN == "High Elf")
            {
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                // The law–chaos words are swapped compared with the dwarf branches: Chaotic takes
                // 28 of 34 draws and Lawful only the single value 33.
                if (Lawful <= 27)
                {
                    LC = "Chaotic ";
                }
                else if (Lawful >= 28 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Lawful ";
                }
                // Good is widened to 0–28, which is 29 of 34 draws, leaving 4 for Neutral and 1
                // for Evil.
                if (Good <= 28)
                {
                    GE = "Good";
                }
                else if (Good >= 29 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Evil";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            // Same as "High Elf" on the law–chaos axis, but good–evil uses the dwarf split of 24,
            // 9 and 1.
            if (RaceIN == "Elf")
            {
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                if (Lawful <= 27)
                {
                    LC = "Chaotic ";
                }
                else if (Lawful >= 28 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Lawful ";
                }
                if (Good <= 23)
                {
                    GE = "Good";
                }
                else if (Good >= 24 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Evil";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            if (RaceIN == "Halfling")
            {
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                // Both axes favour their first word with 30 of 34 draws (0–29), give 3 to Neutral
                // and 1 to the opposite extreme.
                if (Lawful <= 29)
                {
                    LC = "Lawful ";
                }
                else if (Lawful >= 30 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Chaotic ";
                }
                if (Good <= 29)
                {
                    GE = "Good";
                }
                else if (Good >= 30 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Evil";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            if (RaceIN == "Dragonborn")
            {
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                // Here the middle band is Chaotic rather than Neutral: Lawful gets 16 of 34 draws,
                // Chaotic 17 and Neutral only 1.
                if (Lawful <= 15)
                {
                    LC = "Lawful ";
                }
                else if (Lawful >= 16 && Lawful <= 32)
                {
                    LC = "Chaotic ";
                }
                else if (Lawful == 33)
                {
                    LC = "Neutral ";
                }
                // Evil takes the middle band 24–32 (9 of 34) and Neutral only the value 33. A
                // plain "Neutral" result therefore needs both draws to be 33, a chance of 1 in
                // 1156.
                if (Good <= 23)
                {
                    GE = "Good";
                }
                else if (Good >= 24 && Good <= 32)
                {
                    GE = "Evil";
                }
                else if (Good == 33)
                {
                    GE = "Neutral";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            if (RaceIN == "Gnome")
            {
                // The law–chaos axis uses an even three-way draw, while good–evil keeps the
                // weighted 0–33 split.
                int Lawful = rnd.Next(0, 3);
                int Good = rnd.Next(0, 34);
                if (Lawful == 0)
                {
                    LC = "Lawful ";
                }
                if (Lawful == 1)
                {
                    LC = "Neutral ";
                }
                if (Lawful == 2)
                {
                    LC = "Chaotic ";
                }
                if (Good <= 23)
                {
                    GE = "Good";
                }
                else if (Good >= 24 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Evil";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            if (RaceIN == "Rock Gnome")
            {
                // Identical to "Gnome", so both names share one distribution.
                int Lawful = rnd.Next(0, 3);
                int Good = rnd.Next(0, 34);
                if (Lawful == 0)
                {
                    LC = "Lawful ";
                }
                if (Lawful == 1)
                {
                    LC = "Neutral ";
                }
                if (Lawful == 2)
                {
                    LC = "Chaotic ";
                }
                if (Good <= 23)
                {
                    GE = "Good";
                }
                else if (Good >= 24 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Evil";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            if (RaceIN == "Half-Elf")
            {
                int Lawful = rnd.Next(0, 34);
                // Reverses the Gnome pattern: law–chaos is weighted toward Chaotic and good–evil
                // is an even three-way draw.
                int Good = rnd.Next(0, 3);
                if (Lawful <= 27)
                {
                    LC = "Chaotic ";
                }
                else if (Lawful >= 28 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Lawful ";
                }
                // In this branch 1 maps to Evil and 2 to Neutral, unlike the Human branch; each
                // still has one chance in three.
                if (Good == 0)
                {
                    GE = "Good";
                }
                if (Good == 1)
                {
                    GE = "Evil";
                }
                if (Good == 2)
                {
                    GE = "Neutral";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            if (RaceIN == "Half-Orc")
            {
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                if (Lawful <= 27)
                {
                    LC = "Chaotic ";
                }
                else if (Lawful >= 28 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Lawful ";
                }
                // Evil takes 30 of 34 draws, Neutral 3 and Good only the value 33.
                if (Good <= 29)
                {
                    GE = "Evil";
                }
                else if (Good >= 30 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Good";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            // Same weights as "Half-Orc" on both axes.
            if (RaceIN == "Tiefling")
            {
                int Lawful = rnd.Next(0, 34);
                int Good = rnd.Next(0, 34);
                if (Lawful <= 27)
                {
                    LC = "Chaotic ";
                }
                else if (Lawful >= 28 && Lawful <= 32)
                {
                    LC = "Neutral ";
                }
                else if (Lawful == 33)
                {
                    LC = "Lawful ";
                }
                if (Good <= 29)
                {
                    GE = "Evil";
                }
                else if (Good >= 30 && Good <= 32)
                {
                    GE = "Neutral";
                }
                else if (Good == 33)
                {
                    GE = "Good";
                }
                if (LC.Trim() == GE.Trim())//checks if both are neutral
                {
                    return "Neutral";
                }
                return LC + GE;
            }
            // Returned for any name that no branch matches, including null, and LC and GE are left
            // untouched.
            return "Uknown";
        }
        
    }
}
