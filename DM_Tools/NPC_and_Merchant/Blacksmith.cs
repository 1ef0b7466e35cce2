/*
 * Builds the blacksmith catalog of ammunition, metal gear, weapons and armor as Node entries,
 * once, in the constructor. It is exposed as a shared list through ReturnList or by exact name
 * through getItemByName. Each entry pairs a display name with a price string and a weight in
 * pounds, and Node.info is the readable form of those three. The inline comments group the
 * entries, and that grouping is also the order in which callers iterate the list.
 */
using System;
using System.Collections.Generic;

namespace NPC_and_Merchant {
    class Blacksmith {
        /// <summary>
        /// Assigned once; ReturnList and getItemByName both work on this one list.
        /// </summary>
        private List<Node> BasicThings;
        public Blacksmith() {
            BasicThings = GenerateBasics();
        }
        /// <summary>
        /// Returns the field itself, so a caller that adds or removes Nodes changes this catalog
        /// for all later lookups.
        /// </summary>
        public List<Node> ReturnList() {
            return BasicThings;
        }
        /// <summary>
        /// Several entries, such as Lamp, Lock and Crowbar, repeat names and prices from the
        /// general-goods catalog; they are distinct Node objects with their own stock.
        /// </summary>
        private List<Node> GenerateBasics() {
            List<Node> NodeList = new List<Node>();
            //All Weapon Related
            Node arrows = new Node("Arrows(20)","1 gp", 1);
            NodeList.Add(arrows);

            Node dartsBlow = new Node("Blowgun needles(50)", "1 gp", 1);
            NodeList.Add(dartsBlow);
            
            Node Bolts = new Node("Crossbow Bolts(20)", "1 gp", 1);
            NodeList.Add(Bolts);

            // The price "4 cp" is in copper; units differ across entries, so prices cannot be
            // compared as plain numbers.
            Node sling = new Node("Sling Bullets(20)", "4 cp", 1);
            NodeList.Add(sling);
            //Now outside weapon
            Node crossB = new Node("Case(Crossbow)", "1 gp", 1);
            NodeList.Add(crossB);

            Node chainTen = new Node("Chain(10 feet)", "5 gp", 10);
            NodeList.Add(chainTen);

            Node gHook = new Node("Grappling Hook", "2 gp", 4);
            NodeList.Add(gHook);
            Node holyA = new Node("Holy Amulet", "5 gp", 1);
            NodeList.Add(holyA);

            Node light = new Node("Lamp", "5 sp", 1);
            NodeList.Add(light);
            Node lanBull = new Node("Lantern(Bullseye)", "10 gp", 2);
            NodeList.Add(lanBull);

            Node lanHood = new Node("Lantern(Hooded)", "5 gp", 2);
            NodeList.Add(lanHood);

            Node @lock = new Node("Lock", "10 gp", 1);
            NodeList.Add(@lock);

            Node pot = new Node("Pot(Iron)", "2 gp", 10);
            NodeList.Add(pot);

            Node quiver = new Node("Quiver", "1 gp", 1);
            NodeList.Add(quiver);

            Node whet = new Node("Whetstone", "1 cp", 1);
            NodeList.Add(whet);
            //Weapons time
            Node club = new Node("Club", "1 sp", 2);
            NodeList.Add(club);

            Node dagger = new Node("Dagger", "2 gp", 1);
            NodeList.Add(dagger);

            Node greatC = new Node("GreatClub", "2 sp", 10);
            NodeList.Add(greatC);

            Node hand = new Node("Handaxe", "5 gp", 2);
            NodeList.Add(hand);

            Node javlin = new Node("Javelin", "5 sp", 2);
            NodeList.Add(javlin);

            Node light_h = new Node("Light hammer", "2 gp", 2);
            NodeList.Add(light_h);

            Node mace = new Node("Mace", "5 gp", 4);
            NodeList.Add(mace);

            Node quarter = new Node("Quarterstaff", "2 sp", 4);
            NodeList.Add(quarter);

            Node sickle = new Node("Sickle", "1 gp", 2);
            NodeList.Add(sickle);

            Node spear = new Node("Spear", "1 gp", 3);
            NodeList.Add(spear);

            Node crossL = new Node("Crossbow(Light)", "25 gp", 5);
            NodeList.Add(crossL);

            Node dart = new Node("Dart", "5 cp", 1);
            NodeList.Add(dart);

            Node shortbow = new Node("Shortbow", "25 gp", 2);
            NodeList.Add(shortbow);

            // Named sling_ because the local sling above already holds "Sling Bullets(20)", and C#
            // does not allow a second local with the same name in one scope.
            Node sling_ = new Node("Sling", "1 sp", 0);
            NodeList.Add(sling_);

            Node battle = new Node("Battleaxe", "10 gp", 4);
            NodeList.Add(battle);

            Node flail = new Node("Flail", "10 gp", 2);
            NodeList.Add(flail);

            Node glaive = new Node("Glaive", "20 gp", 6);
            NodeList.Add(glaive);

            Node greataxe = new Node("Greataxe", "30 gp", 7);
            NodeList.Add(greataxe);

            Node greats = new Node("Greatsword", "50 gp", 6);
            NodeList.Add(greats);

            Node halberd = new Node("Halberd", "20 gp", 6);
            NodeList.Add(halberd);

            Node lance = new Node("Lance", "10 gp", 6);
            NodeList.Add(lance);

            Node longs = new Node("Longsword", "15 gp", 3);
            NodeList.Add(longs);

            Node maul = new Node("Maul", "10 gp", 10);
            NodeList.Add(maul);

            Node mornstar = new Node("Morning Star", "15 gp", 4);
            NodeList.Add(mornstar);

            // The pike weighs 18 lb, the same as the heavy crossbow further down.
            Node pike = new Node("Pike", "5 gp", 18);
            NodeList.Add(pike);

            Node rapier = new Node("Rapier", "25 gp", 2);
            NodeList.Add(rapier);

            Node scimitar = new Node("Scimitar", "25 gp", 3);
            NodeList.Add(scimitar);

            Node shortsword = new Node("Shortsword", "10 gp", 2);
            NodeList.Add(shortsword);

            Node trident = new Node("Trident", "5 gp", 4);
            NodeList.Add(trident);

            Node warPick = new Node("War pick", "5 gp", 2);
            NodeList.Add(warPick);

            Node warham = new Node("Warhammer", "15 gp", 2);
            NodeList.Add(warham);

            Node whip = new Node("Whip", "2 gp", 3);
            NodeList.Add(whip);

            Node blow = new Node("Blowgun", "10 gp", 1);
            NodeList.Add(blow);

            Node crossH = new Node("Crossbow(Hand)", "75 gp", 3);
            NodeList.Add(crossH);

            Node crossHev = new Node("Crossbow(Heavy)", "50 gp", 18);
            NodeList.Add(crossHev);

            Node longbow = new Node("Longbow", "50 gp", 2);
            NodeList.Add(longbow);

            Node net = new Node("Net", "1 gp", 3);
            NodeList.Add(net);
            //Other misc
            Node iSpike = new Node("Spikes(Iron 10)", "1 gp", 5);
            NodeList.Add(iSpike);

            // At 35 lb the portable ram is heavier than any weapon in this list.
            Node ram = new Node("Ram(Portable)", "4 gp", 35);
            NodeList.Add(ram);

            Node pick = new Node("Pick(Iron Miners)", "2 gp", 10);
            NodeList.Add(pick);

            Node crowbar = new Node("Crowbar", "2 gp", 5);
            NodeList.Add(crowbar);

            Node cal = new Node("Caltrops(Bag of 20)", "1 gp", 2);
            NodeList.Add(cal);

            Node manacles = new Node("Manacles", "2 gp", 6);
            NodeList.Add(manacles);
            //Armor
            Node padA = new Node("Padded Armor", "5 gp", 8);
            NodeList.Add(padA);

            Node Leather = new Node("Leather", "10 gp", 10);
            NodeList.Add(Leather);

            Node studL = new Node("Studded Leather", "45 gp", 13);
            NodeList.Add(studL);

            Node hide = new Node("Hide", "10 gp", 12);
            NodeList.Add(hide);

            Node chain_s = new Node("Chain Shirt", "50 gp", 20);
            NodeList.Add(chain_s);

            Node scale = new Node("Scale Mail", "50 gp", 45);
            NodeList.Add(scale);

            Node breast = new Node("Breastplate", "400 gp", 20);
            NodeList.Add(breast);

            Node halfP = new Node("Half-Plate", "750 gp", 40);
            NodeList.Add(halfP);

            Node ring = new Node("Ring Mail", "30 gp", 40);
            NodeList.Add(ring);

            Node chain = new Node("Chain Mail", "75 gp", 55);
            NodeList.Add(chain);

            Node splint = new Node("Splint", "200 gp", 60);
            NodeList.Add(splint);

            // This price string contains a thousands comma, "1,500 gp", so parsing it as a number
            // has to handle the comma.
            Node plate = new Node("Plate", "1,500 gp", 65);
            NodeList.Add(plate);

            // Shield is the last entry added, so it ends the list that ReturnList returns.
            Node shield = new Node("Shield", "10 gp", 6);
            NodeList.Add(shield);
            return NodeList;
        }

        /// <summary>
        /// A linear search in list order. It returns the first Node whose name matches itemIN
        /// exactly, including case, and otherwise null.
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
