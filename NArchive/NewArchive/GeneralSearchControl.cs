/*
 * Searches the archive for the section, category, area and text chosen in the control's inputs,
 * and shows the hits as paged HTML in archivBrowser1. Start first checks that the category belongs
 * to the section. It then runs the query on a background thread while the UI thread keeps pumping
 * messages, so the worker's Invoke calls can read the inputs and publish results. The area combo
 * box chooses the search back end: All for the general search, or a dedicated one per area that
 * sorts the entries and converts them to pages. A successful search stores its hit count in
 * treffer, which the previous and next handlers use to page through the result and rebuild the
 * caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NArchive;
using NArchiveCoding;
using NArchiveSet;
using System.Threading;
using NArchiveHTML.HTML;
using NArchiveForms;

namespace NewArchive
{
    public partial class GeneralSearchControl : UserControl
    {
        /// <summary>
        /// Hit count of the last search; stays 0 when a search fails or finds nothing, which
        /// disables paging and makes Start show the no-hits text at the end.
        /// </summary>
        int treffer = 0;
        /// <summary>
        /// Guards Start against re-entry: while the UI thread pumps messages during a search, a
        /// second click or call could otherwise start an overlapping search.
        /// </summary>
        bool searching = false;
        #region Init
        /// <summary>
        /// Builds the area list with the All entry first and selects it, so a fresh control runs
        /// the general search by default.
        /// </summary>
        public GeneralSearchControl()
        {
            InitializeComponent();
            area_txt.DataSource = new string[] { Strings.General.All_Sysnonym, Strings.Categorie.Trade, Strings.Categorie.Trade1999, Strings.Categorie.Trade2000, Strings.Categorie.Literature, Strings.Categorie.Finds, Strings.Categorie.MuseumsCollections, Strings.Categorie.Forums, Strings.Categorie.Others };
            // With a DropDownList combo box, setting Text selects the matching item from the
            // DataSource list set just above.
            area_txt.Text = Strings.General.All_Sysnonym;
            // archivBrowser1 and loadControl1 both fill panel1, so z-order alone decides which one
            // is visible; the browser starts on top.
            archivBrowser1.BringToFront();
            // The category box needs the current section to offer that section's categories, so it
            // is synced here, on each section text change, and again on Load.
            this.categoriesInSectionsBox1.Section = this.archivSectionsBox1.Section;
            this.archivSectionsBox1.ComboBox.TextChanged += new EventHandler(ComboBox_TextChanged);
            // Hands this control and Start to Main.EnterHandling, so Start can also be triggered
            // from outside the button click.
            new Main.EnterHandling(this, new Action(Start));
        }

        /// <summary>
        /// Re-syncs the category box whenever the section combo box text changes, keeping the
        /// chosen category inside the chosen section.
        /// </summary>
        void ComboBox_TextChanged(object sender, EventArgs e)
        {
            this.categoriesInSectionsBox1.Section = this.archivSectionsBox1.Section;
        }
        #endregion

        #region EventHandling
        private void button1_Click(object sender, EventArgs e)
        {
            Start();
        }
        /// <summary>
        /// Blocks the caller until the search thread ends. Empty or failed results and a category
        /// outside the section all end with the no-hits text and an emptied browser.
        /// </summary>
        public void Start()
        {
            // A call made while a search is running returns at once, without queuing a second
            // search.
            if (searching) return;
            mainlabel.Text = "";
            string categorie = categoriesInSectionsBox1.Categorie;
            string section = archivSectionsBox1.Section;
            // Reset before the search so a failed search leaves 0 behind rather than the previous
            // count.
            treffer = 0;
            // Stops early without a thread unless the pair is a CC file or the category is listed
            // for the section; searching is still false here, so a later Start is not blocked.
            if (!Main.IsCCFile(section, categorie) && !Settings.GetCategoriesOfSection(section, false).Contains(categorie))
            {
                mainlabel.Text = "Keine Treffer";
                archivBrowser1.Empty();
                return;
            }
            searching = true;
            Thread te = new Thread(new ThreadStart(() =>
            {
                // Defaults only; all three are replaced inside the Invoke below, which runs
                // synchronously on the UI thread before the search continues.
                AllSearchSettings aset = new AllSearchSettings();
                SortModes sm = new SortModes();
                bool onlyCurrent = false;
                // The main form is looked up by its name "Form1" among the open forms. It is read
                // on the UI thread because the search runs on a worker thread.
                Invoke(new Action(() =>
                {
                    Form1 f = (Form1)Application.OpenForms["Form1"];
                    aset = f.GetAllSearchSettings();
                    sm = f.GetSortModes();
                    onlyCurrent = f.OnlyCurrent;
                }));
                string[] categories = new string[] { categorie };
                // With AddSubVariants, the single category is replaced by Main.GetVariants for the
                // section and category, so one query covers every variant returned.
                if (aset.AddSubVariants)
                {
                    categories = Main.GetVariants(section, categorie);
                }
                string areaText = "";
                string description = "";
                // Inputs are read through Invoke on the UI thread and copied to locals, so the
                // search itself never touches controls.
                panel4.Invoke(new Action(() =>
                {
                    areaText = area_txt.Text;
                    description = description_txt.StringValue;
                }));
                #region Generalsearch
                // The first combo entry selects the general search across all areas; every other
                // entry is matched in the else branch.
                if (areaText == Strings.General.All_Sysnonym)
                {
                    HTMLSearchResult hsr;
                    // Exact passes the whole description as one term; otherwise it is split on
                    // spaces, so "red coin" becomes the two terms "red" and "coin".
                    if (aset.Exact)
                    {
                        hsr = All.Search(section, categories, new string[] { description }, aset);
                    }
                    else
                    {
                        hsr = All.Search(section, categories, description.Split(' '), aset);
                    }
                    // On failure nothing is shown here; treffer stays 0 and Start shows the
                    // no-hits text after the thread ends.
                    if (hsr.Successful)
                    {
                        // treffer counts single results, while the page count comes from
                        // HtmlPages. For example, 45 results spread over 3 pages are shown as page
                        // 1 of 3.
                        treffer = hsr.SingleResults.Length;
                        if (treffer > 0)
                            Invoke(new Action(() =>
                            {
                                // The page is reset to 0 before the new pages are assigned, so
                                // paging always starts at the first page of a new result.
                                archivBrowser1.CurrentPage = 0;
                                string[] pages = hsr.HtmlPages;
                                archivBrowser1.HTMLPages = pages;
                                mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                                archivBrowser1.Section = section;
                            }));
                        else
                        {
                            Invoke(new Action(() =>
                            {
                                mainlabel.Text = "Keine Treffer";
                                archivBrowser1.Empty();
                            }));
                        }
                    }
                }
                else //section spezifische suche ////////////////////////////////////////////////////////////////
                {
                    // Only area texts that start with the Trade label reach this branch. Trade2000
                    // is tested before Trade1999, and any other Trade text falls through to
                    // GeneralTrade.
                    if (areaText.StartsWith(Strings.Categorie.Trade))
                    {
                        TradeSearchResults t;
                        if (areaText.Contains(Strings.Categorie.Trade2000))
                        {
                            if (aset.Exact)
                            {
                                t = Trade.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                            }
                            else
                            {
                                t = Trade.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                            }
                        }
                        else if (areaText.Contains(Strings.Categorie.Trade1999))
                        {
                            if (aset.Exact)
                            {
                                t = OldTrade.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                            }
                            else
                            {
                                t = OldTrade.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                            }
                        }
                        else
                        {
                            if (aset.Exact)
                            {
                                t = GeneralTrade.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                            }
                            else
                            {
                                t = GeneralTrade.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                            }
                        }
                        // All three trade back ends return TradeSearchResults, so filtering,
                        // sorting and paging below are shared.
                        if (t.Successful)
                        {
                            List<TradeEntry> input = t.TradeEntrys;
                            // The OnlyCurrent setting from the main form applies only to trade
                            // results. It filters before sorting and counting, so treffer counts
                            // only the offers left.
                            if (onlyCurrent)
                            {
                                input = Trade.SelectCurrentOffers(input);
                            }
                            input = GeneralTrade.Sort(input, sm.Trade);
                            // The converter is built from the HTML settings in aset, and ToPages
                            // receives ResultsPerPage. The length of its returned array is the
                            // page total shown in the caption.
                            GeneralConverter converter = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                            string[] pages = converter.ToPages(input.ToArray(), section, aset.ResultsPerPage);
                            // treffer is set from the filtered list after conversion, so a filter
                            // that removes every offer leads to the no-hits branch.
                            treffer = input.Count;
                            if (treffer > 0)
                                Invoke(new Action(() =>
                                {
                                    archivBrowser1.CurrentPage = 0;
                                    archivBrowser1.HTMLPages = pages;
                                    mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                                    archivBrowser1.Section = section;
                                }));
                            else
                            {
                                Invoke(new Action(() =>
                                {
                                    mainlabel.Text = "Keine Treffer";
                                    archivBrowser1.Empty();
                                }));
                            }
                        }
                    }
                    else if (areaText == Strings.Categorie.Literature)
                    {
                        // Literature, Finds, Museums, Forums and Others follow the same steps as
                        // trade: search, sort with the matching SortModes entry, convert to pages,
                        // count, then publish through Invoke.
                        LiteratureSearchResults l;
                        if (aset.Exact)
                        {
                            l = Literature.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                        }
                        else
                        {
                            l = Literature.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                        }
                        if (l.Successful)
                        {
                            List<LiteratureEntry> input = l.LiteratureEntrys;
                            input = Literature.Sort(input, sm.Literature);
                            GeneralConverter converter = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                            string[] pages = converter.ToPages(input.ToArray(), section, aset.ResultsPerPage);
                            // The count is taken from the result's own entry list, not from the
                            // sorted copy.
                            treffer = l.LiteratureEntrys.Count;
                            if (treffer > 0)
                                Invoke(new Action(() =>
                                {
                                    archivBrowser1.CurrentPage = 0;
                                    archivBrowser1.HTMLPages = pages;
                                    mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                                    archivBrowser1.Section = section;
                                }));
                            else
                            {
                                Invoke(new Action(() =>
                                {
                                    mainlabel.Text = "Keine Treffer";
                                    archivBrowser1.Empty();
                                }));
                            }
                        }
                    }
                    else if (areaText == Strings.Categorie.Finds)
                    {
                        FindsSearchResults f;
                        if (aset.Exact)
                        {
                            f = Finds.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                        }
                        else
                        {
                            f = Finds.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                        }
                        if (f.Successful)
                        {
                            List<FindsEntry> input = f.FindsEntry;
                            input = Finds.Sort(input, sm.Finds);
                            GeneralConverter converter = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                            string[] pages = converter.ToPages(input.ToArray(), section, aset.ResultsPerPage);
                            treffer = f.FindsEntry.Count;
                            if (treffer > 0)
                                Invoke(new Action(() =>
                                {
                                    archivBrowser1.CurrentPage = 0;
                                    archivBrowser1.HTMLPages = pages;
                                    mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                                    archivBrowser1.Section = section;
                                }));
                            else
                            {
                                Invoke(new Action(() =>
                                {
                                    mainlabel.Text = "Keine Treffer";
                                    archivBrowser1.Empty();
                                }));
                            }
                        }
                    }
                    else if (areaText == Strings.Categorie.MuseumsCollections)
                    {
                        MuseumsSearchResults m;
                        if (aset.Exact)
                        {
                            m = MuseumsCollections.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                        }
                        else
                        {
                            m = MuseumsCollections.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                        }
                        if (m.Successful)
                        {
                            List<MuseumsEntry> input = m.MuseumsEntry;
                            input = MuseumsCollections.Sort(input, sm.Museums);
                            GeneralConverter converter = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                            string[] pages = converter.ToPages(input.ToArray(), section, aset.ResultsPerPage);
                            treffer = m.MuseumsEntry.Count;
                            if (treffer > 0)
                                Invoke(new Action(() =>
                                {
                                    archivBrowser1.CurrentPage = 0;
                                    archivBrowser1.HTMLPages = pages;
                                    mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                                    archivBrowser1.Section = section;
                                }));
                            else
                            {
                                Invoke(new Action(() =>
                                {
                                    mainlabel.Text = "Keine Treffer";
                                    archivBrowser1.Empty();
                                }));
                            }
                        }
                    }
                    else if (areaText == Strings.Categorie.Forums)
                    {
                        // This local f is a FindsSearchResults-style result for forums and is
                        // separate from the Form1 variable f inside the settings lambda.
                        ForumsSearchResults f;
                        if (aset.Exact)
                        {
                            f = Forums.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                        }
                        else
                        {
                            f = Forums.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                        }
                        if (f.Successful)
                        {
                            List<ForumsEntry> input = f.ForumsEntry;
                            input = Forums.Sort(input, sm.Forums);
                            GeneralConverter converter = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                            string[] pages = converter.ToPages(input.ToArray(), section, aset.ResultsPerPage);
                            treffer = f.ForumsEntry.Count;
                            if (treffer > 0)
                                Invoke(new Action(() =>
                                {
                                    archivBrowser1.CurrentPage = 0;
                                    archivBrowser1.HTMLPages = pages;
                                    mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                                    archivBrowser1.Section = section;
                                }));
                            else
                            {
                                Invoke(new Action(() =>
                                {
                                    mainlabel.Text = "Keine Treffer";
                                    archivBrowser1.Empty();
                                }));
                            }
                        }
                    }
                    else if (areaText == Strings.Categorie.Others)
                    {
                        OthersSearchResults o;
                        if (aset.Exact)
                        {
                            o = Others.Search(section, categories, new string[] { description }, aset.DirectSearchSettings);
                        }
                        else
                        {
                            o = Others.Search(section, categories, description.Split(' '), aset.DirectSearchSettings);
                        }
                        if (o.Successful)
                        {
                            List<OthersEntry> input = o.OthersEntry;
                            input = Others.Sort(input, sm.Others);                            
                            GeneralConverter converter = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                            string[] pages = converter.ToPages(input.ToArray(), section, aset.ResultsPerPage);
                            treffer = o.OthersEntry.Count;
                            if (treffer > 0)
                                Invoke(new Action(() =>
                                {
                                    archivBrowser1.CurrentPage = 0;
                                    archivBrowser1.HTMLPages = pages;
                                    mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                                    archivBrowser1.Section = section;
                                }));
                            else
                            {
                                Invoke(new Action(() =>
                                {
                                    mainlabel.Text = "Keine Treffer";
                                    archivBrowser1.Empty();
                                }));
                            }
                        }
                    }
                }
                #endregion
            }));
            // A background thread does not keep the process alive if the application exits during
            // a search.
            te.IsBackground = true;
            te.Start();
            // Shows the loading control over the browser for the duration of the search.
            loadControl1.BringToFront();
            // The UI thread loops here and calls DoEvents. Control.Invoke waits until the UI
            // thread processes its message, so without this pumping every Invoke in the worker
            // would wait forever on the loop.
            while (te.IsAlive)
            {
                Application.DoEvents();
            }
            // Cleared only after the worker has finished, so no second search can start while
            // results are still being published.
            searching = false;
            archivBrowser1.BringToFront();
            // Covers the paths where no Invoke ran, such as an unsuccessful search or an area that
            // matched no branch; treffer is still 0 then.
            if (treffer == 0) { mainlabel.Text = "Keine Treffer"; archivBrowser1.Empty(); }
        }
        /// <summary>
        /// Paging only runs after a search with hits. CurrentPage is zero-based, so it is shown
        /// plus one; after stepping back from index 2, the caption reads page 2.
        /// </summary>
        private void previous_Click(object sender, EventArgs e)
        {
            if (treffer > 0)
            {
                archivBrowser1.PreviousPage();
                mainlabel.Text = Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1, archivBrowser1.Pages);
            }
        }

        /// <summary>
        /// Same as previous, forward. Reaching index 1 from index 0 shows page 2 of
        /// archivBrowser1.Pages.
        /// </summary>
        private void next_Click(object sender, EventArgs e)
        {
            if (treffer > 0)
            {
                archivBrowser1.NextPage();
                mainlabel.Text = Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1, archivBrowser1.Pages);
            }
        }
        /// <summary>
        /// Syncs the category box once more when the control loads, in addition to the constructor
        /// and the section text-change handler.
        /// </summary>
        private void GeneralSearchControl_Load(object sender, EventArgs e)
        {
            this.categoriesInSectionsBox1.Section = this.archivSectionsBox1.Section;
        }

        /// <summary>
        /// The hover handlers swap the search icon and lighten the paging labels while the pointer
        /// is over them, then restore the normal look on leave.
        /// </summary>
        private void search_btn_MouseEnter(object sender, EventArgs e)
        {
            search_btn.Image = Icons.SearchOver;
        }

        private void search_btn_MouseLeave(object sender, EventArgs e)
        {
            search_btn.Image = Icons.Search;
        }

        private void previous_MouseEnter(object sender, EventArgs e)
        {
            previous.ForeColor = System.Drawing.Color.White;
        }

        private void previous_MouseLeave(object sender, EventArgs e)
        {
            previous.ForeColor = System.Drawing.Color.Gray;
        }

        private void next_MouseEnter(object sender, EventArgs e)
        {
            next.ForeColor = System.Drawing.Color.White;
        }

        private void next_MouseLeave(object sender, EventArgs e)
        {
            next.ForeColor = System.Drawing.Color.Gray;
        }
        #endregion
    }
}
