/*
 * Tests the Extras tools against a throwaway archive of two sections, Rom with type Aug1 and
 * Gallien with type G1. The constructor points the static Main.temporary at that archive, and
 * Dispose restores the old value before deleting the folder. The integrator tests drive the
 * DBIntegrator window through its controls and then read the resulting further-info record of the
 * section's type. The console tests open ArchiveConsole and press its menu items by name. The
 * Answer timer replies to the modal dialogs those clicks open, and RunScript polls the archive
 * until a script's effect shows up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NArchiveCoding;
using NArchiveForms;
using NArchiveTools;
using Xunit;

namespace NArchive.Tests
{
    /// <summary>
    /// The tools of the Extras menu on an archive of section "Rom" (type Aug1) and "Gallien" (type G1, no trade)
    /// </summary>
    public class ToolsTests : IDisposable
    {
        /// <summary>
        /// The trailing slash lets paths be built by plain concatenation, as in root +
        /// "Rom/Pictures/".
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "narchive-" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// Captured before the constructor body overwrites Main.temporary, so Dispose can put back
        /// whatever the process had.
        /// </summary>
        private readonly string before = Main.temporary;
        private readonly DataSetting ds;

        /// <summary>
        /// Rom and Gallien each get a "Kaiser" category and one type. Setting Main.temporary last
        /// makes every window opened by a test work on this archive; the #code file asserted later
        /// lands under root.
        /// </summary>
        public ToolsTests()
        {
            Directory.CreateDirectory(root);
            ds = new DataSetting(root);
            foreach (string section in new[] { "Rom", "Gallien" })
            {
                ds.AddSection(section);
                ds.AddCategorie(section, "Kaiser");
            }
            ds.AddType("Rom", "Aug1", "Kaiser", "", "");
            ds.AddType("Gallien", "G1", "Kaiser", "", "");
            Main.temporary = root;
        }

        public void Dispose()
        {
            Main.temporary = before;
            // The recursive delete also removes the pictures, the #code folder and the script's
            // output written during the tests.
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Searches nested controls and takes the first match. An unknown name throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Both section boxes get the same section, checkBox2 is set and checkBox4 cleared before
        /// button1 and then button2 are pressed. The record is read only after the window is
        /// closed.
        /// </summary>
        private FurtherInfo RunIntegrator(string section)
        {
            using (var form = new DBIntegrator())
            {
                form.Show();
                Find<ArchivSectionsBox>(form, "archivSectionsBox1").Section = section;
                Find<ArchivSectionsBox>(form, "archivSectionsBox2").Section = section;
                Find<CheckBox>(form, "checkBox2").Checked = true;
                Find<CheckBox>(form, "checkBox4").Checked = false;
                Find<Button>(form, "button1").PerformClick();
                Find<Button>(form, "button2").PerformClick();
                form.Close();
            }
            // Each section has exactly one type: "Rom" maps to Aug1, and any other name maps to
            // G1.
            return new FurtherCoinInfo(section, section == "Rom" ? "Aug1" : "G1").Information;
        }

        [Fact]
        public void IntegratorFillsFurtherInfoAndOriginsOnceAndNoMore()
        {
            // Gives Rom's trade list one abbreviation entry for the seller of the first
            // registration. That seller's line is expected below in abbreviated form.
            new DataSetting.GeneralInfo(root, "Rom").Trade = new List<TInfoTrade> { new TInfoTrade { Abbreviation = "Kü", Seller = "Künker", Description = "" } };
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "a.jpg" }, "Künker", "Auktion 300", "12", 2018, 5, 3, 500, 400, 650, "EUR", false, "", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "b.jpg" }, "", "A 5", "3", 2019, 1, 1, 0, 0, 0, "EUR", false, "", "Denar", "");
            // This entry has an empty picture name. The expected trade list holds only two lines,
            // so this third registration does not appear in it.
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "" }, "Gorny", "A 20", "5", 2020, 6, 10, 0, 0, 0, "EUR", false, "", "ohne Bild", "");
            ds.Museums_Register("Rom", new[] { "Aug1" }, new[] { "m.jpg" }, "Louvre", "Paris", new GeneralPublication[0], "", "", "");
            // Only a.jpg and m.jpg are created, because the origin attribute is read back from
            // those two files; b.jpg never exists.
            foreach (string picture in new[] { "a.jpg", "m.jpg" })
            {
                File.WriteAllText(root + "Rom/Pictures/" + picture, "");
            }
            FurtherInfo first = RunIntegrator("Rom");
            // Worked example: the abbreviated seller entry is expected as "Kü 300, 12", and the
            // entry with an empty seller keeps a leading space: " A 5, 3".
            Assert.Equal(new[] { "Kü 300, 12", " A 5, 3" }, first.Trade);
            Assert.Equal(new[] { "Louvre" }, first.Museums);
            Assert.Equal(1000d, first.Rarity);
            Assert.Equal("Künker Auktion 300, 12  (2018)", new PictureAttributes(root + "Rom/Pictures/a.jpg").Origin);
            Assert.Equal("(Museum/Sammlung: Louvre, Paris)", new PictureAttributes(root + "Rom/Pictures/m.jpg").Origin);

            // A second run over unchanged data must yield identical lists and rarity, so repeated
            // integration must not append duplicates.
            FurtherInfo second = RunIntegrator("Rom");
            Assert.Equal(first.Trade, second.Trade);
            Assert.Equal(first.Museums, second.Museums);
            Assert.Equal(first.Rarity, second.Rarity);
        }

        [Fact]
        public void IntegratorGivesRarityZeroInASectionWithoutTrade()
        {
            // Gallien has no trade list and no registrations, so the expected rarity is 0 and the
            // trade list is empty.
            FurtherInfo info = RunIntegrator("Gallien");
            Assert.Equal(0d, info.Rarity);
            Assert.Empty(info.Trade);
        }

        /// <summary>
        /// Answers the modal windows (message boxes, dialogs) that open while it lives
        /// </summary>
        private static Timer Answer(Action<Form> answer)
        {
            // This is a WinForms timer, so it ticks on the UI thread only while a message loop
            // runs, such as the loop of a modal dialog opened by a click. Every tick applies
            // answer to every modal form then open. Disposing the timer at the end of a using
            // block stops it.
            var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(answer);
            return timer;
        }

        private static void ClickMenu(Form form, string name)
        {
            // Looks only at top-level items and their direct drop-down items. Single throws if the
            // name is missing or occurs twice.
            Find<MenuStrip>(form, "menuStrip1").Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>().Concat(new[] { i })).Single(i => i.Name == name).PerformClick();
        }

        /// <summary>
        /// The number is appended to the control name: nr 2 is the start panel and nr 1 is the
        /// second code panel.
        /// </summary>
        private static FastColoredTextBoxNS.FastColoredTextBox Panel(Form console, int nr)
        {
            return Find<FastColoredTextBoxNS.FastColoredTextBox>(console, "fastColoredTextBox" + nr);
        }

        /// <summary>
        /// Runs the start panel's code with ds ready, answering the warning, and returns the types of section Rom in the archive at folder
        /// </summary>
        private static string[] RunScript(ArchiveConsole console, string code, string folder)
        {
            // Every modal question is answered Yes while the menu click runs. The method then
            // polls up to 300 × 100 ms = 30 s until Rom lists at least two types, Aug1 plus the
            // one the script adds. On timeout it returns the shorter list, and the caller's
            // Contains assertion fails.
            console.InitializeEditing = true;
            Panel(console, 2).Text = code;
            using (Answer(f => f.DialogResult = DialogResult.Yes))
            {
                ClickMenu(console, "ausführenToolStripMenuItem");
            }
            Assert.Equal("Neuer Code", Find<TextBox>(console, "textBox1").Text);
            var env = new NArchiveCoding.Environment(folder);
            for (int i = 0; i < 300 && env.GetCCTypesByFile("Rom", "all").Length < 2; i++) System.Threading.Thread.Sleep(100);
            return env.GetCCTypesByFile("Rom", "all");
        }

        [Fact]
        public void ConsoleRunsAScriptInTheArchiveFolderAndKeepsTheProgramsNArchiveCoding()
        {
            // The working directory is process-wide, so it is saved here and restored in finally.
            // The assembly bytes are kept for a byte-for-byte comparison.
            string cwd = System.Environment.CurrentDirectory, coding = typeof(DataSetting).Assembly.Location;
            byte[] bytes = File.ReadAllBytes(coding);
            try
            {
                // Making the assembly's own folder the archive and working directory checks that
                // merely creating and disposing a console leaves that assembly file unchanged.
                Main.temporary = System.Environment.CurrentDirectory = Path.GetDirectoryName(coding) + "/";
                new ArchiveConsole().Dispose();
                Assert.Equal(bytes, File.ReadAllBytes(coding));
                Main.temporary = root;
                // The working directory is moved to a subfolder while the archive stays at root.
                // The script writes "here" by a relative path, so the file must appear in root,
                // not in "elsewhere".
                System.Environment.CurrentDirectory = Directory.CreateDirectory(root + "elsewhere").FullName;
                using (var console = new ArchiveConsole())
                {
                    console.Show();
                    Assert.Contains("Aug9", RunScript(console, "File.WriteAllText(\"here\", \"\"); ds.AddType(\"Rom\", \"Aug9\", \"Kaiser\", \"\", \"\");", root));
                }
                Assert.True(File.Exists(root + "here"));
            }
            finally
            {
                System.Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void ConsoleWorksInTheChosenFolderWithTheListedAssemblies()
        {
            // This second archive in a subfolder also holds Rom with Aug1, so the script can read
            // a type from it.
            string other = root + "andere/";
            Directory.CreateDirectory(other);
            var ods = new DataSetting(other);
            ods.AddSection("Rom");
            ods.AddCategorie("Rom", "Kaiser");
            ods.AddType("Rom", "Aug1", "Kaiser", "", "");
            using (var console = new ArchiveConsole())
            {
                console.Show();
                // The second console's script refers to NArchive.Icons and compiles only if this
                // assembly row is still listed after this console closes.
                Find<DataGridView>(console, "dataGridView1").Rows.Add(typeof(Main).Assembly.Location);
                console.Close();
            }
            using (var console = new ArchiveConsole())
            {
                console.Show();
                // The folder is given without its trailing slash. The script reads the first Rom
                // type through env and adds it with "Icons" appended, so "Aug1Icons" in the other
                // archive shows that env and ds both used the chosen folder.
                Find<ComboBox>(console, "comboBox1").Text = other.TrimEnd('/');
                Assert.Contains("Aug1Icons", RunScript(console, "ds.AddType(\"Rom\", env.GetCCTypesByFile(\"Rom\", \"all\")[0] + nameof(NArchive.Icons), \"Kaiser\", \"\", \"\");", other));
            }
        }

        [Fact]
        public void ConsoleShowsTheCompilersMessagesPerPanel()
        {
            using (var console = new ArchiveConsole())
            {
                console.Show();
                // Each panel refers to an undefined name. The messages of panel 1 carry the prefix
                // "(2)", while those of the start panel carry none.
                Panel(console, 2).Text = "x = 1;";
                Panel(console, 1).Text = "static int F() { return z; }";
                ClickMenu(console, "ausführenToolStripMenuItem");
                string messages = Find<TextBox>(console, "textBox1").Text;
                Assert.Contains("Line number 1, Error Number: CS0103, 'The name `x' does not exist", messages);
                Assert.Contains("(2) Line number 1, Error Number: CS0103, 'The name `z' does not exist", messages);
            }
        }

        [Fact]
        public void ScriptWithStartPanelButNoPreinitialisationReloadsIntoItsPanels()
        {
            using (var console = new ArchiveConsole())
            {
                console.Show();
                // With pre-initialisation off, the save dialog's "input" box receives the name
                // probe, and the code is expected at root/#code/probe.cs.
                console.InitializeDefault = false;
                Panel(console, 2).Text = "int x = 1;";
                Panel(console, 1).Text = "static int y;";
                using (Answer(f => { f.Controls.Find("input", true).Single().Text = "probe"; f.DialogResult = DialogResult.OK; }))
                {
                    ClickMenu(console, "speichernToolStripMenuItem1");
                }
                Assert.True(File.Exists(root + "#code/probe.cs"));
                // The panel is cleared by "neu" and then refilled from the probe button in panel4.
                // Both panels return, the start panel counts as active, and both initialisation
                // flags read false.
                ClickMenu(console, "neuToolStripMenuItem");
                Assert.Equal("", Panel(console, 2).Text);
                Find<Panel>(console, "panel4").Controls.Cast<Button>().Single(b => b.Text == "probe").PerformClick();
                Assert.Equal(new[] { "int x = 1;", "static int y;" }, new[] { Panel(console, 2).Text, Panel(console, 1).Text });
                Assert.True(console.StartpanelActivated);
                Assert.False(console.InitializeDefault || console.InitializeEditing);
            }
        }

        [Fact]
        public void ConsoleKeepsUnsavedCodeWhenItsNameIsNotGiven()
        {
            using (var console = new ArchiveConsole())
            {
                console.Show();
                Panel(console, 2).Text = "int x = 1;";
                // "Ja" to saving, then "Abbrechen" in the name dialog
                using (Answer(f => f.DialogResult = f is StringInputForm ? DialogResult.Cancel : DialogResult.Yes))
                {
                    ClickMenu(console, "neuToolStripMenuItem");
                    Assert.Equal("int x = 1;", Panel(console, 2).Text);
                    console.Close();
                    Assert.True(console.Visible);
                }
                using (Answer(f => f.DialogResult = DialogResult.No))
                {
                    console.Close();
                }
                Assert.False(console.Visible);
            }
        }
    }
}
