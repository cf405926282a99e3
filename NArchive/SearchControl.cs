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
            foreach (string kind in new[] { Strings.Categorie.General, Strings.Categorie.Trade, Strings.Categorie.Literature, Strings.Categorie.Finds, Strings.Categorie.MuseumsCollections, Strings.Categorie.Forums, Strings.Categorie.Others })
            {
                TabPages.Add(new TabPage(kind));
            }
            TabPages[1].Controls.Add(new TradeSearchControl { Dock = DockStyle.Fill });
        }
    }
}
