/*
 * Hosts a script editor for C# snippets that run against the NArchiveCoding API. Two editors hold
 * the code: the left one is the body of a generated `Main`, and the right, collapsible one holds
 * extra members placed after it. `StartScript` wraps both into a program when the start panel is
 * on, or compiles the left text as is when it is off. It then builds an executable in
 * `Main.temporary` and starts it. Scripts are saved to the "#code" folder or to a chosen path, and
 * the `currentCodeSet` struct tracks where the current script lives and whether it has unsaved
 * edits.
 */
using FastColoredTextBoxNS;
using NArchiveCoding;
using NArchive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace NArchiveTools
{
    public class ArchiveConsole : Form
    {
        private string ParameterComment(MethodInfo mi)
        {
            var l = mi.GetParameters().Select(p => p.Name).ToList();
            if (l.Count == 0) return "";
            return "/*" + string.Join(", ", l) + "*/";
        }

        /// <summary>
        /// Internal script store; `ILoadCodes` lists it, `Save` writes into it and the persisted
        /// assembly list also lives here.
        /// </summary>
        private readonly string codeFolder = Main.temporary + "#code";
        private IContainer components = null;
        private Panel panel1;
        private ComboBox comboBox1;
        private Panel panel2;
        private Panel panel3;
        private SplitContainer splitContainer1;
        private FastColoredTextBox fastColoredTextBox2;
        private DocumentMap documentMap1;
        private FastColoredTextBox fastColoredTextBox1;
        private DocumentMap documentMap2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem skriptToolStripMenuItem;
        private ToolStripMenuItem einstellungenToolStripMenuItem;
        private ToolStripMenuItem ausführenToolStripMenuItem;
        private ToolStripMenuItem neuToolStripMenuItem;
        private ToolStripMenuItem öffnenToolStripMenuItem;
        private ToolStripMenuItem speichernToolStripMenuItem1;
        private ToolStripMenuItem speichernUnterToolStripMenuItem;
        private TextBox textBox1;
        private Panel panel4;
        private ToolStripMenuItem startpanelToolStripMenuItem;
        private ToolStripMenuItem codePanelToolStripMenuItem;
        private ToolStripMenuItem archivkomponentenVorinitialisierenToolStripMenuItem;
        private ToolStripMenuItem bearbeitungsKomponenteVorinitialisierenToolStripMenuItem;
        private Panel panel5;
        private Button button1;
        private Label label1;
        private Button button2;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Colm1;

        /// <summary>
        /// Receives the autocomplete entry strings built in the constructor; the constructor's
        /// local list of the same name shadows it until the final assignment.
        /// </summary>
        private static string[] sources = new string[0];
        /// <summary>
        /// Autocomplete entries are collected by reflection before `InitializeComponent`, then fed
        /// to both editors. The NArchiveCoding assembly is copied into the temporary folder so
        /// compiled scripts can reference it from a fixed location.
        /// </summary>
        public ArchiveConsole()
        {
            var ev = new NArchiveCoding.Environment(null);
            List<string> sources = new List<string>();
            // `GetMethods` returns public methods including inherited ones, so object members such
            // as ToString also appear as "env.ToString()" entries.
            sources.AddRange(ev.GetType().GetMethods().Select(x => "env." + x.Name + "(" + ParameterComment(x) + ")").ToArray());
            Type[] types = ev.GetType().GetNestedTypes();
            foreach (Type t in types)
            {
                sources.AddRange(t.GetMethods().Select(x => "env." + t.Name + "." + x.Name + "(" + ParameterComment(x) + ")").ToArray());
            }
            var ds = new DataSetting(null);
            sources.AddRange(ds.GetType().GetMethods().Select(x => "ds." + x.Name + "(" + ParameterComment(x) + ")").ToArray());
            types = ds.GetType().GetNestedTypes();
            foreach (Type t in types)
            {
                sources.AddRange(t.GetMethods().Select(x => "ds." + t.Name + "." + x.Name + "(" + ParameterComment(x) + ")").ToArray());
            }
            // Stores the collected entries in the static field; the loops below still read the
            // local list, which holds the same entries.
            ArchiveConsole.sources = sources.ToArray();

            InitializeComponent();
            Icon = Icons.Archive;
            // The "#code" folder must exist before `ILoadCodes` enumerates it during Load.
            if (!Directory.Exists(codeFolder)) Directory.CreateDirectory(codeFolder);
            // Both editors get separate menus and item lists with the same entries; the pattern
            // lets a dotted path such as "env.Sub.Method" count as one search word.
            var am = new AutocompleteMenu(fastColoredTextBox1);
            am.SearchPattern = @"[\w\.]";
            var il = new List<AutocompleteItem>();
            foreach (var ss in sources) il.Add(new MethodAutocompleteItem2(ss));
            am.Items.SetAutocompleteItems(il);
            var am2 = new AutocompleteMenu(fastColoredTextBox2);
            am2.SearchPattern = @"[\w\.]";
            var il2 = new List<AutocompleteItem>();
            foreach (var ss in sources) il2.Add(new MethodAutocompleteItem2(ss));
            am2.Items.SetAutocompleteItems(il2);

            // The environment path defaults to the temporary folder and is what the generated
            // `Environment` and `DataSetting` constructors receive.
            var easySource = Main.temporary;
            comboBox1.DataSource = new[] { easySource };
            comboBox1.Text = easySource;

            var sb = new StringBuilder();


            var nspace = "NArchiveCoding";
            // `StartScript` references this copy rather than the loaded assembly, because it
            // excludes every loaded assembly whose name contains "NArchive".
            string coding = ev.GetType().Assembly.Location, copy = Main.temporary + "NArchiveCoding.dll";
            try
            {
                // Skips the copy when the assembly already runs from the temporary folder, since
                // copying a file onto itself would fail; any other copy error is swallowed and the
                // older copy, if any, stays in use.
                if (Path.GetFullPath(coding) != Path.GetFullPath(copy)) File.Copy(coding, copy, true);
            }
            catch { }
            var codingTypes = Assembly.GetExecutingAssembly().GetTypes()
                    .Where(t => t.IsClass && t.Namespace == nspace);
                    
            codingTypes.ToList().ForEach(t => sb.Append(t.FullName + System.Environment.NewLine));

            fastColoredTextBox1.Language = fastColoredTextBox2.Language = Language.CSharp;
            fastColoredTextBox1.AutoCompleteBracketsList = fastColoredTextBox2.AutoCompleteBracketsList = new char[] { '{', '}', '(', ')', '"', '"' };
            fastColoredTextBox1.AutoCompleteBrackets = fastColoredTextBox2.AutoCompleteBrackets = true;
            fastColoredTextBox1.AutoIndent = fastColoredTextBox2.AutoIndent = true;
            fastColoredTextBox1.AutoIndentExistingLines = fastColoredTextBox2.AutoIndentExistingLines = true;
            // Each document map sits beside its editor inside the same split panel, so map 1
            // follows editor 2 and map 2 follows editor 1.
            documentMap1.Target = fastColoredTextBox2;
            documentMap2.Target = fastColoredTextBox1;
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An unchecked start panel means universal mode, where the left editor must hold a
        /// complete program.
        /// </summary>
        private void ausführenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartScript(
                !startpanelToolStripMenuItem.Checked,
                archivkomponentenVorinitialisierenToolStripMenuItem.Checked,
                bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked);
        }

        private void speichernUnterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ISaveUnder();
        }

        /// <summary>
        /// Writes a script and returns the new state; it returns `cs` unchanged when nothing was
        /// edited. The extension records the two init flags, so reopening restores them. It returns
        /// Saved = false when the user cancels a dialog, which callers use to abort closing,
        /// opening or new.
        /// </summary>
        public static CodeSet Save(CodeSet cs, string universalCode, bool initialize_default, bool initialize_editing)
        {
            if (cs.Saved) return cs;

            // Mapping: both flags give ".cs4", only default gives ".cs2", only editing gives
            // ".cs3", and neither gives ".cs".
            string extension = ".cs";
            if (initialize_default & initialize_editing) extension = ".cs4";
            else if (initialize_default) extension = ".cs2";
            else if (initialize_editing) extension = ".cs3";

            if (cs.Intern)
            {
                string name = cs.InternName;
                // A script without an internal name has never been saved internally, so the user
                // is asked for one.
                if (name == null)
                {
                    StringInputForm si = new StringInputForm();
                    si.Text = "Geben Sie einen Namen an:";
                    var dr = si.ShowDialog();
                    // The returned state still carries the extension so a later attempt keeps the
                    // same flags.
                    if (dr != DialogResult.OK)
                        return new CodeSet() { Saved = false, InternName = null, Extension = extension, Intern = true };
                    name = si.StringText;
                }
                File.WriteAllText(Main.temporary + "#code/" + name + extension, universalCode, Encoding.Default);
                // When the flags changed since the last save, the old file is removed so one name
                // keeps one file; for example "abc.cs" becomes "abc.cs2" and "abc.cs" is deleted.
                if (cs.InternName != null && cs.Extension != extension) File.Delete(Main.temporary + "#code/" + name + cs.Extension);
                return new CodeSet() { Intern = true, Extension = extension, InternName = name, Saved = true };
            }
            else
            {

                string path = cs.AbsolutePath;
                // A missing file is treated like no path, so the user picks a new target instead
                // of recreating the old one silently.
                if (path == null || !File.Exists(path))
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.DefaultExt = extension.TrimStart('.');
                    var dr = sfd.ShowDialog();
                    if (dr != DialogResult.OK)
                        return new CodeSet() { Intern = false, Saved = false };

                    path = sfd.FileName;
                    File.WriteAllText(path, universalCode, Encoding.Default);
                }
                else
                {
                    File.WriteAllText(path, universalCode, Encoding.Default);
                }
                // Any internal name is dropped here, so the next save keeps going to this path.
                return new CodeSet() { Intern = false, AbsolutePath = path, Saved = true, Extension = extension };
            }
        }

        /// <summary>
        /// Starts as a saved, unnamed internal script, so closing an untouched console asks
        /// nothing.
        /// </summary>
        private CodeSet ccs = new CodeSet() { Intern = true, Saved = true };

        /// <summary>
        /// Value type: callers must assign a modified copy back through `currentCodeSet` for
        /// changes to take effect.
        /// </summary>
        public struct CodeSet
        {
            public string InternName { get; set; }
            public bool Intern { get; set; }
            public string AbsolutePath { get; set; }
            public string Extension { get; set; }
            public bool Saved { get; set; }
        }

        /// <summary>
        /// Every assignment refreshes the status text; `SetToEdited` writes `ccs` directly and
        /// leaves the status text alone.
        /// </summary>
        private CodeSet currentCodeSet
        {
            get
            {
                return ccs;
            }
            set
            {
                ccs = value;
                SetInformation();
            }
        }

        public void ISave()
        {
            string code = fastColoredTextBox2.Text;
            // The divider marker lets `IGet` split the file back into both editors; without the
            // start panel only the left editor is stored.
            if (startpanelToolStripMenuItem.Checked) code = fastColoredTextBox2.Text + "//<<-div->>" + fastColoredTextBox1.Text;

            currentCodeSet = Save(currentCodeSet, code, archivkomponentenVorinitialisierenToolStripMenuItem.Checked, bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Clears path, internal flag and saved flag so `Save` always opens the file dialog and
        /// writes an external file.
        /// </summary>
        public void ISaveUnder()
        {
            CodeSet codeSet = currentCodeSet;
            codeSet.Intern = false;
            codeSet.Saved = false;
            codeSet.AbsolutePath = null;
            string code = fastColoredTextBox2.Text;
            if (startpanelToolStripMenuItem.Checked) code = fastColoredTextBox2.Text + "//<<-div->>" + fastColoredTextBox1.Text;

            currentCodeSet = Save(codeSet, code, archivkomponentenVorinitialisierenToolStripMenuItem.Checked, bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Diese Methode lädt eine gespeicherte Code-Datei in die einzelnen Fenster.
        /// </summary>
        public void IGet(string path, bool intern, string internName)
        {
            string extension = Path.GetExtension(path);
            // Accepts only the four script extensions produced by `Save`; anything else is refused
            // before reading.
            if (!extension.EndsWith("cs") && !extension.EndsWith("cs2") &&
                !extension.EndsWith("cs3") && !extension.EndsWith("cs4"))
            {
                MessageBox.Show("Diese Datei kann nicht geöffnet werden!");
                return;
            }

            string text = File.ReadAllText(path, Encoding.Default);
            // Cleared first so a file without a divider leaves the right editor empty instead of
            // keeping old text.
            fastColoredTextBox1.Text = "";
            // `.cs` files leave the start panel off unless the divider is present, while the other
            // three extensions always turn it on.
            if (extension.EndsWith("cs"))
            {
                string[] sp = text.Split(new string[] { "//<<-div->>" }, StringSplitOptions.None);
                if (sp.Length > 1)
                    fastColoredTextBox1.Text = sp[1];
                fastColoredTextBox2.Text = sp[0];
                StartpanelActivated = sp.Length > 1;
                InitializeDefault = InitializeEditing = false;
            }
            else if (extension.EndsWith("cs2"))
            {
                string[] sp = text.Split(new string[] { "//<<-div->>" }, StringSplitOptions.None);
                if (sp.Length > 1)
                    fastColoredTextBox1.Text = sp[1];
                fastColoredTextBox2.Text = sp[0];
                StartpanelActivated = true;
                InitializeDefault = true;
                InitializeEditing = false;
            }
            else if (extension.EndsWith("cs3"))
            {
                string[] sp = text.Split(new string[] { "//<<-div->>" }, StringSplitOptions.None);
                if (sp.Length > 1)
                    fastColoredTextBox1.Text = sp[1];
                fastColoredTextBox2.Text = sp[0];
                StartpanelActivated = true;
                InitializeDefault = false;
                InitializeEditing = true;
            }
            else if (extension.EndsWith("cs4"))
            {
                string[] sp = text.Split(new string[] { "//<<-div->>" }, StringSplitOptions.None);
                if (sp.Length > 1)
                    fastColoredTextBox1.Text = sp[1];
                fastColoredTextBox2.Text = sp[0];
                StartpanelActivated = true;
                InitializeDefault = true;
                InitializeEditing = true;
            }
            // Assigned last: setting editor text fires TextChanged, which marks the script edited,
            // so this assignment restores Saved = true.
            currentCodeSet = new CodeSet() { AbsolutePath = path, Intern = intern, Extension = extension, InternName = internName, Saved = true };
        }

        /// <summary>
        /// Rebuilds one button per script in the code folder; files with other extensions, such as
        /// the stored assembly list, are skipped.
        /// </summary>
        public void ILoadCodes()
        {
            panel4.Controls.Clear();
            DirectoryInfo di = new DirectoryInfo(codeFolder);
            foreach (var fi in di.EnumerateFiles())
            {
                string j = "";
                // The stars show the init flags: one for ".cs2", two for ".cs3" and three for
                // ".cs4".
                if (fi.Name.EndsWith(".cs")) { }
                else if (fi.Name.EndsWith(".cs2")) j = " *";
                else if (fi.Name.EndsWith(".cs3")) j = " **";
                else if (fi.Name.EndsWith(".cs4")) j = " ***";
                else continue;
                Button b = new Button();
                string name = Path.GetFileNameWithoutExtension(fi.Name);
                b.TextAlign = ContentAlignment.MiddleLeft;
                b.Text = name + j;
                b.FlatStyle = FlatStyle.Flat;
                b.Dock = DockStyle.Top;
                b.FlatAppearance.BorderSize = 0;
                ContextMenu cm = new ContextMenu();
                MenuItem mi2 = new MenuItem();
                mi2.Text = "Löschen";
                // Deletion reloads the whole list so the removed button disappears.
                mi2.Click += (sender, e) =>
                {
                    if (MessageBox.Show("Möchten Sie die Datei '" + fi.Name + "' wirklich löschen?", "Löschen?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        File.Delete(fi.FullName);
                        ILoadCodes();
                    }
                };
                cm.MenuItems.Add(mi2);
                b.ContextMenu = cm;
                string ext = Path.GetExtension(fi.Name);
                // Opens the file as an internal script under its base name, so later saves go back
                // to the code folder.
                b.Click += (sender, e) =>
                {
                    IGet(fi.FullName, true, name);
                };
                panel4.Controls.Add(b);
            }
        }

        /// <summary>
        /// The defaults set the menu checks without calling `SetToEdited`, and the final assignment
        /// shows "Neuer Code" and marks the state saved.
        /// </summary>
        private void ArchiveConsole_Load(object sender, EventArgs e)
        {
            StartpanelActivated = true;
            InitializeDefault = true;
            InitializeEditing = false;
            CodesPanelInvisible = false;
            ILoadCodes();
            fastColoredTextBox2.Focus();
            GetAssemblies();
            currentCodeSet = new CodeSet() { Intern = true, Saved = true };
        }

        private void speichernToolStripMenuItem1_Click(object sender, EventArgs e)
        {

            ISave();
            ILoadCodes();
        }

        /// <summary>
        /// Any flag toggle counts as an edit because the flags decide the saved extension.
        /// </summary>
        private void archivkomponentenVorinitialisierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            archivkomponentenVorinitialisierenToolStripMenuItem.Checked = !archivkomponentenVorinitialisierenToolStripMenuItem.Checked;
            SetToEdited();
        }

        private void bearbeitungsKomponenteVorinitialisierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked = !bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked;
            SetToEdited();
        }

        private void startpanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles via the property so the panel layout and dependent menu items follow the
            // check state.
            StartpanelActivated = !startpanelToolStripMenuItem.Checked;
            SetToEdited();
        }

        /// <summary>
        /// Turning the panel off also clears and disables both init flags, since universal mode
        /// does not generate their declarations.
        /// </summary>
        public bool StartpanelActivated
        {
            get { return startpanelToolStripMenuItem.Checked; }
            set
            {
                startpanelToolStripMenuItem.Checked = value;
                if (value)
                {
                    splitContainer1.Panel2Collapsed = false;
                    splitContainer1.Panel2.Enabled = true;
                    this.archivkomponentenVorinitialisierenToolStripMenuItem.Enabled = true;
                    this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Enabled = true;
                    comboBox1.Text = Main.temporary;
                    panel5.Enabled = true;
                }
                else
                {
                    splitContainer1.Panel2Collapsed = true;
                    splitContainer1.Panel2.Enabled = false;
                    this.archivkomponentenVorinitialisierenToolStripMenuItem.Checked = false;
                    this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked = false;
                    this.archivkomponentenVorinitialisierenToolStripMenuItem.Enabled = false;
                    this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Enabled = false;
                    comboBox1.Text = "<manuelle Konfiguration erforderlich>";
                    panel5.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Hides the left panel by width 0; 137 matches its designer width.
        /// </summary>
        public bool CodesPanelInvisible
        {
            get { return codePanelToolStripMenuItem.Checked; }
            set
            {
                codePanelToolStripMenuItem.Checked = value;
                if (value == true) panel2.Width = 0;
                else panel2.Width = 137;
            }
        }

        public bool InitializeDefault
        {
            get { return archivkomponentenVorinitialisierenToolStripMenuItem.Checked; }
            set { archivkomponentenVorinitialisierenToolStripMenuItem.Checked = value; }
        }

        public bool InitializeEditing
        {
            get { return bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked; }
            set { bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Checked = value; }
        }

        private void codePanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CodesPanelInvisible = !codePanelToolStripMenuItem.Checked;
            SetToEdited();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            FolderBrowserDialog fob = new FolderBrowserDialog();
            if (fob.ShowDialog() == DialogResult.OK)
            {
                comboBox1.Text = fob.SelectedPath;
            }
        }

        /// <summary>
        /// Yes saves first; if that save is cancelled, opening stops so unsaved edits are not lost.
        /// </summary>
        private void öffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!currentCodeSet.Saved)
            {
                DialogResult dr = MessageBox.Show("Möchten Sie die Änderungen speichern!", "Speichern?", MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Cancel) return;
                else if (dr == DialogResult.Yes) ISave();
                if (dr == DialogResult.Yes && !currentCodeSet.Saved) return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            IGet(ofd.FileName, false, null);
        }

        private void neuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!currentCodeSet.Saved)
            {
                DialogResult dr = MessageBox.Show("Möchten Sie die Änderungen speichern!", "Speichern?", MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Cancel) return;
                else if (dr == DialogResult.Yes) ISave();
                if (dr == DialogResult.Yes && !currentCodeSet.Saved) return;
            }
            fastColoredTextBox1.Text = "";
            fastColoredTextBox2.Text = "";
            InitializeDefault = true;
            InitializeEditing = false;
            CodesPanelInvisible = false;
            StartpanelActivated = true;
            // Assigned after the editors are cleared, because clearing fires TextChanged and marks
            // the script edited.
            currentCodeSet = new CodeSet() { Saved = true, InternName = null, Intern = true };
        }

        private void SetToEdited()
        {
            ccs.Saved = false;
        }

        /// <summary>
        /// Status text priority: nothing named gives "Neuer Code", an internal name is shown
        /// quoted, and an external path is prefixed "Pfad:".
        /// </summary>
        private void SetInformation()
        {
            CodeSet cs = currentCodeSet;
            if (cs.AbsolutePath == null && cs.InternName == null)
                textBox1.Text = "Neuer Code";
            else if (cs.Intern && cs.InternName != null)
                textBox1.Text = "'" + cs.InternName + "'";
            else if (!cs.Intern && cs.AbsolutePath != null)
                textBox1.Text = "Pfad: " + cs.AbsolutePath;
            else textBox1.Text = "Neu";
        }

        /// <summary>
        /// Wired to both editors, so typing in either one marks the script unsaved.
        /// </summary>
        private void fastColoredTextBox2_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetToEdited();
        }

        /// <summary>
        /// Adds each chosen file as a grid row; the rows become extra compiler references.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = @"C:\WINDOWS\Microsoft.Net\assembly";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (var a in ofd.FileNames)
                {
                    dataGridView1.Rows.Add(a);
                }
            }
        }

        /// <summary>
        /// Generated layout puts the usings, namespace, class and `Main` header on one line with
        /// the left editor's first line. The left text and a closing brace follow, then a newline
        /// and the right text with the class and namespace closers. In universal mode only the left
        /// editor's text is compiled.
        /// </summary>
        public void StartScript(bool universal, bool initialize_default, bool initialize_editing)
        {
            string code = fastColoredTextBox2.Text+fastColoredTextBox1.Text;
            // Checks the menu flag and a text search, not the `initialize_editing` argument,
            // before the warning dialog.
            if(InitializeEditing || code.Contains("NArchiveCoding.DataSetting"))
            {
                if (MessageBox.Show("Dieser Code nimmt unter Umständen Änderungen an den Daten im Archiv vor! Diese Änderungen können nicht rückgängig gemacht werden, sofern sie kein Backup erstellt haben. Möchten Sie ihn wirklich ausführen?", "Hinweis:", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
            }



            string[] nslist = new string[]
            {
                "System.IO",
                "System",
                "System.Collections.Generic",
                "System.Text",
                "System.Windows.Forms"
            };

            StringBuilder code2 = new StringBuilder();
            if (!universal)
            {
                // Forward slashes let the path sit inside a C# string literal without escape
                // sequences; for example a path with backslashes becomes C:/a/b.
                string easySource = comboBox1.Text.Replace(@"\", "/");
                foreach (string ns in nslist)
                {
                    code2.Append("using " + ns + ";");
                }
                code2.Append("namespace temp{static class Program{");
                code2.Append("static void Main(){");
                // These declarations give scripts the `env` and `ds` variables that the
                // autocomplete entries use.
                if (initialize_default) code2.Append("NArchiveCoding.Environment env = new NArchiveCoding.Environment(\"" + easySource + "\");");
                if (initialize_editing) code2.Append("NArchiveCoding.DataSetting ds = new NArchiveCoding.DataSetting(\"" + easySource + "\");");

                code2.Append(fastColoredTextBox2.Text + "}");
                code2.Append(System.Environment.NewLine);
                code2.Append(fastColoredTextBox1.Text + "}}");
            }
            else
            {
                code2.Append(fastColoredTextBox2.Text);
            }
            var csp = new Microsoft.CSharp.CSharpCodeProvider();
            var comp = csp.CreateCompiler();
            var outDir = Main.temporary + "TempArchiveCoding.exe";
            var param = new System.CodeDom.Compiler.CompilerParameters();
            param.GenerateExecutable = true;
            param.OutputAssembly = outDir;
            // References all loaded, non-dynamic assemblies except the archive's own, which are
            // replaced by the copied NArchiveCoding.dll below.
            var refs = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && !a.FullName.Contains("NArchive") && !a.FullName.Contains("NewArchive")).Select(a => a.Location);
            param.ReferencedAssemblies.AddRange(refs.ToArray());
            
            param.ReferencedAssemblies.Add(Main.temporary + "NArchiveCoding.dll");
            // Rows removed through the context menu are only hidden, so hidden rows are skipped
            // here and when saving the list.
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                if (dr.Visible)
                {
                    string ass = dr.Cells[0].Value.ToString();
                    try
                    {
                        param.ReferencedAssemblies.Add(ass);
                    }
                    catch { MessageBox.Show("Assembly: '" + ass + "' konnte nicht geladen werden!"); }
                }
            }
            var res = comp.CompileAssemblyFromSource(param, code2.ToString());
            if (res.Errors.HasErrors)
            {
                textBox1.Text = "";
                foreach (System.CodeDom.Compiler.CompilerError er in res.Errors)
                {
                    int line = er.Line;
                    bool plus = false;
                    if (!universal)
                    {
                        if (line > fastColoredTextBox2.LinesCount)
                        {
                            line -= fastColoredTextBox2.LinesCount;
                            plus = true;
                        }
                    }
                    string x = "";
                    if (plus)
                    {
                        x = "(2) ";
                    }
                    textBox1.Text += x + "Line number " + line.ToString() + ", Error Number: " + er.ErrorNumber + ", '" + er.ErrorText + ";" + System.Environment.NewLine;
                }
            }
            else
            {
                // The executable runs as its own process with the temporary folder as working
                // directory, where the copied NArchiveCoding.dll lies.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(outDir) { WorkingDirectory = Main.temporary });
            }
        }

        /// <summary>
        /// Builds a fresh context menu on every cell click; header clicks report row -1 and are
        /// ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            string path = dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString();
            ContextMenu cm = new ContextMenu();
            MenuItem mi = new MenuItem();
            mi.Text = "Entfernen";
            // Removing hides the row rather than deleting it, which `SaveAssemblies` and
            // `StartScript` both honour.
            mi.Click += (sender2, e2) =>
            {
                if (MessageBox.Show("Möchten sie diese Assembly-Datei wirklich entfernen?", "Entfernen?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    dataGridView1.Rows[e.RowIndex].Visible = false;
            };
            MenuItem mi2 = new MenuItem();
            mi2.Text = "Assembly-Namen kopieren";
            mi2.Click += (sender2, e2) =>
            {
                Clipboard.SetText(Path.GetFileNameWithoutExtension(path));
                TempInfoForm tif = new TempInfoForm("In Zwischenablage kopiert!", 1500);
                tif.Show();
            };
            cm.MenuItems.Add(mi);
            cm.MenuItems.Add(mi2);
            cm.Show(this, this.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Persists the visible reference rows, one path per line, to the "assemblies" file in the
        /// code folder, which `GetAssemblies` reads back on load.
        /// </summary>
        public void SaveAssemblies()
        {
            List<string> asses = new List<string>();
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                if (dr.Visible) asses.Add(dr.Cells[0].Value.ToString());
            }
            File.WriteAllLines(Main.temporary + "#code/assemblies", asses.ToArray(), Encoding.Default);
        }

        /// <summary>
        /// Without a stored list the grid keeps its current rows.
        /// </summary>
        public void GetAssemblies()
        {
            string staticassemblypath = Main.temporary + "#code/assemblies";
            if (!File.Exists(staticassemblypath)) return;
            else
            {
                dataGridView1.Rows.Clear();
                List<string> asses = new List<string>();
                string[] l = File.ReadAllLines(staticassemblypath, Encoding.Default);
                foreach (string s in l)
                {
                    dataGridView1.Rows.Add(s);
                }
            }
        }

        /// <summary>
        /// The same save prompt as opening, but cancelling or aborting the save cancels the close.
        /// The assembly list is saved on every close that goes through, edited or not.
        /// </summary>
        private void ArchiveConsole_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!currentCodeSet.Saved)
            {
                DialogResult dr = MessageBox.Show("Möchten Sie die Daten vor dem Schließen speichern?", "Speichern?", MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Cancel) { e.Cancel = true; return; }
                else if (dr == DialogResult.Yes) ISave();
                if (dr == DialogResult.Yes && !currentCodeSet.Saved) { e.Cancel = true; return; }
            }
            SaveAssemblies();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The left panel holds the script buttons, reference grid and "+"
        /// button. The top bar holds the menu and environment path picker, the bottom box shows
        /// status and errors, and the split container holds both editors with their document maps.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.panel5 = new Panel();
            this.button1 = new Button();
            this.label1 = new Label();
            this.comboBox1 = new ComboBox();
            this.menuStrip1 = new MenuStrip();
            this.skriptToolStripMenuItem = new ToolStripMenuItem();
            this.neuToolStripMenuItem = new ToolStripMenuItem();
            this.öffnenToolStripMenuItem = new ToolStripMenuItem();
            this.speichernToolStripMenuItem1 = new ToolStripMenuItem();
            this.speichernUnterToolStripMenuItem = new ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new ToolStripMenuItem();
            this.startpanelToolStripMenuItem = new ToolStripMenuItem();
            this.codePanelToolStripMenuItem = new ToolStripMenuItem();
            this.archivkomponentenVorinitialisierenToolStripMenuItem = new ToolStripMenuItem();
            this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem = new ToolStripMenuItem();
            this.ausführenToolStripMenuItem = new ToolStripMenuItem();
            this.panel2 = new Panel();
            this.button2 = new Button();
            this.dataGridView1 = new DataGridView();
            this.Colm1 = new DataGridViewTextBoxColumn();
            this.panel4 = new Panel();
            this.panel3 = new Panel();
            this.textBox1 = new TextBox();
            this.splitContainer1 = new SplitContainer();
            this.fastColoredTextBox2 = new FastColoredTextBox();
            this.documentMap1 = new DocumentMap();
            this.fastColoredTextBox1 = new FastColoredTextBox();
            this.documentMap2 = new DocumentMap();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.fastColoredTextBox2)).BeginInit();
            ((ISupportInitialize)(this.fastColoredTextBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(831, 27);
            this.panel1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.button1);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.comboBox1);
            this.panel5.Location = new Point(339, 2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(490, 21);
            this.panel5.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(453, -14);
            this.button1.Name = "button1";
            this.button1.Size = new Size(38, 35);
            this.button1.TabIndex = 6;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Umgebung";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(64, -1);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(390, 21);
            this.comboBox1.TabIndex = 10;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.skriptToolStripMenuItem,
            this.einstellungenToolStripMenuItem,
            this.ausführenToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(831, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // skriptToolStripMenuItem
            // 
            this.skriptToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.neuToolStripMenuItem,
            this.öffnenToolStripMenuItem,
            this.speichernToolStripMenuItem1,
            this.speichernUnterToolStripMenuItem});
            this.skriptToolStripMenuItem.Name = "skriptToolStripMenuItem";
            this.skriptToolStripMenuItem.Size = new Size(47, 20);
            this.skriptToolStripMenuItem.Text = "Code";
            // 
            // neuToolStripMenuItem
            // 
            this.neuToolStripMenuItem.Name = "neuToolStripMenuItem";
            this.neuToolStripMenuItem.Size = new Size(157, 22);
            this.neuToolStripMenuItem.Text = "Neu";
            this.neuToolStripMenuItem.Click += new EventHandler(this.neuToolStripMenuItem_Click);
            // 
            // öffnenToolStripMenuItem
            // 
            this.öffnenToolStripMenuItem.Name = "öffnenToolStripMenuItem";
            this.öffnenToolStripMenuItem.Size = new Size(157, 22);
            this.öffnenToolStripMenuItem.Text = "Öffnen";
            this.öffnenToolStripMenuItem.Click += new EventHandler(this.öffnenToolStripMenuItem_Click);
            // 
            // speichernToolStripMenuItem1
            // 
            this.speichernToolStripMenuItem1.Name = "speichernToolStripMenuItem1";
            this.speichernToolStripMenuItem1.Size = new Size(157, 22);
            this.speichernToolStripMenuItem1.Text = "Speichern";
            this.speichernToolStripMenuItem1.Click += new EventHandler(this.speichernToolStripMenuItem1_Click);
            // 
            // speichernUnterToolStripMenuItem
            // 
            this.speichernUnterToolStripMenuItem.Name = "speichernUnterToolStripMenuItem";
            this.speichernUnterToolStripMenuItem.Size = new Size(157, 22);
            this.speichernUnterToolStripMenuItem.Text = "Speichern unter";
            this.speichernUnterToolStripMenuItem.Click += new EventHandler(this.speichernUnterToolStripMenuItem_Click);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.CheckOnClick = true;
            this.einstellungenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.startpanelToolStripMenuItem,
            this.codePanelToolStripMenuItem,
            this.archivkomponentenVorinitialisierenToolStripMenuItem,
            this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem});
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new Size(90, 20);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            // 
            // startpanelToolStripMenuItem
            // 
            this.startpanelToolStripMenuItem.Name = "startpanelToolStripMenuItem";
            this.startpanelToolStripMenuItem.Size = new Size(344, 22);
            this.startpanelToolStripMenuItem.Text = "Startpanel und Klassenpanel";
            this.startpanelToolStripMenuItem.Click += new EventHandler(this.startpanelToolStripMenuItem_Click);
            // 
            // codePanelToolStripMenuItem
            // 
            this.codePanelToolStripMenuItem.Name = "codePanelToolStripMenuItem";
            this.codePanelToolStripMenuItem.Size = new Size(344, 22);
            this.codePanelToolStripMenuItem.Text = "Code-Übersicht ausblenden";
            this.codePanelToolStripMenuItem.Click += new EventHandler(this.codePanelToolStripMenuItem_Click);
            // 
            // archivkomponentenVorinitialisierenToolStripMenuItem
            // 
            this.archivkomponentenVorinitialisierenToolStripMenuItem.Name = "archivkomponentenVorinitialisierenToolStripMenuItem";
            this.archivkomponentenVorinitialisierenToolStripMenuItem.Size = new Size(344, 22);
            this.archivkomponentenVorinitialisierenToolStripMenuItem.Text = "Standard-Archivkomponente vorinitialisieren (env.)";
            this.archivkomponentenVorinitialisierenToolStripMenuItem.Click += new EventHandler(this.archivkomponentenVorinitialisierenToolStripMenuItem_Click);
            // 
            // bearbeitungsKomponenteVorinitialisierenToolStripMenuItem
            // 
            this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Name = "bearbeitungsKomponenteVorinitialisierenToolStripMenuItem";
            this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Size = new Size(344, 22);
            this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Text = "Bearbeitungs-Komponente vorinitialisieren (ds.)";
            this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem.Click += new EventHandler(this.bearbeitungsKomponenteVorinitialisierenToolStripMenuItem_Click);
            // 
            // ausführenToolStripMenuItem
            // 
            this.ausführenToolStripMenuItem.Name = "ausführenToolStripMenuItem";
            this.ausführenToolStripMenuItem.Size = new Size(74, 20);
            this.ausführenToolStripMenuItem.Text = "Ausführen";
            this.ausführenToolStripMenuItem.Click += new EventHandler(this.ausführenToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(137, 448);
            this.panel2.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new Point(98, 419);
            this.button2.Name = "button2";
            this.button2.Size = new Size(33, 29);
            this.button2.TabIndex = 2;
            this.button2.Text = "+";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Colm1});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Location = new Point(9, 279);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(122, 169);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // Colm1
            // 
            this.Colm1.HeaderText = "Assemblies (global)";
            this.Colm1.Name = "Colm1";
            this.Colm1.ReadOnly = true;
            // 
            // panel4
            // 
            this.panel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Location = new Point(9, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(122, 273);
            this.panel4.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(137, 422);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(694, 53);
            this.panel3.TabIndex = 2;
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Location = new Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.Size = new Size(694, 53);
            this.textBox1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.FixedSingle;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(137, 27);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.fastColoredTextBox2);
            this.splitContainer1.Panel1.Controls.Add(this.documentMap1);
            this.splitContainer1.Panel1MinSize = 0;
            this.splitContainer1.Panel2.Controls.Add(this.fastColoredTextBox1);
            this.splitContainer1.Panel2.Controls.Add(this.documentMap2);
            this.splitContainer1.Size = new Size(694, 395);
            this.splitContainer1.SplitterDistance = 415;
            this.splitContainer1.TabIndex = 3;
            // 
            // fastColoredTextBox2
            // 
            this.fastColoredTextBox2.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
            this.fastColoredTextBox2.AutoScrollMinSize = new Size(27, 14);
            this.fastColoredTextBox2.BackBrush = null;
            this.fastColoredTextBox2.CharHeight = 14;
            this.fastColoredTextBox2.CharWidth = 8;
            this.fastColoredTextBox2.Cursor = Cursors.IBeam;
            this.fastColoredTextBox2.DisabledColor = Color.FromArgb(100, 180, 180, 180);
            this.fastColoredTextBox2.Dock = DockStyle.Fill;
            this.fastColoredTextBox2.Font = new Font("Courier New", 9.75F);
            this.fastColoredTextBox2.IsReplaceMode = false;
            this.fastColoredTextBox2.Location = new Point(0, 0);
            this.fastColoredTextBox2.Name = "fastColoredTextBox2";
            this.fastColoredTextBox2.Paddings = new Padding(0);
            this.fastColoredTextBox2.SelectionColor = Color.FromArgb(60, 0, 0, 255);
            this.fastColoredTextBox2.Size = new Size(338, 393);
            this.fastColoredTextBox2.TabIndex = 2;
            this.fastColoredTextBox2.Zoom = 100;
            this.fastColoredTextBox2.TextChanged += new EventHandler<TextChangedEventArgs>(this.fastColoredTextBox2_TextChanged);
            // 
            // documentMap1
            // 
            this.documentMap1.BackColor = Color.Gainsboro;
            this.documentMap1.Dock = DockStyle.Right;
            this.documentMap1.ForeColor = Color.Maroon;
            this.documentMap1.Location = new Point(338, 0);
            this.documentMap1.Name = "documentMap1";
            this.documentMap1.Size = new Size(75, 393);
            this.documentMap1.TabIndex = 0;
            this.documentMap1.Target = null;
            this.documentMap1.Text = "documentMap1";
            // 
            // fastColoredTextBox1
            // 
            this.fastColoredTextBox1.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
            this.fastColoredTextBox1.AutoScrollMinSize = new Size(27, 14);
            this.fastColoredTextBox1.BackBrush = null;
            this.fastColoredTextBox1.CharHeight = 14;
            this.fastColoredTextBox1.CharWidth = 8;
            this.fastColoredTextBox1.Cursor = Cursors.IBeam;
            this.fastColoredTextBox1.DisabledColor = Color.FromArgb(100, 180, 180, 180);
            this.fastColoredTextBox1.Dock = DockStyle.Fill;
            this.fastColoredTextBox1.Font = new Font("Courier New", 9.75F);
            this.fastColoredTextBox1.IsReplaceMode = false;
            this.fastColoredTextBox1.Location = new Point(0, 0);
            this.fastColoredTextBox1.Name = "fastColoredTextBox1";
            this.fastColoredTextBox1.Paddings = new Padding(0);
            this.fastColoredTextBox1.SelectionColor = Color.FromArgb(60, 0, 0, 255);
            this.fastColoredTextBox1.Size = new Size(198, 393);
            this.fastColoredTextBox1.TabIndex = 1;
            this.fastColoredTextBox1.Zoom = 100;
            this.fastColoredTextBox1.TextChanged += new EventHandler<TextChangedEventArgs>(this.fastColoredTextBox2_TextChanged);
            // 
            // documentMap2
            // 
            this.documentMap2.BackColor = Color.Gainsboro;
            this.documentMap2.Dock = DockStyle.Right;
            this.documentMap2.ForeColor = Color.Maroon;
            this.documentMap2.Location = new Point(198, 0);
            this.documentMap2.Name = "documentMap2";
            this.documentMap2.Size = new Size(75, 393);
            this.documentMap2.TabIndex = 0;
            this.documentMap2.Target = null;
            this.documentMap2.Text = "documentMap2";
            // 
            // ArchiveConsole
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(831, 475);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ArchiveConsole";
            this.Text = "Erweitertes Archiv - Coding";
            this.FormClosing += new FormClosingEventHandler(this.ArchiveConsole_FormClosing);
            this.Load += new EventHandler(this.ArchiveConsole_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.fastColoredTextBox2)).EndInit();
            ((ISupportInitialize)(this.fastColoredTextBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
