/*
 * Builds a fixed price list of arcane goods as Node entries, once, in the constructor. Callers get
 * it either whole or by exact name lookup. The list and its Node objects are shared with whoever
 * calls ReturnList, so changes made through it, such as stock counts, are seen by later lookups on
 * the same instance.
 */
using System.Collections.Generic;

namespace NPC_and_Merchant {
    class Arcane {
        private List<Node> BasicThings;
        public Arcane() {
            BasicThings = GenerateBasics();
        }
        /// <summary>
        /// Returns the field's own List reference, not a copy.
        /// </summary>
        public List<Node> ReturnList() {
            return BasicThings;
        }
        /// <summary>
        /// Entries keep insertion order, which is the order ReturnList exposes. The third argument
        /// is a weight in pounds, which Node.info prints with "lb".
        /// </summary>
        private List<Node> GenerateBasics() {
            List<Node> NodeList = new List<Node>();

            Node alchemistsFire = new Node("Alchemist's Fire", "50 gp", 1);
            NodeList.Add(alchemistsFire);
            Node antitoxin = new Node("Antitoxin", "50 gp", 0);
            NodeList.Add(antitoxin);
            Node arcaneFocusCrystal = new Node("Arcane Focus(Crystal)", "10 gp", 1);
            NodeList.Add(arcaneFocusCrystal);
            Node arcaneFocusOrb = new Node("Arcane Focus(Orb)", "20 gp", 3);
            NodeList.Add(arcaneFocusOrb);
            Node arcaneFocusRod = new Node("Arcane Focus(Rod)", "10 gp", 2);
            NodeList.Add(arcaneFocusRod);
            Node arcaneFocusStaff = new Node("Arcane Focus(Staff)", "5 gp", 4);
            NodeList.Add(arcaneFocusStaff);
            Node arcaneFocusWand = new Node("Arcane Focus(Wand)", "10 gp", 1);
            NodeList.Add(arcaneFocusWand);
            Node componentPouch = new Node("Component Pouch", "25 gp", 2);
            NodeList.Add(componentPouch);
            Node potionOfHealing = new Node("Potion of Healing", "50 gp", 1);
            NodeList.Add(potionOfHealing);
            Node spellBook = new Node("Spellbook", "50 gp", 3);
            NodeList.Add(spellBook);
            Node ink1Ounce = new Node("Ink(1 ounce)", "10 gp", 0);
            NodeList.Add(ink1Ounce);
            Node inkPen = new Node("Ink pen", "2 cp", 0);
            NodeList.Add(inkPen);
            Node vial = new Node("Vial", "1 gp", 0);
            NodeList.Add(vial);
            return NodeList;
        }

        /// <summary>
        /// A linear scan that compares names exactly and case-sensitively. It returns the first
        /// match, or null when no entry has that name.
        /// </summary>
        internal Node getItemByName(string itemIN) {
            foreach(Node node in BasicThings) {
                if (node.AccessName() == itemIN) {
                    return node;
                }
            }
            return null;
        }
    }
}
