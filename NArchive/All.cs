using System.Collections.Generic;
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
        /// Searches the terms in the entries of every kind; the hits come as HTML, one by one and on pages.
        /// A kind that has no entries for the types searched is left out; the search fails only where every kind fails and nothing is found.
        /// </summary>
        public static HTMLSearchResult Search(string section, string[] cc, string[] terms, AllSearchSettings aset)
        {
            SearchSettings sset = aset.DirectSearchSettings;
            var gc = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
            TradeSearchResults t = GeneralTrade.Search(section, cc, terms, sset);
            LiteratureSearchResults l = Literature.Search(section, cc, terms, sset);
            FindsSearchResults f = Finds.Search(section, cc, terms, sset);
            MuseumsSearchResults m = MuseumsCollections.Search(section, cc, terms, sset);
            ForumsSearchResults fo = Forums.Search(section, cc, terms, sset);
            OthersSearchResults o = Others.Search(section, cc, terms, sset);
            string[] single = gc.Entries(t.TradeEntrys ?? new List<TradeEntry>(), section)
                .Concat(gc.Entries(l.LiteratureEntrys ?? new List<LiteratureEntry>(), section))
                .Concat(gc.Entries(f.FindsEntry ?? new List<FindsEntry>(), section))
                .Concat(gc.Entries(m.MuseumsEntry ?? new List<MuseumsEntry>(), section))
                .Concat(gc.Entries(fo.ForumsEntry ?? new List<ForumsEntry>(), section))
                .Concat(gc.Entries(o.OthersEntry ?? new List<OthersEntry>(), section)).ToArray();
            return new HTMLSearchResult
            {
                Successful = single.Length > 0 || t.Successful || l.Successful || f.Successful || m.Successful || fo.Successful || o.Successful,
                InfoString = "",
                SingleResults = single,
                HtmlPages = gc.ToPages(single, aset.ResultsPerPage)
            };
        }
    }
}
