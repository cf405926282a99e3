/*
 * Image-editing helpers that find edges, paint background from the image borders inward, and crop
 * an image down to its main content. Trim and TrimAdvanced drive the main flow. They shrink the
 * input by a factor and run two border-inward passes (SimpleIteration or SimpleDIteration) that
 * paint matching pixels in BackColor. They then reduce the result to black and white and scan its
 * columns and rows for the strongest run of lines with a positive count. The box found in reduced
 * coordinates is scaled back by the factor, cut from the original and resized to a target height.
 * The edge filters, the resize overloads and CombineImages stand alone; some work on LockBits byte
 * copies and others on GetPixel and SetPixel.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;

namespace IntelligentPP
{
    public static partial class Editing
    {
        /// <summary>
        /// Wraps bmp in a Bitmap32 and returns the Bitmap property of whatever its ApplyFilter
        /// produces, so any work or copying is done by Bitmap32.
        /// </summary>
        public static Bitmap ApplyFilter(Bitmap bmp, Bitmap32.Filter filter)
        {
            Bitmap32 bitmap32 = new Bitmap32(bmp);
            return bitmap32.ApplyFilter(filter, false).Bitmap;
        }

        /// <summary>
        /// Edits bmp in place and returns the same instance. Each inner pixel gets the largest
        /// brightness difference between the four pairs of opposite neighbours around it. Below
        /// lowerBrightness_limit the pixel becomes white, above upperBrightness_limit it becomes
        /// black, and in between it keeps its original colour. The one-pixel border is never
        /// changed.
        /// </summary>
        public static Bitmap EdgeDect1(Bitmap bmp, float lowerBrightness_limit, float upperBrightness_limit)
        {
            //gets image properties
            int width = bmp.Width;
            int height = bmp.Height;

            //declare new rectangle the size of the image       
            Rectangle r1 = new Rectangle(0, 0, width, height);
            //locks rest of memory
            var bmpData = bmp.LockBits(r1, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //gets pointer to first pixel of data
            IntPtr ptr = bmpData.Scan0;

            //declare an array for all the data
            int numPixels = width * height;
            int numBytes = numPixels * 3;
            int strideWidth = bmpData.Stride;
            // Each locked row is Stride bytes long, which can exceed width*3 because rows are
            // padded. For example, width 5 gives 15 pixel bytes, and with a stride of 16 there is
            // 1 padding byte per row. Adding height*remainingBytes makes numBytes cover the whole
            // locked block so the copy and the per-row skip stay aligned.
            int remainingBytes = strideWidth - width * 3; // run over the remaining
            numBytes += height * remainingBytes;
            byte[] rgbValues = new byte[numBytes];

            //copy the data tp the array
            Marshal.Copy(ptr, rgbValues, 0, numBytes);

            //declare edge detection arrays
            byte[,,] colArray = new byte[width, height, 3];
            float[,] brightArray = new float[width, height];

            var rgbIndex = 0;
            // Memory holds each 24bpp pixel as blue, green, red, so index +2 is red. colArray
            // stores channels as R, G, B at 0, 1, 2, and the write-back loop reverses the same
            // mapping.
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    //save the rgb and brightness of the pixel to the arrays
                    colArray[j, i, 0] = rgbValues[rgbIndex + 2];
                    colArray[j, i, 1] = rgbValues[rgbIndex + 1];
                    colArray[j, i, 2] = rgbValues[rgbIndex + 0];
                    // GetBrightness returns HSL lightness in the range 0 to 1, so both limits
                    // passed in must use that scale.
                    brightArray[j, i] = Color.FromArgb(rgbValues[rgbIndex + 2], rgbValues[rgbIndex + 1], rgbValues[rgbIndex + 0]).GetBrightness();

                    rgbIndex += 3;
                }
                // Skips the row padding so rgbIndex lands on the first pixel of the next row.
                rgbIndex += remainingBytes;
            }

            //set Brightness limits
            float lowerLimit = lowerBrightness_limit;
            float upperLimit = upperBrightness_limit;

            //set other values to 0, just in case
            float minDifScore = 0;
            float difA, difB, difC, difD;

            //run over array inside the 1 px border edge
            for (int i = 1; i < height - 1; i++)
            {
                for (int j = 1; j < width - 1; j++)
                {
                    //Higher outlier scores mean more change of brightness
                    //4 diagonal pixels
                    //top-left - bottom-right
                    minDifScore = Math.Abs(brightArray[j - 1, i - 1] - brightArray[j + 1, i + 1]); //get the absolute difference in brightness

                    //bottom-left - top-right
                    difC = Math.Abs(brightArray[j - 1, i + 1] - brightArray[j + 1, i - 1]);
                    // After the four comparisons, minDifScore holds the largest of the four
                    // differences, not the smallest. For example, if the top/bottom pair is 0.2
                    // and 0.7 and every other pair differs by less, the score is 0.5; with
                    // upperLimit 0.3 that pixel turns black.
                    if (minDifScore < difC) minDifScore = Math.Abs(brightArray[j - 1, i + 1] - brightArray[j + 1, i - 1]); //takes the higher of 2 DifScores

                    //4 other neighbours
                    difB = Math.Abs(brightArray[j, i + 1] - brightArray[j, i - 1]); //top - bottom of pixel
                    if (minDifScore < difB) minDifScore = Math.Abs(brightArray[j, i + 1] - brightArray[j, i - 1]); //takes the higher of 2 DifScores

                    difD = Math.Abs(brightArray[j - 1, i] - brightArray[j + 1, i]); //left - right of pixel
                    if (minDifScore < difD) minDifScore = Math.Abs(brightArray[j - 1, i] - brightArray[j + 1, i]); //takes the higher of 2 DifScores


                    //set the colors of the pixels to edge detection results
                    if (minDifScore < lowerLimit)
                    {
                        // Low change means flat area, painted white. Scores between the two limits
                        // fall through both branches and keep the colour copied in the first loop.
                        colArray[j, i, 0] = 255;
                        colArray[j, i, 1] = 255;
                        colArray[j, i, 2] = 255;
                    }
                    else if (minDifScore > upperLimit)
                    {
                        colArray[j, i, 0] = 0;
                        colArray[j, i, 1] = 0;
                        colArray[j, i, 2] = 0;
                    }

                }
            }

            // Writes colArray back with the same stride walk used for reading, so padding bytes
            // keep their original values.
            rgbIndex = 0;
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    //saving the results
                    rgbValues[rgbIndex + 2] = colArray[j, i, 0];
                    rgbValues[rgbIndex + 1] = colArray[j, i, 1];
                    rgbValues[rgbIndex + 0] = colArray[j, i, 2];
                    rgbIndex += 3;
                }
                rgbIndex += remainingBytes;
            }

            //copying the array back to the bitmap
            Marshal.Copy(rgbValues, 0, ptr, numBytes);

            //unlocking the bits of the bitmap to see the updated image
            bmp.UnlockBits(bmpData);

            // The caller's bitmap itself has been changed; no new bitmap is allocated.
            return bmp;
        }

        /// <summary>
        /// Builds a new black-and-white bitmap. A pixel is white only when two things hold in its
        /// 3x3 neighbourhood: the variance of per-pixel RGB sums exceeds threshold, and the pattern
        /// of above-average pixels matches one of the listed masks. The factor parameters do not
        /// enter the calculation shown.
        /// </summary>
        public static Bitmap BooleanEdgeDetectionFilter(System.Drawing.Bitmap sourceBitmap, float redFactor = 1, float greenFactor = 1, float blueFactor = 1, byte threshold = 0)
        {

            // gets the the sourceBitmap as the bytearray
            var bmpData = sourceBitmap.LockBits(new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            // Both buffers cover Stride*Height bytes of 32bpp data. dest starts zeroed, so the
            // untouched border stays at all-zero bytes, which is transparent black.
            byte[] src = new byte[bmpData.Stride * bmpData.Height];
            byte[] dest = new byte[bmpData.Stride * bmpData.Height];
            System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, src, 0, src.Length);
            // The bits are released right after copying because all later reads come from src.
            sourceBitmap.UnlockBits(bmpData);
            // ------------------------
            // ByteArray for manipulation Filters
            List<string> parallelFilters = new List<string>();
            // Each string is a 3x3 pattern read row by row from top-left, in the same order the
            // mask loop below appends its characters; 1 marks a pixel brighter than the
            // neighbourhood average.
            parallelFilters.Add("011011011");
            parallelFilters.Add("000111111");
            parallelFilters.Add("110110110");
            parallelFilters.Add("111111000");

            parallelFilters.Add("011011001");
            parallelFilters.Add("100110110");
            parallelFilters.Add("111011000");
            parallelFilters.Add("111110000");

            parallelFilters.Add("111011001");
            parallelFilters.Add("100110111");
            parallelFilters.Add("001011111");
            parallelFilters.Add("111110100");

            parallelFilters.Add("000011111");
            parallelFilters.Add("000110111");

            parallelFilters.Add("001011011");
            parallelFilters.Add("001011011");
            parallelFilters.Add("110110100");

            // ------------------------

            int filterOffset = 1;   // usally 1 or 2

            int pixelByte = 0;

            int currentPixelByte;

            int neighbourPixelAverage;

            double RedOut = 0;
            double GreenOut = 0;
            double BlueOut = 0;

            double VarianceTemp = 0;

            string mask = string.Empty; // bin


            // Looping from filterOffset to size-filterOffset keeps every neighbour offset inside
            // src, so no bounds checks are needed in the inner loops.
            for (int Hcoordinate = filterOffset; Hcoordinate < sourceBitmap.Height - filterOffset; Hcoordinate++)
            {
                for (int Wcoordinate = filterOffset; Wcoordinate < sourceBitmap.Width - filterOffset; Wcoordinate++)
                {
                    // pixel üconvert
                    pixelByte = Hcoordinate * bmpData.Stride + Wcoordinate * 4;
                    // The sums, variance and mask are reset for each pixel because they hold
                    // per-neighbourhood values.
                    neighbourPixelAverage = 0;

                    VarianceTemp = 0;

                    mask = string.Empty;

                    // Calculate the avereage value for the current pixel (3x3 Matrix).
                    for (int yValue = -filterOffset; yValue <= filterOffset; yValue++)
                    {
                        for (int xValue = -filterOffset; xValue <= filterOffset; xValue++)
                        {
                            currentPixelByte = pixelByte + (xValue * 4) + (yValue * bmpData.Stride);
                            // Adds all three colour bytes but skips alpha at +3, so each pixel
                            // contributes its RGB sum (0 to 765).
                            neighbourPixelAverage += src[currentPixelByte];
                            neighbourPixelAverage += src[currentPixelByte + 1];
                            neighbourPixelAverage += src[currentPixelByte + 2];
                        }
                    }


                    // The divisor 9 matches the 3x3 window that filterOffset 1 gives. The result
                    // is the mean RGB sum per pixel, comparable to a single pixel's sum below.
                    neighbourPixelAverage /= 9;

                    // Calculate the colour-Mask and VarianceTamp for the current pixel (3x3 Matrix).
                    for (int yValue = -filterOffset; yValue <= filterOffset; yValue++)
                    {
                        for (int xValue = -filterOffset; xValue <= filterOffset; xValue++)
                        {
                            currentPixelByte = pixelByte + (xValue * 4) + (yValue * bmpData.Stride);
                            RedOut = src[currentPixelByte];
                            RedOut += src[currentPixelByte + 1];
                            RedOut += src[currentPixelByte + 2];

                            // Appends one character per neighbour in row-major order. For example,
                            // a pixel whose sum is 400 against an average of 300 contributes 1.
                            mask += (RedOut > neighbourPixelAverage) ? "1" : "0";

                            // Squared distance of each neighbour's RGB sum from the mean. For
                            // example, sums of 300 everywhere except one neighbour at 390 give
                            // 8100/9 = 900 after the division below.
                            VarianceTemp += Math.Pow((neighbourPixelAverage - (src[currentPixelByte] + src[currentPixelByte + 1] + src[currentPixelByte + 2])), 2);
                        }
                    }

                    // VarianceTemp is now the population variance of the nine sums. It is compared
                    // with a byte threshold, so the default of 0 passes any neighbourhood that is
                    // not completely uniform.
                    VarianceTemp /= 9;

                    // Result or Not
                    if (VarianceTemp > threshold && parallelFilters.Contains(mask))
                    {
                        RedOut = 255;
                        GreenOut = 255;
                        BlueOut = 255;
                    }
                    else
                    {
                        RedOut = 0;
                        GreenOut = 0;
                        BlueOut = 0;
                    }

                    // All three colour bytes get the same value, so the B, G, R memory order makes
                    // no difference. Alpha is forced to 255 so written pixels are opaque.
                    dest[pixelByte] = (byte)(RedOut);
                    dest[pixelByte + 1] = (byte)(GreenOut);
                    dest[pixelByte + 2] = (byte)(BlueOut);
                    dest[pixelByte + 3] = (byte)(255);
                }
            }

            // A Bitmap built from size alone is 32bppArgb, so its stride matches the source lock
            // and dest can be copied in one block.
            Bitmap resultBitmap = new Bitmap(sourceBitmap.Width, sourceBitmap.Height);
            BitmapData resultData = resultBitmap.LockBits(new Rectangle(0, 0, resultBitmap.Width, resultBitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            System.Runtime.InteropServices.Marshal.Copy(dest, 0, resultData.Scan0, dest.Length);
            resultBitmap.UnlockBits(resultData);

            return resultBitmap;

        }

        /// <summary>
        /// Copies edit_img and paints pixels in BackColor from each image edge inward, in four
        /// passes: columns top-down and bottom-up, then rows left-to-right and right-to-left.
        /// Function sees the current pixel of img and the previous one along the scan. All reads
        /// come from img, so painting never changes what later calls see. When consequent is false,
        /// a scan stops at the first pixel that fails.
        /// </summary>
        public static System.Drawing.Image SimpleIteration(Bitmap img, Bitmap edit_img, Func<Settings, Color, Color, bool> Function, Settings set, bool consequent)
        {
            // Working on a copy leaves the caller's edit_img untouched; when img and edit_img are
            // the same bitmap, img is still only read.
            edit_img = new Bitmap(edit_img);
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    // The first pixel of a scan has no predecessor, so White stands in as the
                    // comparison colour.
                    Color old_pixel = Color.White;
                    if (y > 0)
                    {
                        old_pixel = img.GetPixel(x, y - 1);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        // With consequent true, a failing pixel is skipped and the scan goes on,
                        // so every pixel in the line is tested. Otherwise painting stops at the
                        // first failure, leaving only the part connected to the edge.
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
                // The condition y > 0 means the reverse pass never tests row 0; the top-down pass
                // already handled it.
                for (int y = img.Height - 1; y > 0; y--)
                {
                    Color old_pixel = Color.White;
                    if (y < img.Height - 1)
                    {
                        old_pixel = img.GetPixel(x, y + 1);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
            }
            // The row passes repeat the same logic along x, so regions reachable from the left or
            // right edges are also painted even if the column scans stopped before them.
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    Color old_pixel = Color.White;
                    if (x > 0)
                    {
                        old_pixel = img.GetPixel(x - 1, y);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
                for (int x = img.Width - 1; x > 0; x--)
                {
                    Color old_pixel = Color.White;
                    if (x < img.Width - 1)
                    {
                        old_pixel = img.GetPixel(x + 1, y);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
            }
            // Returns the painted copy, built from edit_img's content.
            return edit_img;
        }

        /// <summary>
        /// Same four-pass scan as the Color-only overload. The difference is that an Information
        /// built from img is handed to Function, with UpdateArea called on the current coordinate
        /// before every call, so Function gets info after that update.
        /// </summary>
        public static System.Drawing.Image SimpleIteration(Bitmap img, Bitmap edit_img, Func<Settings, Information, Color, Color, bool> Function, Settings set, bool consequent)
        {
            Information info = new Information(img);
            edit_img = new Bitmap(edit_img);
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    Color old_pixel = Color.White;
                    if (y > 0)
                    {
                        old_pixel = img.GetPixel(x, y - 1);
                    }
                    // Called before Function on every tested pixel, including ones followed by a
                    // stop, so info always follows the coordinate being judged.
                    info.UpdateArea(x, y);
                    if (Function.Invoke(set, info, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
                for (int y = img.Height - 1; y > 0; y--)
                {
                    Color old_pixel = Color.White;
                    if (y < img.Height - 1)
                    {
                        old_pixel = img.GetPixel(x, y + 1);
                    }
                    info.UpdateArea(x, y);
                    if (Function.Invoke(set, info, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
            }
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    Color old_pixel = Color.White;
                    if (x > 0)
                    {
                        old_pixel = img.GetPixel(x - 1, y);
                    }
                    info.UpdateArea(x, y);
                    if (Function.Invoke(set, info, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
                for (int x = img.Width - 1; x > 0; x--)
                {
                    Color old_pixel = Color.White;
                    if (x < img.Width - 1)
                    {
                        old_pixel = img.GetPixel(x + 1, y);
                    }
                    info.UpdateArea(x, y);
                    if (Function.Invoke(set, info, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        if (consequent)
                        {
                            continue;
                        }
                        break;
                    }
                }
            }
            return edit_img;
        }

        /// <summary>
        /// Passes img as both source and canvas; since the canvas is copied first, img is not
        /// modified.
        /// </summary>
        public static System.Drawing.Image SimpleIteration(Bitmap img, Func<Settings, Color, Color, bool> Function, Settings set, bool consequent)
        {
            return SimpleIteration(img, img, Function, set, consequent);
        }

        /// <summary>
        /// Same shortcut as above, for predicates that also take an Information.
        /// </summary>
        public static System.Drawing.Image SimpleIteration(Bitmap img, Func<Settings, Information, Color, Color, bool> Function, Settings set, bool consequent)
        {
            return SimpleIteration(img, img, Function, set, consequent);
        }

        /// <summary>
        /// Runs the four straight scans of SimpleIteration, always stopping at the first failing
        /// pixel, and then scans diagonals from every side. That way regions reachable only along a
        /// slant are also painted. As in SimpleIteration, reads come from img and writes go to a
        /// copy of edit_img.
        /// </summary>
        public static System.Drawing.Image SimpleDIteration(Bitmap img, Bitmap edit_img, Func<Settings, Color, Color, bool> Function, Settings set)
        {
            edit_img = new Bitmap(edit_img);
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    Color old_pixel = Color.White;
                    if (y > 0)
                    {
                        old_pixel = img.GetPixel(x, y - 1);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        // There is no consequent option here; a scan always ends at the first
                        // pixel Function rejects.
                        break;
                    }
                }
                for (int y = img.Height - 1; y > 0; y--)
                {
                    Color old_pixel = Color.White;
                    if (y < img.Height - 1)
                    {
                        old_pixel = img.GetPixel(x, y + 1);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    Color old_pixel = Color.White;
                    if (x > 0)
                    {
                        old_pixel = img.GetPixel(x - 1, y);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
                for (int x = img.Width - 1; x > 0; x--)
                {
                    Color old_pixel = Color.White;
                    if (x < img.Width - 1)
                    {
                        old_pixel = img.GetPixel(x + 1, y);
                    }
                    if (Function.Invoke(set, img.GetPixel(x, y), old_pixel))
                    {
                        edit_img.SetPixel(x, y, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // edit is the shorter side, the longest possible diagonal in the image. For example,
            // 300x200 gives 200 steps at most.
            int edit = img.Width;
            if (img.Width > img.Height)
            {
                edit = img.Height;
            }
            // Down-right diagonals starting on the top row at column x. old_pixel holds the
            // current diagonal pixel and old_pixel2 the one before it, with White for the first
            // step.
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            // GetPixel throws ArgumentOutOfRangeException once the diagonal leaves
                            // the image; catching it ends that diagonal. With x = 150 on a 300x200
                            // image, the diagonal runs out after 150 steps.
                            old_pixel = img.GetPixel(y + x, y);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 0)
                    {
                        old_pixel2 = img.GetPixel(y + x - 1, y - 1);
                    }
                    // Function receives the current pixel first and its diagonal predecessor
                    // second, the same order as the straight scans.
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(y + x, y, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
                // Up-left diagonals from the bottom edge. y starts at 1, so x = 0 begins at the
                // bottom-right corner (Width-1, Height-1). The predecessor is read only from the
                // second step, where y > 1.
                for (int y = 1; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            old_pixel = img.GetPixel(img.Width - y - x, img.Height - y);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 1)
                    {
                        old_pixel2 = img.GetPixel(img.Width - y - x + 1, img.Height - y + 1);
                    }
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(img.Width - y - x, img.Height - y, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Down-right diagonals starting on the left column at row x. Together with the top-row
            // starts, they cover every diagonal in that direction.
            for (int x = 0; x < img.Height; x++)
            {
                for (int y = 0; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            old_pixel = img.GetPixel(y, y + x);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 0)
                    {
                        old_pixel2 = img.GetPixel(y - 1, y + x - 1);
                    }
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(y, y + x, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
                for (int y = 1; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            old_pixel = img.GetPixel(img.Width - y, img.Height - y - x);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 1)
                    {
                        old_pixel2 = img.GetPixel(img.Width - y + 1, img.Height - y - x + 1);
                    }
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(img.Width - y, img.Height - y - x, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Down-left diagonals starting on the top row at column Width-1-x; the predecessor is
            // the pixel one step up and to the right.
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            old_pixel = img.GetPixel(img.Width - y - 1 - x, y);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 0)
                    {
                        old_pixel2 = img.GetPixel(img.Width - y - x, y - 1);
                    }
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(img.Width - y - 1 - x, y, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
                // Up-right diagonals starting on the bottom row at column x; the predecessor is
                // one step down and to the left.
                for (int y = 0; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            old_pixel = img.GetPixel(y + x, img.Height - y - 1);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 0)
                    {
                        old_pixel2 = img.GetPixel(y - 1 + x, img.Height - y);
                    }
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(y + x, img.Height - y - 1, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Down-left diagonals starting on the right column at row x.
            for (int x = 0; x < img.Height; x++)
            {
                for (int y = 0; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            old_pixel = img.GetPixel(img.Width - y - 1, y + x);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 0)
                    {
                        old_pixel2 = img.GetPixel(img.Width - y, y - 1 + x);
                    }
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(img.Width - y - 1, y + x, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
                // Up-right diagonals starting on the left column at row Height-1-x, completing the
                // four diagonal directions.
                for (int y = 0; y < edit; y++)
                {
                    Color old_pixel = Color.White;
                    {
                        try
                        {
                            old_pixel = img.GetPixel(y, img.Height - y - 1 - x);
                        }
                        catch
                        {
                            break;
                        }
                    }
                    Color old_pixel2 = Color.White;
                    if (y > 0)
                    {
                        old_pixel2 = img.GetPixel(y - 1, img.Height - y - x);
                    }
                    if (Function.Invoke(set, old_pixel, old_pixel2))
                    {
                        edit_img.SetPixel(y, img.Height - y - 1 - x, set.BackColor);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Returns the painted copy after all straight and diagonal passes.
            return edit_img;
        }

        /// <summary>
        /// Passes img as both source and canvas; the canvas is copied, so img stays unchanged.
        /// </summary>
        public static System.Drawing.Image SimpleDIteration(Bitmap img, Func<Settings, Color, Color, bool> Function, Settings set)
        {
            return SimpleDIteration(img, img, Function, set);
        }

        /// <summary>
        /// Crops img to its content box and scales the result to MaxHeight. Detection runs on a
        /// copy shrunk by factor, and the box is scaled back up before cutting from the full-size
        /// original. factor must be positive, since its reciprocal sets the working size.
        /// </summary>
        public static System.Drawing.Image Trim(Bitmap img, int factor, int MaxHeight)
        {
            TrimState trim = new TrimState();
            // For example, factor 4 gives 0.25, so a 2000x3000 image is analysed at 500x750.
            double Imgprozent = 1 / (double)factor;
            int imgDif = 1;
            int imgDif2 = 3;
            Bitmap resizebmp = (Bitmap)Resize(img, sizeFactor: Imgprozent);
            Bitmap resizecopy = new Bitmap(resizebmp);
            // First pass: paints, from the edges inward, pixels that pass BrightnessDifferenceB
            // against their predecessor with limit 0.05. It stops at the first failure in each
            // line because consequent is false.
            Bitmap bpn = (Bitmap)SimpleIteration(resizecopy, Function: IFunctions.BrightnessDifferenceB, set: new Settings
            {
                BrightnessDifferenceB = 0.05,
                BackColor = Color.White
            }, consequent: false);
            // Second pass reads the unpainted reduced image but paints onto bpn, so both passes
            // accumulate on one canvas. The corner colours are sampled from bpn after the first
            // pass.
            trim.bpn2 = (Bitmap)SimpleIteration(resizebmp, bpn, IFunctions.Paper, new Settings
            {
                MinBrightnessIgnore = 0.4f,
                BottomRight = bpn.GetPixel(bpn.Width - 1, bpn.Height - 1),
                UpLeftColor = bpn.GetPixel(0, 0),
                MaxBrightness = 0.6f,
                ColorValueDifference = 8,
                BackColor = Color.White
            }, false);
            // Forces the painted result to two levels so the column and row counts below test a
            // plain condition.
            trim.bpn2 = (Bitmap)ToExtremeBlackWhite(trim.bpn2);
            #region verticalScan
            // Finds the best run of consecutive columns with a positive count. A run is scored by
            // its length times the largest count seen in it so far. MaxWidthStart ends up as the
            // column where the best score was reached, and WidthV as the run length up to that
            // column.
            int MaxWidth = 0;
            int MaxWidthStart = 0;
            int WidthV = 0;
            int TimesBiggerThanWidth = 0;
            int TimesBiggerThanWidthMax = 0;
            for (int i = 0; i < trim.bpn2.Width; i++)
            {
                int check = CountBlackPixelsInColumn(i, ref trim);
                if (check > 0)
                {
                    if (check > MaxWidth)
                    {
                        MaxWidth = check;
                    }
                    TimesBiggerThanWidth++;
                    // For example, a run of 40 columns whose peak count is 120 scores 4800 and
                    // beats an earlier run of 60 columns peaking at 50 (3000). Ties keep the
                    // earlier run.
                    if (TimesBiggerThanWidth * MaxWidth > WidthV * TimesBiggerThanWidthMax)
                    {
                        MaxWidthStart = i;
                        WidthV = TimesBiggerThanWidth;
                        TimesBiggerThanWidthMax = MaxWidth;
                    }
                }
                else
                {
                    // A column with no count ends the run, so the peak and length restart at zero
                    // for the next run.
                    MaxWidth = 0;
                    TimesBiggerThanWidth = 0;
                }
            }
            // Since MaxWidthStart is the last column of the run, subtracting its length gives the
            // column just before the run. For example, a run from 10 to 49 gives 49 - 40 = 9.
            int LinksNeu2 = (MaxWidthStart - WidthV);
            int edit = 0;
            // Moves one more column left as margin, but only when that stays inside the image;
            // otherwise the crop starts at 0. In the example, edit becomes 8.
            if((LinksNeu2 - imgDif) > 0 && (LinksNeu2 - imgDif) < resizebmp.Width)
            {
                edit = LinksNeu2 - imgDif;
            }
            // Crop width defaults to the rest of the image minus one column. When it fits, the
            // width becomes the run length plus 3. In the example that is 43, spanning columns 8
            // to 50.
            int edit2 = resizebmp.Width - edit - 1;
            if ((WidthV + imgDif2 + edit) < resizebmp.Width)
            {
                edit2 = WidthV + imgDif2;
            }
            // The uncropped bitmap is kept in iterated so it can be disposed after trim.bpn2 is
            // replaced.
            Bitmap iterated = trim.bpn2;
            // The crop keeps y = 0 and the full height, so row indices found below already match
            // the reduced image's rows.
            trim.bpn2 = (Bitmap)Crop(trim.bpn2, new Rectangle(edit, 0, edit2, resizebmp.Height));
            #endregion
            //horizontal
            #region horizontalScan
            int WidthW = 0;
            int TimesBiggerThanWidthH2 = 0;
            int MaxWidthStart2 = 0;
            // Within the cropped strip, finds the longest run of rows with a positive count, with
            // no weighting by count. The strict comparison keeps the first run when two are
            // equally long.
            for (int i = 0; i < trim.bpn2.Height; i++)
            {
                int check = CountBlackPixelsInRow(i, ref trim);
                if (check > 0)
                {
                    TimesBiggerThanWidthH2++;
                    if (TimesBiggerThanWidthH2 > WidthW)
                    {
                        MaxWidthStart2 = i;
                        WidthW = TimesBiggerThanWidthH2;
                    }
                }
                else
                {
                    TimesBiggerThanWidthH2 = 0;
                }
            }
            // As with columns, OnH is the row just before the best run.
            int OnH = MaxWidthStart2 - WidthW;
            int InL = 0;
            // Converts the left edge back to original pixels, including the one-column margin. For
            // example, (9 - 1) * 4 = 32. Negative or zero results clamp to 0.
            if (((LinksNeu2 - imgDif) * factor) > 0)
            {
                InL = ((LinksNeu2 - imgDif) * factor);
            }
            int InO = 0;
            if (((OnH - imgDif) * factor) > 0)
            {
                InO = ((OnH - imgDif) * factor);
            }
            // The defaults reach to one pixel short of the right and bottom edges. The scaled run
            // size plus margin replaces them only when it is smaller. For example, (40 + 3) * 4 =
            // 172 pixels wide.
            int edit3 = img.Width - InL - 1;
            int edit4 = img.Height - InO - 1;
            if(((WidthV + imgDif2) * factor) < (img.Width - InL - 1))
            {
                edit3 = ((WidthV + imgDif2) * factor);
            }
            if(((WidthW + imgDif2) * factor) < (img.Height - InO - 1))
            {
                edit4 = ((WidthW + imgDif2) * factor);
            }
            // All reduced intermediates are released before the final crop; only img and the new
            // crop remain in use.
            resizecopy.Dispose();
            bpn.Dispose();
            iterated.Dispose();
            trim.bpn2.Dispose();
            resizebmp.Dispose();
            // Cuts the detected box from the full-resolution input, so no detail is lost to the
            // reduced copy.
            Bitmap bitmap = (Bitmap)Crop(img, new Rectangle(InL, InO, edit3, edit4));
            // Width is scaled by the same ratio as height to keep the aspect ratio. For example, a
            // 172x400 crop with MaxHeight 200 gives 86; the cast to int truncates.
            double difPros = ((double)MaxHeight / bitmap.Height) * (double)bitmap.Width;
            Image trimmed = Resize(bitmap, (int)difPros, MaxHeight);
            // Disposed unless Crop handed back img itself, so the caller's bitmap is never
            // released here.
            if (bitmap != img) bitmap.Dispose();
            return trimmed;
            #endregion
        }

        /// <summary>
        /// Same crop-and-scale flow as Trim, but both background passes use SimpleDIteration, which
        /// adds diagonal scans, with predicates and settings supplied by the caller. The column and
        /// row scans, margin arithmetic and final resize are identical, so a change to one method's
        /// geometry belongs in both.
        /// </summary>
        public static System.Drawing.Image TrimAdvanced(Bitmap img, int factor, int MaxHeight, Func<Settings, Color, Color, bool> iteration1, Settings set1, Func<Settings, Color, Color, bool> iteration2, Settings set2)
        {
            TrimState trim = new TrimState();
            double Imgprozent = 1 / (double)factor;
            int imgDif = 1;
            int imgDif2 = 3;
            Bitmap resizebmp = (Bitmap)Resize(img, sizeFactor: Imgprozent);
            Bitmap resizecopy = new Bitmap(resizebmp);
            // As in Trim, the first pass paints on a copy of the reduced image, and the second
            // reads resizebmp while painting onto bpn.
            Bitmap bpn = (Bitmap)SimpleDIteration(resizecopy, Function: iteration1, set: set1);
            trim.bpn2 = (Bitmap)SimpleDIteration(resizebmp, bpn, iteration2, set2);
            trim.bpn2 = (Bitmap)ToExtremeBlackWhite(trim.bpn2);
            #region verticalScan
            int MaxWidth = 0;
            int MaxWidthStart = 0;
            int WidthV = 0;
            int TimesBiggerThanWidth = 0;
            int TimesBiggerThanWidthMax = 0;
            // Same weighted column-run search as in Trim: score is run length times the peak count
            // within the run.
            for (int i = 0; i < trim.bpn2.Width; i++)
            {
                int check = CountBlackPixelsInColumn(i, ref trim);
                if (check > 0)
                {
                    if (check > MaxWidth)
                    {
                        MaxWidth = check;
                    }
                    TimesBiggerThanWidth++;
                    if (TimesBiggerThanWidth * MaxWidth > WidthV * TimesBiggerThanWidthMax)
                    {
                        MaxWidthStart = i;
                        WidthV = TimesBiggerThanWidth;
                        TimesBiggerThanWidthMax = MaxWidth;
                    }
                }
                else
                {
                    MaxWidth = 0;
                    TimesBiggerThanWidth = 0;
                }
            }
            int LinksNeu2 = (MaxWidthStart - WidthV);
            int edit = 0;
            if ((LinksNeu2 - imgDif) > 0 && (LinksNeu2 - imgDif) < resizebmp.Width)
            {
                edit = LinksNeu2 - imgDif;
            }
            int edit2 = resizebmp.Width - edit - 1;
            if ((WidthV + imgDif2 + edit) < resizebmp.Width)
            {
                edit2 = WidthV + imgDif2;
            }
            Bitmap iterated = trim.bpn2;
            trim.bpn2 = (Bitmap)Crop(trim.bpn2, new Rectangle(edit, 0, edit2, resizebmp.Height));
            #endregion
            //horizontal
            #region horizontalScan
            int WidthW = 0;
            int TimesBiggerThanWidthH2 = 0;
            int MaxWidthStart2 = 0;
            // Same unweighted search for the longest run of rows with a positive count in the
            // cropped strip.
            for (int i = 0; i < trim.bpn2.Height; i++)
            {
                int check = CountBlackPixelsInRow(i, ref trim);
                if (check > 0)
                {
                    TimesBiggerThanWidthH2++;
                    if (TimesBiggerThanWidthH2 > WidthW)
                    {
                        MaxWidthStart2 = i;
                        WidthW = TimesBiggerThanWidthH2;
                    }
                }
                else
                {
                    TimesBiggerThanWidthH2 = 0;
                }
            }
            int OnH = MaxWidthStart2 - WidthW;
            int InL = 0;
            if (((LinksNeu2 - imgDif) * factor) > 0)
            {
                InL = ((LinksNeu2 - imgDif) * factor);
            }
            int InO = 0;
            if (((OnH - imgDif) * factor) > 0)
            {
                InO = ((OnH - imgDif) * factor);
            }
            int edit3 = img.Width - InL - 1;
            int edit4 = img.Height - InO - 1;
            if (((WidthV + imgDif2) * factor) < (img.Width - InL - 1))
            {
                edit3 = ((WidthV + imgDif2) * factor);
            }
            if (((WidthW + imgDif2) * factor) < (img.Height - InO - 1))
            {
                edit4 = ((WidthW + imgDif2) * factor);
            }
            resizecopy.Dispose();
            bpn.Dispose();
            iterated.Dispose();
            trim.bpn2.Dispose();
            resizebmp.Dispose();
            Bitmap bitmap = (Bitmap)Crop(img, new Rectangle(InL, InO, edit3, edit4));
            double difPros = ((double)MaxHeight / bitmap.Height) * (double)bitmap.Width;
            Image trimmed = Resize(bitmap, (int)difPros, MaxHeight);
            if (bitmap != img) bitmap.Dispose();
            return trimmed;
            #endregion
        }

        /// <summary>
        /// Scales both sides by sizeFactor, truncating to whole pixels; for example, 0.25 of 1001
        /// gives 250. A result of 0 on either side makes the Bitmap constructor throw
        /// ArgumentException.
        /// </summary>
        public static Image Resize(Bitmap bmp, double sizeFactor)
        {
            double newHeight = sizeFactor * bmp.Height;
            double newWidth = sizeFactor * bmp.Width;

            // The new bitmap is returned to the caller, who owns it; only the Graphics is disposed
            // here.
            Bitmap originalBMP = new Bitmap((int)newWidth, (int)newHeight);
            using (Graphics graphicImage = Graphics.FromImage(originalBMP))
            {
                graphicImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphicImage.DrawImage(bmp, new Rectangle(0, 0, (int)newWidth, (int)newHeight));
            }
            return originalBMP;
        }

        /// <summary>
        /// Scales by sizeFactor like Resize, but copies the source resolution and uses high-quality
        /// compositing and edge handling.
        /// </summary>
        public static Image ResizeI(Bitmap bmp, double sizeFactor)
        {


            var newWidth = (int)(bmp.Width * sizeFactor);
            var newHeight = (int)(bmp.Height * sizeFactor);

            var destRect = new Rectangle(0, 0, newWidth, newHeight);
            var destImage = new Bitmap(newWidth, newHeight);

            // Copying the DPI keeps the output's physical size metadata matching the source; it is
            // skipped when either resolution is not positive.
            if (bmp.HorizontalResolution > 0 && bmp.VerticalResolution > 0)
            destImage.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes source pixels, alpha included, instead of blending them over
                // the empty destination.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // TileFlipXY mirrors edge pixels, so bicubic sampling past the border does not
                    // blend in transparent pixels and leave a faint frame.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(bmp, destRect, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Draws image stretched to exactly width by height with the same quality settings as
        /// ResizeI; the aspect ratio is whatever the caller's numbers give.
        /// </summary>
        public static Image Resize(Bitmap image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Loads every file twice. The first pass measures total width and the tallest height; the
        /// second draws the images left to right at the top of one bitmap. An empty array makes
        /// h[h.Count - 1] throw ArgumentOutOfRangeException.
        /// </summary>
        public static System.Drawing.Image CombineImages(string[] files)
        {
            //read all images into memory
            List<int> h = new List<int>();
            int count = 0;
            int maxHeight = 0;
            // get total size of result bitmap
            int totalWidth = 0;
            // Each image is disposed right after measuring so file handles are not held until
            // drawing.
            foreach (string image in files)
            {
                System.Drawing.Image img = System.Drawing.Image.FromFile(image);
                h.Add(img.Height);
                totalWidth += img.Width;
                img.Dispose();
            }
            h.Sort();
            // After sorting ascending, the last entry is the tallest height; shorter images leave
            // the AppWorkspace background visible below them.
            maxHeight = h[h.Count - 1];
            // create a bitmap to hold the combined image
            System.Drawing.Bitmap finalImage = new System.Drawing.Bitmap(totalWidth, maxHeight);

            // get a graphics object from the image so we can draw on it
            Graphics g = Graphics.FromImage(finalImage);
            // set background color
            g.Clear(System.Drawing.SystemColors.AppWorkspace);

            //go through each image and draw it on the final image

            foreach (string image in files)
            {
                System.Drawing.Image img = System.Drawing.Image.FromFile(image);
                // totalWidth is reused as the running x position. The first image sets it to its
                // own width, and each later image is drawn there and then advances it. For
                // example, widths 100 and 80 place the second image at x = 100.
                if (count == 0)
                {
                    g.DrawImage(img, new System.Drawing.Point(0, 0));
                    count++;
                    totalWidth = img.Width;
                }
                else
                {
                    g.DrawImage(img, new System.Drawing.Point(totalWidth, 0));
                    totalWidth = totalWidth + img.Width;
                }

                img.Dispose();
            }
            // Only the Graphics is released; finalImage goes to the caller, who must dispose it.
            g.Dispose();
            return finalImage;
        }
    }
}
