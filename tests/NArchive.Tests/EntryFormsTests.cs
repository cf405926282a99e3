/*
 * Drives the archive program's Windows Forms against a throwaway archive and checks what they
 * store. The constructor builds section Rom with category Kaiser, types Aug1 and Aug2, and a
 * picture a.jpg, all under a fresh temp folder. It also points the static Main.temporary and the
 * working directory there and starts a timer that answers message boxes with Yes. Tests fill named
 * controls of the entry, editor, search and overview forms, click their buttons, and then read the
 * result back through a fresh Environment. Dispose restores the static settings and deletes the
 * folder, and xUnit repeats this setup for every test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NArchiveCoding;
using NArchiveForms;
using NewArchive;
using Xunit;

namespace NArchive.Tests
{
    /// <summary>
    /// Adding entries by hand, editing them and the overview, on an archive of section "Rom" with the types Aug1 and Aug2
    /// </summary>
    public class EntryFormsTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own folder; the trailing "/" lets all paths below
        /// be built by plain concatenation, such as root + "Rom/Pictures/a.jpg".
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "narchive-" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// Main.temporary is static and shared by every form, so its value is kept here and put
        /// back in Dispose.
        /// </summary>
        private readonly string before = Main.temporary;
        /// <summary>
        /// Saved for the same reason: the constructor changes the process-wide working directory,
        /// and Dispose restores it.
        /// </summary>
        private readonly string directory = System.Environment.CurrentDirectory;
        private readonly DataSetting ds;
        /// <summary>
        /// A Windows Forms timer fires on the UI thread only while messages are pumped. A modal
        /// message box runs its own message loop, so boxes opened inside PerformClick are still
        /// answered every 50 ms.
        /// </summary>
        private readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };

        public EntryFormsTests()
        {
            // The working directory is set inside root, so any relative path the forms use
            // resolves inside the test folder and is deleted with it.
            Directory.CreateDirectory(root + "program");
            System.Environment.CurrentDirectory = root + "program";
            ds = new DataSetting(root);
            // The category is added before the types that name it as their category.
            ds.AddSection("Rom");
            ds.AddCategorie("Rom", "Kaiser");
            ds.AddType("Rom", "Aug1", "Kaiser", "", "");
            ds.AddType("Rom", "Aug2", "Kaiser", "", "");
            using (var picture = new Bitmap(2, 2))
            {
                // This 2×2 picture is the a.jpg that later tests find in Rom/Pictures and expect
                // to be kept.
                picture.Save(root + "Rom/Pictures/a.jpg");
            }
            // Set before any form is created, so every form sees the test folder.
            Main.temporary = root;
            // every message box is answered with Yes (OK)
            answer.Tick += (sender, e) =>
            {
                // Message boxes are matched by type name. ToList copies the list first, because
                // setting DialogResult closes the form and changes OpenForms while it would still
                // be enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    form.DialogResult = DialogResult.Yes;
                }
            };
            answer.Start();
        }

        public void Dispose()
        {
            // The timer is stopped first, so no tick touches a form while the forms are being
            // disposed.
            answer.Stop();
            // 800 ms of pumping lets pending closes and delayed UI work finish before disposal.
            Pump(800);
            // ToList is needed because disposing a form removes it from OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Main.temporary = before;
            // The working directory is moved out of root before the delete, so root/program is not
            // in use while it is removed.
            System.Environment.CurrentDirectory = directory;
            Directory.Delete(root, true);
        }

        private static void Pump(int ms)
        {
            // Runs ms/20 rounds of event pumping with a 20 ms sleep, e.g. 800 gives 40 rounds; a
            // value under 20 pumps nothing.
            for (int i = 0; i < ms / 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches every nested control. A name that is not found throws at [0] and fails the
            // test.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Each access builds a new Environment over root, so assertions read the archive as the
        /// forms left it at that moment.
        /// </summary>
        private NArchiveCoding.Environment Archive => new NArchiveCoding.Environment(root);

        private ManuelleEingabe OpenInput(string type)
        {
            var me = new ManuelleEingabe(false, 1);
            me.Show();
            // Pumping once after Show lets the form's load handling run before the section and
            // type boxes are set.
            Application.DoEvents();
            Find<ArchivSectionsBox>(me, "archivSectionsBox1").Section = "Rom";
            Find<CategoriesInSectionsBox>(me, "categoriesInSectionsBox1").Categorie = type;
            return me;
        }

        private static void Take(ManuelleEingabe me, string tab)
        {
            var tabs = Find<TabControl>(me, "tabControl1");
            // The selected tab decides which kind of entry "uebernehmen" stores, as the tests
            // show: muenzhandel gives trade, literatur gives literature, and so on.
            tabs.SelectedTab = tabs.TabPages[tab];
            Find<Button>(me, "uebernehmen").PerformClick();
        }

        [Fact]
        public void ManualInputAddsAnEntryOfEachKind()
        {
            var me = OpenInput("Aug1");
            var type = Find<CategoriesInSectionsBox>(me, "categoriesInSectionsBox1").TextBox;
            // The type name must fit inside the visible width of its text box.
            Assert.True(TextRenderer.MeasureText("Aug1", type.Font).Width < type.ClientSize.Width, "the type can be read");
            Find<ComboBox>(me, "seller_txt").Text = "Künker";
            Find<TextBox>(me, "auction_txt").Text = "A 300";
            Find<DigitTextBox>(me, "estimate_txt").DoubleValue = 500;
            var date = Find<DateControl>(me, "dateControl1");
            date.Day = 3;
            date.Month = 5;
            date.Year = 2018;
            // With the year 2018 this first take stores a current trade entry.
            Take(me, "muenzhandel");
            date.Year = 1995;
            // Focusing the date control and then leaving it makes the form recompute box_m_art
            // from the new year 1995.
            date.Focus();
            Find<TextBox>(me, "auction_txt").Focus();
            Assert.Equal("Bis 1999", Find<ComboBox>(me, "box_m_art").Text);
            Find<TextBox>(me, "auction_txt").Text = "A 50";
            // With box_m_art at "Bis 1999", this second take lands in the old-trade list, as the
            // check on OldTrade below shows.
            Take(me, "muenzhandel");
            Find<TextBox>(me, "autor_txt").Text = "Mommsen";
            Take(me, "literatur");
            Find<TextBox>(me, "designation_txt").Text = "Schatz von Trier";
            Take(me, "funde");
            Find<TextBox>(me, "museum_txt").Text = "Münzkabinett";
            // The grid row becomes the museum entry's single publication, with the link in its
            // second cell.
            Find<DataGridView>(me, "dataGridView1").Rows.Add("Katalog", "http://katalog.example");
            Take(me, "museen");
            Find<TextBox>(me, "forum_txt").Text = "Numis";
            Take(me, "foren");
            Find<RichTextBox>(me, "kind_txt").Text = "Fälschung";
            Take(me, "sonstiges");
            // closed right after "Übernehmen", before its bar is reset: nothing is left unhandled (that would end the program)
            var unhandled = new System.Collections.Generic.List<object>();
            // Collects exceptions from any thread during the close, since an unhandled one would
            // otherwise end the test process.
            UnhandledExceptionEventHandler note = (sender, e) => unhandled.Add(e.ExceptionObject);
            AppDomain.CurrentDomain.UnhandledException += note;
            me.Close();
            // One second of pumping lets any delayed work triggered by the close run before the
            // handler is detached.
            Pump(1000);
            AppDomain.CurrentDomain.UnhandledException -= note;
            Assert.Empty(unhandled);

            var archive = Archive;
            var trade = archive.Trade_SingleSearch("Rom", "Aug1").TradeEntrys.Single();
            // The values are compared as boxed objects, so Year must come back as the int 2018 and
            // Estimate as the double 500.0.
            Assert.Equal(new object[] { "Künker", "A 300", 2018, 500.0 }, new object[] { trade.Seller, trade.Auction, trade.Year, trade.Estimate });
            Assert.Equal("A 50", archive.OldTrade_SingleSearch("Rom", "Aug1").TradeEntrys.Single().Auction);
            Assert.Equal("Mommsen", archive.Literature_SingleSearch("Rom", "Aug1").LiteratureEntrys.Single().Autor);
            Assert.Equal("Schatz von Trier", archive.Finds_SingleSearch("Rom", "Aug1").FindsEntry.Single().Designation);
            var museum = archive.Museums_SingleSearch("Rom", "Aug1").MuseumsEntry.Single();
            Assert.Equal("Münzkabinett", museum.Museum);
            Assert.Equal("http://katalog.example", museum.Publications.Single().Link);
            Assert.Equal("Numis", archive.Forums_SingleSearch("Rom", "Aug1").ForumsEntry.Single().Forum);
            Assert.Equal("Fälschung", archive.Others_SingleSearch("Rom", "Aug1").OthersEntry.Single().Kind);
        }

        [Fact]
        public void AnEntryForSeveralTypesIsFoundForEachOnlyWithLots()
        {
            // A slash-separated type string makes one entry that belongs to both Aug1 and Aug2.
            var me = OpenInput("Aug1/Aug2");
            Find<TextBox>(me, "auction_txt").Text = "A 400";
            Find<DateControl>(me, "dateControl1").Year = 2018;
            Take(me, "muenzhandel");
            using (var window = new MainWindow(root))
            {
                // Each tuple pairs a search control with the name of its type box, which differs
                // between the two controls.
                foreach (var (control, type) in new[] { (typeof(TradeSearchControl), "comboBox2"), (typeof(GeneralSearchControl), "categoriesInSectionsBox1") })
                {
                    Control search = window.Search(control);
                    window.Find<CategoriesInSectionsBox>(search, type).Categorie = "Aug1";
                    // Without lots, the two-type entry gives "Keine Treffer" for Aug1. With lots
                    // it gives one hit.
                    foreach (bool lots in new[] { false, true })
                    {
                        window.Find<CheckBox>(search, "addLots").Checked = lots;
                        // The control is typed only as Control, so Start is found by reflection.
                        // GetMethod without flags finds public methods only.
                        search.GetType().GetMethod("Start").Invoke(search, null);
                        Assert.Equal(lots ? "1 Treffer (Seite 1 von 1)" : "Keine Treffer", window.Find<Label>(search, "mainlabel").Text);
                    }
                    // Checked after the last run of the loop, which had lots switched on.
                    Assert.Contains("A 400", window.Find<ArchivBrowser>(search, "archivBrowser1").HTMLPages.Single());
                }
            }
        }

        [Fact]
        public void AnEmptyTypeIsRefusedWithTheCodesMessage()
        {
            var me = OpenInput("");
            Find<TextBox>(me, "autor_txt").Text = "Mommsen";
            Take(me, "literatur");
            // The refusal text is read from the first child control of the temporary info form.
            Assert.Contains(Application.OpenForms.OfType<TempInfoForm>(), f => f.Controls[0].Text == "Der Eintrag konnte nicht archiviert werden! Bitte prüfen sie ihre Eingaben!");
            // Searching "all" types shows that the refused entry was not stored under any type.
            Assert.Empty(Archive.Literature_Search("Rom", "all", new SearchSettings()).LiteratureEntrys);
        }

        [Fact]
        public void ManualInputKeepsTheTypedValuesAndShowsArchivedPictures()
        {
            var me = OpenInput("Aug1");
            Find<ComboBox>(me, "seller_txt").Text = "Künker";
            // A bare file name is resolved against the section's Pictures folder, as the image
            // location shows.
            Find<TextBox>(me, "picturepath_txt").Text = "a.jpg";
            Assert.Equal(root + "Rom/Pictures/a.jpg", Find<PictureBox>(me, "pictureBox").ImageLocation);
            Pump(200);
            // Mono's PictureBox refuses a second picture while it still loads one: the path is not kept here
            Find<Button>(me, "button3").PerformClick();
            Pump(200);
            me.Close();
            Pump(200);
            // After the form is closed and reopened, it still shows the seller typed before.
            me = OpenInput("Aug1");
            Assert.Equal("Künker", Find<ComboBox>(me, "seller_txt").Text);
        }

        /// <summary>
        /// Takes a "sonstiges" entry "mit Bild" of type Aug1 whose picture b.jpg was chosen in the file dialog
        /// </summary>
        private ManuelleEingabe TakeWithThePictureOfTheFileDialog()
        {
            // b.jpg lies outside the section folder, so it is taken as a picture chosen from the
            // disk.
            File.Copy(root + "Rom/Pictures/a.jpg", root + "b.jpg");
            var me = OpenInput("Aug1");
            // The private field ofd is read by reflection, so its FileName can be set without
            // showing the dialog.
            var ofd = (OpenFileDialog)typeof(ManuelleEingabe).GetField("ofd", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(me);
            ofd.FileName = root + "b.jpg";
            // The text box gets the same full path as the dialog, which is how the form recognises
            // a dialog pick here.
            Find<TextBox>(me, "picturepath_txt").Text = ofd.FileName;
            Find<RichTextBox>(me, "kind_txt").Text = "mit Bild";
            Take(me, "sonstiges");
            return me;
        }

        [Fact]
        public void PicturesOfTheFileDialogGoOnlyToTheEntriesTheyWereChosenFor()
        {
            var me = TakeWithThePictureOfTheFileDialog();
            Pump(200);
            // After button3 and new text, the second take must not carry over the picture of the
            // first entry.
            Find<Button>(me, "button3").PerformClick();
            Find<RichTextBox>(me, "kind_txt").Text = "ohne Bild";
            Take(me, "sonstiges");
            var entries = Archive.Others_SingleSearch("Rom", "Aug1").OthersEntry;
            // The first entry's single picture name must exist as a file in Rom/Pictures.
            Assert.True(File.Exists(root + "Rom/Pictures/" + entries.Single(o => o.Kind == "mit Bild").PicturePath.Single()));
            // An entry without a picture stores one empty path rather than none.
            Assert.Equal(new[] { "" }, entries.Single(o => o.Kind == "ohne Bild").PicturePath);
        }

        [Fact]
        public void ARefusedEntryWithAWebPictureTakesBackItsOwnPictureOnly()
        {
            File.Copy(root + "Rom/Pictures/a.jpg", root + "c.jpg");
            var me = TakeWithThePictureOfTheFileDialog();
            // The full path of the copy archived for the first entry, which must survive the
            // refused take below.
            string kept = root + "Rom/Pictures/" + Archive.Others_SingleSearch("Rom", "Aug1").OthersEntry.Single().PicturePath.Single();
            Pump(200);
            // a type the section does not know: the entry is refused after its picture was fetched from the address
            Find<CategoriesInSectionsBox>(me, "categoriesInSectionsBox1").Categorie = "Aug9";
            Find<TextBox>(me, "picturepath_txt").Text = new Uri(root + "c.jpg").AbsoluteUri;
            Take(me, "sonstiges");
            // Both lists are sorted because GetFiles gives no fixed order. Only a.jpg and the
            // first entry's picture may remain, so the copy fetched for the refused entry has been
            // removed.
            Assert.Equal(new[] { root + "Rom/Pictures/a.jpg", kept }.OrderBy(p => p), Directory.GetFiles(root + "Rom/Pictures").OrderBy(p => p));
        }

        private EditEntries OpenEditor(string type)
        {
            var eb = new EditEntries(false);
            eb.Show();
            Application.DoEvents();
            Find<ArchivSectionsBox>(eb, "section_txt").Section = "Rom";
            Find<CategoriesInSectionsBox>(eb, "categoriesInSectionsBox1").Categorie = type;
            Load(eb);
            return eb;
        }

        /// <summary>
        /// Clicks the "..." label that loads the entries of the type
        /// </summary>
        private static void Load(EditEntries eb)
        {
            // A Label has no PerformClick, so the protected OnClick of Control is invoked by
            // reflection to raise the Click event.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Label>(eb, "button4"), new object[] { EventArgs.Empty });
        }

        private void RegisterTwoSales()
        {
            // Two sales of Aug1: the first has picture a.jpg and the second has an empty picture
            // path.
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "a.jpg" }, "Künker", "A 300", "12", 2018, 5, 3, 500, 400, 650, "EUR", false, "", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "" }, "Rauch", "A 9", "1", 2021, 1, 15, 200, 0, 250, "EUR", false, "", "Denar", "");
        }

        /// <summary>
        /// Gives "seller auction" strings in the order the archive returns the entries.
        /// </summary>
        private string[] Auctions(string type) => Archive.Trade_SingleSearch("Rom", type).TradeEntrys.Select(t => t.Seller + " " + t.Auction).ToArray();

        [Fact]
        public void EditingChangesDeletesAndSavesEntries()
        {
            RegisterTwoSales();
            var eb = OpenEditor("Aug1");
            var grid = Find<DataGridView>(eb, "dataGridView1");
            Assert.Equal(2, grid.Rows.Count);
            // Cell 5 holds the auction, so the first row's auction is changed; ticking the first
            // cell of row 1 and clicking button6, then button7, leaves only the edited first sale.
            grid.Rows[0].Cells[5].Value = "A 301";
            grid.Rows[1].Cells[0].Value = true;
            Find<Button>(eb, "button6").PerformClick();
            Find<Button>(eb, "button7").PerformClick();
            Assert.Equal(new[] { "Künker A 301" }, Auctions("Aug1"));
            // Editing a row keeps its stored picture path.
            Assert.Equal(new[] { "a.jpg" }, Archive.Trade_SingleSearch("Rom", "Aug1").TradeEntrys.Single().PicturePath);
        }

        [Fact]
        public void BadCellsTurnRedAndAreSavedOnceMended()
        {
            RegisterTwoSales();
            var eb = OpenEditor("Aug1");
            var grid = Find<DataGridView>(eb, "dataGridView1");
            // A non-numeric value in cell 8 makes that row's save fail, while the valid row is
            // still stored.
            grid.Rows[1].Cells[8].Value = "viel";
            Find<Button>(eb, "button7").PerformClick();
            Assert.Equal(new[] { "Künker A 300" }, Auctions("Aug1"));
            // After the save, the refused row is shown as row 0 with its bad cell marked red.
            Assert.Equal(Color.Red, grid.Rows[0].Cells[8].Style.BackColor);
            grid.Rows[0].Cells[8].Value = "210";
            // Once the value is corrected, button5 saves it and both sales are in the archive
            // again.
            Find<Button>(eb, "button5").PerformClick();
            Assert.Equal(new[] { "Künker A 300", "Rauch A 9" }, Auctions("Aug1"));
        }

        [Fact]
        public void SwitchingKindOrLoadingATypeWithoutFileLosesAndDoublesNothing()
        {
            RegisterTwoSales();
            var eb = OpenEditor("Aug1");
            // btn_oth switches to the other-entries view, recognisable by its "Art" column. Saving
            // there must not touch the two trade entries.
            Find<Button>(eb, "btn_oth").PerformClick();
            Assert.Equal("Art", Find<DataGridView>(eb, "dataGridView1").Columns[4].HeaderText);
            Find<Button>(eb, "button7").PerformClick();
            Assert.Equal(2, Auctions("Aug1").Length);

            Find<Button>(eb, "btn_tr2000").PerformClick();
            Load(eb);
            // Aug9 is not a type of the section, so loading it gives an empty grid.
            Find<CategoriesInSectionsBox>(eb, "categoriesInSectionsBox1").Categorie = "Aug9";
            Load(eb);
            Assert.Equal(0, Find<DataGridView>(eb, "dataGridView1").Rows.Count);
            Find<Button>(eb, "button7").PerformClick();
            Assert.Equal(2, Auctions("Aug1").Length);
            // Saving the empty grid of an unknown type creates no trade file for it.
            Assert.False(File.Exists(root + "Rom/trade/RomAug9"));
        }

        [Fact]
        public void ReloadingKeepsOneChangeHandler()
        {
            RegisterTwoSales();
            var eb = OpenEditor("Aug1");
            Load(eb);
            var grid = Find<DataGridView>(eb, "dataGridView1");
            // Handlers live in Component.Events under a private static key object. The key's field
            // is found by a lowercase name substring rather than an exact name.
            var key = typeof(DataGridView).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.Name.ToLower().Contains("cellvaluechanged")).GetValue(null);
            var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
            // Two loads of the same type must leave exactly one CellValueChanged handler attached.
            Assert.Single(events[key].GetInvocationList());
        }

        [Fact]
        public void EditingOpensFromTheMainWindowOnlyAfterSignIn()
        {
            var form = new Form1();
            form.Show();
            var edit = form.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == NArchiveSet.Strings.General.EditEntries);
            // An empty password must keep the editor closed; a non-empty one opens it.
            foreach (string password in new[] { "", "geheim" })
            {
                // The handler is declared as null first, so the lambda can remove itself once it
                // has answered one password form.
                EventHandler signIn = null;
                signIn = (sender, e) =>
                {
                    var pf = Application.OpenForms.OfType<PasswordForm>().FirstOrDefault();
                    // Ticks before the password form opens do nothing.
                    if (pf == null) return;
                    answer.Tick -= signIn;
                    Find<TextBox>(pf, "username").Text = "jdoe";
                    Find<TextBox>(pf, "password").Text = password;
                    pf.DialogResult = DialogResult.OK;
                };
                answer.Tick += signIn;
                edit.PerformClick();
                Assert.Equal(password != "", Application.OpenForms.OfType<EditEntries>().Any());
            }
        }

        [Fact]
        public void OverviewShowsTheTypesAndDetailsUpdateTheMaps()
        {
            // Aug3 gets a picture by full path, so the overview shows a picture address for it.
            ds.AddType("Rom", "Aug3", "Kaiser", "", root + "Rom/Pictures/a.jpg");
            var form = new Form1();
            form.Show();
            form.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == NArchiveSet.Strings.General.Overview).PerformClick();
            Application.DoEvents();
            Assert.Equal(NArchiveSet.Strings.WindowsTitle.ArchiveOverview, form.Text);
            var overview = Find<OverviewControl>(form, "OverviewControl");
            string page = overview.overviewBrowser1.Controls.OfType<ArchivBrowser>().Single().HTMLPages.Single();
            Assert.Contains("Aug1", page);
            Assert.Contains("Aug2", page);
            // The page must contain the picture's file URI directly followed by a quote, and no
            // attribute whose value ends in a bare "Pictures/".
            Assert.Contains(new Uri(root + "Rom/Pictures/a.jpg").AbsoluteUri + "'", page);
            Assert.DoesNotContain("Pictures/'", page);

            Find<Button>(overview, "button3").PerformClick();
            var details = Application.OpenForms.OfType<DetailsForm>().Single();
            // Saving before any change must not create the mints table file.
            details.Save();
            Assert.False(File.Exists(root + "Rom/tbl/mi"));
            var mints = Find<DataGridView>(details, NArchiveSet.Strings.General.Mints);
            int row = mints.Rows.Add();
            mints.Rows[row].Cells[0].Value = "Lugdunum";
            // The new row gets a mint name in cell 0 and a value in cell 4 before it is saved.
            mints.Rows[row].Cells[4].Value = "45";
            Find<Button>(details, "save").PerformClick();
            // GeneralInfo reads the saved table back, and the maps page of the overview now lists
            // the mint in a table cell.
            Assert.Equal("Lugdunum", new GeneralInfo("Rom").Mints.Single().Mint);
            Assert.Contains("<td>Lugdunum</td>", Find<MapsControl>(overview, "mapsControl1").Controls.OfType<ArchivBrowser>().Single().HTMLPages.Single());
        }
    }
}
