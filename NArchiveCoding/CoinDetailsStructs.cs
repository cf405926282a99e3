/*
 * Defines the detail data for one coin: AllCoinDetailsInfo gathers tags, images, weights, price
 * lists, material analyses, occurrences and tables under a CC value, using a small struct for each
 * kind of record. The two table classes, NotesTable and MDGVCTable, store cells sparsely as a list
 * of positioned entries. They work out their extent on demand by scanning for the largest index
 * among non-blank cells.
 */
using System;
using System.Collections.Generic;

namespace NArchiveCoding
{
    public struct DescriptionTag
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Comment { get; set; }
    }
    public struct RelatedImage
    {
        public string Path { get; set; }
        public string Text { get; set; }
    }

    public struct WeightAndCo
    {
        public double ObjectWeight { get; set; }
        public double Diameter { get; set; }
        public double A { get; set; }
        public double Thickness { get; set; }
        public double V { get; set; }
        public string Reference { get; set; }
        public string Comment { get; set; }
    }

    public struct TableEntry
    {
        public string Value { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
    }
    /// <summary>
    /// Each TableEntry carries its own Rows and Columns position, so only filled cells need to be
    /// stored.
    /// </summary>
    public class NotesTable
    {
        public List<TableEntry> Entries { get; set; }

        /// <summary>
        /// Returns the largest Rows value among entries whose Value is neither null nor blank, or 0
        /// when there are none. For example, entries at rows 2 ("x"), 5 (" ") and 3 ("y") give 3,
        /// because the blank cell at 5 is ignored.
        /// </summary>
        public int GetRows()
        {
            int c = 0;
            foreach (var o in Entries)
            {
                if (o.Rows > c && o.Value != null && o.Value.Trim() != "")
                {
                    c = o.Rows;
                }
            }
            return c;
        }

        /// <summary>
        /// Same scan as GetRows, over the Columns values.
        /// </summary>
        public int GetColumns()
        {
            int c = 0;
            foreach (var o in Entries)
            {
                if (o.Columns > c && o.Value != null && o.Value.Trim() != "")
                {
                    c = o.Columns;
                }
            }
            return c;
        }
        /// <summary>
        /// Leaves Entries null, so a list must be assigned before GetRows or GetColumns iterate it.
        /// </summary>
        public NotesTable()
        {

        }
    }
    public struct ReferencePrice
    {
        public string Grade { get; set; }
        public double Price { get; set; }
    }

    public struct Occurences
    {
        public string Area { get; set; }
        public string Account { get; set; }
    }

    public struct ReferencePriceList
    {
        public List<ReferencePrice> Prices { get; set; }
        public string Kind { get; set; }
    }
    /// <summary>
    /// One cell of an MDGVCTable: its text and its Row and Column position.
    /// </summary>
    public struct E
    {
        public string String { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
    }

    /// <summary>
    /// Named table of E cells; GetRows and GetColumns apply the same
    /// largest-index-among-non-blank-cells rule as NotesTable, and Entries also starts null.
    /// </summary>
    public class MDGVCTable
    {
        public string Name { get; set; }
        public List<E> Entries { get; set; }

        public int GetRows()
        {
            int c = 0;
            foreach (var o in Entries)
            {
                if (o.Row > c && o.String != null && o.String.Trim() != "")
                {
                    c = o.Row;
                }
            }
            return c;
        }

        public int GetColumns()
        {
            int c = 0;
            foreach (var o in Entries)
            {
                if (o.Column > c && o.String != null && o.String.Trim() != "")
                {
                    c = o.Column;
                }
            }
            return c;
        }
    }

    /// <summary>
    /// As a struct, a default value has every list null; each must be created before items are
    /// added.
    /// </summary>
    public struct AllCoinDetailsInfo
    {
        //general
        public string CC { get; set; }
        public string HistoricalBackground { get; set; }
        public string CoinBackground { get; set; }
        public string Notes { get; set; }
        public List<CTags> CTags { get; set; }
        public string CirculationAreaReference { get; set; }
        public List<DescriptionTag> DescriptionTags { get; set; }
        public List<string> Tags { get; set; }
        public List<string> FileList { get; set; }
        public List<RelatedImage> Images { get; set; }
        public List<WeightAndCo> WeightAndCoList { get; set; }
        public List<ReferencePriceList> PriceLists { get; set; }
        public List<MaterialAnalysisInfo> MaterialAnalysisInfos { get; set; }
        public List<MDGVCTable> Tables { get; set; }
        public List<Occurences> Occurences { get; set; }
    }
    /// <summary>
    /// Every measured value is kept as a string, so no number format or unit is enforced here.
    /// </summary>
    public struct MaterialAnalysisInfo
    {
        public string AG { get; set; }
        public string AL { get; set; }
        public string AS { get; set; }
        public string AU { get; set; }
        public string CU { get; set; }
        public string FE { get; set; }
        public string NI { get; set; }
        public string PB { get; set; }
        public string PT { get; set; }
        public string SN { get; set; }
        public string ZN { get; set; }
        public string FurtherElements { get; set; }
        public string Source { get; set; }
        public string Comment { get; set; }
    }
}
