/*
 * Holds one character's identity text, combat numbers, wealth and inventory, plus a separate store
 * inventory and store wealth, and saves the whole object to the app data folder with
 * BinaryFormatter. The first-name, last-name, race and class setters rebuild the public name, so
 * name only stays current when those setters are used. HP moves through UpdateHealth, which clamps
 * it against MaxHP. Several getters and PrintData use Stats, Inventory, Wealth or StoreWealth
 * directly, so a caller must set those through a constructor or a change method first.
 */
using System;
using System.Collections.Generic;
using DM_Tools.NPCgenerator;
using NPC_and_Merchant;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Xamarin.Essentials;

namespace NPC_Generator {
    /// <summary>
    /// BinaryFormatter needs this attribute on Person and on every object its fields reach
    /// (GoldNode, Node, Attacks, Skills, LegendaryActions); otherwise savePerson throws a
    /// SerializationException.
    /// </summary>
    [Serializable()]
    public class Person {
        private string FirstName = "";
        private string LastName = "";
        /// <summary>
        /// Built as FirstName + LastName + "(" + Race + ": " + ClassBackground + ")" by the Change
        /// setters, and also used to name the save file.
        /// </summary>
        public string name { get; set; }
        public string Race { get; set; }
        private string Gender;
        private string ClassBackground = "";
        private string playerName;
        private string Background;
        private string Alignment;
        /// <summary>
        /// Same text generatePersonality returns for an alignment it does not recognise.
        /// </summary>
        private string Personality = "It's great";

        private string ProfandAbilities;
        private string size;

        // <data> info ect below
        // ------------------------------------
        private List<string> Senses;
        /// <summary>
        /// The long constructor replaces this empty list with the caller's list, which may be null.
        /// </summary>
        private List<string> Languages = new List<string>();
        public int MaxHP { get; set; }
        /// <summary>
        /// Set to the starting value by two constructors, but UpdateHealth only changes HP, so
        /// after damage Health and HP differ.
        /// </summary>
        private int Health;
        private int Iniative;
        private int SpeedWalk;
        private int SpeedFly;
        private int SpeedSwim;
        private int ProfBonus;
        private int Level;
        private int experience;
        private int Age;
        private int HitDie;
        private int HitDiceCount;
        private int DeathSaveSuccess;
        private int DeathSaveFail;
        private int TempHP;
        private int spellCastingAbility;
        private int spellBonus;
        /// <summary>
        /// A float, so fractional ratings fit; the long constructor passes an int, which converts
        /// without loss.
        /// </summary>
        private float ChallengeRating;
        private int XPWorth;
        private bool Legendary;
        private bool Inspiration;
        /// <summary>
        /// Only set through changeGoldNode; getWealth and PrintData read it without a null check.
        /// </summary>
        private GoldNode Wealth;
        /// <summary>
        /// Created by three of the four constructors; the long constructor leaves it null until
        /// changeStoreWealth is called.
        /// </summary>
        private GoldNode StoreWealth;
        private List<string> DamageResistance;
        private List<string> damageImmunity;
        private List<string> damageVulnerability;
        private List<string> ConditionImmunities;
        private List<Attacks> attackSet;
        private List<int> Stats;
        private List<LegendaryActions> legendaryActions;
        private List<Node> Inventory;
        private List<Node> StoreInventory = new List<Node>();
        /// <summary>
        /// Default skill set; the long constructor replaces it with the caller's.
        /// </summary>
        private Skills SkillSet = new Skills(null);
        public string combatInfo { get; set; }
        private List<Attacks> combatOptions = new List<Attacks>();
        // ------------------------------------

        // Displays strings
        public string hpInfo { get; set; }
        /// <summary>
        /// Current hit points, kept within 0..MaxHP by UpdateHealth.
        /// </summary>
        public int HP { get; set; }
        public int init { get; set; }
        public int roll { get; set; }
        public int ArmorClass { get; set; }
        /// <summary>
        /// Leaves Stats, Inventory and Wealth null, so PrintData and getWealth fail until they are
        /// set.
        /// </summary>
        public Person() {
            StoreInventory = new List<Node>();
            StoreWealth = new GoldNode();
        }
        public Person(string RaceIN) {
            Race = RaceIN;
            StoreInventory = new List<Node>();
            StoreWealth = new GoldNode();
        }
        /// <summary>
        /// Keeps the caller's list objects, so later edits to those lists show up in this Person.
        /// Health and HP both start at MaxHP.
        /// </summary>
        public Person(string RaceIN, int ACIN, int MaxHPIN, int speedWalkIN, int speedSwimIN, int speedFlyIN, List<Attacks> attacksIN,
            List<int> statsIN, Skills skillsIN, List<LegendaryActions> legendaryActionsIN, List<String> damageResistIN, List<String> damageVulnerabilityIN
            , List<string> damageImmunityIN, List<string> conditionImmunitiesIN, List<string> sensesIN, List<string> languagesIN, int challengeIN, int xpIN, string sizeIN, bool legend) {

            Race = RaceIN;
            ArmorClass = ACIN;
            MaxHP = MaxHPIN;
            Health = MaxHP;
            HP = MaxHPIN;
            SpeedWalk = speedWalkIN;
            SpeedSwim = speedSwimIN;
            SpeedFly = speedFlyIN;
            Stats = statsIN;
            attackSet = attacksIN;
            SkillSet = skillsIN;
            damageImmunity = damageImmunityIN;
            DamageResistance = damageResistIN;
            damageVulnerability = damageVulnerabilityIN;
            Senses = sensesIN;
            Languages = languagesIN;
            ChallengeRating = challengeIN;
            XPWorth = xpIN;
            legendaryActions = legendaryActionsIN;
            size = sizeIN;
            Legendary = legend;
        }
        /// <summary>
        /// Short form with only race, armor class and hit points; HP, Health and MaxHP all start at
        /// HPIN, and the rating defaults to 0.
        /// </summary>
        public Person(string RaceIN, int ACIN, int HPIN, float ChallengeIN = 0) {
            Race = RaceIN;
            ArmorClass = ACIN;
            MaxHP = HPIN;
            Health = HPIN;
            HP = HPIN;
            ChallengeRating = ChallengeIN;
            StoreWealth = new GoldNode();
        }


        /// <summary>
        /// The lock stops two threads from writing the same Person's file at once on this instance.
        /// </summary>
        public void savePerson() {
            lock (this) {

                // Save to a file to not lose progress (Run while leaving page/app to save)
                // ------------------------------------
                var bf = new BinaryFormatter();

                // With name "TorVane(Elf: Rogue)" and Race "Elf" this gives "TorVane(Elf:
                // Rogue)Elf.player"; two Persons with the same name and race share one file, so
                // the later save replaces the earlier.
                var fn = name + Race + ".player";

                // Path to file
                var filename = Path.Combine(FileSystem.AppDataDirectory, fn);

                // If existing, delete to overwrite
                if (File.Exists(filename)) {
                    // The old file is removed first, so the new stream writes a fresh file.
                    File.Delete(filename);
                    using (var file = new FileStream(filename, FileMode.Create)) {
                        bf.Serialize(file, this); // Serialize the Person
                        file.Close();
                    }
                }
                else { // If new dude, just save him.
                    using (var file = new FileStream(filename, FileMode.Create)) {
                        bf.Serialize(file, this); // Serialize the Person
                        file.Close();
                    }
                }
                // ------------------------------------
            }
        }
        /// <summary>
        /// Appends the item; the same item can be added more than once.
        /// </summary>
        public void changeStoreInventory(Node itemIN) {
            StoreInventory.Add(itemIN);
        }
        /// <summary>
        /// Stores the given node itself, so later changes to it by the caller show up here.
        /// </summary>
        public void changeStoreWealth(GoldNode StoreWealthIN) {
            StoreWealth = StoreWealthIN;
        }
        public string getStoreWealth() {
            // Gives text such as "Copper 3 Silver 0 Electrum 0 Gold 12 Platinum 1"; StoreWealth
            // must not be null.
            return "Copper " + StoreWealth.getCopper() + " Silver " + StoreWealth.getSilver() + " Electrum " + StoreWealth.getElectrum() + " Gold " + StoreWealth.getGold() + " Platinum " + StoreWealth.getPlatinum();
        }
        public GoldNode getWealthNode() {
            return Wealth;
        }
        public GoldNode getStoreWealthNode() {
            return StoreWealth;
        }
        public List<Node> getStoreInventory() {
            return StoreInventory;
        }
        /// <summary>
        /// FirstName and LastName print on one line with no space between them, the way name joins
        /// them.
        /// </summary>
        public void PrintData() {
            Console.WriteLine("-------------------------------");
            Console.Write(FirstName);
            Console.WriteLine(LastName);
            Console.WriteLine(Gender);
            Console.WriteLine("Age " + Age);
            foreach (var a in Stats) {
                Console.WriteLine(a);
            }
            Console.WriteLine(Race);
            Console.WriteLine(ClassBackground);
            Console.WriteLine(Alignment);
            Console.WriteLine(Personality);
            foreach (var a in Inventory) {
                Console.Write(a.AccessName() + " ");
            }
            Console.WriteLine();
            Wealth.printGold();
            Console.WriteLine("-------------------------------");
        }

        // CHANGES!
        public void ChangeAlignment(string AlignmentIN) {
            Alignment = AlignmentIN;
        }
        public void ChangeInventory(List<Node> InventoryIN) {
            Inventory = InventoryIN;
        }
        /// <summary>
        /// Rebuilds name so it shows the new race.
        /// </summary>
        public void ChangeRace(string RaceIN) {
            Race = RaceIN;
            // Example: "Tor", "Vane", "Elf", "Rogue" gives "TorVane(Elf: Rogue)"; while the class
            // is still "" it gives "TorVane(Elf: )".
            name = FirstName + LastName + "(" + Race + ": " + ClassBackground + ")";
        }
        public void ChangeStats(List<int> StatsIN) {
            Stats = StatsIN;
        }
        public void ChangeClassBackground(string ClassBackgroundIN) {
            ClassBackground = ClassBackgroundIN;
            name = FirstName + LastName + "(" + Race + ": " + ClassBackground + ")";
        }
        public void ChangeGender(string GenderIN) {
            Gender = GenderIN;
        }
        public void ChangeFirstName(string FirstNameIN) {
            FirstName = FirstNameIN;
            name = FirstNameIN + LastName + "(" + Race + ": " + ClassBackground + ")";
        }
        public void ChangeLastName(string LastNameIN) {
            LastName = LastNameIN;
            name = FirstName + LastNameIN + "(" + Race + ": " + ClassBackground + ")";
        }
        public void ChangeAge(int AgeIN) {
            Age = AgeIN;
        }
        public void ChangePersonality(string PersonalityIN) {
            Personality = PersonalityIN;
        }
        /// <summary>
        /// Changes only MaxHP; a current HP above the new maximum is not clamped until the next
        /// UpdateHealth.
        /// </summary>
        public void setHP(int hpIN) {
            MaxHP = hpIN;
        }
        /// <summary>
        /// Adds a signed change and clamps it to 0..MaxHP: with HP 5 and MaxHP 12, -8 gives -3 and
        /// becomes 0, and +10 gives 15 and becomes 12.
        /// </summary>
        public void UpdateHealth(int hpIN) {
            HP += hpIN;
            if (HP < 0) {
                HP = 0;
            }
            if (HP > MaxHP) {
                HP = MaxHP;
            }
        }
        public void setAC(int acIN) {
            ArmorClass = acIN;
        }
        public void setInt () {
            // Ability modifier rounded down: Stats[2] of 15 gives 2.5, which floors to 2; 7 gives
            // -1.5, which floors to -2. Stats must hold at least three entries.
            Iniative = (int)Math.Floor((Stats[2] - 10) / 2.0);
        }

        // GETS!
        public int getAC() {
            return ArmorClass;
        }
        public string getRace() {
            return Race;
        }
        public string getClass() {
            return ClassBackground;
        }
        public List<int> getStats() {
            return Stats;
        }
        public string getAlignment() {
            return Alignment;
        }
        public string getGender() {
            return Gender;
        }
        public string getPersonality() {
            return Personality;
        }
        public string getFirstName() {
            return FirstName;
        }
        public string getLastName() {
            return LastName;
        }
        public int getAge() {
            return Age;
        }
        public void changeGoldNode(GoldNode WealthIN) {
            Wealth = WealthIN;
        }
        public string getWealth() {
            // Wealth must have been set through changeGoldNode, or this throws.
            return "Copper " + Wealth.getCopper() + " Silver " + Wealth.getSilver() + " Electrum " + Wealth.getElectrum() + " Gold " + Wealth.getGold() +  " Platinum " + Wealth.getPlatinum();
        }
        public List<Node> getInventory() {
            return Inventory;
        }
        public float getCR() {
            return ChallengeRating;
        }
    }
}
