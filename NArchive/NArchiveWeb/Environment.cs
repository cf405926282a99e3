using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace NArchiveWeb
{
    /// <summary>
    /// Instance state is limited to the two root strings environment and temporary, the progress
    /// counter count and the img_search_InfoChangedEvent event; the nested structs, enums and
    /// static helpers need no instance, and the nested reader classes get their own root string
    /// through their constructors instead of reading these fields. Because count is a single shared
    /// field, one instance should run one picture search at a time if the reported progress numbers
    /// are to stay meaningful.
    /// </summary>
    public class Environment
    {
        public struct PictureStringResult
        {
            public string String { get; set; }
            public bool IsMatch { get; set; }
        }
        public enum BasicSections
        {
            Trade1999,
            Trade2000,
            Literature,
            Finds,
            Museums,
            Forums,
            Others
        }
        public struct BasicLiteratureInfo
        {
            public string Autor { get; set; }
            public string Essay { get; set; }
            public string PublishedIn { get; set; }
            public string PublicationPlace { get; set; }
            public string Editor { get; set; }
            public string PublishingCompany { get; set; }
            public string PageNr { get; set; }
            public string PublicationDate { get; set; }
            public int Year { get; set; }
            public string FullTextLink { get; set; }
        }
        public struct ForumAnswer
        {
            public string Text { get; set; }
            public string Member { get; set; }
        }
        public struct GeneralPublication
        {
            public string Title { get; set; }
            public string Link { get; set; }
        }
        public struct TradeThemes
        {
            public string Seller { get; set; }
            public string Auction { get; set; }
            public string Lot { get; set; }
        }
        /// <summary>
        /// Settings passed down through every search. CheckCapitals true makes StringContainsArray
        /// compare case-sensitively, false lowercases both sides. AddLots makes the single-type and
        /// category searches also pull matching entries from the section's shared "Lot" file.
        /// OnlyWithPictures is read only by TradeEntry.IsMatch, which then needs a non-empty first
        /// picture path; the other entry kinds ignore it.
        /// </summary>
        public struct SearchSettings
        {
            public bool CheckCapitals { get; set; }
            public bool AddLots { get; set; }
            public bool OnlyWithPictures { get; set; }
        }
        /// <summary>
        /// Trade record as parsed by GeneralTrade_FileSearch. Entries read from file always have at
        /// least one element in CC and in PicturePath, possibly an empty string, because the reader
        /// adds the first string before it checks for further ones; IsMatch and ConcatAll rely on
        /// both arrays being non-null.
        /// </summary>
        public struct TradeEntry
        {
            /// <summary>
            /// Types this entry is filed under. Entries from a "Lot" file may list several types,
            /// and the AddLots searches compare this array against the requested type or category.
            /// </summary>
            public string[] CC { get; set; }
            /// <summary>
            /// Paths relative to the section's Pictures folder; PicturesSearch matches these
            /// strings case-insensitively against picture paths found by the image search.
            /// </summary>
            public string[] PicturePath { get; set; }
            public string Seller { get; set; }
            public string Auction { get; set; }
            public string Lot { get; set; }
            public int Year { get; set; }
            public int Month { get; set; }
            public int Day { get; set; }
            public double Estimate { get; set; }
            public double Startprice { get; set; }
            public double Result { get; set; }
            public string Currency { get; set; }
            public string Description { get; set; }
            public string Note { get; set; }
            /// <summary>
            /// A non-empty Link makes AnalyseTrade treat an entry that is not flagged NotSold as
            /// running rather than sold, so its price goes into RunningPrices.
            /// </summary>
            public string Link { get; set; }
            public bool NotSold { get; set; }
            /// <summary>
            /// Joins every field, array elements included, with the separator into one string for
            /// the free-text searches, which call it with a single space. Numbers go through
            /// ToString under the current culture, so 12.5 can print as "12,5" and a term typed
            /// with the other decimal mark will not match. An empty picture path still contributes
            /// its separator, so CC ["12"] with PicturePath [""] begins "12  " with two spaces.
            /// </summary>
            public string ConcatAll(string str)
            {
                return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Seller + str + Auction + str + Lot + str +
                     Year.ToString() + str + Month.ToString() + str + Day.ToString() + str + Estimate.ToString() + str + Startprice.ToString() + str +
                     Result.ToString() + str + Currency + str + Description + str + Note + str + Link;
            }
            /// <summary>
            /// All text filters must pass, and StringContainsArray already needs every term of one
            /// array, so the whole test is an AND over fields and terms; an empty array passes its
            /// field. Numeric filters set to 0 mean "any", the others need exact double equality.
            /// Example: day 0, month 3, year 1900 accepts every entry from March 1900, while
            /// estimate 100 rejects an entry whose Estimate is 100.01.
            /// </summary>
            public bool IsMatch(string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice,
                double result, string[] description, string[] notes, string currency, SearchSettings sset)
            {

                if (StringContainsArray(Seller, seller, sset))
                {
                    if (StringContainsArray(Auction, auction, sset))
                    {
                        if (StringContainsArray(Lot, lot, sset))
                        {
                            if (StringContainsArray(Description, description, sset))
                            {
                                if (StringContainsArray(Note, notes, sset))
                                {
                                    if (day == Day || day == 0)
                                    {
                                        if (month == Month || month == 0)
                                        {
                                            if (year == Year || year == 0)
                                            {
                                                if (estimate == Estimate || estimate == 0)
                                                {
                                                    if (startprice == Startprice || startprice == 0)
                                                    {
                                                        if (result == Result || result == 0)
                                                        {
                                                            // A substring test on the stored currency, so an
                                                            // empty currency accepts every entry and "US"
                                                            // accepts "USD"; Currency must be non-null, which
                                                            // holds for entries read from file.
                                                            if (Currency.Contains(currency))
                                                            {
                                                                // Only the first picture path is checked, so an
                                                                // entry whose first path is empty is rejected even
                                                                // when later paths are filled; PicturePath needs at
                                                                // least one element here, which the file readers
                                                                // guarantee.
                                                                if (sset.OnlyWithPictures && PicturePath[0] != "" || !sset.OnlyWithPictures)
                                                                    return true;
                                                                else return false;
                                                            }
                                                            else return false;
                                                        }
                                                        else return false;
                                                    }
                                                    else return false;
                                                }
                                                else return false;
                                            }
                                            else return false;
                                        }
                                        else return false;
                                    }
                                    else return false;
                                }
                                else return false;
                            }
                            else return false;
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
        }
        /// <summary>
        /// Literature record as parsed by Literature_FileSearch; like the trade entry it always
        /// carries at least one CC and one PicturePath element when read from file.
        /// </summary>
        public struct LiteratureEntry
        {
            public string[] CC { get; set; }
            public string[] PicturePath { get; set; }
            public string Autor { get; set; }
            public string Essay { get; set; }
            public string PublishedIn { get; set; }
            public string PublicationPlace { get; set; }
            public string Editor { get; set; }
            public string PublishingCompany { get; set; }
            public string PageNr { get; set; }
            public string PublicationDate { get; set; }
            public int Year { get; set; }
            public string Description { get; set; }
            public string Note { get; set; }
            public string FullTextLink { get; set; }
            /// <summary>
            /// Field order of the joined text: types, pictures, author, essay, published-in, place,
            /// editor, publisher, pages, publication date, year, description, note, full-text link;
            /// free-text terms may match across two neighbouring fields because only the separator
            /// stands between them.
            /// </summary>
            public string ConcatAll(string str)
            {
                return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Autor + str + Essay + str + PublishedIn + str + PublicationPlace + str + Editor + str +
                    PublishingCompany + str + PageNr + str + PublicationDate + str + Year.ToString() + str + Description + str + Note + str + FullTextLink;
            }
            /// <summary>
            /// Same AND logic as the trade IsMatch over ten text fields, with year 0 meaning any
            /// year; there is no picture or currency test, and sset only controls case sensitivity
            /// of the text checks.
            /// </summary>
            public bool IsMatch(string[] autor, string[] essay, string[] publishedin, string[] publicationplace, string[] editor,
                string[] publishingcompany, string[] pagenr, string[] publicationdate, int year, string[] description, string[] note, SearchSettings sset)
            {

                if (StringContainsArray(Autor, autor, sset))
                {
                    if (StringContainsArray(Essay, essay, sset))
                    {
                        if (StringContainsArray(PublishedIn, publishedin, sset))
                        {
                            if (StringContainsArray(PublicationPlace, publicationplace, sset))
                            {
                                if (StringContainsArray(Editor, editor, sset))
                                {
                                    if (StringContainsArray(PublishingCompany, publishingcompany, sset))
                                    {
                                        if (StringContainsArray(PageNr, pagenr, sset))
                                        {
                                            if (StringContainsArray(PublicationDate, publicationdate, sset))
                                            {
                                                if (StringContainsArray(Description, description, sset))
                                                {
                                                    if (StringContainsArray(Note, note, sset))
                                                    {
                                                        if (Year == year || year == 0)
                                                        {
                                                            return true;
                                                        }
                                                        else return false;
                                                    }
                                                    else return false;
                                                }
                                                else return false;
                                            }
                                            else return false;
                                        }
                                        else return false;
                                    }
                                    else return false;
                                }
                                else return false;
                            }
                            else return false;
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
        }
        /// <summary>
        /// Finds record as parsed by Finds_FileSearch; EditingLiterature holds literature fields
        /// that are stored inline in the same finds record rather than referenced from a literature
        /// file.
        /// </summary>
        public struct FindsEntry
        {
            public string[] CC { get; set; }
            public string[] PicturePath { get; set; }
            public string Designation { get; set; }
            public string Place { get; set; }
            public string Date { get; set; }
            public int Year { get; set; }
            public string Editing { get; set; }
            public BasicLiteratureInfo EditingLiterature { get; set; }
            public string FindDescription { get; set; }
            public string CoinDescription { get; set; }
            public string Note { get; set; }
            /// <summary>
            /// Includes every nested EditingLiterature field, so a free-text term can hit the
            /// author, page number or link of the edition as well as the finds fields;
            /// EditingLiterature.Year is appended through string concatenation of the int.
            /// </summary>
            public string ConcatAll(string str)
            {
                return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Designation + str + Place + str + Date + str + Year.ToString() + str + Editing + str +
                    EditingLiterature.Autor + str + EditingLiterature.Editor + str + EditingLiterature.Essay + str + EditingLiterature.FullTextLink +
                    str + EditingLiterature.PageNr + str + EditingLiterature.PublicationDate + str + EditingLiterature.PublicationPlace + str + EditingLiterature.PublishedIn +
                    str + EditingLiterature.PublishingCompany + str + EditingLiterature.Year + str + FindDescription + str + CoinDescription + str + Note;
            }
            /// <summary>
            /// The editing terms are tested against one combined string instead of Editing alone,
            /// and year 0 means any year; the remaining text filters work as in the other IsMatch
            /// methods.
            /// </summary>
            public bool IsMatch(string[] designation, string[] place, string[] date, int year, string[] editing, string[] finddescription,
                string[] coindescription, string[] note, SearchSettings sset)
            {

                if (StringContainsArray(Designation, designation, sset))
                {
                    if (StringContainsArray(Place, place, sset))
                    {
                        if (StringContainsArray(Date, date, sset))
                        {
                            // Editing and every EditingLiterature field are joined with spaces
                            // before the test, so a term can also span two of them: "Smith 12"
                            // matches when the editor ends in "Smith" and the essay starts with
                            // "12".
                            if (StringContainsArray(Editing + " " + EditingLiterature.Autor + " " + EditingLiterature.Editor + " " + EditingLiterature.Essay + " " +
                                EditingLiterature.FullTextLink + " " + EditingLiterature.PageNr + " " + EditingLiterature.PublicationDate + " " + EditingLiterature.PublicationPlace
                                + " " + EditingLiterature.PublishedIn + " " + EditingLiterature.PublishingCompany + " " + EditingLiterature.Year.ToString(), editing, sset))
                            {
                                if (StringContainsArray(FindDescription, finddescription, sset))
                                {
                                    if (StringContainsArray(CoinDescription, coindescription, sset))
                                    {
                                        if (StringContainsArray(Note, note, sset))
                                        {
                                            if (Year == year || year == 0)
                                            {
                                                return true;
                                            }
                                            else return false;
                                        }
                                        else return false;
                                    }
                                    else return false;
                                }
                                else return false;
                            }
                            else return false;
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
        }
        /// <summary>
        /// Museum record as parsed by Museums_FileSearch; Publications holds the title and link
        /// pairs read from the record's publication loop and is an empty array, not null, when the
        /// record lists none.
        /// </summary>
        public struct MuseumsEntry
        {
            public string[] CC { get; set; }
            public string[] PicturePath { get; set; }
            public string Museum { get; set; }
            public string Location { get; set; }
            public GeneralPublication[] Publications { get; set; }
            public string Description { get; set; }
            public string Note { get; set; }
            public string Link { get; set; }
            /// <summary>
            /// Each publication adds its title and link, each followed by the separator, between
            /// Location and Description; Publications must be non-null, which the file reader
            /// guarantees.
            /// </summary>
            public string ConcatAll(string str)
            {
                StringBuilder sb = new StringBuilder(string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Museum + str + Location + str);
                foreach (GeneralPublication publ in Publications)
                {
                    sb.Append(publ.Title + str + publ.Link + str);
                }
                sb.Append(Description + str + Note + str + Link);
                return sb.ToString();
            }
            /// <summary>
            /// Museum, location, publications, description and note must all pass; the publications
            /// terms are matched against all titles and links joined with spaces, so a term may
            /// span a title and its link.
            /// </summary>
            public bool IsMatch(string[] museum, string[] location, string[] publications, string[] description, string[] note, SearchSettings sset)
            {
                // Built before any field is tested, so this string is assembled even for entries
                // that the first filter rejects.
                StringBuilder sb = new StringBuilder("");
                foreach (GeneralPublication publ in Publications)
                {
                    sb.Append(publ.Title + " " + publ.Link + " ");
                }
                if (StringContainsArray(Museum, museum, sset))
                {
                    if (StringContainsArray(Location, location, sset))
                    {
                        if (StringContainsArray(sb.ToString(), publications, sset))
                        {
                            if (StringContainsArray(Description, description, sset))
                            {
                                if (StringContainsArray(Note, note, sset))
                                {
                                    return true;
                                }
                                else return false;
                            }
                            else return false;
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
        }
        /// <summary>
        /// Forum record as parsed by Forums_FileSearch; Answers is an empty array, not null, when
        /// the thread has no stored answers.
        /// </summary>
        public struct ForumsEntry
        {
            public string[] CC { get; set; }
            public string[] PicturePath { get; set; }
            public string Forum { get; set; }
            public string Member { get; set; }
            public int Year { get; set; }
            public int Month { get; set; }
            public int Day { get; set; }
            public string ContributionTitle { get; set; }
            public string Contribution { get; set; }
            public ForumAnswer[] Answers { get; set; }
            public string Note { get; set; }
            /// <summary>
            /// Answers are appended after the contribution as text then member, each preceded by
            /// the separator, and the note comes last; Answers must be non-null.
            /// </summary>
            public string ConcatAll(string str)
            {
                StringBuilder sb = new StringBuilder(string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Forum + str + Member + str + Year.ToString() + str + Month.ToString() + str +
                    Day.ToString() + str + ContributionTitle + str + Contribution);
                foreach (ForumAnswer fa in Answers)
                {
                    sb.Append(str + fa.Text + str + fa.Member);
                }
                sb.Append(str + Note);
                return sb.ToString();
            }
            /// <summary>
            /// Text filters are combined with AND as elsewhere; the three date parts are tested
            /// together at the end, each 0 meaning any, so year 1900, month 0, day 0 accepts every
            /// contribution from 1900.
            /// </summary>
            public bool IsMatch(string[] forum, string[] member, int year, int month, int day, string[] contributiontitle, string[] contribution,
                string[] answers, string[] note, SearchSettings sset)
            {
                // All answer texts and members joined with spaces, so the answers terms can match
                // any answer or member name and may span two of them.
                StringBuilder sb = new StringBuilder();
                foreach (ForumAnswer fa in Answers)
                {
                    sb.Append(fa.Text + " " + fa.Member + " ");
                }
                if (StringContainsArray(Forum, forum, sset))
                {
                    if (StringContainsArray(Member, member, sset))
                    {
                        if (StringContainsArray(ContributionTitle, contributiontitle, sset))
                        {
                            if (StringContainsArray(Contribution, contribution, sset))
                            {
                                if (StringContainsArray(sb.ToString(), answers, sset))
                                {
                                    if (StringContainsArray(Note, note, sset))
                                    {
                                        if ((Year == year || year == 0) && (Month == month || month == 0) && (Day == day || day == 0))
                                        {
                                            return true;
                                        }
                                        else return false;
                                    }
                                    else return false;
                                }
                                else return false;
                            }
                            else return false;
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
        }
        /// <summary>
        /// Record with a free kind label, as parsed by Others_FileSearch; it has the fewest fields
        /// of all entry kinds.
        /// </summary>
        public struct OthersEntry
        {
            public string[] CC { get; set; }
            public string[] PicturePath { get; set; }
            public string Kind { get; set; }
            public string Description { get; set; }
            public string Note { get; set; }
            /// <summary>
            /// Types, pictures, kind, description and note joined in that order for the free-text
            /// searches.
            /// </summary>
            public string ConcatAll(string str)
            {
                return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Kind + str + Description + str + Note;
            }
            /// <summary>
            /// Kind, description and note must all contain their terms; there is no date, picture
            /// or currency test.
            /// </summary>
            public bool IsMatch(string[] kind, string[] description, string[] note, SearchSettings sset)
            {
                if (StringContainsArray(Kind, kind, sset))
                {
                    if (StringContainsArray(Description, description, sset))
                    {
                        if (StringContainsArray(Note, note, sset))
                        {
                            return true;
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
        }
        /// <summary>
        /// TradeEntrys is null when the search could not resolve the type or category, because
        /// those branches set only Successful, and an empty list when a file was missing or stayed
        /// locked; callers that call AddRange on it must handle the null case.
        /// </summary>
        public struct TradeSearchResults
        {
            public List<TradeEntry> TradeEntrys { get; set; }
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
        }
        public struct LiteratureSearchResults
        {
            public List<LiteratureEntry> LiteratureEntrys { get; set; }
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
        }
        public struct FindsSearchResults
        {
            public List<FindsEntry> FindsEntry { get; set; }
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
        }
        public struct MuseumsSearchResults
        {
            public List<MuseumsEntry> MuseumsEntry { get; set; }
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
        }
        public struct ForumsSearchResults
        {
            public List<ForumsEntry> ForumsEntry { get; set; }
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
        }
        public struct OthersSearchResults
        {
            public List<OthersEntry> OthersEntry { get; set; }
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
        }
        /// <summary>
        /// Combined result of all entry kinds. The picture searches set Successful themselves, the
        /// All_SearchCatforCat overloads without terms take Successful and InfoString from the
        /// old-trade search, and the overload with terms sets Successful true once the new-trade
        /// list exists.
        /// </summary>
        public struct AllSearchResults
        {
            public List<TradeEntry> TradeEntrys { get; set; }
            public List<LiteratureEntry> LiteratureEntrys { get; set; }
            public List<FindsEntry> FindsEntry { get; set; }
            public List<MuseumsEntry> MuseumEntry { get; set; }
            public List<ForumsEntry> ForumsEntry { get; set; }
            public List<OthersEntry> OthersEntry { get; set; }
            public String InfoString { get; set; }
            public Boolean Successful { get; set; }
        }
        /// <summary>
        /// Filled by AnalyseTrade. Statistics are 0 when their list is empty; the ProbablyAndSold
        /// values cover sold prices plus the fallback prices of unsold-looking entries, and Rest
        /// lists entries that ended with no positive price.
        /// </summary>
        public struct TradeAnalyseResults
        {
            /// <summary>
            /// Indexed directly by calendar year and sized current year + 2, so element 1900 counts
            /// entries from 1900; years 0 and below are not counted.
            /// </summary>
            public int[] YearOccurrence { get; set; }
            /// <summary>
            /// Holds positive sold results per year; YearAverageOfSold is derived from it for years
            /// from 1800 upward.
            /// </summary>
            public List<double>[] YearPricesOfSold { get; set; }
            public double[] YearAverageOfSold { get; set; }
            public double AverageOfSold { get; set; }
            public double AverageOfProbablyAndSold { get; set; }
            public double Average { get; set; }
            public double AverageOfNotSold { get; set; }
            public double AverageOfRunning { get; set; }
            public double MedianOfSold { get; set; }
            public double MedianOfProbablyAndSold { get; set; }
            public double Median { get; set; }
            public double MedianOfNotSold { get; set; }
            public double MedianOfRunning { get; set; }
            public double MinimumOfSold { get; set; }
            public double MinimumOfProbablyAndSold { get; set; }
            public double Minimum { get; set; }
            public double MinimumOfNotSold { get; set; }
            public double MinimumOfRunning { get; set; }
            public double MaximumOfSold { get; set; }
            public double MaximumOfProbablyAndSold { get; set; }
            public double Maximum { get; set; }
            public double MaximumOfNotSold { get; set; }
            public double MaximumOfRunning { get; set; }
            public List<Price> SoldPrices { get; set; }
            public List<Price> NotSoldPrices { get; set; }
            public List<Price> Prices { get; set; }
            public List<Price> ProbablySoldPrices_MinPrice { get; set; }
            public List<Price> RunningPrices { get; set; }
            public List<TradeEntry> Rest { get; set; }
        }
        /// <summary>
        /// One price point in AnalyseTrade. PriceValue is the value after currency scaling and any
        /// fallback, and DateValue comes from DateToValue; only the points in the Prices list get
        /// Month and Day set, all other lists leave them 0.
        /// </summary>
        public struct Price
        {
            public int Year { get; set; }
            public int Month { get; set; }
            public int Day { get; set; }
            public double DateValue { get; set; }
            public double PriceValue { get; set; }
            public TradeEntry TradeEntry { get; set; }
        }
        public struct HTMLSearchResult
        {
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
            public String[] SingleResults { get; set; }
            public String[] HtmlPages { get; set; }
        }
        public struct DefaultPictures
        {
            public string Section { get; set; }
            public string CC { get; set; }
            public string PicturePath { get; set; }
        }
        public struct SortModes
        {
            public GeneralTrade_SortMode Trade { get; set; }
            public Literature_SortMode Literature { get; set; }
            public Finds_SortMode Finds { get; set; }
            public Forums_SortMode Forums { get; set; }
            public Museums_SortMode Museums { get; set; }
            public Others_SortMode Others { get; set; }
        }
        public struct Browser
        {
            public int Version { get; set; }
            public int Zoom { get; set; }
            public bool ContextMenu { get; set; }
        }
        public struct AddTCSResults
        {
            public bool Successful { get; set; }
            public string ErrorString { get; set; }
        }
        public struct FurtherSettings
        {
            public bool ClosingWarning { get; set; }
            public double Opacity { get; set; }
        }
        /// <summary>
        /// Ruler record read by GeneralInfo.Sovereigns and built by FurtherCoinInfo.Information;
        /// Kind is stored on disk as an Int32.
        /// </summary>
        public struct Sovereign
        {
            public string Name { get; set; }
            public int Accession { get; set; }
            public int Resignation { get; set; }
            public SovereignityKind Kind { get; set; }
            public string Title { get; set; }
            /// <summary>
            /// Maps the kind to its German label; NoInformation and any out-of-range value give an
            /// empty string, so a NoInformation kind does not survive a round trip through
            /// KindString and GetSovereignityKind as a label.
            /// </summary>
            public string KindString
            {
                get
                {
                    if (Kind == SovereignityKind.Clerical)
                    {
                        return "geistlich";
                    }
                    else if (Kind == SovereignityKind.Municipal)
                    {
                        return "städtisch";
                    }
                    else if (Kind == SovereignityKind.Secular)
                    {
                        return "weltlich";
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            /// <summary>
            /// Case-insensitive and trimmed, so " Weltlich " gives Secular; any text other than the
            /// three labels, the empty string included, gives NoInformation. s must not be null.
            /// </summary>
            public static SovereignityKind GetSovereignityKind(string s)
            {
                if (s.ToLower().Trim() == "geistlich")
                {
                    return SovereignityKind.Clerical;
                }
                else if (s.ToLower().Trim() == "städtisch")
                {
                    return SovereignityKind.Municipal;
                }
                else if (s.ToLower().Trim() == "weltlich")
                {
                    return SovereignityKind.Secular;
                }
                else
                {
                    return SovereignityKind.NoInformation;
                }
            }
            /// <summary>
            /// Same mapping as GetSovereignityKind but stored into Kind. Sovereign is a struct, so
            /// calling this on a copy, such as the value returned by a property getter, changes
            /// only that copy.
            /// </summary>
            public void SetSovereignityKind(string s)
            {
                if (s.ToLower().Trim() == "geistlich")
                {
                    Kind = SovereignityKind.Clerical;
                }
                else if (s.ToLower().Trim() == "städtisch")
                {
                    Kind = SovereignityKind.Municipal;
                }
                else if (s.ToLower().Trim() == "weltlich")
                {
                    Kind = SovereignityKind.Secular;
                }
                else
                {
                    Kind = SovereignityKind.NoInformation;
                }
            }
        }
        public struct HistoricTimeSpan
        {
            public int From { get; set; }
            public int Untill { get; set; }
        }
        /// <summary>
        /// Filled by FurtherCoinInfo.Information; the string arrays hold the entries of five
        /// flag-terminated lists in the order finds, references, literature, museums, trade.
        /// </summary>
        public struct FurtherInfo
        {
            public Sovereign Sovereign { get; set; }
            public string Description { get; set; }
            public double AverageWeight { get; set; }
            public string Metall { get; set; }
            public double Diameter { get; set; }
            public double Rarity { get; set; }
            public HistoricTimeSpan Time { get; set; }
            public string[] Finds { get; set; }
            public string[] References { get; set; }
            public string[] Literature { get; set; }
            public string[] Museums { get; set; }
            public string[] Trade { get; set; }
        }
        public struct TInfo
        {
            public string Abbreviation { get; set; }
            public string Description { get; set; }
        }
        public struct TInfoTrade
        {
            public string Abbreviation { get; set; }
            public string Seller { get; set; }
            public string Description { get; set; }
        }
        public struct TInfoFinds
        {
            public string Abbreviation { get; set; }
            public Coordinates Location { get; set; }
            public string Description { get; set; }
        }
        public struct TInfoMints
        {
            public string Mint { get; set; }
            public string Periode { get; set; }
            public string Sovereign { get; set; }
            public string Description { get; set; }
            public Coordinates Location { get; set; }
        }
        public struct GeoLine
        {
            public Coordinates From { get; set; }
            public Coordinates To { get; set; }
        }
        public struct GeoCircle
        {
            public Coordinates CenterPoint { get; set; }
            public double Radius { get; set; }
        }
        public struct GeoRectangle
        {
            public Coordinates From { get; set; }
            public Coordinates To { get; set; }
        }
        public struct TInfoCurrencyArea
        {
            public string Name { get; set; }
            public string Periode { get; set; }
            public string Description { get; set; }
            public string GeoJsonData { get; set; }
        }
        /// <summary>
        /// Stored in files as its Int32 value: Secular 0, Clerical 1, Municipal 2, NoInformation 3.
        /// Reordering or inserting members would change how existing files are read.
        /// </summary>
        public enum SovereignityKind
        {
            Secular, Clerical, Municipal, NoInformation
        }
        public struct DataSecuritySettings
        {
            public bool Enabled { get; set; }
            public int Days { get; set; }
            public string Path { get; set; }
            public int Max { get; set; }
            public bool UseMax { get; set; }
        }
        /// <summary>
        /// FileStream is null when Successful is false; when true the caller owns the open stream
        /// and must dispose it, which the readers here do through using blocks.
        /// </summary>
        public struct SecureStreamResult
        {
            public FileStream FileStream { get; set; }
            public bool Successful { get; set; }
        }

        public struct Forgerie
        {
            public string Nr { get; set; }
            public string Description { get; set; }
            public string Comment { get; set; }
            public string Marks { get; set; }
            public string[] Pictures { get; set; }
            public List<ForgerieTags> Tags { get; set; }
            public int AddedYear { get; set; }
            public int AddedMonth { get; set; }
            public int AddedDay { get; set; }
            public double Ident { get; set; }
        }
        public struct ForgerieTags
        {
            public string TagString { get; set; }
            public string ContentString { get; set; }
        }
        public struct ForgerieSearchResults
        {
            public List<Forgerie> Entries { get; set; }
            public Boolean Successful { get; set; }
            public String InfoString { get; set; }
        }
        /// <summary>
        /// The readers in GeneralInfo read latitude before longitude from disk and assign them by
        /// name, so the property order here does not matter.
        /// </summary>
        public struct Coordinates
        {
            public double Long { get; set; }
            public double Lat { get; set; }
        }
        public enum CTagKind
        {
            Findspot, Mint, HistoricLocation, Others
        }
        public struct CTags
        {
            public Coordinates Coordinates { get; set; }
            public string Name { get; set; }
            public CTagKind Kind { get; set; }
            public int Number { get; set; }

        }
        public struct GeoPolygram
        {
            public List<Coordinates> Edges { get; set; }
            public string Name { get; set; }
            public Color BackColor { get; set; }
        }
        public struct DescriptionTag
        {
            public string Name { get; set; }
            public string Value { get; set; }
            public string Comment { get; set; }
        }
        public struct RelatedImage
        {
            public string Path { get; set; }
            public string Text { get; set; }
        }
        public struct WeightAndCo
        {
            public double ObjectWeight { get; set; }
            public double Diameter { get; set; }
            public double A { get; set; }
            public double Thickness { get; set; }
            public double V { get; set; }
            public string Reference { get; set; }
            public string Comment { get; set; }
        }
        public struct TableEntry
        {
            public string Value { get; set; }
            public int Rows { get; set; }
            public int Columns { get; set; }
        }
        public struct ReferencePrice
        {
            public string Grade { get; set; }
            public double Price { get; set; }
        }
        public struct Occurences
        {
            public string Area { get; set; }
            public string Account { get; set; }
        }
        public struct ReferencePriceList
        {
            public List<ReferencePrice> Prices { get; set; }
            public string Kind { get; set; }
        }
        /// <summary>
        /// GetRows and GetColumns give the largest used row and column index, where an entry counts
        /// as used only when its Value is not null or blank.
        /// </summary>
        public class NotesTable
        {
            public List<TableEntry> Entries
            {
                get; set;
            }
            /// <summary>
            /// Example: entries (row 2, "x"), (row 5, "  "), (row 3, "y") give 3, because the blank
            /// value in row 5 is ignored; an empty list gives 0 and Entries must not be null.
            /// </summary>
            public int GetRows()
            {
                int i = 0;
                foreach (TableEntry te in Entries)
                {
                    if (te.Rows > i)
                    {
                        if (te.Value != null && te.Value.Trim() != "")
                        {
                            i = te.Rows;
                        }
                    }
                }
                return i;
            }
            /// <summary>
            /// Same rule as GetRows over Columns; trailing blank cells therefore never widen the
            /// table.
            /// </summary>
            public int GetColumns()
            {
                int i = 0;
                foreach (TableEntry te in Entries)
                {
                    if (te.Columns > i)
                    {
                        if (te.Value != null && te.Value.Trim() != "")
                        {
                            i = te.Columns;
                        }
                    }
                }
                return i;
            }
        }
        public struct E
        {
            public string String { get; set; }
            public int Row { get; set; }
            public int Column { get; set; }
        }
        /// <summary>
        /// Named table of E cells; GetRows and GetColumns follow the same "largest index with
        /// non-blank text" rule as NotesTable, using Row, Column and String.
        /// </summary>
        public class MDGVCTable
        {
            public string Name { get; set; }
            public List<E> Entries { get; set; }
            /// <summary>
            /// Example: cells (row 1, "a"), (row 4, null) give 1; with no non-blank cell the result
            /// is 0.
            /// </summary>
            public int GetRows()
            {
                int i = 0;
                foreach (E te in Entries)
                {
                    if (te.Row > i)
                    {
                        if (te.String != null && te.String.Trim() != "")
                        {
                            i = te.Row;
                        }
                    }
                }
                return i;
            }
            public int GetColumns()
            {
                int i = 0;
                foreach (E te in Entries)
                {
                    if (te.Column > i)
                    {
                        if (te.String != null && te.String.Trim() != "")
                        {
                            i = te.Column;
                        }
                    }
                }
                return i;
            }
        }
        public struct AllCoinDetailsInfo
        {
            public string CC { get; set; }
            public string HistoricalBackground { get; set; }
            public string CoinBackground { get; set; }
            public string Notes { get; set; }
            public List<CTags> CTags { get; set; }
            public string CirculationAreaReference { get; set; }
            public List<DescriptionTag> DescriptionTags { get; set; }
            public List<String> Tags { get; set; }
            public List<String> FileList { get; set; }
            public List<RelatedImage> Images { get; set; }
            public List<WeightAndCo> WeightAndCoList { get; set; }
            public List<ReferencePriceList> PriceLists { get; set; }
            public List<MaterialAnalysisInfo> MaterialAnalysisInfos { get; set; }
            public List<MDGVCTable> Tables { get; set; }
            public List<Occurences> Occurences { get; set; }
        }
        public struct MaterialAnalysisInfo
        {
            public String AG { get; set; }
            public String AL { get; set; }
            public String AS { get; set; }
            public String AU { get; set; }
            public String CU { get; set; }
            public String FE { get; set; }
            public String NI { get; set; }
            public String PB { get; set; }
            public String PT { get; set; }
            public String SN { get; set; }
            public String ZN { get; set; }
            public String FurtherElements { get; set; }
            public String Source { get; set; }
            public String Comment { get; set; }
        }
        /// <summary>
        /// Reads per-section lookup tables from root + section + "/tbl/". Each property re-opens
        /// and re-parses its file on every access, so code that reads one in a loop should keep the
        /// returned value.
        /// </summary>
        public class GeneralInfo
        {
            string environment;
            string Section;
            /// <summary>
            /// env is concatenated directly with section, so it must already end with a separator,
            /// as the Environment constructor arranges for existing directories: "root/" + "S" +
            /// "/tbl/svs".
            /// </summary>
            public GeneralInfo(string env, string section)
            {
                environment = env;
                Section = section;
            }
            /// <summary>
            /// Record layout: a false flag, Name, flag, Title, flag, Kind as Int32, flag,
            /// Accession, flag, Resignation; a true flag ends the table. A file that ends before
            /// that true flag makes ReadBoolean throw, and this getter lets the exception reach the
            /// caller.
            /// </summary>
            public Environment.Sovereign[] Sovereigns
            {
                get
                {
                    // Checked first because GetSecureFileStream treats a missing file like a
                    // locked one and would sleep through all its attempts before giving up.
                    string path = environment + Section + "/tbl/svs";
                    if (!File.Exists(path))
                    { return new Sovereign[0]; }
                    List<Sovereign> output = new List<Sovereign>();
                    // Up to 20 attempts with 5 ms pauses, so a locked file costs about 100 ms of
                    // sleeping before an empty array is returned.
                    SecureStreamResult ssr = GetSecureFileStream(environment + Section + "/tbl/svs", 20, 5, FileMode.Open);
                    if (!ssr.Successful) { return new Sovereign[0]; }
                    using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                    {
                        // A false flag announces another record and a true flag ends the table, so
                        // an empty table is a single true byte.
                        while (!stream.ReadBoolean())
                        {
                            Sovereign s = new Sovereign();
                            {
                                s.Name = stream.ReadString();
                                // The booleans between fields are separators; their values are
                                // read only to advance the stream.
                                var dum = stream.ReadBoolean();
                                s.Title = stream.ReadString();
                                dum = stream.ReadBoolean();
                                // The Int32 is cast without range checking, so an unknown number
                                // keeps its value and KindString then returns an empty label for
                                // it.
                                s.Kind = (SovereignityKind)stream.ReadInt32();
                                dum = stream.ReadBoolean();
                                s.Accession = stream.ReadInt32();
                                dum = stream.ReadBoolean();
                                s.Resignation = stream.ReadInt32();
                            }
                            output.Add(s);
                        }
                    }
                    return output.ToArray();
                }
            }
            /// <summary>
            /// Layout per record: false flag, abbreviation, separator, description; a true flag
            /// ends the table. As with Sovereigns, a missing end flag throws out of the getter.
            /// </summary>
            public TInfo[] Literature
            {
                get {
                    string path = environment + Section + "/tbl/lit";
                    if (!File.Exists(path))
                    { return new TInfo[0]; }
                    List<TInfo> output = new List<TInfo>();
                    var ssr = GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful) { return output.ToArray(); }
                    using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                    {
                        while (!stream.ReadBoolean())
                        {
                            TInfo s = new TInfo
                            {
                                Abbreviation = stream.ReadString()
                            };
                            var dum = stream.ReadBoolean();
                            s.Description = stream.ReadString();
                            output.Add(s);
                        }
                    }
                    return output.ToArray();
                }
            }
            /// <summary>
            /// On disk the description precedes the seller, although TInfoTrade declares Seller
            /// first; the reads assign by name, so the order of these reads is what must match the
            /// file.
            /// </summary>
            public List<TInfoTrade> Trade
            {
                get {
                    string path = environment + Section + "/tbl/tr";
                    if (!File.Exists(path))
                    { return new List<TInfoTrade>(); }
                    List<TInfoTrade> output = new List<TInfoTrade>();
                    var ssr = GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful) { return output; }
                    using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                    {
                        while (!stream.ReadBoolean())
                        {
                            TInfoTrade s = new TInfoTrade
                            {
                                Abbreviation = stream.ReadString()
                            };
                            var dum = stream.ReadBoolean();
                            s.Description = stream.ReadString();
                            dum = stream.ReadBoolean();
                            s.Seller = stream.ReadString();
                            output.Add(s);
                        }
                    }
                    return output;
                }
            }
            /// <summary>
            /// Same record layout and failure behaviour as Literature, read from tbl/ms.
            /// </summary>
            public TInfo[] Museums
            {
                get {
                    string path = environment + Section + "/tbl/ms";
                    if (!File.Exists(path))
                    { return new TInfo[0]; }
                    List<TInfo> output = new List<TInfo>();
                    var ssr = GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful) { return output.ToArray(); }
                    using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                    {
                        while (!stream.ReadBoolean())
                        {
                            TInfo s = new TInfo
                            {
                                Abbreviation = stream.ReadString()
                            };
                            var dum = stream.ReadBoolean();
                            s.Description = stream.ReadString();
                            output.Add(s);
                        }
                    }
                    return output.ToArray();
                }
            }
            /// <summary>
            /// Same record layout and failure behaviour as Literature, read from tbl/rf.
            /// </summary>
            public TInfo[] References
            {
                get {
                    string path = environment + Section + "/tbl/rf";
                    if (!File.Exists(path))
                    { return new TInfo[0]; }
                    List<TInfo> output = new List<TInfo>();
                    var ssr = GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful) { return output.ToArray(); }
                    using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                    {
                        while (!stream.ReadBoolean())
                        {
                            TInfo s = new TInfo
                            {
                                Abbreviation = stream.ReadString()
                            };
                            var dum = stream.ReadBoolean();
                            s.Description = stream.ReadString();
                            output.Add(s);
                        }
                    }
                    return output.ToArray();
                }
            }
            /// <summary>
            /// Layout per record: false flag, abbreviation, separator, description, separator,
            /// latitude, separator, longitude; a true flag ends the table.
            /// </summary>
            public List<TInfoFinds> Finds
            {
                get {
                    string path = environment + Section + "/tbl/fi";
                    if (!File.Exists(path))
                    { return new List<TInfoFinds>(); }
                    List<TInfoFinds> output = new List<TInfoFinds>();
                    var ssr = GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful) { return output; }
                    using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                    {
                        while (!stream.ReadBoolean())
                        {
                            TInfoFinds s = new TInfoFinds
                            {
                                Abbreviation = stream.ReadString()
                            };
                            var dum = stream.ReadBoolean();
                            s.Description = stream.ReadString();
                            dum = stream.ReadBoolean();
                            // Latitude is stored before longitude; swapping these reads would
                            // place every find at mirrored coordinates.
                            double lat = stream.ReadDouble();
                            dum = stream.ReadBoolean();
                            double lon = stream.ReadDouble();
                            Coordinates c = new Coordinates() { Lat = lat, Long = lon };
                            s.Location = c;
                            output.Add(s);
                        }
                    }
                    return output;
                }
            }
            /// <summary>
            /// Layout per record: false flag, description, separator, name, separator, period,
            /// separator, GeoJSON text; a true flag ends the table. Unlike the getters above it has
            /// no File.Exists check and catches read errors, returning an empty list rather than
            /// the records read so far.
            /// </summary>
            public List<TInfoCurrencyArea> CurrencyAreas
            {
                get
                {
                    // A missing file is handled by the failed opens: 10 attempts with 5 ms pauses,
                    // then an empty list.
                    SecureStreamResult ssr = GetSecureFileStream(environment + Section + "/tbl/ca", 10, 5, FileMode.Open);
                    if (!ssr.Successful)
                    {
                        return new List<TInfoCurrencyArea>();
                    }
                    try
                    {
                        using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                        {
                            List<TInfoCurrencyArea> output = new List<TInfoCurrencyArea>();
                            bool dum;
                            while (!stream.ReadBoolean())
                            {
                                TInfoCurrencyArea a = new TInfoCurrencyArea();
                                a.Description = stream.ReadString();
                                dum = stream.ReadBoolean();
                                a.Name = stream.ReadString();
                                dum = stream.ReadBoolean();
                                a.Periode = stream.ReadString();
                                dum = stream.ReadBoolean();
                                a.GeoJsonData = stream.ReadString();
                                output.Add(a);
                            }
                            return output;
                        }

                    }
                    catch
                    {
                        return new List<TInfoCurrencyArea>();
                    }
                }
            }
            /// <summary>
            /// Layout per record: false flag, description, then flag-separated latitude, longitude,
            /// period, mint name and ruler name; a true flag ends the table, and any read error
            /// discards all records and returns an empty list.
            /// </summary>
            public List<TInfoMints> Mints
            {
                get
                {
                    SecureStreamResult ssr = GetSecureFileStream(environment + Section + "/tbl/mi", 10, 5, FileMode.Open);
                    if (!ssr.Successful)
                    {
                        return new List<TInfoMints>();
                    }
                    try
                    {
                        using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                        {
                            List<TInfoMints> output = new List<TInfoMints>();
                            bool dum;
                            while (!stream.ReadBoolean())
                            {
                                TInfoMints a = new TInfoMints();
                                a.Description = stream.ReadString();
                                dum = stream.ReadBoolean();
                                var lat = stream.ReadDouble();
                                dum = stream.ReadBoolean();
                                var lon = stream.ReadDouble();
                                a.Location = new Coordinates() { Lat = lat, Long = lon };
                                dum = stream.ReadBoolean();
                                a.Periode = stream.ReadString();
                                dum = stream.ReadBoolean();
                                a.Mint = stream.ReadString();
                                dum = stream.ReadBoolean();
                                a.Sovereign = stream.ReadString();
                                output.Add(a);
                            }
                            return output;
                        }

                    }
                    catch
                    {
                        return new List<TInfoMints>();
                    }
                }
            }
            /// <summary>
            /// Reads DataTables stored as XML files under root + section + "/nb/expl/tbls/", one
            /// file per table named after the table.
            /// </summary>
            public class Tables
            {
                string environment;
                string Section;
                /// <summary>
                /// Creates the table folder for the given section string before checking it, so the
                /// folder is created even when the section turns out not to be listed by
                /// GetSections.
                /// </summary>
                public Tables(string env, string section)
                {
                    environment = env;
                    string path = environment + section + "/nb/expl/tbls";
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    // Section is set only for a listed section; otherwise it stays null, and since
                    // string concatenation treats null as empty, Get and GetAll then look in root
                    // + "/nb/expl/tbls".
                    if (GetSections().Contains(section))
                        Section = section;
                }
                /// <summary>
                /// A section is a subfolder other than "settings" (any case) that has a struct
                /// folder or struct.enc file and also an nb folder or nb.enc file; the order
                /// follows the directory listing.
                /// </summary>
                public string[] GetSections()
                {
                    List<string> sections = new List<string>();
                    DirectoryInfo di = new DirectoryInfo(environment);
                    foreach (DirectoryInfo d in di.GetDirectories())
                    {
                        if (d.Name.ToLower() == "settings")
                        {
                            continue;
                        }
                        if ((Directory.Exists(d.FullName + "/struct") || File.Exists(d.FullName + "/struct.enc")) &&
                             (File.Exists(d.FullName + "/nb.enc") || Directory.Exists(d.FullName + "/nb")))
                            sections.Add(d.Name);
                    }
                    return sections.ToArray();
                }
                public struct Table
                {
                    public System.Data.DataTable DataTable { get; set; }
                    public string Name { get; set; }
                }
                /// <summary>
                /// A missing file or one that stays locked after the default 5 attempts gives an
                /// empty DataTable with the requested name, so callers always get a Table back.
                /// </summary>
                public Table Get(string name)
                {
                    string path = environment + Section + "/nb/expl/tbls/" + name;
                    System.Data.DataTable dt = new System.Data.DataTable();
                    if (File.Exists(path))
                    {
                        var ssr = GetSecureFileStream(path, FileMode.Open);
                        if (!ssr.Successful)
                        {
                            return new Table() { DataTable = dt, Name = name };
                        }
                        System.Data.DataSet ds = new System.Data.DataSet();
                        // The stream is disposed right after ReadXml; the first table of the
                        // loaded DataSet is taken and any further tables in the file are ignored.
                        using (ssr.FileStream) ds.ReadXml(ssr.FileStream);
                        dt = ds.Tables[0];
                    }
                    return new Table() { DataTable = dt, Name = name };
                }
                /// <summary>
                /// One Table per file in the folder, in directory listing order; each is loaded
                /// through Get, so an unreadable file yields an empty table rather than stopping
                /// the list.
                /// </summary>
                public List<Table> GetAll()
                {
                    var list = new List<Table>();
                    string path = environment + Section + "/nb/expl/tbls";
                    DirectoryInfo di = new DirectoryInfo(path);
                    foreach (FileInfo fi in di.GetFiles())
                    {
                        list.Add(Get(fi.Name));
                    }
                    return list;
                }
            }
        }
        /// <summary>
        /// Thin BinaryWriter wrapper whose string overload writes "" for null, since
        /// BinaryWriter.Write(string) throws on null; readers then get "" back from ReadString and
        /// cannot tell it from a stored empty string. Disposing or closing it also closes the
        /// wrapped stream.
        /// </summary>
        public class NullAllowedBinaryWriter : IDisposable
        {
            BinaryWriter bw;
            public NullAllowedBinaryWriter(Stream output)
            {
                bw = new BinaryWriter(output);
            }
            public void Write(bool value)
            {
                bw.Write(value);
            }

            public void Write(int value)
            {
                bw.Write(value);
            }

            public void Write(double value)
            {
                bw.Write(value);
            }

            /// <summary>
            /// Writing "" keeps the length-prefixed string slot in place, so the flag-and-field
            /// layout that the readers expect stays aligned even for missing values.
            /// </summary>
            public void Write(string value)
            {
                if (value == null)
                {
                    bw.Write("");
                    return;
                }
                bw.Write(value);
            }

            public void Dispose()
            {
                bw.Dispose();
            }
            public void Close()
            {
                bw.Close();
            }
        }

        /// <summary>
        /// Each sort mode has an ascending and a descending member. None has no branch in
        /// Literature_Sort, so the list comes back in its input order.
        /// </summary>
        public enum Literature_SortMode
        {
            Year,
            YearDescending,
            EssayTitle,
            EssayTitleDescending,
            BookTitle,
            BookTitleDescending,
            Author,
            AuthorDescending,
            Comment,
            CommetDescending,
            None
        }
        /// <summary>
        /// Used by GeneralTrade_Sort; None has no branch there and leaves the list in input order,
        /// and Price ranks by the largest of result, start price and 80 percent of the estimate.
        /// </summary>
        public enum GeneralTrade_SortMode
        {
            Date,
            DateDescending,
            Seller,
            SellerDecreasing,
            Price,
            PriceDecresing,
            StartPrice,
            StartPriceDecreasing,
            Estimate,
            EstimateDecreasing,
            Comment,
            CommentDecreasing,
            None
        }
        public enum Finds_SortMode
        {
            Designation,
            DesignationDescending,
            Year,
            YearDescending,
            Place,
            PlaceDescending,
            Comment,
            CommetDescending,
            None
        }
        public enum Forums_SortMode
        {
            Forum,
            ForumDescending,
            Date,
            DateDescending,
            Member,
            MemberDescending,
            ContributionTitle,
            ContributionTitleDescending,
            AmountOfAnswers,
            AmountOfAnswersDescending,
            Comment,
            CommetDescending,
            None
        }
        public enum Museums_SortMode
        {
            Museum,
            MuseumDescending,
            Comment,
            CommetDescending,
            None
        }
        public enum Others_SortMode
        {
            Kind,
            KindDescending,
            Comment,
            CommetDescending,
            None
        }

        /// <summary>
        /// Maps one character to a base-38 digit value for GetTypeNumber: letters 1 to 26 after
        /// lowercasing, digits 27 to 36, everything else 37, and 0 stays unused, so 'B' gives 2,
        /// '0' gives 27 and '9' gives 36.
        /// </summary>
        public static int CharToValue(char c)
        {
            c = Char.ToLower(c);
            if (CharIsOrdinaryLetter(c))
            {
                // Only ASCII letters pass CharIsOrdinaryLetter, so a letter such as 'ä' falls
                // through to 37 like punctuation.
                return c - 'a' + 1;
            }
            else if (CharIsOrdinaryDigit(c))
            {
                return c - '0' + 27;
            }
            else
            {
                return 37;
            }
        }
        /// <summary>
        /// Turns a type identifier into a fraction so that identifiers order naturally by number:
        /// the dot-separated parts are cut into digit, letter and other runs, and each run is
        /// written as base-38 digits led by its length. Example: "9" gives (1*38 + 36) / 38^2 =
        /// 74/1444 ≈ 0.0512, while "10" gives (2*38^2 + 28*38 + 27) / 38^3 = 3979/54872 ≈ 0.0725,
        /// so "10" sorts after "9" although it sorts before it as text.
        /// </summary>
        public static double GetTypeNumber(string nr)
        {
            double ret = 0;
            // Splitting on dots first keeps a run from crossing a dot, so "12.3" becomes the runs
            // "12" and "3" rather than one run.
            string[] dots = nr.Split('.');
            List<string> l = new List<string>();
            foreach (var g in dots)
            {
                l.AddRange(SplitByNumberLetterOthers(g));
            }
            // y counts the base-38 positions already used by earlier runs, so each run is placed
            // after the ones before it.
            int y = 0;
            foreach (string s in l)
            {
                double d = 0;
                int x = 0;
                foreach (char c in s.ToCharArray().Reverse())
                {
                    // Characters are walked from the end, so the last character gets weight 38^0;
                    // x ends as the run length.
                    double i = CharToValue(c) * Math.Pow(38, x);
                    d = d + i;
                    x++;
                }
                // The run's length sits in the highest position and its digits below it, the whole
                // shifted past earlier runs. For "12a" the run "12" adds (2*1444 + 1093) / 38^3 ≈
                // 0.07255, then "a" adds 39 / 38^5 ≈ 0.0000005, so a longer number always outranks
                // a shorter one before any digit is compared.
                ret = ret + (s.Length * Math.Pow(38, x) + d) * Math.Pow(38, -y - x - 1);
                // Each run uses x digit positions plus one for its length; an empty run from ".."
                // or a trailing dot adds 0 but still uses one position.
                y += x + 1;
            }
            return ret;
        }
        /// <summary>
        /// Lists the shorter prefixes of a dotted type plus the prefixes with trailing lowercase
        /// letters stripped. Example: "12.3a" gives "12" from the first chunk, and from the full
        /// type, which is not itself added, the stripped form "12.3". The section parameter is not
        /// read.
        /// </summary>
        public string[] GetParentTypes(string section, string type)
        {
            List<string> typs = new List<string>();
            string[] chunks = type.Split('.');
            for (int i = 0; i < chunks.Length; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(chunks[0]);
                for (int cnt = 1; cnt <= i; cnt++)
                {
                    sb.Append("." + chunks[cnt]);
                }
                string finaltyp = sb.ToString();
                // The full type is skipped so that a type is never listed as its own parent.
                if (finaltyp != type)
                {
                    typs.Add(finaltyp);
                }
                if (finaltyp.Contains("."))
                {
                    string finaltyp2 = finaltyp;
                    // The lazy "(.+?)" needs at least one character before the letter, so
                    // stripping stops before the string would become empty; "12.3ab" becomes
                    // "12.3" in two passes.
                    while (Regex.IsMatch(finaltyp, "(.+?)[a-z]$"))
                    {
                        finaltyp = Regex.Replace(finaltyp, "[a-z]$", "");
                    }
                    // The stripped form is added only when letters were actually removed, so
                    // "12.3" adds nothing here.
                    if (finaltyp != finaltyp2)
                        typs.Add(finaltyp);
                }
            }
            return typs.ToArray();
        }

        /// <summary>
        /// Root for the methods that read through this field: GetSections, IsCCFile, CatfileExists,
        /// GetCCTypesByFile, GetVariants, GetComment and the picture_data readers. It keeps its
        /// fixed default only when the constructor gets null; for any non-null env it equals
        /// environment.
        /// </summary>
        public string temporary = @"C:\Users\DevUser\Documents\Visual Studio 2017\Projects\NewArchive\NewArchive\bin\Debug\";

        /// <summary>
        /// Root for the remaining readers: the *_SingleSearch paths, the picture hashes and
        /// thumbnails, and the settings files. It is null when the constructor gets null.
        /// </summary>
        string environment;
        public Environment(string env)
        {
            // Only an existing directory is normalised: trailing slashes and backslashes are
            // stripped and one "/" appended, so "root\" and "root" both become "root/". A path
            // that does not exist is stored unchanged, and since paths are built by plain
            // concatenation, "root" with section "S" would give "rootS/...".
            if (env != null && Directory.Exists(env)) env = env.TrimEnd('/', '\\') + "/";
            environment = env;
            // Keeping both roots equal matters because trade lookups check IsCCFile under
            // temporary but read the files under environment.
            if (env != null) temporary = env;
        }

        /// <summary>
        /// Steps back through the section's "all" list with wrap-around, so the first type yields
        /// the last one; the list is read from disk on every call.
        /// </summary>
        public string Types_GetPreviousInList(string section, string name)
        {
            string[] old = GetCCTypesByFile(section, "all");
            int i = Array.FindIndex(old, row => row == name);
            if (i == 0)
            {
                return old.Last();
            }
            else return old[i - 1];
        }
        /// <summary>
        /// Steps forward with wrap-around, so the last type yields the first one. A name that is
        /// not in the list makes FindIndex return -1, and the method then returns the first type.
        /// </summary>
        public string Types_GetNextInList(string section, string name)
        {
            string[] old = GetCCTypesByFile(section, "all");
            int i = Array.FindIndex(old, row => row == name);
            if (i == old.Length - 1)
            {
                return old[0];
            }
            else return old[i + 1];
        }

        /// <summary>
        /// Reads settings/current_section with Encoding.Default and checks the text against
        /// GetSections. A missing file or a name that is no longer listed is replaced by the first
        /// section and that choice is written back, so this getter writes to disk; it needs at
        /// least one section to exist.
        /// </summary>
        public string GetCurrentSection()
        {
            string[] sections = GetSections();
            string o = "";
            if (!File.Exists(environment + "settings/current_section"))
            {
                SetCurrentSection(sections[0]);
                o = sections[0];
            }
            else
            {
                o = File.ReadAllText(environment + "settings/current_section", Encoding.Default);
            }
            // The file text is compared without trimming, so a trailing newline added by an
            // outside editor makes the stored name unknown and resets it to the first section.
            if (!sections.Contains(o))
            {
                File.WriteAllText(environment + "settings/current_section", sections[0], Encoding.Default);
                o = sections[0];
            }
            return o;
        }
        /// <summary>
        /// Creates the settings folder if needed; an unknown section is not stored, and the first
        /// listed section is written in its place.
        /// </summary>
        public void SetCurrentSection(string section)
        {
            Directory.CreateDirectory(environment + "settings");
            string[] sections = GetSections();
            if (!sections.Contains(section))
            {
                File.WriteAllText(environment + "settings/current_section", sections[0], Encoding.Default);
            }
            else
            {
                File.WriteAllText(environment + "settings/current_section", section, Encoding.Default);
            }
        }

        /// <summary>
        /// Category names are the file names in the section's struct folder, except the reserved
        /// files described below; with exclude_all false the pseudo-category "Alle" comes first.
        /// Sections that only have struct.enc and no struct folder return an empty array.
        /// </summary>
        public string[] GetCategoriesOfSection(string section, bool exclude_all)
        {
            if (!System.IO.Directory.Exists(environment + section + "/struct"))
            {
                return new string[0];
            }
            List<string> cats = new List<string>();
            DirectoryInfo dz = new DirectoryInfo(environment + section + "/struct");
            if (!exclude_all)
            {
                cats.Add("Alle");
            }
            foreach (FileInfo f in dz.GetFiles())
            {
                // "all" holds the full type list, "order" the display order read by
                // GetCategoriesInOrder, "picture_data" the default pictures, and "alle_added_data"
                // further types read by GetRightCaseTyp, so none of them is offered as a category.
                if (f.Name != "all" && f.Name != "order" && f.Name != "picture_data" && f.Name != "alle_added_data" && !cats.Contains(f.Name))
                {
                    cats.Add(f.Name);
                }
            }
            return cats.ToArray();
        }
        /// <summary>
        /// Default overload leaves out the "Alle" pseudo-category, which is what GetCategorieOfCoin
        /// iterates over.
        /// </summary>
        public string[] GetCategoriesOfSection(string section)
        {
            return GetCategoriesOfSection(section, true);
        }
        /// <summary>
        /// Opens the file, retrying after a pause of timeout milliseconds for up to attempts tries.
        /// Every exception is caught, a missing file included, so a missing path costs attempts
        /// times timeout milliseconds of sleep before Successful is false; 20 attempts of 5 ms
        /// sleep about 100 ms in total. On success the caller owns the returned stream.
        /// </summary>
        public static SecureStreamResult GetSecureFileStream(string path, int attempts, int timeout, FileMode fm)
        {
            var count = 0;
            FileStream fs;
            while (count < attempts)
            {
                try
                {
                    fs = File.Open(path, fm);
                    return new SecureStreamResult()
                    {
                        FileStream = fs,
                        Successful = true
                    };
                }
                catch
                {
                    // The pause gives another reader or writer time to release the file before the
                    // next try.
                    System.Threading.Thread.Sleep(timeout);
                }
                count++;
            }
            return new SecureStreamResult()
            {
                Successful = false
            };
        }

        /// <summary>
        /// Default of 5 attempts with 3 ms pauses, about 15 ms of waiting before giving up.
        /// </summary>
        public static SecureStreamResult GetSecureFileStream(string path, FileMode fm)
        {
            return GetSecureFileStream(path, 5, 3, fm);
        }
        /// <summary>
        /// Classifies a type string: an existing type gives IsAreadyType true, a string without a
        /// dot gives neither flag, and otherwise the method looks for existing main types it may be
        /// a variant of. Example: for "12.3a" with no own file, "12" and "12.3" are returned in
        /// MainTypes when their trade files exist.
        /// </summary>
        public VS IsVariant(string section, string typ)
        {
            if (IsCCFile(section, typ))
            {
                return new VS()
                {
                    IsAreadyType = true,
                    Successful = false
                };
            }
            else if (!typ.Contains("."))
            {
                return new VS()
                {
                    IsAreadyType = false,
                    Successful = false
                };
            }
            else
            {
                // Both candidates are checked independently, so MainTypes can hold one or two
                // entries, the first part always listed first.
                List<string> pTyps = new List<string>();
                string t0 = typ.Split('.')[0];
                if (IsCCFile(section, t0))
                {
                    pTyps.Add(t0);
                }
                // Only the second dot-separated part is examined, so for "12.3a.b" the candidate
                // parent is still built from "3a".
                string t1 = typ.Split('.')[1];
                // Matches the first run of digits followed by letters anywhere in the part, so
                // "x3a" also yields the number "3"; a part with only digits, such as "3", gives no
                // second candidate.
                Regex rgx = new Regex(@"(\d+)([a-zA-Z]+)");
                Match m = rgx.Match(t1);
                if (m.Success)
                {
                    string num = m.Groups[1].Value;
                    string mayTyp = t0 + "." + num;
                    if (IsCCFile(section, mayTyp))
                    {
                        pTyps.Add(mayTyp);
                    }
                }
                if (pTyps.Count > 0)
                {
                    return new VS()
                    {
                        Successful = true,
                        IsAreadyType = false,
                        MainTypes = pTyps.ToArray()
                    };
                }
                else
                {
                    return new VS()
                    {
                        Successful = false,
                        IsAreadyType = false,
                        WarningUnknownVariant = true
                    };
                }
            }
        }
        /// <summary>
        /// Returns the type itself followed by the other trade-file types that extend it; a string
        /// that is not an existing type comes back alone in a one-element array.
        /// </summary>
        public string[] GetVariants(string section, string typ)
        {
            if (!IsCCFile(section, typ))
            {
                return new string[] { typ };
            }
            // The IsCCFile check above guarantees that this trade folder exists, because the
            // type's own file lies in it.
            DirectoryInfo dz = new DirectoryInfo(temporary + section + "/trade");
            string od = section + typ;
            string reg = Regex.Escape(od);
            List<string> vars = new List<string>();
            vars.Add(typ);
            foreach (FileInfo f in dz.GetFiles())
            {
                // File names are section + type. For section "S" and type "12", "S12.3" qualifies
                // through the dot prefix; for type "12.3", "S12.3a" also qualifies because after a
                // dotted type a following lowercase letter counts as a variant. The type's own
                // file "S12.3" matches neither test, so it appears only once.
                if (f.Name.StartsWith(od + ".") ||
                    (Regex.IsMatch(f.Name, "^" + reg + "(" + Regex.Escape(".") + "|[a-z])") && typ.Contains(".")))
                {
                    // Removing the leading section name turns the file name back into a type
                    // string, for example "S12.3a" into "12.3a".
                    vars.Add(Regex.Replace(f.Name, "^" + Regex.Escape(section), ""));
                }
            }
            return vars.ToArray();
        }


        struct tts
        {
            public double SIndex { get; set; }
            public string Type { get; set; }
        }
        /// <summary>
        /// Result of IsVariant: IsAreadyType marks a string that is a type itself, Successful with
        /// MainTypes lists the found parents, and WarningUnknownVariant marks a dotted string whose
        /// parents do not exist either.
        /// </summary>
        public struct VS
        {
            public bool Successful { get; set; }
            public bool IsAreadyType { get; set; }
            public bool WarningUnknownVariant { get; set; }
            public string[] MainTypes { get; set; }
        }


        #region Trade

        /// <summary>
        /// Sorts every trade entry into exactly one of sold, probably sold, not sold, running or
        /// Rest, after scaling its money values by currency, then computes maximum, average,
        /// minimum and median per group and sold averages per year. Every entry also goes into
        /// Prices with its final value, zeros included.
        /// </summary>
        public TradeAnalyseResults AnalyseTrade(List<TradeEntry> tel)
        {
            // Arrays indexed by calendar year up to next year; an entry dated later than that, or
            // sold with a negative year, falls outside these arrays.
            int[] YearOccurrence = new int[DateTime.Now.Year + 2];
            List<double>[] YearPricesOfSold = new List<double>[DateTime.Now.Year + 2];
            for (int i = 0; i < YearPricesOfSold.Length; i++)
            {
                YearPricesOfSold[i] = new List<double>();
            }
            double[] YearAverageOfSold = new double[DateTime.Now.Year + 2];
            // Fixed factors applied to result, start price and estimate of entries in these
            // currencies; EUR values stay as stored and any other currency zeroes all three, which
            // sends the entry to Rest.
            const double CHF = 0.9, DM = 0.55, USD = 0.9, GBP = 1.2;
            List<TradeEntry> Rest = new List<TradeEntry>();
            List<Price> NotSoldPrices = new List<Price>();
            List<Price> Prices = new List<Price>();
            List<Price> ProbablySoldPrices_MinPrice = new List<Price>();
            List<Price> SoldPrices = new List<Price>();
            List<double> NotSoldPrices_Double = new List<double>();
            List<double> Prices_Double = new List<double>();
            List<double> ProbablySold_MinPrice = new List<double>();
            List<double> SoldPrices_Double = new List<double>();
            List<Price> RunningPrices = new List<Price>();
            List<double> RunningPrices_Double = new List<double>();
            foreach (TradeEntry tlo in tel)
            {
                // Counts every entry with a positive year, whatever group it ends up in.
                if (tlo.Year > 0)
                {
                    YearOccurrence[tlo.Year]++;
                }
                int year = tlo.Year;
                double date = DateToValue(tlo.Day, tlo.Month, tlo.Year);
                double result = tlo.Result;
                double startprice = tlo.Startprice;
                double estimate = tlo.Estimate;
                if (tlo.Currency != "EUR")
                {
                    if (tlo.Currency == "CHF")
                    {
                        result = result * CHF;
                        startprice = startprice * CHF;
                        estimate = estimate * CHF;
                    }
                    else if (tlo.Currency == "USD")
                    {
                        result = result * USD;
                        startprice = startprice * USD;
                        estimate = estimate * USD;
                    }
                    else if (tlo.Currency == "DM")
                    {
                        result = result * DM;
                        startprice = startprice * DM;
                        estimate = estimate * DM;
                    }
                    else if (tlo.Currency == "GBP")
                    {
                        result = result * GBP;
                        startprice = startprice * GBP;
                        estimate = estimate * GBP;
                    }
                    else
                    {
                        // An unlisted currency such as "JPY" or an empty string ends here, so its
                        // entry can only land in Rest and adds 0 to Prices.
                        result = 0;
                        startprice = 0;
                        estimate = 0;
                    }
                }
                // For an unsold lot the start price stands in for the result, and without one 80
                // percent of the estimate does. Example: in CHF with start price 0 and estimate
                // 100, the estimate scales to 90 and the stored value becomes 72.
                if (tlo.NotSold)
                {
                    result = startprice;
                    if (result == 0)
                    {
                        result = estimate * 0.8;
                    }
                    if (result > 0)
                    {
                        NotSoldPrices.Add(new Price()
                        {
                            Year = tlo.Year,
                            DateValue = DateToValue(tlo.Day, tlo.Month, tlo.Year),
                            PriceValue = result,
                            TradeEntry = tlo
                        });
                        NotSoldPrices_Double.Add(result);
                    }
                    else
                    {
                        Rest.Add(tlo);
                    }
                }
                else if (tlo.Link.Trim() != "")
                {
                    // Entries reaching this branch are not flagged NotSold but carry a link, so
                    // only a positive result counts as a running price; no fallback to start price
                    // or estimate is used here.
                    if (result > 0)
                    {
                        RunningPrices.Add(new Price()
                        {
                            Year = tlo.Year,
                            DateValue = DateToValue(tlo.Day, tlo.Month, tlo.Year),
                            PriceValue = result,
                            TradeEntry = tlo
                        });
                        RunningPrices_Double.Add(result);
                    }
                    else
                    {
                        Rest.Add(tlo);
                    }
                }
                else
                {
                    // Remaining entries count as sold when they have a positive result, which also
                    // feeds the per-year sold list.
                    if (result > 0)
                    {
                        SoldPrices.Add(new Price()
                        {
                            Year = tlo.Year,
                            DateValue = DateToValue(tlo.Day, tlo.Month, tlo.Year),
                            PriceValue = result,
                            TradeEntry = tlo
                        });
                        SoldPrices_Double.Add(result);
                        // Indexed by the entry's year, so the year must lie within the array
                        // bounds described above.
                        YearPricesOfSold[tlo.Year].Add(result);
                    }
                    else
                    {
                        // A sold-looking entry without a result gets the same fallback as unsold
                        // ones and counts as probably sold. Example: start price 50 and estimate
                        // 200 give 50, because the start price wins whenever it is not 0.
                        result = startprice;
                        if (result == 0)
                        {
                            result = estimate * 0.8;
                        }
                        if (result > 0)
                        {
                            ProbablySoldPrices_MinPrice.Add(new Price()
                            {
                                Year = tlo.Year,
                                DateValue = DateToValue(tlo.Day, tlo.Month, tlo.Year),
                                PriceValue = result,
                                TradeEntry = tlo
                            });
                            ProbablySold_MinPrice.Add(result);
                        }
                        else
                        {
                            Rest.Add(tlo);
                        }
                    }
                }
                // Added for every entry after the group choice, so Prices and the overall
                // statistics include fallback values and the zeros of Rest entries; one Rest entry
                // with 0 lowers the overall minimum to 0.
                Prices.Add(new Price()
                {
                    Month = tlo.Month,
                    Day = tlo.Day,
                    Year = tlo.Year,
                    DateValue = DateToValue(tlo.Day, tlo.Month, tlo.Year),
                    PriceValue = result,
                    TradeEntry = tlo
                });
                Prices_Double.Add(result);
            }
            // Sold results plus the fallback values of probably sold entries; not-sold and running
            // prices are left out of this group.
            var probSold = new List<double>(SoldPrices_Double);
            if (ProbablySold_MinPrice.Count > 0)
            {
                probSold.AddRange(ProbablySold_MinPrice);
            }
            double
            Average = 0, AverageOfProbablyAndSold = 0, AverageOfRunning = 0, AverageOfSold = 0, AverageOfNotSold = 0, Maximum = 0, MaximumOfNotSold = 0, MaximumOfProbablyAndSold = 0, MaximumOfRunning = 0,
            MaximumOfSold = 0, Median = 0, MedianOfNotSold = 0, MedianOfProbablyAndSold = 0, MedianOfRunning = 0, MedianOfSold = 0, Minimum = 0, MinimumOfNotSold = 0, MinimumOfProbablyAndSold = 0,
            MinimumOfRunning = 0, MinimumOfSold = 0;
            // Each group's statistics are filled only when it has values, otherwise they stay 0,
            // so 0 also stands for "no data".
            if (SoldPrices_Double != null && SoldPrices_Double.Count > 0)
            {
                MaximumOfSold = SoldPrices_Double.Max();
                AverageOfSold = SoldPrices_Double.Average();
                MinimumOfSold = SoldPrices_Double.Min();
                MedianOfSold = GetMedian(SoldPrices_Double.ToArray());
            }
            if (Prices_Double != null && Prices_Double.Count > 0)
            {
                Maximum = Prices_Double.Max();
                Average = Prices_Double.Average();
                Minimum = Prices_Double.Min();
                Median = GetMedian(Prices_Double.ToArray());
            }
            if (probSold != null && probSold.Count > 0)
            {
                MaximumOfProbablyAndSold = probSold.Max();
                AverageOfProbablyAndSold = probSold.Average();
                MinimumOfProbablyAndSold = probSold.Min();
                MedianOfProbablyAndSold = GetMedian(probSold.ToArray());
            }
            if (NotSoldPrices_Double != null && NotSoldPrices_Double.Count > 0)
            {
                MaximumOfNotSold = NotSoldPrices_Double.Max();
                AverageOfNotSold = NotSoldPrices_Double.Average();
                MinimumOfNotSold = NotSoldPrices_Double.Min();
                MedianOfNotSold = GetMedian(NotSoldPrices_Double.ToArray());
            }
            if (RunningPrices_Double != null && RunningPrices_Double.Count > 0)
            {
                MaximumOfRunning = RunningPrices_Double.Max();
                AverageOfRunning = RunningPrices_Double.Average();
                MinimumOfRunning = RunningPrices_Double.Min();
                MedianOfRunning = GetMedian(RunningPrices_Double.ToArray());
            }
            // Starts at 1800, so element 1799 and below stay 0 from array creation; a year with no
            // sold result also gets 0.
            for (int i = 1800; i < YearPricesOfSold.Length; i++)
            {
                if (YearPricesOfSold[i] != null && YearPricesOfSold[i].Count > 0)
                {
                    YearAverageOfSold[i] = YearPricesOfSold[i].Average();
                }
                else
                {
                    YearAverageOfSold[i] = 0;
                }
            }
            return new TradeAnalyseResults
            {
                YearPricesOfSold = YearPricesOfSold,
                YearAverageOfSold = YearAverageOfSold,
                Average = Average,
                AverageOfProbablyAndSold = AverageOfProbablyAndSold,
                AverageOfRunning = AverageOfRunning,
                AverageOfSold = AverageOfSold,
                AverageOfNotSold = AverageOfNotSold,
                Maximum = Maximum,
                MaximumOfNotSold = MaximumOfNotSold,
                MaximumOfProbablyAndSold = MaximumOfProbablyAndSold,
                MaximumOfRunning = MaximumOfRunning,
                MaximumOfSold = MaximumOfSold,
                Median = Median,
                MedianOfNotSold = MedianOfNotSold,
                MedianOfProbablyAndSold = MedianOfProbablyAndSold,
                MedianOfRunning = MedianOfRunning,
                MedianOfSold = MedianOfSold,
                Minimum = Minimum,
                MinimumOfNotSold = MinimumOfNotSold,
                MinimumOfProbablyAndSold = MinimumOfProbablyAndSold,
                MinimumOfRunning = MinimumOfRunning,
                MinimumOfSold = MinimumOfSold,
                YearOccurrence = YearOccurrence,
                NotSoldPrices = NotSoldPrices,
                Prices = Prices,
                ProbablySoldPrices_MinPrice = ProbablySoldPrices_MinPrice,
                Rest = Rest,
                RunningPrices = RunningPrices,
                SoldPrices = SoldPrices
            };
        }

        /// <summary>
        /// Returns 0 for null or empty input. The array is sorted in place, which AnalyseTrade
        /// tolerates because it passes copies made by ToArray. Example: {3, 1, 4, 2} sorts to {1,
        /// 2, 3, 4} and gives (2 + 3) / 2 = 2.5; {5, 1, 3} gives 3.
        /// </summary>
        public static double GetMedian(double[] array)
        {
            if (array == null || array.Length == 0)
            {
                return 0;
            }
            int l = array.GetLength(0);
            if (l == 0) return 0;
            Array.Sort(array);
            // For even lengths the two middle elements are averaged; for odd lengths integer
            // division picks the middle index, 1 for length 3.
            if (l % 2 == 0) return (array[l / 2 - 1] + array[l / 2]) / 2;
            else return array[l / 2];
        }

        #endregion
        #region General

        /// <summary>
        /// Reads a list of types stored as flag and string pairs, the flag being ignored, until
        /// reading fails at the end of the stream; a missing or locked file gives an empty array.
        /// </summary>
        public string[] GetCCTypesByFile(string section, string catfile)
        {
            List<string> cct = new List<string>();
            string path = temporary + section + "/struct/" + catfile;
            if (!File.Exists(path))
            {
                return new string[0];
            }
            var sr = GetSecureFileStream(path, 5, 4, FileMode.Open);
            if (!sr.Successful) { return new string[0]; }
            using (BinaryReader br = new BinaryReader(sr.FileStream))
            {
                bool b = true;
                while (b)
                {
                    try
                    {
                        // Unlike the GeneralInfo tables this flag does not end the list; only the
                        // end of the stream, or a damaged record, stops the loop.
                        br.ReadBoolean();
                        cct.Add(br.ReadString());
                    }
                    catch
                    {
                        b = false;
                    }
                }
            }
            return cct.ToArray();
        }
        /// <summary>
        /// True when the section's struct folder has a file of that name, which is how the searches
        /// tell a category apart from a type.
        /// </summary>
        public bool CatfileExists(string section, string catfile)
        {
            return File.Exists(temporary + section + "/struct/" + catfile);
        }
        /// <summary>
        /// A type exists only if its trade file exists: for section "S" and type "12" that is
        /// root/S/trade/S12. Every kind-specific search uses this test, so a type without a trade
        /// file is not handled as a type even when it has literature or finds files, and falls
        /// through to the category test.
        /// </summary>
        public bool IsCCFile(string section, string cc)
        {
            return File.Exists(temporary + section + "/trade/" + section + cc);
        }
        /// <summary>
        /// Stops at the first missing type; an empty array returns true.
        /// </summary>
        public bool AreCCFiles(string section, string[] cc)
        {
            foreach (string s in cc)
            {
                if (!IsCCFile(section, s))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Every term of the array must occur as a substring, so the terms are combined with AND
        /// and an empty array always matches. Example: "Berlin Mint 1900" with terms ["mint", "19"]
        /// matches when CheckCapitals is false and fails when it is true, because "mint" is not
        /// lowercase in the text. str and every term must be non-null.
        /// </summary>
        public static bool StringContainsArray(string str, string[] array, SearchSettings sset)
        {
            foreach (string s in array)
            {
                // Both sides are lowercased again for each term, so the text is converted once per
                // term rather than once per call.
                if (!sset.CheckCapitals)
                {
                    if (!str.ToLower().Contains(s.ToLower()))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!str.Contains(s))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// True when any type of the first array also appears in the second, compared
        /// case-sensitively; either array empty gives false. The category searches use it to find
        /// lot entries sharing at least one type with the category.
        /// </summary>
        public static bool ArrayParticalContainsArray(string[] CCFileTyps, string[] lotCCTypes)
        {
            foreach (string s in CCFileTyps)
            {
                if (lotCCTypes.Contains(s))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Looks up the default picture of a type in the section's struct/picture_data file, whose
        /// records read two flags, the section name, a flag, the type, a flag and the picture path.
        /// The first record matching the type case-insensitively and the section exactly wins.
        /// </summary>
        public DefaultPictures GetDefaultPicture(string section, string cc)
        {
            string lc = cc.ToLower();
            var ssr = GetSecureFileStream(temporary + section + "/struct/picture_data", 10, 3, FileMode.Open);
            if (!ssr.Successful)
            {
                return new DefaultPictures();
            }
            using (BinaryReader br = new BinaryReader(ssr.FileStream))
            {
                bool b = true;
                while (b)
                {
                    try
                    {
                        // The first two flags of each record are read only to advance the stream;
                        // the loop ends when a read fails at the end of the file.
                        br.ReadBoolean();
                        br.ReadBoolean();
                        string sct = br.ReadString();
                        br.ReadBoolean();
                        string cca = br.ReadString();
                        br.ReadBoolean();
                        string path = br.ReadString();
                        // The stored type may differ in case from cc, but the returned CC keeps
                        // the caller's spelling.
                        if (lc == cca.ToLower() && section == sct)
                        {
                            return new DefaultPictures()
                            {
                                CC = cc,
                                PicturePath = path,
                                Section = section
                            };
                        }
                    }
                    catch
                    {
                        b = false;
                    }
                }
            }
            // With no matching record PicturePath stays null, which the thumbnail helpers below
            // check for.
            return new DefaultPictures()
            {
                Section = section,
                CC = cc
            };
        }
        /// <summary>
        /// Returns the default picture scaled to 100 pixels height, as a path relative to the
        /// Pictures folder such as "thumbs/h100/a.jpg"; with no default picture the result carries
        /// only section and type.
        /// </summary>
        public DefaultPictures GetDefaultPictureThumb100(string section, string cc)
        {

            var dPtemp = GetDefaultPicture(section, cc);
            var path = dPtemp.PicturePath;
            if (path == null || path == "")
            {
                dPtemp = new DefaultPictures();
                dPtemp.Section = section;
                dPtemp.CC = cc;
                return dPtemp;
            }
            // img_CreateThumbnail returns an empty string when the source picture file is gone, so
            // PicturePath can be empty here even though a default picture is registered.
            dPtemp = new DefaultPictures
            {
                PicturePath = img_CreateThumbnail(section, path, 100),
                CC = cc,
                Section = section
            };
            return dPtemp;
        }
        /// <summary>
        /// Same as the 100-pixel variant but with thumbnails cached under thumbs/h200.
        /// </summary>
        public DefaultPictures GetDefaultPictureThumb200(string section, string cc)
        {

            var dPtemp = GetDefaultPicture(section, cc);
            var path = dPtemp.PicturePath;
            if (path == null || path == "")
            {
                dPtemp = new DefaultPictures();
                dPtemp.Section = section;
                dPtemp.CC = cc;
                return dPtemp;
            }
            dPtemp = new DefaultPictures
            {
                PicturePath = img_CreateThumbnail(section, path, 200),
                CC = cc,
                Section = section
            };
            return dPtemp;
        }
        /// <summary>
        /// Returns every record of picture_data. Unlike GetDefaultPicture it does not compare the
        /// stored section name; each record is stamped with the section asked for.
        /// </summary>
        public List<DefaultPictures> GetAllDefaultPictures(string section)
        {
            var ssr = GetSecureFileStream(temporary + section + "/struct/picture_data", 10, 3, FileMode.Open);
            if (!ssr.Successful)
            {
                return new List<DefaultPictures>();
            }
            using (BinaryReader br = new BinaryReader(ssr.FileStream))
            {
                bool b = true;
                List<DefaultPictures> dps = new List<DefaultPictures>();
                while (b)
                {
                    try
                    {
                        br.ReadBoolean();
                        br.ReadBoolean();
                        string sct = br.ReadString();
                        br.ReadBoolean();
                        string cca = br.ReadString();
                        br.ReadBoolean();
                        string path = br.ReadString();
                        // The stored section name read above is not kept; Section is taken from
                        // the parameter.
                        dps.Add(new DefaultPictures()
                        {
                            CC = cca,
                            PicturePath = path,
                            Section = section
                        });
                    }
                    catch
                    {
                        b = false;
                    }
                }
                return dps;
            }
        }
        /// <summary>
        /// Returns the text of comments/&lt;section&gt;&lt;type&gt; read with Encoding.Default, or
        /// "-" when the section is not listed or no comment file exists.
        /// </summary>
        public string GetComment(string section, string cc)
        {
            if (!GetSections().Contains(section))
            {
                return "-";
            }
            if (System.IO.File.Exists(temporary + section + "/comments/" + section + cc))
            {
                return File.ReadAllText(temporary + section + "/comments/" + section + cc, Encoding.Default);
            }
            else
            {
                return "-";
            }
        }
        /// <summary>
        /// Pads day and month to two digits but leaves the year as it is: (5, 3, 1900) gives
        /// "1900-03-05" and (0, 0, 1900) gives "1900-00-00".
        /// </summary>
        public string ToStringDate(int day, int month, int year)
        {
            string d = day.ToString();
            if (d.Length == 1)
            {
                d = "0" + d;
            }
            string m = month.ToString();
            if (m.Length == 1)
            {
                m = "0" + m;
            }
            return year.ToString() + "-" + m + "-" + d;
        }
        /// <summary>
        /// Turns a possibly partial date into one sortable number: a full date gives year + day of
        /// year / 366, a month without day gives year + month / 12, and a year alone gives the
        /// year. Example: 1 March 1900 is day 60, so 1900 + 60/366 ≈ 1900.164, while March 1900
        /// without a day gives 1900.25; year 0 gives 0.
        /// </summary>
        public double DateToValue(int day, int month, int year)
        {
            double o = 0;
            // The branches are tested in order, so year 1900 with month 0 and day 5 counts as a
            // bare year and gives 1900.
            if (year != 0 && month != 0 && day != 0)
            {
                // DateTime rejects impossible dates such as 31 February, so such a stored date
                // throws out of this method and out of AnalyseTrade.
                DateTime dt = new DateTime(year, month, day);
                o = year + dt.DayOfYear / 366.0;
            }
            else if (year == 0)
            {
                o = 0;
            }
            else if (month == 0)
            {
                o = year;
            }
            else if (day == 0)
            {
                o = year + month / 12.0;
            }
            return o;
        }
        /// <summary>
        /// Same section rule as GeneralInfo.Tables.GetSections but read from temporary; the order
        /// follows the directory listing, so sections[0], used as a fallback elsewhere, depends on
        /// the file system.
        /// </summary>
        public string[] GetSections()
        {
            List<string> sections = new List<string>();
            DirectoryInfo di = new DirectoryInfo(temporary);
            foreach (DirectoryInfo d in di.GetDirectories())
            {
                if (d.Name.ToLower() == "settings")
                {
                    continue;
                }
                // Requiring both a structure source and an nb source keeps stray folders such as
                // picture stores out of the list.
                if ((Directory.Exists(d.FullName + "/struct") || File.Exists(d.FullName + "/struct.enc")) &&
                     (File.Exists(d.FullName + "/nb.enc") || Directory.Exists(d.FullName + "/nb")))
                    sections.Add(d.Name);
            }
            return sections.ToArray();
        }
        /// <summary>
        /// Reads flag and string pairs from struct/order until the end of the stream; a missing or
        /// locked file gives an empty list, and duplicate names are removed.
        /// </summary>
        public List<string> GetCategoriesInOrder(string section)
        {
            List<string> catsinorder = new List<string>();
            var ssr = GetSecureFileStream(temporary + section + "/struct/order", 10, 3, FileMode.Open);
            if (!ssr.Successful)
            {
                return new List<string>();
            }
            using (BinaryReader br = new BinaryReader(ssr.FileStream))
            {
                bool b = true;
                while (b)
                {
                    try
                    {
                        br.ReadBoolean();
                        // Whitespace is trimmed before dots, so " .Coins. " becomes "Coins"; a dot
                        // inside the name, as in "A.B", is kept.
                        catsinorder.Add(br.ReadString().Trim().Trim('.'));
                    }
                    catch
                    {
                        b = false;
                    }
                }
            }
            return catsinorder.Distinct().ToList();
        }
        /// <summary>
        /// Case-insensitive membership test by lowercasing; the values in the array must not be
        /// null.
        /// </summary>
        public static bool ContainsCaseInvariant(string value, string[] array)
        {
            string lv = value.ToLower();
            foreach (string s in array)
            {
                if (s.ToLower() == lv)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the first category whose type list contains nr in any casing, or an empty
        /// string; the category files are read one after another, so the cost grows with their
        /// number and size.
        /// </summary>
        public string GetCategorieOfCoin(string section, string nr)
        {
            foreach (string cat in GetCategoriesOfSection(section))
            {
                string[] cctFile = GetCCTypesByFile(section, cat);
                if (ContainsCaseInvariant(nr, cctFile))
                {
                    return cat;
                }
            }
            return "";
        }
        /// <summary>
        /// Rejects names that change under URL unescaping, so "a%20b" fails while "a b" passes, and
        /// names with characters that are invalid in file names on the current platform.
        /// </summary>
        public bool AcceptableName(string name)
        {
            if (Uri.UnescapeDataString(name) != name)
            {
                return false;
            }
            return (name.IndexOfAny(Path.GetInvalidFileNameChars()) == -1);
        }

        #region Levenshtein Distance

        /// <summary>
        /// Returns -1 unless the uppercased text has only letters, digits and spaces; otherwise
        /// each character adds (code - '/') * position from the end * 50. Example: "A1" gives (49 -
        /// 47) * 1 * 50 + (65 - 47) * 2 * 50 = 100 + 1800 = 1900. A space adds a negative amount,
        /// -15 times its weight.
        /// </summary>
        public static int GetNumberFromString(string text)
        {
            text = text.ToUpper();
            if (!Regex.Match(text, @"^[a-zA-Z0-9 ]*$").Success)
            {
                return -1;
            }
            int e = 0;
            for (int i = text.Length - 1; i >= 0; i--)
            {
                int k = text.Length - i;
                // The position factor k makes earlier characters weigh more: in a three-character
                // text the first character is multiplied by 3, the last by 1.
                e += (text[i] - '/') * k * 50;
            }
            return e;
        }

        /// <summary>
        /// Returns the stored spelling of a type whose name matches nr in any casing, searching
        /// "all" first and then "alle_added_data"; unknown names come back unchanged.
        /// </summary>
        public string GetRightCaseTyp(string section, string nr)
        {
            string lc = nr.ToLower();
            List<string> a = new List<string>();

            try
            {
                a.AddRange(GetCCTypesByFile(section, "all"));
            }
            catch { }
            try
            {
                a.AddRange(GetCCTypesByFile(section, "alle_added_data"));
            }
            catch { }

            foreach (string s in a)
            {
                if (s.ToLower() == lc)
                {
                    return s;
                }
            }
            return nr;
        }

        #region Type number calculation
        /// <summary>
        /// ASCII digits only; other Unicode digits count as "other" characters.
        /// </summary>
        public static bool CharIsOrdinaryDigit(char c)
        {
            return (c >= '0' && c <= '9');
        }
        /// <summary>
        /// ASCII letters only, so accented letters fall into the "other" class in
        /// SplitByNumberLetterOthers and CharToValue.
        /// </summary>
        public static bool CharIsOrdinaryLetter(char c)
        {
            return ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'));
        }
        /// <summary>
        /// Cuts a string into runs of digits, ASCII letters and other characters: "12ab-3" gives
        /// ["12", "ab", "-", "3"], and two neighbouring others such as "--" stay one run. An empty
        /// string gives one empty run.
        /// </summary>
        public static string[] SplitByNumberLetterOthers(string str)
        {
            List<string> output = new List<string>();
            StringBuilder b = new StringBuilder();
            // '\0' marks "no previous character yet", so the first character always starts the
            // first run.
            char lastC = '\0';
            foreach (char c in str)
            {
                if (lastC == '\0')
                {
                    lastC = c;
                    b.Append(c);
                }
                else
                {
                    // A class change between neighbours closes the current run; checking both
                    // digit and letter flags separates all three classes.
                    if (CharIsOrdinaryDigit(c) != CharIsOrdinaryDigit(lastC) ||
                        CharIsOrdinaryLetter(c) != CharIsOrdinaryLetter(lastC))
                    {
                        lastC = c;
                        output.Add(b.ToString());
                        b.Clear();
                        b.Append(c);
                    }
                    else
                    {
                        lastC = c;
                        b.Append(c);
                    }
                }
            }
            // Adds the final run even when it is empty, which is why empty input yields [""]
            // rather than an empty array.
            output.Add(b.ToString());
            return output.ToArray();
        }
        #endregion



        #endregion

        /// <summary>
        /// Counts pixels of a 7 by 7 reduction by brightness band and returns bright + 10 * middle
        /// + 100 * dark, or 0 when the picture cannot be loaded or scaled. Example: 5 dark, 10
        /// middle and 20 bright pixels give 20 + 100 + 500 = 620; pixels of brightness 0.75 or more
        /// are not counted.
        /// </summary>
        public static int img_TrivialHash(string path)
        {
            try
            {
                System.Drawing.Image im = System.Drawing.Image.FromFile(path);
                // Scaling to 7 by 7 first makes the count independent of the source size; the
                // scaled bitmap is disposed below along with the source.
                Bitmap n = img_ResizeImage(im, 7, 7);
                int dark = 0;
                int middle = 0;
                int bright = 0;
                for (int y = 0; y < 7; y++)
                {
                    for (int x = 0; x < 7; x++)
                    {
                        // Bands are below 0.25, below 0.5 and below 0.75 on HSB brightness; the
                        // checks run in this order, so each counted pixel lands in exactly one
                        // band.
                        if (n.GetPixel(y, x).GetBrightness() < 0.25)
                        {
                            dark++;
                        }
                        else if (n.GetPixel(y, x).GetBrightness() < 0.5)
                        {
                            middle++;
                        }
                        else if (n.GetPixel(y, x).GetBrightness() < 0.75)
                        {
                            bright++;
                        }
                    }
                }
                im.Dispose();
                n.Dispose();
                // Each band count can reach 49, so the weighted fields overlap: ten bright pixels
                // add as much as one middle pixel.
                return bright + 10 * middle + 100 * dark;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Counts differing positions over the length of str1, with a difference between '0' and
        /// '2' counting twice, and ignores characters of str2 beyond str1's length. Example: "012"
        /// against "210" gives 2 + 0 + 2 = 4, and "01" against "0112" gives 0.
        /// </summary>
        public static int EditedHammingDistance(string str1, string str2)
        {
            int q = 0;
            int d = 0;
            while (q < str1.Length)
            {
                // Positions past the end of str2 count as differences; str2[q] then throws inside
                // the try below, so such a position adds exactly 1.
                if (q >= str2.Length || str1[q] != str2[q])
                {
                    try
                    {
                        // Two differing digits summing to 2 can only be 0 and 2, the two ends of
                        // the brightness scale, which earns the extra point; non-digits make Parse
                        // throw and add only the basic 1.
                        if (int.Parse(str1[q].ToString()) + int.Parse(str2[q].ToString()) == 2)
                        {
                            d++;
                        }
                    }
                    catch { }
                    d++;
                }
                q++;
            }
            return d;
        }

        #region "20p3"
        /// <summary>
        /// HashString is the brightness string, empty when the picture could not be read;
        /// NewInitialisation tells the progress messages whether it was computed now rather than
        /// taken from the cache.
        /// </summary>
        public struct img_InternGetHashingResult
        {
            public string HashString { get; set; }
            public bool NewInitialisation { get; set; }
        }
        /// <summary>
        /// Returns the 400-character three-band hash of a section picture, cached in
        /// Pictures/hashes/20p3/&lt;path&gt;.hash. A cache file, once written, is reused without
        /// checking whether the picture has changed since.
        /// </summary>
        public img_InternGetHashingResult img_GetInternHash20p3(string section, string pp)
        {
            if (!Directory.Exists(environment + section + "/Pictures/hashes"))
            {
                Directory.CreateDirectory(environment + section + "/Pictures/hashes");
            }
            if (!Directory.Exists(environment + section + "/Pictures/hashes/20p3"))
            {
                Directory.CreateDirectory(environment + section + "/Pictures/hashes/20p3");
            }
            // pp is appended to the cache folder unchanged, so a picture path with subfolders
            // needs the same subfolders under the cache folder.
            if (File.Exists(environment + section + "/Pictures/hashes/20p3/" + pp + ".hash"))
            {
                return new img_InternGetHashingResult()
                {
                    HashString = File.ReadAllText(environment + section + "/Pictures/hashes/20p3/" + pp + ".hash", Encoding.Default),
                    NewInitialisation = false
                };
            }
            else
            {
                // A picture that cannot be loaded yields an empty string, which is cached too, so
                // later calls return the empty hash without retrying.
                string dw = img_GetPictureHash20p3(environment + section + "/Pictures/" + pp);
                File.WriteAllText(environment + section + "/Pictures/hashes/20p3/" + pp + ".hash", dw, Encoding.Default);
                return new img_InternGetHashingResult()
                {
                    HashString = dw,
                    NewInitialisation = true
                };
            }
        }
        /// <summary>
        /// Scales the picture to 20 by 20 and writes one digit per pixel: 0 below brightness 0.33,
        /// 1 below 0.67, otherwise 2. Returns an empty string when loading or scaling fails.
        /// </summary>
        public static string img_GetPictureHash20p3(string path)
        {
            try
            {
                System.Drawing.Image im = System.Drawing.Image.FromFile(path);
                Bitmap n = img_ResizeImage(im, 20, 20);
                StringBuilder sb = new StringBuilder();
                // y is passed as the x coordinate of GetPixel, so the string runs column by
                // column: the first 20 characters are the leftmost column from top to bottom.
                // Cached and freshly computed hashes use the same order, so comparisons stay
                // consistent.
                for (int y = 0; y < 20; y++)
                {
                    for (int x = 0; x < 20; x++)
                    {
                        if (n.GetPixel(y, x).GetBrightness() < 0.33)
                        {
                            sb.Append("0");
                        }
                        else if (n.GetPixel(y, x).GetBrightness() < 0.67)
                        {
                            sb.Append("1");
                        }
                        else
                        {
                            sb.Append("2");
                        }
                    }
                }
                im.Dispose();
                n.Dispose();
                return sb.ToString();
            }
            catch
            {
                return "";
            }
        }
        #endregion
        #region "10p2"
        /// <summary>
        /// Default overload that caches a newly computed hash on disk.
        /// </summary>
        public img_InternGetHashingResult img_GetInternHash10p2(string section, string pp)
        {
            return img_GetInternHash10p2(section, pp, true);
        }
        /// <summary>
        /// Same caching scheme as the 20p3 variant under Pictures/hashes/10p2; with writeFile false
        /// a missing hash is computed and returned but not stored, so the next call computes it
        /// again.
        /// </summary>
        public img_InternGetHashingResult img_GetInternHash10p2(string section, string pp, bool writeFile)
        {
            if (!Directory.Exists(environment + section + "/Pictures/hashes"))
            {
                Directory.CreateDirectory(environment + section + "/Pictures/hashes");
            }
            if (!Directory.Exists(environment + section + "/Pictures/hashes/10p2"))
            {
                Directory.CreateDirectory(environment + section + "/Pictures/hashes/10p2");
            }
            if (File.Exists(environment + section + "/Pictures/hashes/10p2/" + pp + ".hash"))
            {
                return new img_InternGetHashingResult()
                {
                    HashString = File.ReadAllText(environment + section + "/Pictures/hashes/10p2/" + pp + ".hash", Encoding.Default),
                    NewInitialisation = false
                };
            }
            else
            {
                string dw = img_GetPictureHash10p2(environment + section + "/Pictures/" + pp);
                // Failed pictures also write their empty hash here, exactly as in the 20p3
                // variant.
                if (writeFile)
                {
                    File.WriteAllText(environment + section + "/Pictures/hashes/10p2/" + pp + ".hash", dw, Encoding.Default);
                }

                return new img_InternGetHashingResult
                {
                    HashString = dw,
                    NewInitialisation = true
                };
            }
        }
        /// <summary>
        /// Scales the picture to 10 by 10 and writes 0 for brightness below 0.5 and 1 otherwise,
        /// column by column, giving 100 characters; an empty string on failure.
        /// </summary>
        public static string img_GetPictureHash10p2(string path)
        {
            try
            {
                System.Drawing.Image im = System.Drawing.Image.FromFile(path);
                Bitmap n = img_ResizeImage(im, 10, 10);
                StringBuilder sb = new StringBuilder();
                for (int y = 0; y < 10; y++)
                {
                    for (int x = 0; x < 10; x++)
                    {
                        if (n.GetPixel(y, x).GetBrightness() < 0.5)
                        {
                            sb.Append("0");
                        }
                        else
                        {
                            sb.Append("1");
                        }
                    }
                }
                im.Dispose();
                n.Dispose();
                return sb.ToString();
            }
            catch
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Draws the whole source image into a new width by height bitmap with high-quality bicubic
        /// settings; the caller owns both the source and the returned bitmap and must dispose them.
        /// </summary>
        public static Bitmap img_ResizeImage(System.Drawing.Image image, int width, int height)
        {
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);
            // Copies the source DPI so that the new bitmap reports the same resolution as the
            // original.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);


            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes pixels instead of blending them with the empty target, so
                // transparent areas stay as they are in the source.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // Mirrored tiling gives the bicubic filter pixel data beyond the image edges,
                    // which keeps a faint border line from appearing around the scaled result.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Creates, or reuses, a JPEG of the section picture scaled to the given height, under
        /// Pictures/thumbs/h&lt;height&gt;, and returns its path relative to Pictures, or an empty
        /// string when the source is missing.
        /// </summary>
        public string img_CreateThumbnail(string section, string intern_path, int height)
        {
            string ep = environment + section + "/Pictures/" + intern_path;
            if (!File.Exists(ep))
            {
                return "";
            }
            Directory.CreateDirectory(environment + section + "/Pictures/thumbs");
            Directory.CreateDirectory(environment + section + "/Pictures/thumbs/h" + height.ToString());
            string target_file = environment + section + "/Pictures/thumbs/h" + height.ToString() + "/" + intern_path + ".jpg";
            string return_intern_path = "thumbs/h" + height.ToString() + "/" + intern_path + ".jpg";
            // An existing thumbnail is returned without being regenerated, even when the source
            // picture has changed since.
            if (!File.Exists(target_file))
            {
                System.Drawing.Image o = System.Drawing.Image.FromFile(ep);
                // Width keeps the aspect ratio and is truncated: an 800 by 600 picture at height
                // 100 becomes 133 by 100.
                Bitmap bm = img_ResizeImage(o, (int)(o.Width * ((double)height / o.Height)), height);
                bm.Save(target_file, ImageFormat.Jpeg);
                try
                {
                    o.Dispose();
                    bm.Dispose();
                }
                catch { }
            }
            return return_intern_path;
        }

        /// <summary>
        /// Pairs a picture path with its distance to the searched picture; a smaller Similarity
        /// means a closer match.
        /// </summary>
        public struct img_search_indexer
        {
            public string InternPath { get; set; }
            public int Similarity { get; set; }
        }
        /// <summary>
        /// Progress notification raised during picture search with counts and a message; handlers
        /// run on the searching thread.
        /// </summary>
        public delegate void img_search_InfoChanged(object sender, InfoChangedArgs e);
        public event img_search_InfoChanged img_search_InfoChangedEvent;
        /// <summary>
        /// Raises the event only when a handler is attached, so searches also run without any
        /// listener.
        /// </summary>
        private void FireEvent(InfoChangedArgs e)
        {
            if (img_search_InfoChangedEvent != null)
            {
                img_search_InfoChangedEvent(this, e);
            }
        }
        /// <summary>
        /// Processed and ToProcess carry the progress counts; UsePercentage false marks the loading
        /// phases, where PicturesSearch passes a total of 1.
        /// </summary>
        public class InfoChangedArgs : System.EventArgs
        {
            public string Info { get; private set; }
            public int Processed { get; private set; }
            public int ToProcess { get; private set; }
            public bool UsePercentage { get; private set; }
            public InfoChangedArgs(int processed, int toprocess, string info, bool usepercentage)
            {
                Info = info;
                Processed = processed;
                ToProcess = toprocess;
                UsePercentage = usepercentage;
            }
        }

        /// <summary>
        /// True when any term equals any element of searchThrough, ignoring case; the entry picture
        /// arrays from file always have at least one element.
        /// </summary>
        static bool containsOne(string[] searchThrough, string[] terms)
        {
            foreach (string s in terms)
            {
                foreach (string ss in searchThrough)
                {
                    if (ss.ToLower() == s.ToLower())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Loads all entries of the type or category of every kind, both trade sources included and
        /// with lot entries added, and keeps those with at least one picture path in intern_paths.
        /// An unknown category gives Successful false with all lists null.
        /// </summary>
        public AllSearchResults PicturesSearch(string section, string cccat, string[] intern_paths)
        {
            // Resets the shared progress counter; when called from img_search_PictureSearchE this
            // sets it back to 0 after the hashing phase.
            count = 0;
            // "Alle" is mapped to the "all" type list, and "all" itself skips the existence check
            // below.
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            else if ((!CatfileExists(section, cccat)) && (!IsCCFile(section, cccat)))
            {
                return new AllSearchResults
                {
                    Successful = false
                };
            }
            List<TradeEntry> tel = new List<TradeEntry>();
            List<LiteratureEntry> lel = new List<LiteratureEntry>();
            List<FindsEntry> fel = new List<FindsEntry>();
            List<MuseumsEntry> mel = new List<MuseumsEntry>();
            List<ForumsEntry> foel = new List<ForumsEntry>();
            List<OthersEntry> oel = new List<OthersEntry>();
            InfoChangedArgs iargs = new InfoChangedArgs(count, 1, "Lade Einträge...", false);
            FireEvent(iargs);
            // Searches are run with AddLots true so that pictures attached only to lot entries are
            // found as well.
            var otslt = OldTrade_Search(section, cccat, new SearchSettings() { AddLots = true });
            List<TradeEntry> telt = Trade_Search(section, cccat, new SearchSettings() { AddLots = true }).TradeEntrys;
            // The old-trade result is checked for null before the new-trade list is extended,
            // because both use the same type and category tests and an unresolved category leaves
            // their lists null.
            if (otslt.TradeEntrys == null)
            {
                return new AllSearchResults
                {
                    Successful = false
                };
            }
            telt.AddRange(otslt.TradeEntrys);
            var lelt = Literature_Search(section, cccat, new SearchSettings() { AddLots = true }).LiteratureEntrys;
            var felt = Finds_Search(section, cccat, new SearchSettings() { AddLots = true }).FindsEntry;
            var melt = Museums_Search(section, cccat, new SearchSettings() { AddLots = true }).MuseumsEntry;
            var foelt = Forums_Search(section, cccat, new SearchSettings() { AddLots = true }).ForumsEntry;
            var oelt = Others_Search(section, cccat, new SearchSettings() { AddLots = true }).OthersEntry;
            InfoChangedArgs iargs2 = new InfoChangedArgs(count, 1, "Durchsuche Einträge...", false);
            FireEvent(iargs2);
            // Each kind is filtered the same way; an entry appears once even when several of its
            // pictures match.
            foreach (var i in telt)
            {
                if (containsOne(i.PicturePath, intern_paths))
                {
                    tel.Add(i);
                }
            }
            foreach (var i in lelt)
            {
                if (containsOne(i.PicturePath, intern_paths))
                {
                    lel.Add(i);
                }

            }
            foreach (var i in felt)
            {
                if (containsOne(i.PicturePath, intern_paths))
                {
                    fel.Add(i);
                }

            }
            foreach (var i in melt)
            {
                if (containsOne(i.PicturePath, intern_paths))
                {
                    mel.Add(i);
                }

            }
            foreach (var i in foelt)
            {
                if (containsOne(i.PicturePath, intern_paths))
                {
                    foel.Add(i);
                }

            }
            foreach (var i in oelt)
            {
                if (containsOne(i.PicturePath, intern_paths))
                {
                    oel.Add(i);
                }

            }
            return new AllSearchResults()
            {
                Successful = true,
                FindsEntry = fel,
                OthersEntry = oel,
                MuseumEntry = mel,
                ForumsEntry = foel,
                LiteratureEntrys = lel,
                TradeEntrys = tel
            };
        }
        /// <summary>
        /// Shared progress counter of the picture search; it is written by PicturesSearch and
        /// img_search_PictureSearchE and read only through the events they raise.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Collects the distinct non-empty picture paths of all entry kinds for the type or
        /// category, lots included; "Alle" is not mapped here, so callers pass "all" themselves.
        /// </summary>
        public string[] img_search_GetImagesOfCCCat(string section, string cccat)
        {
            HashSet<string> hs = new HashSet<string>();
            var otslt = OldTrade_Search(section, cccat, new SearchSettings() { AddLots = true });
            var telt = Trade_Search(section, cccat, new SearchSettings() { AddLots = true }).TradeEntrys;
            // An unresolved category yields an array holding one empty string rather than an empty
            // array.
            if (otslt.TradeEntrys == null)
            {
                return new[] { "" };
            }
            telt.AddRange(otslt.TradeEntrys);
            var lelt = Literature_Search(section, cccat, new SearchSettings() { AddLots = true }).LiteratureEntrys;
            var felt = Finds_Search(section, cccat, new SearchSettings() { AddLots = true }).FindsEntry;
            var melt = Museums_Search(section, cccat, new SearchSettings() { AddLots = true }).MuseumsEntry;
            var foelt = Forums_Search(section, cccat, new SearchSettings() { AddLots = true }).ForumsEntry;
            var oelt = Others_Search(section, cccat, new SearchSettings() { AddLots = true }).OthersEntry;
            // The HashSet drops duplicates, so a picture shared by several entries is hashed only
            // once by the search.
            foreach (var i in telt)
            {
                foreach (string s in i.PicturePath)
                {
                    if (s != "")
                        hs.Add(s);
                }
            }
            foreach (var i in lelt)
            {
                foreach (string s in i.PicturePath)
                {
                    if (s != "")
                        hs.Add(s);
                }
            }
            foreach (var i in felt)
            {
                foreach (string s in i.PicturePath)
                {
                    if (s != "")
                        hs.Add(s);
                }
            }
            foreach (var i in melt)
            {
                foreach (string s in i.PicturePath)
                {
                    if (s != "")
                        hs.Add(s);
                }
            }
            foreach (var i in foelt)
            {
                foreach (string s in i.PicturePath)
                {
                    if (s != "")
                        hs.Add(s);
                }
            }
            foreach (var i in oelt)
            {
                foreach (string s in i.PicturePath)
                {
                    if (s != "")
                        hs.Add(s);
                }
            }
            return hs.ToArray();
        }
        public struct img_search_IndexedSearchResult
        {
            public AllSearchResults AllSearchResult { get; set; }
            public string[] IndexedInternPaths { get; set; }
        }
        /// <summary>
        /// Finds entries whose pictures resemble the picture at extern_path. With exact true, only
        /// pictures with an identical 10-by-10 hash count; otherwise all candidates are ranked by
        /// Levenshtein distance of the 10-by-10 hashes, the best 200 are rechecked with the
        /// 20-by-20 hash, and those within distance 100 are returned nearest first, together with
        /// their paths in IndexedInternPaths.
        /// </summary>
        public img_search_IndexedSearchResult img_search_PictureSearchE(string section, string cccat, string extern_path, bool exact)
        {
            count = 0;
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            List<TradeEntry> tel = new List<TradeEntry>();
            List<LiteratureEntry> lel = new List<LiteratureEntry>();
            List<FindsEntry> fel = new List<FindsEntry>();
            List<MuseumsEntry> mel = new List<MuseumsEntry>();
            List<ForumsEntry> foel = new List<ForumsEntry>();
            List<OthersEntry> oel = new List<OthersEntry>();
            // Both hashes of the outside picture are computed once up front. If it cannot be read
            // both are empty, every candidate then gets Levenshtein 100 and Hamming 0, and up to
            // 200 candidates come back.
            string hash10p2 = img_GetPictureHash10p2(extern_path);
            string hash20p3 = img_GetPictureHash20p3(extern_path);
            var returnlist = new List<string>();

            // GetFiles lists only files directly in Pictures, so the hash caches and thumbnails in
            // its subfolders are never taken as candidates.
            var directoryInfo = new DirectoryInfo(environment + section + "/Pictures");

            int total = 0;
            // Exact matching needs the full 100-character strings to be equal, which identical
            // pictures at any size usually give; IndexedInternPaths stays empty in this branch.
            if (exact)
            {
                var ex = new List<string>();
                if (cccat == "all")
                {
                    var fls = directoryInfo.GetFiles();
                    total = fls.Length;
                    foreach (FileInfo f in fls)
                    {
                        var interngr = img_GetInternHash10p2(section, f.Name);
                        string hsh = interngr.HashString;
                        // A picture whose hash could not be computed has an empty string and
                        // matches only an outside picture that failed as well.
                        if (hsh == hash10p2)
                        {
                            ex.Add(f.Name);
                        }
                        string infotxt = "Verarbeite";
                        if (interngr.NewInitialisation)
                        {
                            infotxt = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs iargs = new InfoChangedArgs(count, total, infotxt + " " + f.Name + "...", true);
                        FireEvent(iargs);
                    }
                }
                else
                {
                    // Only pictures referenced by entries of the category are compared, and
                    // missing files are skipped below instead of being hashed.
                    var imgspt = img_search_GetImagesOfCCCat(section, cccat);
                    total = imgspt.Length;
                    foreach (var s in imgspt)
                    {
                        // Skipped paths still count towards total, so the progress bar may stop
                        // short of 100 percent.
                        if (!File.Exists(environment + section + "/Pictures/" + s))
                        {
                            continue;
                        }
                        var interngr = img_GetInternHash10p2(section, s);
                        string hsh = interngr.HashString;
                        if (hsh == hash10p2)
                        {
                            ex.Add(s);
                        }
                        string infotxt = "Verarbeite";
                        if (interngr.NewInitialisation)
                        {
                            infotxt = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs iargs = new InfoChangedArgs(count, total, infotxt + " " + s + "...", true);
                        FireEvent(iargs);
                    }
                }
                // PicturesSearch is only called when something matched, since it loads every entry
                // of the category again.
                if (ex.Count > 0)
                {
                    var ps = PicturesSearch(section, cccat, ex.ToArray());
                    tel.AddRange(ps.TradeEntrys);
                    lel.AddRange(ps.LiteratureEntrys);
                    fel.AddRange(ps.FindsEntry);
                    foel.AddRange(ps.ForumsEntry);
                    mel.AddRange(ps.MuseumEntry);
                    oel.AddRange(ps.OthersEntry);
                }
            }
            else
            {
                // Two-stage ranking: the cheap 100-character comparison narrows the field to 200
                // candidates before the more detailed 400-character comparison runs.
                var things = new List<img_search_indexer>();
                if (cccat == "all")
                {
                    var fls = directoryInfo.GetFiles();
                    // The 200 extra steps stand for the second stage, which handles at most 200
                    // pictures.
                    total = fls.Length + 200;
                    foreach (FileInfo f in fls)
                    {
                        var interngr = img_GetInternHash10p2(section, f.Name);
                        string hsh = interngr.HashString;
                        // Both hashes are 100 characters, so the distance runs from 0 to 100; a
                        // picture with an empty cached hash gets 100 and ranks last.
                        int i = Environment.LevenshteinDistance.Compute(hash10p2, hsh);
                        things.Add(new img_search_indexer
                        {
                            Similarity = i,
                            InternPath = f.Name
                        });
                        string infotxt = "Verarbeite";
                        if (interngr.NewInitialisation)
                        {
                            infotxt = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs iargs = new InfoChangedArgs(count, total, infotxt + " " + f.Name + "...", true);
                        FireEvent(iargs);
                    }
                }
                else
                {
                    var imgspt = img_search_GetImagesOfCCCat(section, cccat);
                    total = imgspt.Length + 200;
                    foreach (var s in img_search_GetImagesOfCCCat(section, cccat))
                    {
                        var interngr = img_GetInternHash10p2(section, s);
                        string hsh = interngr.HashString;
                        int i = Environment.LevenshteinDistance.Compute(hash10p2, hsh);
                        things.Add(new img_search_indexer()
                        {
                            Similarity = i,
                            InternPath = s
                        });
                        string infotxt = "Verarbeite";
                        if (interngr.NewInitialisation)
                        {
                            infotxt = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs iargs = new InfoChangedArgs(count, total, infotxt + " " + s + "...", true);
                        FireEvent(iargs);
                    }
                }
                // OrderBy is stable, so pictures at equal distance keep their directory or
                // category order when the cut at 200 is made.
                var top = things.OrderBy(o => o.Similarity).Take(200).Select(o => o.InternPath).ToList();
                // Pads the counter when fewer than 200 pictures exist so that progress still ends
                // at total. Example: 50 pictures give total 250; after the first stage count is
                // 50, it jumps to 200 here and the 50 rechecks bring it to 250.
                count += 200 - top.Count;
                var s2 = new List<img_search_indexer>();
                foreach (string f in top)
                {
                    var hr = img_GetInternHash20p3(section, f);
                    var h = hr.HashString;
                    // The outside picture's hash is str1, so positions are counted over its 400
                    // characters, and a cached empty hash scores 400.
                    var i = Environment.EditedHammingDistance(hash20p3, h);
                    // Keeps candidates with at most 100 of 400 cells differing, a difference
                    // between dark and bright cells counting twice.
                    if (i <= 100)
                    {
                        s2.Add(new img_search_indexer()
                        {
                            Similarity = i,
                            InternPath = f
                        });
                    }
                    count++;
                    string infotxt = "Verarbeite";
                    if (hr.NewInitialisation)
                    {
                        infotxt = "Initialisiere";
                    }
                    InfoChangedArgs iargs = new InfoChangedArgs(count, total, infotxt + " & Prüfe " + f + "...", true);
                    FireEvent(iargs);
                }
                // Sorted by the second-stage distance, so the closest picture comes first in
                // IndexedInternPaths.
                var top2 = s2.OrderBy(o => o.Similarity).Select(o => o.InternPath).ToList();
                returnlist = top2;
                if (s2.Count > 0)
                {
                    var ps = PicturesSearch(section, cccat, top2.ToArray());
                    tel.AddRange(ps.TradeEntrys);
                    lel.AddRange(ps.LiteratureEntrys);
                    fel.AddRange(ps.FindsEntry);
                    foel.AddRange(ps.ForumsEntry);
                    mel.AddRange(ps.MuseumEntry);
                    oel.AddRange(ps.OthersEntry);
                }
            }
            AllSearchResults aesr = new AllSearchResults()
            {
                Successful = true,
                FindsEntry = fel,
                OthersEntry = oel,
                MuseumEntry = mel,
                ForumsEntry = foel,
                LiteratureEntrys = lel,
                TradeEntrys = tel
            };
            // Entries are not ordered by similarity; only IndexedInternPaths carries the ranking.
            img_search_IndexedSearchResult isir = new img_search_IndexedSearchResult()
            {
                AllSearchResult = aesr,
                IndexedInternPaths = returnlist.ToArray()
            };
            return isir;
        }

        #endregion
        #region All

        /// <summary>
        /// Collects all entry kinds for several types or categories; old-trade entries are appended
        /// after the new-trade ones. Successful and InfoString come from the old-trade search,
        /// which is true when at least one old-trade type or category could be read.
        /// </summary>
        public AllSearchResults All_SearchCatforCat(string section, string[] cccat, SearchSettings sset)
        {
            var x = Trade_Search(section, cccat, sset).TradeEntrys;
            var otsr = OldTrade_Search(section, cccat, sset);
            if (otsr.TradeEntrys != null)
            {
                if (otsr.TradeEntrys.Count > 0)
                {
                    x.AddRange(otsr.TradeEntrys);
                }
            }
            return new AllSearchResults
            {
                TradeEntrys = x,
                LiteratureEntrys = Literature_Search(section, cccat, sset).LiteratureEntrys,
                FindsEntry = Finds_Search(section, cccat, sset).FindsEntry,
                ForumsEntry = Forums_Search(section, cccat, sset).ForumsEntry,
                MuseumEntry = Museums_Search(section, cccat, sset).MuseumsEntry,
                OthersEntry = Others_Search(section, cccat, sset).OthersEntry,
                Successful = otsr.Successful,
                InfoString = otsr.InfoString
            };
        }
        /// <summary>
        /// Single type or category version; an unresolved category leaves TradeEntrys null here,
        /// because Trade_Search then returns no list.
        /// </summary>
        public AllSearchResults All_SearchCatforCat(string section, string cccat, SearchSettings sset)
        {
            var x = Trade_Search(section, cccat, sset).TradeEntrys;
            var otsr = OldTrade_Search(section, cccat, sset);
            if (otsr.TradeEntrys != null)
            {
                if (otsr.TradeEntrys.Count > 0)
                {
                    x.AddRange(otsr.TradeEntrys);
                }
            }
            return new AllSearchResults
            {
                TradeEntrys = x,
                LiteratureEntrys = Literature_Search(section, cccat, sset).LiteratureEntrys,
                FindsEntry = Finds_Search(section, cccat, sset).FindsEntry,
                ForumsEntry = Forums_Search(section, cccat, sset).ForumsEntry,
                MuseumEntry = Museums_Search(section, cccat, sset).MuseumsEntry,
                OthersEntry = Others_Search(section, cccat, sset).OthersEntry,
                Successful = otsr.Successful,
                InfoString = otsr.InfoString
            };
        }
        /// <summary>
        /// Same as the array version but every entry must contain all search terms in its ConcatAll
        /// text.
        /// </summary>
        public AllSearchResults All_SearchCatforCat(string section, string[] cccat, string[] searchtherms, SearchSettings sset)
        {
            var x = Trade_Search(section, cccat, searchtherms, sset).TradeEntrys;
            var otsr = OldTrade_Search(section, cccat, searchtherms, sset);
            // The new-trade list is null when none of the categories could be read, since the
            // term-filtering overload then returns a result without a list.
            if (x == null)
            {
                return new AllSearchResults
                {
                    Successful = false
                };
            }
            if (otsr.TradeEntrys != null)
            {
                x.AddRange(otsr.TradeEntrys);
            }
            return new AllSearchResults
            {
                TradeEntrys = x,
                LiteratureEntrys = Literature_Search(section, cccat, searchtherms, sset).LiteratureEntrys,
                FindsEntry = Finds_Search(section, cccat, searchtherms, sset).FindsEntry,
                ForumsEntry = Forums_Search(section, cccat, searchtherms, sset).ForumsEntry,
                MuseumEntry = Museums_Search(section, cccat, searchtherms, sset).MuseumsEntry,
                OthersEntry = Others_Search(section, cccat, searchtherms, sset).OthersEntry,
                Successful = true,
                InfoString = otsr.InfoString
            };
        }

        #endregion
        #region GeneralTrade

        /// <summary>
        /// Runs the free-text search for each type or category and merges the hits; Successful is
        /// true when at least one of them was resolved, and InfoString is always empty.
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string[] cc, string[] searchtherm, SearchSettings sset)
        {
            bool s = false;
            List<TradeEntry> tel = new List<TradeEntry>();
            foreach (string c in cc)
            {
                var q = GeneralTrade_Search(section, c, searchtherm, sset);
                if (q.Successful)
                {
                    tel.AddRange(q.TradeEntrys);
                    s = true;
                }
            }
            return new TradeSearchResults
            {
                Successful = s,
                InfoString = "",
                TradeEntrys = tel
            };
        }
        /// <summary>
        /// Field-based counterpart of the array version above, with the same merging and success
        /// rule.
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string[] cc, string[] seller, string[] auction, string[] lot, int day, int month,
            int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset)
        {
            bool s = false;
            List<TradeEntry> tel = new List<TradeEntry>();
            foreach (string c in cc)
            {
                var q = GeneralTrade_Search(section, c, seller, auction, lot, day, month, year, estimate, startprice, result, currency,
                    description, notes, sset);
                if (q.Successful)
                {
                    tel.AddRange(q.TradeEntrys);
                    s = true;
                }
            }
            return new TradeSearchResults
            {
                Successful = s,
                InfoString = "",
                TradeEntrys = tel
            };
        }
        /// <summary>
        /// Resolves one type or category, loads both trade sources and keeps the entries whose
        /// IsMatch accepts the given field filters; "Alle" maps to "all".
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string cccat, string[] seller, string[] auction, string[] lot, int day, int month,
            int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            List<TradeEntry> tel = new List<TradeEntry>();
            // For a single type, Successful and InfoString come from the new-trade read, so a type
            // whose trade file is missing or locked reports failure even when old-trade entries
            // were found.
            if (IsCCFile(section, cccat))
            {
                var otsr = OldTrade_Search(section, cccat, sset);
                var x = otsr.TradeEntrys;
                var tsr = Trade_Search(section, cccat, sset);
                // Old-trade entries come first and new-trade entries are appended to the same
                // list.
                x.AddRange(tsr.TradeEntrys);
                foreach (TradeEntry tlo in x)
                {
                    if (tlo.IsMatch(seller, auction, lot, day, month, year, estimate, startprice, result, description, notes, currency, sset))
                    {
                        tel.Add(tlo);
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = tel,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                // For a category both sources are read for each listed type and Successful is
                // always true, even when every file was missing.
                List<TradeEntry> x = new List<TradeEntry>();
                x.AddRange(OldTrade_Search(section, cccat, sset).TradeEntrys);
                x.AddRange(Trade_Search(section, cccat, sset).TradeEntrys);
                foreach (TradeEntry tlo in x)
                {
                    if (tlo.IsMatch(seller, auction, lot, day, month, year, estimate, startprice, result, description, notes, currency, sset))
                    {
                        tel.Add(tlo);
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = tel,
                    Successful = true
                };
            }
            else
            {
                return new TradeSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Same resolution as the field-based version, but entries are kept when all terms occur in
        /// their ConcatAll text joined with single spaces.
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string cccat, string[] searchtherm, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            List<TradeEntry> tel = new List<TradeEntry>();
            if (IsCCFile(section, cccat))
            {
                var otsr = OldTrade_Search(section, cccat, sset);
                var x = otsr.TradeEntrys;
                var tsr = Trade_Search(section, cccat, sset);
                x.AddRange(tsr.TradeEntrys);
                foreach (TradeEntry tlo in x)
                {
                    // Terms may match across field boundaries, so "Smith 12" also matches a seller
                    // ending in "Smith" followed by an auction starting with "12".
                    if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                    {
                        tel.Add(tlo);
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = tel,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<TradeEntry> x = new List<TradeEntry>();
                x.AddRange(OldTrade_Search(section, cccat, sset).TradeEntrys);
                x.AddRange(Trade_Search(section, cccat, sset).TradeEntrys);
                foreach (TradeEntry tlo in x)
                {
                    if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                    {
                        tel.Add(tlo);
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = tel,
                    Successful = true
                };
            }
            else
            {
                return new TradeSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Returns a new sorted list, or the same list for None; Enumerable ordering is stable, so
        /// entries with equal keys keep their relative order.
        /// </summary>
        public List<TradeEntry> GeneralTrade_Sort(List<TradeEntry> tsr, GeneralTrade_SortMode sm)
        {
            if (sm == GeneralTrade_SortMode.Date)
            {
                // Year, month and day packed into one number: 5 March 1900 gives 19000305, and an
                // entry without a month, 19000000, sorts before the first of January of the same
                // year.
                tsr = tsr.OrderBy(o => o.Year * 10000 + o.Month * 100 + o.Day).ToList();
            }
            else if (sm == GeneralTrade_SortMode.DateDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Year * 10000 + o.Month * 100 + o.Day).ToList();
            }
            else if (sm == GeneralTrade_SortMode.Comment)
            {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            }
            else if (sm == GeneralTrade_SortMode.CommentDecreasing)
            {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            else if (sm == GeneralTrade_SortMode.Estimate)
            {
                tsr = tsr.OrderBy(o => o.Estimate).ToList();
            }
            else if (sm == GeneralTrade_SortMode.EstimateDecreasing)
            {
                tsr = tsr.OrderByDescending(o => o.Estimate).ToList();
            }
            else if (sm == GeneralTrade_SortMode.Price)
            {
                // Ranks by the largest known value, so result 0, start price 50 and estimate 100
                // give max(0, 50, 80) = 80; values are compared without currency conversion.
                tsr = tsr.OrderBy(o => Math.Max(Math.Max(o.Result, o.Startprice), o.Estimate * 0.8)).ToList();
            }
            else if (sm == GeneralTrade_SortMode.PriceDecresing)
            {
                tsr = tsr.OrderByDescending(o => Math.Max(Math.Max(o.Result, o.Startprice), o.Estimate * 0.8)).ToList();
            }
            else if (sm == GeneralTrade_SortMode.Seller)
            {
                tsr = tsr.OrderBy(o => o.Seller).ToList();
            }
            else if (sm == GeneralTrade_SortMode.SellerDecreasing)
            {
                tsr = tsr.OrderByDescending(o => o.Seller).ToList();
            }
            else if (sm == GeneralTrade_SortMode.StartPrice)
            {
                tsr = tsr.OrderBy(o => o.Startprice).ToList();
            }
            else if (sm == GeneralTrade_SortMode.StartPriceDecreasing)
            {
                tsr = tsr.OrderByDescending(o => o.Startprice).ToList();
            }
            return tsr;
        }
        #endregion

        /// <summary>
        /// Parses one trade file into entries. A missing file gives an empty list with Successful
        /// false, and a file that stays locked after the default attempts does the same. Reading
        /// stops at the first failing read, so a damaged record ends the list there while the
        /// records before it are returned with Successful true.
        /// </summary>
        public TradeSearchResults GeneralTrade_FileSearch(string path)
        {
            List<TradeEntry> tel = new List<TradeEntry>();
            if (File.Exists(path))
            {
                // Uses the default 5 attempts with 3 ms pauses.
                var sr = GetSecureFileStream(path, FileMode.Open);
                if (!sr.Successful)
                {
                    return new TradeSearchResults
                    {
                        TradeEntrys = tel,
                        Successful = false
                    };
                }
                using (BinaryReader br = new BinaryReader(sr.FileStream))
                {
                    bool b = true;
                    while (b)
                    {
                        try
                        {
                            // Each record starts with three booleans that are only skipped.
                            br.ReadBoolean();
                            br.ReadBoolean();
                            br.ReadBoolean();

                            // The first type has no flag before it; after each type a false flag
                            // announces another one and a true flag ends the list, so every entry
                            // has at least one type.
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                cc.Add(br.ReadString());
                            }

                            // Picture paths follow the same first-without-flag, false-continues,
                            // true-ends scheme, so PicturePath always has at least one element.
                            List<string> tn = new List<string>();
                            tn.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                tn.Add(br.ReadString());
                            }
                            // Seller follows the list's true flag directly; every later field is
                            // preceded by one separator boolean.
                            string seller = br.ReadString();
                            br.ReadBoolean();
                            string auction = br.ReadString();
                            br.ReadBoolean();
                            string lot = br.ReadString();
                            br.ReadBoolean();
                            int year = br.ReadInt32();
                            br.ReadBoolean();
                            int month = br.ReadInt32();
                            br.ReadBoolean();
                            int day = br.ReadInt32();
                            br.ReadBoolean();
                            double estimate = br.ReadDouble();
                            br.ReadBoolean();
                            double sp = br.ReadDouble();
                            br.ReadBoolean();
                            double res = br.ReadDouble();
                            br.ReadBoolean();
                            string currency = br.ReadString();
                            br.ReadBoolean();
                            // This boolean is data, the NotSold flag, read between two separators;
                            // the surrounding separator reads must stay in place to keep the
                            // layout aligned.
                            bool notSold = br.ReadBoolean();
                            br.ReadBoolean();
                            string desc = br.ReadString();
                            br.ReadBoolean();
                            string note = br.ReadString();
                            br.ReadBoolean();
                            string link = br.ReadString();

                            tel.Add(new TradeEntry
                            {
                                Auction = auction,
                                CC = cc.ToArray(),
                                Currency = currency,
                                Day = day,
                                Description = desc,
                                Estimate = estimate,
                                Lot = lot,
                                Month = month,
                                Note = note,
                                PicturePath = tn.ToArray(),
                                Result = res,
                                Seller = seller,
                                Startprice = sp,
                                Year = year,
                                Link = link,
                                NotSold = notSold
                            });
                        }
                        catch
                        {
                            // End of stream and damaged data end the loop in the same way, so the
                            // caller cannot tell a truncated file from a complete one.
                            b = false;
                        }
                    }
                }
                // Reached only when the file opened, so Successful here means "file read", not
                // "every record parsed".
                return new TradeSearchResults
                {
                    TradeEntrys = tel,
                    Successful = true
                };
            }
            else
            {
                return new TradeSearchResults
                {
                    TradeEntrys = tel,
                    Successful = false
                };
            }
        }

        #region New Trade

        /// <summary>
        /// Loads new-trade entries for several types or categories and merges them; Successful is
        /// true when any of them was resolved, and unresolved ones are skipped.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string[] cc, SearchSettings sset)
        {
            bool s = false;
            List<TradeEntry> tel = new List<TradeEntry>();
            foreach (string c in cc)
            {
                var q = Trade_Search(section, c, sset);
                if (q.Successful)
                {
                    tel.AddRange(q.TradeEntrys);
                    s = true;
                }
            }
            return new TradeSearchResults
            {
                Successful = s,
                InfoString = "",
                TradeEntrys = tel
            };
        }
        /// <summary>
        /// For a type, reads its trade file and, with AddLots, also adds the lot entries listing
        /// that type; for a category, reads every listed type and the lot entries sharing any of
        /// them. An unknown name gives Successful false and a null list.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string cccat, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            if (IsCCFile(section, cccat))
            {
                // The type's own file; Successful follows that read, so lot entries are added only
                // when it succeeded.
                var tsr = Trade_SingleSearch(section, cccat);
                var x = tsr.TradeEntrys;
                if (tsr.Successful && sset.AddLots)
                {
                    // "Lot" is read as a type name, so the section's lot file is root/S/trade/SLot
                    // for section S.
                    var lot = Trade_SingleSearch(section, "Lot");
                    foreach (TradeEntry tlo in lot.TradeEntrys)
                    {
                        // The type must match a CC element exactly, including case.
                        if (tlo.CC.Contains(cccat))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = x,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<TradeEntry> x = new List<TradeEntry>();
                // Types of the category read from its struct file; each type file is read
                // independently and missing ones add nothing.
                var o = GetCCTypesByFile(section, cccat);
                foreach (string c in o)
                {
                    x.AddRange(Trade_SingleSearch(section, c).TradeEntrys);
                }
                // Each lot entry is tested once against the whole category, so an entry listing
                // two of its types is added only once.
                if (sset.AddLots)
                {
                    var lot = Trade_SingleSearch(section, "Lot");
                    foreach (TradeEntry tlo in lot.TradeEntrys)
                    {
                        if (ArrayParticalContainsArray(o, tlo.CC))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = x,
                    Successful = true
                };
            }
            else
            {
                return new TradeSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Loads with the array overload, then keeps entries containing every term in ConcatAll("
        /// "); a failed load returns no list.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset)
        {
            var li = new List<TradeEntry>();
            var tsr = Trade_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new TradeSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (TradeEntry tlo in tsr.TradeEntrys)
            {
                // Terms are checked against the joined text, so they may also match picture paths
                // and links.
                if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                {
                    li.Add(tlo);
                }
            }
            return new TradeSearchResults
            {
                TradeEntrys = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Same loading as the free-text version, then filtered by TradeEntry.IsMatch with the
        /// given field values, 0 or empty arrays meaning no restriction.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string[] cccat, string[] seller, string[] auction, string[] lot, int day, int month,
            int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset)
        {
            List<TradeEntry> li = new List<TradeEntry>();
            var tsr = Trade_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new TradeSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (TradeEntry tlo in tsr.TradeEntrys)
            {
                if (tlo.IsMatch(seller, auction, lot, day, month, year, estimate, startprice, result, description, notes, currency, sset))
                {
                    li.Add(tlo);
                }
            }
            return new TradeSearchResults
            {
                TradeEntrys = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Path is root + section + "/trade/" + section + type, read through environment, while
        /// IsCCFile checks the same path under temporary.
        /// </summary>
        public TradeSearchResults Trade_SingleSearch(string section, string cc)
        {
            return GeneralTrade_FileSearch(environment + section + "/trade/" + section + cc);

        }
        #endregion
        #region Old Trade
        /// <summary>
        /// Old-trade counterpart of the array Trade_Search, with the same merging and success rule.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string[] cc, SearchSettings sset)
        {
            bool s = false;
            List<TradeEntry> tel = new List<TradeEntry>();
            foreach (string c in cc)
            {
                var q = OldTrade_Search(section, c, sset);
                if (q.Successful)
                {
                    tel.AddRange(q.TradeEntrys);
                    s = true;
                }
            }
            return new TradeSearchResults
            {
                Successful = s,
                InfoString = "",
                TradeEntrys = tel
            };
        }
        /// <summary>
        /// Same resolution and lot handling as the single-name Trade_Search, reading from the
        /// oldtrade folder; "Lot" then means root/S/oldtrade/SLot.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string cccat, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            if (IsCCFile(section, cccat))
            {
                var tsr = OldTrade_SingleSearch(section, cccat);
                var x = tsr.TradeEntrys;
                if (tsr.Successful && sset.AddLots)
                {
                    var lot = OldTrade_SingleSearch(section, "Lot");
                    foreach (TradeEntry tlo in lot.TradeEntrys)
                    {
                        if (tlo.CC.Contains(cccat))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = x,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<TradeEntry> x = new List<TradeEntry>();
                var o = GetCCTypesByFile(section, cccat);
                foreach (string c in o)
                {
                    x.AddRange(OldTrade_SingleSearch(section, c).TradeEntrys);
                }
                if (sset.AddLots)
                {
                    var lot = OldTrade_SingleSearch(section, "Lot");
                    foreach (TradeEntry tlo in lot.TradeEntrys)
                    {
                        if (ArrayParticalContainsArray(o, tlo.CC))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new TradeSearchResults
                {
                    TradeEntrys = x,
                    Successful = true
                };
            }
            else
            {
                return new TradeSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Old-trade counterpart of the free-text Trade_Search.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset)
        {
            var li = new List<TradeEntry>();
            var tsr = OldTrade_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new TradeSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (TradeEntry tlo in tsr.TradeEntrys)
            {
                if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                {
                    li.Add(tlo);
                }
            }
            return new TradeSearchResults
            {
                TradeEntrys = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };

        }
        /// <summary>
        /// Old-trade counterpart of the field-based Trade_Search.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string[] cccat, string[] seller, string[] auction, string[] lot, int day, int month,
            int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset)
        {
            List<TradeEntry> li = new List<TradeEntry>();
            var tsr = OldTrade_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new TradeSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (TradeEntry tlo in tsr.TradeEntrys)
            {
                if (tlo.IsMatch(seller, auction, lot, day, month, year, estimate, startprice, result, description, notes, currency, sset))
                {
                    li.Add(tlo);
                }
            }
            return new TradeSearchResults
            {
                TradeEntrys = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Old-trade files use the same record layout, so the trade parser reads them; only the
        /// folder differs.
        /// </summary>
        public TradeSearchResults OldTrade_SingleSearch(string section, string cc)
        {
            return GeneralTrade_FileSearch(environment + section + "/oldtrade/" + section + cc);

        }
        #endregion
        #region Literature

        /// <summary>
        /// Returns the list reordered by the chosen field, or unchanged for None; BookTitle sorts
        /// by PublishedIn and Comment by Note.
        /// </summary>
        public List<LiteratureEntry> Literature_Sort(List<LiteratureEntry> tsr, Literature_SortMode sm)
        {
            if (sm == Literature_SortMode.Year)
            {
                tsr = tsr.OrderBy(o => o.Year).ToList();
            }
            else if (sm == Literature_SortMode.YearDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Year).ToList();
            }
            else if (sm == Literature_SortMode.EssayTitle)
            {
                tsr = tsr.OrderBy(o => o.Essay).ToList();
            }
            else if (sm == Literature_SortMode.EssayTitleDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Essay).ToList();
            }
            else if (sm == Literature_SortMode.BookTitle)
            {
                tsr = tsr.OrderBy(o => o.PublishedIn).ToList();
            }
            else if (sm == Literature_SortMode.BookTitleDescending)
            {
                tsr = tsr.OrderByDescending(o => o.PublishedIn).ToList();
            }
            else if (sm == Literature_SortMode.Author)
            {
                tsr = tsr.OrderBy(o => o.Autor).ToList();
            }
            else if (sm == Literature_SortMode.AuthorDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Autor).ToList();
            }
            else if (sm == Literature_SortMode.Comment)
            {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            }
            else if (sm == Literature_SortMode.CommetDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }
        /// <summary>
        /// Merges literature entries for several types or categories; Successful is true when any
        /// of them resolved.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string[] cc, SearchSettings sset)
        {
            bool s = false;
            List<LiteratureEntry> lel = new List<LiteratureEntry>();
            foreach (string c in cc)
            {
                var tsr = Literature_Search(section, c, sset);
                if (tsr.Successful)
                {
                    lel.AddRange(tsr.LiteratureEntrys);
                    s = true;
                }
            }
            return new LiteratureSearchResults
            {
                Successful = s,
                InfoString = "",
                LiteratureEntrys = lel
            };
        }
        /// <summary>
        /// Type and category resolution as in Trade_Search, reading the literature folder. A type
        /// is recognised only through its trade file, and for a type the result follows the
        /// literature file read, so a missing literature file gives Successful false with an empty
        /// list.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string cccat, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            if (IsCCFile(section, cccat))
            {
                var tsr = Literature_SingleSearch(section, cccat);
                var x = tsr.LiteratureEntrys;
                if (tsr.Successful && sset.AddLots)
                {
                    var lot = Literature_SingleSearch(section, "Lot");
                    foreach (LiteratureEntry tlo in lot.LiteratureEntrys)
                    {
                        if (tlo.CC.Contains(cccat))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new LiteratureSearchResults
                {
                    LiteratureEntrys = x,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<LiteratureEntry> x = new List<LiteratureEntry>();
                var o = GetCCTypesByFile(section, cccat);
                foreach (string c in o)
                {
                    x.AddRange(Literature_SingleSearch(section, c).LiteratureEntrys);
                }
                if (sset.AddLots)
                {
                    var lot = Literature_SingleSearch(section, "Lot");
                    foreach (LiteratureEntry tlo in lot.LiteratureEntrys)
                    {
                        if (ArrayParticalContainsArray(o, tlo.CC))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new LiteratureSearchResults
                {
                    LiteratureEntrys = x,
                    Successful = true
                };
            }
            else
            {
                return new LiteratureSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Keeps literature entries containing every term in their joined text; a failed load
        /// returns no list.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset)
        {
            var li = new List<LiteratureEntry>();
            var tsr = Literature_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new LiteratureSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (LiteratureEntry tlo in tsr.LiteratureEntrys)
            {
                if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                {
                    li.Add(tlo);
                }
            }
            return new LiteratureSearchResults
            {
                LiteratureEntrys = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Filters by LiteratureEntry.IsMatch; year 0 and empty arrays mean no restriction.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string[] cccat, string[] autor, string[] essay, string[] publishedin,
            string[] publicationplace, string[] editor, string[] publishingcompany, string[] pagenr, string[] publicationdate, int year,
            string[] description, string[] note, SearchSettings sset)
        {
            List<LiteratureEntry> li = new List<LiteratureEntry>();
            var tsr = Literature_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new LiteratureSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (LiteratureEntry tlo in tsr.LiteratureEntrys)
            {
                if (tlo.IsMatch(autor, essay, publishedin, publicationplace, editor, publishingcompany, pagenr, publicationdate, year, description, note, sset))
                {
                    li.Add(tlo);
                }
            }
            return new LiteratureSearchResults
            {
                LiteratureEntrys = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Path is root + section + "/literature/" + section + type.
        /// </summary>
        public LiteratureSearchResults Literature_SingleSearch(string section, string cc)
        {
            return Literature_FileSearch(environment + section + "/literature/" + section + cc);
        }
        /// <summary>
        /// Parses a literature file with the same failure rules as the trade parser: missing or
        /// locked files give an empty list with Successful false, and the first failing read ends
        /// the list.
        /// </summary>
        public LiteratureSearchResults Literature_FileSearch(string path)
        {
            List<LiteratureEntry> lel = new List<LiteratureEntry>();
            if (File.Exists(path))
            {
                var sr = GetSecureFileStream(path, FileMode.Open);
                if (!sr.Successful)
                {
                    return new LiteratureSearchResults
                    {
                        LiteratureEntrys = lel,
                        Successful = false
                    };
                }
                using (BinaryReader br = new BinaryReader(sr.FileStream))
                {
                    bool b = true;
                    while (b)
                    {
                        try
                        {
                            // Record layout: three skipped booleans, the type list and picture
                            // list in the first-without-flag, false-continues, true-ends scheme,
                            // then twelve fields each after a separator except the first; year is
                            // the only Int32.
                            br.ReadBoolean();
                            br.ReadBoolean();
                            br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                cc.Add(br.ReadString());
                            }
                            List<string> pp = new List<string>();
                            pp.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                pp.Add(br.ReadString());
                            }
                            string autor = br.ReadString();
                            br.ReadBoolean();
                            string essay = br.ReadString();
                            br.ReadBoolean();
                            string publishedin = br.ReadString();
                            br.ReadBoolean();
                            string publicationplace = br.ReadString();
                            br.ReadBoolean();
                            string editor = br.ReadString();
                            br.ReadBoolean();
                            string publishingcompany = br.ReadString();
                            br.ReadBoolean();
                            string pagenr = br.ReadString();
                            br.ReadBoolean();
                            string publicationdate = br.ReadString();
                            br.ReadBoolean();
                            int year = br.ReadInt32();
                            br.ReadBoolean();
                            string desc = br.ReadString();
                            br.ReadBoolean();
                            string note = br.ReadString();
                            br.ReadBoolean();
                            string fulltextlink = br.ReadString();
                            lel.Add(new LiteratureEntry
                            {
                                CC = cc.ToArray(),
                                Autor = autor,
                                Description = desc,
                                Editor = editor,
                                Essay = essay,
                                FullTextLink = fulltextlink,
                                Note = note,
                                PageNr = pagenr,
                                PicturePath = pp.ToArray(),
                                PublicationDate = publicationdate,
                                PublicationPlace = publicationplace,
                                PublishedIn = publishedin,
                                PublishingCompany = publishingcompany,
                                Year = year
                            });
                        }
                        catch
                        {
                            b = false;
                        }
                    }
                }
                // Successful only says the file was opened; records after a damaged one are lost.
                return new LiteratureSearchResults
                {
                    LiteratureEntrys = lel,
                    Successful = true
                };
            }
            else
            {
                return new LiteratureSearchResults
                {
                    LiteratureEntrys = lel,
                    Successful = false
                };
            }
        }
        #endregion
        #region Museums

        /// <summary>
        /// Reorders by museum name or note; None returns the list unchanged.
        /// </summary>
        public List<MuseumsEntry> Museums_Sort(List<MuseumsEntry> tsr, Museums_SortMode sm)
        {
            if (sm == Museums_SortMode.Museum)
            {
                tsr = tsr.OrderBy(o => o.Museum).ToList();
            }
            else if (sm == Museums_SortMode.MuseumDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Museum).ToList();
            }
            else if (sm == Museums_SortMode.Comment)
            {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            }
            else if (sm == Museums_SortMode.CommetDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }
        /// <summary>
        /// Merges museum entries for several types or categories with the usual success rule.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string[] cc, SearchSettings sset)
        {
            bool s = false;
            List<MuseumsEntry> lel = new List<MuseumsEntry>();
            foreach (string c in cc)
            {
                var tsr = Museums_Search(section, c, sset);
                if (tsr.Successful)
                {
                    lel.AddRange(tsr.MuseumsEntry);
                    s = true;
                }
            }
            return new MuseumsSearchResults
            {
                Successful = s,
                InfoString = "",
                MuseumsEntry = lel
            };
        }
        /// <summary>
        /// Type and category resolution and lot handling as in Trade_Search, reading the museums
        /// folder.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string cccat, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            if (IsCCFile(section, cccat))
            {
                var tsr = Museums_SingleSearch(section, cccat);
                var x = tsr.MuseumsEntry;
                if (tsr.Successful && sset.AddLots)
                {
                    var lot = Museums_SingleSearch(section, "Lot");
                    foreach (MuseumsEntry tlo in lot.MuseumsEntry)
                    {
                        if (tlo.CC.Contains(cccat))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new MuseumsSearchResults
                {
                    MuseumsEntry = x,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<MuseumsEntry> x = new List<MuseumsEntry>();
                var o = GetCCTypesByFile(section, cccat);
                foreach (string c in o)
                {
                    x.AddRange(Museums_SingleSearch(section, c).MuseumsEntry);
                }
                if (sset.AddLots)
                {
                    var lot = Museums_SingleSearch(section, "Lot");
                    foreach (MuseumsEntry tlo in lot.MuseumsEntry)
                    {
                        if (ArrayParticalContainsArray(o, tlo.CC))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new MuseumsSearchResults
                {
                    MuseumsEntry = x,
                    Successful = true
                };
            }
            else
            {
                return new MuseumsSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Keeps museum entries whose joined text contains every term; publication titles and links
        /// are part of that text.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset)
        {
            var li = new List<MuseumsEntry>();
            var tsr = Museums_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new MuseumsSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (MuseumsEntry tlo in tsr.MuseumsEntry)
            {
                if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                {
                    li.Add(tlo);
                }
            }
            return new MuseumsSearchResults
            {
                MuseumsEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };

        }
        /// <summary>
        /// Filters by MuseumsEntry.IsMatch with the field arrays given.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string[] cccat, string[] museum, string[] location, string[] publications,
            string[] description, string[] note, SearchSettings sset)
        {
            List<MuseumsEntry> li = new List<MuseumsEntry>();
            var tsr = Museums_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new MuseumsSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (MuseumsEntry tlo in tsr.MuseumsEntry)
            {
                if (tlo.IsMatch(museum, location, publications, description, note, sset))
                {
                    li.Add(tlo);
                }
            }
            return new MuseumsSearchResults
            {
                MuseumsEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Path is root + section + "/museums/" + section + type.
        /// </summary>
        public MuseumsSearchResults Museums_SingleSearch(string section, string cc)
        {
            return Museums_FileSearch(environment + section + "/museums/" + section + cc);
        }
        /// <summary>
        /// Parses a museums file with the same failure rules as the other parsers; the publication
        /// list in the middle of each record uses its own flag scheme.
        /// </summary>
        public MuseumsSearchResults Museums_FileSearch(string path)
        {
            List<MuseumsEntry> lel = new List<MuseumsEntry>();
            if (File.Exists(path))
            {
                var sr = GetSecureFileStream(path, FileMode.Open);
                if (!sr.Successful)
                {
                    return new MuseumsSearchResults
                    {
                        MuseumsEntry = lel,
                        Successful = false
                    };
                }
                using (BinaryReader br = new BinaryReader(sr.FileStream))
                {
                    bool b = true;
                    while (b)
                    {
                        try
                        {
                            br.ReadBoolean();
                            br.ReadBoolean();
                            br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                cc.Add(br.ReadString());
                            }
                            List<string> pp = new List<string>();
                            pp.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                pp.Add(br.ReadString());
                            }
                            string museum = br.ReadString();
                            br.ReadBoolean();
                            string location = br.ReadString();
                            // No separator stands between location and the first publication flag.
                            List<GeneralPublication> pb = new List<GeneralPublication>();
                            bool d = true;
                            while (d)
                            {
                                // Here a true flag announces another title and link pair and a
                                // false flag ends the list, the reverse of the type and picture
                                // lists, so an empty publication list is a single false byte.
                                var c = br.ReadBoolean();
                                if (!c)
                                {
                                    d = false;
                                    continue;
                                }
                                var name = br.ReadString();
                                br.ReadBoolean();
                                var link = br.ReadString();
                                pb.Add(new GeneralPublication
                                {
                                    Title = name,
                                    Link = link
                                });
                            }
                            // One separator follows the publication list before the description.
                            br.ReadBoolean();
                            string desc = br.ReadString();
                            br.ReadBoolean();
                            string note = br.ReadString();
                            br.ReadBoolean();
                            string link2 = br.ReadString();
                            lel.Add(new MuseumsEntry
                            {
                                CC = cc.ToArray(),
                                Description = desc,
                                Link = link2,
                                Location = location,
                                Museum = museum,
                                Note = note,
                                PicturePath = pp.ToArray(),
                                Publications = pb.ToArray()
                            });
                        }
                        catch
                        {
                            b = false;
                        }
                    }
                }
                return new MuseumsSearchResults
                {
                    MuseumsEntry = lel,
                    Successful = true
                };
            }
            else
            {
                return new MuseumsSearchResults
                {
                    MuseumsEntry = lel,
                    Successful = false
                };
            }
        }
        #endregion
        #region Finds

        /// <summary>
        /// Reorders by designation, place, year or note; None returns the list unchanged.
        /// </summary>
        public List<FindsEntry> Finds_Sort(List<FindsEntry> tsr, Finds_SortMode sm)
        {
            if (sm == Finds_SortMode.Designation)
            {
                tsr = tsr.OrderBy(o => o.Designation).ToList();
            }
            else if (sm == Finds_SortMode.DesignationDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Designation).ToList();
            }
            else if (sm == Finds_SortMode.Place)
            {
                tsr = tsr.OrderBy(o => o.Place).ToList();
            }
            else if (sm == Finds_SortMode.PlaceDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Place).ToList();
            }
            else if (sm == Finds_SortMode.Year)
            {
                tsr = tsr.OrderBy(o => o.Year).ToList();
            }
            else if (sm == Finds_SortMode.YearDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Year).ToList();
            }
            else if (sm == Finds_SortMode.Comment)
            {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            }
            else if (sm == Finds_SortMode.CommetDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }
        /// <summary>
        /// Merges finds entries for several types or categories with the usual success rule.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string[] cc, SearchSettings sset)
        {
            bool s = false;
            List<FindsEntry> fel = new List<FindsEntry>();
            foreach (string c in cc)
            {
                var tsr = Finds_Search(section, c, sset);
                if (tsr.Successful)
                {
                    fel.AddRange(tsr.FindsEntry);
                    s = true;
                }
            }
            return new FindsSearchResults
            {
                Successful = s,
                InfoString = "",
                FindsEntry = fel
            };
        }
        /// <summary>
        /// Type and category resolution and lot handling as in Trade_Search, reading the finds
        /// folder.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string cccat, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            if (IsCCFile(section, cccat))
            {
                var tsr = Finds_SingleSearch(section, cccat);
                var x = tsr.FindsEntry;
                if (tsr.Successful && sset.AddLots)
                {
                    var lot = Finds_SingleSearch(section, "Lot");
                    foreach (FindsEntry tlo in lot.FindsEntry)
                    {
                        if (tlo.CC.Contains(cccat))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new FindsSearchResults
                {
                    FindsEntry = x,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<FindsEntry> x = new List<FindsEntry>();
                var o = GetCCTypesByFile(section, cccat);
                foreach (string c in o)
                {
                    x.AddRange(Finds_SingleSearch(section, c).FindsEntry);
                }
                if (sset.AddLots)
                {
                    var lot = Finds_SingleSearch(section, "Lot");
                    foreach (FindsEntry tlo in lot.FindsEntry)
                    {
                        if (ArrayParticalContainsArray(o, tlo.CC))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new FindsSearchResults
                {
                    FindsEntry = x,
                    Successful = true
                };
            }
            else
            {
                return new FindsSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Keeps finds entries whose joined text, nested edition fields included, contains every
        /// term.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset)
        {
            var li = new List<FindsEntry>();
            var tsr = Finds_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new FindsSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (FindsEntry tlo in tsr.FindsEntry)
            {
                if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                {
                    li.Add(tlo);
                }
            }
            return new FindsSearchResults
            {
                FindsEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Filters by FindsEntry.IsMatch; the editing terms are matched against the edition fields
        /// as well.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string[] cccat, string[] designation, string[] place, string[] date, int year,
            string[] editing, string[] finddescription, string[] coindescription, string[] note, SearchSettings sset)
        {
            List<FindsEntry> li = new List<FindsEntry>();
            var tsr = Finds_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new FindsSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (FindsEntry tlo in tsr.FindsEntry)
            {
                if (tlo.IsMatch(designation, place, date, year, editing, finddescription, coindescription, note, sset))
                {
                    li.Add(tlo);
                }
            }
            return new FindsSearchResults
            {
                FindsEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Path is root + section + "/finds/" + section + type.
        /// </summary>
        public FindsSearchResults Finds_SingleSearch(string section, string cc)
        {
            return Finds_FileSearch(environment + section + "/finds/" + section + cc);
        }
        /// <summary>
        /// Parses a finds file with the usual failure rules; each record carries a whole literature
        /// description inline between the editing text and the find description.
        /// </summary>
        public FindsSearchResults Finds_FileSearch(string path)
        {
            List<FindsEntry> lel = new List<FindsEntry>();
            if (File.Exists(path))
            {
                var sr = GetSecureFileStream(path, FileMode.Open);
                if (!sr.Successful)
                {
                    return new FindsSearchResults
                    {
                        FindsEntry = lel,
                        Successful = false
                    };
                }
                using (BinaryReader br = new BinaryReader(sr.FileStream))
                {
                    bool b = true;
                    while (b)
                    {
                        try
                        {

                            // A fresh struct per record, so a record cut short cannot leave fields
                            // from the previous record in the one being built.
                            BasicLiteratureInfo bli = new BasicLiteratureInfo();
                            br.ReadBoolean();
                            br.ReadBoolean();
                            br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                cc.Add(br.ReadString());
                            }
                            List<string> pp = new List<string>();
                            pp.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                pp.Add(br.ReadString());
                            }
                            string designation = br.ReadString();
                            br.ReadBoolean();
                            string place = br.ReadString();
                            br.ReadBoolean();
                            string date = br.ReadString();
                            br.ReadBoolean();
                            int year = br.ReadInt32();
                            br.ReadBoolean();
                            string editing = br.ReadString();
                            br.ReadBoolean();
                            // Edition fields are stored in the order author, editor, essay, link,
                            // pages, publication date, place, published-in, publisher, year; this
                            // order differs from BasicLiteratureInfo's declaration, and only the
                            // read order must match the file.
                            bli.Autor = br.ReadString();
                            br.ReadBoolean();
                            bli.Editor = br.ReadString();
                            br.ReadBoolean();
                            bli.Essay = br.ReadString();
                            br.ReadBoolean();
                            bli.FullTextLink = br.ReadString();
                            br.ReadBoolean();
                            bli.PageNr = br.ReadString();
                            br.ReadBoolean();
                            bli.PublicationDate = br.ReadString();
                            br.ReadBoolean();
                            bli.PublicationPlace = br.ReadString();
                            br.ReadBoolean();
                            bli.PublishedIn = br.ReadString();
                            br.ReadBoolean();
                            bli.PublishingCompany = br.ReadString();
                            br.ReadBoolean();
                            bli.Year = br.ReadInt32();
                            br.ReadBoolean();
                            string finddesc = br.ReadString();
                            br.ReadBoolean();
                            string coindesc = br.ReadString();
                            br.ReadBoolean();
                            string note = br.ReadString();
                            lel.Add(new FindsEntry
                            {
                                CC = cc.ToArray(),
                                CoinDescription = coindesc,
                                Date = date,
                                Year = year,
                                Designation = designation,
                                Editing = editing,
                                EditingLiterature = bli,
                                FindDescription = finddesc,
                                Note = note,
                                PicturePath = pp.ToArray(),
                                Place = place
                            });
                        }
                        catch
                        {
                            b = false;
                        }
                    }
                }
                return new FindsSearchResults
                {
                    FindsEntry = lel,
                    Successful = true
                };
            }
            else
            {
                return new FindsSearchResults
                {
                    FindsEntry = lel,
                    Successful = false
                };
            }
        }
        #endregion
        #region Others

        /// <summary>
        /// Reorders by kind or note; None returns the list unchanged.
        /// </summary>
        public List<OthersEntry> Others_Sort(List<OthersEntry> tsr, Others_SortMode sm)
        {
            if (sm == Others_SortMode.Kind)
            {
                tsr = tsr.OrderBy(o => o.Kind).ToList();
            }
            else if (sm == Others_SortMode.KindDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Kind).ToList();
            }
            else if (sm == Others_SortMode.Comment)
            {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            }
            else if (sm == Others_SortMode.CommetDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }
        /// <summary>
        /// Merges other entries for several types or categories with the usual success rule.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string[] cc, SearchSettings sset)
        {
            bool s = false;
            List<OthersEntry> lel = new List<OthersEntry>();
            foreach (string c in cc)
            {
                var tsr = Others_Search(section, c, sset);
                if (tsr.Successful)
                {
                    lel.AddRange(tsr.OthersEntry);
                    s = true;
                }
            }
            return new OthersSearchResults
            {
                Successful = s,
                InfoString = "",
                OthersEntry = lel
            };
        }
        /// <summary>
        /// Type and category resolution and lot handling as in Trade_Search, reading the others
        /// folder.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string cccat, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            if (IsCCFile(section, cccat))
            {
                var tsr = Others_SingleSearch(section, cccat);
                var x = tsr.OthersEntry;
                if (tsr.Successful && sset.AddLots)
                {
                    var lot = Others_SingleSearch(section, "Lot");
                    foreach (OthersEntry tlo in lot.OthersEntry)
                    {
                        if (tlo.CC.Contains(cccat))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new OthersSearchResults
                {
                    OthersEntry = x,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<OthersEntry> x = new List<OthersEntry>();
                var o = GetCCTypesByFile(section, cccat);
                foreach (string c in o)
                {
                    x.AddRange(Others_SingleSearch(section, c).OthersEntry);
                }
                if (sset.AddLots)
                {
                    var lot = Others_SingleSearch(section, "Lot");
                    foreach (OthersEntry tlo in lot.OthersEntry)
                    {
                        if (ArrayParticalContainsArray(o, tlo.CC))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new OthersSearchResults
                {
                    OthersEntry = x,
                    Successful = true
                };
            }
            else
            {
                return new OthersSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Keeps other entries whose joined text contains every term.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset)
        {
            var li = new List<OthersEntry>();
            var tsr = Others_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new OthersSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (OthersEntry tlo in tsr.OthersEntry)
            {
                if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                {
                    li.Add(tlo);
                }
            }
            return new OthersSearchResults
            {
                OthersEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Filters by OthersEntry.IsMatch on kind, description and note.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string[] cccat, string[] kind, string[] description, string[] note, SearchSettings sset)
        {
            List<OthersEntry> li = new List<OthersEntry>();
            var tsr = Others_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new OthersSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (OthersEntry tlo in tsr.OthersEntry)
            {
                if (tlo.IsMatch(kind, description, note, sset))
                {
                    li.Add(tlo);
                }
            }
            return new OthersSearchResults
            {
                OthersEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Path is root + section + "/others/" + section + type.
        /// </summary>
        public OthersSearchResults Others_SingleSearch(string section, string cc)
        {
            return Others_FileSearch(environment + section + "/others/" + section + cc);
        }
        /// <summary>
        /// Parses an others file: three skipped booleans, the type and picture lists, then kind,
        /// description and note with separators between them; failure rules as in the other
        /// parsers.
        /// </summary>
        public OthersSearchResults Others_FileSearch(string path)
        {
            List<OthersEntry> lel = new List<OthersEntry>();
            if (File.Exists(path))
            {
                var sr = GetSecureFileStream(path, FileMode.Open);
                if (!sr.Successful)
                {
                    return new OthersSearchResults
                    {
                        OthersEntry = lel,
                        Successful = false
                    };
                }
                using (BinaryReader br = new BinaryReader(sr.FileStream))
                {
                    bool b = true;
                    while (b)
                    {
                        try
                        {
                            br.ReadBoolean();
                            br.ReadBoolean();
                            br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                cc.Add(br.ReadString());
                            }
                            List<string> pp = new List<string>();
                            pp.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                pp.Add(br.ReadString());
                            }
                            string kind = br.ReadString();
                            br.ReadBoolean();
                            string desc = br.ReadString();
                            br.ReadBoolean();
                            string note = br.ReadString();
                            lel.Add(new OthersEntry
                            {
                                CC = cc.ToArray(),
                                Description = desc,
                                Kind = kind,
                                PicturePath = pp.ToArray(),
                                Note = note
                            });
                        }
                        catch
                        {
                            b = false;
                        }
                    }
                }
                return new OthersSearchResults
                {
                    OthersEntry = lel,
                    Successful = true
                };
            }
            else
            {
                return new OthersSearchResults
                {
                    OthersEntry = lel,
                    Successful = false
                };
            }
        }
        #endregion
        #region Forums

        /// <summary>
        /// Reorders by forum, date, member, title, number of answers or note; None returns the list
        /// unchanged.
        /// </summary>
        public List<ForumsEntry> Forums_Sort(List<ForumsEntry> tsr, Forums_SortMode sm)
        {
            if (sm == Forums_SortMode.Forum)
            {
                tsr = tsr.OrderBy(o => o.Forum).ToList();
            }
            else if (sm == Forums_SortMode.ForumDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Forum).ToList();
            }
            else if (sm == Forums_SortMode.Date)
            {
                // Same packed date key as the trade sort, so 5 March 1900 gives 19000305.
                tsr = tsr.OrderBy(o => o.Year * 10000 + o.Month * 100 + o.Day).ToList();
            }
            else if (sm == Forums_SortMode.DateDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Year * 10000 + o.Month * 100 + o.Day).ToList();
            }
            else if (sm == Forums_SortMode.Member)
            {
                tsr = tsr.OrderBy(o => o.Member).ToList();
            }
            else if (sm == Forums_SortMode.MemberDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Member).ToList();
            }
            else if (sm == Forums_SortMode.ContributionTitle)
            {
                tsr = tsr.OrderBy(o => o.ContributionTitle).ToList();
            }
            else if (sm == Forums_SortMode.ContributionTitleDescending)
            {
                tsr = tsr.OrderByDescending(o => o.ContributionTitle).ToList();
            }
            else if (sm == Forums_SortMode.AmountOfAnswers)
            {
                // Counts the answers, so a thread with three answers sorts after one with two;
                // Answers must be non-null, which the file reader guarantees.
                tsr = tsr.OrderBy(o => o.Answers.ToArray().Length).ToList();
            }
            else if (sm == Forums_SortMode.AmountOfAnswersDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Answers.ToArray().Length).ToList();
            }
            else if (sm == Forums_SortMode.Comment)
            {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            }
            else if (sm == Forums_SortMode.CommetDescending)
            {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }
        /// <summary>
        /// Merges forum entries for several types or categories with the usual success rule.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string[] cc, SearchSettings sset)
        {
            bool s = false;
            List<ForumsEntry> lel = new List<ForumsEntry>();
            foreach (string c in cc)
            {
                var tsr = Forums_Search(section, c, sset);
                if (tsr.Successful)
                {
                    lel.AddRange(tsr.ForumsEntry);
                    s = true;
                }
            }
            return new ForumsSearchResults
            {
                Successful = s,
                InfoString = "",
                ForumsEntry = lel
            };
        }
        /// <summary>
        /// Type and category resolution and lot handling as in Trade_Search, reading the forums
        /// folder.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string cccat, SearchSettings sset)
        {
            if (cccat == "Alle")
            {
                cccat = "all";
            }
            if (IsCCFile(section, cccat))
            {
                var tsr = Forums_SingleSearch(section, cccat);
                var x = tsr.ForumsEntry;
                if (tsr.Successful && sset.AddLots)
                {
                    var lot = Forums_SingleSearch(section, "Lot");
                    foreach (ForumsEntry tlo in lot.ForumsEntry)
                    {
                        if (tlo.CC.Contains(cccat))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new ForumsSearchResults
                {
                    ForumsEntry = x,
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            else if (CatfileExists(section, cccat))
            {
                List<ForumsEntry> x = new List<ForumsEntry>();
                var o = GetCCTypesByFile(section, cccat);
                foreach (string c in o)
                {
                    x.AddRange(Forums_SingleSearch(section, c).ForumsEntry);
                }
                if (sset.AddLots)
                {
                    var lot = Forums_SingleSearch(section, "Lot");
                    foreach (ForumsEntry tlo in lot.ForumsEntry)
                    {
                        if (ArrayParticalContainsArray(o, tlo.CC))
                        {
                            x.Add(tlo);
                        }
                    }
                }
                return new ForumsSearchResults
                {
                    ForumsEntry = x,
                    Successful = true
                };
            }
            else
            {
                return new ForumsSearchResults
                {
                    Successful = false
                };
            }
        }
        /// <summary>
        /// Keeps forum entries whose joined text, answers included, contains every term.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset)
        {
            var li = new List<ForumsEntry>();
            var tsr = Forums_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new ForumsSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (ForumsEntry tlo in tsr.ForumsEntry)
            {
                if (StringContainsArray(tlo.ConcatAll(" "), searchtherm, sset))
                {
                    li.Add(tlo);
                }
            }
            return new ForumsSearchResults
            {
                ForumsEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Filters by ForumsEntry.IsMatch, with 0 for year, month or day meaning any value.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string[] cccat, string[] forum, string[] member, int year, int month, int day,
            string[] contributiontitle, string[] contribution, string[] answers, string[] note, SearchSettings sset)
        {
            List<ForumsEntry> li = new List<ForumsEntry>();
            var tsr = Forums_Search(section, cccat, sset);
            if (!tsr.Successful)
            {
                return new ForumsSearchResults
                {
                    InfoString = tsr.InfoString,
                    Successful = tsr.Successful
                };
            }
            foreach (ForumsEntry tlo in tsr.ForumsEntry)
            {
                if (tlo.IsMatch(forum, member, year, month, day, contributiontitle, contribution, answers, note, sset))
                {
                    li.Add(tlo);
                }
            }
            return new ForumsSearchResults
            {
                ForumsEntry = li,
                InfoString = tsr.InfoString,
                Successful = tsr.Successful
            };
        }
        /// <summary>
        /// Path is root + section + "/forums/" + section + type.
        /// </summary>
        public ForumsSearchResults Forums_SingleSearch(string section, string cc)
        {
            return Forums_FileSearch(environment + section + "/forums/" + section + cc);
        }
        /// <summary>
        /// Parses a forums file with the usual failure rules; the answers are a flag-led list of
        /// text and member pairs placed between the contribution and the note.
        /// </summary>
        public ForumsSearchResults Forums_FileSearch(string path)
        {
            List<ForumsEntry> lel = new List<ForumsEntry>();
            if (File.Exists(path))
            {
                var sr = GetSecureFileStream(path, FileMode.Open);
                if (!sr.Successful)
                {
                    return new ForumsSearchResults
                    {
                        ForumsEntry = lel,
                        Successful = false
                    };
                }
                using (BinaryReader br = new BinaryReader(sr.FileStream))
                {
                    bool b = true;
                    while (b)
                    {
                        try
                        {
                            br.ReadBoolean();
                            br.ReadBoolean();
                            br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                cc.Add(br.ReadString());
                            }
                            List<string> pp = new List<string>();
                            pp.Add(br.ReadString());
                            while (!br.ReadBoolean())
                            {
                                pp.Add(br.ReadString());
                            }
                            string forum = br.ReadString();
                            br.ReadBoolean();
                            string member = br.ReadString();
                            br.ReadBoolean();
                            int year = br.ReadInt32();
                            br.ReadBoolean();
                            int month = br.ReadInt32();
                            br.ReadBoolean();
                            int day = br.ReadInt32();
                            br.ReadBoolean();
                            string contitle = br.ReadString();
                            br.ReadBoolean();
                            string con = br.ReadString();
                            // No separator stands between the contribution text and the first
                            // answer flag.
                            List<ForumAnswer> fa = new List<ForumAnswer>();
                            bool d = true;
                            while (d)
                            {
                                // A true flag announces another answer and a false flag ends the
                                // list, as with museum publications; an entry without answers
                                // stores a single false byte.
                                if (!br.ReadBoolean())
                                {
                                    d = false;
                                    continue;
                                }
                                var att = br.ReadString();
                                br.ReadBoolean();
                                var am = br.ReadString();
                                fa.Add(new ForumAnswer
                                {
                                    Text = att,
                                    Member = am
                                });
                            }
                            // One separator follows the answer list before the note.
                            br.ReadBoolean();
                            string note = br.ReadString();
                            lel.Add(new ForumsEntry
                            {
                                CC = cc.ToArray(),
                                Answers = fa.ToArray(),
                                Member = member,
                                Contribution = con,
                                ContributionTitle = contitle,
                                Day = day,
                                Forum = forum,
                                Month = month,
                                Note = note,
                                PicturePath = pp.ToArray(),
                                Year = year
                            });
                        }
                        catch
                        {
                            b = false;
                        }
                    }
                }
                return new ForumsSearchResults
                {
                    ForumsEntry = lel,
                    Successful = true
                };
            }
            else
            {
                return new ForumsSearchResults
                {
                    ForumsEntry = lel,
                    Successful = false
                };
            }
        }
        #endregion

        /// <summary>
        /// Reads the single detail record of one type from root + section + "/fi/" + section + type
        /// into a FurtherInfo.
        /// </summary>
        public class FurtherCoinInfo
        {
            string environment;
            string Nr;
            string Section;
            /// <summary>
            /// env must end with a separator, as in GeneralInfo, because the path is built by plain
            /// concatenation.
            /// </summary>
            public FurtherCoinInfo(string env, string section, string nr)
            {
                Nr = nr;
                Section = section;
                environment = env;
            }
            /// <summary>
            /// A missing file or one still locked after 15 attempts of 3 ms gives an empty
            /// FurtherInfo whose arrays are null. Read errors inside the record are not caught and
            /// reach the caller.
            /// </summary>
            public FurtherInfo Information
            {
                get
                {
                    string path = environment + Section + "/fi/" + Section + Nr;
                    if (!File.Exists(path))
                    { return new FurtherInfo(); }
                    var ssr = GetSecureFileStream(path, 15, 3, FileMode.Open);
                    if (!ssr.Successful) { return new FurtherInfo(); }
                    using (BinaryReader stream = new BinaryReader(ssr.FileStream))
                    {
                        // The record starts directly with the description, without a leading flag;
                        // each later scalar field follows one separator.
                        var description = stream.ReadString();
                        stream.ReadBoolean();
                        var avgw = stream.ReadDouble();
                        stream.ReadBoolean();
                        var metall = stream.ReadString();
                        stream.ReadBoolean();
                        var diam = stream.ReadDouble();
                        stream.ReadBoolean();
                        var rarity = stream.ReadDouble();
                        stream.ReadBoolean();
                        var fromS = stream.ReadInt32();
                        stream.ReadBoolean();
                        var untilS = stream.ReadInt32();
                        stream.ReadBoolean();
                        var svname = stream.ReadString();
                        stream.ReadBoolean();
                        var svfrom = stream.ReadInt32();
                        stream.ReadBoolean();
                        var svto = stream.ReadInt32();
                        stream.ReadBoolean();
                        var svtitle = stream.ReadString();
                        stream.ReadBoolean();
                        // The kind is cast from its stored Int32 without a range check, as in
                        // GeneralInfo.Sovereigns.
                        var svkind = (SovereignityKind)stream.ReadInt32();
                        stream.ReadBoolean();
                        List<string> finds = new List<string>();
                        // Each of the five lists uses false to announce an item and true to end,
                        // so an empty list is one true byte; the lists follow one another in the
                        // order finds, references, literature, museums, trade.
                        while (!stream.ReadBoolean())
                        {
                            finds.Add(stream.ReadString());
                        }
                        List<string> refs = new List<string>();
                        while (!stream.ReadBoolean())
                        {
                            refs.Add(stream.ReadString());
                        }
                        List<string> lit = new List<string>();
                        while (!stream.ReadBoolean())
                        {
                            lit.Add(stream.ReadString());
                        }
                        List<string> mus = new List<string>();
                        while (!stream.ReadBoolean())
                        {
                            mus.Add(stream.ReadString());
                        }
                        List<string> tre = new List<string>();
                        while (!stream.ReadBoolean())
                        {
                            tre.Add(stream.ReadString());
                        }
                        return new FurtherInfo
                        {
                            AverageWeight = avgw,
                            Description = description,
                            Diameter = diam,
                            Finds = finds.ToArray(),
                            Literature = lit.ToArray(),
                            Metall = metall,
                            Museums = mus.ToArray(),
                            Rarity = rarity,
                            References = refs.ToArray(),
                            Sovereign = new Sovereign
                            {
                                Accession = svfrom,
                                Kind = svkind,
                                Name = svname,
                                Resignation = svto,
                                Title = svtitle
                            },
                            Time = new HistoricTimeSpan
                            {
                                From = fromS,
                                Untill = untilS
                            },
                            Trade = tre.ToArray()
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Edit distance by the full dynamic-programming table; time and memory grow with the
        /// product of both lengths, about 10,000 cells for two 100-character hashes.
        /// </summary>
        public static class LevenshteinDistance
        {
            /// <summary>
            /// Compute the distance between two strings.
            /// </summary>
            public static int Compute(string s, string t)
            {
                // An empty or null string is as far from the other as that string is long, so ""
                // against a 100-character hash gives 100.
                if (string.IsNullOrEmpty(s))
                {
                    if (string.IsNullOrEmpty(t))
                        return 0;
                    return t.Length;
                }

                if (string.IsNullOrEmpty(t))
                {
                    return s.Length;
                }

                int n = s.Length;
                int m = t.Length;
                // Cell [i, j] holds the distance between the first i characters of s and the first
                // j characters of t; row 0 and column 0 are the costs of building a prefix from
                // nothing.
                int[,] d = new int[n + 1, m + 1];

                // initialize the top and left of the table to 0, 1, 2, ...
                for (int i = 0; i <= n; d[i, 0] = i++) ;
                // Column 0 was filled for i from 0 by the loop above, so this loop starts at 1 and
                // leaves d[0, 0] as 0.
                for (int j = 1; j <= m; d[0, j] = j++) ;

                for (int i = 1; i <= n; i++)
                {
                    for (int j = 1; j <= m; j++)
                    {
                        // A matching character costs nothing to carry over, a differing one counts
                        // as one substitution.
                        int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
                        int min1 = d[i - 1, j] + 1;
                        int min2 = d[i, j - 1] + 1;
                        int min3 = d[i - 1, j - 1] + cost;
                        // Takes the cheapest of deleting from s, inserting from t or substituting,
                        // so each cell depends only on its left, upper and upper-left neighbours.
                        d[i, j] = Math.Min(Math.Min(min1, min2), min3);
                    }
                }
                // The bottom-right cell is the answer: "kitten" and "sitting" give 3, two
                // substitutions and one insertion.
                return d[n, m];
            }
        }
    }
}
