/*
 * Five static facades, one for each entry kind (literature, finds, museums and collections,
 * forums, others), pass every call straight to the archive layer rooted at Main.temporary.
 * Searching and sorting go through a new Environment from Main.Archive, and registering goes
 * through a new DataSetting from Main.Data, so each call uses the root folder that is current at
 * that moment. Every kind offers the same set of calls: a search with free terms, a search with
 * one array per field, a search over a category, a lookup of a single type, a sort and a
 * registration. Results come back as the archive layer returns them.
 */
using System.Collections.Generic;
using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// Literature entries
    /// </summary>
    public static class Literature
    {
        /// <summary>
        /// Free-term form: all terms come in one array, together with the types in cc. All.Search
        /// covers every kind through a separate archive call, not through this method.
        /// </summary>
        public static LiteratureSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().Literature_Search(section, cc, terms, sset);
        }

        /// <summary>
        /// Field form: one array per field, passed on in the order the archive method takes them;
        /// year is a single number, not an array.
        /// </summary>
        public static LiteratureSearchResults Search(string section, string[] cc, string[] autor, string[] essay, string[] publishedin, string[] publicationplace, string[] editor, string[] publishingcompany, string[] pagenr, string[] publicationdate, int year, string[] description, string[] note, SearchSettings sset)
        {
            return Main.Archive().Literature_Search(section, cc, autor, essay, publishedin, publicationplace, editor, publishingcompany, pagenr, publicationdate, year, description, note, sset);
        }

        /// <summary>
        /// Category form: one category name, cccat, takes the place of the type list and the terms.
        /// </summary>
        public static LiteratureSearchResults Search(string section, string cccat, SearchSettings sset)
        {
            return Main.Archive().Literature_Search(section, cccat, sset);
        }

        /// <summary>
        /// Single lookup for one type, cc, with no search settings.
        /// </summary>
        public static LiteratureSearchResults SingleSearch(string section, string cc)
        {
            return Main.Archive().Literature_SingleSearch(section, cc);
        }

        /// <summary>
        /// Sorting also runs in the archive layer; the list and the mode are handed over as given.
        /// </summary>
        public static List<LiteratureEntry> Sort(List<LiteratureEntry> entries, NArchiveCoding.Environment.Literature_SortMode sm)
        {
            return Main.Archive().Literature_Sort(entries, sm);
        }

        /// <summary>
        /// Registering uses Main.Data, the writing side, and takes one value per field plus the
        /// picture paths and the types in cc.
        /// </summary>
        public static RegisterResults Register(string section, string[] cc, string[] picturepath, string autor, string essay, string publishedin, string publicationplace, string editor, string publishingcompany, string pagenr, string publicationdate, int year, string description, string note, string link)
        {
            return Main.Data().Literature_Register(section, cc, picturepath, autor, essay, publishedin, publicationplace, editor, publishingcompany, pagenr, publicationdate, year, description, note, link);
        }
    }

    /// <summary>
    /// Finds entries
    /// </summary>
    public static class Finds
    {
        public static FindsSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().Finds_Search(section, cc, terms, sset);
        }

        /// <summary>
        /// Same field-form pattern as Literature, with find-specific fields and a single year.
        /// </summary>
        public static FindsSearchResults Search(string section, string[] cc, string[] designation, string[] place, string[] date, int year, string[] editing, string[] finddescription, string[] coindescription, string[] note, SearchSettings sset)
        {
            return Main.Archive().Finds_Search(section, cc, designation, place, date, year, editing, finddescription, coindescription, note, sset);
        }

        public static FindsSearchResults Search(string section, string cccat, SearchSettings sset)
        {
            return Main.Archive().Finds_Search(section, cccat, sset);
        }

        public static FindsSearchResults SingleSearch(string section, string cc)
        {
            return Main.Archive().Finds_SingleSearch(section, cc);
        }

        public static List<FindsEntry> Sort(List<FindsEntry> entries, NArchiveCoding.Environment.Finds_SortMode sm)
        {
            return Main.Archive().Finds_Sort(entries, sm);
        }

        /// <summary>
        /// editingliterature is passed as a BasicLiteratureInfo next to the editing text.
        /// </summary>
        public static RegisterResults Register(string section, string[] cc, string[] picturepath, string designation, string place, string date, int year, string editing, BasicLiteratureInfo editingliterature, string finddescription, string coindescription, string note)
        {
            return Main.Data().Finds_Register(section, cc, picturepath, designation, place, date, year, editing, editingliterature, finddescription, coindescription, note);
        }
    }

    /// <summary>
    /// Entries of museums and collections
    /// </summary>
    public static class MuseumsCollections
    {
        public static MuseumsSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().Museums_Search(section, cc, terms, sset);
        }

        /// <summary>
        /// The museum field form has no year argument.
        /// </summary>
        public static MuseumsSearchResults Search(string section, string[] cc, string[] museum, string[] location, string[] publications, string[] description, string[] note, SearchSettings sset)
        {
            return Main.Archive().Museums_Search(section, cc, museum, location, publications, description, note, sset);
        }

        public static MuseumsSearchResults Search(string section, string cccat, SearchSettings sset)
        {
            return Main.Archive().Museums_Search(section, cccat, sset);
        }

        public static MuseumsSearchResults SingleSearch(string section, string cc)
        {
            return Main.Archive().Museums_SingleSearch(section, cc);
        }

        public static List<MuseumsEntry> Sort(List<MuseumsEntry> entries, NArchiveCoding.Environment.Museums_SortMode sm)
        {
            return Main.Archive().Museums_Sort(entries, sm);
        }

        /// <summary>
        /// Publications are passed as a GeneralPublication array, not as one text.
        /// </summary>
        public static RegisterResults Register(string section, string[] cc, string[] picturepath, string museum, string location, GeneralPublication[] publications, string description, string note, string link)
        {
            return Main.Data().Museums_Register(section, cc, picturepath, museum, location, publications, description, note, link);
        }
    }

    /// <summary>
    /// Forum entries
    /// </summary>
    public static class Forums
    {
        public static ForumsSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().Forums_Search(section, cc, terms, sset);
        }

        /// <summary>
        /// The date of a contribution is searched as three separate integers: year, month and day.
        /// </summary>
        public static ForumsSearchResults Search(string section, string[] cc, string[] forum, string[] member, int year, int month, int day, string[] contributiontitle, string[] contribution, string[] answers, string[] note, SearchSettings sset)
        {
            return Main.Archive().Forums_Search(section, cc, forum, member, year, month, day, contributiontitle, contribution, answers, note, sset);
        }

        public static ForumsSearchResults Search(string section, string cccat, SearchSettings sset)
        {
            return Main.Archive().Forums_Search(section, cccat, sset);
        }

        public static ForumsSearchResults SingleSearch(string section, string cc)
        {
            return Main.Archive().Forums_SingleSearch(section, cc);
        }

        public static List<ForumsEntry> Sort(List<ForumsEntry> entries, NArchiveCoding.Environment.Forums_SortMode sm)
        {
            return Main.Archive().Forums_Sort(entries, sm);
        }

        /// <summary>
        /// Answers are registered as a ForumAnswer array; the contribution and its title stay plain
        /// strings.
        /// </summary>
        public static RegisterResults Register(string section, string[] cc, string[] picturepath, string forum, string member, int year, int month, int day, string contributiontitle, string contribution, ForumAnswer[] answers, string note)
        {
            return Main.Data().Forums_Register(section, cc, picturepath, forum, member, year, month, day, contributiontitle, contribution, answers, note);
        }
    }

    /// <summary>
    /// Other entries
    /// </summary>
    public static class Others
    {
        public static OthersSearchResults Search(string section, string[] cc, string[] terms, SearchSettings sset)
        {
            return Main.Archive().Others_Search(section, cc, terms, sset);
        }

        /// <summary>
        /// Other entries are searched by kind, description and note only.
        /// </summary>
        public static OthersSearchResults Search(string section, string[] cc, string[] kind, string[] description, string[] note, SearchSettings sset)
        {
            return Main.Archive().Others_Search(section, cc, kind, description, note, sset);
        }

        public static OthersSearchResults Search(string section, string cccat, SearchSettings sset)
        {
            return Main.Archive().Others_Search(section, cccat, sset);
        }

        public static OthersSearchResults SingleSearch(string section, string cc)
        {
            return Main.Archive().Others_SingleSearch(section, cc);
        }

        public static List<OthersEntry> Sort(List<OthersEntry> entries, NArchiveCoding.Environment.Others_SortMode sm)
        {
            return Main.Archive().Others_Sort(entries, sm);
        }

        /// <summary>
        /// Registration of other entries takes only kind, description and note besides the types
        /// and pictures.
        /// </summary>
        public static RegisterResults Register(string section, string[] cc, string[] picturepath, string kind, string description, string note)
        {
            return Main.Data().Others_Register(section, cc, picturepath, kind, description, note);
        }
    }
}
