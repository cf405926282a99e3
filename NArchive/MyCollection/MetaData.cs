/*
 * Holds notes on mintage, known specimens and rarity as text, with rarity also given as a
 * whole-number index.
 */
using System;

namespace MyCollection
{
    [Serializable]
    public struct MetaData
    {
        public string AccountMinted { get; set; }
        public string Rarity { get; set; }
        public int RarityIndex { get; set; }
        public string AccountKnown { get; set; }
        public string Comment { get; set; }
    }
}
