/*
 * Runs two batch jobs over one archive section, each on a background thread while the UI thread
 * pumps messages until that thread ends. The first job walks every coin collection number, gathers
 * its trade, literature, find and museum entries into text lists (abbreviated through the
 * section's lookup tables when wanted), computes a rarity figure and writes the merged record
 * back. The second job visits the entries of seven search result sets and fills in a picture's
 * origin text only where none is set. Both jobs read their options before the thread starts and
 * report progress to a label through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NArchive;
using NArchiveCoding;
using NArchiveForms;

namespace NArchiveTools
{
    public partial class DBIntegrator : Form
    {
        public DBIntegrator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads every option on the UI thread before the worker starts, so the worker only uses
        /// captured locals and touches the form solely through label2.Invoke.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool use_l = checkBox1.Checked;
            bool use_r = checkBox2.Checked;
            // add and add_r are the inverse of the two overwrite boxes: with checkBox4 unchecked,
            // existing lists on a record are kept and new items appended; with checkBox3
            // unchecked, an existing nonzero rarity is kept.
            bool add = !checkBox4.Checked;
            bool add_r = !checkBox3.Checked;
            bool picture_required = checkBox5.Checked;
            bool use_abrv = checkBox6.Checked;
            string section = archivSectionsBox1.Section;
            Thread work = new Thread(delegate ()
            {
                // Lookup tables for the section, loaded once and shared by every collection
                // number; each row supplies an Abbreviation that is used instead of the raw text
                // when use_abrv is set.
                GeneralInfo info = new GeneralInfo(section);
                List<TInfoTrade> sellers = info.Trade;
                TInfo[] references = info.References;
                TInfo[] literature = info.Literature;
                List<TInfoFinds> finds = info.Finds;
                TInfo[] museums = info.Museums;
                // Denominator of the rarity figure: the count of all old and current trade entries
                // in the whole section, computed once outside the loop.
                int total = OldTrade.Search(section, "all").TradeEntrys.Count + Trade.Search(section, "all").TradeEntrys.Count;
                string[] coincollections = Main.GetCCTypesByFile(section, "all");
                for (int i = 0; i < coincollections.Length; i++)
                {
                    string nr = coincollections[i];
                    // The label belongs to the UI thread, so the update is marshalled with Invoke;
                    // this waiting call completes because the UI thread keeps pumping messages
                    // through Application.DoEvents in its wait loop below.
                    label2.Invoke(new Action(delegate ()
                    {
                        label2.Text = nr;
                    }));
                    FurtherInfo info2 = new FurtherCoinInfo(section, nr).Information;
                    // -1 marks that this number's trade count has not been computed yet; the
                    // rarity step reuses the count when use_l has already taken it.
                    int ttotal = -1;
                    if (use_l)
                    {
                        List<TradeEntry> data = OldTrade.SingleSearch(section, nr).TradeEntrys;
                        data.AddRange(Trade.SingleSearch(section, nr).TradeEntrys);
                        ttotal = data.Count;
                        List<string> trade = new List<string>();
                        // In append mode each list starts from the record's existing values;
                        // otherwise it starts empty and the rebuilt list replaces the stored one.
                        if (add && info2.Trade != null)
                        {
                            trade.AddRange(info2.Trade);
                        }
                        foreach (TradeEntry te in data)
                        {
                            // When picture_required is set, an entry whose first picture path is
                            // null or empty contributes nothing.
                            if (picture_required && (te.PicturePath[0] == null || te.PicturePath[0] == ""))
                            {
                                continue;
                            }
                            // Picks the first seller row whose name contains this entry's trimmed
                            // seller, ignoring case; a blank seller never matches, giving -1 and
                            // the full-text fallback.
                            int si = sellers.FindIndex(x => te.Seller.Trim() != "" && x.Seller.ToLower().Contains(te.Seller.ToLower().Trim()));
                            if (si >= 0 && use_abrv)
                            {
                                // The regex strips a leading auction word such as "Auktion " or
                                // "auction ", so auction "Auktion 123", abbreviation AB and lot 45
                                // give "AB 123, 45".
                                trade.Add(sellers[si].Abbreviation + " " + Regex.Replace(te.Auction.Trim(), "^(A|a)u(k|c)tion ", "") + ", " + te.Lot);
                            }
                            else
                            {
                                trade.Add(te.Seller + " " + Regex.Replace(te.Auction.Trim(), "^(A|a)u(k|c)tion ", "") + ", " + te.Lot);
                            }
                        }
                        List<LiteratureEntry> le = Literature.SingleSearch(section, nr).LiteratureEntrys;
                        List<string> bibl = new List<string>();
                        List<string> refs = new List<string>();
                        if (add && info2.Literature != null)
                        {
                            bibl.AddRange(info2.Literature);
                        }
                        if (add && info2.References != null)
                        {
                            refs.AddRange(info2.References);
                        }
                        foreach (LiteratureEntry te in le)
                        {
                            if (picture_required && (te.PicturePath[0] == null || te.PicturePath[0] == ""))
                            {
                                continue;
                            }
                            // A row matches only when its description contains the author, year
                            // and essay title, compared in lower case; the literature table is
                            // tried before the reference table, and only a reference match puts
                            // its abbreviation into refs.
                            int tableIndex = Array.FindIndex(literature, x => x.Description.ToLower().Contains(te.Autor.ToLower()) && x.Description.ToLower().Contains(te.Year.ToString()) && x.Description.ToLower().Contains(te.Essay.ToLower()));
                            int referenceIndex = Array.FindIndex(references, x => x.Description.ToLower().Contains(te.Autor.ToLower()) && x.Description.ToLower().Contains(te.Year.ToString()) && x.Description.ToLower().Contains(te.Essay.ToLower()));
                            if (tableIndex >= 0 && use_abrv)
                            {
                                bibl.Add(literature[tableIndex].Abbreviation + " " + te.PageNr);
                            }
                            else if (referenceIndex >= 0 && use_abrv)
                            {
                                refs.Add(references[referenceIndex].Abbreviation + " " + te.PageNr);
                            }
                            else
                            {
                                // Without a usable abbreviation the full citation goes to the
                                // literature list, never to references.
                                bibl.Add(te.Autor + ", " + te.Essay + ", " + te.PublicationPlace + " " + te.Year + ": " + te.PageNr);
                            }
                        }
                        List<FindsEntry> fe = Finds.SingleSearch(section, nr).FindsEntry;
                        List<string> findspots = new List<string>();
                        if (add && info2.Finds != null)
                        {
                            findspots.AddRange(info2.Finds);
                        }
                        foreach (FindsEntry te in fe)
                        {
                            if (picture_required && (te.PicturePath[0] == null || te.PicturePath[0] == ""))
                            {
                                continue;
                            }
                            // A find matches a table row when the row's description contains both
                            // the place and the year.
                            int tableIndex = finds.FindIndex(x => x.Description.ToLower().Contains(te.Place.ToLower()) && x.Description.ToLower().Contains(te.Year.ToString()));
                            if (tableIndex >= 0 && use_abrv)
                            {
                                findspots.Add(finds[tableIndex].Abbreviation);
                            }
                            else
                            {
                                // Fallback text has no space before the parenthesis, e.g. place
                                // Rome and year 1990 give "Rome(1990)".
                                findspots.Add(te.Place + "(" + te.Year + ")");
                            }
                        }
                        List<MuseumsEntry> me = MuseumsCollections.SingleSearch(section, nr).MuseumsEntry;
                        List<string> mu = new List<string>();
                        if (add && info2.Museums != null)
                        {
                            mu.AddRange(info2.Museums);
                        }
                        foreach (MuseumsEntry te in me)
                        {
                            if (picture_required && (te.PicturePath[0] == null || te.PicturePath[0] == ""))
                            {
                                continue;
                            }
                            // Museums match on the museum name alone.
                            int tableIndex = Array.FindIndex(museums, x => x.Description.ToLower().Contains(te.Museum.ToLower()));
                            if (tableIndex >= 0 && use_abrv)
                            {
                                mu.Add(museums[tableIndex].Abbreviation);
                            }
                            else
                            {
                                mu.Add(te.Museum);
                            }
                        }
                        // Distinct drops repeated strings, both those formed by entries that
                        // format alike and, in append mode, rebuilt items that already sat on the
                        // record.
                        info2.Finds = findspots.Distinct().ToArray();
                        info2.Literature = bibl.Distinct().ToArray();
                        info2.Museums = mu.Distinct().ToArray();
                        info2.References = refs.Distinct().ToArray();
                        info2.Trade = trade.Distinct().ToArray();
                    }
                    if (use_r)
                    {
                        // When use_l was off, this number's trade count is taken here.
                        if (ttotal == -1)
                        {
                            ttotal = OldTrade.SingleSearch(section, nr).TradeEntrys.Count + Trade.SingleSearch(section, nr).TradeEntrys.Count;
                        }
                        // Rarity is per mille of all trade entries: 3 entries out of 600 give 3 *
                        // 1000 / 600 = 5. A section with no trade yields 0 instead of dividing by
                        // zero; an existing nonzero value is replaced only when add_r is false.
                        if (info2.Rarity == 0 || !add_r)
                        {
                            info2.Rarity = total == 0 ? 0 : ttotal * 1000d / total;
                        }
                    }
                    // Null description and metal are turned into empty strings before the record
                    // is written back.
                    if (info2.Description == null)
                    {
                        info2.Description = "";
                    }
                    if (info2.Metall == null)
                    {
                        info2.Metall = "";
                    }
                    // The record is written back for every number, even when neither option is
                    // checked, so the two fields above are normalised in any case.
                    new FurtherCoinInfo(section,nr).Information = info2;
                }
            });
            // The handler loops with short sleeps and DoEvents while the worker runs, keeping the
            // form painted and letting the worker's Invoke calls complete; it returns only after
            // the thread has ended.
            work.Start();
            progressBar1.Style = ProgressBarStyle.Marquee;
            while (work.IsAlive)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            // Runs on the UI thread after the worker is done, so the label can be set directly.
            progressBar1.Style = ProgressBarStyle.Blocks;
            label2.Text = "Fertig!";
        }

        /// <summary>
        /// Fills in the Origin attribute of pictures that lack one, building it from the details of
        /// the entry that lists the picture.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string section = archivSectionsBox2.Section;
            Thread work = new Thread(delegate ()
            {
                // The same settings, with AddLots off and OnlyWithPictures on, are passed to all
                // seven searches below.
                SearchSettings searchall = new SearchSettings();
                searchall.AddLots = false;
                searchall.OnlyWithPictures = true;
                label1.Invoke(new Action(delegate ()
                {
                    label1.Text = "Lädt...";
                }));
                TradeSearchResults trade1 = OldTrade.Search(section, "all", searchall);
                TradeSearchResults trade2 = Trade.Search(section, "all", searchall);
                LiteratureSearchResults literature = Literature.Search(section, "all", searchall);
                FindsSearchResults finds = Finds.Search(section, "all", searchall);
                ForumsSearchResults forums = Forums.Search(section, "all", searchall);
                MuseumsSearchResults museums = MuseumsCollections.Search(section, "all", searchall);
                OthersSearchResults others = Others.Search(section, "all", searchall);
                // Progress denominator counts every entry of every result set; when it is zero all
                // loops are empty, so the percentage division never runs.
                int cc_total = trade1.TradeEntrys.Count + trade2.TradeEntrys.Count + literature.LiteratureEntrys.Count + finds.FindsEntry.Count + forums.ForumsEntry.Count + museums.MuseumsEntry.Count + others.OthersEntry.Count;
                int cc_i = 0;
                // Each loop below repeats one pattern with its own origin text: update the
                // percentage, then check every picture of the entry.
                foreach (TradeEntry te in trade1.TradeEntrys)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        // cc_i is captured by the closure and incremented inside the Invoke call
                        // on the UI thread; because Invoke waits, increments stay in order. The
                        // 50th of 200 entries shows 25, the 1st of 3 shows an unrounded 33.33...
                        label1.Text = (++cc_i * 100d / cc_total).ToString();
                    }));
                    foreach (string pic in te.PicturePath)
                    {
                        // Picture files are looked up under the section's Pictures folder in
                        // Main.temporary; paths listed on an entry but missing on disk are
                        // skipped.
                        string path = Main.temporary + section + "/Pictures/" + pic;
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        PictureAttributes pa = new PictureAttributes(path);
                        // Only a null or blank origin is set, so existing text is never
                        // overwritten; trade origins read seller, auction, lot and the year in
                        // parentheses.
                        if (pa.Origin == null || pa.Origin.Trim() == "")
                            pa.Origin = te.Seller + " " + te.Auction + ", " + te.Lot + "  (" + te.Year + ")";
                    }
                }
                foreach (TradeEntry te in trade2.TradeEntrys)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        label1.Text = (++cc_i * 100d / cc_total).ToString();
                    }));
                    foreach (string pic in te.PicturePath)
                    {
                        string path = Main.temporary + section + "/Pictures/" + pic;
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        PictureAttributes pa = new PictureAttributes(path);
                        if (pa.Origin == null || pa.Origin.Trim() == "")
                            pa.Origin = te.Seller + " " + te.Auction + ", " + te.Lot + "  (" + te.Year + ")";
                    }
                }
                foreach (LiteratureEntry te in literature.LiteratureEntrys)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        label1.Text = (++cc_i * 100d / cc_total).ToString();
                    }));
                    foreach (string pic in te.PicturePath)
                    {
                        string path = Main.temporary + section + "/Pictures/" + pic;
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        PictureAttributes pa = new PictureAttributes(path);
                        // Literature origins are a citation of author, essay, containing work,
                        // place and year.
                        if (pa.Origin == null || pa.Origin.Trim() == "")
                            pa.Origin = te.Autor + ": " + te.Essay + " In: " + te.PublishedIn + ". " + te.PublicationPlace + ", " + te.Year;
                    }
                }
                foreach (FindsEntry te in finds.FindsEntry)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        label1.Text = (++cc_i * 100d / cc_total).ToString();
                    }));
                    foreach (string pic in te.PicturePath)
                    {
                        string path = Main.temporary + section + "/Pictures/" + pic;
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        PictureAttributes pa = new PictureAttributes(path);
                        // Finds take their citation from the entry's editing literature, followed
                        // by the find's designation and year in parentheses.
                        if (pa.Origin == null || pa.Origin.Trim() == "")
                            pa.Origin = te.EditingLiterature.Autor + ": " + te.EditingLiterature.Essay + " In: " + te.EditingLiterature.PublishedIn + ". " + te.EditingLiterature.PublicationPlace + ", " + te.EditingLiterature.Year + "  (" + te.Designation + " " + te.Year + ")";
                    }
                }
                foreach (ForumsEntry te in forums.ForumsEntry)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        label1.Text = (++cc_i * 100d / cc_total).ToString();
                    }));
                    foreach (string pic in te.PicturePath)
                    {
                        string path = Main.temporary + section + "/Pictures/" + pic;
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        PictureAttributes pa = new PictureAttributes(path);
                        // Forum origins name the forum, the member and the year.
                        if (pa.Origin == null || pa.Origin.Trim() == "")
                            pa.Origin = "Forum: " + te.Forum + " Mitglied:" + te.Member + " (" + te.Year + ") ";
                    }
                }
                foreach (MuseumsEntry te in museums.MuseumsEntry)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        label1.Text = (++cc_i * 100d / cc_total).ToString();
                    }));
                    foreach (string pic in te.PicturePath)
                    {
                        string path = Main.temporary + section + "/Pictures/" + pic;
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        PictureAttributes pa = new PictureAttributes(path);
                        // Museum origins name the museum or collection and its location.
                        if (pa.Origin == null || pa.Origin.Trim() == "")
                            pa.Origin = "(Museum/Sammlung: " + te.Museum + ", " + te.Location + ")";
                    }
                }
                foreach (OthersEntry te in others.OthersEntry)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        label1.Text = (++cc_i * 100d / cc_total).ToString();
                    }));
                    foreach (string pic in te.PicturePath)
                    {
                        string path = Main.temporary + section + "/Pictures/" + pic;
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        PictureAttributes pa = new PictureAttributes(path);
                        // Entries of the remaining kind only record their Kind in parentheses.
                        if (pa.Origin == null || pa.Origin.Trim() == "")
                            pa.Origin = "(" + te.Kind + ")";
                    }
                }
            });
            // Same wait loop as button1_Click, driving progressBar2 and label1 instead.
            work.Start();
            progressBar2.Style = ProgressBarStyle.Marquee;
            while (work.IsAlive)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            progressBar2.Style = ProgressBarStyle.Blocks;
            label1.Text = "Fertig!";
        }
    }
}
