/*
 * Static image helpers built on System.Drawing: joining images side by side, cropping, rescaling
 * images to a common area, sampling brightness from shrunken copies, thresholding, tracing edge
 * points, and marking or recolouring pixels. Pixel loops either call Bitmap.GetPixel or lock the
 * bitmap as 24-bit RGB and pass the locked data and its stride to the
 * GetPixel/SetPixel/ColourPixel helpers, so each LockBits has to be matched by UnlockBits before
 * the bitmap is used again. Many methods change the Bitmap they receive and return that same
 * instance, while CombineImages, ApplyMatrix and InsertImage return new bitmaps. FindBDPoints
 * returns coordinates relative to its central crop, and DrawBDPointsOnImage adds that 30% offset
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace IntelligentPP
{
    public static partial class Editing
    {
        /// <summary>
        /// Places the images left to right in array order, top-aligned, on a canvas as wide as all
        /// widths added together and as tall as the tallest image; the area below shorter images
        /// keeps the AppWorkspace clear colour. Example: sizes 100x60, 50x90 and 80x70 give a
        /// 230x90 canvas with images at x = 0, 100 and 150. An empty array makes formatList[-1]
        /// throw. The first pass only measures sizes.
        /// </summary>
        public static Image CombineImages(Image[] files)
        {
            List<int> formatList = new List<int>();
            int count = 0;
            int width = 0;

            foreach (Image image in files)
            {
                Image newImage = new Bitmap(image);
                formatList.Add(newImage.Height);
                width += newImage.Width;
                newImage.Dispose();
            }

            // After sorting, the last entry is the greatest height.
            formatList.Sort();

            int height = formatList[formatList.Count - 1];
            Bitmap result = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(result);
            g.Clear(SystemColors.AppWorkspace);

            foreach (Image image in files)
            {
                Image img = new Bitmap(image);
                // The first image resets width so that the same variable now holds the next x
                // position instead of the total width.
                if (count == 0)
                {
                    g.DrawImage(img, new Point(0, 0));
                    count++;
                    width = img.Width;
                }
                else
                {
                    g.DrawImage(img,
                        new Point(width, 0));
                    width += img.Width;
                }
                img.Dispose();
            }
            g.Dispose();
            return result;
        }

        /// <summary>
        /// Runs the same steps as CombineImages and produces the same side-by-side result.
        /// </summary>
        public static Image CombineImagesA(Image[] files)
        {
            List<int> formatList = new List<int>();
            int count = 0;
            int width = 0;

            foreach (Image image in files)
            {
                Image newImage = new Bitmap(image);
                formatList.Add(newImage.Height);
                width += newImage.Width;
                newImage.Dispose();
            }

            formatList.Sort();

            int height = formatList[formatList.Count - 1];
            Bitmap result = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(result);
            g.Clear(SystemColors.AppWorkspace);

            foreach (Image image in files)
            {
                Image img = new Bitmap(image);
                if (count == 0)
                {
                    g.DrawImage(img, new Point(0, 0));
                    count++;
                    width = img.Width;
                }
                else
                {
                    g.DrawImage(img,
                        new Point(width, 0));
                    width += img.Width;
                }
                img.Dispose();
            }
            g.Dispose();
            return result;
        }

        /// <summary>
        /// Fills a white rectangle the size of bmp at pos before drawing, so transparent parts of
        /// bmp show white rather than whatever was underneath.
        /// </summary>
        public static void DrawBitmapN(Bitmap bmp, Point pos, Graphics g)
        {
            using (Brush br = new SolidBrush(Color.White))
            {
                g.FillRectangle(br, pos.X, pos.Y, bmp.Width, bmp.Height);
            }
            g.DrawImage(bmp, pos);
        }

        /// <summary>
        /// Trims 10% of the width and height from each side. Example: 200x100 gives the rectangle
        /// (20, 10, 160, 80). If Crop fails, the uncropped image is returned.
        /// </summary>
        public static Image CRImage(Image img)
        {
            int xC = img.Width / 10;
            int yC = img.Height / 10;
            return Crop((Bitmap)img, new Rectangle(xC, yC, img.Width - (xC * 2), img.Height - (yC * 2)));
        }

        /// <summary>
        /// Finds the narrowest image, keeping the first one on ties because the test is strict, and
        /// rescales every other image so that its area roughly equals that image's area. Each
        /// result is centred vertically on a white canvas that keeps the source's original height.
        /// Results come back in input order, followed by the narrowest image itself, unchanged and
        /// not copied. An empty array throws at imgs[0].
        /// </summary>
        public static List<Image> SameHeight(Image[] imgs)
        {
            Image selectedImg = imgs[0];
            int minWidth = imgs[0].Width;
            int selIndex = 0;
            List<Image> minImgs = new List<Image>();

            for (int i = 0; i < imgs.Length; i++)
            {
                int w = imgs[i].Width;
                if (w < minWidth)
                {
                    minWidth = w;
                    selIndex = i;
                    selectedImg = imgs[i];
                }
            }

            for (int i = 0; i < imgs.Length; i++)
            {
                if (i != selIndex)
                    minImgs.Add(imgs[i]);
            }

            List<Image> resImages = new List<Image>();

            int area = selectedImg.Width * selectedImg.Height;

            foreach (Image img in minImgs)
            {
                // With aspect rat = w/h, the height that holds `area` at that aspect is sqrt(area
                // / rat). Example: selected 100x200 gives area 20000; a 400x200 image has rat 2,
                // nW = 100 and resP = 0.5, so it is resized by 0.5.
                double rat = (double)img.Width / (double)img.Height;
                double nW = Math.Sqrt((double)area / rat);
                double resP = nW / img.Height;
                Image newI = Resize((Bitmap)img, resP);
                // Half the height lost by the resize becomes the top offset. When resP > 1, dif is
                // negative and the enlarged image is drawn starting above the canvas, so its top
                // and bottom are clipped.
                int dif = img.Height - newI.Height;
                Bitmap result = new Bitmap(newI.Width, img.Height);
                using (Graphics g = Graphics.FromImage(result))
                {
                    // Drawing the fresh canvas onto itself through DrawBitmapN fills it with white
                    // first.
                    DrawBitmapN(result, new Point(0, 0), g);
                    DrawBitmapN((Bitmap)newI, new Point(0, dif / 2), g);
                }
                newI.Dispose();
                resImages.Add(result);
            }

            resImages.Add(selectedImg);

            return resImages;
        }

        /// <summary>
        /// Returns the integer median of a copy of the list, so the caller's list is not reordered.
        /// An empty list gives 0. For an even count the two middle values are averaged with integer
        /// division. Example: {5,1,4,2} sorts to 1,2,4,5 and gives (2+4)/2 = 3.
        /// </summary>
        public static int getMedian(List<int> array)
        {
            int[] arr = array.ToArray();
            int len = arr.GetLength(0);
            if (len == 0) return 0;
            Array.Sort(arr);
            if (len % 2 == 0)
            {
                int l = arr[len / 2 - 1];
                int r = arr[len / 2];
                return (l + r) / 2;
            }
            else
                return arr[len / 2];
        }

        /// <summary>
        /// Average HSL lightness (0..1 from Color.GetBrightness) over the 100 pixels of a 10x10
        /// shrunken copy, giving a coarse overall brightness.
        /// </summary>
        public static double GetBrightnessIndex(Bitmap bmp)
        {
            double summer = 0;
            Bitmap res = (Bitmap)Resize(bmp,10,10);
            for (int x = 0; x < 10; x++)
            {
                for (int y = 0; y < 10; y++)
                {
                    summer += res.GetPixel(x, y).GetBrightness();
                }
            }
            res.Dispose();
            return summer/100;
        }
        /// <summary>
        /// Average lightness of the four central cells of a 6x6 shrunken copy, meaning the middle
        /// of the image.
        /// </summary>
        public static double GetMBIndex(Bitmap bmp)
        {
            Bitmap res = (Bitmap)Resize(bmp, 6, 6);
            double summer = 0;
            summer += res.GetPixel(2, 2).GetBrightness();
            summer += res.GetPixel(2, 3).GetBrightness();
            summer += res.GetPixel(3, 2).GetBrightness();
            summer += res.GetPixel(3, 3).GetBrightness();
            res.Dispose();
            return summer/4;
        }
        /// <summary>
        /// Average lightness of the four corner cells of a 6x6 shrunken copy.
        /// </summary>
        public static double GetABIndex(Bitmap bmp)
        {
            Bitmap res = (Bitmap)Resize(bmp, 6, 6);
            double summer = 0;
            summer += res.GetPixel(0, 0).GetBrightness();
            summer += res.GetPixel(5, 0).GetBrightness();
            summer += res.GetPixel(0, 5).GetBrightness();
            summer += res.GetPixel(5, 5).GetBrightness();
            res.Dispose();
            return summer/4;
        }
        /// <summary>
        /// Darkest of the four corner cells of a 6x6 shrunken copy.
        /// </summary>
        public static double GetABMinIndex(Bitmap bmp)
        {
            Bitmap res = (Bitmap)Resize(bmp, 6, 6);
            List<double> summer = new List<double>();
            summer.AddRange(new List<double>() { res.GetPixel(0, 0).GetBrightness()
                , res.GetPixel(5, 0).GetBrightness()
                , res.GetPixel(0, 5).GetBrightness()
                , res.GetPixel(5, 5).GetBrightness() });
            res.Dispose();
            return summer.Min();
        }
        /// <summary>
        /// Brightest of the four corner cells of a 6x6 shrunken copy.
        /// </summary>
        public static double GetABMaxIndex(Bitmap bmp)
        {
            Bitmap res = (Bitmap)Resize(bmp, 6, 6);
            List<double> summer = new List<double>();
            summer.AddRange(new List<double>() { res.GetPixel(0, 0).GetBrightness()
                , res.GetPixel(5, 0).GetBrightness()
                , res.GetPixel(0, 5).GetBrightness()
                , res.GetPixel(5, 5).GetBrightness() });
            res.Dispose();
            return summer.Max();
        }

        /// <summary>
        /// Scans every column from the top and from the bottom, and every row from the left and
        /// from the right, stopping at the first pixel for which Function(set, pixel, neighbour) is
        /// false. The neighbour is the previous pixel in scan direction, or White at the starting
        /// edge. Each hit is recorded one step back toward the edge it came from, so a top hit in
        /// row 0 gets Y = -1. A scan with no false result adds nothing for that line.
        /// </summary>
        public static List<EPoint> ITGetPoints(Bitmap img,Func<Settings, Color, Color, bool> Function, Settings set)
        {
            List<EPoint> resultPoints1 = new List<EPoint>();
            int n = 0;
            // b is decremented before use, so bottom-scan keys run -2, -3, ...; top-scan keys run
            // 1, 2, ....
            int b = -1;
            
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    Color top = Color.White;
                    if (y > 0)
                    {
                        top = img.GetPixel(x, y - 1);
                    }

                    if (Function.Invoke(set, img.GetPixel(x, y), top) == false)
                    {
                        n++;
                        resultPoints1.Add(new EPoint() { n = n, X = x, Y = y - 1 });
                        break;
                    }
                }
                // The loop stops at y = 1, so row 0 is never tested from below; the same holds for
                // column 0 in the right-to-left scan.
                for (int y = img.Height - 1; y > 0; y--)
                {
                    Color top = Color.White;
                    if (y < img.Height - 1)
                    {
                        top = img.GetPixel(x, y + 1);
                    }

                    if (Function.Invoke(set, img.GetPixel(x, y), top) == false)
                    {
                        b -= 1;
                        resultPoints1.Add(new EPoint() { n = b, X = x, Y = y + 1 });
                        break;
                    }
                }
            }
            // Row-scan keys start at ±100000 so that, after sorting, they fall outside the
            // column-scan keys: right-scan hits from the last row come first, then bottom hits
            // from the last column backward, then top hits from the first column, then left hits
            // from the first row.
            n = 100000;
            b = -100000;
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    Color left = Color.White;
                    if (x > 0)
                    {
                        left = img.GetPixel(x - 1, y);
                    }

                    if (Function.Invoke(set, img.GetPixel(x, y), left) == false)
                    {
                        resultPoints1.Add(new EPoint() { n = n++, X = x - 1, Y = y });
                        break;
                    }
                }
                for (int x = img.Width - 1; x > 0; x--)
                {
                    Color left = Color.White;
                    if (x < img.Width - 1)
                    {
                        left = img.GetPixel(x + 1, y);
                    }

                    if (Function.Invoke(set, img.GetPixel(x, y), left) == false)
                    {
                        resultPoints1.Add(new EPoint() { n = b--, X = x + 1, Y = y });
                        break;
                    }
                }
            }

            return resultPoints1.OrderBy(o => o.n).ToList();
        }

        /// <summary>
        /// For each row from 1 to height-1, collects the X values of points on that row, splits
        /// them at width/2 into a left and a right group, and adds one point at each group's
        /// median. Columns are then handled the same way on Y. X &lt;= 0 or X == width, and
        /// likewise for Y, are skipped. Example: row 5 with X = 3, 4, 90 and width 100 gives points
        /// (3,5) and (90,5). The n field of the new points is left at its default.
        /// </summary>
        public static List<EPoint> SelectNewPoints(List<EPoint> epl, int height, int width)
        {
            List<EPoint> resultPoints = new List<EPoint>();
            for (int y = 1; y < height; y++)
            {
                List<EPoint> curr = epl.Where(n => n.Y == y).ToList();
                List<int> nm1 = new List<int>();
                List<int> nm2 = new List<int>();
                foreach (EPoint i in curr)
                {
                    int n = i.X;
                    if (n == width || n <= 0)
                    {
                        continue;
                    }
                    if (n < width / 2)
                    {
                        nm1.Add(n);
                    }
                    else
                    {
                        nm2.Add(n);
                    }
                }
                if (nm1.Count > 0) resultPoints.Add(new EPoint() { Y = y, X = getMedian(nm1) });
                if (nm2.Count > 0) resultPoints.Add(new EPoint() { Y = y, X = getMedian(nm2) });
            }
            for (int x = 1; x < width; x++)
            {
                List<EPoint> curr = epl.Where(n => n.X == x).ToList();
                List<int> nm1 = new List<int>();
                List<int> nm2 = new List<int>();
                foreach (EPoint i in curr)
                {
                    int n = i.Y;
                    if (n == height || n <= 0)
                    {
                        continue;
                    }
                    if (n < height / 2)
                    {
                        nm1.Add(n);
                    }
                    else
                    {
                        nm2.Add(n);
                    }
                }
                if (nm1.Count > 0) resultPoints.Add(new EPoint() { X = x, Y = getMedian(nm1) });
                if (nm2.Count > 0) resultPoints.Add(new EPoint() { X = x, Y = getMedian(nm2) });
            }
            return resultPoints;
        }

        /// <summary>
        /// Looks only at the central 40% of the image, starting 30% in from the left and top, for
        /// vertical brightness jumps larger than 0.15 between a pixel and the one above it,
        /// skipping cases where the upper pixel is pure white. Returns at most c points, strongest
        /// jump first, with coordinates relative to that crop. A negative c makes GetRange throw.
        /// </summary>
        public static List<BDPoint> FindBDPoints(Bitmap img, int c)
        {
            List<BDPoint> resultPoints = new List<BDPoint>();

            // Crop returns the whole image if cloning fails; the points would then be relative to
            // the full image.
            img = (Bitmap)Crop(img, new Rectangle((int)(img.Width * 0.3)
                , (int)(img.Height * 0.3)
                , (int)(img.Width * 0.4)
                , (int)(img.Height * 0.4)));

            // prevColor carries over from the bottom of one column to the top of the next; the y >
            // 0 test stops that pair from counting.
            Color prevColor = Color.White;
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    Color currColor = img.GetPixel(x, y);
                    double br = Math.Abs(currColor.GetBrightness() - prevColor.GetBrightness());
                    if (br > 0.15 && y>0
                        && prevColor.ToArgb() != Color.White.ToArgb())
                        resultPoints.Add(new BDPoint() { X = x, Y = y, Relevance = br });
                    prevColor = currColor;
                }
            }

            List<BDPoint> rpOrdered = 
                resultPoints.OrderByDescending(o => o.Relevance).ToList();

            return rpOrdered.GetRange(0, Math.Min(c, rpOrdered.Count));
        }

        /// <summary>
        /// Threshold 0.99 turns everything except nearly pure white into black.
        /// </summary>
        public static Image ToExtremeBlackWhite(Bitmap scrBitmap)
        {
            return ToBlackWhite(scrBitmap, 0.99);
        }

        /// <summary>
        /// Sets each pixel to black if its lightness is below br and to white otherwise, writing
        /// into the given bitmap through a 24-bit RGB lock and returning that same bitmap.
        /// </summary>
        public static Image ToBlackWhite(Bitmap scrBitmap, double br)
        {
            Rectangle cloneRect = new Rectangle(0, 0, scrBitmap.Width, scrBitmap.Height);
            System.Drawing.Imaging.PixelFormat format = 
                System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            BitmapData bmpData = scrBitmap.LockBits(cloneRect,
                ImageLockMode.ReadWrite,
                format);
            int stride = bmpData.Stride;

            for (int x = 0; x < scrBitmap.Width; x++)
            {
                for (int y = 0; y < scrBitmap.Height; y++)
                {
                    Color c1 = GetPixel(x, y, bmpData, stride);
                    if (c1.GetBrightness() < br)
                    {
                        SetPixel(x, y, bmpData, stride, Color.Black);
                    }
                    else
                    {
                        SetPixel(x, y, bmpData, stride, Color.White);
                    }
                }
            }

            scrBitmap.UnlockBits(bmpData);
            return scrBitmap;
        }

        /// <summary>
        /// Pixels darker than 0.05 lightness never count as green. Otherwise a pixel counts if G
        /// exceeds both R and B by more than 60, e.g. (40,200,50), or if it equals Color.Green.
        /// </summary>
        private static bool IsGreen(Color c)
        {
            if(c.GetBrightness() < 0.05)
            {
                return false;
            }
            var isComplexGreen = c.G > c.B + 60 && c.G > c.R + 60;
            if ((isComplexGreen)) return true;
            if (c == Color.Green) return true;
            return false;
        }
        /// <summary>
        /// Returns a copy of the area in the source pixel format. If Clone throws for any reason,
        /// the original bitmap itself is returned, so callers cannot tell from the result whether
        /// cropping happened.
        /// </summary>
        public static Image Crop(Bitmap img, Rectangle cropArea)
        {
            try
            {
                return img.Clone(cropArea, img.PixelFormat);
            }
            catch
            {
                return img;
            }
        }
        /// <summary>
        /// Builds a mask from o: shrunk to 5%, processed by SimpleIteration with a 0.05 brightness
        /// difference and white background, then forced to black and white. It then walks every
        /// mask cell and, where CompareBright with df holds, calls DrawRect on bmp through bmp's
        /// locked data. Both locks stay open for the whole loop and are released before bmp is
        /// returned.
        /// </summary>
        public static Image DeleteIrregularities(Bitmap bmp, Bitmap o, double df)
        {
            Bitmap o1 = (Bitmap)Resize(o, 0.05);
             o1 = (Bitmap)SimpleIteration(o1, IFunctions.BrightnessDifference, new Settings()
            {
                BrightnessDifference = 0.05,
                BackColor = Color.White
            }, false);
            o1 = (Bitmap)ToExtremeBlackWhite(o1);
            BitmapData bmpD = o1.LockBits(new Rectangle(0, 0, o1.Width, o1.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = bmpD.Stride;
            BitmapData bmpD2 = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride2 = bmpD2.Stride;

            // x and y index the small mask, not bmp.
            for (int x = 0; x < o1.Width; x++)
            {
                for (int y = 0; y < o1.Height; y++)
                {
                    if (CompareBright(o1, x, y, bmpD, stride, df))
                        bmp = DrawRect(bmp, x, y, bmpD2, stride2);
                }
            }
            o1.UnlockBits(bmpD);
            bmp.UnlockBits(bmpD2);
            return bmp;
        }
        /// <summary>
        /// Colours each point by relevance: 0.7 or more red, then OrangeRed, Orange, Yellow, and
        /// LightYellow below 0.2 (e.g. 0.45 gives Orange). Each point is shifted by 30% of this
        /// bitmap's width and height to undo the FindBDPoints crop, which matches only when bmp has
        /// the size of the image the points came from.
        /// </summary>
        public static Image DrawBDPointsOnImage(Bitmap bmp, List<BDPoint> pl)
        {
            Rectangle cloneRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpD2 = bmp.LockBits(cloneRect, ImageLockMode.ReadWrite,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride2 = bmpD2.Stride;

            foreach (BDPoint p in pl)
            {
                Color c = Color.Red;
                if (p.Relevance < 0.7) c = Color.OrangeRed;
                if (p.Relevance < 0.5) c = Color.Orange;
                if (p.Relevance < 0.3) c = Color.Yellow;
                if (p.Relevance < 0.2) c = Color.LightYellow;
                    ColourPixel(p.X
                        + (int)(bmp.Width * 0.3), p.Y 
                        + (int)(bmp.Height * 0.3), bmpD2, stride2, c);
            }

            bmp.UnlockBits(bmpD2);
            return bmp;
        }

        /// <summary>
        /// Writes colour c at every listed point through a 24-bit RGB lock and returns the same
        /// bitmap.
        /// </summary>
        public static Image DrawPointsOnImage(Bitmap bmp, List<Point> pl, Color c)
        {
            Rectangle cloneRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpD2 = bmp.LockBits(cloneRect, ImageLockMode.ReadWrite,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride2 = bmpD2.Stride;

            foreach (Point p in pl)
            {
                ColourPixel(p.X, p.Y, bmpD2, stride2, c);
            }

            bmp.UnlockBits(bmpD2);
            return bmp;
        }

        /// <summary>
        /// Locks the single-pixel-wide column at x = row and reports whether pixels start..end
        /// (inclusive) are all pure white. Any exception while reading counts as true. Each return
        /// path unlocks first, but a LockBits failure for an out-of-range column is thrown to the
        /// caller.
        /// </summary>
        public static bool GetWhiteRange(Bitmap bmp, int row, int start, int end)
        {
            BitmapData bmpD = bmp.LockBits(new Rectangle(row, 0, 1, bmp.Height), ImageLockMode.ReadWrite,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = bmpD.Stride;

            for (int y = start; y <= end; y++)
            {
                try
                {
                    if (GetPixel(0, y, bmpD, stride).ToArgb() != Color.White.ToArgb())
                    {
                        bmp.UnlockBits(bmpD);
                        return false;
                    }
                }
                catch
                {
                    bmp.UnlockBits(bmpD);
                    return true;
                }
            }
            bmp.UnlockBits(bmpD);
            return true;
        }
        /// <summary>
        /// Same test along the one-pixel-high row at y = height, checking x from start to end
        /// inclusive.
        /// </summary>
        public static bool GetWhiteRangeH(Bitmap bmp, int height, int start, int end)
        {
            BitmapData bmpD = bmp.LockBits(new Rectangle(0, height , bmp.Width, 1), ImageLockMode.ReadWrite,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = bmpD.Stride;

            for (int x = start; x <= end; x++)
            {
                try
                {
                    if (GetPixel(x, 0, bmpD, stride).ToArgb() != Color.White.ToArgb())
                    {
                        bmp.UnlockBits(bmpD);
                        return false;
                    }
                }
                catch
                {
                    bmp.UnlockBits(bmpD);
                    return true;
                }
            }
            bmp.UnlockBits(bmpD);
            return true;
        }
        /// <summary>
        /// Paints red, directly in b3, every pixel whose colour differs from b2 at the same
        /// position. Only the area both bitmaps cover is compared.
        /// </summary>
        public static Bitmap DrawDifferences(Bitmap b3, Bitmap b2)
        {
            BitmapData bmpD = b3.LockBits(new Rectangle(0, 0, b3.Width, b3.Height), ImageLockMode.ReadWrite,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = bmpD.Stride;
            BitmapData bmpD2 = b2.LockBits( new Rectangle(0, 0, b2.Width, b2.Height), ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride2 = bmpD2.Stride;

            for (int x = 0; x < b3.Width; x++)
            {
                for (int y = 0; y < b3.Height; y++)
                {
                    if(x < b2.Width && y<b2.Height)
                    if (GetPixel(x, y, bmpD, stride) != GetPixel(x, y, bmpD2, stride2))
                    {
                        SetPixel(x, y, bmpD, stride, Color.Red);
                    }
                }
            }
            b2.UnlockBits(bmpD2);
            b3.UnlockBits(bmpD);
            return b3;
        }

        /// <summary>
        /// Rotates or flips bmp in place and returns the same instance.
        /// </summary>
        public static Bitmap RotateFlip(Bitmap bmp, RotateFlipType rotateFlipType)
        {
            bmp.RotateFlip(rotateFlipType);
            return bmp;
        }

        /// <summary>
        /// Returns a copy of outer with inner drawn at the given position. The destination
        /// rectangle fixes the drawn size to inner's pixel width and height. outer itself is not
        /// changed.
        /// </summary>
        public static Bitmap InsertImage(Bitmap outer, Bitmap inner, int xPosition,
      int yPosition)
        {
            Bitmap bmp = (Bitmap)outer.Clone();
            Graphics g = Graphics.FromImage(bmp);
            Rectangle destRect = new Rectangle(xPosition, yPosition, inner.Width,
                inner.Height);
            g.DrawImage(inner, destRect);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Sets up a 3x3 kernel with the centre set to weight and the four edge-adjacent cells set
        /// to -2, then runs it in place on bmp. Factor equals the kernel's sum, weight minus 8.
        /// </summary>
        public static Bitmap Sharpen(Bitmap bmp, int weight)
        {
            ConvolutionMatrix m = new ConvolutionMatrix();
            m.Apply(0);
            m.Pixel = weight;
            m.MidRight = m.BottomMid = m.MidLeft = m.TopMid = -2;
            m.Factor = weight - 8;

            Convolution conv = new Convolution();
            conv.Matrix = m;
            conv.Convolution3x3(bmp);
            return bmp;
        }
        /// <summary>
        /// Counts distinct RGB colours with alpha forced to 255. The List.Contains lookup makes
        /// this proportional to pixels times distinct colours.
        /// </summary>
        public static int GetColorVariaty(Bitmap bmp)
        {
            List<Color> colors = new List<Color>();
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    Color cc = Color.FromArgb(255, c.R, c.G, c.B);
                    if (!colors.Contains(cc))
                    {
                        colors.Add(cc);
                    }
                }
            }
            return colors.Count;
        }

        /// <summary>
        /// Draws bmp into a new bitmap of the same size through the colour matrix; the source is
        /// not changed.
        /// </summary>
        public static Bitmap ApplyMatrix(Bitmap bmp, ColorMatrix cm)
        {
            Bitmap nb = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(nb))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(cm);
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
            }
            return nb;
        }

        /// <summary>
        /// Scales the colour so that its weighted luma equals 150, using Rec. 601 weights for
        /// Percieved and Rec. 709 weights otherwise, with each channel capped at 255. Example:
        /// (100,100,100) has luma 100, n = 1.5, giving (150,150,150). Black has luma 0 and maps to
        /// grey 150.
        /// </summary>
        public static Color Homogenisize(Color c1, HomogenisationMode hm)
        {
            int tone = 150;

            double percieved = 0.0;
            if (hm == HomogenisationMode.Percieved)
            {
                percieved = 0.299 * c1.R + 0.587 * c1.G + 0.114 * c1.B;
            }
            else
            {
                percieved = 0.2126 * c1.R + 0.7152 * c1.G + 0.0722 * c1.B;
            }

            if (percieved == 0)
            {
                return Color.FromArgb(255, tone, tone, tone);
            }
            else
            {
                double n = tone / percieved;
                return Color.FromArgb(
                255,
                Math.Min((int)Math.Round(c1.R * n), 255),
                Math.Min((int)Math.Round(c1.G * n), 255),
                Math.Min((int)Math.Round(c1.B * n), 255));
            }
        }

        /// <summary>
        /// Treats the homogenised colours of all border pixels as background. Each pixel becomes
        /// grey 255 minus its smallest DoFullCompare difference to any background colour times
        /// factor, capped at 255. Example: difference 10 with factor 5 gives 205, and a difference
        /// of 51 or more with factor 5 gives black. Writes into bmp in place.
        /// </summary>
        public static Bitmap Filter1(Bitmap bmp, int factor)
        {
            Rectangle cloneRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            System.Drawing.Imaging.PixelFormat format =
                System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            BitmapData bmpData = bmp.LockBits(cloneRect,
                ImageLockMode.ReadWrite,
                format);
            int stride = bmpData.Stride;

            List<Color> bkColors = new List<Color>();

            // Border colours are gathered before anything is written, so they come from the
            // unmodified image.
            for (int i = 0; i < bmp.Height; i++)
            {
                if (!bkColors.Contains(Homogenisize(GetPixel(0, i, bmpData, stride), HomogenisationMode.Percieved)))
                    bkColors.Add(Homogenisize(GetPixel(0, i, bmpData, stride),
                        HomogenisationMode.Percieved));
                if (!bkColors.Contains(Homogenisize(GetPixel(bmp.Width - 1, i, bmpData, stride),
                        HomogenisationMode.Percieved)))
                    bkColors.Add(Homogenisize(GetPixel(bmp.Width - 1, i, bmpData, stride),
                        HomogenisationMode.Percieved));
            }
            for (int i = 0; i < bmp.Width; i++)
            {
                if (!bkColors.Contains(Homogenisize(GetPixel(i, 0, bmpData, stride),
                        HomogenisationMode.Percieved)))
                    bkColors.Add(Homogenisize(GetPixel(i, 0, bmpData, stride),
                        HomogenisationMode.Percieved));
                if (!bkColors.Contains(Homogenisize(GetPixel(i, bmp.Height - 1, bmpData, stride),
                        HomogenisationMode.Percieved)))
                    bkColors.Add(Homogenisize(GetPixel(i, bmp.Height - 1, bmpData, stride),
                        HomogenisationMode.Percieved));
            }

            // Caches the grey value for each homogenised colour so the background comparison runs
            // once per distinct colour.
            Dictionary<Color, int> nc = new Dictionary<Color, int>();
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color curr = Homogenisize(GetPixel(x, y, bmpData, stride), HomogenisationMode.Percieved);
                    if (!nc.ContainsKey(curr))
                    {
                        List<double> diffs = new List<double>();
                        foreach (Color ss in bkColors)
                            diffs.Add(ColorFormulas.DoFullCompare(curr, ss));
                        int c = 255 - (int)Math.Min(diffs.Min() * factor, 255);
                        SetPixel(x, y, bmpData, stride, Color.FromArgb(255, c, c, c));
                        nc.Add(curr, c);
                    }
                    else
                    {
                        int ecp = 0;
                        nc.TryGetValue(curr, out ecp);
                        SetPixel(x, y, bmpData, stride, Color.FromArgb(255, ecp, ecp, ecp));
                    }
                }
            }
            bmp.UnlockBits(bmpData);
            return bmp;
        }

        /// <summary>
        /// Rounds each channel down to a multiple of s and sets alpha to 255; e.g. R = 203 with s =
        /// 10 gives 200. An s of 1 or less returns c unchanged, alpha included.
        /// </summary>
        public static Color Simplify(Color c, int s)
        {
            if (s <= 1) return c;
            return Color.FromArgb(255, c.R - c.R % s, c.G - c.G % s, c.B - c.B % s);
        }
    }
}
