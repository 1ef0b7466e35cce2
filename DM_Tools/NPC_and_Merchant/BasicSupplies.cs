/*
 * Builds the general-goods catalog once, in the constructor, as a list of Node entries. Each entry
 * holds a display name, a price string and a weight in pounds. The catalog is served whole through
 * ReturnList or one entry at a time through getItemByName. Callers share the list and its Node
 * objects, so stock changes made through either path are visible to the other on the same
 * instance, while another instance builds its own separate Nodes.
 */
using System.Collections.Generic;

namespace NPC_and_Merchant {
    class BasicSupplies {
        /// <summary>
        /// Filled once by the constructor and never reassigned, so every call on this instance sees
        /// the same list.
        /// </summary>
        private List<Node> BasicThings;
        public BasicSupplies() {
            BasicThings = GenerateBasics();
        }
        /// <summary>
        /// Hands out the live list; adding, removing or reordering entries through it changes what
        /// getItemByName searches.
        /// </summary>
        public List<Node> ReturnList() {
            return BasicThings;
        }

        /// <summary>
        /// Entries are added in a fixed order, which callers see when they iterate ReturnList.
        /// Prices are strings with a coin suffix (gp, sp or cp), so any comparison or arithmetic on
        /// them needs parsing first.
        /// </summary>
        private List<Node> GenerateBasics() {
            List<Node> NodeList = new List<Node>();

            Node abcaus = new Node("Abacus", "2 gp", 2);
            NodeList.Add(abcaus);
            Node backPack = new Node("Backpack", "2 gp", 5);
            NodeList.Add(backPack);
            // The quantity is part of the name, so a lookup must pass "Ball bearings (1,000)"
            // exactly, including the space and the comma.
            Node bearing = new Node("Ball bearings (1,000)", "1 gp", 2);
            NodeList.Add(bearing);
            Node barrel = new Node("Barrel", "2 gp", 70);
            NodeList.Add(barrel);
            Node basket = new Node("Basket", "4 sp", 2);
            NodeList.Add(basket);
            Node bedRoll = new Node("Bedroll", "1 gp", 7);
            NodeList.Add(bedRoll);
            // A weight of 0 is used for items too light to count; Node.info still prints it as
            // "0lb".
            Node bell = new Node("Bell", "1 gp", 0);
            NodeList.Add(bell);
            Node blanket = new Node("Blanket", "5 sp", 3);
            NodeList.Add(blanket);
            Node blockandTackle = new Node("Block and Tackle", "1 gp", 5);
            NodeList.Add(blockandTackle);
            Node book = new Node("Book", "25 gp", 3);
            NodeList.Add(book);
            Node glassBottle = new Node("Bottle(Glass)", "2 gp", 2);
            NodeList.Add(glassBottle);
            Node bucket = new Node("Bucket", "5 cp", 2);
            NodeList.Add(bucket);
            Node candle = new Node("Candle", "1 cp", 0);
            NodeList.Add(candle);
            Node mapScroll = new Node("Case(Map or Scroll)", "1 gp", 1);
            NodeList.Add(mapScroll);
            Node chain10Feet = new Node("Chain(10 feet)", "5 gp", 10);
            NodeList.Add(chain10Feet);
            Node chalk = new Node("Chalk", "1 cp", 0);
            NodeList.Add(chalk);
            Node chest = new Node("Chest", "5 gp", 25);
            NodeList.Add(chest);
            Node climbersKit = new Node("Climbers Kit", "25 gp", 12);
            NodeList.Add(climbersKit);
            Node clothesCommon = new Node("Clothes(Common)", "5 sp", 2);
            NodeList.Add(clothesCommon);
            Node clothesFine = new Node("Clothes(Fine)", "15 gp", 2);
            NodeList.Add(clothesFine);
            Node clothesTravel = new Node("Clothes(Travelers)", "2 gp", 3);
            NodeList.Add(clothesTravel);
            Node crowbar = new Node("Crowbar", "2 gp", 5);
            NodeList.Add(crowbar);
            Node fishingTackle = new Node("Fishing Tackle", "1 gp", 4);
            NodeList.Add(fishingTackle);
            Node flask = new Node("Flask", "2 cp", 1);
            NodeList.Add(flask);
            Node grapplinghook = new Node("Grappling Hook", "2 gp", 4);
            NodeList.Add(grapplinghook);
            Node hammer = new Node("Hammer", "1 gp", 3);
            NodeList.Add(hammer);
            Node sledgeHammer = new Node("Sledge Hammer", "2 gp", 10);
            NodeList.Add(sledgeHammer);
            // The apostrophe is part of the name, so getItemByName("Healers Kit") would not find
            // this entry.
            Node healerKit = new Node("Healer's Kit", "5 gp", 3);
            NodeList.Add(healerKit);
            Node hourGlass = new Node("Hourglass", "25 gp", 1);
            NodeList.Add(hourGlass);
            Node huntingTrap = new Node("Hunting Trap", "5 gp", 25);
            NodeList.Add(huntingTrap);
            // Ink, ink pen and vial also appear in the arcane catalog with the same values. Each
            // catalog constructs its own Node objects, though, so their stock counts are
            // independent.
            Node ink1Ounce = new Node("Ink(1 ounce)", "10 gp", 0);
            NodeList.Add(ink1Ounce);
            Node pen = new Node("Ink pen", "2 cp", 0);
            NodeList.Add(pen);
            Node jug = new Node("Jug", "2 cp", 4);
            NodeList.Add(jug);
            Node ladder = new Node("Ladder(10 feet)", "1 sp", 25);
            NodeList.Add(ladder);
            Node lamp = new Node("Lamp", "5 sp", 1);
            NodeList.Add(lamp);
            Node lanternBull = new Node("Lantern(Bullseye)", "10 gp", 2);
            NodeList.Add(lanternBull);
            Node lanternHooded = new Node("Lantern(Hooded)", "5 gp", 2);
            NodeList.Add(lanternHooded);
            // The @ prefix lets the C# keyword lock serve as a local variable name.
            Node @lock = new Node("Lock", "10 gp", 1);
            NodeList.Add(@lock);
            Node magGlass = new Node("Magnifying Glass", "100 gp", 0);
            NodeList.Add(magGlass);
            Node manacles = new Node("Manacles", "2 gp", 6);
            NodeList.Add(manacles);
            Node messKit = new Node("Mess Kit", "2 sp", 1);
            NodeList.Add(messKit);
            Node mirror = new Node("Mirror(Steel)", "5 gp", 1);
            NodeList.Add(mirror);
            Node oil = new Node("Oil", "1 sp", 1);
            NodeList.Add(oil);
            Node paper = new Node("Paper(One Sheet)", "2 sp", 0);
            NodeList.Add(paper);
            Node parchment = new Node("Parchment(One Sheet)", "1 sp", 0);
            NodeList.Add(parchment);
            Node perfume = new Node("Perfume", "5 gp", 0);
            NodeList.Add(perfume);
            Node piton = new Node("Piton", "5 cp", 1);
            NodeList.Add(piton);
            Node pole = new Node("Pole(10 feet)", "5 cp", 7);
            NodeList.Add(pole);
            Node pot = new Node("Pot(Iron)", "2 gp", 10);
            NodeList.Add(pot);
            Node pouch = new Node("Pouch", "5 sp", 1);
            NodeList.Add(pouch);
            // Details in parentheses, such as "(1 Day)", belong to the name and must be included
            // in lookups.
            Node rations = new Node("Rations(1 Day)", "5 sp", 2);
            NodeList.Add(rations);
            Node robes = new Node("Robes", "1 gp", 4);
            NodeList.Add(robes);
            Node rope = new Node("Rope(Hempen 50 Feet)", "1 gp", 10);
            NodeList.Add(rope);
            Node ropeSilk = new Node("Rope(Silk 50 Feet)", "10 gp", 5);
            NodeList.Add(ropeSilk);
            Node sack = new Node("Sack", "1 cp", 1);
            NodeList.Add(sack);
            Node scale = new Node("Scale(Merchants)", "5 gp", 3);
            NodeList.Add(scale);
            Node sealingWax = new Node("Sealing Wax", "5 sp", 0);
            NodeList.Add(sealingWax);
            Node shovel = new Node("Shovel", "2 gp", 5);
            NodeList.Add(shovel);
            Node signalWhistle = new Node("Signal Whistle", "5 cp", 0);
            NodeList.Add(signalWhistle);
            Node signetRing = new Node("Signet Ring", "5 gp", 0);
            NodeList.Add(signetRing);
            Node soap = new Node("Soap", "2 cp", 0);
            NodeList.Add(soap);
            // The price is the string "1000 gp"; no numeric value is stored for it.
            Node spyGlass = new Node("Spyglass", "1000 gp", 1);
            NodeList.Add(spyGlass);
            Node tent = new Node("Tent(Two Person)", "2 gp", 20);
            NodeList.Add(tent);
            Node tinderbox = new Node("Tinderbox", "5 sp", 1);
            NodeList.Add(tinderbox);
            Node torch = new Node("Torch", "1 cp", 1);
            NodeList.Add(torch);
            Node vial = new Node("Vial", "1 gp", 0);
            NodeList.Add(vial);
            Node waterSkin = new Node("Waterskin", "2 sp", 5);
            NodeList.Add(waterSkin);
            Node whetstone = new Node("Whetstone", "1 cp", 1);
            NodeList.Add(whetstone);
            // The returned list becomes BasicThings, and GenerateBasics is called only from the
            // constructor.
            return NodeList;
        }

        /// <summary>
        /// Scans in list order and returns the first Node whose name equals itemIN exactly and
        /// case-sensitively. It returns null when none does, so callers must handle null.
        /// </summary>
        internal Node getItemByName(string itemIN) {
            foreach (Node node in BasicThings) {
                if (node.AccessName() == itemIN) {
                    return node;
                }
            }
            return null;
        }
    }
}
