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
        private readonly string mainSet;
        private readonly string set;

        /// <param name="htmlMainSet">style of a page (CSS of its body)</param>
        /// <param name="htmlSet">style of one entry (CSS)</param>
        public GeneralConverter(string htmlMainSet, string htmlSet)
        {
            mainSet = htmlMainSet;
            set = htmlSet;
        }

        public string[] ToPages(TradeEntry[] entries, string section, int perPage)
        {
            return ToPages(entries.Select(te => Entry(section, te.PicturePath,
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
                "Link", te.Link)), perPage);
        }

        private string[] ToPages(IEnumerable<string> entries, int perPage)
        {
            var all = entries.ToList();
            var pages = new List<string>();
            for (int i = 0; i < all.Count; i += perPage)
            {
                pages.Add("<!DOCTYPE html><html><head><meta charset='utf-8'></head><body style='" + mainSet + "'>"
                    + string.Concat(all.Skip(i).Take(perPage)) + "</body></html>");
            }
            return pages.ToArray();
        }

        /// <param name="fields">pairs of name and value; empty values are left out</param>
        private string Entry(string section, string[] pictures, params string[] fields)
        {
            var sb = new StringBuilder("<div style='" + set + "'>");
            for (int i = 0; i < fields.Length; i += 2)
            {
                if (!string.IsNullOrWhiteSpace(fields[i + 1]))
                {
                    string value = HttpUtility.HtmlEncode(fields[i + 1]);
                    if (fields[i] == "Link")
                    {
                        value = "<a href='" + value + "'>" + value + "</a>";
                    }
                    sb.Append("<b>" + HttpUtility.HtmlEncode(fields[i]) + ":</b> " + value + "<br>");
                }
            }
            foreach (string picture in pictures.Where(p => !string.IsNullOrWhiteSpace(p)))
            {
                sb.Append("<img src='" + new Uri(Main.temporary + section + "/Pictures/" + picture).AbsoluteUri + "' height='150'>");
            }
            return sb.Append("</div><hr>").ToString();
        }

        private static string Date(int day, int month, int year)
        {
            return string.Join(".", new[] { day, month, year }.Where(part => part > 0));
        }

        private static string Price(double value, string currency)
        {
            return value == 0 ? "" : value + " " + currency;
        }
    }
}
