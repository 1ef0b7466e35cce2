/*
 * Pairs a race name with its share of the town as a whole-number percent; RandomTown multiplies
 * the town size by this share, divides by 100 and skips a share of 0.
 */
using System;

namespace NPC_Generator
{
    //This class will denote how many percentages of races
    [Serializable]
    public class RacePercentNode
    {
        private string Race;
        private int Percent;

        public RacePercentNode()
        {
            
        }

        public void setRace(string RaceIN)
        {
            Race = RaceIN;
        }

        public void setPercent(int PercentIN)
        {
            Percent = PercentIN;
        }

        public string getRace()
        {
            return Race;
        }

        public int getPercent()
        {
            return Percent;
        }
    }
}
