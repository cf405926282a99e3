/*
 * Lays out the search options top to bottom: six check boxes, results per page, one sort box per
 * kind of entry and the FM control for the page and entry CSS. Nothing is stored elsewhere;
 * GetAllSearchSettings and GetSortModes read the controls' current state each time they are
 * called.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NArchive;
using NArchiveCoding;
using NArchiveHTML;
using NArchiveSet;

namespace NewArchive
{
    /// <summary>
    /// The settings of the search: exact search, capitals, lots, only with pictures, sub-variants, only current offers, results per page and the sort modes
    /// </summary>
    public class SettingsPage : FlowLayoutPanel
    {
        private readonly CheckBox exact = new CheckBox { Name = "exact", Text = "Exakte Suche", AutoSize = true };
        private readonly CheckBox checkCapitals = new CheckBox { Name = "checkCapitals", Text = "Groß-/Kleinschreibung beachten", AutoSize = true };
        private readonly CheckBox addLots = new CheckBox { Name = "addLots", Text = "Lose (Einträge mehrerer Typen) einbeziehen", AutoSize = true };
        private readonly CheckBox onlyWithPictures = new CheckBox { Name = "onlyWithPictures", Text = "Nur Einträge mit Bild", AutoSize = true };
        private readonly CheckBox subVariants = new CheckBox { Name = "subVariants", Text = "Untervarianten einbeziehen", AutoSize = true };
        private readonly CheckBox onlyCurrent = new CheckBox { Name = "onlyCurrent", Text = "Nur laufende Angebote", AutoSize = true };
        /// <summary>
        /// Accepts 1 to 1000 results per page, starting at 20.
        /// </summary>
        private readonly NumericUpDown resultsPerPage = new NumericUpDown { Name = "resultsPerPage", Minimum = 1, Maximum = 1000, Value = 20 };
        private readonly FM html = new FM { Name = "html" };
        /// <summary>
        /// Each is created and placed by AddSortBox, holding the values of one sort mode enum.
        /// </summary>
        private readonly ComboBox trade, literature, finds, museums, forums, others;

        public SettingsPage()
        {
            FlowDirection = FlowDirection.TopDown;
            // In a top-down flow the order added is the order on screen, so the sort boxes and the
            // CSS editor follow these options.
            Controls.AddRange(new Control[] { exact, checkCapitals, addLots, onlyWithPictures, subVariants, onlyCurrent, new Label { Text = "Treffer pro Seite", AutoSize = true }, resultsPerPage });
            trade = AddSortBox(Strings.Categorie.Trade, typeof(NArchiveCoding.Environment.GeneralTrade_SortMode));
            literature = AddSortBox(Strings.Categorie.Literature, typeof(NArchiveCoding.Environment.Literature_SortMode));
            finds = AddSortBox(Strings.Categorie.Finds, typeof(NArchiveCoding.Environment.Finds_SortMode));
            museums = AddSortBox(Strings.Categorie.MuseumsCollections, typeof(NArchiveCoding.Environment.Museums_SortMode));
            forums = AddSortBox(Strings.Categorie.Forums, typeof(NArchiveCoding.Environment.Forums_SortMode));
            others = AddSortBox(Strings.Categorie.Others, typeof(NArchiveCoding.Environment.Others_SortMode));
            Controls.AddRange(new Control[] { new Label { Text = "Darstellung der Treffer (CSS der Seite, CSS eines Eintrags)", AutoSize = true }, html });
        }

        public bool OnlyCurrent => onlyCurrent.Checked;

        public AllSearchSettings GetAllSearchSettings()
        {
            // Exact, sub-variants and results per page sit on AllSearchSettings itself; capitals,
            // lots and pictures go into DirectSearchSettings.
            return new AllSearchSettings { Exact = exact.Checked, AddSubVariants = subVariants.Checked, ResultsPerPage = (int)resultsPerPage.Value, DirectSearchSettings = new SearchSettings { CheckCapitals = checkCapitals.Checked, AddLots = addLots.Checked, OnlyWithPictures = onlyWithPictures.Checked }, HTMLMainSet = html.HTMLText, HTMLSet = html.SecondHTMLText };
        }

        public SortModes GetSortModes()
        {
            // Each cast works as long as its box has an item selected, since AddSortBox fills it
            // with boxed values of that very enum.
            return new SortModes
            {
                Trade = (NArchiveCoding.Environment.GeneralTrade_SortMode)trade.SelectedItem,
                Literature = (NArchiveCoding.Environment.Literature_SortMode)literature.SelectedItem,
                Finds = (NArchiveCoding.Environment.Finds_SortMode)finds.SelectedItem,
                Museums = (NArchiveCoding.Environment.Museums_SortMode)museums.SelectedItem,
                Forums = (NArchiveCoding.Environment.Forums_SortMode)forums.SelectedItem,
                Others = (NArchiveCoding.Environment.Others_SortMode)others.SelectedItem
            };
        }

        /// <summary>
        /// Appends a label and a drop-down-only box to the panel, so the call order in the
        /// constructor fixes the order on screen.
        /// </summary>
        private ComboBox AddSortBox(string kind, Type modes)
        {
            var box = new ComboBox { Name = "sort" + kind, DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
            // Enum.GetValues yields the values sorted by their numeric value, boxed, so
            // SelectedItem can be cast back to the enum.
            box.Items.AddRange(Enum.GetValues(modes).Cast<object>().ToArray());
            // The first enum value is preselected; an enum with no values would make this throw
            // ArgumentOutOfRangeException.
            box.SelectedIndex = 0;
            Controls.Add(new Label { Text = "Sortierung " + kind, AutoSize = true });
            Controls.Add(box);
            return box;
        }
    }
}
