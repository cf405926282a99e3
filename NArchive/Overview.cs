/*
 * Two controls render section data as a single HTML page in an ArchivBrowser whose links are not
 * redirected. OverviewBrowser lists the types of a section, or of one category, each with its
 * default picture, and rebuilds the page whenever Section, Categorie or AllTypes is set.
 * MapsControl fills a table with the section's mints, find places and currency areas, taken from
 * GeneralInfo. Both show an empty page when the section is null or empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace NArchive
{
    /// <summary>
    /// The types of a section, or of one of its categories, with their default pictures (HTML)
    /// </summary>
    public class OverviewBrowser : UserControl
    {
        private readonly ArchivBrowser archivBrowser1 = new ArchivBrowser { Dock = DockStyle.Fill, UseRedirection = false };
        private string section;
        private string categorie = "all";
        /// <summary>
        /// While allTypes is true the category "all" is listed, so Categorie has no effect until
        /// AllTypes is set to false.
        /// </summary>
        private bool allTypes = true;

        public OverviewBrowser()
        {
            Controls.Add(archivBrowser1);
        }

        /// <summary>
        /// Each setter reloads at once, so setting Section, Categorie and AllTypes one after
        /// another builds the page three times.
        /// </summary>
        public string Section { get { return section; } set { section = value; LoadO(); } }

        public string Categorie { get { return categorie; } set { categorie = value; LoadO(); } }

        /// <summary>
        /// Shows every type of the section, whatever the category
        /// </summary>
        public bool AllTypes { get { return allTypes; } set { allTypes = value; LoadO(); } }

        /// <summary>
        /// Set (to null) by the overview's designer; the overview does not read them
        /// </summary>
        public string[] ATS { get; set; }

        public string[] MTS { get; set; }

        private void LoadO()
        {
            if (string.IsNullOrEmpty(section))
            {
                archivBrowser1.Empty();
                return;
            }
            var pictures = Main.Archive().GetAllDefaultPictures(section);
            var sb = new StringBuilder("<!DOCTYPE html><html><head><meta charset='utf-8'></head><body><center>");
            foreach (string type in Main.GetCCTypesByFile(section, allTypes ? "all" : categorie))
            {
                // Pictures are matched to types regardless of case, by lowering both names.
                string picture = pictures.FirstOrDefault(p => p.CC.ToLower() == type.ToLower()).PicturePath;
                sb.Append("<div style='display:inline-block;margin:8px'>");
                if (!string.IsNullOrWhiteSpace(picture))
                {
                    // The picture's path under the section's Pictures folder becomes an absolute
                    // file URI for the img tag; Main.temporary ends in '/', so the parts join
                    // directly.
                    sb.Append("<img src='" + new Uri(Main.temporary + section + "/Pictures/" + picture).AbsoluteUri + "' height='100'><br>");
                }
                // The type name is HTML-encoded, so characters such as < or & show as text.
                sb.Append(HttpUtility.HtmlEncode(type) + "</div>");
            }
            archivBrowser1.HTMLPages = new[] { sb.Append("</center></body></html>").ToString() };
        }
    }

    /// <summary>
    /// The places of a section (mints, find places, currency areas) with their coordinates (HTML; no map is drawn)
    /// </summary>
    public class MapsControl : UserControl
    {
        private readonly ArchivBrowser archivBrowser1 = new ArchivBrowser { Dock = DockStyle.Fill, UseRedirection = false };
        private string section;

        public MapsControl()
        {
            Controls.Add(archivBrowser1);
        }

        /// <summary>
        /// The setter passes the new value to LoadM; calling LoadM directly draws the given section
        /// without changing the Section field.
        /// </summary>
        public string Section { get { return section; } set { section = value; LoadM(value); } }

        public void LoadM(string section)
        {
            if (string.IsNullOrEmpty(section))
            {
                archivBrowser1.Empty();
                return;
            }
            var info = new GeneralInfo(section);
            var sb = new StringBuilder("<!DOCTYPE html><html><head><meta charset='utf-8'></head><body><table border='1'>");
            foreach (var mint in info.Mints)
            {
                // Empty parts are dropped before joining, so Periode "", Sovereign "X" and
                // Description "Y" give "X, Y". Coordinates are printed in the current culture's
                // number format.
                Row(sb, "Münzstätte", mint.Mint, string.Join(", ", new[] { mint.Periode, mint.Sovereign, mint.Description }.Where(s => s != "")), mint.Location.Lat + ", " + mint.Location.Long);
            }
            foreach (var find in info.Finds)
            {
                Row(sb, "Fundort", find.Abbreviation, find.Description, find.Location.Lat + ", " + find.Location.Long);
            }
            foreach (var area in info.CurrencyAreas)
            {
                // For currency areas the last column holds the GeoJSON text itself.
                Row(sb, "Währungsraum", area.Name, string.Join(", ", new[] { area.Periode, area.Description }.Where(s => s != "")), area.GeoJsonData);
            }
            archivBrowser1.HTMLPages = new[] { sb.Append("</table></body></html>").ToString() };
        }

        private static void Row(StringBuilder sb, params string[] cells)
        {
            // Every cell is HTML-encoded, so the GeoJSON and the descriptions appear as plain
            // text.
            sb.Append("<tr>" + string.Concat(cells.Select(c => "<td>" + HttpUtility.HtmlEncode(c) + "</td>")) + "</tr>");
        }
    }
}
