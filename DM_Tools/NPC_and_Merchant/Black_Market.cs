/*
 * Holds a small fixed catalog of goods, including acid and poison, built once in the constructor.
 * It is exposed as a shared list or by exact-name lookup. Several entries repeat names and prices
 * from the other catalogs, but they are separate Node objects, so stock set here stays
 * independent.
 */
using System.Collections.Generic;

namespace NPC_and_Merchant {
    class Black_Market{
        private List<Node> BasicThings;
        public Black_Market() {
            BasicThings = GenerateBasics();
        }
        /// <summary>
        /// Returns the same list instance every time, so all callers share its entries.
        /// </summary>
        public List<Node> ReturnList() {
            return BasicThings;
        }
        private List<Node> GenerateBasics() {
            List<Node> NodeList = new List<Node>();

            Node acid = new Node("Acid", "25 gp", 1);
            NodeList.Add(acid);

            Node poison = new Node("Poison", "100 gp", 0);
            NodeList.Add(poison);

            Node potion = new Node("Potion of Healing", "50 gp", 1);
            NodeList.Add(potion);

            Node signetRing = new Node("Signet Ring", "5 gp", 0);
            NodeList.Add(signetRing);

            Node paper = new Node("Paper(One Sheet)", "2 sp", 0);
            NodeList.Add(paper);
            Node parchment = new Node("Parchment(One Sheet)", "1 sp", 0);
            NodeList.Add(parchment);
            Node perfume = new Node("Perfume", "5 gp", 0);
            NodeList.Add(perfume);
            Node piton = new Node("Piton", "5 cp", 1);
            NodeList.Add(piton);
            Node candle = new Node("Candle", "1 cp", 0);
            NodeList.Add(candle);
            Node clothesFine = new Node("Clothes(Fine)", "15 gp", 2);
            NodeList.Add(clothesFine);
            Node bearing = new Node("Ball bearings (1,000)", "1 gp", 2);
            NodeList.Add(bearing);
            return NodeList;
        }

        /// <summary>
        /// The first exact, case-sensitive name match wins; null means this catalog has no item by
        /// that name.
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
