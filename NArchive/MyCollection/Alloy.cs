/*
 * Holds an alloy's share of each element as one number per metal, plus a check on their total.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct Alloy
    {
        public double AU { get; set; }
        public double AG { get; set; }
        public double AL { get; set; }
        public double AS { get; set; }
        public double CU { get; set; }
        public double FE { get; set; }
        public double NI { get; set; }
        public double PB { get; set; }
        public double PT { get; set; }
        public double SN { get; set; }
        public double ZN { get; set; }

        /// <summary>
        /// Returns true only when the eleven shares add up to strictly more than 1000, so a total
        /// of exactly 1000 returns false.
        /// </summary>
        public bool Check1000()
        {
            return AL + AU + AG + AS + CU + FE + NI + PB + PT + SN + ZN > 1000;
        }
    }
}
