/*
 * Holds one catalog item: a name, a price string, a weight and a stock count. It also holds a
 * display string built from the first three at construction.
 */
using System;

namespace NPC_and_Merchant
{
    [Serializable]
    public class Node
    {
        private string Name;
        private string Value;
        private int weight;
        /// <summary>
        /// Built once from the constructor arguments, for example "Lamp: 5 sp 1lb". Unlike the
        /// other fields, callers can set it, and it never includes the stock count.
        /// </summary>
        public string info { get; set; }
        /// <summary>
        /// Defaults to 0 until ChangeInStock is called.
        /// </summary>
        private int InStock;
        public Node(string nameIn,string valueIn,int wieghtIN)
        {
            Name = nameIn;
            Value = valueIn;
            weight = wieghtIN;
            info = nameIn + ": " + valueIn + " " + wieghtIN.ToString() + "lb";
        }
        public void ChangeInStock(int InstockIN)
        {
            InStock = InstockIN;
        }
        /// <summary>
        /// Returns the count as text, for example "0" for a new Node.
        /// </summary>
        public string AccesInStock()
        {
            return Convert.ToString(InStock);
        }
        public string AccessName()
        {
            return Name;
        }
        public string AccessValue()
        {
            return Value;
        }
        public int getWeight() {
            return weight;
        }
    }
}
