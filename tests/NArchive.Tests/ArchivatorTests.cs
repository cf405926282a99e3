/*
 * Drives the Archivator window end to end on a fresh temporary archive, asking a LotRecordsService
 * started on a free local port. The constructor builds section "Rom" with one category and one
 * type, writes the service address into #archivator/server, points the static Main.temporary at
 * the archive and shows the form; Dispose undoes these steps. A WinForms timer answers the modal
 * windows that click handlers open and block on, and records message box texts in messages.
 * Reflection helpers read private controls and call click handlers by name, and Search pumps
 * messages until the background listing ends, so grid contents are final before a test reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LotRecords;
using NArchiveCoding;
using NArchiveTools;
using Xunit;

namespace NArchive.Tests
{
    /// <summary>
    /// Archivator on an archive with section "Rom" (category "Kaiser", type "Aug1"), asking the stand-in record service
    /// </summary>
    public class ArchivatorTests : IDisposable
    {
        /// <summary>
        /// Each test class instance gets its own folder named by a new GUID; the trailing slash is
        /// needed because the code builds sub-paths by plain string concatenation.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "narchive-" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// Main.temporary is static and the constructor overwrites it, so the previous value is
        /// kept here for Dispose to restore.
        /// </summary>
        private readonly string before = Main.temporary;
        /// <summary>
        /// Port 0 makes the service pick a free loopback port; it reads lots.txt and pictures/ from
        /// the test binary's folder.
        /// </summary>
        private readonly LotRecordsService service = new LotRecordsService(AppDomain.CurrentDomain.BaseDirectory, 0);
        private readonly Archivator form;
        /// <summary>
        /// Answers for dialogs, keyed by the dialog's exact runtime type; registering again for the
        /// same type replaces the earlier answer.
        /// </summary>
        private readonly Dictionary<Type, Action<Form>> answers = new Dictionary<Type, Action<Form>>();
        /// <summary>
        /// Texts of every message box the timer confirmed, in order; tests compare against the
        /// whole list, so any unexpected box makes them fail.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks through the UI message loop, so it only fires while a modal loop
        /// or Application.DoEvents is pumping, which is exactly when a handler waits on ShowDialog.
        /// </summary>
        private readonly System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 };

        public ArchivatorTests()
        {
            // Creating #archivator also creates the root folder, so the server file below can be
            // written into it.
            Directory.CreateDirectory(root + "#archivator");
            var ds = new DataSetting(root);
            ds.AddSection("Rom");
            ds.AddCategorie("Rom", "Kaiser");
            ds.AddType("Rom", "Aug1", "Kaiser", "", "");
            // The form takes the address of the record service from this file.
            File.WriteAllText(root + "#archivator/server", service.Address);
            // Set before the Archivator is constructed so the form works on this archive and not
            // on the previous one.
            Main.temporary = root;
            // answers the windows opened modally: a message box is noted and confirmed, a dialog is filled by its answer and confirmed
            answering.Tick += (sender, e) =>
            {
                // ToList takes a snapshot because setting DialogResult closes forms and changes
                // Application.OpenForms during the loop. Only modal, visible forms without a
                // result yet are handled, so a form answered on an earlier tick is not answered
                // again.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    // Message boxes are recognised by having a private instance field named
                    // msgbox_text, not by their type; its value is what gets recorded.
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        messages.Add((string)text.GetValue(open));
                    else if (answers.ContainsKey(open.GetType()))
                        answers[open.GetType()](open);
                    else
                        continue;
                    // Message boxes get Yes, so confirmation questions are accepted; filled
                    // dialogs get OK. A modal form with no registered answer is skipped by the
                    // continue above and stays open.
                    open.DialogResult = text == null ? DialogResult.OK : DialogResult.Yes;
                }
            };
            // Started before the form is shown, so dialogs that appear while the form shows or
            // loads can be answered too.
            answering.Start();
            form = new Archivator();
            form.Show();
            // Lets Load and other pending messages run before the first test step touches the
            // form.
            Application.DoEvents();
        }

        /// <summary>
        /// The timer is disposed first so no dialog is answered while the form closes; the service
        /// stops before the archive folder is deleted, and the static path is restored for later
        /// tests.
        /// </summary>
        public void Dispose()
        {
            answering.Dispose();
            form.Close();
            form.Dispose();
            service.Dispose();
            Main.temporary = before;
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Wraps a typed answer into the untyped dictionary; since the key is typeof(T), the cast
        /// inside only ever sees forms of that type.
        /// </summary>
        private void Answer<T>(Action<T> answer) where T : Form
        {
            answers[typeof(T)] = f => answer((T)f);
        }

        /// <summary>
        /// Reads a field of the form by name, public or not; an unknown name makes GetField return
        /// null and the call then throws.
        /// </summary>
        private T Field<T>(string name)
        {
            return (T)typeof(Archivator).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Calls the named non-public handler with a null sender and empty arguments, as a button
        /// click would, then pumps messages so the resulting UI updates happen before the test
        /// continues.
        /// </summary>
        private void Click(string handler)
        {
            typeof(Archivator).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// Types the text into the dialog's control held by the field
        /// </summary>
        private static void Fill(Form dialog, string field, string text)
        {
            ((Control)dialog.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = text;
        }

        /// <summary>
        /// Clicks the entry of the menu's item for a list, link or object: "Umbenennen", "Laden", "Löschen" or the section to compare with
        /// </summary>
        private void Menu(string menu, string item, params string[] path)
        {
            // The named entry under the menu gives the first submenu; every later path element but
            // the last names a further submenu and the last is clicked. For Menu("einzellisten",
            // "Moneta", "Mit Sektion abgleichen", "Rom") the list entry "Moneta" opens, then its
            // compare submenu, and "Rom" is clicked. A missing entry makes items null or First
            // throw.
            ToolStripItemCollection items = Field<ToolStripMenuItem>(menu).DropDownItems[item] is ToolStripMenuItem m ? m.DropDownItems : null;
            foreach (string text in path.Take(path.Length - 1))
                items = ((ToolStripMenuItem)items.Cast<ToolStripItem>().First(i => i.Text == text)).DropDownItems;
            items.Cast<ToolStripItem>().First(i => i.Text == path.Last()).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The result grid of listed lots.
        /// </summary>
        private DataGridView Grid => Field<DataGridView>("dataGridView1");

        /// <summary>
        /// Reads one column from every row as text, using the enum value as the cell index; null
        /// values become "" through Convert.ToString.
        /// </summary>
        private string[] Column(Archivator.Synth.ListCollumns column)
        {
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[(int)column].Value)).ToArray();
        }

        /// <summary>
        /// Lists the lots of the routine (or of the list pages at the URL) over the IDs, as "Suchen" does, and waits for the end
        /// </summary>
        private void Search(string routineOrUrl, int from, int to, string term = "")
        {
            // A leading "http" marks a URL; anything else is taken as a routine name. The input
            // not in use is emptied, and radioButton2 is checked for a routine, radioButton1 for a
            // URL.
            bool byRoutine = !routineOrUrl.StartsWith("http");
            Field<RadioButton>("radioButton2").Checked = byRoutine;
            Field<RadioButton>("radioButton1").Checked = !byRoutine;
            Field<ComboBox>("comboBox1").Text = byRoutine ? routineOrUrl : "";
            Field<TextBox>("textBox2").Text = byRoutine ? "" : routineOrUrl;
            Field<TextBox>("txt_suchbegriff").Text = term;
            Field<NumericUpDown>("numericUpDown1").Value = from;
            Field<NumericUpDown>("numericUpDown2").Value = to;
            // button1 starts the listing in the background; the loop keeps pumping so grid updates
            // and timer-answered dialogs proceed, and the short sleep keeps it from spinning. The
            // final DoEvents handles messages posted as the listing ends.
            Click("button1_Click");
            while (form.sy.ListingIsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        [Fact]
        public void SearchByRoutineFillsTheGridWithTheLotsOfTheIDs()
        {
            // The routine list comes from the service in the order routines first occur in
            // lots.txt.
            Assert.Equal(new[] { "nummus", "moneta" }, (string[])Field<ComboBox>("comboBox1").DataSource);
            // IDs 101 to 102 inclusive: the expected lot numbers are three lots of the first
            // auction followed by two of the second.
            Search("nummus", 101, 102);
            Assert.Equal(new[] { "1", "2", "3", "1", "2" }, Column(Archivator.Synth.ListCollumns.LotNumber));
            DataGridViewRow first = Grid.Rows[0];
            // Cells 2 to 11 hold seller, auction, lot, the date as day-month-year text, estimate,
            // start price and result as doubles, currency, the unsold flag and the short
            // description.
            Assert.Equal(new object[] { "Nummus Auktionen", "Auktion 101", "1", "12-3-2021", 300d, 200d, 420d, "EUR", false, "Augustus, Denar, Lugdunum" },
                first.Cells.Cast<DataGridViewCell>().Skip(2).Take(10).Select(c => c.Value).ToArray());
            // The service sends picture URLs prefixed with its own address; the grid keeps them
            // joined by "|".
            Assert.Equal(service.Address + "/pictures/a.jpg|" + service.Address + "/pictures/b.jpg", first.Cells[(int)Archivator.Synth.ListCollumns.PicturePath].Value.ToString());
            Assert.Equal("https://nummus.example/auction/101/lot/1", first.Cells[(int)Archivator.Synth.ListCollumns.Source].Value);
            // The picture column holds a bitmap scaled to 48 pixels wide.
            Assert.Equal(48, ((Bitmap)first.Cells[(int)Archivator.Synth.ListCollumns.Picture].Value).Width);
            // The "is true" pattern checks the boxed bool without a cast that would throw on null.
            Assert.True(Grid.Rows[1].Cells[(int)Archivator.Synth.ListCollumns.Unsold].Value is true);
            // label2 shows the number of rows.
            Assert.Equal("5", Field<Label>("label2").Text);

            // With a search term only the two lots whose descriptions contain it remain.
            Search("nummus", 101, 102, "Denar, Lugdunum");
            Assert.Equal(new[] { "Augustus, Denar, Lugdunum", "Tiberius, Denar, Lugdunum" }, Column(Archivator.Synth.ListCollumns.ShortDescription));
        }
    

        [Fact]
        public void FilterKeepsTheMatchingRowsAndSearchFindsTheNextOne()
        {
            // Listing by URL replaces [id] with each ID and reads the service's list page per ID;
            // it yields the same five lots as listing by routine.
            Search(service.Address + "/list/nummus/[id]", 101, 102);
            Assert.Equal(new[] { "1", "2", "3", "1", "2" }, Column(Archivator.Synth.ListCollumns.LotNumber));
            // Row 0 gets an explicit white background; the filter below with OnlyWihoutColor still
            // keeps it, so white counts as no colour.
            Grid.Rows[0].DefaultCellStyle.BackColor = Color.White;
            // The requirement is upper case while the descriptions are not, so the expected result
            // shows the match ignores case.
            Answer<ListFilterForm>(f => f.FilterSet = new ListFilterForm.FilterSettings { DescriptionReqirementEnabled = true, DescriptionReqirement = new[] { "DENAR" }, OnlyWihoutColor = true });
            Click("button12_Click");
            Assert.Equal(new[] { "Augustus, Denar, Lugdunum", "Tiberius, Denar, Lugdunum" }, Column(Archivator.Synth.ListCollumns.ShortDescription));

            // button16 opens the find dialog without a modal loop, so the timer leaves it alone
            // and the test drives it through its accept button.
            Click("button16_Click");
            var find = Application.OpenForms.OfType<ListFilterForm>().Single();
            // Lower-case seller text and OnlyUnsold together match only row 1, which gets
            // selected.
            find.FilterSet = new ListFilterForm.FilterSettings { SellerReqirementEnabled = true, SellerReqirement = new[] { "nummus" }, OnlyUnsold = true };
            ((Button)find.AcceptButton).PerformClick();
            Assert.Equal(new[] { 1 }, Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            // the match was the last row: searching on finds nothing, then starts again at the top
            Grid.ClearSelection();
            ((Button)find.AcceptButton).PerformClick();
            // The first search past the last match gives no message box.
            Assert.Empty(messages);
            ((Button)find.AcceptButton).PerformClick();
            // The second one reports reaching the starting point and selects row 1 again, so the
            // search wraps around.
            Assert.Equal(new[] { "Die Suche hat ihren Anfangspunkt erreicht!" }, messages);
            Assert.Equal(new[] { 1 }, Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            find.Close();

            // Excluding the seller with different case removes all five rows, and the count label
            // follows.
            Answer<ListFilterForm>(f => f.FilterSet = new ListFilterForm.FilterSettings { SellerExcludeEnabled = true, SellerExclude = new[] { "Nummus" } });
            Click("button12_Click");
            Assert.Equal(0, Grid.Rows.Count);
            Assert.Equal("0", Field<Label>("label2").Text);
        }

        [Fact]
        public void SavedListLoadsAgainWithColoursAndComparesItsSourcesWithASection()
        {
            // This range yields three rows, as the colour check after loading shows.
            Search("moneta", 55, 56);
            Grid.Rows[0].DefaultCellStyle.BackColor = Color.Blue;
            // Snapshot of every row's cells as text, leaving out columns 0, 1 and 13, to compare
            // with the reloaded list.
            string[][] cells = Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Where(c => c.ColumnIndex > 1 && c.ColumnIndex != 13).Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
            // Names the save dialog receives in order: the first save takes "Moneta"; the second
            // is refused for "Moneta" and for "", each refusal showing a message box and the
            // dialog again, and finally succeeds with "Nummus".
            var names = new Queue<string>(new[] { "Moneta", "Moneta", "", "Nummus" });
            Answer<SaveListForm>(f => Fill(f, "name", names.Dequeue()));
            Click("button4_Click");
            Search("nummus", 101, 101);
            Click("button4_Click");
            Assert.Equal(new[] { "Der Name 'Moneta' existiert bereits!", "Der Name '' existiert bereits!" }, messages);
            // button15 empties the grid, so the rows seen after loading come only from the saved
            // list.
            Click("button15_Click");
            Assert.Equal(0, Grid.Rows.Count);

            Menu("einzellisten", "Moneta", "Laden");
            Assert.Equal(cells, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Where(c => c.ColumnIndex > 1 && c.ColumnIndex != 13).Select(c => Convert.ToString(c.Value)).ToArray()).ToArray());
            // Row 0 comes back blue, row 1 with an empty colour (ARGB 0) and row 2 yellow.
            Assert.Equal(new[] { Color.Blue.ToArgb(), 0, Color.Yellow.ToArgb() }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor.ToArgb()));
            // Picture paths in a loaded list point to local files that exist.
            Assert.All(Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[(int)Archivator.Synth.ListCollumns.PicturePath].Value.ToString()), path => Assert.True(File.Exists(path)));

            // Rom.arc-sources lists sources already used in section Rom; one of the three sources
            // in the list is written here.
            File.WriteAllLines(root + "#archivator/Rom.arc-sources", new[] { "https://moneta.example/55/10" });
            // Comparing reports the one source found and the two not found.
            Menu("einzellisten", "Moneta", "Mit Sektion abgleichen", "Rom");
            Assert.Contains("1 der Quellen in der Liste wurden in Rom bereits verwendet", messages.Last());
            Assert.Contains("2 der Quellen wurden in Rom nicht gefunden", messages.Last());
        }

        [Fact]
        public void ReadLotIsRegisteredInTheSectionWithANewTypeAndItsPicture()
        {
            // button6 reads the single lot at this URL into the entry fields.
            Field<TextBox>("textBox1").Text = "https://nummus.example/auction/101/lot/3";
            Click("button6_Click");
            Assert.Equal("Nero, Sesterz, Rom", Field<GeneralTextBox>("ca_description_txt").StringValue);
            Assert.Equal(1500, Field<NArchiveForms.DigitTextBox>("result_txt").DoubleValue);
            Assert.Equal(2021, Field<NArchiveForms.DateControl>("dateControl1").Year);
            Field<GeneralTextBox>("ca_nr_txt").StringValue = "Nero1";
            // The category is given through the SingleArchivator dialog that button7 opens while
            // it registers the entry under type "Nero1".
            Answer<SingleArchivator>(f => Fill(f, "categorie", "Kaiser"));
            Click("button7_Click");

            // The grid showed the date as day-month-year; in the archive it is stored as separate
            // year, month and day.
            TradeEntry entry = Trade.Search("Rom", "Nero1").TradeEntrys.Single();
            Assert.Equal(new object[] { "Nummus Auktionen", "Auktion 101", "3", 2021, 3, 12, 1200d, 900d, 1500d, "EUR", false },
                new object[] { entry.Seller, entry.Auction, entry.Lot, entry.Year, entry.Month, entry.Day, entry.Estimate, entry.Startprice, entry.Result, entry.Currency, entry.NotSold });
            // The picture is copied into the section's Pictures folder and referenced by its name
            // there.
            Assert.True(File.Exists(root + "Rom/Pictures/" + entry.PicturePath.Single()));
            Assert.Contains("Nero1", Main.GetCCTypesByFile("Rom", "Kaiser"));
            // Registering appends the lot's source URL to the section's sources file.
            Assert.Equal(new[] { "https://nummus.example/auction/101/lot/3" }, File.ReadAllLines(root + "#archivator/Rom.arc-sources"));
            // dataGridView2 logs what was archived; cells 1 and 2 hold section and category.
            DataGridViewRow log = Field<DataGridView>("dataGridView2").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(new[] { "Rom", "Kaiser" }, new[] { log.Cells[1].Value, log.Cells[2].Value });
            // closed before the entry panel turns white again (2 s): nothing is left unhandled (that would end the program)
            var unhandled = new List<object>();
            UnhandledExceptionEventHandler note = (sender, e) => unhandled.Add(e.ExceptionObject);
            AppDomain.CurrentDomain.UnhandledException += note;
            form.Close();
            // Waits longer than the 2 s delay, so anything the delayed step raises after closing
            // would be noted first.
            Thread.Sleep(2500);
            AppDomain.CurrentDomain.UnhandledException -= note;
            Assert.Empty(unhandled);
        }

        [Fact]
        public void AbortedListingEndsWithoutAskingToRetry()
        {
            // With no listing running, AbortListing returns false.
            Assert.False(form.sy.AbortListing());
            // A listener that is started but never accepts: connections still complete through its
            // backlog and requests get no answer, so the listing hangs until aborted.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // Fires once after 500 ms, during Search's pumping loop, and clicks the abort button;
            // the confirmation box it raises is answered Yes by the answering timer.
            var abort = new System.Windows.Forms.Timer { Interval = 500 };
            abort.Tick += (sender, e) =>
            {
                abort.Stop();
                Click("button11_Click");
            };
            abort.Start();
            Search("http://localhost:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/list/nummus/[id]", 101, 102);
            silent.Stop();
            // Only the abort confirmation appears, no question about retrying.
            Assert.Equal(new[] { "Wollen Sie den laufenden Vorgang wirklich abbrechen?" }, messages);
            Assert.Equal("Vorgang abgebrochen", Field<Label>("label5").Text);
        }

        [Fact]
        public void SingleObjectKeepsItsSourceAndLinksKeepTheirNames()
        {
            Field<TextBox>("textBox1").Text = "https://moneta.example/55/11";
            Click("button6_Click");
            // Names for the StringInputForm prompts in order: the single object is saved as
            // "Caracalla", the first link as "Moneta", the second link attempt gets "MONETA" and
            // then "", and the rename gets "Neu".
            var names = new Queue<string>(new[] { "Caracalla", "Moneta", "MONETA", "", "Neu" });
            Answer<StringInputForm>(f => Fill(f, "input", names.Dequeue()));
            Click("button5_Click_1");
            // The text box is changed before loading, so the assertions show that loading restores
            // the object's own source.
            Field<TextBox>("textBox1").Text = "https://moneta.example/55/10";
            Menu("einzelobjekteToolStripMenuItem", "Caracalla", "Laden");
            Assert.Equal("https://moneta.example/55/11", Field<TextBox>("textBox1").Text);
            Assert.Equal("https://moneta.example/55/11", Field<Archivator.Synth.Entry>("currentEntry").Info.SourceURL);
            Assert.Equal("Caracalla, Antoninian, Rom", Field<GeneralTextBox>("ca_description_txt").StringValue);

            Click("button13_Click");
            // The second save is refused for "MONETA", so names are compared ignoring case; the
            // empty name that follows saves nothing and shows no message.
            Click("button13_Click");
            Assert.Equal(new[] { "Der Name 'MONETA' existiert bereits!" }, messages);
            Assert.Equal(new[] { "Moneta" }, Archivator.Data.Links.GetAll().Select(l => l.Name));
            Menu("linksToolStripMenuItem", "Moneta", "Umbenennen");
            // Renaming keeps the link's URL.
            Assert.Equal("https://moneta.example/55/11", Archivator.Data.Links.Get("Neu").Url);
        }

        [Fact]
        public void ArchivedListIsFoundByTheTradeSearchAndNotArchivedTwice()
        {
            Search("nummus", 101, 102);
            Answer<ListArcHelper>(f =>
            {
                // In the ListArcHelper rows grid, cell 1 receives a reference number and cell 2 a
                // prefix key; the prefixes grid maps key "n" to "Tib", so row 1 becomes "Tib1" and
                // row 0 just "1".
                var rows = (DataGridView)typeof(ListArcHelper).GetField("rows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                rows.Rows[0].Cells[1].Value = rows.Rows[1].Cells[1].Value = "1";
                rows.Rows[1].Cells[2].Value = "n";
                ((DataGridView)typeof(ListArcHelper).GetField("prefixes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Rows.Add("n", "Tib");
            });
            Click("button8_Click_1");
            Assert.Equal(new[] { "1", "Tib1", "", "", "" }, Column(Archivator.Synth.ListCollumns.Reference));
            // Row 0 is set to the existing type "Aug1".
            Grid.Rows[0].Cells[0].Value = "Aug1";
            Answer<ListArchivator>(f =>
            {
                f.Section = "Rom";
                // New types go into category "Neu", rows with empty references get "Vario",
                // duplicate sources are allowed without warning and archived rows leave the grid.
                f.CreateNewTypes = f.SetEmptyTodefault = f.DuplicateSourcesAllowed = f.RemoveArchivated = true;
                f.DuplicateSourcesWarning = false;
                f.NewCategorie = "Neu";
                f.DefaultRefValue = "Vario";
            });
            Click("btn_start_archiv_Click");
            // All five rows are archived and removed from the grid.
            Assert.Equal("5 archiviert" + System.Environment.NewLine + "0 nicht archiviert", messages.Last());
            Assert.Equal(0, Grid.Rows.Count);
            // Only the new types land in "Neu"; Aug1 already existed in Kaiser.
            Assert.Equal(new[] { "Tib1", "Vario" }, Main.GetCCTypesByFile("Rom", "Neu"));
            // One log row covers the whole batch; the listed cells hold section, category and the
            // chosen settings.
            DataGridViewRow log = Field<DataGridView>("dataGridView2").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(new object[] { "Rom", "Neu", "True", "Vario", "False", "True", "False" },
                new[] { 1, 2, 4, 5, 9, 10, 11 }.Select(i => log.Cells[i].Value));

            using (var main = new NewArchive.Form1())
            {
                main.Show();
                // The search control sits in a tab page, which is made the selected tab before
                // searching.
                var search = (NewArchive.TradeSearchControl)main.Controls.Find("TradeSearchControl", true)[0];
                ((TabControl)search.Parent.Parent).SelectedTab = (TabPage)search.Parent;
                Application.DoEvents();
                search.comboBox2.Categorie = "Tib1";
                search.Start();
                TradeEntry tiberius = search.TradeEntrys.Single();
                // The unsold lot is stored with result 0 and NotSold true.
                Assert.Equal(new object[] { "Auktion 101", 2021, 3, 12, 250d, 0d, true }, new object[] { tiberius.Auction, tiberius.Year, tiberius.Month, tiberius.Day, tiberius.Estimate, tiberius.Result, tiberius.NotSold });
                Assert.True(File.Exists(root + "Rom/Pictures/" + tiberius.PicturePath.Single()));
                search.comboBox2.Categorie = "Vario";
                search.Start();
                // Three entries fell to the default reference "Vario"; ordering by length makes
                // the comparison independent of storage order.
                Assert.Equal(new[] { "Nero, Sesterz, Rom", "Hadrian, Aureus, Rom", "Augustus, As, Nemausus" }, search.TradeEntrys.Select(t => t.Description).OrderBy(d => d.Length));
                main.Close();
            }

            Search("nummus", 101, 101);
            // Only the section is set, so the dialog's other settings stay as they are, and all
            // three lots listed again are not archived.
            Answer<ListArchivator>(f => f.Section = "Rom");
            Click("btn_start_archiv_Click");
            Assert.Equal("0 archiviert" + System.Environment.NewLine + "3 nicht archiviert", messages.Last());
        }
    }
}
