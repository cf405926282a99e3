/*
 * Small windows used by the archiving tools, plus a picture viewer. Six input dialogs lay out
 * their controls through DialogLayout.Build, which places label and control pairs in a two-column
 * table with OK and Abbrechen buttons. Their settings are read back through properties once the
 * modal dialog returns. SingleArchivator does its own work when closed with OK, adding the missing
 * category and types. L2Form polls a worker thread and closes itself when the thread ends.
 * SynthForm, CoinOverviewForm, TypeSearchForm and PictureForm only display content, loaded in the
 * constructor or when the window is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NArchive;
using NArchiveForms;

namespace NArchiveTools
{
    /// <summary>
    /// Lays out the small dialogs of the tools: one control a row (with its label, if any), OK and Abbrechen below
    /// </summary>
    internal static class DialogLayout
    {
        /// <param name="labelsAndControls">pairs of a label (null: the control spans the row) and a control</param>
        internal static void Build(Form form, string title, params object[] labelsAndControls)
        {
            form.Text = title;
            form.Icon = Icons.Archive;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = form.MaximizeBox = false;
            // The first column sizes itself to the widest label; the second takes the remaining
            // width.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Starts with 50 pixels of room and adds each control's height plus 6. The total is
            // capped at 700 in ClientSize, and AutoScroll lets taller contents scroll.
            int height = 50;
            // i / 2 is the table row: the pair at i = 6 goes into row 3.
            for (int i = 0; i < labelsAndControls.Length; i += 2)
            {
                // A label must be a string or null and a control must be a Control, or the cast
                // throws; the arguments must come in complete pairs.
                var label = (string)labelsAndControls[i];
                var control = (Control)labelsAndControls[i + 1];
                control.Dock = DockStyle.Fill;
                // Any UserControl is forced to 24 pixels high, whatever height it was created
                // with.
                if (control is UserControl)
                    control.Height = 24;
                // A null label puts the control in column 0 spanning both columns. An empty label
                // "" still adds a label, so the control sits in column 1, indented under the row
                // above.
                if (label != null)
                    table.Controls.Add(new Label { Text = label, AutoSize = true, Padding = new Padding(0, 5, 0, 0) }, 0, i / 2);
                table.Controls.Add(control, label == null ? 0 : 1, i / 2);
                table.SetColumnSpan(control, label == null ? 2 : 1);
                height += control.Height + 6;
            }
            // Buttons with a DialogResult close a modal form with that result when clicked;
            // AcceptButton and CancelButton also map Enter and Escape to them.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            // With right-to-left flow, the first-added cancel button appears rightmost and OK
            // appears to its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.Controls.Add(table);
            form.Controls.Add(buttons);
            // The width is fixed at 460; callers such as ListArcHelper widen it afterwards.
            form.ClientSize = new Size(460, Math.Min(height, 700));
        }
    }

    /// <summary>
    /// Asks for a name (or another line of text); its Text is the question
    /// </summary>
    public class StringInputForm : Form
    {
        private readonly TextBox input = new TextBox { Name = "input" };

        public StringInputForm()
        {
            // The title is "Name"; a caller can set Text afterwards to ask a different question.
            DialogLayout.Build(this, "Name", "Name:", input);
        }

        /// <summary>
        /// The text entered, null when it is empty
        /// </summary>
        public string StringText => input.Text.Trim() == "" ? null : input.Text.Trim();
    }

    /// <summary>
    /// Asks for the name of a list to save and whether it goes into a category of lists
    /// </summary>
    public class SaveListForm : Form
    {
        private readonly TextBox name = new TextBox();
        private readonly CheckBox inCategorie = new CheckBox { Text = "In einer Kategorie speichern" };
        private readonly ComboBox categorie = new ComboBox();

        public SaveListForm()
        {
            // The categories are read from Archivator.Data once, when the form is built, so
            // categories added later do not appear in it.
            categorie.Items.AddRange(Archivator.Data.CategorizedLists.GetAllCategories().ToArray());
            DialogLayout.Build(this, "Liste speichern", "Name:", name, null, inCategorie, "Kategorie:", categorie);
        }

        /// <summary>
        /// Trimmed, but may be empty; the dialog does not check it.
        /// </summary>
        public string ListName => name.Text.Trim();

        public bool SaveInCategorie => inCategorie.Checked;

        public string ListCategorie => categorie.Text.Trim();
    }

    /// <summary>
    /// Describes rows to add to the list: one a number from Start to End, all with the same values
    /// </summary>
    public class ListAddRowsForm : Form
    {
        /// <summary>
        /// When the dialog was not confirmed, Result is a default Results: null strings, zero
        /// numbers and false flags. StringDate uses hyphens, for example "5-3-1990". Nothing here
        /// ensures Start ≤ End.
        /// </summary>
        public struct Results
        {
            public string Description, LotPredicate, Seller, Auction, StringDate, Currency, Comment;
            public int Start, End;
            public bool ShowNumbers, Unsold;
            public double Estimate, Startprice, Result;
        }

        /// <summary>
        /// Limited to int.MaxValue, so the int cast in Result cannot overflow.
        /// </summary>
        private readonly NumericUpDown start = new NumericUpDown { Maximum = int.MaxValue, Value = 1 };
        private readonly NumericUpDown end = new NumericUpDown { Maximum = int.MaxValue, Value = 1 };
        private readonly TextBox lot = new TextBox(), seller = new TextBox(), auction = new TextBox(), currency = new TextBox(), description = new TextBox(), comment = new TextBox();
        private readonly CheckBox showNumbers = new CheckBox { Text = "Nummer an das Los anhängen", Checked = true };
        private readonly CheckBox unsold = new CheckBox { Text = "Nicht verkauft" };
        private readonly DateControl date = new DateControl();
        private readonly DigitTextBox estimate = new DigitTextBox(), startprice = new DigitTextBox(), result = new DigitTextBox();

        public ListAddRowsForm()
        {
            DialogLayout.Build(this, "Zeilen hinzufügen", "Von:", start, "Bis:", end, "Los:", lot, null, showNumbers, "Auktionshaus:", seller, "Auktion:", auction,
                "Datum:", date, "Schätzpreis:", estimate, "Startpreis:", startprice, "Ergebnis:", result, "Währung:", currency, null, unsold,
                "Beschreibung:", description, "Anmerkung:", comment);
        }

        /// <summary>
        /// The rows described; Description is null unless OK was chosen
        /// </summary>
        public Results Result => DialogResult != DialogResult.OK ? new Results() : new Results
        {
            Start = (int)start.Value,
            End = (int)end.Value,
            LotPredicate = lot.Text,
            ShowNumbers = showNumbers.Checked,
            Seller = seller.Text,
            Auction = auction.Text,
            StringDate = $"{date.Day}-{date.Month}-{date.Year}",
            Estimate = estimate.DoubleValue,
            Startprice = startprice.DoubleValue,
            Result = result.DoubleValue,
            Currency = currency.Text,
            Unsold = unsold.Checked,
            Description = description.Text,
            Comment = comment.Text
        };
    }

    /// <summary>
    /// The columns of the rows of ListArcHelper.Data and ListArcHelper.Predicate
    /// </summary>
    public static class ListRefHelper
    {
        /// <summary>
        /// Named positions in the three-element rows: RefernzNr 0, UniqueRef 1, PrefixRef 2. Data
        /// rows are [number, mark, ""] and Predicate rows are ["", mark, prefix].
        /// </summary>
        public enum References { RefernzNr, UniqueRef, PrefixRef }
    }

    /// <summary>
    /// Gives the rows of the list their references: one for all, or one a row (its number, and a mark whose prefix is put before it)
    /// </summary>
    public class ListArcHelper : Form
    {
        private readonly CheckBox onlyOne = new CheckBox { Text = "Eine Referenz für alle Zeilen:" };
        private readonly TextBox single = new TextBox(), defaultValue = new TextBox();
        private readonly DataGridView rows = new DataGridView { Height = 260, AllowUserToAddRows = false };
        private readonly DataGridView prefixes = new DataGridView { Height = 120 };

        public ListArcHelper(List<string> descriptions)
        {
            // The description column is read-only and fills the width; number and mark are edited
            // by the user.
            rows.Columns.Add("description", "Beschreibung");
            rows.Columns.Add("number", "Referenz-Nr.");
            rows.Columns.Add("mark", "Kennung");
            rows.Columns[0].ReadOnly = true;
            rows.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (string description in descriptions)
                rows.Rows.Add(description, "", "");
            // This grid keeps its blank row for new input, which is why Predicate skips IsNewRow.
            prefixes.Columns.Add("mark", "Kennung");
            prefixes.Columns.Add("prefix", "Präfix");
            // The empty label "" indents the single-reference box under its checkbox.
            DialogLayout.Build(this, "Referenzen zuweisen", null, onlyOne, "", single, "Für leere Referenz-Nr.:", defaultValue, null, rows,
                "Präfixe der Kennungen:", prefixes);
            // Only the width changes; the height computed by Build is kept.
            ClientSize = new Size(700, ClientSize.Height);
        }

        public bool OnlyOneReference => onlyOne.Checked;

        public string SingleReference => single.Text.Trim();

        public string DefaultValue => defaultValue.Text.Trim();

        /// <summary>
        /// A row for each description, by <see cref="ListRefHelper.References"/>
        /// </summary>
        public List<string[]> Data => rows.Rows.Cast<DataGridViewRow>().Select(r => new[] { Archivator.CellText(r.Cells[1].Value), Archivator.CellText(r.Cells[2].Value), "" }).ToList();

        /// <summary>
        /// The prefix of each mark, by <see cref="ListRefHelper.References"/>; null when none is given
        /// </summary>
        public List<string[]> Predicate
        {
            get
            {
                // Each entered prefix row becomes ["", mark, prefix], with cell values turned into
                // text by Archivator.CellText.
                List<string[]> list = prefixes.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => new[] { "", Archivator.CellText(r.Cells[0].Value), Archivator.CellText(r.Cells[1].Value) }).ToList();
                // With no prefix rows at all, null is returned instead of a list of marks with
                // empty prefixes.
                if (list.Count == 0)
                    return null;
                // marks without a prefix get none
                list.AddRange(Data.Select(d => d[1]).Distinct().Where(mark => !list.Any(p => p[1] == mark)).Select(mark => new[] { "", mark, "" }));
                // Example: a prefix row A → "X-" and row marks A, B, A give [("", A, "X-"), ("",
                // B, "")]. A blank mark from the rows is listed the same way.
                return list;
            }
        }
    }

    /// <summary>
    /// The settings for archiving the list into a section
    /// </summary>
    public class ListArchivator : Form
    {
        private readonly ArchivSectionsBox section = new ArchivSectionsBox();
        private readonly CheckBox createNew = new CheckBox { Text = "Fehlende Typen anlegen, in der Kategorie:" };
        /// <summary>
        /// The new category defaults to "(maschinell)"; the standard reference starts empty.
        /// </summary>
        private readonly TextBox newCategorie = new TextBox { Text = "(maschinell)" }, defaultRef = new TextBox();
        private readonly CheckBox setEmpty = new CheckBox { Text = "Leere Referenzen auf den Standard setzen" };
        private readonly CheckBox deleteWithout = new CheckBox { Text = "Zeilen ohne Referenz entfernen" };
        private readonly CheckBox duplicatesAllowed = new CheckBox { Text = "Schon archivierte Quellen erneut archivieren" };
        private readonly CheckBox duplicatesWarning = new CheckBox { Text = "Vor schon archivierten Quellen warnen" };
        private readonly CheckBox mark = new CheckBox { Text = "Archivierte Zeilen markieren" };
        private readonly CheckBox remove = new CheckBox { Text = "Archivierte Zeilen entfernen" };

        public ListArchivator()
        {
            // Rows appear in argument order; an empty label places the category box under its
            // checkbox.
            DialogLayout.Build(this, "Liste archivieren", "Sektion:", section, null, createNew, "", newCategorie, "Standard-Referenz:", defaultRef,
                null, setEmpty, null, deleteWithout, null, duplicatesAllowed, null, duplicatesWarning, null, mark, null, remove);
        }

        /// <summary>
        /// The section chosen; one set before the window shows is chosen again once its list of sections is loaded
        /// </summary>
        public string Section { get { return section.Section; } set { section.Section = value; Shown += (sender, e) => section.Section = value; } }
        /// <summary>
        /// Each property reads and writes its control directly, so values set before showing appear
        /// as defaults and read back as the user left them.
        /// </summary>
        public bool CreateNewTypes { get { return createNew.Checked; } set { createNew.Checked = value; } }
        public string NewCategorie { get { return newCategorie.Text; } set { newCategorie.Text = value; } }
        public string DefaultRefValue { get { return defaultRef.Text; } set { defaultRef.Text = value; } }
        public bool SetEmptyTodefault { get { return setEmpty.Checked; } set { setEmpty.Checked = value; } }
        public bool DeleteWithoutReference { get { return deleteWithout.Checked; } set { deleteWithout.Checked = value; } }
        public bool DuplicateSourcesAllowed { get { return duplicatesAllowed.Checked; } set { duplicatesAllowed.Checked = value; } }
        public bool DuplicateSourcesWarning { get { return duplicatesWarning.Checked; } set { duplicatesWarning.Checked = value; } }
        public bool MarkArchivated { get { return mark.Checked; } set { mark.Checked = value; } }
        public bool RemoveArchivated { get { return remove.Checked; } set { remove.Checked = value; } }
    }

    /// <summary>
    /// Gives the types of an entry that the section lacks a category, and adds them there
    /// </summary>
    public class SingleArchivator : Form
    {
        private readonly ArchivSectionsBox section = new ArchivSectionsBox();
        private readonly ComboBox categorie = new ComboBox();
        private readonly TextBox description = new TextBox();

        public SingleArchivator(string section, string[] cc, string description, string picturepath)
        {
            // The category list is rebuilt whenever the section text changes. The handler is
            // attached before the section is assigned, so that first assignment already fills the
            // list.
            this.section.ComboBox.TextChanged += (sender, e) =>
            {
                categorie.Items.Clear();
                categorie.Items.AddRange(Settings.GetCategoriesOfSection(Section, true));
            };
            this.section.Section = section;
            // The section is assigned again once the window is shown, in the same way as
            // ListArchivator.Section.
            Shown += (sender, e) => this.section.Section = section;
            this.description.Text = description;
            DialogLayout.Build(this, "Neue Typen: " + string.Join("/", cc), "Sektion:", this.section, "Kategorie:", categorie, "Beschreibung:", this.description);
            // Runs only when the dialog closes with OK; any other close leaves the archive
            // untouched. The category is created first if its file does not exist. Then each
            // trimmed type for which Main.IsCCFile is false is added with the edited description
            // and the picture path.
            FormClosing += (sender, e) =>
            {
                if (DialogResult != DialogResult.OK)
                    return;
                if (!Main.CatfileExists(Section, Categorie))
                    NArchive.Categorie.Add(Section, Categorie);
                foreach (string type in cc.Select(t => t.Trim()).Where(t => !Main.IsCCFile(Section, t)))
                    Types.Add(Section, type, Categorie, this.description.Text, picturepath);
            };
        }

        public string Section => section.Section;

        public string Categorie => categorie.Text.Trim();
    }

    /// <summary>
    /// Shown while a worker thread runs; it closes when the thread has ended
    /// </summary>
    public class L2Form : Form
    {
        public L2Form(string message, Thread worker, bool topmost)
        {
            Text = message;
            TopMost = topmost;
            // Without a control box the window shows no title-bar buttons; the timer is what
            // closes it.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee });
            ClientSize = new Size(320, 80);
            // A Windows Forms timer ticks on the UI thread, so Close runs on the form's own
            // thread, checking every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // A thread that has finished, or was never started, is not alive, so the form
                // closes on the next tick.
                if (!worker.IsAlive)
                {
                    timer.Stop();
                    Close();
                }
            };
            // The timer starts only once the window is shown, so ShowDialog returns after the
            // worker has ended.
            Shown += (sender, e) => timer.Start();
        }
    }

    /// <summary>
    /// The routines of the record service (one per auction house), by which lists are searched
    /// </summary>
    public class SynthForm : Form
    {
        public SynthForm()
        {
            Text = "Routinen";
            Icon = Icons.Archive;
            var list = new ListBox { Dock = DockStyle.Fill };
            try
            {
                // Downloads synchronously in the constructor, so the window waits for the
                // response. The comma-separated reply becomes one list item per routine.
                list.Items.AddRange(new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }
                    .DownloadString(Archivator.Synth.Server("collector-data.example") + "/data/rtr/supported.info").Split(','));
            }
            catch (Exception e)
            {
                // Any failure adds one line with the exception message instead of propagating.
                list.Items.Add("Der Dienst ist nicht erreichbar: " + e.Message);
            }
            Controls.Add(list);
            ClientSize = new Size(300, 300);
        }
    }

    /// <summary>
    /// The overview of a section's types (the overview of the main window, opened on the section)
    /// </summary>
    public class CoinOverviewForm : Form
    {
        public CoinOverviewForm(string section)
        {
            Text = "Münzübersicht";
            Icon = Icons.Archive;
            var overview = new NewArchive.OverviewControl { Dock = DockStyle.Fill };
            Controls.Add(overview);
            // Searches all nested controls for "archivSectionsBox1" once shown; indexing [0]
            // throws if no such control exists.
            Shown += (sender, e) => ((ArchivSectionsBox)overview.Controls.Find("archivSectionsBox1", true)[0]).Section = section;
            ClientSize = new Size(900, 600);
        }
    }

    /// <summary>
    /// Finds the types of a section whose names contain the text typed
    /// </summary>
    public class TypeSearchForm : Form
    {
        public TypeSearchForm(string section)
        {
            Text = "Typen suchen in " + section;
            Icon = Icons.Archive;
            var input = new TextBox { Dock = DockStyle.Top };
            var list = new ListBox { Dock = DockStyle.Fill };
            // The type names are read once; typing only filters this array.
            string[] types = Main.GetCCTypesByFile(section, "all");
            input.TextChanged += (sender, e) =>
            {
                list.Items.Clear();
                // Case-insensitive substring match on the trimmed input; an empty input matches
                // every type, since IndexOf returns 0 for an empty string.
                list.Items.AddRange(types.Where(t => t.IndexOf(input.Text.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0).ToArray());
            };
            // The filling list is added before the top-docked box, so it takes the space the box
            // leaves.
            Controls.Add(list);
            Controls.Add(input);
            list.Items.AddRange(types);
            // Focus starts in the search box, so typing filters at once.
            ActiveControl = input;
            ClientSize = new Size(300, 400);
        }
    }
}

namespace NArchiveForms
{
    /// <summary>
    /// Shows pictures (files or web addresses)
    /// </summary>
    public class PictureForm : Form
    {
        public PictureForm(string[] paths)
        {
            Text = "Bilder";
            Icon = Icons.Archive;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            // Blank paths are skipped. ImageLocation lets each box load its picture from a file
            // path or a web address, shown zoomed in a 300 × 300 box.
            foreach (string path in paths.Where(p => p.Trim() != ""))
                panel.Controls.Add(new PictureBox { ImageLocation = path.Trim(), SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(300, 300) });
            Controls.Add(panel);
            ClientSize = new Size(640, 640);
        }
    }
}
