/*
 * Tests the trade search of the main window on a temporary archive whose section Rom holds Aug1
 * and Aug2. The constructor registers five Aug1 auctions (four current trade entries and one old
 * entry from 1995) and one Aug2 auction. It then opens MainWindow on the folder and gets the
 * search control. The Search helper sets type, seller and period, starts the search and returns
 * the auction names in display order. The tests then check the results label, the generated HTML
 * pages, the sorting, the filters, the paging and the thread the search reads its boxes on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NArchive;
using NArchiveCoding;
using NewArchive;
using Xunit;

namespace NArchive.Tests
{
    /// <summary>
    /// The trade search of the main window, on an archive of section "Rom" with the types Aug1 and Aug2
    /// </summary>
    public class TradeSearchTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "narchive-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly MainWindow window;
        private readonly TradeSearchControl search;

        public TradeSearchTests()
        {
            Directory.CreateDirectory(root);
            var ds = new DataSetting(root);
            ds.AddSection("Rom");
            ds.AddCategorie("Rom", "Kaiser");
            ds.AddType("Rom", "Aug1", "Kaiser", "", "");
            ds.AddType("Rom", "Aug2", "Kaiser", "", "");
            // Three of these registrations share one seller: A 300, A 310 and the old entry A 50,
            // plus A 1 under Aug2. Only A 300 names a picture.
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "a.jpg" }, "Künker", "A 300", "12", 2018, 5, 3, 500, 400, 650, "EUR", false, "", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "" }, "Künker", "A 310", "7", 2019, 3, 1, 300, 0, 0, "EUR", true, "", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "" }, "Gorny", "A 20", "5", 2020, 6, 10, 800, 600, 0, "EUR", false, "http://gorny.example/5", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "" }, "Rauch", "A 9", "1", 2021, 1, 15, 200, 0, 250, "EUR", false, "", "Denar", "");
            // This is the only old-trade entry, so "Bis 1999" finds it alone, and "Ab 2000" finds
            // only current trade entries.
            ds.OldTrade_Register("Rom", new[] { "Aug1" }, new[] { "" }, "Künker", "A 50", "3", 1995, 4, 2, 100, 0, 120, "DM", false, "", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug2" }, new[] { "" }, "Künker", "A 1", "2", 2017, 2, 2, 100, 0, 90, "EUR", false, "", "Aureus", "");
            window = new MainWindow(root);
            search = (TradeSearchControl)window.Search(typeof(TradeSearchControl));
        }

        public void Dispose()
        {
            window.Dispose();
            Directory.Delete(root, true);
        }

        /// <summary>
        /// The lookup is scoped to the search control rather than the whole window.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            return window.Find<T>(search, name);
        }

        /// <summary>
        /// Searches the type with the seller and period given, returns the auctions found in the order shown
        /// </summary>
        private string[] Search(string type, string seller = "", string period = "Alle")
        {
            search.comboBox2.Categorie = type;
            Find<GeneralTextBox>("seller_txt").StringValue = seller;
            Find<ComboBox>("comboBox1").Text = period;
            search.Start();
            // Returns null rather than an empty array when the search produced no entry list, as
            // for an unknown type.
            return search.TradeEntrys == null ? null : search.TradeEntrys.Select(te => te.Auction).ToArray();
        }

        private string Label => Find<Label>("mainlabel").Text;

        [Fact]
        public void SearchBySellerShowsHisEntriesWithTheirPictures()
        {
            Assert.Equal("Rom", search.archivSectionsBox1.Section);
            Assert.Equal("Alle", search.comboBox2.Categorie);
            // Worked example: with the default sorting the four entries of the shared seller come
            // in date order, 1995, 2017, 2018, 2019, across both types. The page lists only that
            // seller and links the picture by its file URI.
            Assert.Equal(new[] { "A 50", "A 1", "A 300", "A 310" }, Search("Alle", "Künker"));
            Assert.Equal("4 Treffer (Seite 1 von 1)", Label);
            string page = search.archivBrowser1.HTMLPages.Single();
            Assert.Contains("A 300", page);
            Assert.DoesNotContain("Gorny", page);
            Assert.Contains(new Uri(root + "Rom/Pictures/a.jpg").AbsoluteUri, page);
        }

        [Fact]
        public void PeriodSearchesTradeFrom2000OrOldTradeUntil1999()
        {
            Assert.Equal(new[] { "A 300", "A 310" }, Search("Aug1", "Künker", "Ab 2000"));
            Assert.Equal(new[] { "A 50" }, Search("Aug1", "Künker", "Bis 1999"));
        }

        [Fact]
        public void ResultsAreSortedAsSet()
        {
            // With descending dates, the years 2021, 2020, 2019, 2018 and 1995 give A 9, A 20, A
            // 310, A 300, A 50. The HTML page must keep the same order.
            Find<ComboBox>("sortHandel").SelectedItem = NArchiveCoding.Environment.GeneralTrade_SortMode.DateDescending;
            Assert.Equal(new[] { "A 9", "A 20", "A 310", "A 300", "A 50" }, Search("Aug1"));
            string page = search.archivBrowser1.HTMLPages.Single();
            Assert.True(page.IndexOf("A 9") < page.IndexOf("A 20") && page.IndexOf("A 20") < page.IndexOf("A 50"));
        }

        [Fact]
        public void OnlyCurrentKeepsTheRunningOffers()
        {
            Find<CheckBox>("onlyCurrent").Checked = true;
            Assert.Equal(new[] { "A 20" }, Search("Aug1"));
        }

        [Fact]
        public void CapitalsAndOnlyWithPicturesAreSearchedAsSet()
        {
            // When checkCapitals is on, the lowercase seller name finds nothing. With it off and
            // onlyWithPictures on, the lowercase name matches, and only A 300, the one entry with
            // a picture, is left.
            Find<CheckBox>("checkCapitals").Checked = true;
            Search("Aug1", "künker");
            Assert.Equal("Keine Treffer", Label);
            Assert.Equal(new[] { "A 50", "A 300", "A 310" }, Search("Aug1", "Künker"));
            Find<CheckBox>("checkCapitals").Checked = false;
            Find<CheckBox>("onlyWithPictures").Checked = true;
            Assert.Equal(new[] { "A 300" }, Search("Aug1", "künker"));
        }

        [Fact]
        public void PagesHoldResultsPerPageAndArePagedThrough()
        {
            // Worked example: 5 results at 2 per page give 3 pages, and the last page holds one
            // entry. Pressing next on the last page keeps the label at page 3.
            Find<NumericUpDown>("resultsPerPage").Value = 2;
            Search("Aug1");
            Assert.Equal(3, search.archivBrowser1.Pages);
            Assert.Single(search.archivBrowser1.HTMLPages[2].Split(new[] { "<hr>" }, StringSplitOptions.None), part => part.Contains("<div"));
            Action<string> click = name => window.Click(search, name);
            click("next");
            Assert.Equal("5 Treffer (Seite 2 von 3)", Label);
            click("next");
            click("next");
            Assert.Equal("5 Treffer (Seite 3 von 3)", Label);
            click("previous");
            Assert.Equal("5 Treffer (Seite 2 von 3)", Label);
        }

        /// <summary>
        /// A text box that counts the reads of its text and colour from a thread other than its own
        /// </summary>
        private class ThreadCheckedTextBox : TextBox
        {
            /// <summary>
            /// The owner thread is captured when the box is constructed. Only reads of Text and
            /// ForeColor from other threads are counted; setters are not.
            /// </summary>
            private readonly Thread owner = Thread.CurrentThread;
            public int ForeignReads;

            public override string Text
            {
                get { if (Thread.CurrentThread != owner) ForeignReads++; return base.Text; }
                set { base.Text = value; }
            }

            public override System.Drawing.Color ForeColor
            {
                get { if (Thread.CurrentThread != owner) ForeignReads++; return base.ForeColor; }
                set { base.ForeColor = value; }
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Recursive, with each child placed before its own descendants, so nested
            // GeneralTextBox controls are found at any depth.
            return control.Controls.Cast<Control>().SelectMany(child => Descendants(child).Prepend(child));
        }

        [Fact]
        public void TheSearchReadsItsBoxesOnTheThreadOfTheWindow()
        {
            var checkedBoxes = new List<ThreadCheckedTextBox>();
            foreach (GeneralTextBox box in Descendants(search).OfType<GeneralTextBox>().ToList())
            {
                // The replacement copies the original's text and colour, so the search sees the
                // same values.
                var check = new ThreadCheckedTextBox { Dock = DockStyle.Fill, ForeColor = box.TextBox.ForeColor, Text = box.TextBox.Text };
                box.Controls.Remove(box.TextBox);
                box.Controls.Add(check);
                // TextBox has no setter, so its backing field is written by reflection to make
                // box.TextBox return the counting replacement.
                typeof(GeneralTextBox).GetField("<TextBox>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(box, check);
                checkedBoxes.Add(check);
            }
            Find<GeneralTextBox>("description_txt").StringValue = "Denar";
            Assert.Equal(new[] { "A 300", "A 310" }, Search("Aug1", "Künker", "Ab 2000"));
            // Zero foreign reads after a search that used the description box as well means every
            // box was read on the window's thread.
            Assert.Equal(0, checkedBoxes.Sum(box => box.ForeignReads));
        }

        [Fact]
        public void UnknownTypeFindsNothing()
        {
            // An unknown type yields a null entry list, the "Keine Treffer" label and no HTML
            // pages at all.
            Assert.Null(Search("Aug9"));
            Assert.Equal("Keine Treffer", Label);
            Assert.Null(search.archivBrowser1.HTMLPages);
        }
    }
}
