/*
 * Rolls coin amounts into a new GoldNode. randomWealth uses capitalised lifestyle names and also
 * stores the result on the person. randomStoreWealth uses lowercase stock levels, only returns the
 * node, and leaves it to the caller to assign it, as RandomTown does with changeStoreWealth. Each
 * call makes its own Random instance.
 */
using System;
using NPC_and_Merchant;

namespace NPC_Generator
{
    class Wealth
    {
        public Wealth()
        {
        }

        ///<summary>
        ///take in a condition based on lifestyle.

        ///poor
        ///healing
        ///fine
        ///healthy
        ///wealthy
        ///</summary>
        public GoldNode randomWealth(string conditionIN, Person personIN)
        {
            // Every Next upper bound is exclusive, so Next(0, 8) gives 0 to 7 and Next(0, 1)
            // always gives 0, meaning Poor and Healing never get platinum and Poor never gets
            // gold.
            Random rnd = new Random();
            GoldNode temp = new GoldNode();

            // A condition that matches none of the five names leaves every coin on the new
            // GoldNode unset before it is stored.
            if (conditionIN == "Poor")
            {
                temp.changePlatinum(rnd.Next(0, 1));
                temp.changeGold(rnd.Next(0, 1));
                temp.changeElectrum(rnd.Next(0, 8));
                temp.changeSilver(rnd.Next(0, 8));
                temp.changeCopper(rnd.Next(0, 15));
            }
            else if (conditionIN == "Healing")
            {
                temp.changePlatinum(rnd.Next(0, 1));
                temp.changeGold(rnd.Next(0, 4));
                temp.changeElectrum(rnd.Next(0, 8));
                temp.changeSilver(rnd.Next(0, 8));
                temp.changeCopper(rnd.Next(0, 15));
            }
            else if (conditionIN == "Fine")
            {
                temp.changePlatinum(rnd.Next(0, 3));
                temp.changeGold(rnd.Next(0, 4));
                temp.changeElectrum(rnd.Next(0, 15));
                temp.changeSilver(rnd.Next(0, 15));
                temp.changeCopper(rnd.Next(0, 15));
            }
            else if (conditionIN == "Healthy")
            {
                temp.changePlatinum(rnd.Next(0, 6));
                temp.changeGold(rnd.Next(0, 15));
                temp.changeElectrum(rnd.Next(0, 15));
                temp.changeSilver(rnd.Next(0, 15));
                temp.changeCopper(rnd.Next(0, 15));
            }
            else if (conditionIN == "Wealthy")
            {
                temp.changePlatinum(rnd.Next(0, 6));
                temp.changeGold(rnd.Next(0, 15));
                temp.changeElectrum(rnd.Next(0, 15));
                temp.changeSilver(rnd.Next(0, 15));
                temp.changeCopper(rnd.Next(0, 15));
            }            

            // The rolled coins are stored on the person as well as returned, so the caller does
            // not need to assign them.
            personIN.changeGoldNode(temp);

            return temp;
        }

        /// <summary>
        /// Accepts "skimpy", "small", "meduim" and "plenty" exactly as spelled; any other value
        /// returns a node with no coins set. personIN is not read or changed here.
        /// </summary>
        public GoldNode randomStoreWealth(string conditionIN, Person personIN)
        {
            Random rnd = new Random();
            GoldNode temp = new GoldNode();

            if (conditionIN == "skimpy")
            {
                // Skimpy stores never get platinum, since Next(0, 1) is always 0, and hold 2 to 9
                // gold and 20 to 99 copper.
                temp.changePlatinum(rnd.Next(0, 1));
                temp.changeGold(rnd.Next(2, 10));
                temp.changeElectrum(rnd.Next(0, 20));
                temp.changeSilver(rnd.Next(5, 30));
                temp.changeCopper(rnd.Next(20, 100));
            }
            else if (conditionIN == "small")
            {
                temp.changePlatinum(rnd.Next(1, 5));
                temp.changeGold(rnd.Next(2, 35));
                temp.changeElectrum(rnd.Next(20, 80));
                temp.changeSilver(rnd.Next(20, 80));
                temp.changeCopper(rnd.Next(40, 100));
            }
            else if (conditionIN == "meduim")
            {
                // The ranges jump sharply at "meduim": platinum 7 to 34 and gold 75 to 299,
                // against 1 to 4 and 2 to 34 for "small".
                temp.changePlatinum(rnd.Next(7, 35));
                temp.changeGold(rnd.Next(75, 300));
                temp.changeElectrum(rnd.Next(30, 90));
                temp.changeSilver(rnd.Next(100, 360));
                temp.changeCopper(rnd.Next(500, 1000));
            }
            else if (conditionIN == "plenty")
            {
                // Plenty gives the widest ranges, for example 35 to 199 platinum and 125 to 999
                // gold.
                temp.changePlatinum(rnd.Next(35, 200));
                temp.changeGold(rnd.Next(125, 1000));
                temp.changeElectrum(rnd.Next(40, 100));
                temp.changeSilver(rnd.Next(200, 800));
                temp.changeCopper(rnd.Next(500, 1200));
            }


            return temp;
        }
    }
}
