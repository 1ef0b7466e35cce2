/*
 * A Xamarin.Forms page that lists an encounter's monsters, either loaded from a saved campaign
 * encounter or generated at random for an environment, difficulty and party. Generation sets a
 * budget of partySize*partyLevel scaled by difficulty. It then draws random monster templates from
 * the environment's array until the budget, a monster cap or 100 draws is reached. Each accepted
 * template is cloned into numbered Person objects. The button handlers share the camp, encounter,
 * currentMonsters, NameIN and encounters fields. addMonster_Clicked can register a new encounter
 * in the campaign before addEncounter_Clicked runs, and addEncounter_Clicked then only saves
 * instead of adding a second copy.
 */
using System;
using System.Collections.Generic;
using DM_Tools.Monster_Library;
using NPC_Generator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DM_Tools.MonsterGenerator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EncounterPage : ContentPage
    {
        /// <summary>
        /// Monsters generated by the campaign-saving constructor; addEncounter_Clicked and
        /// addMonster_Clicked wrap this list in a new Encounter. The other constructors leave it as
        /// this empty list.
        /// </summary>
        List<Person> currentMonsters = new List<Person>();
        /// <summary>
        /// Campaign that encounters are added to, removed from and saved through; the random-only
        /// constructor never sets it.
        /// </summary>
        DM_Tools.Game_Master_Tools.Campaign camp;
        /// <summary>
        /// Stays null on the generating paths until addMonster_Clicked creates and registers one,
        /// and addEncounter_Clicked uses that null check to avoid adding the encounter twice.
        /// </summary>
        DM_Tools.Game_Master_Tools.Encounter encounter;
        /// <summary>
        /// Name given to any Encounter built from currentMonsters.
        /// </summary>
        String NameIN = "";
        /// <summary>
        /// Encounter ListView owned by the calling page; handlers rebind it after the campaign
        /// changes so that page shows the new state.
        /// </summary>
        ListView encounters;
        /// <summary>
        /// Opens an existing campaign encounter. Only the remove, enter-combat and add-monster
        /// buttons are made visible here, not the save button.
        /// </summary>
        public EncounterPage(DM_Tools.Game_Master_Tools.Campaign campIN, DM_Tools.Game_Master_Tools.Encounter encounterIN, ListView encountersIN)
        {
            this.InitializeComponent();


            camp = campIN;
            encounter = encounterIN;
            encounters = encountersIN;
            removeEncounter.IsVisible = true;
            enterCombat.IsVisible = true;
            addMonster.IsVisible = true;
            for(int i = 0; i < encounter.monsterList.Count; i++)
            {
                // Rebuilds the display text every time the page opens, writing it onto the
                // campaign's own Person objects. The format is race, number, AC and MaxHP, e.g.
                // "Goblin 2: 15 AC, 7 HP".
                encounter.monsterList[i].combatInfo = encounter.monsterList[i].getRace() + " " + encounter.monsterList[i].name + ": " + encounter.monsterList[i].getAC() + " AC, " + encounter.monsterList[i].MaxHP + " HP";
            }
            // Binds directly to the stored encounter's list rather than to a new list.
            EncounterListView.ItemsSource = encounter.monsterList;
            
        }


        /// <summary>
        /// Generates a random encounter for display only: no campaign, name or ListView is stored,
        /// no buttons are made visible, and currentMonsters stays empty.
        /// </summary>
        public EncounterPage(String env, String difficulty, int partySize, int partyLevel)
        {
            this.InitializeComponent();
            Random rand = new Random();
            List<Person> monsters = new List<Person>();

            // The base budget is the party size times the party level, e.g. 4 characters at level
            // 5 give 20.
            int xp_threshold = partySize * partyLevel;
            int encounter_threshold = 0;
            int monsterCount = 0;
            int monster_count_max = 0;
            float total_monster_xp = 0;
            int runs = 0;

            // Easy takes a quarter, Medium a third (integer division, so 20 gives 6), Hard a half
            // and Deadly the whole budget. Any other string leaves the threshold at 0, so the loop
            // below never runs and the list stays empty.
            if (difficulty == "Easy")
            {
                encounter_threshold = xp_threshold / 4;
            }
            else if (difficulty == "Medium")
            {
                encounter_threshold = xp_threshold / 3;
            }
            else if (difficulty == "Hard")
            {
                encounter_threshold = xp_threshold / 2;
            }
            else if (difficulty == "Deadly")
            {
                encounter_threshold = xp_threshold;
            }


            // rand.Next(1, 3) returns 1 or 2, so the monster cap is either the party size or
            // double it.
            monster_count_max = partySize;
            monster_count_max *= rand.Next(1, 3);
            // When the cap was doubled, partySize/monster_count_max is 0.5, so the budget is
            // halved to offset the extra bodies. For example, Hard 10 becomes 5. Convert.ToInt32
            // rounds to the nearest integer, with halves going to the even one, so 2.5 becomes 2.
            if (monster_count_max > partySize)
            {
                encounter_threshold = Convert.ToInt32(Convert.ToDouble(encounter_threshold * Convert.ToDouble(Convert.ToDouble(partySize) / Convert.ToDouble(monster_count_max))));
            }


            // Races already placed in this encounter; each race may be accepted only once, so each
            // group's numbering starts at 1 without clashing.
            List<String> monsterTypes = new List<String>();
            // Stops once the summed getCR() values reach the threshold, the monster cap is filled,
            // or 100 draws have been made. Rejected draws still count, which keeps the loop finite
            // when nothing fits.
            while (total_monster_xp < encounter_threshold && runs < 100 && monsterCount < monster_count_max)
            {
                runs++;
                #region Artic
                if(env == "Arctic")
                {
                    // Picks any template from the environment's array; the array must be non-empty
                    // or the index throws.
                    Person newMon = Monsters.Artic[rand.Next(0, Monster_Library.Monsters.Artic.Length)];
                    // The upper bound of Random.Next is exclusive, so with 4 open slots this
                    // yields 1 to 3. With exactly 1 slot left, Next(1, 1) returns 1.
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    // Accepts the draw only if the group's CR cost keeps the total below the
                    // threshold plus 3, letting the encounter overshoot by less than 3. For
                    // example, threshold 10, total 6 and three CR 2 monsters give 12 < 13, so the
                    // draw is accepted and the loop then ends because 12 is at least 10.
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());
                        
                        for (int i = 0; i < instances; i++)
                        {
                            // Builds a fresh Person from the template's race, AC, HP and CR, so
                            // the library array entry itself is not placed in the encounter.
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            // Names are the group index starting at 1, so a group of three is
                            // labelled "1", "2" and "3" alongside their shared race.
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        // Both counters advance only on acceptance; monsterCount gates the cap and
                        // the instance range, and total_monster_xp gates the budget.
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
                #region Coastal
                else if (env == "Coastal")
                {

                    // Each of the remaining environment blocks repeats the Arctic logic against
                    // its own Monsters array; an env string matching none of them makes every draw
                    // a no-op until the 100-draw limit ends the loop.
                    Person newMon = Monsters.Coastal[rand.Next(0, Monster_Library.Monsters.Coastal.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
                #region Desert
                else if (env == "Desert")
                {
                    Person newMon = Monsters.Desert[rand.Next(0, Monster_Library.Monsters.Desert.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Forest
                else if (env == "Forest")
                {
                    Person newMon = Monsters.Forest[rand.Next(0, Monster_Library.Monsters.Forest.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Hill
                else if (env == "Hill")
                {
                    Person newMon = Monsters.Hill[rand.Next(0, Monster_Library.Monsters.Hill.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Mountain
                else if (env == "Mountain")
                {
                    Person newMon = Monsters.Mountain[rand.Next(0, Monster_Library.Monsters.Mountain.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());
                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Swamp
                else if (env == "Swamp")
                {
                    Person newMon = Monsters.Swamp[rand.Next(0, Monster_Library.Monsters.Swamp.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());
                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Underdark
                else if (env == "Underdark")
                {
                    Person newMon = Monsters.UnderDark[rand.Next(0, Monster_Library.Monsters.UnderDark.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Underwater
                else if (env == "Underwater")
                {
                    Person newMon = Monsters.Underwater[rand.Next(0, Monster_Library.Monsters.Underwater.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
                #region Hellish
                else if (env == "Hellish")
                {
                    Person newMon = Monsters.Hellish[rand.Next(0, Monster_Library.Monsters.Hellish.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1); ;
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
            }
            

            // Same display text as for a loaded encounter, written once every monster is
            // generated.
            for(int i = 0; i < monsters.Count; i++)
            {
                monsters[i].combatInfo = monsters[i].getRace() + " " + monsters[i].name + ": " + monsters[i].getAC() + " AC, " + monsters[i].MaxHP + " HP";
            }

            // The generated list is shown but kept nowhere else, so nothing from this constructor
            // can be saved.
            EncounterListView.ItemsSource = monsters;

        }
        /// <summary>
        /// Generates a random encounter the same way as the display-only constructor but keeps what
        /// is needed to save it. It stores the campaign, the caller's ListView and the name, and
        /// shows the save and add-monster buttons.
        /// </summary>
        public EncounterPage(String env, String difficulty, int partySize, int partyLevel, DM_Tools.Game_Master_Tools.Campaign campIN, 
            ListView encountersIN, String nameIN)
        {
            this.InitializeComponent();
            Random rand = new Random();
            List<Person> monsters = new List<Person>();

            // The budget, difficulty split, cap doubling and draw loop below match the
            // display-only constructor step for step.
            int xp_threshold = partySize * partyLevel;
            int encounter_threshold = 0;
            int monsterCount = 0;
            int monster_count_max = 0;
            float total_monster_xp = 0;
            int runs = 0;

            //want to save this encounter to a campaign
            camp = campIN;
            encounters = encountersIN;
            NameIN = nameIN;
            addEncounter.IsVisible = true;
            addMonster.IsVisible = true;
            if (difficulty == "Easy")
            {
                encounter_threshold = xp_threshold / 4;
            }
            else if (difficulty == "Medium")
            {
                encounter_threshold = xp_threshold / 3;
            }
            else if (difficulty == "Hard")
            {
                encounter_threshold = xp_threshold / 2;
            }
            else if (difficulty == "Deadly")
            {
                encounter_threshold = xp_threshold;
            }
            

            // A cap of partySize or 2*partySize; when doubled the threshold is halved just as in
            // the other generating constructor.
            monster_count_max = partySize;
            monster_count_max *= rand.Next(1, 3);
            if (monster_count_max > partySize)
            {
                encounter_threshold = Convert.ToInt32(Convert.ToDouble(encounter_threshold * Convert.ToDouble(Convert.ToDouble(partySize) / Convert.ToDouble(monster_count_max))));
            }


            List<String> monsterTypes = new List<String>();
            // Ends on reaching the budget, filling the cap or after 100 draws, whichever comes
            // first.
            while (total_monster_xp < encounter_threshold && runs < 100 && monsterCount < monster_count_max)
            {
                runs++;
                #region Artic
                if (env == "Arctic")
                {
                    Person newMon = Monsters.Artic[rand.Next(0, Monster_Library.Monsters.Artic.Length)];
                    // Values range from 1 up to one less than the open slots, except that a single
                    // open slot gives 1.
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    // Same acceptance rule: the total must stay below threshold + 3, and each race
                    // may appear only once.
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            // Each instance is a new Person built from the template's values,
                            // numbered within its group by the next line.
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
                #region Coastal
                else if (env == "Coastal")
                {

                    Person newMon = Monsters.Coastal[rand.Next(0, Monster_Library.Monsters.Coastal.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
                #region Desert
                else if (env == "Desert")
                {
                    Person newMon = Monsters.Desert[rand.Next(0, Monster_Library.Monsters.Desert.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Forest
                else if (env == "Forest")
                {
                    Person newMon = Monsters.Forest[rand.Next(0, Monster_Library.Monsters.Forest.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);

                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Hill
                else if (env == "Hill")
                {
                    Person newMon = Monsters.Hill[rand.Next(0, Monster_Library.Monsters.Hill.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Mountain
                else if (env == "Mountain")
                {
                    Person newMon = Monsters.Mountain[rand.Next(0, Monster_Library.Monsters.Mountain.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());
                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Swamp
                else if (env == "Swamp")
                {
                    Person newMon = Monsters.Swamp[rand.Next(0, Monster_Library.Monsters.Swamp.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());
                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Underdark
                else if (env == "Underdark")
                {
                    Person newMon = Monsters.UnderDark[rand.Next(0, Monster_Library.Monsters.UnderDark.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }

                }
                #endregion
                #region Underwater
                else if (env == "Underwater")
                {
                    Person newMon = Monsters.Underwater[rand.Next(0, Monster_Library.Monsters.Underwater.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
                #region Hellish
                else if (env == "Hellish")
                {
                    Person newMon = Monsters.Hellish[rand.Next(0, Monster_Library.Monsters.Hellish.Length)];
                    int instances = rand.Next(1, monster_count_max - monsterCount);
                    if (((newMon.getCR() * instances) + total_monster_xp < encounter_threshold + 3) && !monsterTypes.Contains(newMon.getRace()))
                    {
                        monsterTypes.Add(newMon.getRace());

                        for (int i = 0; i < instances; i++)
                        {
                            Person monster = new Person(newMon.getRace(), newMon.getAC(), newMon.HP, newMon.getCR());
                            monster.name = Convert.ToString(i + 1);
                            monsters.Add(monster);
                        }
                        monsterCount += instances;
                        total_monster_xp += (newMon.getCR() * instances);
                    }
                }
                #endregion
            }


            // Fills the display text before binding so each row shows race, number, AC and MaxHP.
            for (int i = 0; i < monsters.Count; i++)
            {
                monsters[i].combatInfo = monsters[i].getRace() + " " + monsters[i].name + ": " + monsters[i].getAC() + " AC, " + monsters[i].MaxHP + " HP";
            }

            EncounterListView.ItemsSource = monsters;

            // The same list object is both shown and stored, so any later change to it through an
            // Encounter built by the handlers also shows here.
            currentMonsters = monsters; //when adding a random encounter to a campaign
        }

        /// <summary>
        /// Saves the generated monsters as a campaign encounter and returns past the pages that led
        /// here.
        /// </summary>
        async void addEncounter_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                DM_Tools.Game_Master_Tools.Encounter newEncounter = new DM_Tools.Game_Master_Tools.Encounter();
                // The new Encounter shares the currentMonsters list object rather than a copy.
                newEncounter.monsterList = currentMonsters;
                newEncounter.Name = NameIN;
                // When addMonster_Clicked already registered the encounter, the newly built one is
                // dropped and only the save runs.
                if (encounter == null)      //Add Monsters has already put it in the campaign
                    camp.addEncounter(newEncounter);
                camp.saveCampaign();



                //to refresh list
                encounters.ItemsSource = null;
                // Clearing ItemsSource first makes the ListView rebind even if getEncounters hands
                // back the same collection object.
                encounters.ItemsSource = camp.getEncounters();


                
                // Each call removes the page directly beneath this one, so two calls followed by
                // PopAsync take a stack of [A, B, C, this] back to A. With fewer than three pages
                // beneath, the indexing throws and the catch shows the alert, even though the save
                // has already run.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                await Navigation.PopAsync();
                
            }
            catch
            {
                // Catches a failure from any step above, including navigation after a successful
                // save.
                await DisplayAlert("Error", "Sorry, could not add to campaign; please try again", "Okay");
            }
        }

        /// <summary>
        /// Only reachable from the loaded-encounter constructor, where encounter is set; removes
        /// it, saves the campaign and returns to the previous page.
        /// </summary>
        async void removeEncounter_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                camp.removeEncounter(encounter);
                camp.saveCampaign();


                //to refresh list
                encounters.ItemsSource = null;
                // Rebinds through null so the caller's list drops the removed encounter.
                encounters.ItemsSource = camp.getEncounters();


                // A single pop returns to the page that opened this one, unlike the save path,
                // which removes extra pages.
                await Navigation.PopAsync();
            }
            catch
            {
                await DisplayAlert("Error", "Sorry, could not remove from campaign; please try again", "Okay");
            }
        }

        /// <summary>
        /// Starts combat with the stored encounter and campaign; this button is only made visible
        /// by the loaded-encounter constructor.
        /// </summary>
        async void enterCombat_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new DM_Tools.Game_Master.NewCombat(encounter, camp));
        }

        /// <summary>
        /// Opens the monster editor for this encounter; exceptions here are not caught.
        /// </summary>
        async void addMonster_Clicked(System.Object sender, System.EventArgs e)
        {
            DM_Tools.Game_Master_Tools.Encounter newEncounter = new DM_Tools.Game_Master_Tools.Encounter();
            newEncounter.monsterList = currentMonsters;
            newEncounter.Name = NameIN;
            // On the campaign-saving path, encounter is still null, so it is created from
            // currentMonsters and added to the campaign without being saved yet. Setting the field
            // means a later addEncounter_Clicked will not add it again.
            if(encounter==null)
            {
                encounter = newEncounter;
                camp.addEncounter(encounter);
            }
            // The editor receives the same encounter object, and through it the currentMonsters
            // list.
            await Navigation.PushAsync(new EcounterCreator(encounter,camp,"Yes"));
        }

    }
}
