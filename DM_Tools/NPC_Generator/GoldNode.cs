/*
 * Holds a purse of five coin counts that start at zero. Each change method adds a signed amount
 * but floors the count at zero on withdrawals, the getters return the counts as strings, and
 * printGold writes all five on one console line.
 */
using System;

namespace NPC_Generator
{
    /// <summary>
    /// Marks the type for runtime serialization, which covers the five private count fields below.
    /// </summary>
    [System.Serializable]
    public class GoldNode
    {
        /// <summary>
        /// Count per denomination. Subtractions through the change methods floor each count at 0.
        /// </summary>
        private int Platinum;
        private int Gold;
        private int Electrum;
        private int Silver;
        private int Copper;

        public GoldNode()
        {
        }

        /// <summary>
        /// Adds a signed amount, and a withdrawal larger than the balance empties the count instead
        /// of making it negative. For example, with Platinum at 5, an input of -8 sets it to 0 and
        /// an input of -3 leaves 2.
        /// </summary>
        public void changePlatinum(int PlatinumIN)
        {
            if (PlatinumIN < 0)
            {
                if (Platinum + PlatinumIN < 0)
                {
                    this.Platinum = 0;
                }
                else
                {
                    this.Platinum = this.Platinum + PlatinumIN;
                }
            }
            else
            {
                // Deposits are added with no upper bound.
                this.Platinum = this.Platinum + PlatinumIN;
            }
        }

        /// <summary>
        /// Same floor-at-zero rule as changePlatinum: with Gold at 4, an input of -4 gives 0
        /// through the addition branch, and -5 gives 0 through the clamp.
        /// </summary>
        public void changeGold(int GoldIN)
        {
            if (GoldIN < 0)
            {
                if (Gold + GoldIN < 0)
                {
                    this.Gold = 0;
                }
                else
                {
                    this.Gold = this.Gold + GoldIN;
                }
            }
            else
            {
                this.Gold = this.Gold + GoldIN;
            }
        }

        public void changeElectrum(int ElectrumIN)
        {
            if (ElectrumIN < 0)
            {
                if (Electrum + ElectrumIN < 0)
                {
                    this.Electrum = 0;
                }
                else
                {
                    this.Electrum = this.Electrum + ElectrumIN;
                }
            }
            else
            {
                this.Electrum = this.Electrum + ElectrumIN;
            }
        }

        public void changeSilver(int SilverIN)
        {
            if (SilverIN < 0)
            {
                if (Silver + SilverIN < 0)
                {
                    this.Silver = 0;
                }
                else
                {
                    this.Silver = this.Silver + SilverIN;
                }
            }
            else
            {
                this.Silver = this.Silver + SilverIN;
            }
        }

        /// <summary>
        /// Getters return decimal strings rather than ints, so callers must parse them before doing
        /// arithmetic.
        /// </summary>
        public string getCopper()
        {
            return Convert.ToString(this.Copper);
        }

        public string getPlatinum()
        {
            return Convert.ToString(this.Platinum);
        }

        public string getGold()
        {
            return Convert.ToString(this.Gold);
        }

        public string getElectrum()
        {
            return Convert.ToString(this.Electrum);
        }

        public string getSilver()
        {
            return Convert.ToString(this.Silver);
        }

        /// <summary>
        /// Copper follows the same rule: with Copper at 10, an input of -25 gives 0 and an input of
        /// +25 gives 35.
        /// </summary>
        public void changeCopper(int CopperIN)
        {
            if (CopperIN < 0)
            {
                if (Copper + CopperIN < 0)
                {
                    this.Copper = 0;
                }
                else
                {
                    this.Copper = this.Copper + CopperIN;
                }
            }
            else
            {
                this.Copper = this.Copper + CopperIN;
            }
        }
        
        /// <summary>
        /// Writes the counts from highest to lowest denomination, space-separated on one line, and
        /// ends the line after copper.
        /// </summary>
        public void printGold()
        {
            System.Console.Write("Platinum " + this.Platinum.ToString() + " ");
            System.Console.Write("Gold " + this.Gold.ToString() + " ");
            System.Console.Write("Electrum " + this.Electrum.ToString() + " ");
            System.Console.Write("Silver " + this.Silver.ToString() + " ");
            System.Console.WriteLine("Copper " + this.Copper.ToString());
        }
    }
}
