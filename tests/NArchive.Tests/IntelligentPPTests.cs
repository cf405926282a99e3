/*
 * Checks the image functions of IntelligentPP.Editing, reached through a static import, along with
 * Recognition, Bitmap32, AdvancedIteration and ColorFormulas. The inputs are pictures drawn in
 * memory. Draw paints a dark coin of colour (60,50,40), as a disc or a square, on a light ground.
 * Because the shapes sit at known places, each test can probe pixels surely inside the coin, on
 * its rim, or on the ground, and compare them with exact colours or ranges. Functions that write
 * files run inside InTempFolder, which swaps the working directory for a new temp folder and
 * restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using IntelligentPP;
using Xunit;
using static IntelligentPP.Editing;

namespace NArchive.Tests
{
    using Settings = IntelligentPP.Editing.Settings;

    public class IntelligentPPTests
    {
        /// <summary>
        /// Light ground colour of every drawn picture unless another is passed.
        /// </summary>
        static readonly Color Ground = Color.FromArgb(235, 235, 225);
        /// <summary>
        /// Dark coin colour; its channels 60, 50, 40 are used in the worked values below.
        /// </summary>
        static readonly Color Coin = Color.FromArgb(60, 50, 40);

        // A dark disc (or square) on a light ground, as a coin photo.
        static Bitmap Draw(int w, int h, Rectangle coin, bool disc = true, Color? ground = null)
        {
            var bmp = new Bitmap(w, h);
            using (var g = Graphics.FromImage(bmp))
            using (var b = new SolidBrush(Coin))
            {
                // A null ground falls back to the light Ground colour.
                g.Clear(ground ?? Ground);
                // Rim pixels of the shape may be mixed, so tests probe well inside or outside the
                // shape, or assert only ranges there.
                if (disc) g.FillEllipse(b, coin);
                else g.FillRectangle(b, coin);
            }
            return bmp;
        }

        /// <summary>
        /// A centred disc of diameter size/2. For example, Disc(60) spans 15 to 45, so (30,30) is
        /// coin and (5,5) is ground; Disc(40) spans 10 to 30, with (20,20) coin and (2,2) ground.
        /// </summary>
        static Bitmap Disc(int size) => Draw(size, size, new Rectangle(size / 4, size / 4, size / 2, size / 2));

        /// <summary>
        /// Colours are compared as ARGB integers because Color equality also compares names, so
        /// Color.Red and FromArgb(255,0,0) would differ.
        /// </summary>
        static void Same(Color expected, Color actual) => Assert.Equal(expected.ToArgb(), actual.ToArgb());

        static void InTempFolder(Action<string> act)
        {
            string dir = Path.Combine(Path.GetTempPath(), "ipp" + Guid.NewGuid().ToString("N"));
            string old = Environment.CurrentDirectory;
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            // The finally block restores the working directory before deleting the folder, even
            // when the action throws.
            try { act(dir); }
            finally { Environment.CurrentDirectory = old; Directory.Delete(dir, true); }
        }

        [Fact]
        public void BackgroundDistanceFiltersDarkenTheCoinAndLightenTheGround()
        {
            // After the distance filter the ground becomes pure white and the coin centre stays
            // below 50.
            Bitmap r = FilterR(Disc(60), 20, 3);
            Assert.Equal(255, r.GetPixel(5, 5).R);
            Assert.True(r.GetPixel(30, 30).R < 50);

            Bitmap a = AppliedFilterR(Disc(60), 20, 3, Color.Red, 10);
            // The applied variant paints the ground in the given colour and leaves coin pixels as
            // they were.
            Same(Color.Red, a.GetPixel(5, 5));
            Same(Coin, a.GetPixel(30, 30));

            Bitmap f = Filter1(Disc(60), 20);
            Assert.Equal(255, f.GetPixel(5, 5).R);
            Assert.True(f.GetPixel(30, 30).R < 50);
        }

        [Fact]
        public void BlackWhiteConversions()
        {
            var bw = (Bitmap)ToBlackWhite(Disc(60), 0.5);
            Same(Color.White, bw.GetPixel(5, 5));
            Same(Color.Black, bw.GetPixel(30, 30));
            // The extreme conversion turns even the light ground black.
            Same(Color.Black, ((Bitmap)ToExtremeBlackWhite(Disc(60))).GetPixel(5, 5));
            var g = (Bitmap)ToBlackWhiteG(Disc(60), 0.5);
            Same(Color.White, g.GetPixel(5, 5));
            Same(Color.Black, g.GetPixel(30, 30));
        }

        [Fact]
        public void HomogenisationKeepsTheHueOfColoursWithAZeroChannel()
        {
            // Rectangle.Empty draws no coin, so the whole picture is the ground colour
            // (200,100,0).
            var bmp = Draw(10, 10, Rectangle.Empty, ground: Color.FromArgb(200, 100, 0));
            // The 2:1 ratio of red to green is kept and the zero channel stays zero: 200 × 1.265 ≈
            // 253 and 100 × 1.265 ≈ 127.
            Same(Color.FromArgb(253, 127, 0), HomogenousBitmap(bmp, HomogenisationMode.Percieved).GetPixel(3, 3));
            Same(Color.FromArgb(255, 0, 0), Homogenisize(Color.FromArgb(255, 0, 0), HomogenisationMode.Standart));
            Same(Color.FromArgb(150, 150, 150), Homogenisize(Color.FromArgb(90, 90, 90), HomogenisationMode.Percieved));
            // In Percieved mode both grey 90 and black come out as grey 150.
            Same(Color.FromArgb(150, 150, 150), Homogenisize(Color.Black, HomogenisationMode.Percieved));
        }

        [Fact]
        public void ColourReplacement()
        {
            Bitmap one = ReplaceColor(Disc(40), Ground, Color.White);
            Same(Color.White, one.GetPixel(2, 2));
            Same(Coin, one.GetPixel(20, 20));
            // The ranges act as red, green and blue bounds: the coin's 60, 50 and 40 each fall
            // inside 50–70, 40–60 and 30–50, while the ground does not.
            Bitmap range = ReplaceColors(Disc(40), 50, 70, 40, 60, 30, 50, Color.Red);
            Same(Color.Red, range.GetPixel(20, 20));
            Same(Ground, range.GetPixel(2, 2));
        }

        [Fact]
        public void ColourMatrixEffects()
        {
            Bitmap src = Disc(40);
            // Reverse gives 255 minus each channel: 255−60=195, 255−50=205, 255−40=215. Swap
            // exchanges red and blue.
            Same(Color.FromArgb(195, 205, 215), ApplyMatrix(src, ColorMatrixModes.Reverse).GetPixel(20, 20));
            Same(Color.FromArgb(40, 50, 60), ApplyMatrix(src, ColorMatrixModes.Swap).GetPixel(20, 20));
            Color gray = ApplyMatrix(src, ColorMatrixModes.GrayScale).GetPixel(20, 20);
            Assert.True(gray.R == gray.G && gray.G == gray.B);
            Bitmap contrast = ApplyMatrix(src, ColorMatrixModes.Contrast(1.2f));
            // A contrast of 1.2 pushes the dark coin darker and the light ground lighter.
            Assert.True(contrast.GetPixel(20, 20).R < Coin.R && contrast.GetPixel(2, 2).R > Ground.R);
            Assert.True(ApplyMatrix(src, ColorMatrixModes.Sepia).GetPixel(20, 20).R > Coin.R);
        }

        [Fact]
        public void KernelFiltersAndPixelOperations()
        {
            var b32 = new Bitmap32(Disc(40));
            b32.Invert();
            Same(Color.FromArgb(195, 205, 215), b32.Bitmap.GetPixel(20, 20));
            b32.ClearRed();
            b32.ClearBlue();
            // Clearing red and blue of the inverted pixel leaves only its green 205.
            Same(Color.FromArgb(0, 205, 0), b32.Bitmap.GetPixel(20, 20));
            b32.ClearGreen();
            Same(Color.Black, b32.Bitmap.GetPixel(20, 20));
            var avg = new Bitmap32(Disc(40));
            avg.Average();
            // Averaging gives (60+50+40)/3 = 50 on all three channels, and a further Grayscale
            // keeps it.
            Same(Color.FromArgb(50, 50, 50), avg.Bitmap.GetPixel(20, 20));
            avg.Grayscale();
            Same(Color.FromArgb(50, 50, 50), avg.Bitmap.GetPixel(20, 20));

            // a clone has the pixels of its original and changes apart from it
            var original = new Bitmap32(Disc(40));
            Bitmap32 clone = original.Clone();
            Same(Coin, clone.Bitmap.GetPixel(20, 20));
            Same(Ground, clone.Bitmap.GetPixel(2, 2));
            clone.Invert();
            Same(Coin, original.Bitmap.GetPixel(20, 20));
            original.LockBitmap();
            Bitmap32 lockedClone = original.Clone();
            // The clone was taken while the original was locked. After the original's red is
            // cleared, the clone still reads 60, so it holds its own pixels.
            original.ClearRed();
            lockedClone.LockBitmap();
            Assert.Equal(Coin.R, lockedClone.GetRed(20, 20));
            lockedClone.UnlockBitmap();
            original.UnlockBitmap();

            Bitmap emboss = ApplyFilter(Disc(40), Bitmap32.EmbossingFilter);
            // Embossing gives 127 on flat areas, inside the coin and on the ground, and another
            // value at the coin's left rim, x = 10.
            Assert.Equal(127, emboss.GetPixel(20, 20).R);
            Assert.Equal(127, emboss.GetPixel(2, 2).R);
            Assert.NotEqual(127, emboss.GetPixel(10, 20).R);

            // The square covers 10 to 29. Sharpening overshoots at its edge: the pixel just
            // outside becomes lighter than the ground, and the one just inside darker than the
            // coin.
            Bitmap sharp = Sharpen(Draw(40, 40, new Rectangle(10, 10, 20, 20), false), 50);
            Same(Coin, sharp.GetPixel(20, 20));
            Assert.True(sharp.GetPixel(9, 20).R > Ground.R);
            Assert.True(sharp.GetPixel(10, 20).R < Coin.R);
        }

        [Fact]
        public void EdgeDetectionFindsTheRimOfA32BitImage()
        {
            Bitmap e = EdgeDect1(Disc(60), 0.1f, 0.3f);
            // Flat areas come out white. The rim of Disc(60), at x 15 and 44, comes out black.
            Same(Color.White, e.GetPixel(30, 30));
            Same(Color.White, e.GetPixel(5, 5));
            Same(Color.Black, e.GetPixel(15, 30));
            Same(Color.Black, e.GetPixel(44, 30));

            Bitmap b = BooleanEdgeDetectionFilter(Draw(40, 40, new Rectangle(10, 10, 20, 20), false));
            Same(Color.Black, b.GetPixel(20, 20));
            Same(Color.Black, b.GetPixel(3, 3));
            // The square's left edge lies at column 10, so some pixel in column 9 or 10 must be
            // white.
            Assert.Contains(Enumerable.Range(0, 40), y => b.GetPixel(10, y).ToArgb() == Color.White.ToArgb() || b.GetPixel(9, y).ToArgb() == Color.White.ToArgb());
        }

        [Fact]
        public void BackgroundRemovalScansInFromTheBorders()
        {
            Bitmap img = Draw(40, 40, new Rectangle(10, 10, 20, 20), ground: Color.White);
            var set = new Settings { BrightnessDifference = 0.1, BackColor = Color.Lime };
            // Scans in from the borders and paints Lime over ground pixels until the brightness
            // difference exceeds 0.1, so the coin stays.
            var cleared = (Bitmap)SimpleIteration(img, IFunctions.BrightnessDifference, set, false);
            Same(Color.Lime, cleared.GetPixel(2, 2));
            Same(Coin, cleared.GetPixel(20, 20));
            // The diagonal scan reaches the corner (38,2) as well.
            var diagonal = (Bitmap)SimpleDIteration(img, IFunctions.BrightnessDifference, set);
            Same(Color.Lime, diagonal.GetPixel(38, 2));
            Same(Coin, diagonal.GetPixel(20, 20));

            // The Information handed to the test describes the pixel it is asked about.
            var grid = new Bitmap(30, 20);
            for (int x = 0; x < 30; x++)
                for (int y = 0; y < 20; y++)
                    grid.SetPixel(x, y, Color.FromArgb(x * 8, y * 8, 0));
            int wrong = 0;
            // The callback counts pixels whose colour does not match the reported position, and
            // returns true to keep the scan going.
            SimpleIteration(grid, (s, info, cur, prev) =>
            {
                if (cur.R != info.CurrentPosition.X * 8 || cur.G != info.CurrentPosition.Y * 8) wrong++;
                return true;
            }, set, true);
            Assert.Equal(0, wrong);
        }

        [Fact]
        public void TrimsCropToTheCoin()
        {
            // a tall photo, the coin near the right edge and a label below it on the left: the crop is the coin, scaled to MaxHeight
            foreach (var ground in new[] { Ground, Color.White })
            {
                // A 120×240 picture with the disc at 40 to 120 touching the right edge, and a
                // black label at x 0–30, y 120–180 standing apart from it.
                Bitmap img = Draw(120, 240, new Rectangle(40, 40, 80, 80), ground: ground);
                using (var g = Graphics.FromImage(img)) g.FillRectangle(Brushes.Black, 0, 120, 30, 60);
                var set = new Settings { BrightnessDifference = 0.1 };
                // Trim is checked on the default ground and TrimAdvanced on white.
                Image t = ground == Ground ? Trim(img, 4, 100)
                    : TrimAdvanced(img, 4, 100, IFunctions.BrightnessDifference, set, IFunctions.BrightnessDifference, set);
                Assert.Equal(100, t.Height);
                // The 80-pixel coin scaled to a height of 100 stays roughly square, so its width
                // falls in 85–115.
                Assert.InRange(t.Width, 85, 115);
            }
            Image cr = CRImage(Disc(50));
            Assert.Equal(new Size(40, 40), cr.Size);
            Bitmap whole = Disc(50);
            // The rectangle reaches past the 50-pixel edge, since 40+20 = 60, and the same bitmap
            // object comes back.
            Assert.Same(whole, Crop(whole, new Rectangle(40, 40, 20, 20)));
        }

        [Fact]
        public void ResizeWorksOnBitmapsWithoutResolution()
        {
            Bitmap src = Disc(40);
            // A factor of 0.5 halves both sides: 40 becomes 20.
            Assert.Equal(new Size(20, 20), Resize(src, 0.5).Size);
            Assert.Equal(new Size(20, 20), ResizeI(src, 0.5).Size);
            // Explicit width and height do not keep the aspect ratio, and (5,15) is still the
            // middle of the coin.
            var r = (Bitmap)Resize(src, 10, 30);
            Assert.Equal(new Size(10, 30), r.Size);
            Same(Coin, r.GetPixel(5, 15));
            Same(Ground, r.GetPixel(0, 0));
        }

        [Fact]
        public void ComposeImages()
        {
            Bitmap a = Disc(20), b = Disc(40);
            var side = (Bitmap)CombineImages(new Image[] { a, b });
            // Side by side: the width is 20+40 = 60 and the height is the larger 40. (40,20) is
            // the centre of the second disc, which starts at x = 20.
            Assert.Equal(new Size(60, 40), side.Size);
            Same(Coin, side.GetPixel(40, 20));
            InTempFolder(dir =>
            {
                a.Save(Path.Combine(dir, "a.png"));
                b.Save(Path.Combine(dir, "b.png"));
                Assert.Equal(new Size(60, 40), CombineImages(new[] { Path.Combine(dir, "a.png"), Path.Combine(dir, "b.png") }).Size);
            });
            List<Image> same = SameHeight(new Image[] { Disc(40), Disc(20) });
            Assert.Equal(2, same.Count);
            Assert.Equal(40, same[0].Height);

            // The 10×10 red picture placed at (5,5) covers 5 to 14, so (8,8) is red and (20,20) is
            // ground.
            Bitmap inserted = InsertImage(Draw(50, 50, Rectangle.Empty), Draw(10, 10, Rectangle.Empty, ground: Color.Red), 5, 5);
            Same(Color.Red, inserted.GetPixel(8, 8));
            Same(Ground, inserted.GetPixel(20, 20));
            Bitmap canvas = Draw(30, 30, Rectangle.Empty);
            using (var g = Graphics.FromImage(canvas))
                DrawBitmapN(Draw(10, 10, new Rectangle(0, 0, 5, 10), false), new Point(10, 10), g);
            Same(Coin, canvas.GetPixel(12, 12));
            Bitmap flip = RotateFlip(Draw(20, 10, new Rectangle(0, 0, 5, 10), false), RotateFlipType.Rotate180FlipNone);
            // The bar at x 0–4 of a 20-wide picture moves to x 15–19 after a 180° turn.
            Same(Coin, flip.GetPixel(18, 5));
        }

        [Fact]
        public void ImageMetrics()
        {
            // A 30×30 square on 60×60 darkens a quarter of the area. The picture has exactly two
            // colours.
            Bitmap img = Draw(60, 60, new Rectangle(15, 15, 30, 30), false);
            Assert.InRange(GetMBIndex(img), 0.15, 0.25);
            Assert.InRange(GetABIndex(img), 0.85, 0.95);
            Assert.InRange(GetABMinIndex(img), 0.85, 0.95);
            Assert.InRange(GetABMaxIndex(img), 0.85, 0.95);
            Assert.InRange(GetBrightnessIndex(img), 0.65, 0.75);
            Assert.Equal(2, GetColorVariaty(img));
            // For an odd count the middle value is taken: {1,3,5} gives 3. For an even count the
            // two middle values are averaged: {1,1,3,4} gives (1+3)/2 = 2.
            Assert.Equal(3, getMedian(new List<int> { 5, 1, 3 }));
            Assert.Equal(2, getMedian(new List<int> { 4, 1, 3, 1 }));
        }

        [Fact]
        public void AreasAreRowFirst()
        {
            // The dark 2×2 block sits at x 0–1, y 8–9, so the lower-left area is darker and has
            // the lower index.
            var info = new Information(Draw(10, 10, new Rectangle(0, 8, 2, 2), false));
            Assert.Equal(AdvancedPictureAreas.Lower_Left, info.GetAdvancedArea(0, 9));
            Assert.Equal(AdvancedPictureAreas.Upper_Right, info.GetAdvancedArea(9, 0));
            Assert.True(info.Indexes.Advanced.GetByArea(AdvancedPictureAreas.Lower_Left) < info.Indexes.Advanced.GetByArea(AdvancedPictureAreas.Upper_Right));
        }

        [Fact]
        public void ContourPointsLieJustOutsideTheShape()
        {
            // The square covers 5 to 14 on white. Contour points lie one pixel outside it on each
            // side, e.g. y 4 above and x 15 to the right.
            Bitmap img = Draw(20, 20, new Rectangle(5, 5, 10, 10), false, Color.White);
            List<EPoint> points = ITGetPoints(img, IFunctions.BrightnessDifference, new Settings { BrightnessDifference = 0.1 });
            var xy = points.Select(p => new Point(p.X, p.Y)).ToList();
            Assert.Contains(new Point(14, 4), xy);
            Assert.Contains(new Point(14, 15), xy);
            Assert.Contains(new Point(4, 14), xy);
            Assert.Contains(new Point(15, 14), xy);
            Assert.DoesNotContain(xy, p => p.X >= 5 && p.X <= 14 && p.Y >= 5 && p.Y <= 14);
            List<EPoint> medians = SelectNewPoints(points, 20, 20);
            // Reducing the points over a 20×20 picture keeps one at the middle of the left side,
            // (4,9).
            Assert.Contains(medians, p => p.X == 4 && p.Y == 9);

            List<BDPoint> bd = FindBDPoints(Disc(100), 5);
            // Exactly the five requested points come back, each with a relevance above 0.15.
            Assert.Equal(5, bd.Count);
            Assert.All(bd, p => Assert.True(p.Relevance > 0.15));
            Bitmap marked = (Bitmap)DrawBDPointsOnImage(Disc(100), bd);
            Assert.NotEqual(Disc(100).GetPixel(bd[0].X + 30, bd[0].Y + 30).ToArgb(), marked.GetPixel(bd[0].X + 30, bd[0].Y + 30).ToArgb());
            Bitmap drawn = (Bitmap)DrawPointsOnImage(Disc(40), new List<Point> { new Point(3, 4) }, Color.Red);
            Same(Color.Red, drawn.GetPixel(3, 4));
        }

        [Fact]
        public void PointPicksGiveWhatThereIsWhenFewerAreAskedFor()
        {
            // a plain square has fewer strong edges in its middle than asked for: all of them come back
            List<BDPoint> edges = FindBDPoints(Draw(100, 100, new Rectangle(40, 40, 20, 20), false), 500);
            // A plain square has fewer strong points than the 500 asked for, so the returned count
            // stays between 1 and 499.
            Assert.InRange(edges.Count, 1, 499);
            Assert.All(edges, p => Assert.True(p.Relevance > 0.15));
            // Asking for 20 points of a 4×4 picture returns all 16 of its pixels, and the BWB
            // variant marks all 16 white.
            Assert.Equal(16, Recognition.BrightestPoints(Disc(4), 20).Count);
            Assert.Equal(Enumerable.Repeat(255, 16), Enumerable.Range(0, 16).Select(i => (int)Recognition.BrightestPointsBWB(Disc(4), 20).GetPixel(i % 4, i / 4).R));
        }

        [Fact]
        public void ComparisonAndCleanup()
        {
            Bitmap b2 = Disc(40), b3 = Disc(40);
            b2.SetPixel(7, 8, Color.Blue);
            Bitmap diff = DrawDifferences(b3, b2);
            // Differing pixels are marked red, and equal ones keep the picture's colour.
            Same(Color.Red, diff.GetPixel(7, 8));
            Same(Ground, diff.GetPixel(8, 8));

            Bitmap white = Draw(20, 20, Rectangle.Empty, ground: Color.White);
            white.SetPixel(10, 5, Color.Black);
            // The black pixel at (10,5) makes column 10 non-white over y 0–19, but white over y
            // 6–19. GetWhiteRangeH checks row 5 the same way.
            Assert.True(GetWhiteRange(white, 3, 0, 19));
            Assert.False(GetWhiteRange(white, 10, 0, 19));
            Assert.True(GetWhiteRange(white, 10, 6, 19));
            Assert.True(GetWhiteRangeH(white, 3, 0, 19));
            Assert.False(GetWhiteRangeH(white, 5, 0, 19));

            // a speck on the ground goes, the coin stays
            Bitmap photo = Draw(200, 200, new Rectangle(60, 60, 80, 80), ground: Color.White);
            using (var g = Graphics.FromImage(photo)) g.FillRectangle(Brushes.Black, 25, 25, 3, 3);
            // The 3×3 speck at 25–27 is removed while the larger coin is kept.
            var clean = (Bitmap)DeleteIrregularities(photo, new Bitmap(photo), 0.5);
            Same(Color.White, clean.GetPixel(26, 26));
            Same(Coin, clean.GetPixel(100, 100));

            // specks on the first and last column and row go as well
            Bitmap framed = Draw(200, 200, new Rectangle(60, 60, 80, 80), ground: Color.White);
            using (var g = Graphics.FromImage(framed))
                foreach (var speck in new[] { new Point(5, 25), new Point(5, 105), new Point(192, 105), new Point(105, 5), new Point(105, 192), new Point(3, 3) })
                    g.FillRectangle(Brushes.Black, speck.X, speck.Y, 3, 3);
            // Specks within a few pixels of every border and of the corner go too, here at ratio
            // 0.9.
            var cleaned = (Bitmap)DeleteIrregularities(framed, new Bitmap(framed), 0.9);
            Same(Color.White, cleaned.GetPixel(6, 26));
            Same(Color.White, cleaned.GetPixel(6, 106));
            Same(Color.White, cleaned.GetPixel(193, 106));
            Same(Color.White, cleaned.GetPixel(106, 6));
            Same(Color.White, cleaned.GetPixel(106, 193));
            Same(Color.White, cleaned.GetPixel(4, 4));
            Same(Coin, cleaned.GetPixel(100, 100));
        }

        [Fact]
        public void RecognitionHashesAreRotationSymmetric()
        {
            Bitmap f1 = Recognition.Create3DHashF1(Disc(100), true);
            Assert.Equal(new Size(100, 100), f1.Size);
            // The F1 hash of a disc keeps its 100×100 size and has a dark centre.
            Assert.True(Recognition.BrightestPoints(f1, 1).Count == 1 && f1.GetPixel(50, 50).R < 10);
            InTempFolder(dir =>
            {
                Bitmap coin = Draw(100, 100, new Rectangle(20, 30, 60, 40));
                Bitmap h = Recognition.Create3DHashF2(coin);
                // The 60×40 ellipse turned by 90° gives a hash more than 95% alike, while a disc
                // gives one less alike.
                Bitmap turned = Recognition.Create3DHashF2(RotateFlip(Draw(100, 100, new Rectangle(20, 30, 60, 40)), RotateFlipType.Rotate90FlipNone));
                Assert.Equal(1.0, Recognition.Compare3DHashes(h, h));
                Assert.True(Recognition.Compare3DHashes(h, turned) > 0.95);
                Assert.True(Recognition.Compare3DHashes(h, Recognition.Create3DHashF2(Disc(100))) < 0.95);
            });
            Bitmap bwb = Recognition.BrightestPointsBWB(Disc(40), 10);
            // Asking for 10 points gives exactly 10 white pixels among the 1,600.
            Assert.Equal(10, Enumerable.Range(0, 1600).Count(i => bwb.GetPixel(i % 40, i / 40).R == 255));
        }

        [Fact]
        public void AdvancedIterationTracesAndIsolatesTheCoin()
        {
            var ai = new AdvancedIteration(Disc(400), AdvancedIteration.ISize.Small400);
            Assert.True(ai.Start());
            Rectangle r = ai.Resize();
            // The disc spans 100 to 300, so the traced box starts near 100 and ends near 300.
            Assert.InRange(r.X, 96, 100);
            Assert.InRange(r.Right, 299, 303);
            Bitmap iso = ai.Isolate(Color.Red);
            Same(Color.Red, iso.GetPixel(5, 5));
            // Isolating paints everything outside the traced shape, including (200,399) below the
            // disc. With Transparent, those pixels get alpha 0.
            Same(Color.Red, iso.GetPixel(200, 399));
            Assert.Equal(0, ai.Isolate(Color.Transparent).GetPixel(399, 150).A);
            Same(Coin, iso.GetPixel(200, 200));
            InTempFolder(dir =>
            {
                ai.WriteShapeBitmap(Path.Combine(dir, "shape.png"));
                Assert.True(File.Exists(Path.Combine(dir, "shape.png")));
                int n = ai.PointList.Count;
                ai.ThickenShape();
                // Thickening the shape adds points to its list.
                Assert.True(ai.PointList.Count > n);
            });

            foreach (var f in new[] { AdvancedIteration.Functions.BrightnessDifference, AdvancedIteration.Functions.RGBMaxDifference,
                AdvancedIteration.Functions.Euclidean, AdvancedIteration.Functions.DeltaE, AdvancedIteration.Functions.IBrightness, AdvancedIteration.Functions.IIBrightness })
            {
                var m = new AdvancedIteration(Disc(400), AdvancedIteration.ISize.Small400, f);
                Assert.True(m.Start(), f.ToString());
                // Every distance function traces the same disc, about 200 wide.
                Assert.InRange(m.Resize().Width, 195, 207);
            }
        }

        [Fact]
        public void RestartTracesAnewAndBorderPixelsCompareWithWhite()
        {
            // Two squares: the left one is 100 high at y 150–250, and the right one is 200 high at
            // y 100–300, starting at x 240.
            Bitmap two = Draw(400, 400, new Rectangle(40, 150, 100, 100), false);
            using (var g = Graphics.FromImage(two)) g.FillRectangle(new SolidBrush(Coin), 240, 100, 100, 200);
            var ai = new AdvancedIteration(two, AdvancedIteration.ISize.Small400, AdvancedIteration.Functions.BrightnessDifference);
            ai.ApplySharpen = false;
            Assert.True(ai.Start());
            // The first trace finds the 100-high square.
            Assert.InRange(ai.Resize().Height, 99, 103);
            // A start point just left of the right square makes Restart trace it, about 200 high.
            ai.InitialPoint = new Point(239, 200);
            Assert.True(ai.Restart());
            Assert.InRange(ai.Resize().Height, 199, 203);

            // a start in the empty ground is critical; the next start that finds the coin isolates it
            var again = new AdvancedIteration(Disc(400), AdvancedIteration.ISize.Small400) { AllowCriticalIso = false };
            // A start in the empty ground is critical and is not isolated while AllowCriticalIso
            // is false.
            again.InitialPoint = new Point(20, 20);
            again.Restart();
            Assert.True(again.Start());
            Same(Color.Red, again.Isolate(Color.Red).GetPixel(5, 5));
            again.InitialPoint = new Point(20, 20);
            again.Restart();
            // (99,200) lies just left of the disc, so this restart finds it and the ground is
            // isolated again.
            again.InitialPoint = new Point(99, 200);
            Assert.True(again.Restart());
            Same(Color.Red, again.Isolate(Color.Red).GetPixel(5, 5));

            // The disc begins at x = 1, so its tracing reaches the border, where pixels are
            // compared with white; the width still comes out about 200.
            var edge = new AdvancedIteration(Draw(400, 400, new Rectangle(1, 100, 200, 200)), AdvancedIteration.ISize.Small400, AdvancedIteration.Functions.BrightnessDifference);
            Assert.True(edge.Start());
            Assert.InRange(edge.Resize().Width, 195, 203);
        }

        [Fact]
        public void ColourDistanceDeltaE()
        {
            // White against black gives about 100. Equal colours give 0, and the Color overload
            // matches the six-channel overload for the same values.
            Assert.InRange(ColorFormulas.DoFullCompare(Color.White, Color.Black), 99.9, 100.1);
            Assert.Equal(0, ColorFormulas.DoFullCompare(Coin, Coin));
            Assert.Equal(ColorFormulas.DoFullCompare(Coin, Ground), ColorFormulas.DoFullCompare(60, 50, 40, 235, 235, 225));
        }
    }
}
