/*
 * Tests the archive's data layer on a small archive that TestArchive writes with DataSetting into
 * a temporary folder and then opens with NArchiveCoding.Environment. Each test builds its own
 * TestArchive in a using block, so the folder is deleted even when an assertion fails. Reads go
 * through Environment: searches per kind of entry, sorting, price analysis, picture search,
 * default pictures and reference tables. Several tests repeat the same calls on
 * NArchiveWeb.Environment to check that both readers answer alike on the same files. Picture draws
 * small PNGs whose shapes make picture search results predictable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace NArchiveCoding.Tests
{
    // A small archive written with DataSetting into a temporary folder: section "Rom", categories
    // "Aurei" (RIC1.2, RIC1.10, RIC1.2a) and "Denare" (RIC2.5), and entries of all seven kinds.
    public sealed class TestArchive : IDisposable
    {
        /// <summary>
        /// The trailing slash lets the code append sub-paths by concatenation.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "narchive-" + Guid.NewGuid().ToString("N")) + "/";
        public readonly DataSetting Ds;
        /// <summary>
        /// Created after all writes in the constructor, so it opens the finished archive.
        /// </summary>
        public readonly Environment Env;

        public TestArchive()
        {
            Directory.CreateDirectory(Root);
            Ds = new DataSetting(Root);
            Ds.AddSection("Rom");
            Ds.AddCategorie("Rom", "Aurei");
            Ds.AddCategorie("Rom", "Denare");
            // Three types in "Aurei", each with the comment "Aureus " plus its name; RIC1.2a is
            // later found as a variant of RIC1.2.
            foreach (string type in new[] { "RIC1.2", "RIC1.10", "RIC1.2a" }) Ds.AddType("Rom", type, "Aurei", "Aureus " + type, "");
            Ds.AddType("Rom", "RIC2.5", "Denare", "Denar", "");
            // none holds one empty picture path, so entries are registered without a picture.
            string[] ric12 = { "RIC1.2" }, none = { "" };
            Ds.Trade_Register("Rom", ric12, none, "Künker", "A 300", "123", 2001, 1, 1, 500, 400, 650, "EUR", false, "", "Aureus, vz", "");
            Ds.Trade_Register("Rom", ric12, none, "Gorny", "A 12", "7", 2000, 12, 31, 1250, 1000, 0, "EUR", false, "", "", "");
            Ds.Trade_Register("Rom", ric12, none, "CNG", "E 40", "9", 2019, 6, 1, 0, 0, 100, "USD", false, "http://cng.example/9", "", "");
            // This entry belongs to two types and carries true in the flag before the link; the
            // search tests count it only when AddLots is set.
            Ds.Trade_Register("Rom", new[] { "RIC1.2", "RIC2.5" }, none, "NAC", "B 5", "88", 2010, 5, 5, 0, 400, 0, "CHF", true, "", "", "");
            // Old trade is stored apart from trade and is searched by its own methods.
            Ds.OldTrade_Register("Rom", new[] { "RIC1.10" }, none, "Hess", "A 1", "1", 1935, 3, 1, 100, 0, 120, "DM", false, "", "", "");
            Ds.Literature_Register("Rom", ric12, none, "Mattingly", "Augustus", "Coins of the Roman Empire", "London", "", "", "12", "", 1923, "", "", "");
            Ds.Finds_Register("Rom", new[] { "RIC2.5" }, none, "Schatzfund", "Trier", "", 1993, "", new BasicLiteratureInfo() { Autor = "Gilles" }, "", "", "");
            Ds.Museums_Register("Rom", new[] { "RIC1.10" }, none, "Münzkabinett", "Berlin", new[] { new GeneralPublication() { Title = "Katalog", Link = "" } }, "", "", "");
            Ds.Forums_Register("Rom", ric12, none, "Numisforum", "aurelian", 2001, 1, 1, "Echt?", "Bitte um Meinung", new[] { new ForumAnswer() { Text = "echt", Member = "nero" } }, "");
            Ds.Forums_Register("Rom", ric12, none, "Numisforum", "galba", 2000, 12, 31, "Frage", "", new ForumAnswer[0], "");
            Ds.Others_Register("Rom", new[] { "RIC2.5" }, none, "Fälschung", "Guss", "");
            Env = new Environment(Root);
        }

        // Draws a 40x40 picture at path: white, with the given rectangles in the given colour.
        public static string Picture(string path, Color color, params Rectangle[] rects)
        {
            // All pictures are 40x40 so the picture tests compare shapes of equal size.
            using (Bitmap bmp = new Bitmap(40, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                foreach (Rectangle r in rects) g.FillRectangle(new SolidBrush(color), r);
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        public void Dispose()
        {
            // Recursive delete removes everything the tests wrote below the root.
            Directory.Delete(Root, true);
        }
    }

    public class DataLayerTests
    {
        /// <summary>
        /// No means no restriction for a filter; All holds "Alle", which searches every category.
        /// </summary>
        static readonly string[] No = new string[0], All = { "Alle" };
        /// <summary>
        /// Plain leaves flagged entries out; Lots includes them.
        /// </summary>
        static readonly SearchSettings Plain = new SearchSettings(), Lots = new SearchSettings() { AddLots = true };

        [Fact]
        public void OpensTheArchiveAtTheGivenRootAndKeepsTheCurrentSection()
        {
            using (var a = new TestArchive())
            {
                Assert.Equal(new[] { "Rom" }, a.Env.GetSections());
                // Reading does not create the settings folder.
                Assert.False(Directory.Exists(a.Root + "settings"));
                // With nothing set, the only section is the current one.
                Assert.Equal("Rom", a.Env.GetCurrentSection());
                // "Gallien" does not exist; the file still holds "Rom", so an unknown section is
                // not taken.
                a.Env.SetCurrentSection("Gallien");
                Assert.Equal("Rom", File.ReadAllText(a.Root + "settings/current_section"));
            }
        }

        [Fact]
        public void StructureAndVariants()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                // Passing false lists "Alle" among the categories.
                Assert.Equal(new[] { "Alle", "Aurei", "Denare" }, e.GetCategoriesOfSection("Rom", false).OrderBy(c => c));
                Assert.Equal(new List<string> { "Aurei", "Denare" }, e.GetCategoriesInOrder("Rom"));
                // "all" gives every type of the section in the order added.
                Assert.Equal(new[] { "RIC1.2", "RIC1.10", "RIC1.2a", "RIC2.5" }, e.GetCCTypesByFile("Rom", "all"));
                // Type lookups ignore case; GetRightCaseTyp returns the stored spelling.
                Assert.Equal("Denare", e.GetCategorieOfCoin("Rom", "ric2.5"));
                Assert.Equal("RIC1.10", e.GetRightCaseTyp("Rom", "ric1.10"));
                Assert.Equal("Aureus RIC1.10", e.GetComment("Rom", "RIC1.10"));
                Assert.True(e.AreCCFiles("Rom", new[] { "RIC1.2", "RIC2.5" }) && e.CatfileExists("Rom", "Aurei"));
                Assert.False(e.IsCCFile("Rom", "RIC9"));
                // Next and previous run through all categories; before the first type comes the
                // last, so the list wraps.
                Assert.Equal("RIC2.5", e.Types_GetNextInList("Rom", "RIC1.2a"));
                Assert.Equal("RIC2.5", e.Types_GetPreviousInList("Rom", "RIC1.2"));
                // Variants are the type and the names that add a letter to it.
                Assert.Equal(new[] { "RIC1.2", "RIC1.2a" }, e.GetVariants("Rom", "RIC1.2"));
                // For an unknown name the main types it would belong to are given; for an existing
                // type IsAreadyType is set.
                Assert.Equal(new[] { "RIC1.2" }, e.IsVariant("Rom", "RIC1.2b").MainTypes);
                Assert.True(e.IsVariant("Rom", "RIC1.10").IsAreadyType);
                // Parents are the shorter prefixes at each dot: RIC1.2a gives RIC1 and RIC1.2.
                Assert.Equal(new[] { "RIC1", "RIC1.2" }, e.GetParentTypes("Rom", "RIC1.2a"));
                string[] sorted = { "RIC1.2", "RIC1.2a", "RIC1.9", "RIC1.10", "RIC2.5" };
                // Numbers compare numerically, so 1.9 sorts before 1.10, and a letter variant
                // follows its main number.
                Assert.Equal(sorted, sorted.Reverse().OrderBy(Environment.GetTypeNumber));
            }
        }

        [Fact]
        public void SearchesTradeOldTradeAndBothTogether()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                // Plain finds the three unflagged entries of "Aurei"; with Lots the flagged one
                // makes four.
                Assert.Equal(3, e.Trade_Search("Rom", "Aurei", Plain).TradeEntrys.Count);
                Assert.Equal(4, e.Trade_Search("Rom", "RIC1.2", Lots).TradeEntrys.Count);
                // Every term must match, type and year alike, ignoring case.
                Assert.Equal("Künker", e.Trade_Search("Rom", All, new[] { "ric1.2", "2001" }, Plain).TradeEntrys.Single().Seller);
                // The long overload takes filter arrays and numbers; zeros and empty arrays leave
                // them unrestricted.
                Assert.Equal("NAC", e.Trade_Search("Rom", new[] { "Denare" }, new[] { "nac" }, No, No, 0, 0, 0, 0, 0, 0, "", No, No, Lots).TradeEntrys.Single().Seller);
                // The single search leaves the flagged entry out.
                Assert.Equal(3, e.Trade_SingleSearch("Rom", "RIC1.2").TradeEntrys.Count);
                Assert.Equal(120, e.OldTrade_Search("Rom", "Alle", Plain).TradeEntrys.Single().Result);
                Assert.Equal("Hess", e.OldTrade_Search("Rom", new[] { "Aurei" }, new[] { "RIC1.10" }, Plain).TradeEntrys.Single().Seller);
                Assert.Equal("DM", e.OldTrade_Search("Rom", All, No, No, No, 0, 3, 1935, 0, 0, 0, "", No, No, Plain).TradeEntrys.Single().Currency);
                Assert.Equal(1935, e.OldTrade_SingleSearch("Rom", "RIC1.10").TradeEntrys.Single().Year);
                // General trade joins trade and old trade: four trade entries with Lots plus one
                // old one gives five.
                Assert.Equal(5, e.GeneralTrade_Search("Rom", All, No, Lots).TradeEntrys.Count);
                // Searching type RIC2.5 with term RIC1.2 finds the flagged entry registered for
                // both.
                Assert.Equal("NAC", e.GeneralTrade_Search("Rom", new[] { "RIC2.5" }, new[] { "RIC1.2" }, Lots).TradeEntrys.Single().Seller);
                Assert.Equal("NAC", e.GeneralTrade_Search("Rom", new[] { "Denare" }, new[] { "NAC" }, No, No, 0, 0, 0, 0, 0, 0, "CHF", No, No, Lots).TradeEntrys.Single().Seller);
                // The only trade entry for "Denare" is flagged, so without Lots nothing is found.
                Assert.Empty(e.GeneralTrade_Search("Rom", new[] { "Denare" }, No, Plain).TradeEntrys);
            }
        }

        [Fact]
        public void SearchesLiteratureFindsMuseumsForumsOthersAndAllAtOnce()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                // Each kind is searched by category, by terms, by the long filter overload and for
                // a single type.
                Assert.Single(e.Literature_Search("Rom", "Aurei", Plain).LiteratureEntrys);
                Assert.Single(e.Literature_Search("Rom", All, new[] { "RIC1.2", "mattingly" }, Plain).LiteratureEntrys);
                Assert.Single(e.Literature_Search("Rom", All, new[] { "Matt" }, No, No, new[] { "London" }, No, No, No, No, 1923, No, No, Plain).LiteratureEntrys);
                Assert.Equal("Augustus", e.Literature_SingleSearch("Rom", "RIC1.2").LiteratureEntrys.Single().Essay);
                Assert.Single(e.Finds_Search("Rom", "Denare", Plain).FindsEntry);
                Assert.Single(e.Finds_Search("Rom", All, new[] { "RIC2.5", "trier" }, Plain).FindsEntry);
                Assert.Single(e.Finds_Search("Rom", All, No, new[] { "Trier" }, No, 1993, new[] { "Gilles" }, No, No, No, Plain).FindsEntry);
                Assert.Equal("Gilles", e.Finds_SingleSearch("Rom", "RIC2.5").FindsEntry.Single().EditingLiterature.Autor);
                Assert.Single(e.Museums_Search("Rom", "RIC1.10", Plain).MuseumsEntry);
                Assert.Single(e.Museums_Search("Rom", All, new[] { "RIC1.10", "berlin" }, Plain).MuseumsEntry);
                Assert.Single(e.Museums_Search("Rom", All, new[] { "kabinett" }, No, new[] { "Katalog" }, No, No, Plain).MuseumsEntry);
                Assert.Equal("Katalog", e.Museums_SingleSearch("Rom", "RIC1.10").MuseumsEntry.Single().Publications.Single().Title);
                Assert.Equal(2, e.Forums_Search("Rom", "Aurei", Plain).ForumsEntry.Count);
                Assert.Single(e.Forums_Search("Rom", All, new[] { "RIC1.2", "nero" }, Plain).ForumsEntry);
                // Filtering by member and by month of a year leaves one of the two posts.
                Assert.Single(e.Forums_Search("Rom", All, No, new[] { "galba" }, 2000, 12, 0, No, No, No, No, Plain).ForumsEntry);
                Assert.Equal("echt", e.Forums_SingleSearch("Rom", "RIC1.2").ForumsEntry[0].Answers.Single().Text);
                Assert.Single(e.Others_Search("Rom", "Denare", Plain).OthersEntry);
                Assert.Single(e.Others_Search("Rom", All, new[] { "RIC2.5", "guss" }, Plain).OthersEntry);
                Assert.Single(e.Others_Search("Rom", All, new[] { "Fälschung" }, No, No, Plain).OthersEntry);
                Assert.Equal("Guss", e.Others_SingleSearch("Rom", "RIC2.5").OthersEntry.Single().Description);
                // For RIC2.5 with Lots: the flagged trade entry, the find and the other entry,
                // none of the remaining kinds.
                AllSearchResults r = e.All_SearchCatforCat("Rom", All, new[] { "RIC2.5" }, Lots);
                Assert.True(r.Successful);
                Assert.Equal(new[] { 1, 0, 1, 0, 0, 1 }, new[] { r.TradeEntrys.Count, r.LiteratureEntrys.Count, r.FindsEntry.Count, r.MuseumEntry.Count, r.ForumsEntry.Count, r.OthersEntry.Count });
                // Four trade hits in "Aurei": the three unflagged trade entries plus the old trade
                // entry.
                Assert.Equal(4, e.All_SearchCatforCat("Rom", "Aurei", Plain).TradeEntrys.Count);
            }
        }

        [Fact]
        public void SearchesATypeThatHasATradeFileButNoOldTradeFile()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                var web = new NArchiveWeb.Environment(a.Root);
                // The left half is black; registering it gives RIC1.2 a picture for the picture
                // searches below.
                string half = TestArchive.Picture(a.Root + "half.png", Color.Black, new Rectangle(0, 0, 20, 40));
                a.Ds.Others_Register("Rom", new[] { "RIC1.2" }, new[] { a.Ds.GetDefaultPicture("Rom", "RIC1.2", half) }, "Foto", "", "");
                // Old trade files are named by section and type; removing one leaves a type with a
                // trade file only.
                File.Delete(a.Root + "Rom/oldtrade/RomRIC1.2");
                // all kinds at once, as the general search asks
                AllSearchResults r = e.All_SearchCatforCat("Rom", new[] { "RIC1.2" }, new[] { "Künker" }, Plain);
                Assert.True(r.Successful);
                Assert.Equal("A 300", r.TradeEntrys.Single().Auction);
                Assert.True(web.All_SearchCatforCat("Rom", new[] { "RIC1.2" }, new[] { "Künker" }, new NArchiveWeb.Environment.SearchSettings()).Successful);
                // the picture search keeps the hits of the other kinds
                Assert.Equal("Rom RIC1.2.png", e.img_search_PictureSearchE("Rom", "RIC1.2", half, true).AllSearchResult.OthersEntry.Single().PicturePath[0]);
                Assert.Equal("Rom RIC1.2.png", web.img_search_PictureSearchE("Rom", "RIC1.2", half, true).AllSearchResult.OthersEntry.Single().PicturePath[0]);
            }
        }

        [Fact]
        public void SortsEntries()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                List<TradeEntry> trade = e.Trade_SingleSearch("Rom", "RIC1.2").TradeEntrys;
                // Date order goes oldest first; the price order here comes out the same.
                Assert.Equal(new[] { "Gorny", "Künker", "CNG" }, e.GeneralTrade_Sort(trade, Environment.GeneralTrade_SortMode.Date).Select(t => t.Seller));
                Assert.Equal(new[] { "Gorny", "Künker", "CNG" }, e.GeneralTrade_Sort(trade, Environment.GeneralTrade_SortMode.PriceDecresing).Select(t => t.Seller));
                // Seller order is alphabetical.
                Assert.Equal("CNG", e.GeneralTrade_Sort(trade, Environment.GeneralTrade_SortMode.Seller)[0].Seller);
                List<ForumsEntry> forums = e.Forums_SingleSearch("Rom", "RIC1.2").ForumsEntry;
                // Ascending date puts the older post first; descending the newer.
                Assert.Equal("galba", e.Forums_Sort(forums, Environment.Forums_SortMode.Date)[0].Member);
                Assert.Equal("aurelian", e.Forums_Sort(forums, Environment.Forums_SortMode.DateDescending)[0].Member);
                // Sorting by number of answers puts the post without answers first.
                Assert.Equal("galba", e.Forums_Sort(forums, Environment.Forums_SortMode.AmountOfAnswers)[0].Member);
                List<LiteratureEntry> literature = e.Literature_SingleSearch("Rom", "RIC1.2").LiteratureEntrys;
                literature.Add(new LiteratureEntry() { Essay = "Aes" });
                // Sorting by essay title is alphabetical.
                Assert.Equal(new[] { "Aes", "Augustus" }, e.Literature_Sort(literature, Environment.Literature_SortMode.EssayTitle).Select(l => l.Essay));
                List<OthersEntry> others = e.Others_Search("Rom", "Alle", Plain).OthersEntry;
                others.Add(new OthersEntry() { Kind = "Abguss" });
                // Kind sorts ascending and descending.
                Assert.Equal("Abguss", e.Others_Sort(others, Environment.Others_SortMode.Kind)[0].Kind);
                Assert.Equal("Fälschung", e.Others_Sort(others, Environment.Others_SortMode.KindDescending)[0].Kind);
            }
        }

        [Fact]
        public void AnalysesTradePrices()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                TradeAnalyseResults r = e.AnalyseTrade(e.Trade_Search("Rom", "RIC1.2", Lots).TradeEntrys);
                Assert.Equal(new[] { 650.0, 650, 650 }, new[] { r.MaximumOfSold, r.AverageOfSold, r.MedianOfSold });
                // Probable prices add the start price of the unsold entry to the sold result, so
                // 1000 and 650 give an average of 825.
                Assert.Equal(new[] { 1000.0, 825, 650 }, new[] { r.MaximumOfProbablyAndSold, r.AverageOfProbablyAndSold, r.MinimumOfProbablyAndSold });
                Assert.Equal(360, r.NotSoldPrices.Single().PriceValue, 6);
                Assert.Equal(90, r.AverageOfRunning, 6);
                Assert.Equal(1, r.YearOccurrence[2019]);
                Assert.Equal(650, r.YearAverageOfSold[2001]);
                // All four entries appear in Prices, the flagged one included.
                Assert.Equal(4, r.Prices.Count);
                // The date becomes the year plus the day of the year over 366; the first day adds
                // 1/366.
                Assert.Equal(2001 + 1 / 366.0, e.DateToValue(1, 1, 2001), 9);
                // Month and day are zero-padded into year-month-day.
                Assert.Equal("2001-01-05", e.ToStringDate(5, 1, 2001));
            }
        }

        [Fact]
        public void FindsEntriesBySimilarPictures()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                Rectangle left = new Rectangle(0, 0, 20, 40);
                string half = TestArchive.Picture(a.Root + "half.png", Color.Black, left);
                // The same half as before plus a small square, so it is similar but not equal.
                string dotted = TestArchive.Picture(a.Root + "dotted.png", Color.Black, left, new Rectangle(28, 8, 4, 4));
                // Top half black: as much black as the half picture, differently placed.
                string top = TestArchive.Picture(a.Root + "top.png", Color.Black, new Rectangle(0, 0, 40, 20));
                // A text file with a picture name; it is registered for RIC1.2a below, and the
                // searches still succeed with it present.
                File.WriteAllText(a.Root + "Rom/Pictures/broken.png", "no picture");
                a.Ds.Others_Register("Rom", new[] { "RIC1.2" }, new[] { a.Ds.GetDefaultPicture("Rom", "RIC1.2", half) }, "Foto", "", "");
                a.Ds.Others_Register("Rom", new[] { "RIC1.10" }, new[] { a.Ds.GetDefaultPicture("Rom", "RIC1.10", top) }, "Foto", "", "");
                a.Ds.Others_Register("Rom", new[] { "RIC1.2a" }, new[] { "broken.png" }, "Foto", "", "");
                // An exact search finds the identical picture.
                var exact = e.img_search_PictureSearchE("Rom", "Aurei", half, true).AllSearchResult;
                Assert.Equal("Rom RIC1.2.png", exact.OthersEntry.Single().PicturePath[0]);
                // The similar search finds only the half picture, not the top one.
                var similar = e.img_search_PictureSearchE("Rom", "Alle", dotted, false);
                Assert.Equal(new[] { "Rom RIC1.2.png" }, similar.IndexedInternPaths);
                Assert.Equal("RIC1.2", similar.AllSearchResult.OthersEntry.Single().CC[0]);
                // Hashes are stored under Pictures/hashes/20p3 with ".hash" appended to the
                // picture name.
                Assert.True(File.Exists(a.Root + "Rom/Pictures/hashes/20p3/Rom RIC1.2.png.hash"));
                var web = new NArchiveWeb.Environment(a.Root);
                Assert.Equal("Rom RIC1.2.png", web.img_search_PictureSearchE("Rom", "Aurei", half, true).AllSearchResult.OthersEntry.Single().PicturePath[0]);
                // The web reader indexes the same pictures.
                Assert.Equal(similar.IndexedInternPaths, web.img_search_PictureSearchE("Rom", "Alle", dotted, false).IndexedInternPaths);
            }
        }

        [Fact]
        public void KeepsDefaultPicturesAndThumbnails()
        {
            using (var a = new TestArchive())
            {
                Environment e = a.Env;
                string pic = TestArchive.Picture(a.Root + "coin.png", Color.Gray, new Rectangle(5, 5, 30, 10));
                // A type added with a picture gets it copied as "section type.extension".
                Assert.True(a.Ds.AddType("Rom", "RIC3.1", "Denare", "", pic).Successful);
                Assert.Equal("Rom RIC3.1.png", e.GetDefaultPicture("Rom", "ric3.1").PicturePath);
                // When that name is taken, DataSetting gives the next free one with "   p1".
                Assert.Equal("Rom RIC3.1   p1.png", a.Ds.GetDefaultPicture("Rom", "RIC3.1", pic));
                // A type without a picture gives " ".
                Assert.Equal(" ", e.GetDefaultPicture("Rom", "RIC2.5").PicturePath);
                // Five, the number of types the section now has.
                Assert.Equal(5, e.GetAllDefaultPictures("Rom").Count);
                string thumb = e.GetDefaultPictureThumb100("Rom", "RIC3.1").PicturePath;
                // Thumbnails are JPEGs under thumbs/h100 named after the picture, 100 pixels high.
                Assert.Equal("thumbs/h100/Rom RIC3.1.png.jpg", thumb);
                using (Image i = Image.FromFile(a.Root + "Rom/Pictures/" + thumb)) Assert.Equal(100, i.Height);
            }
        }

        [Fact]
        public void WritesAndReadsReferenceTables()
        {
            using (var a = new TestArchive())
            {
                // Each assignment writes to the archive at once, since the reader made afterwards
                // sees the values.
                var w = new DataSetting.GeneralInfo(a.Root, "Rom");
                w.Sovereigns = new[] { new Sovereign() { Name = "Augustus", Title = "Kaiser", Kind = SovereignityKind.Secular, Accession = -27, Resignation = 14 } };
                w.Literature = new[] { new TInfo() { Abbreviation = "RIC", Description = "Roman Imperial Coinage" } };
                w.References = new[] { new TInfo() { Abbreviation = "C", Description = "Cohen" } };
                w.Museums = new[] { new TInfo() { Abbreviation = "MK", Description = "Münzkabinett" } };
                w.Trade = new List<TInfoTrade> { new TInfoTrade() { Abbreviation = "K", Description = "Auktion", Seller = "Künker" } };
                w.Finds = new List<TInfoFinds> { new TInfoFinds() { Abbreviation = "T", Description = "Trier", Location = new Coordinates() { Lat = 49.75, Long = 6.64 } } };
                w.CurrencyAreas = new List<TInfoCurrencyArea> { new TInfoCurrencyArea() { Name = "Gallien", Description = "", Periode = "1. Jh.", GeoJsonData = "{}" } };
                w.Mints = new List<TInfoMints> { new TInfoMints() { Mint = "Lugdunum", Location = new Coordinates() { Lat = 45.76 }, Sovereign = "Augustus" } };
                var r = new Environment.GeneralInfo(a.Root, "Rom");
                Sovereign s = r.Sovereigns.Single();
                Assert.Equal(new object[] { "Augustus", "Kaiser", SovereignityKind.Secular, -27, 14 }, new object[] { s.Name, s.Title, s.Kind, s.Accession, s.Resignation });
                Assert.Equal("Roman Imperial Coinage", r.Literature.Single().Description);
                Assert.Equal("Cohen", r.References.Single().Description);
                Assert.Equal("MK", r.Museums.Single().Abbreviation);
                Assert.Equal("Künker", r.Trade.Single().Seller);
                Assert.Equal(6.64, r.Finds.Single().Location.Long);
                Assert.Equal("1. Jh.", r.CurrencyAreas.Single().Periode);
                // Periode was not set and reads back as "".
                Assert.Equal(new object[] { "Lugdunum", 45.76, "Augustus", "" }, new object[] { r.Mints[0].Mint, r.Mints[0].Location.Lat, r.Mints[0].Sovereign, r.Mints[0].Periode });
                DataTable dt = new DataTable("Preise");
                dt.Columns.Add("Typ");
                dt.Rows.Add("RIC1.2");
                // Tables are stored by name under Rom/nb/expl/tbls.
                Assert.True(new DataSetting.GeneralInfo.Tables(a.Root, "Rom").Add(new DataSetting.GeneralInfo.Tables.Table() { Name = "preise", DataTable = dt }));
                Assert.True(File.Exists(a.Root + "Rom/nb/expl/tbls/preise"));
                var tables = new Environment.GeneralInfo.Tables(a.Root, "Rom");
                Assert.Equal("RIC1.2", tables.Get("preise").DataTable.Rows[0]["Typ"]);
                Assert.Equal("RIC1.2", tables.GetAll().Single().DataTable.Rows[0]["Typ"]);
                var web = new NArchiveWeb.Environment.GeneralInfo.Tables(a.Root, "Rom");
                Assert.Equal("RIC1.2", web.Get("preise").DataTable.Rows[0]["Typ"]);
                Assert.Equal("RIC1.2", web.GetAll().Single().DataTable.Rows[0]["Typ"]);
                a.Ds.AddSection("Gallien");
                // A new section has no tables, and GetAll gives an empty result.
                Assert.Empty(new Environment.GeneralInfo.Tables(a.Root, "Gallien").GetAll());
            }
        }

        [Fact]
        public void WritesAndReadsFurtherCoinInfo()
        {
            using (var a = new TestArchive())
            {
                // Description is null while nothing is written.
                Assert.Null(new Environment.FurtherCoinInfo(a.Root, "Rom", "RIC1.2").Information.Description);
                new DataSetting.FurtherCoinInfo(a.Root, "Rom", "RIC1.2").Information = new FurtherInfo()
                {
                    Description = "Aureus", AverageWeight = 7.8, Metall = "AV", Diameter = 19.5, Rarity = 3, Time = new HistoricTimeSpan() { From = -2, Untill = 4 },
                    Sovereign = new Sovereign() { Name = "Augustus", Kind = SovereignityKind.Secular, Accession = -27, Resignation = 14 },
                    Finds = new[] { "Trier" }, References = new[] { "C 42", "BMC 7" }, Literature = new[] { "RIC" }, Trade = new[] { "Künker" }
                };
                FurtherInfo fi = new Environment.FurtherCoinInfo(a.Root, "Rom", "RIC1.2").Information;
                Assert.Equal(new object[] { "Aureus", 7.8, "AV", 19.5, 3.0, -2, 4 }, new object[] { fi.Description, fi.AverageWeight, fi.Metall, fi.Diameter, fi.Rarity, fi.Time.From, fi.Time.Untill });
                // The unset title reads back as "".
                Assert.Equal(new object[] { "Augustus", "", SovereignityKind.Secular, -27, 14 }, new object[] { fi.Sovereign.Name, fi.Sovereign.Title, fi.Sovereign.Kind, fi.Sovereign.Accession, fi.Sovereign.Resignation });
                // Museums was not set and reads back empty, so the concatenation lists only the
                // other values in order.
                Assert.Equal(new[] { "Trier", "C 42", "BMC 7", "RIC", "Künker" }, fi.Finds.Concat(fi.References).Concat(fi.Literature).Concat(fi.Museums).Concat(fi.Trade));
            }
        }

        [Fact]
        public void WritesSectionsCategoriesTypesAndEntriesByItsRules()
        {
            using (var a = new TestArchive())
            {
                DataSetting d = a.Ds;
                // Refused: the reserved name "settings", an existing section and a name with a
                // slash.
                Assert.False(d.AddSection("settings").Successful || d.AddSection("Rom").Successful || d.AddSection("a/b").Successful);
                Assert.True(d.AddSection("Gallien").Successful);
                Assert.Equal(new[] { "Gallien", "Rom" }, a.Env.GetSections().OrderBy(s => s));
                // Refused: a category with surrounding spaces and a dot, and an empty one.
                Assert.False(d.AddCategorie("Rom", " Aurei. ").Successful || d.AddCategorie("Rom", "").Successful);
                // Refused: an existing type, an unknown category, a category of another section
                // and a missing picture file.
                Assert.False(d.AddType("Rom", "RIC1.2", "Aurei", "", "").Successful || d.AddType("Rom", "RIC4", "Sesterzen", "", "").Successful);
                Assert.False(d.AddType("Gallien", "RIC4", "Aurei", "", "").Successful || d.AddType("Rom", "RIC4", "Aurei", "", "fehlt.png").Successful);
                // One unknown type makes the whole registration fail.
                Assert.False(d.Others_Register("Rom", new[] { "RIC1.2", "RIC9" }, null, "", "", "").Successful);
                Assert.True(d.Others_Register("Rom", new[] { "RIC1.2", "RIC1.10" }, null, "Notiz", "", "").Successful);
                // The entry keeps both types in the order registered.
                Assert.Equal(new[] { "RIC1.2", "RIC1.10" }, a.Env.Others_SingleSearch("Rom", "Lot").OthersEntry.Single().CC);
                string copy = a.Root + "copy";
                TradeEntry te = a.Env.Trade_SingleSearch("Rom", "RIC1.2").TradeEntrys[0];
                // The copy file did not exist before; writing one entry creates it.
                Assert.True(DataSetting.GeneralTrade_AddToFile(copy, te).Successful);
                Assert.Equal(te.ConcatAll("|"), a.Env.GeneralTrade_FileSearch(copy).TradeEntrys.Single().ConcatAll("|"));
                // The copy's bytes equal the start of the section's trade file, so an entry is
                // written in the same format and the first entry comes first.
                Assert.Equal(File.ReadAllBytes(a.Root + "Rom/trade/RomRIC1.2").Take((int)new FileInfo(copy).Length), File.ReadAllBytes(copy));
            }
        }

        [Fact]
        public void NArchiveWebAnswersLikeNArchiveCodingOnTheSameArchive()
        {
            using (var a = new TestArchive())
            {
                var web = new NArchiveWeb.Environment(a.Root);
                Assert.Equal(new[] { "Rom" }, web.GetSections());
                Assert.Equal("Rom", web.GetCurrentSection());
                var plain = new NArchiveWeb.Environment.SearchSettings();
                var lots = new NArchiveWeb.Environment.SearchSettings() { AddLots = true };
                Assert.Equal("Künker", web.Trade_Search("Rom", All, new[] { "ric1.2", "2001" }, plain).TradeEntrys.Single().Seller);
                Assert.Equal("NAC", web.GeneralTrade_Search("Rom", new[] { "RIC2.5" }, new[] { "RIC1.2" }, lots).TradeEntrys.Single().Seller);
                Assert.Equal("NAC", web.GeneralTrade_Search("Rom", new[] { "Denare" }, new[] { "NAC" }, No, No, 0, 0, 0, 0, 0, 0, "CHF", No, No, lots).TradeEntrys.Single().Seller);
                var trade = web.Trade_Search("Rom", "RIC1.2", lots).TradeEntrys;
                Assert.Equal(new[] { 650.0, 650 }, new[] { web.AnalyseTrade(trade).MaximumOfSold, web.AnalyseTrade(trade).AverageOfSold });
                // With Lots, date sorting places the flagged entry by its date among the others.
                Assert.Equal(new[] { "Gorny", "Künker", "NAC", "CNG" }, web.GeneralTrade_Sort(trade, NArchiveWeb.Environment.GeneralTrade_SortMode.Date).Select(t => t.Seller));
                Assert.Equal("galba", web.Forums_Sort(web.Forums_SingleSearch("Rom", "RIC1.2").ForumsEntry, NArchiveWeb.Environment.Forums_SortMode.Date)[0].Member);
                var literature = web.Literature_SingleSearch("Rom", "RIC1.2").LiteratureEntrys;
                literature.Add(new NArchiveWeb.Environment.LiteratureEntry() { Essay = "Aes" });
                Assert.Equal("Aes", web.Literature_Sort(literature, NArchiveWeb.Environment.Literature_SortMode.EssayTitle)[0].Essay);
                string[] sorted = { "RIC1.2", "RIC1.2a", "RIC1.9", "RIC1.10", "RIC2.5" };
                Assert.Equal(sorted, sorted.Reverse().OrderBy(NArchiveWeb.Environment.GetTypeNumber));
                Assert.Equal(new[] { "CNG", "Gorny", "Künker" }, web.Trade_Search("Rom", "Aurei", new NArchiveWeb.Environment.SearchSettings()).TradeEntrys.Select(t => t.Seller).OrderBy(s => s));
                Assert.Equal("Trier", web.Finds_Search("Rom", All, No, new[] { "tri" }, No, 0, No, No, No, No, new NArchiveWeb.Environment.SearchSettings()).FindsEntry.Single().Place);
                string pic = TestArchive.Picture(a.Root + "half.png", Color.Black, new Rectangle(0, 0, 20, 40));
                // The hash of a non-empty picture is not zero, and both readers compute the same
                // value.
                Assert.NotEqual(0, NArchiveWeb.Environment.img_TrivialHash(pic));
                Assert.Equal(Environment.img_TrivialHash(pic), NArchiveWeb.Environment.img_TrivialHash(pic));
            }
        }

        [Fact]
        public void NArchiveWebReadsASectionThatHasOnlyTheEncryptedStructureFile()
        {
            using (var a = new TestArchive())
            {
                // A section consisting only of an nb folder and an encrypted structure file.
                Directory.CreateDirectory(a.Root + "Gallien/nb");
                File.WriteAllBytes(a.Root + "Gallien/struct.enc", new byte[] { 1 });
                // The web reader lists such a section among the others.
                Assert.Equal(new[] { "Gallien", "Rom" }, new NArchiveWeb.Environment(a.Root).GetSections().OrderBy(s => s));
                DataTable dt = new DataTable("Preise");
                dt.Columns.Add("Typ");
                dt.Rows.Add("RIC1.2");
                // Tables written into that section are read back by the web reader.
                Assert.True(new DataSetting.GeneralInfo.Tables(a.Root, "Gallien").Add(new DataSetting.GeneralInfo.Tables.Table() { Name = "preise", DataTable = dt }));
                Assert.Equal("RIC1.2", new NArchiveWeb.Environment.GeneralInfo.Tables(a.Root, "Gallien").Get("preise").DataTable.Rows[0]["Typ"]);
            }
        }
    }
}
