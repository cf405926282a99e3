/*
 * Holds the sale record of an object, mirroring the purchase record: sale price and base price in
 * euros, date, place, buyer details and notes.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct Selling
    {
        public double PriceEUR { get; set; }
        public double PriceBaseEUR { get; set; }

        public DateTime Date { get; set; }

        public string Place { get; set; }
        public string Buyer { get; set; }
        public string BuyerAddress { get; set; }

        public string Comment { get; set; }
        public string Background { get; set; }
    }
}
