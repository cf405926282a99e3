/*
 * Static front doors for trade records, split by period: Trade for entries from 2000 on, OldTrade
 * for those until 1999, and GeneralTrade over both. Searching and sorting forward to the object
 * from Main.Archive(), and registering forwards to Main.Data(). Apart from SelectCurrentOffers, no
 * class here filters, checks or stores anything itself. Matching rules, validation and storage are
 * decided by the called methods.
 */
using System.Collections.Generic;
using System.Linq;
using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// Trade entries from 2000 on
    /// </summary>
    public static class Trade
    {
        /// <summary>
        /// Free-text search: the terms, the cc filter and the settings are passed on unchanged to
        /// Trade_Search.
        /// </summary>
        public static TradeSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().Trade_Search(section, cc, terms, sset);
        }

        public static TradeSearchResults Search(string section, string cccat, SearchSettings sset)
        {
            return Main.Archive().Trade_Search(section, cccat, sset);
        }

        /// <summary>
        /// Shorthand for the cccat search that uses a new SearchSettings with its default values.
        /// </summary>
        public static TradeSearchResults Search(string section, string cccat)
        {
            return Search(section, cccat, new SearchSettings());
        }

        /// <summary>
        /// Field-by-field search. Every argument goes through unchanged and in the same order, so
        /// the date here is day, month, year.
        /// </summary>
        public static TradeSearchResults Search(string section, string[] cc, string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset)
        {
            return Main.Archive().Trade_Search(section, cc, seller, auction, lot, day, month, year, estimate, startprice, result, currency, description, notes, sset);
        }

        public static TradeSearchResults SingleSearch(string section, string cc)
        {
            return Main.Archive().Trade_SingleSearch(section, cc);
        }

        /// <summary>
        /// Unlike the field search, the date comes in as year, month, day and is passed on in that
        /// order, so swapping the two call styles mixes up day and year. The entry is stored
        /// through Main.Data(), not Main.Archive().
        /// </summary>
        public static RegisterResults Register(string section, string[] cc, string[] picturepath, string seller, string auction, string lot, int year, int month, int day, double estimate, double startprice, double result, string currency, bool notsold, string link, string description, string note)
        {
            return Main.Data().Trade_Register(section, cc, picturepath, seller, auction, lot, year, month, day, estimate, startprice, result, currency, notsold, link, description, note);
        }

        /// <summary>
        /// The running offers: not marked unsold and with a link (as Environment.AnalyseTrade counts them)
        /// </summary>
        public static List<TradeEntry> SelectCurrentOffers(List<TradeEntry> tel)
        {
            // Builds a new list and leaves tel unchanged. Every entry must have a non-null Link,
            // because it is trimmed. A link of only spaces counts as none. For example, an entry
            // with NotSold false and Link " " is dropped, while NotSold false with a real URL is
            // kept.
            return tel.Where(te => !te.NotSold && te.Link.Trim() != "").ToList();
        }
    }

    /// <summary>
    /// Trade entries until 1999
    /// </summary>
    public static class OldTrade
    {
        public static TradeSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().OldTrade_Search(section, cc, terms, sset);
        }

        public static TradeSearchResults Search(string section, string cccat, SearchSettings sset)
        {
            return Main.Archive().OldTrade_Search(section, cccat, sset);
        }

        public static TradeSearchResults Search(string section, string cccat)
        {
            // Like the Trade shorthand, this fills in default SearchSettings before delegating to
            // the cccat overload.
            return Search(section, cccat, new SearchSettings());
        }

        /// <summary>
        /// The day, month, year order matches Trade's field search and is forwarded unchanged to
        /// OldTrade_Search.
        /// </summary>
        public static TradeSearchResults Search(string section, string[] cc, string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset)
        {
            return Main.Archive().OldTrade_Search(section, cc, seller, auction, lot, day, month, year, estimate, startprice, result, currency, description, notes, sset);
        }

        public static TradeSearchResults SingleSearch(string section, string cc)
        {
            return Main.Archive().OldTrade_SingleSearch(section, cc);
        }

        /// <summary>
        /// Nothing here checks that the year is before 2000. The period is chosen only by the
        /// caller using OldTrade rather than Trade, and the date is again given as year, month,
        /// day.
        /// </summary>
        public static RegisterResults Register(string section, string[] cc, string[] picturepath, string seller, string auction, string lot, int year, int month, int day, double estimate, double startprice, double result, string currency, bool notsold, string link, string description, string note)
        {
            return Main.Data().OldTrade_Register(section, cc, picturepath, seller, auction, lot, year, month, day, estimate, startprice, result, currency, notsold, link, description, note);
        }
    }

    /// <summary>
    /// All trade entries, old and new
    /// </summary>
    public static class GeneralTrade
    {
        /// <summary>
        /// GeneralTrade offers only these two searches and sorting. It has no cccat form, no single
        /// search and no register, so new entries must go through Trade or OldTrade.
        /// </summary>
        public static TradeSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().GeneralTrade_Search(section, cc, terms, sset);
        }

        public static TradeSearchResults Search(string section, string[] cc, string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset)
        {
            return Main.Archive().GeneralTrade_Search(section, cc, seller, auction, lot, day, month, year, estimate, startprice, result, currency, description, notes, sset);
        }

        /// <summary>
        /// sm picks the order from the enum nested in NArchiveCoding.Environment. The sorted
        /// entries come back as the return value of GeneralTrade_Sort, so callers should use that
        /// list.
        /// </summary>
        public static List<TradeEntry> Sort(List<TradeEntry> tel, NArchiveCoding.Environment.GeneralTrade_SortMode sm)
        {
            return Main.Archive().GeneralTrade_Sort(tel, sm);
        }
    }
}
