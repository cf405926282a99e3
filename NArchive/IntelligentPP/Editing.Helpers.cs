/*
 * Holds the colour matrix, point and per-pass state structs, the brightness indexes of a bitmap,
 * the background tests and the convolution code shared by Editing. PictureIndexes crops areas of a
 * bitmap and reduces each area to one value through GetBrightnessIndex. IFunctions compares a
 * pixel with the one before it against thresholds taken from Settings. Bitmap32.ApplyFilter and
 * both Convolve methods run a kernel over the locked 4-byte-per-pixel buffer, reading from a
 * separate copy of the source bytes. Convolution builds a cross-shaped 3 x 3 kernel from a
 * ConvolutionMatrix and passes it to Convolve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

// The small types and helpers that the other parts of IntelligentPP.Editing share.
namespace IntelligentPP
{
    public static partial class Editing
    {
        public static partial class ColorMatrixModes
        {
            /// <summary>
            /// Scales R, G and B by c and shifts them by t = (1 - c) / 2 in the translation row, so
            /// mid-grey stays in place: for c = 2, t = -0.5, so 0.5 maps to 2 * 0.5 - 0.5 = 0.5 and
            /// 0.75 maps to 1.0. Alpha is left unchanged.
            /// </summary>
            public static ColorMatrix Contrast(float c)
            {
                float t = (1f - c) / 2f;
                return new ColorMatrix(new[]
                {
                    new float[] {c, 0, 0, 0, 0},
                    new float[] {0, c, 0, 0, 0},
                    new float[] {0, 0, c, 0, 0},
                    new float[] {0, 0, 0, 1, 0},
                    new float[] {t, t, t, 0, 1}
                });
            }
        }

        public struct EPoint
        {
            public int n;
            public int X;
            public int Y;
        }

        public struct BDPoint
        {
            public int X;
            public int Y;
            public double Relevance;
        }

        private struct TrimState
        {
            public Bitmap bpn2;
        }

        private struct IrregularityState
        {
            /// <summary>
            /// Stride is the byte length of one row as GDI+ lays it out, and that can include
            /// padding, so pixel offsets use it rather than Width * 4.
            /// </summary>
            public BitmapData data, data2;
            public int stride, stride2;
            public double df;
        }

        private struct w
        {
            public BitmapData data;
            public int stride;
        }

        private struct z
        {
            public BitmapData data;
            public int stride;
            public Color c;
        }

        private struct aa
        {
            public BitmapData data;
            public int stride;
        }

        private struct ab
        {
            public BitmapData data;
            public int stride;
        }

        private struct ad
        {
            public BitmapData data2, data3;
            public int stride2, stride3;
        }

        private struct ae
        {
            public BitmapData data;
            public int stride;
        }

        private struct AppliedFilterRState
        {
            public BitmapData data, data2;
            public int stride, stride2;
        }

        private struct HomogenousBitmapState
        {
            public BitmapData data;
            public int stride;
        }

        private struct ReplaceColorState
        {
            public BitmapData data;
            public int stride;
        }

        private struct ReplaceColorsState
        {
            public BitmapData data;
            public int stride;
        }

        private static void ColourPixel(int x, int y, BitmapData data, int stride, Color c)
        {
            SetPixel(x, y, data, stride, c);
        }

        /// <summary>
        /// Mean brightness of the quarters (and of the 5 x 5 areas) of a bitmap.
        /// </summary>
        public class PictureIndexes
        {
            /// <summary>
            /// Brightness index of the upper left, upper right, lower left and lower right quarter.
            /// </summary>
            public double ULIndex, URIndex, LLIndex, LRIndex;
            public AdvancedIndexes Advanced;

            public PictureIndexes(Bitmap bmp)
            {
                // Integer halving: for a width of 101 the left quarters are 50 pixels wide and the
                // right quarters 51.
                int w = bmp.Width / 2;
                int h = bmp.Height / 2;
                ULIndex = AreaIndex(bmp, 0, 0, w, h);
                URIndex = AreaIndex(bmp, w, 0, bmp.Width, h);
                LLIndex = AreaIndex(bmp, 0, h, w, bmp.Height);
                LRIndex = AreaIndex(bmp, w, h, bmp.Width, bmp.Height);
                Advanced = new AdvancedIndexes(bmp);
            }

            private static double AreaIndex(Bitmap bmp, int x1, int y1, int x2, int y2)
            {
                // Each side is clamped to at least 1, so a 1-pixel-wide bitmap (w = 0) still gives
                // a valid crop rectangle.
                return GetBrightnessIndex((Bitmap)Crop(bmp, new Rectangle(x1, y1, Math.Max(x2 - x1, 1), Math.Max(y2 - y1, 1))));
            }

            public class AdvancedIndexes
            {
                /// <summary>
                /// Keys are row * 10 + column, each from 1 to 5, so row 2, column 3 is stored under
                /// 23.
                /// </summary>
                private Dictionary<AdvancedPictureAreas, double> indexes = new Dictionary<AdvancedPictureAreas, double>();

                public AdvancedIndexes(Bitmap bmp)
                {
                    for (int nX = 1; nX <= 5; nX++)
                    {
                        for (int nY = 1; nY <= 5; nY++)
                        {
                            // Edges are computed as Width * n / 5 with integer division, so the 25
                            // areas tile the bitmap without gaps: for a width of 12 the columns
                            // start at 0, 2, 4, 7 and 9 and the last one ends at 12.
                            indexes[(AdvancedPictureAreas)(nY * 10 + nX)] = AreaIndex(bmp, bmp.Width * (nX - 1) / 5, bmp.Height * (nY - 1) / 5, bmp.Width * nX / 5, bmp.Height * nY / 5);
                        }
                    }
                }

                public double GetByArea(AdvancedPictureAreas area)
                {
                    // Only the 25 keys built in the constructor exist; any other area throws
                    // KeyNotFoundException.
                    return indexes[area];
                }
            }
        }

        /// <summary>
        /// Background tests for SimpleIteration and the trims: true while the pixel still belongs to the background.
        /// </summary>
        public static class IFunctions
        {
            public static bool BrightnessDifference(Settings set, Color cur, Color prev)
            {
                // GetBrightness is HSL lightness from 0 to 1, and the absolute value makes a step
                // in either direction count.
                return Math.Abs(cur.GetBrightness() - prev.GetBrightness()) < set.BrightnessDifference;
            }

            /// <summary>
            /// Stops only where the picture gets darker (a coin on a light ground).
            /// </summary>
            public static bool BrightnessDifferenceB(Settings set, Color cur, Color prev)
            {
                // Signed difference: prev 0.8 and cur 0.5 give 0.3, which fails against a
                // threshold of 0.2, while a step up to 0.9 gives -0.1 and passes for any threshold
                // above that.
                return prev.GetBrightness() - cur.GetBrightness() < set.BrightnessDifferenceB;
            }

            /// <summary>
            /// Paper: bright, or near the colour of a corner; never darker than MinBrightnessIgnore.
            /// </summary>
            public static bool Paper(Settings set, Color cur, Color prev)
            {
                float br = cur.GetBrightness();
                // The dark test comes first, so a pixel below MinBrightnessIgnore is never paper,
                // even when it lies close to a corner colour; prev is not used.
                if (br < set.MinBrightnessIgnore)
                {
                    return false;
                }
                return br > set.MaxBrightness || IsNear(cur, set.UpLeftColor, set.ColorValueDifference) || IsNear(cur, set.BottomRight, set.ColorValueDifference);
            }

            private static bool IsNear(Color c1, Color c2, int difference)
            {
                // Each of R, G and B must be within the tolerance, limits included. Alpha is not
                // compared.
                return Math.Abs(c1.R - c2.R) <= difference && Math.Abs(c1.G - c2.G) <= difference && Math.Abs(c1.B - c2.B) <= difference;
            }
        }

        public partial class Bitmap32
        {
            public class Filter
            {
                /// <summary>
                /// Each output channel is the kernel-weighted sum divided by Weight, plus Offset,
                /// and clamped to 0..255.
                /// </summary>
                public float[,] Kernel;
                public float Weight;
                public float Offset;
            }

            public Bitmap32 ApplyFilter(Filter filter, bool lockResult)
            {
                // The source bitmap is only read. The result's bytes are overwritten from this
                // bitmap's bytes, and this bitmap's lock state is restored afterwards.
                Bitmap32 result = Clone();
                bool WasLocked = IsLocked;
                LockBitmap();
                result.LockBitmap();
                result.Convolve(ImageBytes, filter);
                if (!lockResult) result.UnlockBitmap();
                if (!WasLocked) UnlockBitmap();
                return result;
            }

            /// <summary>
            /// Writes the filtered pixels of source (same size and layout) into the locked bytes; edges repeat the border pixels.
            /// </summary>
            private void Convolve(byte[] source, Filter filter)
            {
                // The kernel is centred at rows / 2 and cols / 2. A 3-wide kernel reaches one
                // pixel to each side, while a 4-wide kernel reaches from -2 to +1.
                int rows = filter.Kernel.GetLength(0);
                int cols = filter.Kernel.GetLength(1);
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        int index = y * RowSizeBytes + x * 4;
                        // Only the first three bytes of each pixel are filtered; the fourth byte
                        // is copied unchanged.
                        for (int channel = 0; channel < 3; channel++)
                        {
                            float sum = 0;
                            for (int r = 0; r < rows; r++)
                            {
                                // Clamping the source position repeats the border pixels: at y = 0
                                // with 3 rows, r = 0 reads row max(-1, 0) = 0.
                                int sy = Math.Min(Math.Max(y + r - rows / 2, 0), Height - 1);
                                for (int c = 0; c < cols; c++)
                                {
                                    int sx = Math.Min(Math.Max(x + c - cols / 2, 0), Width - 1);
                                    sum += filter.Kernel[r, c] * source[sy * RowSizeBytes + sx * 4 + channel];
                                }
                            }
                            // Clamped before the byte cast, so a value of 300 becomes 255 and -20
                            // becomes 0 instead of wrapping.
                            ImageBytes[index + channel] = (byte)Math.Min(Math.Max(sum / filter.Weight + filter.Offset, 0), 255);
                        }
                        ImageBytes[index + 3] = source[index + 3];
                    }
                }
            }

            internal void Convolve(Filter filter)
            {
                bool WasLocked = IsLocked;
                LockBitmap();
                // Works in place on a copy of the bytes, so every pixel reads original neighbours
                // rather than ones that were already filtered.
                Convolve((byte[])ImageBytes.Clone(), filter);
                if (!WasLocked) UnlockBitmap();
            }
        }

        public class ConvolutionMatrix
        {
            public int TopMid, MidLeft, Pixel, MidRight, BottomMid;
            /// <summary>
            /// Becomes the filter Weight, so each sum is divided by it.
            /// </summary>
            public int Factor = 1;

            public void Apply(int all)
            {
                // Sets all five cross entries to one value. Factor keeps its value.
                TopMid = MidLeft = Pixel = MidRight = BottomMid = all;
            }
        }

        public class Convolution
        {
            public ConvolutionMatrix Matrix;

            public void Convolution3x3(Bitmap bmp)
            {
                // The corners are zero, so only the pixel and its four direct neighbours count:
                // with all five set to 1 and Factor 5, each channel becomes their mean.
                ConvolutionMatrix m = Matrix;
                new Bitmap32(bmp).Convolve(new Bitmap32.Filter
                {
                    Kernel = new float[3, 3] { { 0, m.TopMid, 0 }, { m.MidLeft, m.Pixel, m.MidRight }, { 0, m.BottomMid, 0 } },
                    Weight = m.Factor
                });
            }
        }
    }
}
