/*
 * Defines pixel-match tests, span splitting and a CIE Lab colour distance. Each test takes a point
 * p and a neighbour pp, reads pixels from the shared bitmap img, and may map both colours through
 * Homogenisize. It then checks a brightness or colour distance against one of the Allowed…
 * thresholds. check guards the delegate func, so a point outside the image counts as a match
 * before any pixel is read. SplitColumnSpans and SplitRowSpans turn the boundary points found on
 * one column or row into spans. ColorFormulas converts sRGB to XYZ to Lab for DeltaE.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPP
{
    public static partial class Editing
    {

        public partial class AdvancedIteration
        {
            /// <summary>
            /// Result record: success flag, a new point, connection points and left/right bounds;
            /// it has no behaviour of its own.
            /// </summary>
            public struct ITERInfo
            {
                public bool Successful { get; set; }
                public Point NewPoint { get; set; }
                public List<Point> ConnectionPoints { get; set; }
                public int Left { get; set; }
                public int Right { get; set; }
            }
            /// <summary>
            /// Pairs a point with its squared distance, so candidates can be ordered without taking
            /// a square root.
            /// </summary>
            private struct IPointCandidate
            {
                public Point Point { get; set; }
                public int SquaredDistance { get; set; }
            }

            private struct IPointSet
            {
                public Point Point { get; set; }
                public Point PP { get; set; }
            }

            /// <summary>
            /// Picks the quadrant index that matches p's area and lowers it by
            /// AllowedIBrightnessDiscrepance; p passes when its brightness is at least that floor.
            /// pp is not read. Example: LLIndex 0.6 and discrepance 0.1 give a floor of 0.5 for a
            /// lower-left pixel. The final else also catches UpperRight and any other area value.
            /// </summary>
            private bool IBrightness(Point p, Point pp)
            {
                double n = 0;
                if (info.GetArea(p.X, p.Y) == PictureArea.LowerLeft)
                {
                    n = info.Indexes.LLIndex - AllowedIBrightnessDiscrepance;
                }
                else if (info.GetArea(p.X, p.Y) == PictureArea.LowerRight)
                {
                    n = info.Indexes.LRIndex - AllowedIBrightnessDiscrepance;
                }
                else if (info.GetArea(p.X, p.Y) == PictureArea.UpperLeft)
                {
                    n = info.Indexes.ULIndex - AllowedIBrightnessDiscrepance;
                }
                else
                {
                    n = info.Indexes.URIndex - AllowedIBrightnessDiscrepance;
                }

                return img.GetPixel(p.X, p.Y).GetBrightness() >= n;
            }

            /// <summary>
            /// Same floor test as IBrightness, but the index comes from the finer advanced-area
            /// grid instead of the four quadrants.
            /// </summary>
            private bool IIBrightness(Point p, Point pp)
            {
                double n = 0;
                n = info.Indexes.Advanced.GetByArea(info.GetAdvancedArea(p.X, p.Y)) - AllowedIBrightnessDiscrepance;
                return img.GetPixel(p.X, p.Y).GetBrightness() >= n;
            }

            /// <summary>
            /// Unlike the colour tests, an out-of-image neighbour is compared against white
            /// (brightness 1.0), not against p itself. So a dark pixel at the border can fail.
            /// Example: p at brightness 0.8 with pp outside gives a difference of 0.2, which passes
            /// only if AllowedBrightnessDifference is above 0.2, because the limit is strict.
            /// </summary>
            private bool BrightnessDifference(Point p, Point pp)
            {
                var myPixel = img.GetPixel(p.X, p.Y);
                var otherPixel = Color.White;
                double otherbright = otherPixel.GetBrightness();
                if (IsInImage(pp))
                {
                    otherPixel = img.GetPixel(pp.X, pp.Y);
                    otherbright = otherPixel.GetBrightness();
                }
                double myBrightness = myPixel.GetBrightness();
                return Math.Abs(myBrightness - otherbright) < AllowedBrightnessDifference;
            }

            private bool RGBMaxDifference(Point p, Point pp)
            {
                var myPixel = img.GetPixel(p.X, p.Y);
                // Defaulting to p's own colour makes an out-of-image neighbour give zero channel
                // differences before homogenisation.
                var otherPixel = myPixel;
                if (IsInImage(pp))
                {
                    otherPixel = img.GetPixel(pp.X, pp.Y);
                }

                // Both colours go through the same mode, so they are compared in the same reduced
                // colour space.
                if (UseHomogenisize)
                {
                    myPixel = Homogenisize(myPixel, HomogenisationMode);
                    otherPixel = Homogenisize(otherPixel, HomogenisationMode);
                }

                // Each channel is checked on its own and the limit is inclusive. Example:
                // (100,50,50) against (110,50,50) with a limit of 10 passes, while a difference of
                // 11 on any one channel fails.
                if (Math.Abs(myPixel.R - otherPixel.R) > AllowedRGBMaxDifference)
                {
                    return false;
                }
                else if (Math.Abs(myPixel.G - otherPixel.G) > AllowedRGBMaxDifference)
                {
                    return false;
                }
                else if (Math.Abs(myPixel.B - otherPixel.B) > AllowedRGBMaxDifference)
                {
                    return false;
                }

                return true;
            }

            private bool RGBTotalDifference(Point p, Point pp)
            {
                var myPixel = img.GetPixel(p.X, p.Y);
                var otherPixel = myPixel;
                if (IsInImage(pp))
                {
                    otherPixel = img.GetPixel(pp.X, pp.Y);
                }

                if (UseHomogenisize)
                {
                    myPixel = Homogenisize(myPixel, HomogenisationMode);
                    otherPixel = Homogenisize(otherPixel, HomogenisationMode);
                }

                // Sum of the absolute channel differences. Example: (10,20,30) against (20,10,30)
                // gives 10+10+0 = 20.
                int total = Math.Abs(myPixel.R - otherPixel.R) + Math.Abs(myPixel.G - otherPixel.G) + Math.Abs(myPixel.B - otherPixel.B);

                if (total > AllowedRGBTotalDifference)
                {
                    return false;
                }

                return true;
            }

            private bool Euclidean(Point p, Point pp)
            {
                var myPixel = img.GetPixel(p.X, p.Y);
                var otherPixel = myPixel;
                if (IsInImage(pp))
                {
                    otherPixel = img.GetPixel(pp.X, pp.Y);
                }

                if (UseHomogenisize)
                {
                    myPixel = Homogenisize(myPixel, HomogenisationMode);
                    otherPixel = Homogenisize(otherPixel, HomogenisationMode);
                }

                // Squared RGB distance. Its maximum of 3·255² = 195075 fits in an int, and the
                // square root is compared, so the threshold is in channel units. Example: (0,0,0)
                // against (3,4,0) gives √25 = 5.
                var p1 = (myPixel.R - otherPixel.R) * (myPixel.R - otherPixel.R) + (myPixel.G - otherPixel.G) * (myPixel.G - otherPixel.G) + (myPixel.B - otherPixel.B) * (myPixel.B - otherPixel.B);
                var p2 = Math.Sqrt(p1);

                if (p2 > AllowedEuclideanDistance)
                {
                    return false;
                }

                return true;
            }

            private bool ColorDistanceS1(Point p, Point pp)
            {
                var myPixel = img.GetPixel(p.X, p.Y);
                var otherPixel = myPixel;
                if (IsInImage(pp))
                {
                    otherPixel = img.GetPixel(pp.X, pp.Y);
                }

                if (UseHomogenisize)
                {
                    myPixel = Homogenisize(myPixel, HomogenisationMode);
                    otherPixel = Homogenisize(otherPixel, HomogenisationMode);
                }

                // Weights the squared differences 2, 4 and 3 for R, G and B. The largest sum,
                // 9·255² = 585225, still fits in an int.
                var p1 = 2 * ((myPixel.R - otherPixel.R) *
                              (myPixel.R - otherPixel.R)) +
                         4 * ((myPixel.G - otherPixel.G) *
                              (myPixel.G - otherPixel.G)) + 3 * ((myPixel.B - otherPixel.B) * (myPixel.B - otherPixel.B));
                var p2 = Math.Sqrt(p1);
                if (p2 > AllowedColorDistance)
                {
                    return false;
                }
                return true;
            }

            private bool ColorDistanceA2(Point p, Point pp)
            {
                Color myPixel = img.GetPixel(p.X, p.Y);
                Color otherPixel = myPixel;
                if (IsInImage(pp))
                {
                    otherPixel = img.GetPixel(pp.X, pp.Y);
                }

                if (UseHomogenisize)
                {
                    myPixel = Homogenisize(myPixel, HomogenisationMode);
                    otherPixel = Homogenisize(otherPixel, HomogenisationMode);
                }

                // Mean red of the two pixels; the int sum is divided by 2.0, so the half is kept.
                double rl = (myPixel.R + otherPixel.R) / 2.0;

                // The weights shift between red and blue with the mean red. At rl = 0, weightR is
                // 2 and weightB about 2.996; at rl = 255 they swap. Green keeps a fixed weight of
                // 4.
                double weightR = 2 + rl / 256;
                double weightB = 2 + (255 - rl) / 256;

                var p1 = Math.Sqrt(weightR * ((myPixel.R - otherPixel.R) * (myPixel.R - otherPixel.R)) + 4 * ((myPixel.G - otherPixel.G) * (myPixel.G - otherPixel.G)) + weightB * ((myPixel.B - otherPixel.B) * (myPixel.B - otherPixel.B)));
                if (p1 > AllowedColorDistance)
                {
                    return false;
                }
                return true;
            }

            private bool DeltaE(Point p, Point pp)
            {
                Color myPixel = img.GetPixel(p.X, p.Y);
                Color otherPixel = myPixel;
                if (IsInImage(pp))
                {
                    otherPixel = img.GetPixel(pp.X, pp.Y);
                }

                if (UseHomogenisize)
                {
                    myPixel = Homogenisize(myPixel, HomogenisationMode);
                    otherPixel = Homogenisize(otherPixel, HomogenisationMode);
                }

                // Lab Euclidean distance from ColorFormulas. Pixels match when it is no more than
                // DeltaEIndex, so the limit is inclusive.
                double n = ColorFormulas.DoFullCompare(myPixel, otherPixel);

                return n <= DeltaEIndex;
            }

            /// <summary>
            /// Ignores pp. p matches only when its homogenised colour is already contained in cc.
            /// </summary>
            private bool HomogenisationEndComparision(Point p, Point pp)
            {
                var m = img.GetPixel(p.X, p.Y);
                return cc.Contains(Homogenisize(m, HomogenisationMode));
            }

            /// <summary>
            /// The image test must come first, because every comparison method calls
            /// img.GetPixel(p.X, p.Y) without its own bounds check. Points outside the image are
            /// treated as matching.
            /// </summary>
            private bool check(Point p, Point pp)
            {
                if (!IsInImage(p))
                {
                    return true;
                }
                return func(p, pp);
            }
            
            
            /// <summary>
            /// Start and end points of a stretch on a single row or column.
            /// </summary>
            struct PointSpan
            {
                public Point FirstPoint { get; set; }
                public Point LastPoint { get; set; }
            }

            /// <summary>
            /// Passed by ref to both split methods. The bitmap supplies the height or width that
            /// closes the last span, and the two lists collect the columns (X) and rows (Y) whose
            /// boundary count was odd.
            /// </summary>
            internal struct SpanContext
            {
                public Bitmap bmp;
                public List<int> XRowsExceptions;
                public List<int> YRowsExceptions;
            }

            internal struct RowState
            {
                public int CurrentY;
            }

            internal struct ColumnState
            {
                public int CurrentX;
            }
            /// <summary>
            /// Builds the list 0, the sorted Y of every boundary, height−1, then pairs neighbouring
            /// entries. Example: height 100 with boundaries at Y 60 and 30 gives [0,30,60,99] and
            /// spans 0–30 and 60–99; the stretch between the two boundaries is left out. An empty
            /// list gives one span, 0 to height−1.
            /// </summary>
            private static List<PointSpan> SplitColumnSpans(List<PointSpan> list, ref SpanContext context, ref ColumnState column)
            {
                List<int> i = new List<int>();
                i.Add(0);
                i.AddRange(list
                            .Select(x => x.FirstPoint.Y)
                            .OrderBy(x => x)
                            .ToList());

                i.Add(context.bmp.Height - 1);
                List<PointSpan> neu = new List<PointSpan>();
                // An odd boundary count cannot be paired. The column is recorded in
                // XRowsExceptions and no spans are returned for it.
                if (list.Count % 2 == 1)
                {
                    context.XRowsExceptions.Add(column.CurrentX);
                    return neu;
                }

                // Stepping by 2 keeps the first, third, … gaps and skips every stretch that lies
                // between the 1st–2nd, 3rd–4th, … boundaries. An even count always leaves an even
                // number of entries, so j+1 stays in range.
                for (int j = 0; j < i.Count - 1; j += 2)
                {
                    neu.Add(new PointSpan
                    {
                        FirstPoint = new Point(column.CurrentX, i[j]),
                        LastPoint = new Point(column.CurrentX, i[j + 1])
                    });
                }

                return neu;
            }

            /// <summary>
            /// Row version of SplitColumnSpans: it sorts X, closes with width−1, and records odd
            /// rows in YRowsExceptions.
            /// </summary>
            private static List<PointSpan> SplitRowSpans(List<PointSpan> list, ref SpanContext context, ref RowState row)
            {
                List<int> i = new List<int>();
                i.Add(0);
                i.AddRange(list
                            .Select(x => x.FirstPoint.X)
                            .OrderBy(x => x)
                            .ToList());

                i.Add(context.bmp.Width - 1);
                List<PointSpan> neu = new List<PointSpan>();
                if (list.Count % 2 == 1)
                {
                    context.YRowsExceptions.Add(row.CurrentY);
                    return neu;
                }

                for (int j = 0; j < i.Count - 1; j += 2)
                {
                    neu.Add(new PointSpan
                    {
                        FirstPoint = new Point(i[j], row.CurrentY),
                        LastPoint = new Point(i[j + 1], row.CurrentY)
                    });
                }

                return neu;
            }

            /// <summary>
            /// Names the comparison to use; most members match a predicate method of the same name
            /// above.
            /// </summary>
            public enum Functions
            {
                Brightness,
                ColorDifference,
                BrightnessDifference,
                RGBMaxDifference,
                RGBTotalDifference,
                IBrightness,
                Euclidean,
                ColorDistanceS1,
                ColorDistanceA2,
                DeltaE,
                HomogenisationEndComparision,
                IIBrightness
            }

            public enum ISize
            {
                Large1200,
                Large1000,
                Medium800,
                Medium700,
                Small550,
                Small400
            }
        }
        /// <summary>
        /// Each instance holds the XYZ and CIE Lab values of one sRGB colour, filled by the
        /// constructor. CompareTo then measures the Lab distance to another instance.
        /// </summary>
        public class ColorFormulas
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
            public double CieL { get; set; }
            public double CieA { get; set; }
            public double CieB { get; set; }

            public ColorFormulas(int R, int G, int B)
            {
                RGBtoLAB(R, G, B);
            }

            public void RGBtoLAB(int R, int G, int B)
            {
                // XYZtoLAB reads X, Y and Z, so RGBtoXYZ must run first.
                RGBtoXYZ(R, G, B);
                XYZtoLAB();
            }

            public void RGBtoXYZ(int RVal, int GVal, int BVal)
            {
                // Scales each channel to 0–1, then undoes sRGB gamma. Values above 0.04045 use the
                // power curve and smaller ones the linear segment.
                double rVal = Convert.ToDouble(RVal) / 255;
                double gVal = Convert.ToDouble(GVal) / 255;
                double bVal = Convert.ToDouble(BVal) / 255;

                if (rVal > 0.04045)
                {
                    rVal = Math.Pow(((rVal + 0.055) / 1.055), 2.4);
                }
                else
                {
                    rVal = rVal / 12.92;
                }
                if (gVal > 0.04045)
                {
                    gVal = Math.Pow(((gVal + 0.055) / 1.055), 2.4);
                }
                else
                {
                    gVal = gVal / 12.92;
                }
                if (bVal > 0.04045)
                {
                    bVal = Math.Pow(((bVal + 0.055) / 1.055), 2.4);
                }
                else
                {
                    bVal = bVal / 12.92;
                }

                // The linear values are scaled to 0–100 and mixed with the sRGB D65 matrix. White
                // (255,255,255) gives X 95.05, Y 100 and Z 108.9, matching the reference white
                // below.
                rVal = rVal * 100;
                gVal = gVal * 100;
                bVal = bVal * 100;

                X = rVal * 0.4124 + gVal * 0.3576 + bVal * 0.1805;
                Y = rVal * 0.2126 + gVal * 0.7152 + bVal * 0.0722;
                Z = rVal * 0.0193 + gVal * 0.1192 + bVal * 0.9505;
            }

            public void XYZtoLAB()
            {
                // Reference White Point

                double refX = 95.047;
                double refY = 100.000;
                double refZ = 108.883;

                // Normalising by the reference white makes white map to 1 on all three axes, which
                // gives L 100 and a, b of about 0.
                double vX = X / refX;
                double vY = Y / refY;
                double vZ = Z / refZ;

                // The cube root applies above 0.008856; below it a linear segment avoids the steep
                // slope near zero. Black gives 16/116 on every axis, so L = 116·16/116 − 16 = 0.
                if (vX > 0.008856)
                {
                    vX = Math.Pow(vX, (1.0 / 3.0));
                }
                else
                {
                    vX = (7.787 * vX) + (16.0 / 116.0);
                }
                if (vY > 0.008856)
                {
                    vY = Math.Pow(vY, (1.0 / 3.0));
                }
                else
                {
                    vY = (7.787 * vY) + (16.0 / 116.0);
                }
                if (vZ > 0.008856)
                {
                    vZ = Math.Pow(vZ, (1.0 / 3.0));
                }
                else
                {
                    vZ = (7.787 * vZ) + (16.0 / 116.0);
                }


                // L depends on Y alone; a is taken from X−Y and b from Y−Z.
                CieL = (116 * vY) - 16;
                CieA = 500 * (vX - vY);
                CieB = 200 * (vY - vZ);
            }

            public double CompareTo(ColorFormulas oComparisionColor)
            {
                // Plain Euclidean distance in Lab. White against black is about 100.
                double dblDistance = Math.Sqrt(
                    Math.Pow(this.CieL - oComparisionColor.CieL, 2) +
                    Math.Pow(this.CieA - oComparisionColor.CieA, 2) +
                    Math.Pow(this.CieB - oComparisionColor.CieB, 2)
                    );
                return dblDistance;
            }

            /// <summary>
            /// Builds both Lab values and returns their distance; the Color overload reads only R,
            /// G and B, so alpha is ignored.
            /// </summary>
            public static double DoFullCompare(int R1, int G1, int B1, int R2, int G2, int B2)
            {
                ColorFormulas c1 = new ColorFormulas(R1, G1, B1);
                ColorFormulas c2 = new ColorFormulas(R2, G2, B2);

                return c1.CompareTo(c2);
            }

            public static double DoFullCompare(Color c1, Color c2)
            {
                ColorFormulas c11 = new ColorFormulas(c1.R, c1.G, c1.B);
                ColorFormulas c22 = new ColorFormulas(c2.R, c2.G, c2.B);

                return c11.CompareTo(c22);
            }
        }

        /// <summary>
        /// The tens digit is the row, 1 at the top to 5 at the bottom, and the units digit is the
        /// column, 1 at the left to 5 at the right, on a 5×5 grid.
        /// </summary>
        public enum AdvancedPictureAreas
        {
            Upper_Left = 11,
            Upper_MiddleLeft = 12,
            Upper_Middle = 13,
            Upper_MiddleRight = 14,
            Upper_Right = 15,

            MiddleUpper_Left = 21,
            MiddleUpper_MiddleLeft = 22,
            MiddleUpper_Middle = 23,
            MiddleUpper_MiddleRight = 24,
            MiddleUpper_Right = 25,

            Middle_Left = 31,
            Middle_MiddleLeft = 32,
            Middle = 33,
            Middle_MiddleRight = 34,
            Middle_Right = 35,

            MiddleLower_Left = 41,
            MiddleLower_MiddleLeft = 42,
            MiddleLower_Middle = 43,
            MiddleLower_MiddleRight = 44,
            MiddleLower_Right = 45,

            Lower_Left = 51,
            Lower_MiddleLeft = 52,
            Lower_Middle = 53,
            Lower_MiddleRight = 54,
            Lower_Right = 55,
        }

        /// <summary>
        /// Selects how Homogenisize reduces a colour before comparison.
        /// </summary>
        public enum HomogenisationMode
        {
            Standart,
            Percieved
        }

        /// <summary>
        /// Quadrants used by IBrightness to choose a brightness index.
        /// </summary>
        public enum PictureArea
        {
            UpperLeft,
            UpperRight,
            LowerLeft,
            LowerRight
        }
    }
}
