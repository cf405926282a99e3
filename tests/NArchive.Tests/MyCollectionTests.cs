/*
 * Tests the collection catalogue against a fresh temporary directory for each test. The
 * constructor points the shared Main.temporary at that directory and saves three items with
 * pictures. Dispose closes every open form, restores the previous path and deletes the directory.
 * The facts cover saving and loading, queries and price totals, every sort mode, the gallery with
 * its thumbnails, editing and deleting in the object form, and copying pictures and files. The GUI
 * facts drive real windows, and the Answer timer fills in the modal dialogs they open, so the
 * clicks that show those dialogs can return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyCollection;
using NArchiveCoding;
using Xunit;

namespace NArchive.Tests
{
    using SortModes = MyCollection.SortModes;

    /// <summary>
    /// My collection over three items with pictures: A1 and B2 in collection "Rom", C3 in "Griechen"
    /// </summary>
    public class MyCollectionTests : IDisposable
    {
        /// <summary>
        /// A GUID keeps runs from sharing a directory. The trailing slash is needed because paths
        /// are built by plain concatenation such as root + "_C/objects/".
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "mycollection-" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// Captured at construction so that Dispose can put the static path back for other test
        /// classes.
        /// </summary>
        private readonly string before = Main.temporary;

        public MyCollectionTests()
        {
            Directory.CreateDirectory(root);
            // Set before the items are saved, so each one is stored under root +
            // "_C/objects/<inv>", where the facts look for it.
            Main.temporary = root;
            // The data behind the expected numbers: paid 100, 900 and 400; estimates 90–150,
            // 800–1200 and 100–120; rarity 2, 5 and 1; A1 has two references, B2 has one and C3
            // has none.
            Add("A1", "Rom", "Denar", new DateTime(2019, 5, 1), 100, 90, 150, 2, new ArchiveReference { Section = "Rom", Nr = new[] { "A 1", "A 2" } }, new ArchiveReference { Section = "Griechen", Nr = new[] { "G 7" } });
            Add("B2", "Rom", "Aureus", new DateTime(2021, 3, 2), 900, 800, 1200, 5, new ArchiveReference { Section = "Griechen" });
            Add("C3", "Griechen", "Tetradrachme", new DateTime(2020, 7, 3), 400, 100, 120, 1);
        }

        public void Dispose()
        {
            // ToList copies the open forms first, because closing a form removes it from
            // Application.OpenForms while that collection is being enumerated.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            Main.temporary = before;
            Directory.Delete(root, true);
        }

        private void Add(string inv, string collection, string name, DateTime bought, double paid, double low, double high, int rarity, params ArchiveReference[] references)
        {
            // An item with no references stores null rather than an empty list, which is the case
            // for C3.
            var item = new CollectionObject(inv)
            {
                Collection = collection,
                BasicData = new BasicData { Name = name },
                Acquisition = new Acquisition { Date = bought, PayedEUR = paid },
                Value = new MarketValue { LowerEstimateEUR = low, HigherEstimateEUR = high },
                MetaData = new MetaData { RarityIndex = rarity },
                ArchiveReferences = references.Length == 0 ? null : references.ToList()
            };
            // Saved before its picture is set, so the item already exists in storage when
            // SetDefaultPicture runs.
            item.Save();
            using (var picture = new Bitmap(80, 60))
            using (var g = Graphics.FromImage(picture))
            {
                g.Clear(Color.Goldenrod);
                // A plain 80×60 JPEG; the gallery facts later expect its thumbnail to be 100
                // pixels high.
                picture.Save(root + inv + ".jpg", ImageFormat.Jpeg);
            }
            item.SetDefaultPicture(root + inv + ".jpg");
        }

        /// <summary>
        /// Joins inventory numbers with spaces, for example "A1 B2 C3", so an order can be compared
        /// as one string.
        /// </summary>
        private static string Invs(IEnumerable<CollectionObject> items) => string.Join(" ", items.Select(x => x.InventoryNr));

        /// <summary>
        /// Answers the modal windows that open while it lives: a message box's text goes to messages and it is answered Yes,
        /// the inventory number dialog gets the next input, the file dialog the picture of A1
        /// </summary>
        private Timer Answer(List<string> messages, params string[] inputs)
        {
            var next = new Queue<string>(inputs);
            // A WinForms timer ticks on the UI thread, whose message loop keeps running inside a
            // modal ShowDialog. Each tick every 100 ms can therefore reach the dialog that is
            // currently blocking the test.
            var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (sender, e) =>
            {
                // Only visible modal forms that still have no result are handled, so a dialog that
                // was already answered is not answered again on a later tick.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    // Private fields read through reflection tell the dialog kinds apart: a form
                    // with an owner value counts as a file dialog, one with msgbox_text as a
                    // message box, and any other as the input dialog.
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    var dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    if (dialog != null)
                    {
                        // Mono's file dialog: the file name typed in, then its open button
                        ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = root + "A1.jpg";
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                    }
                    else if (text != null)
                    {
                        messages.Add((string)text.GetValue(f));
                        f.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        // Single fails unless the dialog holds exactly one control named input,
                        // and Dequeue throws once the queued inputs run out.
                        f.Controls.Find("input", true).Single().Text = next.Dequeue();
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            // Returned already enabled. Callers dispose it in a using block, which disables it and
            // stops the answers when the block ends.
            return timer;
        }

        [Fact]
        public void ItemIsSavedAndLoadedWithItsPlacesAndAreas()
        {
            var item = CollectionObject.FromInv("B2");
            item.TechnicalData = new TechnicalData { DiameterMin = 19.5, DiameterMax = 21.25 };
            item.GeoLocations = new List<Coordinates> { new Coordinates { Lat = 41.9, Long = 12.5 } };
            // The polygon's edges are the same list object as the locations, so that list is saved
            // twice.
            item.GeoAreas = new List<GeoPolygram> { new GeoPolygram { Name = "Latium", Edges = item.GeoLocations } };
            item.Save();

            // Loads straight from the object's directory, which is where Save put B2 under the
            // temporary root.
            var loaded = CollectionObject.FromDirectory(root + "_C/objects/B2");
            Assert.Equal("Aureus", loaded.BasicData.Name);
            Assert.Equal(new DateTime(2021, 3, 2), loaded.Acquisition.Date);
            Assert.Equal(12.5, loaded.GeoLocations.Single().Long);
            Assert.Equal("Latium", loaded.GeoAreas.Single().Name);
            Assert.True(CollectionObject.Exists("B2"));
            Assert.False(CollectionObject.Exists("X9"));
            // An unknown inventory number still yields an item carrying that number.
            Assert.Equal("X9", CollectionObject.FromInv("X9").InventoryNr);

            // The lower-case text holds the diameter in the current culture's number format, hence
            // 21.25.ToString(), and the referenced section in lower case.
            string text = loaded.ToTotalLowerString();
            Assert.Contains(21.25.ToString(), text);
            Assert.Contains("griechen", text);
            // A1's references are written as each number followed by its section.
            Assert.Contains("A 2 Rom G 7 Griechen", CollectionObject.FromInv("A1").ToTotalString());
        }

        [Fact]
        public void QueriesAndTotals()
        {
            // By collection, "Rom" holds A1 and B2. By reference section, "Rom" matches only A1,
            // while "Griechen" matches A1 and B2, since B2 refers to that section without any
            // numbers.
            Assert.Equal("A1 B2", Invs(MyCollection.Main.Sort(MyCollection.Main.GetObjectsByCollection("Rom"), SortModes.Inventory)));
            Assert.Equal("A1", Invs(MyCollection.Main.GetObjectsByReferenceSection("Rom")));
            Assert.Equal("A1 B2", Invs(MyCollection.Main.Sort(MyCollection.Main.GetObjectsByReferenceSection("Griechen"), SortModes.Inventory)));
            Assert.Equal(new[] { "Griechen", "Rom" }, MyCollection.Main.GetCollections().OrderBy(x => x));
            // Rom paid 100 + 900 = 1000.
            Assert.Equal(1000, MyCollection.Main.GetTotalPayedEUR("Rom"));

            var all = new ObjectCollection(MyCollection.Main.GetAllObjects());
            // All three items: paid 100 + 900 + 400 = 1400, lower estimates 90 + 800 + 100 = 990,
            // higher estimates 150 + 1200 + 120 = 1470.
            Assert.Equal(1400, all.TotalPayed);
            Assert.Equal(990, all.LowerTotalEstimate);
            Assert.Equal(1470, all.HigherTotalEstimate);
            Assert.Equal(new[] { "Griechen", "Rom" }, all.Collections.OrderBy(x => x));
        }

        [Fact]
        public void SortModes_OrderTheItems()
        {
            var all = MyCollection.Main.GetAllObjects();
            // Each expected order follows from the constructor data. By date, 2019, 2020 and 2021
            // give A1 C3 B2 upward. By references, 0, 1 and 2 give C3 B2 A1. By rarity, 1, 2 and 5
            // give C3 A1 B2. Relevance keeps the input order.
            var expected = new Dictionary<SortModes, string>
            {
                { SortModes.Inventory, "A1 B2 C3" },
                { SortModes.AcquisitionDate, "B2 C3 A1" },
                { SortModes.AcquisitionDateUp, "A1 C3 B2" },
                { SortModes.PriceUp, "A1 C3 B2" },
                { SortModes.PriceDown, "B2 C3 A1" },
                { SortModes.EstimateUp, "C3 A1 B2" },
                { SortModes.EstimateDown, "B2 A1 C3" },
                { SortModes.ArchiveReferences, "C3 B2 A1" },
                { SortModes.RarityUp, "C3 A1 B2" },
                { SortModes.RarityDown, "B2 A1 C3" },
                { SortModes.Relevance, Invs(all) }
            };
            // A single assertion compares all modes at once, so a failure shows every mode's
            // actual order side by side.
            Assert.Equal(expected, expected.ToDictionary(x => x.Key, x => Invs(MyCollection.Main.Sort(all, x.Key))));
        }

        [Fact]
        public void GalleryFromTheExtrasMenuShowsTheThumbnailsAndOpensAnItem()
        {
            var main = new NewArchive.Form1();
            main.Show();
            var extras = (ToolStripMenuItem)main.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Single(x => x.Text == NArchiveSet.Strings.General.ExtrasBtnText.Trim());
            extras.DropDownItems.Cast<ToolStripItem>().Single(x => x.Text == NArchiveSet.Strings.General.MyCollection).PerformClick();
            // Processes pending messages, so the gallery opened by the click is shown and filled
            // before it is looked up.
            Application.DoEvents();

            var gallery = Application.OpenForms.OfType<CollectionForm>().Single();
            var browser = (ArchivBrowser)gallery.Controls.Find("archivBrowser1", true).Single();
            string page = browser.HTMLPages.Single();
            foreach (var inv in new[] { "A1", "B2", "C3" })
            {
                // Each item appears as a link with the fragment mc:inv:<inv> and an image of its
                // thumb.jpg, which is 100 pixels high although the source picture is 60.
                Assert.Contains("<a href='#mc:inv:" + inv + "'>", page);
                Assert.Contains("src='" + root + "_C/objects/" + inv + "/thumb.jpg'", page);
                using (var thumb = Image.FromFile(root + "_C/objects/" + inv + "/thumb.jpg"))
                {
                    Assert.Equal(100, thumb.Height);
                }
            }

            // OnNavigating is protected, so reflection raises the navigating event the way a click
            // on B2's link would. The fragment is expected to open an object form titled B2.
            typeof(WebBrowser).GetMethod("OnNavigating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser.Browser, new object[] { new WebBrowserNavigatingEventArgs(new Uri("about:blank#mc:inv:B2"), "") });
            Assert.Equal("B2", Application.OpenForms.OfType<ObjectForm>().Single().Text);

            var overview = (MyCollection.OverviewBrowser)gallery.Controls.Find("overview", true).Single();
            // With no objects set, the refreshed page must contain no images.
            overview.CollectionObjects = null;
            overview.RefreshOverview();
            Assert.DoesNotContain("<img", browser.HTMLPages.Single());
        }

        [Fact]
        public void ObjectFormSavesTheChangedData()
        {
            var messages = new List<string>();
            using (var form = new ObjectForm("B2"))
            using (Answer(messages))
            {
                form.Show();
                form.Controls.Find("BasicData.Name", true).Single().Text = "Aureus des Augustus";
                // "95O" ends in the letter O, not a zero. The save must be rejected with a message
                // naming the field, and nothing may be written, so B2 keeps its old name.
                form.Controls.Find("Acquisition.PayedEUR", true).Single().Text = "95O";
                ((Button)form.Controls.Find("save", true).Single()).PerformClick();
                Assert.Contains("Acquisition.PayedEUR", messages.Single());
                Assert.Equal("Aureus", CollectionObject.FromInv("B2").BasicData.Name);
                // Once the value is corrected, the second save stores all the changes, while
                // untouched data such as the date and the references stays.
                form.Controls.Find("Acquisition.PayedEUR", true).Single().Text = "950";
                form.Controls.Find("Description", true).Single().Text = "Rom, Augustus";
                ((Button)form.Controls.Find("save", true).Single()).PerformClick();
            }

            var item = CollectionObject.FromInv("B2");
            Assert.Equal("Aureus des Augustus", item.BasicData.Name);
            Assert.Equal(950, item.Acquisition.PayedEUR);
            Assert.Equal(new DateTime(2021, 3, 2), item.Acquisition.Date);
            Assert.Equal("Rom, Augustus", item.Description);
            Assert.Equal("Griechen", item.ArchiveReferences.Single().Section);
        }

        [Fact]
        public void ItemKeepsItsPicturesAndFiles()
        {
            var item = CollectionObject.FromInv("A1");
            // Extra pictures are copied into the item's Pictures folder under their own file name.
            item.AddPicture(root + "B2.jpg");
            Directory.CreateDirectory(root + "papers/2020");
            File.WriteAllText(root + "papers/2020/invoice.txt", "Rechnung");
            // The file from papers/2020 ends up directly in Files, so subfolders are flattened.
            item.AddFilesFromDirectory(root + "papers");
            Assert.True(File.Exists(root + "_C/objects/A1/Pictures/B2.jpg"));
            Assert.Equal("Rechnung", File.ReadAllText(root + "_C/objects/A1/Files/invoice.txt"));
        }

        [Fact]
        public void GalleryMakesNewItemsThatGetAPictureAndCanBeDeleted()
        {
            var messages = new List<string>();
            var gallery = new CollectionForm();
            gallery.Show();
            Application.DoEvents();
            var add = gallery.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Single(x => x.Text == "Neues Objekt");
            // The four clicks consume the inputs in order. D4 and E5 open new forms, while the
            // blank entry and the taken A1 open none, and only A1 produces a message.
            using (Answer(messages, "D4", "E5", " ", "A1"))
            {
                for (int i = 0; i < 4; i++)
                    add.PerformClick();
                // The picture button opens the file dialog, which Answer fills with A1's picture.
                var d4 = Application.OpenForms.OfType<ObjectForm>().Single(x => x.Text == "D4");
                ((Button)d4.Controls.Find("picture", true).Single()).PerformClick();
                // D4 is saved with a payment of 50, which raises the paid total.
                d4.Controls.Find("Acquisition.PayedEUR", true).Single().Text = "50";
                ((Button)d4.Controls.Find("save", true).Single()).PerformClick();
                ((Button)Application.OpenForms.OfType<ObjectForm>().Single(x => x.Text == "E5").Controls.Find("delete", true).Single()).PerformClick();
            }
            // Message boxes are answered Yes, so the deletion of E5 is confirmed.
            Assert.Equal(new[] { "Die Inventarnummer 'A1' existiert bereits!", "Möchten Sie das Objekt 'E5' wirklich löschen?" }, messages);
            Assert.Equal("D4", Application.OpenForms.OfType<ObjectForm>().Single().Text);
            Assert.False(CollectionObject.Exists("E5"));
            // Four objects after E5 is deleted: paid 1400 + 50 = 1450, and the estimates stay 990
            // and 1470 because D4 has none. The amounts use the current culture's decimal
            // separator.
            string totals = string.Format("4 Objekte, bezahlt {0:0.00} EUR, Schätzpreis {1:0.00} - {2:0.00} EUR", 1450, 990, 1470);
            Assert.Equal(totals, gallery.Controls.Find("totals", true).Single().Text);
            Assert.DoesNotContain("E5", ((ArchivBrowser)gallery.Controls.Find("archivBrowser1", true).Single()).HTMLPages.Single());
            gallery.Close();

            // A new gallery rebuilds everything from storage, so matching totals and D4's
            // thumbnail show that D4 was persisted.
            var again = new CollectionForm();
            again.Show();
            Application.DoEvents();
            Assert.Equal(totals, again.Controls.Find("totals", true).Single().Text);
            Assert.Contains("src='" + root + "_C/objects/D4/thumb.jpg'", ((ArchivBrowser)again.Controls.Find("archivBrowser1", true).Single()).HTMLPages.Single());
            using (var thumb = Image.FromFile(root + "_C/objects/D4/thumb.jpg"))
            {
                Assert.Equal(100, thumb.Height);
            }
        }
    }
}
