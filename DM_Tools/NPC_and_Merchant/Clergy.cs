/*
 * Builds a small catalog of religious goods once, in the constructor, and serves it whole or by
 * exact name.
 */
using System.Collections.Generic;

namespace NPC_and_Merchant {
    class Clergy {
        private List<Node> BasicThings;
        public Clergy() {
            BasicThings = GenerateBasics();
        }
        public List<Node> ReturnList() {
            return BasicThings;
        }
        private List<Node> GenerateBasics() {
            List<Node> NodeList = new List<Node>();

            Node holyAmulet = new Node("Holy Amulet", "5 gp", 1);
            NodeList.Add(holyAmulet);
            // A second Node with the same name. getItemByName always returns the first "Holy
            // Amulet", so this one can be reached only by iterating ReturnList.
            Node holyAmulet2 = new Node("Holy Amulet", "5 gp", 1);
            NodeList.Add(holyAmulet2);
            Node holy_Emblem = new Node("Holy Emblem", "5 gp", 0);
            NodeList.Add(holy_Emblem);
            Node holyReliquary = new Node("Holy Reliquary", "5 gp", 2);
            NodeList.Add(holyReliquary);
            Node HolyWater = new Node("Holy Water", "25 gp", 1);
            NodeList.Add(HolyWater);
            Node healersKit = new Node("Healers Kit", "5 gp", 3);
            NodeList.Add(healersKit);
            return NodeList;
        }

        /// <summary>
        /// Exact, case-sensitive match that returns the first hit, or null.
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
