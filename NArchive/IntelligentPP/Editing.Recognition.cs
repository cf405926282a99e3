/*
 * Holds GDI+ colour matrices, pixel-level image fingerprinting and comparison, and a
 * point-by-point walker over a resized bitmap. Recognition builds 100×100 hashes by differencing
 * or averaging symmetric pixel positions of a 200×200 copy. Compare3DHashes binarises two hashes
 * by their 5000 brightest pixels and reports the fraction of agreeing pixels. AdvancedIteration
 * scales its input to a fixed height at construction, and SetIP then scans one row for
 * InitialPoint. Each FindNewIPoint call searches growing square rings (GetITERInfo) around the
 * current point for the next one, and records chosen and interpolated points in lips and
 * PointList, which keep growing across calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
namespace IntelligentPP
{
    public static partial class Editing
    {
        public static partial class ColorMatrixModes
        {
            /// <summary>
            /// GDI+ multiplies the row vector (R,G,B,A,1), channels in 0..1, by this matrix, so
            /// each output channel is 1.5·(R+G+B) − 1, clamped. Sums up to 2/3 give black, sums
            /// from 4/3 give white, and only a narrow band between stays grey. Example: mid-grey
            /// 0.5 per channel gives 1.25, clamped to white.
            /// </summary>
            public static ColorMatrix BlackWhite = new ColorMatrix(new[]
    {
                new float[] {1.5f, 1.5f, 1.5f, 0, 0},
                new float[] {1.5f, 1.5f, 1.5f, 0, 0},
                new float[] {1.5f, 1.5f, 1.5f, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {-1, -1, -1, 0, 1}
            });
            /// <summary>
            /// Every output channel becomes 0.33R + 0.59G + 0.11B, so pure red (1,0,0) turns into
            /// grey 0.33; alpha passes through.
            /// </summary>
            public static ColorMatrix GrayScale = new ColorMatrix(new[]
{
                new float[] {.33f, .33f, .33f, 0, 0},
                new float[] {.59f, .59f, .59f, 0, 0},
                new float[] {.11f, .11f, .11f, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {0, 0, 0, 0, 1}
            });
            /// <summary>
            /// Output red is 0.393R + 0.769G + 0.189B, green 0.349R + 0.686G + 0.168B and blue
            /// 0.272R + 0.534G + 0.131B; white (1,1,1) yields about (1.35, 1.20, 0.94), so red and
            /// green clamp to 1.
            /// </summary>
            public static ColorMatrix Sepia = new ColorMatrix(new[]
{
                new float[] {.393f, .349f, .272f, 0, 0},
                new float[] {.769f, .686f, .534f, 0, 0},
                new float[] {.189f, .168f, .131f, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {0, 0, 0, 0, 1}
            });
            /// <summary>
            /// Exchanges red and blue while green and alpha pass through, e.g. (1, 0.5, 0) becomes
            /// (0, 0.5, 1).
            /// </summary>
            public static ColorMatrix Swap = new ColorMatrix(new[]
{
                new float[] {0, 0, 1, 0, 0},
                new float[] {0, 1, 0, 0, 0},
                new float[] {1, 0, 0, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {0, 0, 0, 0, 1}
            });
            /// <summary>
            /// Each channel is boosted by its own diagonal weight, lowered by small shares of the
            /// other two, then shifted down by the last row's offsets; white (1,1,1) gives about
            /// (1.27, 1.25, 1.23) before clamping.
            /// </summary>
            public static ColorMatrix Polaroid = new ColorMatrix(new[]
{
                new float[] {1.438f, -0.062f, -0.062f, 0, 0},
                new float[] {-0.122f, 1.378f, -0.122f, 0, 0},
                new float[] {-0.016f, -0.016f, 1.438f, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {-0.03f, -0.05f, -0.02f, 0, 1}
            });
            /// <summary>
            /// The −1 diagonal plus the 1 offsets in the last row give 1 − value for each colour
            /// channel with alpha unchanged, e.g. (0.2, 0.5, 1) becomes (0.8, 0.5, 0).
            /// </summary>
            public static ColorMatrix Reverse = new ColorMatrix(new[]
{
                new float[] {-1, 0, 0, 0, 0},
                new float[] {0, -1, 0, 0, 0},
                new float[] {0, 0, -1, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {1, 1, 1, 0, 1}
            });
            /// <summary>
            /// Colours pass through but the new alpha is A − R − G − B, clamped, so a pixel whose
            /// channels sum to at least its alpha becomes fully transparent: opaque white gives 1 −
            /// 3 → 0, opaque black keeps 1, opaque (0.2,0.2,0.2) keeps 0.4.
            /// </summary>
            public static ColorMatrix AlphaWhite = new ColorMatrix(new[]
{
                new float[] {1, 0, 0, -1, 0},
                new float[] {0, 1, 0, -1, 0},
                new float[] {0, 0, 1, -1, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {0, 0, 0, 0, 1}
            });
        }
        /// <summary>
        /// Pairs a colour with its HSL lightness from Color.GetBrightness, a value in 0..1 computed
        /// once at construction; both properties are read-only from outside.
        /// </summary>
        public class IndexedColor
        {
            public IndexedColor (Color C)
            {
                c = C;
                index = C.GetBrightness();
            }
            public Color c { get; private set; }
            public double index { get; private set; }
            
        }

        public class Recognition
        {

            /// <summary>
            /// Produces a 100×100 image from differences of point-mirrored pixels of a 200×200
            /// copy, so Resize must yield at least 200×200 because pixels up to 199 are read. When
            /// bw is set, ToBlackWhite with 0.5 is applied first. Every stage stores per-channel
            /// absolute differences with alpha 255, e.g. red 200 against red 50 gives 150.
            /// </summary>
            public static Bitmap Create3DHashF1 (Bitmap bmp, bool bw)
            {
                bmp = (Bitmap)Resize(bmp, 200, 200);
                if (bw)
                {
                    bmp = (Bitmap)ToBlackWhite(bmp, 0.5);
                }
                Bitmap a = new Bitmap(100, 100);
                Bitmap b = new Bitmap(100, 100);
                // a pairs each top-left-quadrant pixel (j,i) with its 180° counterpart
                // (199−j,199−i) in the bottom-right quadrant.
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        Color c1 = bmp.GetPixel(199 - j, 199 - i);
                        Color c2 = bmp.GetPixel(j, i);
                        a.SetPixel(j, i, Color.FromArgb(255, Math.Abs(c1.R - c2.R), Math.Abs(c1.G - c2.G), Math.Abs(c1.B - c2.B)));
                    }
                }
                // b does the same for the bottom-left quadrant against the top-right one, shifted
                // up 100 rows to fit 100×100; e.g. (5,120) is paired with (194,79) and written to
                // (5,20).
                for (int i = 100; i < 200; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        Color c1 = bmp.GetPixel(199 - j, 199 - i);
                        Color c2 = bmp.GetPixel(j, i);
                        b.SetPixel(j, i - 100,Color.FromArgb(255, Math.Abs(c1.R - c2.R), Math.Abs(c1.G - c2.G), Math.Abs(c1.B - c2.B)));
                    }
                }
                Bitmap c1x = new Bitmap(100, 100);
                Bitmap c2x = new Bitmap(100, 100);
                // c1x differences a and b at the same position; the swapped loop indices address
                // the same pixel in both.
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        Color c1 = a.GetPixel(i, j);
                        Color c2 = b.GetPixel(i, j);
                        c1x.SetPixel(i, j, Color.FromArgb(255, Math.Abs(c1.R - c2.R), Math.Abs(c1.G - c2.G), Math.Abs(c1.B - c2.B)));
                    }
                }
                // c2x differences a against b turned by 180° within its 100×100 frame.
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        Color c1 = b.GetPixel(99 - j, 99 - i);
                        Color c2 = a.GetPixel(j, i);
                        c2x.SetPixel(j, i, Color.FromArgb(255, Math.Abs(c1.R - c2.R), Math.Abs(c1.G - c2.G), Math.Abs(c1.B - c2.B)));
                    }
                }
                // c3, the result, is the difference of the two combinations.
                Bitmap c3 = new Bitmap(100, 100);
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        Color c1 = c1x.GetPixel(i, j);
                        Color c2 = c2x.GetPixel(i, j);
                        c3.SetPixel(i, j, Color.FromArgb(255, Math.Abs(c1.R - c2.R), Math.Abs(c1.G - c2.G), Math.Abs(c1.B - c2.B)));
                    }
                }
                // The bitmap now held in bmp and all intermediates are disposed; only c3 survives,
                // and the caller owns it.
                bmp.Dispose();
                a.Dispose();
                b.Dispose();
                c1x.Dispose();
                c2x.Dispose();
                return c3;
            }

            /// <summary>
            /// Averages each pixel of a 200×200 copy with its three quarter-turn counterparts about
            /// the centre, so turning that copy by 90° leaves the result unchanged; since the
            /// average repeats in all four quadrants, only the top-left 100×100 is kept. bmp is
            /// saved to 1.bmp after CRImage and to 2.bmp and 3.bmp after resizing, relative to the
            /// working directory, overwriting existing files.
            /// </summary>
            public static Bitmap Create3DHashF2(Bitmap bmp)
            {
                bmp = (Bitmap)CRImage(CRImage(bmp));
                bmp.Save("1.bmp");
                bmp = (Bitmap)Resize(bmp, 200, 200);
                bmp.Save("2.bmp");
                Bitmap hash = new Bitmap(100, 100);
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        // (i,j), (199−j,i), (199−i,199−j) and (j,199−i) are one pixel turned by
                        // 0°, 90°, 180° and 270°; e.g. (10,30) goes with (169,10), (189,169) and
                        // (30,189).
                        Color c1 = bmp.GetPixel(i, j);
                        Color c2 = bmp.GetPixel(199 - j, i);
                        Color c3 = bmp.GetPixel(199 - i, 199 - j);
                        Color c4 = bmp.GetPixel(j, 199 - i);
                        // Math.Round rounds halves to even: red values 10, 20, 30 and 41 sum to
                        // 101, so 25.25 becomes 25, while a mean of 24.5 becomes 24.
                        int rr = (int) Math.Round((c1.R + c2.R + c3.R + c4.R) / 4.0);
                        int gg = (int)Math.Round((c1.G + c2.G + c3.G + c4.G) / 4.0);
                        int bb = (int)Math.Round((c1.B + c2.B + c3.B + c4.B) / 4.0);
                        hash.SetPixel(i, j, Color.FromArgb(255, rr, gg, bb));
                    }
                }
                bmp.Save("3.bmp");
                return hash;
            }

            /// <summary>
            /// Returns the coordinates of the num brightest pixels by GetBrightness, brightest
            /// first, after scoring every pixel. OrderByDescending is stable, so equal brightness
            /// keeps scan order: lower x first, then lower y. A num above the pixel count returns
            /// all pixels; a negative num makes GetRange throw.
            /// </summary>
            public static List<Point> BrightestPoints(Bitmap bmp, int num)
            {
                List<BDPoint> L = new List<BDPoint>();
                for (int i = 0; i < bmp.Width; i++)
                    for(int j = 0; j < bmp.Height; j++)
                    {
                        L.Add(new BDPoint() { X = i, Y = j, Relevance = bmp.GetPixel(i, j).GetBrightness() });
                    }
                List<BDPoint> l2 = L.OrderByDescending((o) => o.Relevance).ToList();
                var l3 = l2.GetRange(0, Math.Min(num, l2.Count));
                List<Point> l4 = new List<Point>();
                foreach (var e in l3)
                    l4.Add(new Point(e.X, e.Y));
                return l4;
            }

            /// <summary>
            /// Same selection as BrightestPoints, but returns a new image of the input's size,
            /// black except for the chosen pixels, which are white; num 5000 on a 100×100 image
            /// whitens exactly half of it, ties broken by scan order.
            /// </summary>
            public static Bitmap BrightestPointsBWB(Bitmap bmp, int num)
            {
                Bitmap res = new Bitmap(bmp.Width, bmp.Height);
                List<BDPoint> L = new List<BDPoint>();
                for (int i = 0; i < bmp.Width; i++)
                    for (int j = 0; j < bmp.Height; j++)
                    {
                        res.SetPixel(i, j, Color.Black);
                        L.Add(new BDPoint() { X = i, Y = j, Relevance = bmp.GetPixel(i, j).GetBrightness() });
                    }
                List<BDPoint> l2 = L.OrderByDescending((o) => o.Relevance).ToList();
                var l3 = l2.GetRange(0, Math.Min(num, l2.Count));
                foreach (var e in l3)
                    res.SetPixel(e.X,e.Y, Color.White);
                return res;
            }

            /// <summary>
            /// Scores two hashes in 0..1 as the share of positions where their binarised forms
            /// agree. Both are reduced by BrightestPointsBWB to their 5000 brightest pixels and
            /// compared over a 100×100 grid, so inputs must be at least 100×100. The inputs
            /// themselves are untouched, since b1 and b2 are reassigned to the new images.
            /// </summary>
            public static double Compare3DHashes (Bitmap b1, Bitmap b2)
            {
                b1 = BrightestPointsBWB(b1, 5000);
                b2 = BrightestPointsBWB(b2, 5000);
                int[] ri = new int[5];
                List<int>[] lr1 = new List<int>[100];
                List<int>[] lr2 = new List<int>[100];
                for (int i = 0; i < lr1.Length; i++)
                {
                    lr1[i] = new List<int>();
                    lr2[i] = new List<int>();
                }
                int aa = 0;
                // Rows are i and columns j; column 0 still counts toward aa before the continue
                // skips the run bookkeeping that needs a left neighbour.
                for (int i = 0; i < 100; i++)
                {
                    // cur1 and cur2 count the current run of equal pixels along the row; each
                    // colour change pushes the finished run and column 99 pushes the last, so a
                    // row's runs sum to 100, e.g. 40 black then 60 white gives [40, 60].
                    int cur1 = 1;
                    int cur2 = 1;
                    for (int j = 0; j < 100; j++)
                    {
                        if (b1.GetPixel(j,i) == b2.GetPixel(j,i))
                        {
                            aa++;
                        }

                        if (j == 0)
                            continue;
                        if (b1.GetPixel(j,i) == b1.GetPixel(j-1,i))
                        {
                            cur1++;
                        }
                        else
                        {
                            lr1[i].Add(cur1);
                            cur1 = 1;
                        }

                        if (b2.GetPixel(j,i) == b2.GetPixel(j - 1,i))
                        {
                            cur2++;
                        }
                        else
                        {
                            lr2[i].Add(cur2);
                            cur2 = 1;
                        }

                        if (j == 99)
                        {
                            lr1[i].Add(cur1);
                            lr2[i].Add(cur2);
                        }
                    }
                }
                // Example: 7500 agreeing pixels give 0.75.
                return aa / 10000.0;
            }
        }
        public partial class AdvancedIteration
        {
            /// <summary>
            /// Rebuilt from img on every SetIP call.
            /// </summary>
            private Information info;

            public int MaxDepth { get; set; } = 100;
            /// <summary>
            /// Largest ring radius FindNewIPoint tries; its search starts at radius 2, so a value
            /// below 2 sends every call to the fallback path.
            /// </summary>
            public int MaxRS { get; set; } = 6;
            public int MaxIterations { get; set; } = 50000;

            public int FilterFactor { get; set; } = 20;
            public int FilterSimplification { get; set; } = 3;

            public bool ApplySharpen { get; set; } = true;
            public bool ApplyContrast { get; set; } = false;
            public bool ApplyRFilter { get; set; } = false;

            public bool AllowCriticalIso { get; set; } = true;

            public int SharpenIndex { get; set; } = 50;
            public float ContrastIndex { get; set; } = 1.2f;

            /// <summary>
            /// When true, FindNewIPoint skips the ring search and always takes the fallback path.
            /// </summary>
            public bool LINIF { get; set; } = false;
            public bool SetIndependentIP { get; set; } = false;

            public bool UseHomogenisize { get; set; } = true;
            public HomogenisationMode HomogenisationMode { get; set; } = HomogenisationMode.Percieved;

            private Point pp;
            private Point np;

            /// <summary>
            /// Set to true by FindNewIPoint whenever it falls back to InitialPoint.
            /// </summary>
            private bool critical = false;

            /// <summary>
            /// Distinct homogenised border colours collected by GetCC, which does not clear it, so
            /// repeated calls only append new colours.
            /// </summary>
            private List<Color> cc = new List<Color>();

            /// <summary>
            /// Accumulates accepted points and the interpolated points between them; GetITERInfo
            /// rejects any candidate already in it.
            /// </summary>
            public List<Point> PointList { get; private set; } = new List<Point>();

            private bool lastSuccessful = false;

            private Bitmap img;
            /// <summary>
            /// A copy of img taken at construction, so later pixel changes to img do not reach it.
            /// </summary>
            private Bitmap oi;

            /// <summary>
            /// Set by SetIP; FindNewIPoint jumps back here when no ring yields a point.
            /// </summary>
            public Point InitialPoint;

            /// <summary>
            /// Row scanned by the latest SetIP call.
            /// </summary>
            private int f = 0;

            /// <summary>
            /// Points chosen as ring results by FindNewIPoint; GetITERInfo excludes them as
            /// candidates.
            /// </summary>
            private List<Point> lips = new List<Point>();

            private int x_min = -1;
            private int x_max = -1;
            private int y_max = -1;
            private int y_min = -1;

            private int total_i = 0;

            public List<Point> BlackList = new List<Point>();

            public double MaxBrightness { get; set; } = 0.6;
            public double AllowedBrightnessDifference { get; set; } = 0.1;
            public double AllowedIBrightnessDiscrepance { get; set; } = 0.15;
            public int AllowedRGBMaxDifference { get; set; } = 8;
            public int AllowedRGBTotalDifference { get; set; } = 20;
            public double AllowedEuclideanDistance { get; set; } = 10;
            public double AllowedColorDistance { get; set; } = 10;

            public double DeltaEIndex { get; set; } = 1;

            private Func<Point, Point, bool> func;

            /// <summary>
            /// Scales the input by target height over source height, 700 unless imageSize picks
            /// another, e.g. a 600-pixel-high source with Large1200 gets factor 2.0. img is the
            /// working image and oi a separate copy of it.
            /// </summary>
            public AdvancedIteration(Bitmap bmp, ISize imageSize, Functions function)
            {
                lips.Clear();
                PointList.Clear();
                switch (imageSize)
                {
                    case ISize.Large1200:
                        {
                            img = (Bitmap)ResizeI(bmp, 1200.0 / bmp.Height);
                            break;
                        }
                    case ISize.Large1000:
                        {
                            img = (Bitmap)ResizeI(bmp, 1000.0 / bmp.Height);
                            break;
                        }
                    case ISize.Medium800:
                        {
                            img = (Bitmap)ResizeI(bmp, 800.0 / bmp.Height);
                            break;
                        }
                    case ISize.Small550:
                        {
                            img = (Bitmap)ResizeI(bmp, 550.0 / bmp.Height);
                            break;
                        }
                    case ISize.Small400:
                        {
                            img = (Bitmap)ResizeI(bmp, 400.0 / bmp.Height);
                            break;
                        }
                    default:
                        {
                            img = (Bitmap)ResizeI(bmp, 700.0 / bmp.Height);
                            break;
                        }
                }
                oi = new Bitmap(img);
                this.Function = function;
            }

            /// <summary>
            /// Same scaling as the other public constructor, with Function set to
            /// Functions.Brightness.
            /// </summary>
            public AdvancedIteration(Bitmap bmp, ISize imageSize)
            {
                lips.Clear();
                PointList.Clear();
                switch (imageSize)
                {
                    case ISize.Large1200:
                        {
                            img = (Bitmap)ResizeI(bmp, 1200.0 / bmp.Height);
                            break;
                        }
                    case ISize.Large1000:
                        {
                            img = (Bitmap)ResizeI(bmp, 1000.0 / bmp.Height);
                            break;
                        }
                    case ISize.Medium800:
                        {
                            img = (Bitmap)ResizeI(bmp, 800.0 / bmp.Height);
                            break;
                        }
                    case ISize.Small550:
                        {
                            img = (Bitmap)ResizeI(bmp, 550.0 / bmp.Height);
                            break;
                        }
                    case ISize.Small400:
                        {
                            img = (Bitmap)ResizeI(bmp, 400.0 / bmp.Height);
                            break;
                        }
                    default:
                        {
                            img = (Bitmap)ResizeI(bmp, 700.0 / bmp.Height);
                            break;
                        }
                }
                oi = new Bitmap(img);
                this.Function = Functions.Brightness;
            }

            /// <summary>
            /// Uses bmp as img without scaling or copying it, so img is the caller's bitmap object;
            /// only oi is a copy.
            /// </summary>
            private AdvancedIteration(Bitmap bmp)
            {
                lips.Clear();
                PointList.Clear();
                img = bmp;
                oi = new Bitmap(img);
                this.Function = Functions.Brightness;
            }

            /// <summary>
            /// Walks row h rightwards from column 0, comparing each pixel with its left neighbour
            /// through check (column 0 with itself). InitialPoint becomes the column just before
            /// the first failure, e.g. a first failure at x 37 gives (36, h); if none fails it
            /// stays at (0, h). func is saved before Function is assigned and restored after the
            /// scan, so it ends as it was before the call.
            /// </summary>
            public void SetIP (Functions function, int h)
            {
                info = new Information(img);
                var func = this.func;
                Function = function;
                int istep = 0;
                f = h;
                Point pf = new Point(0,f);
                for (int i = 0; i < img.Width; i++)
                {
                    if (i != 0)
                        pf = new Point(i - 1,f);

                    if (!check(new Point(i, f), pf))
                    {
                        istep = i - 1;
                        break;
                    }
                }
                InitialPoint = new Point(istep, f);
                this.func = func;
            }

            /// <summary>
            /// Walks the left and right columns top to bottom, then the top and bottom rows left to
            /// right, adding each homogenised colour not yet in cc; corners are visited twice but
            /// stored once. Contains is a linear search, so cost grows with border length times
            /// distinct colours.
            /// </summary>
            private void GetCC()
            {
                for (int i = 0; i < img.Height; i++)
                {
                    Color c = Homogenisize(img.GetPixel(0, i),HomogenisationMode);

                    if (!cc.Contains(c))
                        cc.Add(c);

                    Color c1 = Homogenisize(img.GetPixel(img.Width - 1, i), HomogenisationMode);

                    if (!cc.Contains(c1))
                        cc.Add(c1);
                }

                for (int i = 0; i < img.Width; i++)
                {
                    Color c = Homogenisize(img.GetPixel(i, 0), HomogenisationMode);

                    if (!cc.Contains(c))
                        cc.Add(c);

                    Color c1 = Homogenisize(img.GetPixel(i, img.Height - 1), HomogenisationMode);

                    if (!cc.Contains(c1))
                        cc.Add(c1);
                }
            }

            /// <summary>
            /// Looks along column x for where check stops passing; t is +1 when up, −1 otherwise.
            /// It first probes two and then one pixel in the −t direction, returning the first that
            /// fails, e.g. up at y 50 probes 48, then 49. If both pass it steps in the +t direction
            /// while each next pixel passes against the current one, stopping once y reaches 0 or
            /// Height − 1.
            /// </summary>
            private int FindNPointY(int x, int y, bool up)
            {
                int t = (up) ? 1 : -1;
                if (!check(new Point(x, y - 2 * t), new Point(x, y)))
                {
                    return (y - 2 * t);
                }
                if (!check(new Point(x, y - t), new Point(x, y)))
                {
                    return (y - t);
                }
                while (check(new Point(x, y + t), new Point(x, y)))
                {
                    if ((y < img.Height - 1) && y > 0)
                        y = y + t;

                    else
                        break;
                }
                return y;
            }

            /// <summary>
            /// Horizontal counterpart of FindNPointY along row y, taking its parameters as (y, x)
            /// and stopping once x reaches 0 or Width − 1.
            /// </summary>
            private int FindNPointX(int y, int x, bool left)
            {
                int t = (left) ? 1 : -1;
                if (!check(new Point(x - 2 * t, y), new Point(x, y)))
                {
                    return (x - 2 * t);
                }
                if (!check(new Point(x - t, y), new Point(x, y)))
                {
                    return (x - t);
                }
                while (check(new Point(x + t, y), new Point(x, y)))
                {
                    if ((x < img.Width - 1) && x > 0)
                        x = x + t;

                    else
                        break;
                }
                return x;
            }

            private bool IsInImage (Point p)
            {
                if (p.X >= img.Width || p.Y >= img.Height || p.X < 0 || p.Y < 0)
                    return false;
                return true;
            }

            /// <summary>
            /// Lists the eight surrounding pixels clockwise (image y grows downward) from upper
            /// right: right, lower right, below, lower left, left, upper left, above; out-of-image
            /// ones are dropped, so a corner pixel gets three.
            /// </summary>
            private List<Point> GetNeighbors(Point p)
            {
                List<Point> l = new List<Point>();
                l.Add(new Point(p.X + 1, p.Y - 1));
                l.Add(new Point(p.X + 1, p.Y));
                l.Add(new Point(p.X + 1, p.Y + 1));
                l.Add(new Point(p.X, p.Y + 1));
                l.Add(new Point(p.X - 1, p.Y + 1));
                l.Add(new Point(p.X - 1, p.Y));
                l.Add(new Point(p.X - 1, p.Y - 1));
                l.Add(new Point(p.X, p.Y - 1));

                List<Point> neighbors = new List<Point>();

                foreach (var v in l)
                {
                    if (IsInImage(v))
                        neighbors.Add(v);
                }
                return neighbors;
            }

            /// <summary>
            /// True when at least one in-image neighbour fails check against p; a pixel whose
            /// neighbours all pass returns false.
            /// </summary>
            private bool IsAttached(Point p)
            {
                var neighbors = GetNeighbors(p);
                foreach (var o in neighbors)
                {
                    if (!check (o,p))
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Keeps the in-image neighbours of p that are themselves attached; each IsAttached
            /// runs up to eight checks, so one call can make up to 64.
            /// </summary>
            private List<Point> GetAttachedNeighbors(Point p)
            {
                List<Point> l = new List<Point>();
                l.Add(new Point(p.X + 1, p.Y - 1));
                l.Add(new Point(p.X + 1, p.Y));
                l.Add(new Point(p.X + 1, p.Y + 1));
                l.Add(new Point(p.X, p.Y + 1));
                l.Add(new Point(p.X - 1, p.Y + 1));
                l.Add(new Point(p.X - 1, p.Y));
                l.Add(new Point(p.X - 1, p.Y - 1));
                l.Add(new Point(p.X, p.Y - 1));

                List<Point> neighbors = new List<Point>();

                foreach (var v in l)
                {
                    if (IsInImage(v) && IsAttached(v))
                        neighbors.Add(v);
                }
                return neighbors;
            }

            /// <summary>
            /// Examines the square ring at Chebyshev distance index around p, 8·index points,
            /// weighs its right side against its left, and picks an unvisited passing ring point as
            /// the next point, with straight-line connection points back to p.
            /// </summary>
            public ITERInfo GetITERInfo (Point p, int index)
            {
                // Ring order: right column upward, top row leftward, left column downward, bottom
                // row rightward, ending at the bottom-right corner. Each segment has 2·index
                // points: right column 0..2index−1, top row 2index..4index−1, left column
                // 4index..6index−1, bottom row 6index..8index−1. For index 2 the right column is
                // offsets (2,1), (2,0), (2,−1), (2,−2).
                List<Point> l = new List<Point>();
                for (int j = index - 1; j >= -index; j--)
                {
                    l.Add(new Point(p.X + index, p.Y + j));
                }
                for (int j = index - 1; j >= -index; j--)
                {
                    l.Add(new Point(p.X + j, p.Y - index));
                }

                for (int j = -index + 1; j <= index; j++)
                {
                    l.Add(new Point(p.X - index, p.Y + j));
                }

                for (int j = -index + 1; j <= index; j++)
                {
                    l.Add(new Point(p.X + j, p.Y + index));
                }
                List<bool> ComparedPoints = new List<bool>();
                foreach (Point Point in l)
                {
                    bool compared = check(Point, p);
                    ComparedPoints.Add(compared);
                }
                // r counts passing points in the right column plus the bottom-right corner (the
                // last entry); l2 counts the top-left corner (entry 4index−1) plus the left
                // column, so each side covers 2·index+1 points. For index 1, l2 reads entries
                // 3..5, offsets (−1,−1), (−1,0), (−1,1).
                int r = (ComparedPoints.Last()) ? 1 : 0;
                for (int i = 0; i <= (2 * index - 1); i++)
                {
                    r = (ComparedPoints[i]) ? r + 1 : r;
                }
                int l2 = 0;
                for (int i = 4 * index - 1; i <= 6 * index - 1; i++)
                {
                    l2 = (ComparedPoints[i]) ? l2 + 1 : l2;
                }
                // Smaller rings 1..index−1 add their Left and Right counts; each of those calls
                // recurses again, so radius n evaluates 2^(n−1) rings, e.g. 32 for radius 6, each
                // running its own candidate search.
                for (int i = 1; i < index; i++)
                {
                    ITERInfo f = GetITERInfo(p, i);
                    l2 += f.Left;
                    r += f.Right;
                }
                Point NewPoint = new Point(-1, -1);
                // A candidate must pass check, be new to both lips and PointList, be attached and
                // lie inside the image. With more passing points on the left, the whole ring is
                // scanned from the right column; otherwise the left column and bottom row are
                // tried first, then the right column and top row.
                if (r < l2)
                {
                    for (int i = 0; i < ComparedPoints.Count; i++)
                    {
                        Point o = l[i];
                        if (ComparedPoints[i] && !lips.Contains(o) && !PointList.Contains(o) && IsAttached(o) && IsInImage(o))
                        {
                            NewPoint = o;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 4 * index; i < l.Count; i++)
                    {
                        Point o = l[i];
                        if (ComparedPoints[i] && !lips.Contains(o) && !PointList.Contains(o) && IsAttached(o) && IsInImage (o))
                        {
                            NewPoint = o;
                            break;
                        }
                    }
                    if (NewPoint.X == -1)
                    {
                        for (int i = 0; i <= 4 * index - 1; i++)
                        {

                            Point o = l[i];
                            if (ComparedPoints[i] && !lips.Contains(o) && !PointList.Contains(o) && IsAttached(o) && IsInImage (o))
                            {
                                NewPoint = o;
                                break;
                            }
                        }
                    }
                }
                List<Point> li = new List<Point>();
                // A failed search leaves NewPoint at (−1,−1) and no connection points.
                bool successful = (NewPoint.X != -1);
                if (successful)
                {
                    int x = NewPoint.X - p.X;
                    int y = NewPoint.Y - p.Y;
                    // On the left or right column the line is stepped along x from whichever end
                    // has the smaller X, adding index−1 points with y rounded (halves to even).
                    // Example: p (10,10), NewPoint (13,11) gives slope 1/3 and points (11,10),
                    // (12,11). Corners take this branch.
                    if (x == index || x == -index)
                    {
                        double ds = ((double)y / (double)x);

                        Point np = NewPoint;

                        if (p.X < NewPoint.X)
                            np = p;
                        
                        for (int i = 1; i < index; i++)
                        {
                            int xi = i;
                            int yi = (int)Math.Round(ds * i);
                            li.Add(new Point(np.X + xi, np.Y + yi));
                        }
                    }
                    else
                    {
                        // On the top or bottom row the roles swap: steps go along y from the end
                        // with the smaller Y, and x follows slope dx/dy.
                        double ds = ((double)x / (double)y);

                        Point np = NewPoint;

                        if (p.Y < NewPoint.Y)
                            np = p;

                        for (int i = 1; i < index; i++)
                        {
                            int yi = i;
                            int xi = (int)Math.Round(ds * i);
                            li.Add(new Point(np.X + xi, np.Y + yi));
                        }
                    }
                }

                return new ITERInfo()
                {
                    ConnectionPoints = li,
                    Left = l2,
                    NewPoint = NewPoint,
                    Right = r,
                    Successful = successful
                };
            }
            
            /// <summary>
            /// Advances the walk from fp. Unless LINIF, rings of radius 2 to MaxRS are tried in
            /// order and the first success is taken: its connection points and the new point go
            /// into PointList, the point into lips. Without success RepositionIPoint(fp) runs, the
            /// point becomes InitialPoint and critical is set. PP of the result is a passing
            /// neighbour of the new point chosen below, or fp.
            /// </summary>
            private IPointSet FindNewIPoint(Point fp)
            {
                Point newP = new Point(-1, -1);

                Point fixPoint = fp;
                

                if (!LINIF)
                {
                    for (int i = 2; i <= MaxRS; i++)
                    {
                        ITERInfo info = GetITERInfo(fp, i);

                        if (info.Successful)
                        {
                            newP = info.NewPoint;
                            PointList.AddRange(info.ConnectionPoints);
                            lips.Add(newP);
                            break;
                        }
                    }
                }
                if (newP == new Point(-1, -1))
                {
                    RepositionIPoint(fp);
                    newP = InitialPoint;
                    critical = true;
                }
                else
                    PointList.Add(newP);
                
                // A successful ring point lies at least two pixels away, so this early return with
                // PP = fp is reached only when the fallback InitialPoint is within one pixel of
                // fp.
                if (Math.Abs(newP.X - fp.X) <= 1 && Math.Abs(newP.Y - fp.Y) <= 1)
                {
                    return new IPointSet()
                    {
                        Point = newP,
                        PP = fp
                    };
                }

                // l1..l8 run clockwise round newP from upper left: above, upper right, right,
                // lower right, below, lower left, left; p1..p8 hold each one's check against newP.
                Point l1 = new Point(newP.X - 1, newP.Y - 1);
                Point l2 = new Point(newP.X, newP.Y - 1);
                Point l3 = new Point(newP.X + 1, newP.Y - 1);
                Point l4 = new Point(newP.X + 1, newP.Y);
                Point l5 = new Point(newP.X + 1, newP.Y + 1);
                Point l6 = new Point(newP.X, newP.Y + 1);
                Point l7 = new Point(newP.X - 1, newP.Y + 1);
                Point l8 = new Point(newP.X - 1, newP.Y);

                bool p1 = check(l1, newP);
                bool p2 = check(l2, newP);
                bool p3 = check(l3, newP);
                bool p4 = check(l4, newP);
                bool p5 = check(l5, newP);
                bool p6 = check(l6, newP);
                bool p7 = check(l7, newP);
                bool p8 = check(l8, newP);

                // && binds tighter than ||, so this reads !p4 && (p6 || !p2). Each of the four
                // blocks tests one side failing and takes the first passing neighbour clockwise
                // from a rotated start (lower right, lower left, upper left, upper right); a later
                // matching block overwrites fp, and one with no passing neighbour leaves it.
                // Example: only right fails, so only this block fires, giving l5.
                if (!p4 && p6 || !p4 && !p2)
                {
                    if (p5)
                        fp = l5;
                    else if (p6)
                        fp = l6;
                    else if (p7)
                        fp = l7;
                    else if (p8)
                        fp = l8;
                    else if (p1)
                        fp = l1;
                    else if (p2)
                        fp = l2;
                    else if (p3)
                        fp = l3;
                }
                if (!p6 && p8 || !p6 && !p4)
                {
                    if (p7)
                        fp = l7;
                    else if (p8)
                        fp = l8;
                    else if (p1)
                        fp = l1;
                    else if (p2)
                        fp = l2;
                    else if (p3)
                        fp = l3;
                    else if (p4)
                        fp = l4;
                    else if (p5)
                        fp = l5;
                }
                if (!p8 && p2 || !p8 && !p6)
                {
                    if (p1)
                        fp = l1;
                    else if (p2)
                        fp = l2;
                    else if (p3)
                        fp = l3;
                    else if (p4)
                        fp = l4;
                    else if (p5)
                        fp = l5;
                    else if (p6)
                        fp = l6;
                    else if (p7)
                        fp = l7;
                }

                if (!p2 && p4 || !p2 && !p8)
                {
                    if (p3)
                        fp = l3;
                    else if (p4)
                        fp = l4;
                    else if (p5)
                        fp = l5;
                    else if (p6)
                        fp = l6;
                    else if (p7)
                        fp = l7;
                    else if (p8)
                        fp = l8;
                    else if (p1)
                        fp = l1;
                }
                // If no block's condition held, PP is still the fp passed in.
                return new IPointSet()
                {
                    Point = newP,
                    PP = fp
                };
            }

        }

    }
}
