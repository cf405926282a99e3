/*
 * Runs a finds search from the entry fields and shows the hits as paged HTML in the browser. Start
 * runs SearchProcedure on a background thread and keeps the message loop going until that thread
 * ends, with the load control in front meanwhile. SearchProcedure reads the settings and field
 * values through Invoke, runs Finds.Search, sorts the hits, turns them into HTML pages and hands
 * the pages to archivBrowser1 on the UI thread. treffer holds the hit count, which Start and the
 * paging handlers read afterwards, and searching stops a second search from starting while one
 * runs.
 */
using NArchive;
using NArchiveCoding;
using NArchiveForms;
using NArchiveSet;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace NewArchive
{
    public partial class FindsSearchControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Hit count of the last search, written by the worker thread and read on the UI thread;
        /// zero turns off paging.
        /// </summary>
        int treffer = 0;
        bool searching = false;

        public void Start()
        {
            // Application.DoEvents below can deliver another click that calls Start again; this
            // flag stops a second worker thread from starting.
            if (this.searching) return;
            this.searching = true;
            this.mainlabel.Text = "";
            this.treffer = 0;

            Thread thread = new Thread(new ThreadStart(SearchProcedure));
            thread.IsBackground = true;
            thread.Start();
            this.loadControl1.BringToFront();

            // The loop keeps handling messages instead of blocking with Join, because the Invoke
            // calls in SearchProcedure wait for the UI thread and would never run if it were
            // blocked.
            while (thread.IsAlive)
            {
                Application.DoEvents();
            }
            this.searching = false;
            this.archivBrowser1.BringToFront();
            // If the search is not successful, the worker never sets treffer, so it stays 0 and
            // the no-hits text is shown here too.
            if (this.treffer == 0) { this.mainlabel.Text = "Keine Treffer"; this.archivBrowser1.Empty(); }
        }

        private void SearchProcedure()
        {
            AllSearchSettings aset = new AllSearchSettings();
            SortModes sm = new SortModes();

            string section = "";
            string[] cat = new string[] { "" };
            // Settings come from the open form named Form1, so that form must be open during a
            // search.
            this.Invoke(new Action(delegate ()
            {
                Form1 form1 = (Form1)Application.OpenForms["Form1"];
                aset = form1.GetAllSearchSettings();
                sm = form1.GetSortModes();
            }));

            this.archivBrowser1.Invoke(new Action(delegate ()
            {
                section = this.archivSectionsBox1.Section;
            }));
            string designation = "", place = "", date = "", editing = "", finddescription = "", coindescription = "", comment = "";
            int year = 0;
            // Controls are only read inside Invoke, on the UI thread. cat starts as the one chosen
            // category; with AddSubVariants it becomes the variants for the section and category.
            this.comboBox2.Invoke(new Action(delegate ()
            {
                cat = new string[] { this.comboBox2.Categorie };
                if (aset.AddSubVariants) { cat = NArchive.Main.GetVariants(section, this.comboBox2.Categorie); }
                designation = this.designation_txt.StringValue;
                place = this.place_txt.StringValue;
                date = this.date_txt.StringValue;
                year = Convert.ToInt32(this.year_txt.Value);
                editing = this.editing_txt.StringValue;
                finddescription = this.finddescription_txt.StringValue;
                coindescription = this.coindescription_txt.StringValue;
                comment = this.comment_txt.StringValue;
            }));

            FindsSearchResults objektSearchResults;
            // Exact passes each field as one whole term. Otherwise each field is split on spaces,
            // so "Rom Gold" becomes ["Rom", "Gold"]. An empty field gives [""] in both cases.
            if (aset.Exact)
            {
                objektSearchResults = Finds.Search(section, cat,
                        new string[] { designation }, new string[] { place }, new string[] { date }, year, new string[] { editing }, new string[] { finddescription }, new string[] { coindescription }, new string[] { comment },
                        aset.DirectSearchSettings);
            }
            else
            {
                objektSearchResults = Finds.Search(section, cat,
                        designation.Split(' '), place.Split(' '), date.Split(' '), year, editing.Split(' '), finddescription.Split(' '), coindescription.Split(' '), comment.Split(' '),
                        aset.DirectSearchSettings);
            }

            if (objektSearchResults.Successful)
            {
                List<FindsEntry> findsEntry = objektSearchResults.FindsEntry;
                findsEntry = Finds.Sort(findsEntry, sm.Finds);

                NArchiveHTML.HTML.GeneralConverter hc = new NArchiveHTML.HTML.GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);

                string[] pages = hc.ToPages(findsEntry.ToArray(), section, aset.ResultsPerPage);

                // The count comes from the search result's list; pages.Length gives the page
                // total, shown as page 1 of pages.Length.
                this.treffer = objektSearchResults.FindsEntry.Count;
                if (this.treffer > 0) { this.Invoke(new Action(delegate() { this.mainlabel.Text = Strings.Infos.SearchInfo(this.treffer, 1, pages.Length); this.archivBrowser1.CurrentPage = 0; this.archivBrowser1.HTMLPages = pages; this.archivBrowser1.Section = section; })); }
                else { this.Invoke(new Action(delegate () { this.mainlabel.Text = "Keine Treffer"; this.archivBrowser1.Empty(); })); }
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            this.Start();
        }

        private void previous_Click(object sender, EventArgs e)
        {
            if (this.treffer > 0)
            {
                this.archivBrowser1.PreviousPage();
                // CurrentPage counts from zero, so 1 is added for the page number shown.
                this.mainlabel.Text = Strings.Infos.SearchInfo(this.treffer, this.archivBrowser1.CurrentPage + 1, this.archivBrowser1.Pages);
            }
        }

        private void next_Click(object sender, EventArgs e)
        {
            if (this.treffer > 0)
            {
                this.archivBrowser1.NextPage();
                this.mainlabel.Text = Strings.Infos.SearchInfo(this.treffer, this.archivBrowser1.CurrentPage + 1, this.archivBrowser1.Pages);
            }
        }

        #region oberfläche

        private void archivSectionsBox1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {
            // Swaps to the hover icon; MouseLeave puts the normal icon back.
            this.button1.Image = NArchive.Icons.SearchOver;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.button1.Image = NArchive.Icons.Search;
        }

        private void previous_MouseEnter(object sender, EventArgs e)
        {
            // Labels turn white under the mouse and go back to gray when it leaves.
            this.previous.ForeColor = Color.White;
        }

        private void previous_MouseLeave(object sender, EventArgs e)
        {
            this.previous.ForeColor = Color.Gray;
        }

        private void next_MouseEnter(object sender, EventArgs e)
        {
            this.next.ForeColor = Color.White;
        }

        private void next_MouseLeave(object sender, EventArgs e)
        {
            this.next.ForeColor = Color.Gray;
        }

        #endregion
        
    }
}
