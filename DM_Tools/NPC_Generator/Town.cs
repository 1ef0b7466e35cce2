/*
 * Keeps a town's citizens and, alongside them, the shops their owners run, along with descriptive
 * settings such as size, economy, races and alignment. addCitizen puts a Person on the citizen
 * list and, for the classes Merchant, Blacksmith, Criminal, Wizard and Clergy, builds a named shop
 * for that person. removeCitizen takes the person out and drops the shop whose owner is that same
 * object. The summary methods getMerchants, getRaces and getSize recount the citizen list on every
 * call, so the count fields are overwritten each time and hold no lasting state. getMerchantShops
 * can rebuild a null shop list and adds Wizard or Clergy shops when none are present.
 */
using System;
using System.Collections.Generic;

namespace NPC_Generator
{
    using NPC_and_Merchant;
    using Towngenerator = DM_Tools.Towngenerator;

    /// <summary>
    /// Binary serialization of this class also needs Person, RacePercentNode, Node and
    /// Towngenerator.Shop to be serializable, since instances of them are held in its fields.
    /// </summary>
    [Serializable]
    public class Town
    {
        /// <summary>
        /// The town name
        /// </summary>
        private string TownName;
        /// <summary>
        /// The town size
        /// </summary>
        private string Size;
        /// <summary>
        /// The town size total
        /// </summary>
        private int SizeTotal;
        /// <summary>
        /// The town economy
        /// </summary>
        private string Economy;
        /// <summary>
        /// Races in the town
        /// </summary>
        private List<RacePercentNode> Races;
        /// <summary>
        /// Alignment of the town
        /// </summary>
        private string Alignment;
        /// <summary>
        /// The citizens of the town
        /// </summary>
        private List<Person> Citizens;
        /// <summary>
        /// The tavern names
        /// </summary>
        private static List<string> tavernNames = new List<string> {"The Lion Inn", "Two Lions", "The Lion's Tooth", "Lion Pelt Inn", "The Lion", "The Lion and Bard",
            "Lion's Claw Inn","The Toothless Lion","Between Lions","The Old Lion","The Hungry Lion","The Lonesome Lion","Tiger's Eye","The Tiger Inn",
            "The White Tiger","Tiger and Gazelle Inn","The Old Tiger","Tiger and Shield","The Jumping Hare","The Lucky Hare","The Hare and Tiger",
            "Dagger Inn","Dagger and Shield Inn","Shield and Sword Inn","Elfsong Tavern","Moonlight Spear","Lucky Tavern","Fat Pig Inn","Turkey Inn",
            "Stuffed Turkey Inn","Elusive Turkey Inn","Happy Half-Elf Inn","The Hungry Dwarf","The Gentle Giant","The One Eyed Rat","Dragon Reach Inn",
            "Blood and Bucket Inn","The Old Dwarf","Happy Halfling Inn","Tricky Tiefling Tavern","Red Dragon Inn","White Dragon Claw Inn","Black Dragon Inn",
            "Dragon Skull Tavern","The Horse and Boy Inn","Two Cities Inn","The Inn of 1000 Whispers","Moonbeam Tavern","Sunshine Inn","Riverside Tavern",
            "Dragons Breath Tavern","Lost Boys Tavern","13 Dwarves Inn","Gentle Lion Inn","White Stagg Inn","Black Stallion Tavern","The Bard and Lute","Forgotten Lily Inn",
            "Two Rivers Tavern","The Piss and Whistle","The Rising Sun","The Red Lion","The Peckish Pixie","Broken Drum Inn","Stray Cat Inn","Merchant's Delight",
            "Golden Whistle Inn","The King's Head","The King's Feast","Seven Stars Inn","The Dolphin","The Cony","The Sober Dwarf","Belching Beholder Inn",
            "All the way Inn","Dew Drop Inn","Boastful Bard Tavern","Fickle Pickle Inn","Golden Goose Tavern","Jack's Bean Stock Inn","Ye Old Timers Inn",
            "Lost Reef Tavern","The Tipsy Pixie","Hundred Sword Inn","Blue Eye Tavern"};
        /// <summary>
        /// The blacksmith suffixs
        /// </summary>
        private static List<string> blackSmithNames = new List<string> { "'s Blacksmithing", "'s Gold and Iron", " the Silversmith", " the Ironsmith", "'s Anvil", "'s Hammer", "'s Blacksmith Supplies" };
        /// <summary>
        /// The criminal names
        /// </summary>
        private static List<string> criminalNames = new List<string> { "Sticky Fingers ","Sly ","Quick Hands ","Silver Tongue ","Elusive ","Jackroller ","Prigger ","Honest ","Lying ","Jumping ","Scared ","Lil Prince ","High Roller ","Captain ","Devious ","Finicky ","Nervous ","Brave ","Listening ",
            "Tall Tale ","Sneaky ","Slow ","Lucky ","Night Crawlin ","High Strung ","Quick "};
        /// <summary>
        /// The wizard names
        /// </summary>
        private static List<string> wizardNames = new List<string> { "The Wise ", "The Great ", "The Mystical ", "The Mysterious ", "Grand Master ", "Necromancer ", "The Attuned ", "All seeing ", "The Brilliant ", "Apprentice ",
            "Scholar ", "The Powerful ", "Journeyman ", "Diviner ", "The Transcended " };
        /// <summary>
        /// The holy names
        /// </summary>
        private static List<string> holyNames = new List<string> { "Holy ", "Sacred ", "Devote ", "Visionary ", "Prophet ", "Disciple ", "Faithful ", "Acolyte ", "Cultist ", "Zealot ", "Believer ", "Follower " };
        /// <summary>
        /// The food
        /// </summary>
        private static List<Node> food = new List<Node> { new Node("Turkey leg","1 gp",1), new Node("Turkey breast","1 gp 2 sp", 1), new Node("Turkey","4 gp", 1), new Node("Chicken leg", "1 gp", 1),new Node("Chicken breast","1 gp",1),
           new Node("Chicken","3 gp", 1), new Node("Lamb leg","10 gp", 1), new Node("Lamb chop","6 gp 5 sp", 1), new Node("Lamb steak","8 gp", 1), new Node("Pig leg","3 gp", 1), new Node("Pork chop","8 sp", 1), 
            new Node("Pork","6 sp", 1), new Node("Beef Stew","5 sp", 1), new Node("Steak","5 gp", 1), new Node("Ribs","4 gp", 1), new Node("Salad","5 sp", 1), new Node("Bread","3 sp", 1), new Node("Cheese","2 sp", 1),
            new Node("Fish","1 gp", 1), new Node("Exotic Fish","12 gp", 1), new Node("Clam","7 gp", 1), new Node("Rabbit","4 sp", 1), new Node("Unknown Meat","1 sp", 1), new Node("Ale","1 gp", 1), new Node("Fine Spirit","2 gp", 1),
            new Node("Fine Ale","1 gp 5 sp", 1),new Node("Wine","4 gp", 1), new Node("Fine Wine","6 gp", 1), new Node("Expensive Wine","15 gp", 1), new Node("Aged Wine","40 gp", 1) };
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string name { get; set; }
        /// <summary>
        /// The merchant shops
        /// </summary>
        List<Towngenerator.Shop> merchantShops = new List<Towngenerator.Shop>();
        /// <summary>
        /// The merchant count
        /// </summary>
        private int merchantCount, blacksmithCount, clergyCount, arcaneCount, nobleCount, guardCount, warriorCount, blackMarketCount;
        /// <summary>
        /// The human count
        /// </summary>
        private int humanCount, highElfCount, ElfCount, hillDwarfCount, DwarfCount, rockGnomeCount, GnomeCount, halfElfCount, halfOrcCount, halflingCount,
            tieflingCount, dragonborncount;

        /// <summary>
        /// Initializes a new instance of the <see cref="Town"/> class.
        /// </summary>
        public Town()
        {
            // Only Citizens is created here; merchantShops comes from its field initializer, and
            // Races, Size, Economy and Alignment stay null until their setters are called.
            Citizens = new List<Person>();
        }

        /// <summary>
        /// Sets the town size.
        /// </summary>
        /// <param name="SizeIN">The size in.</param>
        public void setSize(string SizeIN)
        {
            Size = SizeIN;
        }

        /// <summary>
        /// Sets the town economy.
        /// </summary>
        /// <param name="EconomyIN">The economy in.</param>
        public void setEconomy(string EconomyIN)
        {
            Economy = EconomyIN;
        }

        /// <summary>
        /// Sets the town races.
        /// </summary>
        /// <param name="RacesIN">The races in.</param>
        public void setRaces(List<RacePercentNode> RacesIN)
        {
            Races = RacesIN;
        }

        /// <summary>
        /// Sets the town alignment.
        /// </summary>
        /// <param name="AlignmentIN">The alignment in.</param>
        public void setAlignment(string AlignmentIN)
        {
            Alignment = AlignmentIN;
        }

        /// <summary>
        /// Adds the citizen.
        /// </summary>
        /// <param name="CitizenIN">The citizen in.</param>
        public void addCitizen(Person CitizenIN)
        {
            Random n = new Random();
            Citizens.Add(CitizenIN);

            // The class is matched as an exact, case-sensitive string, and a citizen of any other
            // class is added with no shop.
            if (CitizenIN.getClass() == "Merchant")
            {
                // Every Merchant runs a tavern whose name is drawn with replacement from
                // tavernNames, so two merchants can end up with the same tavern name.
                Towngenerator.Shop newShop = new Towngenerator.Shop(tavernNames[n.Next(0, tavernNames.Count)], CitizenIN);
                // Random.Next excludes its upper bound, so with the 30 entries in food this yields
                // a menu size from 4 to 28 inclusive.
                int foods = n.Next(4, food.Count - 1);
                int i = 0;
                // i only advances when a new item is added, so the loop draws repeatedly until it
                // has that many distinct items; it always ends because the target stays below
                // food.Count.
                while (i < foods)
                {
                    // Draws are rejection-sampled, so a menu of 28 needs more and more retries as
                    // it fills. The Node objects are the shared static instances, so every shop's
                    // menu refers to the same objects.
                    Node foodnode = food[n.Next(0, food.Count)];
                    if (!newShop.foodItems.Contains(foodnode))
                    {
                        newShop.foodItems.Add(foodnode);
                        i++;
                    }
                }
                addMerchantShop(newShop);
            }
            else if (CitizenIN.getClass() == "Blacksmith")
            {
                // The first name is trimmed before the suffix is appended. For example, a first
                // name "X " with the suffix "'s Anvil" gives "X's Anvil".
                string newShopName = CitizenIN.getFirstName();
                newShopName = newShopName.Trim();
                newShopName += blackSmithNames[n.Next(0, blackSmithNames.Count)];
                addMerchantShop(CitizenIN, newShopName);
            }
            else if (CitizenIN.getClass() == "Criminal")
            {
                // Each prefix already ends in a space, and the first name is appended untrimmed,
                // so "Sly " and X give "Sly X". The wizard and clergy branches below follow the
                // same pattern.
                string newShopName = criminalNames[n.Next(0, criminalNames.Count)];
                newShopName += CitizenIN.getFirstName();
                addMerchantShop(CitizenIN, newShopName);
            }
            else if (CitizenIN.getClass() == "Wizard")
            {
                string newShopName = wizardNames[n.Next(0, wizardNames.Count)];
                newShopName += CitizenIN.getFirstName();
                addMerchantShop(CitizenIN, newShopName);
            }
            else if (CitizenIN.getClass() == "Clergy")
            {
                string newShopName = holyNames[n.Next(0, holyNames.Count)];
                newShopName += CitizenIN.getFirstName();
                addMerchantShop(CitizenIN, newShopName);
            }

        }

        /// <summary>
        /// Adds the merchant shop.
        /// </summary>
        /// <param name="personIN">The shop owner.</param>
        /// <param name="nameIN">The name in.</param>
        public void addMerchantShop(Person personIN, String nameIN)
        {
            // Builds a shop from its owner and display name, leaving the shop's other contents to
            // the Shop constructor.
            merchantShops.Add(new Towngenerator.Shop(nameIN, personIN));
        }

        /// <summary>
        /// Adds the merchant shop.
        /// </summary>
        /// <param name="shopIN">The shop in.</param>
        public void addMerchantShop(Towngenerator.Shop shopIN)
        {
            // No duplicate check is done, so adding the same shop twice keeps two entries.
            merchantShops.Add(shopIN);
        }

        /// <summary>
        /// Removes the merchant shop.
        /// </summary>
        /// <param name="shopIN">The shop in.</param>
        public void removeMerchantShop(Towngenerator.Shop shopIN)
        {
            // Removes the first shop equal to shopIN and does nothing if none is found.
            merchantShops.Remove(shopIN);
        }

        /// <summary>
        /// Gets the citzens.
        /// </summary>
        /// <returns>List&lt;Person&gt;.</returns>
        public List<Person> getCitzens()
        {
            // The live list is returned, so callers that add or remove items through it skip the
            // shop bookkeeping done in addCitizen and removeCitizen.
            return Citizens;
        }
        /// <summary>
        /// Gets the merchants.
        /// </summary>
        /// <returns>System.String.</returns>
        public String getMerchants()
        {
            // Only these five counters are reset and used here, and the totals come from citizens'
            // classes rather than from the shop list.
            merchantCount = 0;
            blackMarketCount = 0;
            blacksmithCount = 0;
            arcaneCount = 0;
            clergyCount = 0;
            foreach (Person citizen in Citizens)
            {
                string className = citizen.getClass();
                if(className == "Merchant")
                {
                    merchantCount++;
                }
                else if (className == "Blacksmith")
                {
                    blacksmithCount++;
                }
                else if (className == "Criminal")
                {
                    blackMarketCount++;
                }
                else if (className == "Wizard")
                {
                    arcaneCount++;
                }
                else if (className == "Clergy")
                {
                    clergyCount++;
                }

            }

            // Every category is printed even when it is zero. For example, a town with 2 merchants
            // and no one else gives "Merchant's in Town: 2 Blacksmith's in Town: 0 Wizards's in
            // Town: 0 Criminals's in Town: 0 Clergy's in Town: 0 ", ending in a space.
            return "Merchant's in Town: " + merchantCount.ToString() + " Blacksmith's in Town: " + blacksmithCount.ToString() + " Wizards's in Town: " + arcaneCount.ToString() +
                    " Criminals's in Town: " + blackMarketCount.ToString() + " Clergy's in Town: " + clergyCount.ToString() + " ";
        }

        /// <summary>
        /// Gets the merchant shops.
        /// </summary>
        /// <returns>List&lt;Towngenerator.Shop&gt;.</returns>
        public List<Towngenerator.Shop> getMerchantShops()
        {
            // merchantShops can be null when the instance was built without its field initializer
            // running. It is reset to an empty list before the town is passed to
            // Generate_Town.createMerchantShops to be filled.
            if (merchantShops == null)
            {
                this.merchantShops = new List<Towngenerator.Shop>();
                Generate_Town town = new Generate_Town();
                town.createMerchantShops(this);
            }

            //Dirty check to see if the merchantShops is up to date
            bool hasMagic = false;
            // These flags record whether any shop at all is owned by a Wizard or Clergy citizen,
            // not whether every such citizen has one.
            bool hasHoly = false;

            foreach(Towngenerator.Shop shop in merchantShops)
            {
                if (shop.owner.getClass() == "Wizard")
                {
                    hasMagic = true;
                }

                if (shop.owner.getClass() == "Clergy")
                {
                    hasHoly = true;
                }
            }

            // Only the wizard and clergy counts are recomputed here, which also overwrites the
            // values left by getMerchants.
            arcaneCount = 0;
            clergyCount = 0;
            foreach(Person citizen in Citizens)
            {
                string className = citizen.getClass();
                
                if (className == "Wizard")
                {
                    arcaneCount++;
                }
                else if (className == "Clergy")
                {
                    clergyCount++;
                }
            }

            // Shops are added only when no wizard shop exists. For example, 3 wizards and 0 wizard
            // shops add 3 shops, while 3 wizards and 1 wizard shop add none.
            if(!hasMagic && arcaneCount > 0)
            {
                Random n = new Random();
                foreach (Person citizen in Citizens)
                {
                    if (citizen.getClass() == "Wizard")
                    {
                        string newShopName = wizardNames[n.Next(0, wizardNames.Count)];
                        newShopName += citizen.getFirstName();
                        addMerchantShop(citizen, newShopName);
                    }
                }
            }

            // This follows the same rule for Clergy citizens and holy-name prefixes, and runs
            // independently of the wizard branch above.
            if(!hasHoly && clergyCount > 0)
            {
                Random n = new Random();
                foreach (Person citizen in Citizens)
                {
                    if (citizen.getClass() == "Clergy")
                    {
                        string newShopName = holyNames[n.Next(0, holyNames.Count)];
                        newShopName += citizen.getFirstName();
                        addMerchantShop(citizen, newShopName);
                    }
                }
            }

            // The live shop list is returned, including any shops added during this call.
            return merchantShops;
        }

        /// <summary>
        /// Gets the races.
        /// </summary>
        /// <returns>System.String.</returns>
        public String getRaces()
        {
            // All twelve race counters are zeroed first because they are fields that keep the
            // previous call's totals.
            humanCount = 0;
            highElfCount = 0;
            ElfCount = 0;
            rockGnomeCount = 0;
            GnomeCount = 0;
            hillDwarfCount = 0;
            DwarfCount = 0;
            halfElfCount = 0;
            halfOrcCount = 0;
            halflingCount = 0;
            tieflingCount = 0;
            dragonborncount = 0;
            // The result string is built up by appending only races that have at least one member.
            String racesIn = "";
            foreach (Person citizen in Citizens)
            {
                string raceName = citizen.getRace();

                // Races are matched by exact string, so "Elf" and "High Elf" (and "Dwarf" and
                // "Hill Dwarf") are separate tallies, and any unlisted race is not counted.
                if(raceName == "Human")
                {
                    humanCount++;
                }
                else if (raceName == "High Elf")
                {
                    highElfCount++;
                }
                else if (raceName == "Elf")
                {
                    ElfCount++;
                }
                else if (raceName == "Rock Gnome")
                {
                    rockGnomeCount++;
                }
                else if (raceName == "Gnome")
                {
                    GnomeCount++;
                }
                else if (raceName == "Hill Dwarf")
                {
                    hillDwarfCount++;
                }
                else if (raceName == "Dwarf")
                {
                    DwarfCount++;
                }
                else if (raceName == "Half-Elf")
                {
                    halfElfCount++;
                }
                else if (raceName == "Half-Orc")
                {
                    halfOrcCount++;
                }
                else if (raceName == "Halfling")
                {
                    halflingCount++;
                }
                else if (raceName == "Tiefling")
                {
                    tieflingCount++;
                }
                else if (raceName == "Dragonborn")
                {
                    dragonborncount++;
                }
            }

            // Output follows this fixed order, not the citizen order. For example, 3 humans and 1
            // tiefling give "Humans: 3 Tieflings: 1 ", and an empty town gives "".
            if(humanCount > 0)
            {
                racesIn = racesIn + "Humans: " + humanCount.ToString() + " " ;
            }
            if (highElfCount > 0)
            {
                racesIn = racesIn + "High Elves: " + highElfCount.ToString() + " " ;
            }
            if (ElfCount > 0)
            {
                racesIn = racesIn + "Elves: " + ElfCount.ToString() + " ";
            }
            if (rockGnomeCount > 0)
            {
                racesIn = racesIn +  "Rock Gnomes: " + rockGnomeCount.ToString() + " ";
            }
            if (GnomeCount > 0)
            {
                racesIn = racesIn +  "Gnomes: " + GnomeCount.ToString() + " ";
            }
            if (hillDwarfCount > 0)
            {
                racesIn = racesIn + "Hill Dwarves: " + hillDwarfCount.ToString() + " ";
            }
            if (DwarfCount > 0)
            {
                racesIn = racesIn + "Dwarves: " + DwarfCount.ToString() + " ";
            }
            if (halfElfCount > 0)
            {
                racesIn = racesIn + "Half-Elves: " + halfElfCount.ToString() + " ";
            }
            if (halfOrcCount > 0)
            {
                racesIn = racesIn + "Half-Orcs: " + halfOrcCount.ToString() + " ";
            }
            if (halflingCount > 0)
            {
                racesIn = racesIn + "Halflings: " + halflingCount.ToString() + " ";
            }
            if (tieflingCount > 0)
            {
                racesIn = racesIn + "Tieflings: " + tieflingCount.ToString() + " ";
            }
            if (dragonborncount > 0)
            {
                racesIn = racesIn + "Dragonborns: " + dragonborncount.ToString() + " ";
            }

            return racesIn;
        }
        
        /// <summary>
        /// Removes the last citizen.
        /// </summary>
        internal void removeRandomCitizen()
        {
            // This drops the last citizen in the list. On an empty list the start index is -1 and
            // RemoveRange throws ArgumentOutOfRangeException. Unlike removeCitizen, it leaves
            // merchantShops untouched.
            Citizens.RemoveRange(Citizens.Count - 1, 1);
        }

        /// <summary>
        /// Gets the town size.
        /// </summary>
        /// <returns>System.String.</returns>
        public String getSize()
        {
            // The loop counts one per citizen, so SizeTotal equals Citizens.Count; the Size string
            // set through setSize is separate and is not used here.
            SizeTotal = 0;
            foreach (Person citizen in Citizens)
            {
                SizeTotal++;
            }
            // The count is returned as a decimal string, for example "12".
            return Convert.ToString(SizeTotal);
        }

        /// <summary>
        /// Sets the name of the town.
        /// </summary>
        /// <param name="TownNameIN">Name of the town in.</param>
        public void setTownName(String TownNameIN)
        {
            // Both the private field and the public name property are set, but setting name
            // directly does not update TownName, which is what getTownName returns.
            TownName = TownNameIN;
            name = TownNameIN;
        }
        /// <summary>
        /// Gets the name of the town.
        /// </summary>
        /// <returns>System.String.</returns>
        public String getTownName()
        {
            return TownName;
        }

        /// <summary>
        /// Removes the citizen.
        /// </summary>
        /// <param name="newNPC">The new npc.</param>
        internal void removeCitizen(Person newNPC)
        {
            // List.Remove deletes the first equal entry and does nothing when the person is
            // absent; the shop check below still runs either way.
            Citizens.Remove(newNPC);

            // Only these five classes get shops in addCitizen, so other citizens skip the shop
            // search.
            if (newNPC.getClass() == "Merchant" || newNPC.getClass() == "Blacksmith" || newNPC.getClass() == "Criminal" || newNPC.getClass() == "Wizard" || newNPC.getClass() == "Clergy")
            {
                Towngenerator.Shop shopToBeRemoved = null;
                // Owners are compared by reference, so only a shop held by this exact Person
                // object matches. If several shops match, the last one in the list is the one
                // removed.
                foreach(Towngenerator.Shop shop in merchantShops)
                {
                    if( object.ReferenceEquals(shop.owner, newNPC))
                    {
                        shopToBeRemoved = shop;
                    }
                }
                if(shopToBeRemoved != null)
                {
                    // The removal happens after the loop, because removing from merchantShops
                    // inside the foreach would make the enumerator throw.
                    merchantShops.Remove(shopToBeRemoved);
                }
            }
        }
    }
}
