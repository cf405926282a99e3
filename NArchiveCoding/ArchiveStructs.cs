/*
 * Defines the value types the archive passes around: one entry struct per section (trade,
 * literature, finds, museums, forums, others), plus result wrappers that pair entry lists with a
 * Successful flag and an InfoString. Each entry has ConcatAll, which flattens it into one
 * delimited string, and IsMatch, which tests it against search criteria. IsMatch hands most text
 * tests to Environment.StringContainsArray with the same SearchSettings, and treats any numeric
 * criterion of 0 as matching every value. Nested values such as BasicLiteratureInfo, ForumAnswer
 * and GeneralPublication are flattened into the parent's text before matching. Further structs
 * carry trade statistics, sovereign and coin data, geometry and settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

#region Register struct

namespace NArchiveCoding
{
    /// <summary>
    /// Pairs a success flag with a message; as a struct, a default value has Successful false and
    /// InfoString null.
    /// </summary>
    public struct RegisterResults
    {
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }

    #endregion
    #region PictureString struct
    public struct PictureStringResult
    {
        public string String { get; set; }
        public bool IsMatch { get; set; }
    }

    #endregion
    #region BasicLiteratureInfo struct

    /// <summary>
    /// Literature fields without pictures, description or note; FindsEntry embeds one as
    /// EditingLiterature and flattens all ten of its fields in both ConcatAll and IsMatch.
    /// </summary>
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

    #endregion
    #region forumAnswer struct

    /// <summary>
    /// One reply under a ForumsEntry; both fields go into the entry's ConcatAll output and into the
    /// text searched by the answers criterion.
    /// </summary>
    public struct ForumAnswer
    {
        public string Text { get; set; }
        public string Member { get; set; }
    }

    #endregion
    #region GeneralPublication

    /// <summary>
    /// A titled link listed under a MuseumsEntry; Title and Link are both searched by the
    /// publications criterion.
    /// </summary>
    public struct GeneralPublication
    {
        public string Title { get; set; }
        public string Link { get; set; }
    }

    #endregion
    #region TradeThemes struct

    public struct TradeThemes
    {
        public string Seller { get; set; }
        public string Auction { get; set; }
        public string Lot { get; set; }
    }

    #endregion
    #region struct SearchSettings

    /// <summary>
    /// Passed unchanged into every IsMatch and on to Environment.StringContainsArray; of its flags,
    /// only OnlyWithPictures is read directly in this file, by TradeEntry.IsMatch.
    /// </summary>
    public struct SearchSettings
    {
        public bool CheckCapitals { get; set; }
        public bool AddLots { get; set; }
        public bool OnlyWithPictures { get; set; }
    }

    #endregion
    #region TradeEntry struct

    public struct TradeEntry
    {
        public string[] CC { get; set; }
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
        public string Link { get; set; }
        public bool NotSold { get; set; }
        /// <summary>
        /// Joins CC, then PicturePath, then each field in declaration order, with str between all
        /// values including array elements; NotSold is left out. For example CC {"a","b"},
        /// PicturePath {"p"}, Seller "S" and str ";" start the result with "a;b;p;S;". Numbers use
        /// ToString with the current culture, so 2.5 may come out as "2,5".
        /// </summary>
        public string ConcatAll(string str)
        {
            return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Seller + str + Auction + str + Lot + str + Year.ToString() + str + Month.ToString() + str + Day.ToString() + str + Estimate.ToString() + str + Startprice.ToString() + str + Result.ToString() + str + Currency + str + Description + str + Note + str + Link;
        }

        /// <summary>
        /// True only when every criterion holds: each text field passes
        /// Environment.StringContainsArray with its terms and sset, each of day, month, year,
        /// estimate, startprice and result equals the entry's value or is 0, and currency is a
        /// substring of Currency. For example year 1850 with month 0 matches entries from any month
        /// of 1850. The &amp;&amp; chain stops at the first failing test, so later calls are
        /// skipped.
        /// </summary>
        public bool IsMatch(string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice, double result, string[] description, string[] notes, string currency, SearchSettings sset)
        {
            // An empty currency argument is contained in every string, so it accepts any non-null
            // Currency. The picture test after it only applies when OnlyWithPictures is set, and
            // then requires the first PicturePath element to be non-empty.
            if (Environment.StringContainsArray(Seller, seller, sset) && Environment.StringContainsArray(Auction, auction, sset) && Environment.StringContainsArray(Lot, lot, sset) && Environment.StringContainsArray(Description, description, sset) && Environment.StringContainsArray(Note, notes, sset) && (this.Day == day || day == 0) && (this.Month == month || month == 0) && (this.Year == year || year == 0) && (this.Estimate == estimate || estimate == 0) && (this.Startprice == startprice || startprice == 0) && (this.Result == result || result == 0) && Currency.Contains(currency))
                if ((sset.OnlyWithPictures && PicturePath[0] != "") || !sset.OnlyWithPictures)
                    return true;

            // Reached when any criterion fails, or when OnlyWithPictures is set and the first
            // picture path is empty.
            return false;
        }
    }

    #endregion
    #region LiteratureEntry struct

    /// <summary>
    /// The BasicLiteratureInfo fields plus CC, pictures, description and note.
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
        /// Same scheme as TradeEntry.ConcatAll: arrays first, then every field in declaration
        /// order, each separated by str.
        /// </summary>
        public string ConcatAll(string str)
        {
            return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Autor + str + Essay + str + PublishedIn + str + PublicationPlace + str + Editor + str + PublishingCompany + str + PageNr + str + PublicationDate + str + Year.ToString() + str + Description + str + Note + str + FullTextLink;
        }

        /// <summary>
        /// Tests ten text fields (the eight from Autor to PublicationDate, then Description and
        /// Note) and requires year to equal Year or be 0; FullTextLink and the pictures are never
        /// tested, and no picture requirement applies here.
        /// </summary>
        public bool IsMatch(string[] autor, string[] essay, string[] publishedin, string[] publicationplace, string[] editor, string[] publishingcompany, string[] pagenr, string[] publicationdate, int year, string[] description, string[] note, SearchSettings sset)
        {
            if (Environment.StringContainsArray(Autor, autor, sset) && Environment.StringContainsArray(Essay, essay, sset) && Environment.StringContainsArray(PublishedIn, publishedin, sset) && Environment.StringContainsArray(PublicationPlace, publicationplace, sset) && Environment.StringContainsArray(Editor, editor, sset) && Environment.StringContainsArray(PublishingCompany, publishingcompany, sset) && Environment.StringContainsArray(PageNr, pagenr, sset) && Environment.StringContainsArray(PublicationDate, publicationdate, sset) && (this.Year == year || year == 0) && Environment.StringContainsArray(Description, description, sset) && Environment.StringContainsArray(Note, note, sset))
            {
                return true;
            }
            return false;
        }
    }

    #endregion
    #region FindsEntry struct

    /// <summary>
    /// A find record holding a BasicLiteratureInfo as EditingLiterature next to the free-text
    /// Editing field.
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
        /// EditingLiterature's fields are emitted in alphabetical order of their names (Autor,
        /// Editor, Essay, FullTextLink, PageNr, PublicationDate, PublicationPlace, PublishedIn,
        /// PublishingCompany, Year), not in declaration order, so anything reading this string back
        /// must expect that order.
        /// </summary>
        public string ConcatAll(string str)
        {
            return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Designation + str + Place + str + Date + str + Year.ToString() + str + Editing + str + EditingLiterature.Autor + str + EditingLiterature.Editor + str + EditingLiterature.Essay + str + EditingLiterature.FullTextLink + str + EditingLiterature.PageNr + str + EditingLiterature.PublicationDate + str + EditingLiterature.PublicationPlace + str + EditingLiterature.PublishedIn + str + EditingLiterature.PublishingCompany + str + EditingLiterature.Year + str + FindDescription + str + CoinDescription + str + Note;
        }

        /// <summary>
        /// The editing terms are tested against one space-joined string of Editing and all ten
        /// EditingLiterature fields, so a term found only in, say, the editor's name still
        /// satisfies the editing criterion. All text tests run first; the year check (year equals
        /// Year, or is 0) is applied only after they pass.
        /// </summary>
        public bool IsMatch(string[] designation, string[] place, string[] date, int year, string[] editing, string[] finddescription, string[] coindescription, string[] note, SearchSettings sset)
        {
            if (Environment.StringContainsArray(Designation, designation, sset) && Environment.StringContainsArray(Place, place, sset) && Environment.StringContainsArray(Date, date, sset) && (Environment.StringContainsArray(Editing + " " + EditingLiterature.Autor + " " + EditingLiterature.Editor + " " + EditingLiterature.Essay + " " + EditingLiterature.FullTextLink + " " + EditingLiterature.PageNr + " " + EditingLiterature.PublicationDate + " " + EditingLiterature.PublicationPlace + " " + EditingLiterature.PublishedIn + " " + EditingLiterature.PublishingCompany + " " + EditingLiterature.Year.ToString(), editing, sset)) && Environment.StringContainsArray(FindDescription, finddescription, sset) && Environment.StringContainsArray(CoinDescription, coindescription, sset) && Environment.StringContainsArray(Note, note, sset))
            {
                if (Year == year || year == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
    #endregion
    #region MuseumsEntry struct

    /// <summary>
    /// A museum record with a variable-length array of GeneralPublication values.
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
        /// Each publication adds Title, str, Link, str, so two publications with str ";" give
        /// "T1;L1;T2;L2;" between Location's separator and Description. With no publications,
        /// Location's separator is followed directly by Description.
        /// </summary>
        public string ConcatAll(string str)
        {
            StringBuilder strb = new StringBuilder(string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Museum + str + Location + str);
            foreach (var publication in Publications)
            {
                strb.Append(publication.Title + str + publication.Link + str);
            }
            strb.Append(Description + str + Note + str + Link);
            return strb.ToString();
        }

        /// <summary>
        /// Publications are flattened into one text, "Title Link " per item, and the publications
        /// terms are matched against it as a whole; this section has no numeric criterion.
        /// </summary>
        public bool IsMatch(string[] museum, string[] location, string[] publications, string[] description, string[] note, SearchSettings sset)
        {
            StringBuilder strb = new StringBuilder("");
            foreach (var publication in Publications)
            {
                strb.Append(publication.Title + " " + publication.Link + " ");
            }

            if (Environment.StringContainsArray(Museum, museum, sset) && Environment.StringContainsArray(Location, location, sset) && Environment.StringContainsArray(strb.ToString(), publications, sset) && Environment.StringContainsArray(Description, description, sset) && Environment.StringContainsArray(Note, note, sset))
            {
                return true;
            }
            return false;
        }
    }

    #endregion
    #region ForumsEntry struct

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
        /// Unlike MuseumsEntry, the separator comes before each answer's values: every answer
        /// appends str, Text, str, Member, and str plus Note closes the string. With no answers,
        /// Contribution is followed by str and Note.
        /// </summary>
        public string ConcatAll(string str)
        {
            StringBuilder strb = new StringBuilder(string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Forum + str + Member + str + Year.ToString() + str + Month.ToString() + str + Day.ToString() + str + ContributionTitle + str + Contribution);
            foreach (var an in Answers)
            {
                strb.Append(str + an.Text + str + an.Member);
            }
            strb.Append(str + Note);

            return strb.ToString();
        }

        /// <summary>
        /// All answers' texts and members are joined into one space-separated string for the
        /// answers terms. After the six text tests pass, year, month and day must each equal the
        /// entry's value or be 0; for example month 3 with day 0 and year 0 matches any March post.
        /// </summary>
        public bool IsMatch(string[] forum, string[] member, int year, int month, int day, string[] contributiontitle, string[] contribution, string[] answers, string[] note, SearchSettings sset)
        {
            StringBuilder strb = new StringBuilder();
            foreach (var answer in Answers)
            {
                strb.Append(answer.Text + " " + answer.Member + " ");
            }

            if (Environment.StringContainsArray(Forum, forum, sset) && Environment.StringContainsArray(Member, member, sset) && Environment.StringContainsArray(ContributionTitle, contributiontitle, sset) && Environment.StringContainsArray(Contribution, contribution, sset) && Environment.StringContainsArray(strb.ToString(), answers, sset) && Environment.StringContainsArray(Note, note, sset))
            {
                if ((Year == year || year == 0) && (Month == month || month == 0) && (Day == day || day == 0))
                {
                    return true;
                }
            }
            return false;
        }
    }

    #endregion
    #region OthersEntry struct

    /// <summary>
    /// The smallest entry type: its search covers Kind, Description and Note only, while ConcatAll
    /// also emits CC and PicturePath.
    /// </summary>
    public struct OthersEntry
    {
        public string[] CC { get; set; }
        public string[] PicturePath { get; set; }
        public string Kind { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }

        public string ConcatAll(string str)
        {
            return string.Join(str, CC) + str + string.Join(str, PicturePath) + str + Kind + str + Description + str + Note;
        }

        public bool IsMatch(string[] kind, string[] description, string[] note, SearchSettings sset)
        {
            if (Environment.StringContainsArray(Kind, kind, sset) && Environment.StringContainsArray(Description, description, sset) && Environment.StringContainsArray(Note, note, sset))
            {
                return true;
            }
            return false;
        }
    }

    #endregion
    #region SearchResults structs

    /// <summary>
    /// Each section's search outcome: the matching entries, a success flag and a message; a default
    /// value leaves the list null.
    /// </summary>
    public struct TradeSearchResults
    {
        public List<TradeEntry> TradeEntrys { get; set; }
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }

    public struct LiteratureSearchResults
    {
        public List<LiteratureEntry> LiteratureEntrys { get; set; }
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }

    public struct FindsSearchResults
    {
        public List<FindsEntry> FindsEntry { get; set; }
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }

    public struct MuseumsSearchResults
    {
        public List<MuseumsEntry> MuseumsEntry { get; set; }
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }

    public struct ForumsSearchResults
    {
        public List<ForumsEntry> ForumsEntry { get; set; }
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }

    public struct OthersSearchResults
    {
        public List<OthersEntry> OthersEntry { get; set; }
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }

    /// <summary>
    /// Gathers the entry lists of all six sections under a single flag and message.
    /// </summary>
    public struct AllSearchResults
    {
        public List<TradeEntry> TradeEntrys { get; set; }
        public List<LiteratureEntry> LiteratureEntrys { get; set; }
        public List<FindsEntry> FindsEntry { get; set; }
        public List<MuseumsEntry> MuseumEntry { get; set; }
        public List<ForumsEntry> ForumsEntry { get; set; }
        public List<OthersEntry> OthersEntry { get; set; }
        public string InfoString { get; set; }
        public bool Successful { get; set; }
    }

    #endregion
    #region TradeAnalyseResults

    /// <summary>
    /// The double statistics form five families, sold, probably-and-sold, unqualified, not sold and
    /// running, each with average, median, minimum and maximum; five Price lists sit alongside
    /// them.
    /// </summary>
    public struct TradeAnalyseResults
    {
        /// <summary>
        /// Per-year values held as parallel arrays; YearPricesOfSold keeps one list of prices per
        /// array slot.
        /// </summary>
        public int[] YearOccurrence { get; set; }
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

    #endregion
    #region Price struct

    /// <summary>
    /// A price point with its date parts and a TradeEntry. Since TradeEntry is a struct, this holds
    /// its own copy of the entry's fields, though the CC and PicturePath arrays inside are still
    /// shared references.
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


    #endregion
    #region HTMLSearchResult struct
    public struct HTMLSearchResult
    {
        public bool Successful { get; set; }
        public string InfoString { get; set; }
        public string[] SingleResults { get; set; }
        public string[] HtmlPages { get; set; }
    }

    #endregion
    #region DefaultPictures

    /// <summary>
    /// Maps one section and CC value to a single picture path, whereas entries hold PicturePath
    /// arrays.
    /// </summary>
    public struct DefaultPictures
    {
        public string Section { get; set; }
        public string CC { get; set; }
        public string PicturePath { get; set; }
    }

    #endregion
    #region SortModes struct

    /// <summary>
    /// One sort-mode enum value from Environment per section, six in all.
    /// </summary>
    public struct SortModes
    {
        public Environment.GeneralTrade_SortMode Trade { get; set; }
        public Environment.Literature_SortMode Literature { get; set; }
        public Environment.Finds_SortMode Finds { get; set; }
        public Environment.Forums_SortMode Forums { get; set; }
        public Environment.Museums_SortMode Museums { get; set; }
        public Environment.Others_SortMode Others { get; set; }
    }

    #endregion
    #region Browser struct

    public struct Browser
    {
        public int Version { get; set; }
        public int Zoom { get; set; }
        public bool ContextMenu { get; set; }
    }

    #endregion
    #region AddTCSResults

    /// <summary>
    /// Unlike the other result structs, the message field is named ErrorString.
    /// </summary>
    public struct AddTCSResults
    {
        public bool Successful { get; set; }
        public string ErrorString { get; set; }
    }

    #endregion
    #region FurtherSettings

    public struct FurtherSettings
    {
        public bool ClosingWarning { get; set; }
        public double Opacity { get; set; }
    }

    #endregion
    #region Coin structs

    /// <summary>
    /// A ruler record whose Kind is an enum but is read and written as German text through
    /// KindString, GetSovereignityKind and SetSovereignityKind.
    /// </summary>
    public struct Sovereign
    {
        public string Name { get; set; }
        public int Accession { get; set; }
        public int Resignation { get; set; }
        public SovereignityKind Kind { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Inverse of GetSovereignityKind for the three named kinds. NoInformation, or any other
        /// enum value, yields an empty string, which GetSovereignityKind maps back to
        /// NoInformation.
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
        /// Lower-cases and trims s before comparing, so " Weltlich " yields Secular. Any
        /// unrecognised text yields NoInformation, and s must not be null because ToLower is called
        /// on it.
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
        /// Same mapping as GetSovereignityKind, written into Kind. Because Sovereign is a struct,
        /// calling this on a value read through a property such as FurtherInfo.Sovereign changes
        /// only that temporary copy, so the changed value must be assigned back.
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
    /// Groups a Sovereign and a HistoricTimeSpan with string arrays for related finds, references,
    /// literature, museums and trade.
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

    /// <summary>
    /// TInfo and TInfoTrade pair an abbreviation with a description; TInfoFinds and TInfoMints add
    /// a Coordinates location.
    /// </summary>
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

    #endregion
    #region GeoPolygram structs

    /// <summary>
    /// Shapes built from Coordinates: a line and a rectangle are each given by two points, and a
    /// circle by its center and radius.
    /// </summary>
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

    /// <summary>
    /// Keeps the area's shape as raw GeoJSON text in GeoJsonData rather than as Coordinates values.
    /// </summary>
    public struct TInfoCurrencyArea
    {
        public string Name { get; set; }
        public string Periode { get; set; }
        public string Description { get; set; }
        public string GeoJsonData { get; set; }
    }

    #endregion
    #region Data Securitiy Structs
    public struct DataSecuritySettings
    {
        public bool Enabled { get; set; }
        public int Days { get; set; }
        public string Path { get; set; }
        public int Max { get; set; }
        public bool UseMax { get; set; }
    }

    public struct SecureStreamResult
    {
        public FileStream FileStream { get; set; }
        public bool Successful { get; set; }
    }
    #endregion
    #region Forgerie
    /// <summary>
    /// A record with picture paths, a list of ForgerieTags tag/content pairs, and the date it was
    /// added held as three integers.
    /// </summary>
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
        public bool Successful { get; set; }
        public string InfoString { get; set; }
    }
    #endregion
}
