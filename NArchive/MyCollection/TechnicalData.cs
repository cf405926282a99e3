/*
 * Holds an object's physical measurements and making details; MaterialExtended nests the alloy
 * breakdown, which as a struct is copied whole when it is read or assigned.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct TechnicalData
    {
        public double Weight { get; set; }
        public double DiameterMin { get; set; }
        public double DiameterMax { get; set; }
        public double Thickness { get; set; }
        public string Shape { get; set; }
        public string StampPosition { get; set; }
        public string Centering { get; set; }
        public string Blank { get; set; }
        public string Technic { get; set; }
        public string Material { get; set; }
        public Alloy MaterialExtended { get; set; }
    }
}
