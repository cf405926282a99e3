/*
 * A user control that reads trade search criteria from its input fields, runs the search on a
 * worker thread and shows the hits as paged HTML in the archive browser. Start launches Search on
 * the thread and pumps the UI message loop until that thread ends, keeping the loading overlay in
 * front meanwhile. Search reads every control and the main form's settings through Invoke, picks
 * one of three search back ends from the period combo, then filters, sorts and converts the
 * entries into pages. The hit count is written by the worker and later read by Start and the
 * paging handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NArchive;
using NArchiveHTML.HTML;
using NArchiveCoding;
using Categorie = NArchiveSet.Strings.Categorie;
using General = NArchiveSet.Strings.General;
using Infos = NArchiveSet.Strings.Infos;

namespace NewArchive
{
    public partial class TradeSearchControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The filtered and sorted entries of the last search that had hits; a search with no hits
        /// leaves it unchanged.
        /// </summary>
        public List<TradeEntry> TradeEntrys;
        /// <summary>
        /// Hit count of the latest search; while zero, the previous and next labels do nothing.
        /// </summary>
        private int treffer;
        /// <summary>
        /// True only while Start runs, so a second trigger during its DoEvents loop returns at
        /// once.
        /// </summary>
        private bool searching;

        public TradeSearchControl()
        {
            InitializeComponent();
            this.comboBox1.Text = General.All_Sysnonym;
            // Each text change in the section combo pushes the new section to the category box, so
            // its categories follow the chosen section.
            this.archivSectionsBox1.ComboBox.TextChanged += ComboBox_TextUpdate;
            // The browser and the loading overlay both fill panel1, so whichever is in front is
            // the one visible.
            this.archivBrowser1.BringToFront();
            new Main.EnterHandling(this, this.Start);
        }

        private void ComboBox_TextUpdate(object sender, EventArgs e)
        {
            this.comboBox2.Section = this.archivSectionsBox1.Section;
        }

        public void Start()
        {
            // DoEvents below can dispatch another click while a search runs; this guard keeps
            // searches from nesting.
            if (this.searching) return;
            this.searching = true;
            this.mainlabel.Text = "";
            this.treffer = 0;
            // The worker's Invoke calls are only served because this thread keeps pumping messages
            // with DoEvents; waiting with Join instead would hang on the first Invoke.
            var th = new Thread(Search);
            // A background thread does not keep the process alive if the application closes during
            // a search.
            th.IsBackground = true;
            th.Start();
            this.loadControl1.BringToFront();
            while (th.IsAlive)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            this.searching = false;

            this.archivBrowser1.BringToFront();
            // An unsuccessful search sets nothing, so treffer is still 0 here and the no-hits text
            // is shown.
            if (this.treffer == 0) { this.mainlabel.Text = "Keine Treffer"; this.archivBrowser1.Empty(); }
        }

        private void Search()
        {
            string section = "";
            string[] cat = new string[] { "" };
            // Placeholders until the Invoke below fills them; Invoke waits for the delegate, so
            // the values are set before the next step uses them.
            AllSearchSettings aset = default(AllSearchSettings);
            SortModes sm = default(SortModes);
            bool onlyCurrent = false;
            this.Invoke((Action)delegate
            {
                var fo = (Form1)System.Windows.Forms.Application.OpenForms["Form1"];
                aset = fo.GetAllSearchSettings();
                sm = fo.GetSortModes();
                onlyCurrent = fo.OnlyCurrent;
            });
            this.archivBrowser1.Invoke((Action)delegate
            {
                section = this.archivSectionsBox1.Section;

            });
            this.comboBox2.Invoke((Action)delegate
            {
                cat = new string[] { this.comboBox2.Categorie };
                // With sub-variants enabled, the single category becomes the list from
                // Main.GetVariants, using the section read by the previous Invoke, so that one
                // must run first.
                if (aset.AddSubVariants)
                {
                    cat = Main.GetVariants(section, this.comboBox2.Categorie);
                }
            });
            string currency = "";
            string combotext = General.All_Sysnonym;
            string seller = "", auction = "", lot = "", description = "", comment = "";
            int day = 0, month = 0, year = 0;
            double estimate = 0, startprice = 0, result = 0;
            this.panel4.Invoke((Action)delegate
            {
                // Currency is only taken when the combo text is black; in any other colour it
                // stays empty.
                if (this.currency_txt.ForeColor == System.Drawing.Color.Black)
                {
                    currency = this.currency_txt.Text;
                }

                combotext = this.comboBox1.Text;
                seller = this.seller_txt.StringValue;
                auction = this.auction_txt.StringValue;
                lot = this.lot_txt.StringValue;
                day = this.dateControl1.Day;
                month = this.dateControl1.Month;
                year = this.dateControl1.Year;
                estimate = this.estimate_txt.DoubleValue;
                startprice = this.startprice_txt.DoubleValue;
                result = this.result_txt.DoubleValue;
                description = this.description_txt.StringValue;
                comment = this.comment_txt.StringValue;
            });
            TradeSearchResults results;
            // Period text selects the back end: T2000 uses Trade, T1999 uses OldTrade, and any
            // other text, including the all-synonym, uses GeneralTrade.
            if (combotext == Categorie.T2000)
            {
                // Exact passes each text field whole as a one-element array; otherwise fields are
                // split on spaces, e.g. "old coin" becomes {"old", "coin"} and an empty field
                // becomes {""}.
                if (aset.Exact)
                {
                    results = Trade.Search(section, cat, new[] { seller }, new[] { auction }, new[] { lot }, day, month, year, estimate, startprice, result, currency, new[] { description }, new[] { comment }, aset.DirectSearchSettings);
                }
                else
                {
                    results = Trade.Search(section, cat, seller.Split(' '), auction.Split(' '), lot.Split(' '), day, month, year, estimate, startprice, result, currency, description.Split(' '), comment.Split(' '), aset.DirectSearchSettings);
                }
            }
            else if (combotext == Categorie.T1999)
            {
                if (aset.Exact)
                {
                    results = OldTrade.Search(section, cat, new[] { seller }, new[] { auction }, new[] { lot }, day, month, year, estimate, startprice, result, currency, new[] { description }, new[] { comment }, aset.DirectSearchSettings);
                }
                else
                {
                    results = OldTrade.Search(section, cat, seller.Split(' '), auction.Split(' '), lot.Split(' '), day, month, year, estimate, startprice, result, currency, description.Split(' '), comment.Split(' '), aset.DirectSearchSettings);
                }
            }
            else
            {
                if (aset.Exact)
                {
                    results = GeneralTrade.Search(section, cat, new[] { seller }, new[] { auction }, new[] { lot }, day, month, year, estimate, startprice, result, currency, new[] { description }, new[] { comment }, aset.DirectSearchSettings);
                }
                else
                {
                    results = GeneralTrade.Search(section, cat, seller.Split(' '), auction.Split(' '), lot.Split(' '), day, month, year, estimate, startprice, result, currency, description.Split(' '), comment.Split(' '), aset.DirectSearchSettings);
                }
            }

            // On failure nothing on screen changes and treffer stays 0 for Start to report.
            if (results.Successful)
            {

                List<TradeEntry> tel = results.TradeEntrys;
                if (onlyCurrent)
                {
                    // The current-offer filter runs before sorting, so the count and pages reflect
                    // the filtered list.
                    tel = Trade.SelectCurrentOffers(tel);
                }
                tel = GeneralTrade.Sort(tel, sm.Trade);
                var cv = new GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                var pages = cv.ToPages(tel.ToArray(), section, aset.ResultsPerPage);
                // Written on the worker thread; Start reads it only after the thread has ended.
                treffer = tel.Count;
                if (treffer > 0)
                    this.Invoke((Action)delegate
                    {
                        // The info line starts at page 1 of pages.Length, matching CurrentPage
                        // reset to 0.
                        this.mainlabel.Text = Infos.SearchInfo(treffer, 1, pages.Length);
                        this.archivBrowser1.CurrentPage = 0;
                        this.archivBrowser1.HTMLPages = pages;
                        this.archivBrowser1.Section = section;
                        this.TradeEntrys = tel;
                    });
                else
                {
                    this.Invoke((Action)delegate
                    {
                        this.mainlabel.Text = "Keine Treffer";
                        this.archivBrowser1.Empty();
                    });
                }
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            this.Start();
        }

        private void previous_Click(object sender, EventArgs e)
        {
            // Paging is ignored until a search has produced hits.
            if (this.treffer > 0)
            {
                this.archivBrowser1.PreviousPage();
                // CurrentPage is zero-based, so 1 is added for display; moving from page 0 shows
                // page 2.
                this.mainlabel.Text = Infos.SearchInfo(treffer, this.archivBrowser1.CurrentPage + 1, this.archivBrowser1.Pages);
            }
        }

        private void next_Click(object sender, EventArgs e)
        {
            if (this.treffer > 0)
            {
                this.archivBrowser1.NextPage();
                this.mainlabel.Text = Infos.SearchInfo(treffer, this.archivBrowser1.CurrentPage + 1, this.archivBrowser1.Pages);
            }
        }

        private void TradeSearchControl_Load(object sender, EventArgs e)
        {
            // Syncs the category box with the section once at load, before any text change fires
            // the handler.
            this.comboBox2.Section = this.archivSectionsBox1.Section;
        }

        private void archivSectionsBox1_Load(object sender, EventArgs e)
        {

        }

        private void button1_MouseEnter(object sender, System.EventArgs e)
        {
            // Hover swaps in the highlighted search icon; MouseLeave restores the normal one.
            this.button1.Image = Icons.SearchOver;
        }

        private void button1_MouseLeave(object sender, System.EventArgs e)
        {
            this.button1.Image = Icons.Search;
        }

        private void next_MouseEnter(object sender, EventArgs e)
        {
            // White on hover and gray on leave, mirroring the search icon's hover effect.
            this.next.ForeColor = System.Drawing.Color.White;
        }

        private void next_MouseLeave(object sender, EventArgs e)
        {
            this.next.ForeColor = System.Drawing.Color.Gray;
        }

        private void previous_MouseEnter(object sender, EventArgs e)
        {
            this.previous.ForeColor = System.Drawing.Color.White;
        }

        private void previous_MouseLeave(object sender, EventArgs e)
        {
            this.previous.ForeColor = System.Drawing.Color.Gray;
        }
    }
}
