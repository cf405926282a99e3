/*
 * Pixel-level image filters for System.Drawing bitmaps, most of them working in place through
 * LockBits on 24-bit RGB data and returning the same Bitmap they were given. FilterR builds a
 * palette from the border pixels and turns each inner pixel into a gray level that is bright when
 * its color is close to that palette. AppliedFilterR runs FilterR on a copy and uses the result as
 * a mask to paint matching pixels of the original with a new background color. The
 * GetInnerColor/SetInnerColor overloads address pixels as x * 3 + y * stride in whichever locked
 * buffer a state struct carries, so they only work while that buffer is locked in 24-bit format.
 * Bitmap32 instead copies 32-bit ARGB bytes into a managed array between LockBitmap and
 * UnlockBitmap, and its filters restore the caller's lock state when they finish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace IntelligentPP
{
    public static partial class Editing
    {
        /// <summary>
        /// Filters the R.
        /// </summary>
        /// <param name="bmp">Bitmap to filter</param>
        /// <param name="factor">Factor of color exchange</param>
        /// <param name="simplification">Simplification of colors</param>
        /// <returns>"Filtered" bitmap</returns>
        public static Bitmap FilterR(Bitmap bmp, int factor, int simplification)
        {
            // Works in two passes over one lock. The first pass gathers the distinct simplified
            // colors of the outermost rows and columns into this palette and paints those border
            // pixels white. The second pass replaces every inner pixel with a gray level. The
            // bitmap passed in is changed and returned, so callers that need the original must
            // pass a copy.
            List<IndexedColor> colors = new List<IndexedColor>();
            unsafe
            {
                // Locking as Format24bppRgb gives three bytes per pixel in B, G, R order whatever
                // the source format, and every index expression below relies on that. Rows are
                // reached through stride because each row is padded to a multiple of four bytes:
                // width 5 gives 15 data bytes but a stride of 16.
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                Int32 stride = data.Stride;
                // Cache from simplified color to output gray level. It is seeded with every
                // palette color at 255 and extended with each new inner color as that color is
                // computed, so each distinct simplified color is compared against the palette only
                // once.
                Dictionary<Color, int> cs;
                {
                    byte* p = (byte*)(void*)data.Scan0;
                    ////subtable colors
                    
                    int i = 0;
                    int j = 0;

                    // Left and right columns: for each row, pixel 0 and pixel Width-1 are read,
                    // their simplified color is added to the palette if not yet present, and the
                    // pixel is then overwritten with white.
                    for (i = 0; i < bmp.Height; i++)
                    {
                        j = 0;
                        Color c = Color.FromArgb(255, p[j * 3 + (i * stride) + 2], p[j * 3 + (i * stride) + 1], p[j * 3 + (i * stride)]);
                        // The palette and the cache both hold simplified colors, so later lookups
                        // only match if every color first passes through Simplify with the same
                        // setting.
                        c = Simplify(c, simplification);
                        // The linear search keeps the palette free of duplicates, which is what
                        // lets the dictionary Add calls after the loops succeed without a
                        // duplicate key exception.
                        if (!colors.Any(v => v.c == c))
                        {
                            colors.Add(new IndexedColor(c));
                        }
                        // Bytes are written B, G, R; all three at 255 makes the border white in
                        // the output.
                        p[j * 3 + (i * stride)] = 255;
                        p[j * 3 + (i * stride) + 1] = 255;
                        p[j * 3 + (i * stride) + 2] = 255;
                        
                        // j is reused as the column index; for a bitmap one pixel wide this is the
                        // same column 0 just handled.
                        j = bmp.Width - 1;
                        c = Color.FromArgb(255, p[j * 3 + (i * stride) + 2], p[j * 3 + (i * stride) + 1], p[j * 3 + (i * stride)]);
                        c = Simplify(c, simplification);
                        if (!colors.Any(v => v.c == c))
                        {
                            colors.Add(new IndexedColor(c));
                        }
                        p[j * 3 + (i * stride)] = 255;
                        p[j * 3 + (i * stride) + 1] = 255;
                        p[j * 3 + (i * stride) + 2] = 255;
                    }
                    ////subtable colors
                    for (i = 0; i < bmp.Width; i++)
                    {
                        // Top and bottom rows: here i is the column and j the row, the reverse of
                        // the loop above, which is why the index is i * 3 + j * stride.
                        j = 0;
                        Color c = Color.FromArgb(255, p[i * 3 + (j * stride) + 2], p[i * 3 + (j * stride) + 1], p[i * 3 + (j * stride)]);
                        c = Simplify(c, simplification);
                        if (!colors.Any(v => v.c == c))
                        {
                            colors.Add(new IndexedColor(c));
                        }

                        p[i * 3 + (j * stride)] = 255;
                        p[i * 3 + (j * stride) + 1] = 255;
                        p[i * 3 + (j * stride) + 2] = 255;

                        
                        // Bottom row, Height-1; for a one-row bitmap this is row 0 again.
                        j = bmp.Height - 1;
                        c = Color.FromArgb(255, p[i * 3 + (j * stride) + 2], p[i * 3 + (j * stride) + 1], p[i * 3 + (j * stride)]);
                        c = Simplify(c, simplification);
                        if (!colors.Any(v => v.c == c))
                        {
                            colors.Add(new IndexedColor(c));
                        }

                        p[i * 3 + (j * stride)] = 255;
                        p[i * 3 + (j * stride) + 1] = 255;
                        p[i * 3 + (j * stride) + 2] = 255;
                    }
                    // Every border color maps to 255, so inner pixels that simplify to a border
                    // color come out white without any comparison.
                    cs = new Dictionary<Color, int>();

                    foreach (IndexedColor c in colors)
                    {
                        cs.Add(c.c, 255);
                    }
                }
                {
                    // The second pass covers only rows 1..Height-2 and columns 1..Width-2, leaving
                    // the whitened border as it is. A bitmap under three pixels wide or high has
                    // no inner pixels.
                    byte* p = (byte*)(void*)data.Scan0;
                    for (int i = 1; i < bmp.Height - 1; i++)
                    {
                        for (int j = 1; j < bmp.Width - 1; j++)
                        {
                            int result = 0;
                            Color c = Color.FromArgb(255, p[j * 3 + (i * stride) + 2], p[j * 3 + (i * stride) + 1], p[j * 3 + (i * stride)]);
                            c = Simplify(c, simplification);
                            // On a cache miss the gray level is computed once and stored; on a hit
                            // the stored value is reused.
                            if (!cs.ContainsKey(c))
                            {
                                // The pixel's HSL brightness, 0 to 1, used only to choose which
                                // palette entries are near enough to compare.
                                double index = c.GetBrightness();
                                List<double> possibilities = new List<double>();
                                // Only palette entries whose index differs from this brightness by
                                // under 0.05 are compared with DoFullCompare. If none qualify,
                                // only the floor value added next takes part.
                                foreach (IndexedColor t in colors)
                                {
                                    if (Math.Abs(t.index - index) < 0.05)//for optimalization of algorithm
                                        possibilities.Add(ColorFormulas.DoFullCompare(c, t.c));
                                }
                                // Integer division sets the floor: factor 5 gives 51, factor 300
                                // gives 0, and factor 0 throws DivideByZeroException.
                                possibilities.Add(255 / factor);
                                // Worked example with factor 5: a nearest palette difference of 10
                                // gives 255 - min(50, 255) = 205, so a near match turns bright.
                                // With no difference below 51, the floor 51 gives 255 - 255 = 0,
                                // black. The Math.Min cap keeps the result from falling below 0.
                                result = 255 - (int)Math.Min(possibilities.Min() * factor, 255);
                                cs.Add(c, result);
                            }
                            else
                            {
                                result = 0;
                                cs.TryGetValue(c, out result);
                            }
                            // The same value in all three channels makes the output gray.
                            p[j * 3 + (i * stride)] = (byte)result;
                            p[j * 3 + (i * stride) + 1] = (byte)result;
                            p[j * 3 + (i * stride) + 2] = (byte)result;
                        }
                    }
                    // Unlocking copies the written bytes back into bmp.
                    bmp.UnlockBits(data);
                }
            }
            return bmp;
        }
        /// <summary>
        /// Produces applied bitmapfilter.
        /// </summary>
        /// <param name="bmp">Bitmap to apply filter</param>
        /// <param name="factor">Filter factor</param>
        /// <param name="simplification">Filter simplification</param>
        public static Bitmap AppliedFilterR(Bitmap bmp, int factor, int simplification, Color NewBackcolor, int br)
        {
            // Paints each pixel of bmp whose FilterR mask value is above 255 - br with
            // NewBackcolor. The state struct carries both locked buffers, so GetInnerColor reads
            // the mask and SetInnerColor writes the original.
            AppliedFilterRState a = new AppliedFilterRState();
            // FilterR changes the bitmap it receives, so it runs on a copy and bmp keeps its
            // colors until the loop below. FilterR has already unlocked the copy before returning,
            // which lets it be locked again here.
            Bitmap map2 = FilterR(new Bitmap(bmp), factor, simplification);
            a.data2 = map2.LockBits(new Rectangle(0, 0, map2.Width, map2.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            a.stride2 = a.data2.Stride;

            a.data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            a.stride = a.data.Stride;
            //Init done
            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    // Example: br = 50 gives a threshold of 205, so pixels whose mask level is 206
                    // or more are replaced; these are colors close to the border palette plus the
                    // whitened border itself at 255. With br = 0 nothing is replaced, since no
                    // byte exceeds 255.
                    if (GetInnerColor(i, j, ref a).R > 255-br)
                    {
                        // The write is 24-bit RGB, so the alpha of NewBackcolor is dropped.
                        SetInnerColor(i, j, NewBackcolor, ref a);
                    }
                }
            }
            //Finishing
            bmp.UnlockBits(a.data);
            map2.UnlockBits(a.data2);
            map2.Dispose();
            return bmp;
        }
        /// <summary>
        /// Provides new monochromatic bitmap from colorized bitmap.
        /// </summary>
        /// <param name="bmp">Colorized bitmap</param>
        /// <param name="ratio">Ratio of blank space</param>
        public static Image ToBlackWhiteG(Bitmap bmp, double ratio)
        {
            // Picks a brightness threshold by rank: the brightness of every pixel is gathered and
            // sorted, and the value at position Count * ratio becomes the threshold passed to
            // ToBlackWhite.
            List<double> values = new List<double>();
            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    values.Add(bmp.GetPixel(i, j).GetBrightness());
                }
            }
            values.Sort();
            // Example: 100 pixels with ratio 0.3 give index 30, the 31st darkest brightness. Ratio
            // 1 gives 100, clamped to the last index 99. A negative ratio or an empty bitmap gives
            // a negative index and throws.
            double sample = values[Math.Min((int)((values.Count) * ratio), values.Count - 1)];
            values.Clear();
            return ToBlackWhite(bmp, sample);
        }
        /// <summary>
        /// Homogenisize bitmap using HomogenisationMode (hm)
        /// </summary>
        /// <param name="bmp">bitmap to homogenise</param>
        /// <param name="hm">HomogenisationMode object</param>
        /// <returns>Homogenised colors</returns>
        public static Bitmap HomogenousBitmap(Bitmap bmp, HomogenisationMode hm)
        {
            // Replaces every pixel in place with Homogenisize of its color under hm, reading and
            // writing the same locked 24-bit buffer through the HomogenousBitmapState overloads.
            HomogenousBitmapState a = new HomogenousBitmapState();
            a.data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            a.stride = a.data.Stride;

            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    Color c = GetInnerColor(i, j, ref a);
                    SetInnerColor(i, j, Homogenisize(c, hm), ref a);
                }
            }

            bmp.UnlockBits(a.data);
            return bmp;
        }
        /// <summary>
        /// Replaces, in place, each pixel whose red, green and blue equal those of oc with nc.
        /// Alpha plays no part because the buffer is 24-bit: oc's alpha never affects a match and
        /// nc's alpha is not written.
        /// </summary>
        public static Bitmap ReplaceColor(Bitmap bmp, Color oc, Color nc)
        {
            ReplaceColorState a = new ReplaceColorState();
            a.data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            a.stride = a.data.Stride;

            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    Color c = GetInnerColor(i, j, ref a);
                    if (c.R == oc.R && c.G == oc.G && c.B == oc.B)
                        SetInnerColor(i, j, nc, ref a);
                }
            }

            bmp.UnlockBits(a.data);
            return bmp;
        }
        /// <summary>
        /// Replaces, in place, each pixel whose channels all lie in the inclusive ranges r1..r2,
        /// g1..g2 and b1..b2 with nc. Example: r1 = 200, r2 = 255 with full 0..255 ranges for green
        /// and blue matches every pixel whose red is at least 200. A range whose lower bound is
        /// above its upper bound matches nothing.
        /// </summary>
        public static Bitmap ReplaceColors(Bitmap bmp, int r1, int r2, int g1, int g2, int b1, int b2, Color nc)
        {
            ReplaceColorsState a = new ReplaceColorsState();
            a.data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            a.stride = a.data.Stride;

            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    Color c = GetInnerColor(i, j, ref a);
                    if (c.R >= r1 && c.R <= r2 && c.G >= g1 && c.G <= g2 && c.B >= b1 && c.B <= b2)
                        SetInnerColor(i, j, nc, ref a);
                }
            }

            bmp.UnlockBits(a.data);
            return bmp;
        }


        /// <summary>
        /// Counts black pixels in a column
        /// </summary>
        /// <param name="i">index of column</param>
        static int CountBlackPixelsInColumn(int i, ref TrimState a)
        {
            // Counts pixels in column i of a.bpn2 whose brightness is below 0.7, so mid-tones
            // count as well as true black. It uses Bitmap.GetPixel, which throws if bpn2 is locked
            // at the time.
            int count = 0;
            for (int j = 0; j < a.bpn2.Height; j++)
            {
                if (a.bpn2.GetPixel(i, j).GetBrightness() < 0.7)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Counts black pixels in a row
        /// </summary>
        /// <param name="j">index of row</param>
        static int CountBlackPixelsInRow(int j, ref TrimState a)
        {
            // Same brightness test as the column count, run along row j.
            int count = 0;
            for (int i = 0; i < a.bpn2.Width; i++)
            {
                if (a.bpn2.GetPixel(i, j).GetBrightness() < 0.7)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Reads pixel (x, y) from a locked 24-bit buffer given as data and stride. Bytes are
        /// stored B, G, R, so red comes from offset 2. No bounds check is made.
        /// </summary>
        private static Color GetPixel(int x, int y, BitmapData data, int stride)
        {
            unsafe
            {
                byte* p = (byte*)(void*)data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * stride) + 2], p[x * 3 + (y * stride) + 1], p[x * 3 + (y * stride)]);
            }
        }
        /// <summary>
        /// Writes c's R, G and B into pixel (x, y) of a locked 24-bit buffer in B, G, R byte order.
        /// Alpha is dropped and bounds are not checked.
        /// </summary>
        private static void SetPixel(int x, int y, BitmapData data, int stride, Color c)
        {
            unsafe
            {
                byte* p = (byte*)(void*)data.Scan0;

                p[x * 3 + y * stride] = c.B;
                p[x * 3 + y * stride + 1] = c.G;
                p[x * 3 + y * stride + 2] = c.R;
            }
        }
        /// <summary>
        /// Paints white the 20 by 20 cell at grid position (x, y) of the buffer data2; for x = 2
        /// and y = 1 that is columns 40..59 and rows 20..39. Any exception from a single pixel
        /// write is swallowed and the loop goes on. b is returned as given.
        /// </summary>
        private static Bitmap DrawRect(Bitmap b, int x, int y, BitmapData data2, int stride2)
        {
            IrregularityState a = new IrregularityState { data2 = data2, stride2 = stride2 };
            for (int i = x * 20; i < x * 20 + 20; i++)
                for (int j = y * 20; j < y * 20 + 20; j++)
                {
                    try
                    { SetInnerColor(i, j, Color.White, ref a); }
                    catch
                    { }
                }
            return b;
        }
        /// <summary>
        /// Returns true only when none of the nine pixels of the 3 by 3 block centred on (x, y),
        /// centre included, has brightness below df. Neighbours outside the image make
        /// GetInnerColor throw ArgumentOutOfRangeException, which is caught, so at edges and
        /// corners only the in-bounds pixels decide.
        /// </summary>
        private static bool CompareBright(Bitmap b, int x, int y, BitmapData data, int stride, double df)
        {
            // Only the read side of the state is filled; the data2 fields stay default because
            // nothing is written here.
            IrregularityState a = new IrregularityState { data = data, stride = stride, df = df };
            bool isLine = true;
            //upper side
            try
            {
                if (GetInnerColor(x, y - 1, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            try
            {
                if (GetInnerColor(x, y, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            //down side
            try
            {
                if (GetInnerColor(x, y + 1, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            //left side
            try
            {
                if (GetInnerColor(x - 1, y - 1, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            try
            {
                if (GetInnerColor(x - 1, y, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            try
            {
                if (GetInnerColor(x - 1, y + 1, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            //right side
            try
            {

                if (GetInnerColor(x + 1, y - 1, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            try
            {
                if (GetInnerColor(x + 1, y, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            try
            {
                if (GetInnerColor(x + 1, y + 1, ref a).GetBrightness() < a.df)
                {
                    isLine = false;
                }
            }
            catch
            {
            }
            return isLine;
        }
        /// <summary>
        /// Reads from a.data, the source buffer. It is the only overload here that checks bounds,
        /// throwing ArgumentOutOfRangeException so that callers such as CompareBright can skip
        /// pixels off the image.
        /// </summary>
        private static Color GetInnerColor(int x, int y, ref IrregularityState a)
            {
            if (x < 0 || y < 0 || x >= a.data.Width || y >= a.data.Height) throw new ArgumentOutOfRangeException();
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride) + 2], p[x * 3 + (y * a.stride) + 1], p[x * 3 + (y * a.stride)]);
            }
        }
        /// <summary>
        /// Writes to a.data2, not a.data, because an IrregularityState pairs a read buffer with a
        /// separate write buffer. No bounds check is made.
        /// </summary>
        private static void SetInnerColor(int x, int y, Color c, ref IrregularityState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data2.Scan0;

                p[x * 3 + y * a.stride2] = c.B;
                p[x * 3 + y * a.stride2 + 1] = c.G;
                p[x * 3 + y * a.stride2 + 2] = c.R;
            }
        }
        /// <summary>
        /// Writes c into pixel (x, y) of the 24-bit buffer behind a.data with row length a.stride,
        /// in B, G, R order.
        /// </summary>
        private static void SetInnerColor7(int x, int y, Color c, ref w a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;

                p[x * 3 + y * a.stride] = c.B;
                p[x * 3 + y * a.stride + 1] = c.G;
                p[x * 3 + y * a.stride + 2] = c.R;
            }
        }

        /// <summary>
        /// Same write, but the color comes from a.c instead of a parameter.
        /// </summary>
        private static void SetInnerColor9(int x, int y, ref z a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;

                p[x * 3 + y * a.stride] = a.c.B;
                p[x * 3 + y * a.stride + 1] = a.c.G;
                p[x * 3 + y * a.stride + 2] = a.c.R;
            }
        }
        /// <summary>
        /// Reads pixel (x, y) from a.data in B, G, R order and returns it with an opaque alpha.
        /// </summary>
        private static Color GetInnerColor10(int x, int y, ref aa a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride) + 2], p[x * 3 + (y * a.stride) + 1], p[x * 3 + (y * a.stride)]);
            }
        }
        /// <summary>
        /// Same read as GetInnerColor10, for a different state type.
        /// </summary>
        private static Color GetInnerColor11(int x, int y, ref ab a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride) + 2], p[x * 3 + (y * a.stride) + 1], p[x * 3 + (y * a.stride)]);
            }
        }
        /// <summary>
        /// Reads from the third buffer of the state, a.data3 with a.stride3.
        /// </summary>
        private static Color GetInnerColor17(int x, int y, ref ad a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data3.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride3) + 2], p[x * 3 + (y * a.stride3) + 1], p[x * 3 + (y * a.stride3)]);
            }
        }
        /// <summary>
        /// Writes to the same third buffer that GetInnerColor17 reads, so a read followed by a
        /// write on one pixel stays within a.data3.
        /// </summary>
        private static void SetInnerColor17(int x, int y, Color c, ref ad a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data3.Scan0;

                p[x * 3 + y * a.stride3] = c.B;
                p[x * 3 + y * a.stride3 + 1] = c.G;
                p[x * 3 + y * a.stride3 + 2] = c.R;
            }
        }
        /// <summary>
        /// Reads from a.data2 of the same state, so one state serves a second source buffer
        /// alongside data3.
        /// </summary>
        private static Color GetInnerColor18(int x, int y, ref ad a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data2.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride2) + 2], p[x * 3 + (y * a.stride2) + 1], p[x * 3 + (y * a.stride2)]);
            }
        }
        /// <summary>
        /// Read and write for this state both use a.data and a.stride.
        /// </summary>
        private static Color GetInnerColor19(int x, int y, ref ae a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride) + 2], p[x * 3 + (y * a.stride) + 1], p[x * 3 + (y * a.stride)]);
            }
        }
        private static void SetInnerColor19(int x, int y, Color c, ref ae a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;

                p[x * 3 + y * a.stride] = c.B;
                p[x * 3 + y * a.stride + 1] = c.G;
                p[x * 3 + y * a.stride + 2] = c.R;
            }
        }
        /// <summary>
        /// Reads the FilterR mask, a.data2, not the image being painted.
        /// </summary>
        private static Color GetInnerColor(int x, int y, ref AppliedFilterRState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data2.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride2) + 2], p[x * 3 + (y * a.stride2) + 1], p[x * 3 + (y * a.stride2)]);
            }
        }
        /// <summary>
        /// Writes the image being painted, a.data, leaving the mask untouched.
        /// </summary>
        private static void SetInnerColor(int x, int y, Color c, ref AppliedFilterRState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;

                p[x * 3 + y * a.stride] = c.B;
                p[x * 3 + y * a.stride + 1] = c.G;
                p[x * 3 + y * a.stride + 2] = c.R;
            }
        }
        /// <summary>
        /// Reading and writing for HomogenousBitmap share a.data, so each pixel is replaced in
        /// place.
        /// </summary>
        private static Color GetInnerColor(int x, int y, ref HomogenousBitmapState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride) + 2], p[x * 3 + (y * a.stride) + 1], p[x * 3 + (y * a.stride)]);
            }
        }
        private static void SetInnerColor(int x, int y, Color c, ref HomogenousBitmapState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;

                p[x * 3 + y * a.stride] = c.B;
                p[x * 3 + y * a.stride + 1] = c.G;
                p[x * 3 + y * a.stride + 2] = c.R;
            }
        }
        /// <summary>
        /// As with HomogenousBitmap, reading and writing share a.data.
        /// </summary>
        private static Color GetInnerColor(int x, int y, ref ReplaceColorState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride) + 2], p[x * 3 + (y * a.stride) + 1], p[x * 3 + (y * a.stride)]);
            }
        }
        private static void SetInnerColor(int x, int y, Color c, ref ReplaceColorState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;

                p[x * 3 + y * a.stride] = c.B;
                p[x * 3 + y * a.stride + 1] = c.G;
                p[x * 3 + y * a.stride + 2] = c.R;
            }
        }
        private static Color GetInnerColor(int x, int y, ref ReplaceColorsState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;
                return Color.FromArgb(255, p[x * 3 + (y * a.stride) + 2], p[x * 3 + (y * a.stride) + 1], p[x * 3 + (y * a.stride)]);
            }
        }
        private static void SetInnerColor(int x, int y, Color c, ref ReplaceColorsState a)
            {
            unsafe
            {
                byte* p = (byte*)(void*)a.data.Scan0;

                p[x * 3 + y * a.stride] = c.B;
                p[x * 3 + y * a.stride + 1] = c.G;
                p[x * 3 + y * a.stride + 2] = c.R;
            }
        }
        #region Fields
        /// <summary>
        /// Contains base settings for filters and filtermodes.
        /// </summary>
        public class Settings
        {
            /// <summary>
            /// Defaults are a white background, brightness limits spanning the full 0..1 range of
            /// Color.GetBrightness, and zero for every difference value.
            /// </summary>
            public Color BackColor { get; set; } = Color.White;
            /// <summary>
            /// Ignore white colors
            /// </summary>
            public bool IgnoreBackColorOccurance { get; set; } = true;
            /// <summary>
            /// MaxBrightness and MinBrightnessIgnore are float while their partners are double, so
            /// assigning a double to them needs an explicit cast.
            /// </summary>
            public float MaxBrightness { get; set; } = 1f;
            public double MinBrightness { get; set; } = 0;
            public double MaxBrightnessIgnore { get; set; } = 1f;
            public float MinBrightnessIgnore { get; set; } = 0f;
            public double BrightnessDifference { get; set; } = 0d;
            public double BrightnessDifferenceB { get; set; } = 0d;
            public int ColorValueDifference { get; set; } = 0;
            /// <summary>
            /// RGBValues is a struct, so the getter returns a copy and setting R through this
            /// property does not compile; assign a whole new RGBValues instead.
            /// </summary>
            public RGBValues ColorValueDifferenceRGB { get; set; } = new RGBValues()
            {
                B = 0,
                G = 0,
                R = 0
            };
            public double CDIIndex { get; set; } = 0.95;
            public Color UpLeftColor { get; set; } = Color.White;
            public Color BottomRight { get; set; } = Color.White;
        }
        /// <summary>
        /// Plain int channels with no clamping to 0..255, so values outside a byte range are kept
        /// as given.
        /// </summary>
        public struct RGBValues
        {
            public int R { get; set; }
            public int G { get; set; }
            public int B { get; set; }
        }
        /// <summary>
        /// Contains informations about bitmap.
        /// </summary>
        public class Information
        {
            /// <summary>
            /// Width and height are captured once in the constructor. If Image is replaced or
            /// resized later, GetArea and GetAdvancedArea keep using the old size.
            /// </summary>
            public System.Drawing.Bitmap Image;
            public int ImageWidth;
            public int ImageHeight;
            public PictureArea CurrentArea;
            public System.Drawing.Point CurrentPosition;
            public bool DirectionForward { get; set; } = true;
            public PictureIndexes Indexes;
            public Information(Bitmap bmp)
            {
                Image = bmp;
                ImageWidth = bmp.Width;
                ImageHeight = bmp.Height;
                Indexes = new PictureIndexes(bmp);
            }
            /// <summary>
            /// Stores the position and its quadrant together, so CurrentArea matches
            /// CurrentPosition whenever both are set through here.
            /// </summary>
            public void UpdateArea(int x, int y)
            {
                CurrentPosition = new Point(x, y);
                CurrentArea = GetArea(x, y);
            }
            /// <summary>
            /// Quadrant split on integer halves: for width 5, ImageWidth / 2 is 2, so x 0..1 is
            /// left and x 2..4 is right, and the centre line goes to the right and lower quadrants.
            /// Coordinates outside the image are not rejected.
            /// </summary>
            public PictureArea GetArea(int x, int y)
            {
                PictureArea Area = PictureArea.UpperLeft;
                if (x < (ImageWidth / 2))
                {
                    if (y < (ImageHeight / 2))
                    {
                        Area = PictureArea.UpperLeft;
                    }
                    else
                    {
                        Area = PictureArea.LowerLeft;
                    }
                }
                else
                {
                    if (y < (ImageHeight / 2))
                    {
                        Area = PictureArea.UpperRight;
                    }
                    else
                    {
                        Area = PictureArea.LowerRight;
                    }
                }
                return Area;//note: in (X/Y)<int... only ints before coma are valid
            }
            /// <summary>
            /// Splits the image into a 5 by 5 grid and encodes the cell as row * 10 + column, both
            /// 1-based, so values run from 11 to 55. Boundaries use &lt;= on integer fifths: for
            /// width 100, x 0..20 is column 1, 21..40 is column 2, and 81 onward is column 5.
            /// </summary>
            public AdvancedPictureAreas GetAdvancedArea(int x, int y)
            {
                int nX;
                if (x <= (ImageWidth / 5))
                {
                    nX = 1;
                }
                else if (x <= (ImageWidth * 2 / 5))
                {
                    nX = 2;
                }
                else if (x <= (ImageWidth * 3 / 5))
                {
                    nX = 3;
                }
                else if (x <= (ImageWidth * 4 / 5))
                {
                    nX = 4;
                }
                else
                {
                    nX = 5;
                }
                int nY;
                if (y <= (ImageHeight / 5))
                {
                    nY = 1;
                }
                else if (y <= (ImageHeight * 2 / 5))
                {
                    nY = 2;
                }
                else if (y <= (ImageHeight * 3 / 5))
                {
                    nY = 3;
                }
                else if (y <= (ImageHeight * 4 / 5))
                {
                    nY = 4;
                }
                else
                {
                    nY = 5;
                }
                int num = nY * 10 + nX;
                // Casting an int to an enum never throws, so a code with no matching
                // AdvancedPictureAreas member is still returned as a number.
                return (AdvancedPictureAreas)num;
            }
        }
        /// <summary>
        /// Provides powerful image editing options in source code.
        /// </summary>
        public partial class Bitmap32
        {
            /// <summary>
            /// Managed copy of the pixel bytes, filled by LockBitmap, then written back and cleared
            /// by UnlockBitmap. Every accessor indexes this array, so edits stay invisible in
            /// Bitmap until UnlockBitmap runs.
            /// </summary>
            public byte[] ImageBytes;
            public int RowSizeBytes;
            /// <summary>
            /// Bits per pixel of the Format32bppArgb lock, i.e. four bytes, which is the x * 4 in
            /// every index.
            /// </summary>
            public const int PixelDataSize = 32;
            public System.Drawing.Bitmap Bitmap;
            /// <summary>
            /// Set only while locked. The accessors read its Stride, so calling them while unlocked
            /// throws NullReferenceException.
            /// </summary>
            private BitmapData m_BitmapData = null;
            public bool IsLocked
            {
                get
                {
                    return _IsLocked;
                }
            }
            private bool _IsLocked = false;
            /// <summary>
            /// Wraps bm without copying or locking it; LockBitmap must be called before any pixel
            /// accessor.
            /// </summary>
            public Bitmap32(System.Drawing.Bitmap bm)
            {
                Bitmap = bm;
            }
            public int Width
            {
                get
                {
                    return Bitmap.Width;
                }
            }
            public int Height
            {
                get
                {
                    return Bitmap.Height;
                }
            }
            //call before we realease the pointer returned by LockBits
            public void GetPixel(int x, int y, out byte red, out byte green, out byte blue, out byte alpha)
            {
                // Bytes per pixel run B, G, R, A. Example: with stride 40, pixel (2, 3) starts at
                // 3 * 40 + 8 = 128.
                int index = y * m_BitmapData.Stride + x * 4;
                blue = ImageBytes[index++];
                green = ImageBytes[index++];
                red = ImageBytes[index++];
                alpha = ImageBytes[index];
            }
            public void SetPixel(int x, int y, byte red, byte green, byte blue, byte alpha)
            {
                int index = y * m_BitmapData.Stride + x * 4;
                ImageBytes[index++] = blue;
                ImageBytes[index++] = green;
                ImageBytes[index++] = red;
                ImageBytes[index] = alpha;
            }
            //call before we realease the pointer returned by LockBits
            public byte GetBlue(int x, int y)
            {
                // Green sits one byte after blue, red two bytes after and alpha three, as the
                // other single-channel accessors show.
                int idx = y * m_BitmapData.Stride + x * 4;
                return ImageBytes[idx];
            }
            public void SetBlue(int x, int y, byte blue)
            {
                int idx = y * m_BitmapData.Stride + x * 4;
                ImageBytes[idx] = blue;
            }
            //call before we realease the pointer returned by LockBits
            public byte GetGreen(int x, int y)
            {
                int idx = y * m_BitmapData.Stride + x * 4;
                return ImageBytes[idx + 1];
            }
            public void SetGreen(int x, int y, byte green)
            {
                int idx = y * m_BitmapData.Stride + x * 4;
                ImageBytes[idx + 1] = green;
            }
            //call before we realease the pointer returned by LockBits
            public byte GetRed(int x, int y)
            {
                int idx = y * m_BitmapData.Stride + x * 4;
                return ImageBytes[idx + 2];
            }
            public void SetRed(int x, int y, byte red)
            {
                int idx = y * m_BitmapData.Stride + x * 4;
                ImageBytes[idx + 2] = red;
            }
            public byte GetAlpha(int x, int y)
            {

                int idx = y * m_BitmapData.Stride + x * 4;
                return ImageBytes[idx + 3];
            }
            public void SetAlpha(int x, int y, byte alpha)
            {
                int idx = y * m_BitmapData.Stride + x * 4;
                ImageBytes[idx + 3] = alpha;
            }
            public void LockBitmap()
            {
                // Locking an already locked Bitmap throws in GDI+, so a second call is ignored,
                // which also keeps the edits already made in ImageBytes.
                if (IsLocked) return;
                Rectangle bounds = new Rectangle(0, 0, Bitmap.Width, Bitmap.Height);
                // Format32bppArgb gives four bytes per pixel whatever the source format, so the
                // stride here is width * 4 with no row padding.
                m_BitmapData = Bitmap.LockBits(bounds, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                RowSizeBytes = m_BitmapData.Stride;
                int DataSize = m_BitmapData.Stride * m_BitmapData.Height;
                ImageBytes = new byte[DataSize];
                // The whole locked area, stride times height bytes, is copied out in one call.
                Marshal.Copy(m_BitmapData.Scan0, ImageBytes, 0, DataSize);
                _IsLocked = true;
            }
            public void UnlockBitmap()
            {
                // Without a lock there is nothing to write back, so the call is ignored.
                if (!IsLocked) return;
                Int32 DataSize = m_BitmapData.Stride * m_BitmapData.Height;
                // Edits reach the bitmap only here, copied back before UnlockBits releases the
                // buffer.
                Marshal.Copy(ImageBytes, 0, m_BitmapData.Scan0, DataSize);
                Bitmap.UnlockBits(m_BitmapData);
                // With these fields cleared, the accessors fail until the next LockBitmap.
                ImageBytes = null;
                m_BitmapData = null;
                _IsLocked = false;
            }
            /// <summary>
            /// Provides averaging (grayscaling) on bitmap.
            /// </summary>
            public void Average()
            {
                // Remembers whether the caller had locked, so the method leaves the lock state
                // unchanged. If it was locked, the results stay in ImageBytes until the caller
                // unlocks.
                bool WasLocked = IsLocked;
                LockBitmap();
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        byte red, green, blue, alpha;
                        GetPixel(x, y, out red, out green, out blue, out alpha);
                        // Integer mean: (10, 20, 31) sums to 61, giving 20.
                        byte grayscale = (byte)((red + green + blue) / 3);
                        SetPixel(x, y, grayscale, grayscale, grayscale, alpha);
                    }
                }
                if (!WasLocked) UnlockBitmap();
            }
            /// <summary>
            /// Converts to gray colorized image.
            /// </summary>
            public void Grayscale()
            {
                bool WasLocked = IsLocked;
                LockBitmap();
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        byte red, green, blue, alpha;
                        GetPixel(x, y, out red, out green, out blue, out alpha);
                        // The weights sum to 1, so the result stays within 0..255 and the cast
                        // only truncates: (100, 200, 50) gives 30 + 100 + 10 = 140.
                        byte luma = (byte)(0.3 * red + 0.5 * green + 0.2 * blue);
                        SetPixel(x, y, luma, luma, luma, alpha);
                    }
                }
                if (!WasLocked) UnlockBitmap();
            }
            /// <summary>
            /// Clears red color.
            /// </summary>
            public void ClearRed()
            {
                // Each Clear method zeroes one channel in every pixel and keeps the other channels
                // and alpha.
                bool WasLocked = IsLocked;
                LockBitmap();
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        SetRed(x, y, 0);
                    }
                }
                if (!WasLocked) UnlockBitmap();
            }
            /// <summary>
            /// Clears green color.
            /// </summary>
            public void ClearGreen()
            {
                bool WasLocked = IsLocked;
                LockBitmap();
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        SetGreen(x, y, 0);
                    }
                }
                if (!WasLocked) UnlockBitmap();
            }
            /// <summary>
            /// Clears blue color.
            /// </summary>
            public void ClearBlue()
            {
                bool WasLocked = IsLocked;
                LockBitmap();
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        SetBlue(x, y, 0);
                    }
                }
                if (!WasLocked) UnlockBitmap();
            }
            /// <summary>
            /// Inverts colors.
            /// </summary>
            public void Invert()
            {
                bool WasLocked = IsLocked;
                LockBitmap();
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        // Each colour channel becomes 255 minus itself while alpha is written back
                        // unchanged; (10, 200, 255) becomes (245, 55, 0).
                        byte red = (byte)(255 - GetRed(x, y));
                        byte green = (byte)(255 - GetGreen(x, y));
                        byte blue = (byte)(255 - GetBlue(x, y));
                        byte alpha = GetAlpha(x, y);
                        SetPixel(x, y, red, green, blue, alpha);
                    }
                }
                if (!WasLocked) UnlockBitmap();
            }
            /// <summary>
            /// Clones current bitmap32 to another bitmap32.
            /// </summary>
            public Bitmap32 Clone()
            {
                // The source must be locked so that its ImageBytes hold the current pixels,
                // including edits not yet written back to this Bitmap.
                bool WasLocked = IsLocked;
                LockBitmap();
                // MemberwiseClone copies field references, so the clone starts out sharing
                // ImageBytes and m_BitmapData with this instance and reports itself as locked. The
                // next lines give it its own bitmap and buffers.
                Bitmap32 NewBitmap = (Bitmap32)MemberwiseClone();
                NewBitmap.Bitmap = new Bitmap(Bitmap.Width, Bitmap.Height);
                // Reset before LockBitmap, which would otherwise return early and leave the shared
                // arrays in place.
                NewBitmap._IsLocked = false;
                NewBitmap.LockBitmap();
                // Both buffers come from 32bpp locks of the same size, so they have the same
                // stride and length and a straight byte copy lines up.
                ImageBytes.CopyTo(NewBitmap.ImageBytes, 0);
                // Writing back puts the pixels into the new Bitmap and leaves the clone unlocked,
                // whatever this instance's lock state.
                NewBitmap.UnlockBitmap();
                if (!WasLocked) UnlockBitmap();
                return NewBitmap;
            }
            /// <summary>
            /// Provides emboss filter.
            /// </summary>
            public static Filter EmbossingFilter
            {
                get
                {
                    // Each get builds a new Filter, so a caller that changes the returned one does
                    // not affect later calls.
                    Filter EmbossingFilter = new Filter();
                    EmbossingFilter.Weight = 1f;
                    EmbossingFilter.Offset = 127f;
                    float[,] Kernel = new float[3, 3];
                    // The kernel is zero except for -1 at [0, 0] and 1 at [2, 2], so its entries
                    // sum to 0. Weight 1 and Offset 127 are set alongside it.
                    Kernel[0, 0] = -1f;
                    Kernel[2, 2] = 1f;
                    EmbossingFilter.Kernel = Kernel;
                    return EmbossingFilter;
                }
            }
            /// <summary>
            /// Provides emboss 2(strong) filter.
            /// </summary>
            public static Filter EmbossingFilter2
            {
                get
                {
                    Filter EmbossingFilter = new Filter();
                    EmbossingFilter.Weight = 1f;
                    EmbossingFilter.Offset = 127f;
                    // The stronger variant has 2 at [0, 0] and -1 at [1, 1] and [2, 2], still
                    // summing to 0, with the same Weight and Offset.
                    EmbossingFilter.Kernel = new float[3, 3] { { 2, 0, 0 }, { 0, -1, 0 }, { 0, 0, -1 } };
                    return EmbossingFilter;
                }
            }
        } //end class
        #endregion
    }
}
