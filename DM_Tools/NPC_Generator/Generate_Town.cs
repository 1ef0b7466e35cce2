/*
 * Builds a random town and then sets up its shops. RandomTown picks a population target from the
 * size band and fills it race by race with families of NPCs who share a last name. It then counts
 * and prints the tradespeople and gives each one store coins and a random stock drawn from their
 * trade's catalogue. createMerchantShops is a second pass over a finished town's citizens that
 * names shops and registers them: merchants get a tavern name and a food menu, while blacksmiths
 * and criminals get names built from their first name. The economy string sets both the store coin
 * level and the odds that any one catalogue item is stocked.
 */
using System;
using System.Collections.Generic;
using NPC_and_Merchant;

namespace NPC_Generator
{
    class Generate_Town
    {
        /// <summary>
        /// Per-trade tallies filled by the counting loop in RandomTown and printed in its summary.
        /// Only the constructor sets them to zero, so a second RandomTown call on the same instance
        /// adds to the totals left by the first.
        /// </summary>
        private int merchantCount;
        private int blacksmithCount;
        private int clergyCount;
        private int blackMarketCount;
        private int arcaneCount;

        /// <summary>
        /// Pool of shop names; createMerchantShops gives each merchant one entry picked uniformly,
        /// and two merchants can draw the same name.
        /// </summary>
        List<string> tavernNames = new List<string> { "The Lion Inn", "Two Lions", "The Lion's Tooth", "Lion Pelt Inn",
            "The Lion", "The Lion and Bard", "Lion's Claw Inn", "The Toothless Lion", "Between Lions", "The Old Lion",
            "The Hungry Lion", "The Lonesome Lion", "Tiger's Eye", "The Tiger Inn", "The White Tiger", "Tiger and Gazelle Inn",
            "The Old Tiger", "Tiger and Shield", "The Jumping Hare", "The Lucky Hare", "The Hare and Tiger", "Dagger Inn",
            "Dagger and Shield Inn", "Shield and Sword Inn", "Elfsong Tavern", "The Moonlight Spear", "Lucky Tavern",
            "Fat Pig Inn", "Turkey Inn", "Stuffed Turkey Inn", "Elusive Turkey Inn", "Happy Half-Elf Inn", "The Hungry Dwarf",
            "The Gentle Giant", "The One Eyed Rat", "Dragon Reach Inn", "Blood and Bucket Inn", "The Old Dwarf", "Happy Halfling Inn",
            "Tricky Tiefling Tavern", "Red Dragon Inn", "White Dragon Claw Inn", "Black Dragon Inn", "Dragon Skull Tavern",
            "The Horse and Boy Inn", "Two Cities Inn", "The Inn of 1000 Whispers", "Moonbeam Tavern", "Sunshine Inn",
            "Riverside Tavern", "Dragons Breath Tavern", "Lost Boys Tavern", "13 Dwarves Inn", "Gentle Lion Inn", "White Stagg Inn",
            "Black Stallion Tavern", "The Bard and Lute", "Forgotten Lily Inn", "Two Rivers Tavern", "The Piss and Whistle", "The Rising Sun",
            "The Red Lion", "The Peckish Pixie", "Broken Drum Inn", "Stray Cat Inn", "Merchant's Delight", "Golden Whistle Inn",
            "The King's Head", "The King's Feast", "Seven Stars Inn", "The Dolphin", "The Cony", "The Sober Dwarf", "Belching Beholder Inn",
            "All the way Inn", "Dew Drop Inn", "Boastful Bard Tavern", "Fickle Pickle Inn", "Golden Goose Tavern", "Jack's Bean Stock Inn",
            "Ye Old Timers Inn", "Lost Reef Tavern", "The Tipsy Pixie", "Hundred Sword Inn", "Blue Eye Tavern", "Whistling River Inn",
            "Torn Britches Tavern", "Bad News Tavern", "Dancing Jack Inn", "Old Wheel Tavern", "The Iron Buckle Inn", "Little Pig Inn",
            "Lord's Purse Tavern", "Lost Elf Inn", "Blue Hills Tavern", "Red Hills Tavern"};

        /// <summary>
        /// Suffixes appended to a blacksmith's trimmed first name, so "'s Anvil" turns a first name
        /// into "&lt;name&gt;'s Anvil"; the leading apostrophe or space is part of each entry.
        /// </summary>
        List<string> blackSmithNames = new List<string> { "'s Blacksmithing", "'s Gold and Iron", " the Silversmith",
            " the Ironsmith", "'s Anvil", "'s Hammer", "'s Blacksmith Supplies"};

        /// <summary>
        /// Prefixes placed before a criminal's first name; each ends in a space so the joined name
        /// reads "Sly &lt;name&gt;" without extra spacing.
        /// </summary>
        List<string> criminalNames = new List<string> {"Sticky Fingers ", "Sly ", "Quick Hands ", "Silver Tongue ", "Elusive ", "Jackroller ", "Prigger ",
            "Honest ", "Lying ", "Jumping ", "Scared ", "Lil Prince ", "High Roller ", "Captain ", "Devious ", "Finicky ", "Nervous ", "Brave ",
            "Listening ", "Tall Tale ", "Sneaky ", "Slow ", "Lucky ", "Night Crawlin ", "High Strung ", "Quick "};

        //Wizard
        List<string> wizardNames = new List<string> {};
        //Holy
        List<string> holyNames = new List<string> { };

        /// <summary>
        /// Menu pool of 30 entries, each built with an item name, a cost text and the value 1;
        /// createMerchantShops draws a distinct subset of these for every merchant shop.
        /// </summary>
        List<Node> food = new List<Node> { new Node("Turkey leg", "1 gp", 1), new Node("Turkey breast", "1 gp 2 sp", 1), new Node("Turkey", "4 gp",1),
                new Node("Chicken leg", "1 gp", 1), new Node("Chicken breast", "1 gp", 1), new Node("Chicken", "3 gp", 1),
                new Node("Lamb leg", "10 gp", 1), new Node("Lamb chop", "6 gp 5 sp", 1), new Node("Lamb steak", "8 gp", 1),
                new Node("Pig leg", "3 gp", 1), new Node("Pork chop", "8 sp", 1), new Node("Pork", "6 sp", 1),
                new Node("Beef Stew", "5 sp", 1), new Node("Steak", "5 gp", 1), new Node("Ribs", "4 gp", 1),
                new Node("Salad", "5 sp", 1), new Node("Bread", "3 sp", 1), new Node("Cheese", "2 sp", 1),
                new Node("Fish", "1 gp", 1), new Node("Exotic Fish", "12 gp", 1), new Node("Clam", "7 gp", 1), new Node("Rabbit", "4 sp", 1),
                new Node("Unkown Meat", "1 sp", 1), new Node("Ale", "1 gp", 1), new Node("Fine Spirit", "2 gp", 1),
                new Node("Fine Ale", "1 gp 5 sp", 1), new Node("Wine", "4 gp", 1), new Node("Fine Wine", "6 gp", 1), new Node("Expensive Wine", "15 gp", 1),
                new Node("Aged Wine", "40 gp", 1)};


        /// <summary>
        /// Starts all five trade tallies at zero; nothing else resets them.
        /// </summary>
        public Generate_Town()
        {
            merchantCount = 0;
            blacksmithCount = 0;
            clergyCount = 0;
            blackMarketCount = 0;
            arcaneCount = 0;
        }

        /// <summary>
        /// Generates a town from race shares, an economy, a size and an alignment. The four inputs
        /// are stored on the Town first; citizens are then created, tallied, printed and stocked in
        /// that order, and the filled Town is returned. Economy and size are matched as exact,
        /// case-sensitive strings.
        /// </summary>
        public Town RandomTown(List<RacePercentNode> RacesIN, string EconomyIN, string SizeIN, string AlignmentIN)
        {
            Town TownOut = new Town();

            Random rnd = new Random();

            Arcane arcaneIN = new Arcane();
            Blacksmith blacksmithIN = new Blacksmith();
            Clergy clergyIN = new Clergy();
            Black_Market black_MarketIN = new Black_Market();
            BasicSupplies basicSupplyIN = new BasicSupplies();

            //Used for shops
            Random shopRnd = new Random();

            // Holds citizens while they are generated; AddFirst puts each new person at the front,
            // so the town later receives them newest first.
            var citizensTemp = new LinkedList<Person>();
            // Defaults used when EconomyIN matches none of the five known values: the "skimpy"
            // store wealth and stock ranges, with a 1 in 20 chance to stock each catalogue item.
            var povertyLevel = "skimpy";
            int itemInterval = 20;
            // Stays 1 if SizeIN is not a known size, so a race share under 100 percent yields a
            // target of 0 people and that race adds no one.
            int townSizeGenerator = 1;
            int tempFlexCounter = 0;
            int races = 0;
            int townSize = 0;

            TownOut.setAlignment(AlignmentIN);
            TownOut.setEconomy(EconomyIN);
            TownOut.setRaces(RacesIN);
            TownOut.setSize(SizeIN);

            Generate_NPC npcGen = new Generate_NPC();
            Person tempPerson = new Person();

            // Random.Next excludes its upper bound, so Tiny gives 35 to 84, Small 85 to 154,
            // Medium 155 to 349, Large 350 to 449 and City 450 to 549 people before the race
            // split.
            if (SizeIN == "Tiny")
            {
                townSizeGenerator = rnd.Next(35, 85);
            }
            else if (SizeIN == "Small")
            {
                townSizeGenerator = rnd.Next(85, 155);
            }
            else if (SizeIN == "Medium")
            {
                townSizeGenerator = rnd.Next(155, 350);
            }
            else if (SizeIN == "Large")
            {
                townSizeGenerator = rnd.Next(350, 450);
            }
            else if (SizeIN == "City")
            {
                townSizeGenerator = rnd.Next(450, 550);
            }

            // Maps the economy to a store wealth level and a stocking interval; a smaller interval
            // makes each item more likely to be stocked, and Healthy and Wealthy get the same
            // values.
            if (EconomyIN == "Poor")
            {
                povertyLevel = "skimpy";
                itemInterval = 5;
            }
            else if (EconomyIN == "Healing")
            {
                povertyLevel = "small";
                itemInterval = 4;
            }
            else if (EconomyIN == "Fine")
            {
                povertyLevel = "meduim";
                itemInterval = 3;
            }
            else if (EconomyIN == "Healthy")
            {
                povertyLevel = "plenty";
                itemInterval = 2;
            }
            else if (EconomyIN == "Wealthy")
            {
                povertyLevel = "plenty";
                itemInterval = 2;
            }

            // Races with a 0 percent share are skipped entirely; the shares are not checked to add
            // up to 100.
            foreach (RacePercentNode node in RacesIN)
            {
                if (node.getPercent() != 0)
                {
                    // Integer arithmetic truncates: a generator of 200 and a 30 percent share give
                    // 200 * 30 / 100 = 60, while a 1 percent share of 85 gives 0.
                    townSize = townSizeGenerator * node.getPercent() / 100;
                    tempFlexCounter = 0;

                    // Whole families are added until the target is reached, so a race can
                    // overshoot by up to 23 people; with a target of 60, a run at 58 plus a family
                    // of 10 ends at 68.
                    while (tempFlexCounter < townSize)
                    {
                        // One last name is drawn per family for the race and shared by every
                        // member generated in the inner loop.
                        string temp = new LastName().RandomLastName(node.getRace());
                        // Family size is 3 to 24, since the upper bound is exclusive.
                        int tempNum = rnd.Next(3, 25);

                        for (int i = 0; i < tempNum; i++)
                        {
                            // Each person is generated with the town's economy, this race and the
                            // family's last name.
                            tempPerson = npcGen.Random_Generate_NPC(EconomyIN, node.getRace(), temp, true);

                            citizensTemp.AddFirst(tempPerson);
                        }

                        tempFlexCounter += tempNum;
                        // Running total of everyone generated across all races; it is printed as
                        // the town size instead of the target drawn from the size band.
                        races = races + tempNum;
                    }
                }
            }

            // Copies the generated citizens into the town in linked-list order, which is the
            // reverse of creation order.
            foreach (Person node in citizensTemp)
            {
                TownOut.addCitizen(node);
            }

            foreach(Person node in TownOut.getCitzens())
            {

                // Repeats the economy mapping from above on every citizen and gives the same
                // values each time; the shop stocking below reads povertyLevel and itemInterval
                // after this loop.
                if (EconomyIN == "Poor")
                {
                    povertyLevel = "skimpy";
                    itemInterval = 5;
                }
                else if (EconomyIN == "Healing")
                {
                    povertyLevel = "small";
                    itemInterval = 4;
                }
                else if (EconomyIN == "Fine")
                {
                    povertyLevel = "meduim";
                    itemInterval = 3;
                }
                else if (EconomyIN == "Healthy")
                {
                    povertyLevel = "plenty";
                    itemInterval = 2;
                }
                else if (EconomyIN == "Wealthy")
                {
                    povertyLevel = "plenty";
                    itemInterval = 2;
                }

                // Exact class strings select the tally; citizens of any other class are counted in
                // none of the five totals.
                if (node.getClass() == "Merchant")
                {
                    merchantCount++;
                }
                else if (node.getClass() == "Blacksmith")
                {
                    blacksmithCount++;
                }
                else if (node.getClass() == "Criminal")
                {
                    blackMarketCount++;
                }
                else if (node.getClass() == "Wizard")
                {
                    arcaneCount++;
                }
                else if (node.getClass() == "Clergy")
                {
                    clergyCount++;
                }

            }

            // Prints the town header and the trade counts. These are the instance totals, so they
            // include citizens from any earlier call on this object.
            Console.WriteLine();
            Console.WriteLine("Town Alignment " + AlignmentIN);
            Console.WriteLine("Town Economy " + EconomyIN);
            Console.WriteLine("Town Size " + races.ToString());
            Console.WriteLine("Citizens");
            Console.Write("Merchant's in Town: " + merchantCount.ToString() + " ");
            Console.Write("Blacksmith's in Town: " + blacksmithCount.ToString() + " ");
            Console.Write("Wizards's in Town: " + arcaneCount.ToString() + " ");
            Console.Write("Criminals's in Town: " + blackMarketCount.ToString() + " ");
            Console.Write("Clergy's in Town: " + clergyCount.ToString() + " ");
            Console.WriteLine();

            foreach (Person node in TownOut.getCitzens())
            {

                // Each citizen's details print before their shop stock, so the stock lines that
                // follow belong to the person just printed.
                node.PrintData();

                #region Merchant
                if (node.getClass() == "Merchant")
                {
                    // The merchant catalogue comes from a new BasicSupplies for each merchant, and
                    // its items are the ones stocked and added to this person's store.
                    BasicSupplies IN = new BasicSupplies();
                    Wealth wealth = new Wealth();

                    // povertyLevel always holds one of the four tested values, so exactly one
                    // branch runs and the store coins come from the matching Wealth range.
                    if (povertyLevel == "skimpy")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("skimpy", node));
                    }
                    else if (povertyLevel == "small")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("small", node));
                    }
                    else if (povertyLevel == "meduim")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("meduim", node));
                    }
                    else if (povertyLevel == "plenty")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("plenty", node));
                    }

                    foreach (Node TEMP in IN.ReturnList())
                    {
                        // Next(0, itemInterval) is uniform over 0 to itemInterval - 1 and only 1
                        // passes, so each item is stocked with chance 1 / itemInterval: 1 in 5 for
                        // Poor, 1 in 2 for Healthy or Wealthy, 1 in 20 for an unknown economy.
                        if (shopRnd.Next(0, itemInterval) == 1)
                        {
                            if (povertyLevel == "skimpy")
                            {
                                // The stock amount depends on the level, with exclusive upper
                                // bounds: skimpy 1 to 6, small 3 to 8, meduim 3 to 14, plenty 5 to
                                // 24. The four ifs are independent, but only one can match.
                                TEMP.ChangeInStock(shopRnd.Next(1, 7));
                            }
                            if (povertyLevel == "small")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 9));
                            }
                            if (povertyLevel == "meduim")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 15));
                            }
                            if (povertyLevel == "plenty")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(5, 25));
                            }
                            // The amount is set before printing and before the item is added, so
                            // the printed total is the quantity placed in the inventory.
                            Console.WriteLine("Total: " + TEMP.AccesInStock() + " ");
                            // Only items that pass the roll reach the store; items that fail are
                            // never added.
                            node.changeStoreInventory(TEMP);

                            Console.Write(TEMP.AccessName() + " ");
                            Console.WriteLine(TEMP.AccessValue());
                        }
                    }
                }
                #endregion
                #region Blacksmith
                else if (node.getClass() == "Blacksmith")
                {
                    // Same wealth, roll and stock steps as the merchant block, drawn from a new
                    // Blacksmith catalogue.
                    Blacksmith IN = new Blacksmith();
                    Wealth wealth = new Wealth();

                    if (povertyLevel == "skimpy")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("skimpy", node));
                    }
                    else if (povertyLevel == "small")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("small", node));
                    }
                    else if (povertyLevel == "meduim")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("meduim", node));
                    }
                    else if (povertyLevel == "plenty")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("plenty", node));
                    }

                    foreach (Node TEMP in IN.ReturnList())
                    {
                        // Uses the same 1 / itemInterval chance per item as the merchant block.
                        if (shopRnd.Next(0, itemInterval) == 1)
                        {
                            if (povertyLevel == "skimpy")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(1, 7));
                            }
                            if (povertyLevel == "small")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 9));
                            }
                            if (povertyLevel == "meduim")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 15));
                            }
                            if (povertyLevel == "plenty")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + TEMP.AccesInStock() + " ");
                            node.changeStoreInventory(TEMP);

                            Console.Write(TEMP.AccessName() + " ");
                            Console.WriteLine(TEMP.AccessValue());
                        }
                    }
                }
                #endregion
                #region BlackMarket
                else if (node.getClass() == "Criminal")
                {
                    // Criminal citizens get their stock from a new Black_Market catalogue, using
                    // the same wealth and stock rules as the other trades.
                    Black_Market IN = new Black_Market();
                    Wealth wealth = new Wealth();

                    if (povertyLevel == "skimpy")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("skimpy", node));
                    }
                    else if (povertyLevel == "small")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("small", node));
                    }
                    else if (povertyLevel == "meduim")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("meduim", node));
                    }
                    else if (povertyLevel == "plenty")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("plenty", node));
                    }

                    foreach (Node TEMP in IN.ReturnList())
                    {
                        // Each black market item is kept with chance 1 / itemInterval.
                        if (shopRnd.Next(0, itemInterval) == 1)
                        {
                            if (povertyLevel == "skimpy")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(1, 7));
                            }
                            if (povertyLevel == "small")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 9));
                            }
                            if (povertyLevel == "meduim")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 15));
                            }
                            if (povertyLevel == "plenty")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + TEMP.AccesInStock() + " ");
                            node.changeStoreInventory(TEMP);

                            Console.Write(TEMP.AccessName() + " ");
                            Console.WriteLine(TEMP.AccessValue());
                        }
                    }
                }
                #endregion
                #region Wizard
                else if (node.getClass() == "Wizard")
                {
                    // Wizard citizens draw from a new Arcane catalogue, using the same wealth and
                    // stock rules.
                    Arcane IN = new Arcane();
                    Wealth wealth = new Wealth();

                    if (povertyLevel == "skimpy")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("skimpy", node));
                    }
                    else if (povertyLevel == "small")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("small", node));
                    }
                    else if (povertyLevel == "meduim")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("meduim", node));
                    }
                    else if (povertyLevel == "plenty")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("plenty", node));
                    }

                    foreach (Node TEMP in IN.ReturnList())
                    {
                        // Same per-item roll and stock ranges as the other trades.
                        if (shopRnd.Next(0, itemInterval) == 1)
                        {
                            if (povertyLevel == "skimpy")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(1, 7));
                            }
                            if (povertyLevel == "small")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 9));
                            }
                            if (povertyLevel == "meduim")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 15));
                            }
                            if (povertyLevel == "plenty")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + TEMP.AccesInStock() + " ");
                            node.changeStoreInventory(TEMP);

                            Console.Write(TEMP.AccessName() + " ");
                            Console.WriteLine(TEMP.AccessValue());
                        }
                    }
                }

                #endregion
                #region Clergy
                else if (node.getClass() == "Clergy")
                {
                    // Clergy citizens draw from a new Clergy catalogue, using the same wealth and
                    // stock rules.
                    Clergy IN = new Clergy();
                    Wealth wealth = new Wealth();

                    if (povertyLevel == "skimpy")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("skimpy", node));
                    }
                    else if (povertyLevel == "small")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("small", node));
                    }
                    else if (povertyLevel == "meduim")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("meduim", node));
                    }
                    else if (povertyLevel == "plenty")
                    {
                        node.changeStoreWealth(wealth.randomStoreWealth("plenty", node));
                    }

                    foreach (Node TEMP in IN.ReturnList())
                    {
                        // Same per-item roll and stock ranges as the other trades.
                        if (shopRnd.Next(0, itemInterval) == 1)
                        {
                            if (povertyLevel == "skimpy")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(1, 7));
                            }
                            if (povertyLevel == "small")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 9));
                            }
                            if (povertyLevel == "meduim")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(3, 15));
                            }
                            if (povertyLevel == "plenty")
                            {
                                TEMP.ChangeInStock(shopRnd.Next(5, 25));
                            }
                            Console.WriteLine("Total: " + TEMP.AccesInStock() + " ");
                            node.changeStoreInventory(TEMP);

                            Console.Write(TEMP.AccessName() + " ");
                            Console.WriteLine(TEMP.AccessValue());
                        }
                    }
                }

                #endregion
            }

            // The returned town holds citizens whose store wealth and inventory are already set;
            // shops are added separately by createMerchantShops.
            return TownOut;
        }

        /// <summary>
        /// Second pass over a town that already has citizens, normally the result of RandomTown,
        /// that registers shops on the same Town. Calling it twice registers a second set of shops.
        /// </summary>
        public void createMerchantShops(Town townIN)
        {
            Random rnd = new Random();
            foreach(Person node in townIN.getCitzens())
            {

                if(node.getClass() == "Merchant")
                {
                    // The merchant's shop takes a tavern name picked uniformly from the full list,
                    // since the upper bound is the list count.
                    DM_Tools.Towngenerator.Shop temp = new DM_Tools.Towngenerator.Shop(tavernNames[rnd.Next(0, tavernNames.Count)], node);
                    // With 30 menu entries, Next(4, 29) asks for 4 to 28 distinct items, always
                    // fewer than the list holds, so the loop below can finish.
                    int tempInt = rnd.Next(4, food.Count - 1);
                    int count = 0;
                    while (count < tempInt)
                    {
                        // Draws are random with repeats, and a repeat does not advance count, so
                        // the loop keeps drawing until it has tempInt distinct items.
                        NPC_and_Merchant.Node foodStock = food[rnd.Next(0, food.Count)];

                        if(temp.foodItems.Contains(foodStock) == false)
                        {
                            temp.foodItems.Add(foodStock);
                            count++;
                        }
                    }
                    

                    // The Shop object is registered whole, while blacksmiths and criminals are
                    // registered with a person and a name.
                    townIN.addMerchantShop(temp);
                }
                else if(node.getClass() == "Blacksmith")
                {
                    // The first name is trimmed before the suffix is appended, so stray spaces do
                    // not end up in the middle of the shop name.
                    var shopName = node.getFirstName();
                    shopName = shopName.Trim();
                    shopName = shopName + blackSmithNames[rnd.Next(0, blackSmithNames.Count)];

                    townIN.addMerchantShop(node, shopName);

                }
                else if(node.getClass() == "Criminal")
                {
                    // The prefix comes first and already ends in a space, so the first name is
                    // appended untrimmed.
                    var shopName = criminalNames[rnd.Next(0, criminalNames.Count)];
                    shopName += node.getFirstName();

                    townIN.addMerchantShop(node, shopName);
                }
                else if(node.getClass() == "Wizard")
                {
                }
                else if(node.getClass() == "Clergy")
                {

                }
            }
        }
    }
}
