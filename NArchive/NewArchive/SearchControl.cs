using System.Windows.Forms;
using NArchiveSet;

namespace NewArchive
{
    /// <summary>
    /// The search of the main window: one tab per kind of entry
    /// </summary>
    public class SearchControl : TabControl
    {
        public SearchControl()
        {
            Name = "SearchControl";
            string[] kinds = { Strings.Categorie.General, Strings.Categorie.Trade, Strings.Categorie.Literature, Strings.Categorie.Finds, Strings.Categorie.MuseumsCollections, Strings.Categorie.Forums, Strings.Categorie.Others };
            // Paired by index with kinds: both arrays must keep the same order and length, since
            // the loop runs over kinds.Length.
            Control[] searches = { new GeneralSearchControl(), new TradeSearchControl(), new LiteratureSearchControl(), new FindsSearchControl(), new MuseumsSearchControl(), new ForumsSearchControl(), new OthersSearchControl() };
            for (int i = 0; i < kinds.Length; i++)
            {
                TabPages.Add(new TabPage(kinds[i]) { Size = searches[i].Size }); // not smaller than the control: its anchored fields would not grow back
                searches[i].Dock = DockStyle.Fill;
                searches[i].ForeColor = ForeColor; // the general search's designer leaves its text transparent for the window's colours
                // TabPages[i] is the page added just above, as the control starts with no tabs.
                TabPages[i].Controls.Add(searches[i]);
            }
        }
    }
}
