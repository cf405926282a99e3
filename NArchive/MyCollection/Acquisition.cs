/*
 * Holds the purchase record of one object as a serializable value type: three euro amounts, the
 * date, and free-text details on place, seller, financing and notes.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct Acquisition
    {
        public double PayedEUR { get; set; }
        public double PriceBaseEUR { get; set; }
        public double HammerPriceEUR { get; set; }

        public DateTime Date { get; set; }

        public string Place { get; set; }
        public string Seller { get; set; }
        public string SellerAddress { get; set; }
        public string Financing { get; set; }

        public string Comment { get; set; }
        public string Background { get; set; }
    }
}
