/*
 * Holds an estimated euro range for an object, plus a formula text and an analytic description.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct MarketValue
    {
        public double LowerEstimateEUR { get; set; }
        public double HigherEstimateEUR { get; set; }
        public string ValueFormula { get; set; }
        public string AnalyticDescription { get; set; }
    }
}
