/*
 * Renders archive entries of six kinds as paged HTML documents. Each typed Entries overload maps
 * an entry's properties to alternating label and value strings and passes them to Entry. Entry
 * renders one styled div holding the non-blank fields and the entry's pictures. The public ToPages
 * overloads feed those divs into the shared ToPages, which wraps them, perPage at a time, in
 * complete HTML documents. The two style strings given to the constructor are reused for every
 * page and entry this instance renders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using NArchive;
using NArchiveCoding;
using NArchiveSet;

namespace NArchiveHTML.HTML
{
    /// <summary>
    /// Turns search results into HTML pages: each entry with its fields and pictures
    /// </summary>
    public class GeneralConverter
    {
        /// <summary>
        /// CSS written, HTML-encoded, into the style attribute of each page's body.
        /// </summary>
        private readonly string mainSet;
        /// <summary>
        /// CSS written, HTML-encoded, into the style attribute of each entry's div.
        /// </summary>
        private readonly string set;

        /// <param name="htmlMainSet">style of a page (CSS of its body)</param>
        /// <param name="htmlSet">style of one entry (CSS)</param>
        public GeneralConverter(string htmlMainSet, string htmlSet)
        {
            mainSet = htmlMainSet;
            set = htmlSet;
        }

        /// <summary>
        /// The Entries projection is lazy, so no entry is rendered until the shared ToPages lists
        /// them; section is only used to build picture addresses.
        /// </summary>
        public string[] ToPages(TradeEntry[] entries, string section, int perPage) => ToPages(Entries(entries, section), perPage);
        public string[] ToPages(LiteratureEntry[] entries, string section, int perPage) => ToPages(Entries(entries, section), perPage);
        public string[] ToPages(FindsEntry[] entries, string section, int perPage) => ToPages(Entries(entries, section), perPage);
        public string[] ToPages(MuseumsEntry[] entries, string section, int perPage) => ToPages(Entries(entries, section), perPage);
        public string[] ToPages(ForumsEntry[] entries, string section, int perPage) => ToPages(Entries(entries, section), perPage);
        public string[] ToPages(OthersEntry[] entries, string section, int perPage) => ToPages(Entries(entries, section), perPage);

        /// <summary>
        /// Entry reads fields as pairs, so each label is directly followed by its value. Values
        /// that come out empty are dropped there: a zero price, a missing date, or "" for a lot
        /// that was sold.
        /// </summary>
        internal IEnumerable<string> Entries(IEnumerable<TradeEntry> entries, string section)
        {
            return entries.Select(te => Entry(section, te.PicturePath,
                "Typ", string.Join(", ", te.CC),
                "Verkäufer", te.Seller,
                "Auktion", te.Auction,
                "Los", te.Lot,
                "Datum", Date(te.Day, te.Month, te.Year),
                "Schätzpreis", Price(te.Estimate, te.Currency),
                "Startpreis", Price(te.Startprice, te.Currency),
                "Ergebnis", Price(te.Result, te.Currency),
                Strings.DataInfo.Unsold, te.NotSold ? "ja" : "",
                Strings.Categorie.General_D.Description, te.Description,
                Strings.Categorie.General_D.Comment, te.Note,
                "Link", te.Link));
        }

        /// <summary>
        /// Date(0, 0, Year) gives only the year, or "" when Year is 0, in which case the Jahr line
        /// is omitted.
        /// </summary>
        internal IEnumerable<string> Entries(IEnumerable<LiteratureEntry> entries, string section)
        {
            return entries.Select(le => Entry(section, le.PicturePath,
                "Typ", string.Join(", ", le.CC),
                "Autor", le.Autor,
                "Aufsatz", le.Essay,
                "Erschienen in", le.PublishedIn,
                "Erscheinungsort", le.PublicationPlace,
                "Herausgeber", le.Editor,
                "Verlag", le.PublishingCompany,
                "Seite/Nr.", le.PageNr,
                "Datum", le.PublicationDate,
                "Jahr", Date(0, 0, le.Year),
                Strings.Categorie.General_D.Description, le.Description,
                Strings.Categorie.General_D.Comment, le.Note,
                "Link", le.FullTextLink));
        }

        /// <summary>
        /// The literature value joins only the non-blank parts with ", ": an author "A", a blank
        /// essay and year 1990 give "A, 1990". The Link shown is the full-text link of that editing
        /// literature.
        /// </summary>
        internal IEnumerable<string> Entries(IEnumerable<FindsEntry> entries, string section)
        {
            return entries.Select(fe => Entry(section, fe.PicturePath,
                "Typ", string.Join(", ", fe.CC),
                Strings.Categorie.Finds_D.Designation, fe.Designation,
                Strings.Categorie.Finds_D.Place, fe.Place,
                Strings.Categorie.Finds_D.Date, fe.Date,
                "Jahr", Date(0, 0, fe.Year),
                Strings.Categorie.Finds_D.Editing, fe.Editing,
                Strings.Categorie.Literature, string.Join(", ", new[] { fe.EditingLiterature.Autor, fe.EditingLiterature.Essay, fe.EditingLiterature.PublishedIn, fe.EditingLiterature.PublicationPlace, fe.EditingLiterature.Editor, fe.EditingLiterature.PublishingCompany, fe.EditingLiterature.PageNr, fe.EditingLiterature.PublicationDate, Date(0, 0, fe.EditingLiterature.Year) }.Where(part => !string.IsNullOrWhiteSpace(part))),
                "Fundbeschreibung", fe.FindDescription,
                "Beschreibung des Objekts", fe.CoinDescription,
                Strings.Categorie.General_D.Comment, fe.Note,
                "Link", fe.EditingLiterature.FullTextLink));
        }

        /// <summary>
        /// Each publication becomes its title and link joined by a space and trimmed, so one with
        /// only a title has no trailing space; publications are separated by ", ".
        /// </summary>
        internal IEnumerable<string> Entries(IEnumerable<MuseumsEntry> entries, string section)
        {
            return entries.Select(me => Entry(section, me.PicturePath,
                "Typ", string.Join(", ", me.CC),
                "Museum/Sammlung", me.Museum,
                "Standort", me.Location,
                "Veröffentlichungen", string.Join(", ", me.Publications.Select(gp => (gp.Title + " " + gp.Link).Trim())),
                Strings.Categorie.General_D.Description, me.Description,
                Strings.Categorie.General_D.Comment, me.Note,
                "Link", me.Link));
        }

        /// <summary>
        /// Answers render as "member: text", separated by " | ". No Link pair is passed, so forum
        /// entries never get a hyperlink.
        /// </summary>
        internal IEnumerable<string> Entries(IEnumerable<ForumsEntry> entries, string section)
        {
            return entries.Select(fe => Entry(section, fe.PicturePath,
                "Typ", string.Join(", ", fe.CC),
                Strings.Categorie.Forums_D.Forum, fe.Forum,
                Strings.Categorie.Forums_D.Member, fe.Member,
                "Datum", Date(fe.Day, fe.Month, fe.Year),
                Strings.Categorie.Forums_D.Contributiontitle, fe.ContributionTitle,
                Strings.Categorie.Forums_D.Contribution, fe.Contribution,
                "Antworten", string.Join(" | ", fe.Answers.Select(fa => fa.Member + ": " + fa.Text)),
                Strings.Categorie.General_D.Comment, fe.Note));
        }

        internal IEnumerable<string> Entries(IEnumerable<OthersEntry> entries, string section)
        {
            return entries.Select(oe => Entry(section, oe.PicturePath,
                "Typ", string.Join(", ", oe.CC),
                "Art", oe.Kind,
                Strings.Categorie.General_D.Description, oe.Description,
                Strings.Categorie.General_D.Comment, oe.Note));
        }

        /// <summary>
        /// Example: 25 entries with perPage 10 gives i = 0, 10, 20 and three pages of 10, 10 and 5
        /// entries. No entries give an empty array. perPage must be positive for i to advance.
        /// </summary>
        internal string[] ToPages(IEnumerable<string> entries, int perPage)
        {
            // Materialised once, so Count and each Skip/Take do not re-run the Entries projection.
            var all = entries.ToList();
            var pages = new List<string>();
            for (int i = 0; i < all.Count; i += perPage)
            {
                pages.Add("<!DOCTYPE html><html><head><meta charset='utf-8'></head><body style='" + HttpUtility.HtmlEncode(mainSet) + "'>"
                    + string.Concat(all.Skip(i).Take(perPage)) + "</body></html>");
            }
            return pages.ToArray();
        }

        /// <param name="fields">pairs of name and value; empty values are left out</param>
        private string Entry(string section, string[] pictures, params string[] fields)
        {
            var sb = new StringBuilder("<div style='" + HttpUtility.HtmlEncode(set) + "'>");
            for (int i = 0; i < fields.Length; i += 2)
            {
                // fields[i] is the label and fields[i + 1] its value; a pair is skipped when its
                // value is null, empty or whitespace.
                if (!string.IsNullOrWhiteSpace(fields[i + 1]))
                {
                    // The value is encoded before any markup is wrapped around it, so tags inside
                    // it show as text.
                    string value = HttpUtility.HtmlEncode(fields[i + 1]);
                    // Only the exact label "Link" becomes an anchor, with the same encoded value
                    // as both href and visible text.
                    if (fields[i] == "Link")
                    {
                        value = "<a href='" + value + "'>" + value + "</a>";
                    }
                    sb.Append("<b>" + HttpUtility.HtmlEncode(fields[i]) + ":</b> " + value + "<br>");
                }
            }
            // Blank picture paths are skipped. Each remaining path is appended to Main.temporary,
            // the section and "/Pictures/", and turned into an absolute URI; the Uri constructor
            // throws if that string is not absolute.
            foreach (string picture in pictures.Where(p => !string.IsNullOrWhiteSpace(p)))
            {
                sb.Append("<img src='" + new Uri(Main.temporary + section + "/Pictures/" + picture).AbsoluteUri + "' height='150'>");
            }
            // The closing rule separates the entries that are concatenated on one page.
            return sb.Append("</div><hr>").ToString();
        }

        /// <summary>
        /// Drops parts that are zero or negative and joins the rest with dots: (5, 3, 1990) gives
        /// "5.3.1990", (0, 0, 1990) gives "1990", and all zeros give "".
        /// </summary>
        private static string Date(int day, int month, int year)
        {
            return string.Join(".", new[] { day, month, year }.Where(part => part > 0));
        }

        /// <summary>
        /// A zero price gives "" so Entry omits it; otherwise, for example, 1500 and "EUR" give
        /// "1500 EUR", formatted by the current culture.
        /// </summary>
        private static string Price(double value, string currency)
        {
            return value == 0 ? "" : value + " " + currency;
        }
    }
}
