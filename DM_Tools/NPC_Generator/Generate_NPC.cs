/*
 * Builds a random Person by making one generator object per trait and filling the person in a
 * fixed order, because later draws read traits set earlier. Race feeds stats, alignment, names and
 * age; class feeds stats and inventory; gender feeds the first name; alignment feeds personality.
 * The three overloads keep that order and differ only in what the caller fixes: nothing; race,
 * surname and a wealth condition; or race, class and first name. Only the parameterless overload
 * echoes the result to the console.
 */
using System;

namespace NPC_Generator
{
    class Generate_NPC
    {
        /// <summary>
        /// Shared by the first two overloads, so successive NPCs from one instance take their
        /// gender from one random sequence; Next(0, 2) yields 0 or 1, an even split.
        /// </summary>
        private Random Gender = new Random();

        /// <summary>
        /// Nothing is fixed by the caller, so race is rolled first: nearly every later step reads
        /// getRace().
        /// </summary>
        public Person Random_Generate_NPC()
        {
            Person returner = new Person();
            Race ToGenerate = new Race();
            Character_Stats ToGenerateStats = new Character_Stats();
            Age ToGenerateAge = new Age();
            Class_Background Generate_Class = new Class_Background();
            Alignment Generate_Alignment = new Alignment();
            Personality GeneratePersonality = new Personality();
            FirstName First = new FirstName();
            LastName Last = new LastName();
            NPCFolder.Inventory generateInv = new NPCFolder.Inventory();
            Wealth NPCWealth = new Wealth();

            returner.ChangeRace(ToGenerate.RandomRace());
            returner.ChangeClassBackground(Generate_Class.RandomClass());
            // Stats need both class and race, so this call has to stay after the two Change calls
            // above it.
            returner.ChangeStats
                (ToGenerateStats.RandomStats(returner.getClass(), returner.getRace()));
            returner.ChangeAlignment(Generate_Alignment.RollAlignment(returner.getRace()));
            if (Gender.Next(0, 2) == 0)
            {
                returner.ChangeGender("Male");
            }
            else
            {
                returner.ChangeGender("Female");
            }

            // The first name depends on race and gender, so it must follow the gender roll.
            returner.ChangeFirstName(First.RandomFirstName(returner.getRace(), returner.getGender()));
            returner.ChangeLastName(Last.RandomLastName(returner.getRace()));
            returner.ChangeAge(ToGenerateAge.RandomAge(returner.getRace()));
            returner.ChangeInventory(generateInv.GenerateInventory(returner.getClass()));
            // Wealth uses the fixed condition "Fine" and receives the whole person, after race,
            // class, age and inventory have been set.
            returner.changeGoldNode(NPCWealth.randomWealth("Fine", returner));
            returner.ChangePersonality(GeneratePersonality.generatePersonality(returner.getAlignment()));


            // Prints each stat on its own line, then the other traits. First and last name are
            // written with no separator, so any space between them has to come from the stored
            // strings.
            foreach (int Stat in returner.getStats())
            {
                Console.WriteLine(Stat);
            }
            Console.Write(returner.getFirstName());
            Console.WriteLine(returner.getLastName());
            Console.WriteLine(returner.getGender());
            Console.WriteLine("Age " + returner.getAge().ToString());
            Console.WriteLine(returner.getRace());
            Console.WriteLine(returner.getClass());
            Console.WriteLine(returner.getAlignment());
            Console.WriteLine(returner.getPersonality());
            return returner;
        }

        /// <summary>
        /// Race goes to the Person constructor and the surname is stored as given, so only the
        /// remaining traits are rolled. conditionIN takes the place of the fixed "Fine" wealth
        /// condition.
        /// </summary>
        public Person Random_Generate_NPC(string conditionIN, string RaceIN, string LastNameIN, bool fam)
        {
            Person returner = new Person(RaceIN);
            Character_Stats ToGenerateStats = new Character_Stats();
            Age ToGenerateAge = new Age();
            Class_Background Generate_Class = new Class_Background();
            Alignment Generate_Alignment = new Alignment();
            Personality GeneratePersonality = new Personality();
            FirstName First = new FirstName();
            Wealth NPCWealth = new Wealth();

            NPCFolder.Inventory generateInv = new NPCFolder.Inventory();

            returner.ChangeClassBackground(Generate_Class.RandomClass());
            returner.ChangeStats
                (ToGenerateStats.RandomStats(returner.getClass(), returner.getRace()));
            returner.ChangeAlignment(Generate_Alignment.RollAlignment(returner.getRace()));
            if (Gender.Next(0, 2) == 0)
            {
                returner.ChangeGender("Male");
            }
            else
            {
                returner.ChangeGender("Female");
            }

            returner.ChangeFirstName(First.RandomFirstName(returner.getRace(), returner.getGender()));
            returner.ChangeLastName(LastNameIN);
            returner.ChangeAge(ToGenerateAge.RandomAge(returner.getRace()));
            // Here wealth is drawn before ChangeInventory, which is the reverse of the first
            // overload's order.
            returner.changeGoldNode(NPCWealth.randomWealth(conditionIN, returner));
            returner.ChangeInventory(generateInv.GenerateInventory(returner.getClass()));


            returner.ChangePersonality(GeneratePersonality.generatePersonality(returner.getAlignment()));
            return returner;
        }

        /// <summary>
        /// Race, class and first name come from the caller: ClassIN is stored as given rather than
        /// rolled, and no surname is set.
        /// </summary>
        public Person Random_Generate_NPC(string RaceIN, string ClassIN, string NameIN)
        {
            Person returner = new Person(RaceIN);
            Character_Stats ToGenerateStats = new Character_Stats();
            Age ToGenerateAge = new Age();
            Class_Background Generate_Class = new Class_Background();
            Alignment Generate_Alignment = new Alignment();
            Personality GeneratePersonality = new Personality();
            FirstName First = new FirstName();
            LastName LAST = new LastName();
            Wealth NPCWealth = new Wealth();

            // This local Random hides the Gender field, so this overload draws gender from a new
            // generator on every call.
            Random Gender = new Random();

            NPCFolder.Inventory generateInv = new NPCFolder.Inventory();

            returner.ChangeClassBackground(ClassIN);
            returner.ChangeStats
                (ToGenerateStats.RandomStats(returner.getClass(), returner.getRace()));
            returner.ChangeAlignment(Generate_Alignment.RollAlignment(returner.getRace()));
            if (Gender.Next(0, 2) == 0)
            {
                returner.ChangeGender("Male");
            }
            else
            {
                returner.ChangeGender("Female");
            }

            returner.ChangeFirstName(NameIN);
            
            returner.ChangeAge(ToGenerateAge.RandomAge(RaceIN));
            // Uses the fixed "Fine" wealth condition, as the first overload does.
            returner.changeGoldNode(NPCWealth.randomWealth("Fine",returner));
            returner.ChangeInventory(generateInv.GenerateInventory(returner.getClass()));

            returner.ChangePersonality(GeneratePersonality.generatePersonality(returner.getAlignment()));
            return returner;
        }
       
    }
}
