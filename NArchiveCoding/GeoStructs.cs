/*
 * Defines geographic value types: Coordinates points, tagged points, and named, coloured polygons
 * built from a list of Coordinates.
 */
using System.Collections.Generic;

namespace NArchiveCoding
{
    [System.Serializable]
    public struct Coordinates
    {
        public double Long { get; set; }

        public double Lat { get; set; }
    }

    /// <summary>
    /// Marks a point with a name, kind and number.
    /// </summary>
    public struct CTags
    {
        public Coordinates Coordinates { get; set; }
        public string Name { get; set; }
        public CTagKind Kind { get; set; }
        public int Number { get; set; }
    }
    [System.Serializable]
    public struct GeoPolygram
    {
        public List<Coordinates> Edges { get; set; }
        public string Name { get; set; }
        public System.Drawing.Color BackColor { get; set; }
    }
}
