using System.Linq;
using NArchiveCoding;
using NArchiveHTML.HTML;

namespace NArchive
{
    /// <summary>
    /// Entries of all kinds at once
    /// </summary>
    public static class All
    {
        /// <summary>
        /// Searches the terms in the entries of every kind; the hits come as HTML, one by one and on pages
        /// </summary>
        public static HTMLSearchResult Search(string section, string[] cc, string[] terms, AllSearchSettings aset)
        {
            AllSearchResults asr = Main.Archive().All_SearchCatforCat(section, cc, terms, aset.DirectSearchSettings);
            if (!asr.Successful)
            {
                return new HTMLSearchResult { Successful = false, InfoString = asr.InfoString };
            }
            var gc = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
            string[] single = gc.Entries(asr.TradeEntrys, section)
                .Concat(gc.Entries(asr.LiteratureEntrys, section))
                .Concat(gc.Entries(asr.FindsEntry, section))
                .Concat(gc.Entries(asr.MuseumEntry, section))
                .Concat(gc.Entries(asr.ForumsEntry, section))
                .Concat(gc.Entries(asr.OthersEntry, section)).ToArray();
            return new HTMLSearchResult { Successful = true, InfoString = asr.InfoString, SingleResults = single, HtmlPages = gc.ToPages(single, aset.ResultsPerPage) };
        }
    }
}
