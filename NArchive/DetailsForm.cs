/*
 * Builds a form with one editable grid tab for each reference table of a section, filled from a
 * GeneralInfo, and a button that writes the changed tables back. Each grid registers a save
 * closure in saves. Only if its grid was edited does the closure turn the rows into string arrays
 * and pass them to a setter, which rebuilds the typed records and assigns them to the GeneralInfo
 * property. Save runs every closure in tab order and raises MapUpdateRequiredEvent once when any
 * table it wrote holds places.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// The reference tables of a section, one grid each, changed and saved through <see cref="GeneralInfo"/>
    /// </summary>
    public class DetailsForm : Form
    {
        public delegate void MapUpdateRequired(object sender, EventArgs e);

        /// <summary>
        /// Raised when a table of places (mints, find places, currency areas) was saved
        /// </summary>
        public event MapUpdateRequired MapUpdateRequiredEvent;

        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Holds one closure per tab, added by Table in tab order; each closure returns true only
        /// when it wrote a table flagged as places.
        /// </summary>
        private readonly List<Func<bool>> saves = new List<Func<bool>>();

        public DetailsForm(string section, bool topmost)
        {
            Text = section;
            TopMost = topmost;
            Icon = Icons.Archive;
            ClientSize = new Size(800, 450);
            // A single GeneralInfo serves every tab, so all reads and writes go to this section
            // under the archive root that was current when the form was built.
            var info = new GeneralInfo(section);
            // The cell order in each setter must match the column order given here, because rows
            // reach the setter as plain string arrays indexed by column.
            Table("Handel", new[] { "Abkürzung", "Verkäufer", "Beschreibung" }, info.Trade.Select(t => new object[] { t.Abbreviation, t.Seller, t.Description }), false,
                rows => info.Trade = rows.Select(r => new TInfoTrade { Abbreviation = r[0], Seller = r[1], Description = r[2] }).ToList());
            Table("Referenzen", new[] { "Abkürzung", "Beschreibung" }, info.References.Select(t => new object[] { t.Abbreviation, t.Description }), false,
                rows => info.References = rows.Select(r => new TInfo { Abbreviation = r[0], Description = r[1] }).ToArray());
            Table("Literatur", new[] { "Abkürzung", "Beschreibung" }, info.Literature.Select(t => new object[] { t.Abbreviation, t.Description }), false,
                rows => info.Literature = rows.Select(r => new TInfo { Abbreviation = r[0], Description = r[1] }).ToArray());
            Table("Museen", new[] { "Abkürzung", "Beschreibung" }, info.Museums.Select(t => new object[] { t.Abbreviation, t.Description }), false,
                rows => info.Museums = rows.Select(r => new TInfo { Abbreviation = r[0], Description = r[1] }).ToArray());
            // Kind is shown as the enum value and read back by its name; text that names no value
            // becomes NoInformation. Years go through Number and an int cast, so "1740.9" is
            // stored as 1740 and unreadable text as 0.
            Table("Herrscher", new[] { "Name", "Titel", "Art", "Regierungsantritt", "Regierungsende" }, info.Sovereigns.Select(s => new object[] { s.Name, s.Title, s.Kind, s.Accession, s.Resignation }), false,
                rows => info.Sovereigns = rows.Select(r => new Sovereign { Name = r[0], Title = r[1], Kind = Enum.TryParse(r[2], out SovereignityKind kind) ? kind : SovereignityKind.NoInformation, Accession = (int)Number(r[3]), Resignation = (int)Number(r[4]) }).ToArray());
            Table("Fundorte", new[] { "Abkürzung", "Beschreibung", "Breite", "Länge" }, info.Finds.Select(f => new object[] { f.Abbreviation, f.Description, f.Location.Lat, f.Location.Long }), true,
                rows => info.Finds = rows.Select(r => new TInfoFinds { Abbreviation = r[0], Description = r[1], Location = new Coordinates { Lat = Number(r[2]), Long = Number(r[3]) } }).ToList());
            Table(NArchiveSet.Strings.General.Mints, new[] { "Münzstätte", "Zeitraum", "Herrscher", "Beschreibung", "Breite", "Länge" }, info.Mints.Select(m => new object[] { m.Mint, m.Periode, m.Sovereign, m.Description, m.Location.Lat, m.Location.Long }), true,
                rows => info.Mints = rows.Select(r => new TInfoMints { Mint = r[0], Periode = r[1], Sovereign = r[2], Description = r[3], Location = new Coordinates { Lat = Number(r[4]), Long = Number(r[5]) } }).ToList());
            Table("Währungsräume", new[] { "Name", "Zeitraum", "Beschreibung", "GeoJSON" }, info.CurrencyAreas.Select(c => new object[] { c.Name, c.Periode, c.Description, c.GeoJsonData }), true,
                rows => info.CurrencyAreas = rows.Select(r => new TInfoCurrencyArea { Name = r[0], Periode = r[1], Description = r[2], GeoJsonData = r[3] }).ToList());
            var save = new Button { Name = "save", Text = "Speichern", Dock = DockStyle.Bottom };
            save.Click += (sender, e) => Save();
            Controls.AddRange(new Control[] { tabs, save });
        }

        /// <summary>
        /// Writes the tables that were changed
        /// </summary>
        public void Save()
        {
            bool places = false;
            foreach (var save in saves)
            {
                // The |= operator always evaluates save(), unlike ||, so tables after a changed
                // places table are still written.
                places |= save();
            }
            if (places)
            {
                MapUpdateRequiredEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <param name="places">whether the table holds places shown on the maps</param>
        /// <param name="set">writes the rows, each as its cells' texts</param>
        private void Table(string title, string[] columns, IEnumerable<object[]> rows, bool places, Action<List<string[]>> set)
        {
            var grid = new DataGridView { Name = title, Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string column in columns)
            {
                // The header text also serves as the column name.
                grid.Columns.Add(column, column);
            }
            foreach (object[] row in rows)
            {
                grid.Rows.Add(row);
            }
            bool changed = false;
            // The handlers are attached after the initial rows are added, so filling the grid does
            // not count as a change; cell edits and deleted rows do.
            grid.CellValueChanged += (sender, e) => changed = true;
            grid.UserDeletedRow += (sender, e) => changed = true;
            var page = new TabPage(title);
            page.Controls.Add(grid);
            tabs.TabPages.Add(page);
            saves.Add(() =>
            {
                if (!changed)
                {
                    return false;
                }
                set(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList());
                // Clearing the flag means a second Save without further edits writes nothing for
                // this table.
                changed = false;
                return places;
            });
        }

        /// <summary>
        /// A number typed into a cell; one that cannot be read counts as 0
        /// </summary>
        private static double Number(string text)
        {
            // Parsing uses the current culture, so the decimal separator that is expected depends
            // on the system settings; text such as "abc" gives 0.
            return double.TryParse(text, out double value) ? value : 0;
        }
    }
}
