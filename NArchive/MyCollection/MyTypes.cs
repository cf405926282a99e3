/*
 * Defines the kinds a collection object can be, with fixed numeric values, and the sort orders a
 * collection list can use.
 */
using System;
using System.Xml.Serialization;

namespace MyCollection
{
    /// <summary>
    /// Kind of object
    /// </summary>
    [Serializable]
    public enum ObjectKind
    {
        Coin = 0,ArtObject = 1,GeneralObject = 2 
    }
    
    public enum SortModes
    {
        Inventory, AcquisitionDate, AcquisitionDateUp,Relevance,
        PriceUp, PriceDown,EstimateUp,EstimateDown,ArchiveReferences,
        RarityUp,RarityDown
    }

}
