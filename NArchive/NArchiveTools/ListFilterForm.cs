/*
 * Builds a filter (or search) form from the static rows table and reads or writes a FilterSettings
 * value through reflection. Each row gets a check box bound to a bool field of FilterSettings,
 * plus one editor per further field, chosen by that field's type. The controls dictionary maps
 * each FieldInfo to its control, and FilterSet walks it in both directions, so the form and the
 * struct stay linked only by the field names in rows. In search mode "Weitersuchen" raises
 * SearchNextEvent and the window stays open; otherwise OK and Abbrechen set a dialog result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NArchiveForms;

namespace NArchiveTools
{
    /// <summary>
    /// Sets the filter for Archivator's list: which rows stay (or, in search mode, which row is found next)
    /// </summary>
    public class ListFilterForm : Form
    {
        /// <summary>
        /// Day, month and year copied one by one to and from a DateControl by FilterSet.
        /// </summary>
        public struct SimpleDate
        {
            public int Year;
            public int Month;
            public int Day;
        }

        /// <summary>
        /// Field names here must match the strings in rows exactly; a renamed field makes Field
        /// return null, and using null as a dictionary key in the constructor throws
        /// ArgumentNullException.
        /// </summary>
        public struct FilterSettings
        {
            public bool DistinguishUpperLower;
            /// <summary>
            /// Each Enabled flag is set by its row's check box, independent of whether the term
            /// array beside it is empty.
            /// </summary>
            public bool DescriptionExcludeEnabled, DescriptionReqirementEnabled, SellerExcludeEnabled, SellerReqirementEnabled, AuctionExcludeEnabled, AuctionReqirementEnabled;
            public bool LotExcludeEnabled, LotReqirementEnabled, CommentExcludeEnabled, CommentReqirementEnabled, CurrencyExcludeEnabled, CurrencyReqirementEnabled;
            /// <summary>
            /// Terms come from a text box split on ';', trimmed, with empty pieces dropped.
            /// </summary>
            public string[] DescriptionExclude, DescriptionReqirement, SellerExclude, SellerReqirement, AuctionExclude, AuctionReqirement;
            public string[] LotExclude, LotReqirement, CommentExclude, CommentReqirement, CurrencyExclude, CurrencyReqirement;
            public bool DateEnabled;
            public SimpleDate StartDate, EndDate;
            public bool EstimateEnabled, StartpriceEnabled, ResultEnabled;
            /// <summary>
            /// Read from DigitTextBox.DoubleValue; the Min value sits in column 1 and the Max value
            /// in column 2 of its row.
            /// </summary>
            public double EstimateMin, EstimateMax, StartpriceMin, StartpriceMax, ResultMin, ResultMax;
            /// <summary>
            /// Each of these has its own check box row only, so opposite flags such as OnlySold and
            /// OnlyUnsold can both be set.
            /// </summary>
            public bool OnlySold, OnlyUnsold, OnlyWihoutColor, OnlyWithColor, OnlyWithoutPictures, OnlyWithPictures;
            public bool OnlyWithReferences, OnlyWithValidReferences, OnlyWithUnusedSource, OnlyWithUsedSource;
            /// <summary>
            /// The section whose types the references must be (OnlyWithValidReferences)
            /// </summary>
            public string RelatedReferenceSource;
            /// <summary>
            /// The section whose archived sources count (OnlyWithUnusedSource, OnlyWithUsedSource)
            /// </summary>
            public string RelatedSource;

            /// <summary>
            /// Lowercases all terms
            /// </summary>
            public void ToLower()
            {
                // FieldInfo.SetValue on a struct would change only a temporary copy, so the struct
                // is boxed once and every field is written into that same box.
                object self = this;
                // GetFields returns the public fields, so every string[] term field is covered.
                foreach (FieldInfo field in typeof(FilterSettings).GetFields().Where(f => f.FieldType == typeof(string[])))
                {
                    string[] terms = (string[])field.GetValue(self);
                    // A null array and null entries stay null; ToLower uses the current culture.
                    field.SetValue(self, terms == null ? null : terms.Select(t => t == null ? null : t.ToLower()).ToArray());
                }
                // Copies the changed box back; without this the lowercased terms would be lost.
                this = (FilterSettings)self;
            }
        }

        // each row: the text of its check box, the field the box sets, then the fields of the controls beside it
        private static readonly string[][] rows =
        {
            new[] { "Beschreibung ohne", "DescriptionExcludeEnabled", "DescriptionExclude" },
            new[] { "Beschreibung mit", "DescriptionReqirementEnabled", "DescriptionReqirement" },
            new[] { "Auktionshaus ohne", "SellerExcludeEnabled", "SellerExclude" },
            new[] { "Auktionshaus mit", "SellerReqirementEnabled", "SellerReqirement" },
            new[] { "Auktion ohne", "AuctionExcludeEnabled", "AuctionExclude" },
            new[] { "Auktion mit", "AuctionReqirementEnabled", "AuctionReqirement" },
            new[] { "Los ohne", "LotExcludeEnabled", "LotExclude" },
            new[] { "Los mit", "LotReqirementEnabled", "LotReqirement" },
            new[] { "Anmerkung ohne", "CommentExcludeEnabled", "CommentExclude" },
            new[] { "Anmerkung mit", "CommentReqirementEnabled", "CommentReqirement" },
            new[] { "Währung ohne", "CurrencyExcludeEnabled", "CurrencyExclude" },
            new[] { "Währung mit", "CurrencyReqirementEnabled", "CurrencyReqirement" },
            new[] { "Datum von / bis", "DateEnabled", "StartDate", "EndDate" },
            new[] { "Schätzpreis von / bis", "EstimateEnabled", "EstimateMin", "EstimateMax" },
            new[] { "Startpreis von / bis", "StartpriceEnabled", "StartpriceMin", "StartpriceMax" },
            new[] { "Ergebnis von / bis", "ResultEnabled", "ResultMin", "ResultMax" },
            new[] { "Groß-/Kleinschreibung beachten", "DistinguishUpperLower" },
            new[] { "Nur verkaufte", "OnlySold" },
            new[] { "Nur unverkaufte", "OnlyUnsold" },
            new[] { "Nur ohne Farbmarkierung", "OnlyWihoutColor" },
            new[] { "Nur mit Farbmarkierung", "OnlyWithColor" },
            new[] { "Nur ohne Bilder", "OnlyWithoutPictures" },
            new[] { "Nur mit Bildern", "OnlyWithPictures" },
            new[] { "Nur mit Referenz", "OnlyWithReferences" },
            new[] { "Nur mit Typen der Sektion", "OnlyWithValidReferences", "RelatedReferenceSource" },
            new[] { "Nur Quellen, die nicht archiviert sind in", "OnlyWithUnusedSource", "RelatedSource" },
            new[] { "Nur Quellen, die archiviert sind", "OnlyWithUsedSource" },
        };

        /// <summary>
        /// Holds one entry per field named in rows: check boxes under the row[1] fields, editors
        /// under the later ones.
        /// </summary>
        private readonly Dictionary<FieldInfo, Control> controls = new Dictionary<FieldInfo, Control>();

        /// <summary>
        /// Raised by "Weitersuchen" (search mode)
        /// </summary>
        public event EventHandler SearchNextEvent;

        /// <summary>
        /// Without an argument the form opens in filter mode, with OK and Abbrechen.
        /// </summary>
        public ListFilterForm() : this(false)
        {
        }

        /// <param name="searchMode">true: the window stays open and finds the next matching row on each "Weitersuchen"</param>
        public ListFilterForm(bool searchMode)
        {
            Text = searchMode ? "Suchen" : "Liste filtern";
            Icon = NArchive.Icons.Archive;
            // Column 0 sizes itself to the longest check box text; the two editor columns share
            // the rest half and half.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            foreach (string[] row in rows)
            {
                // RowCount++ returns the old count, so r is the index of the row being added (0
                // for the first).
                int r = table.RowCount++;
                // row[1] must name a bool field, since the FilterSet getter stores Checked into
                // it.
                controls[Field(row[1])] = new CheckBox { Text = row[0], AutoSize = true };
                table.Controls.Add(controls[Field(row[1])], 0, r);
                // Further fields go into columns 1 and 2 (i - 1).
                for (int i = 2; i < row.Length; i++)
                {
                    Type type = Field(row[i]).FieldType;
                    // string[] gets a TextBox, double a DigitTextBox, SimpleDate a DateControl;
                    // any other type (the string fields RelatedReferenceSource and RelatedSource)
                    // gets an ArchivSectionsBox.
                    Control control = type == typeof(string[]) ? new TextBox() : type == typeof(double) ? new DigitTextBox()
                        : type == typeof(SimpleDate) ? new DateControl() : (Control)new ArchivSectionsBox();
                    control.Dock = DockStyle.Fill;
                    control.Height = 24;
                    controls[Field(row[i])] = control;
                    table.Controls.Add(control, i - 1, r);
                    // A term row has a single editor, so it spans both editor columns; a range row
                    // such as "Schätzpreis von / bis" puts EstimateMin in column 1 and EstimateMax
                    // in column 2.
                    table.SetColumnSpan(control, type == typeof(string[]) ? 2 : 1);
                }
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            if (searchMode)
            {
                var next = new Button { Text = "Weitersuchen", AutoSize = true };
                // The form itself is the sender; nothing happens when no handler is attached.
                next.Click += (sender, e) => SearchNextEvent?.Invoke(this, EventArgs.Empty);
                buttons.Controls.Add(next);
                // Enter in the form clicks "Weitersuchen".
                AcceptButton = next;
            }
            else
            {
                // With DialogResult set, a click closes a form shown by ShowDialog and returns OK.
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                // In a right-to-left flow the first control added sits rightmost, so Abbrechen is
                // on the right and OK to its left.
                buttons.Controls.AddRange(new Control[] { new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel }, ok });
                AcceptButton = ok;
            }
            // Windows Forms docks later-added controls first, so the buttons take the bottom strip
            // and the filled table gets the space above them.
            Controls.Add(table);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(620, 700);
        }

        /// <summary>
        /// Returns null when FilterSettings has no public field of that name.
        /// </summary>
        private static FieldInfo Field(string name)
        {
            return typeof(FilterSettings).GetField(name);
        }

        public FilterSettings FilterSet
        {
            get
            {
                // Boxed so that each SetValue writes into the same struct; a field without a
                // control keeps its default.
                object set = new FilterSettings();
                foreach (KeyValuePair<FieldInfo, Control> pair in controls)
                {
                    Control c = pair.Value;
                    // The type tests follow the editor choice in the constructor; the last case
                    // splits text, so "a; b ;;c" gives {"a","b","c"} and an empty box gives an
                    // empty array, not null.
                    pair.Key.SetValue(set, c is CheckBox ? ((CheckBox)c).Checked : c is DigitTextBox ? ((DigitTextBox)c).DoubleValue
                        : c is DateControl ? new SimpleDate { Day = ((DateControl)c).Day, Month = ((DateControl)c).Month, Year = ((DateControl)c).Year }
                        : c is ArchivSectionsBox ? ((ArchivSectionsBox)c).Section
                        : (object)c.Text.Split(';').Select(t => t.Trim()).Where(t => t != "").ToArray());
                }
                return (FilterSettings)set;
            }
            set
            {
                foreach (KeyValuePair<FieldInfo, Control> pair in controls)
                {
                    // GetValue returns the field of value boxed; each cast below assumes the field
                    // type matching the control made for it.
                    object v = pair.Key.GetValue(value);
                    if (pair.Value is CheckBox)
                        ((CheckBox)pair.Value).Checked = (bool)v;
                    else if (pair.Value is DigitTextBox)
                        ((DigitTextBox)pair.Value).DoubleValue = (double)v;
                    else if (pair.Value is DateControl)
                    {
                        var d = (DateControl)pair.Value;
                        d.Day = ((SimpleDate)v).Day;
                        d.Month = ((SimpleDate)v).Month;
                        d.Year = ((SimpleDate)v).Year;
                    }
                    else if (pair.Value is ArchivSectionsBox)
                    {
                        var box = (ArchivSectionsBox)pair.Value;
                        box.Section = (string)v;
                        // The section is also applied again when the form is first shown; each set
                        // adds one more handler, and they run in the order added, so the latest
                        // value is applied last.
                        Shown += (sender, e) => box.Section = (string)v;
                    }
                    else
                        pair.Value.Text = v == null ? "" : string.Join("; ", (string[])v);
                }
            }
        }
    }
}
