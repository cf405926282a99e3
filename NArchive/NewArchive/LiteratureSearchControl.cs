/*
 * Runs a literature search from the filter fields set up in InitializeComponent and shows the hits
 * as HTML pages in archivBrowser1. Start runs Search on a background thread and pumps the message
 * loop until that thread ends, with loadControl1 in front meanwhile. Search reads every control
 * and writes every result through Invoke, so all control access stays on the UI thread. The fields
 * treffer and searching carry the hit count and the busy state between Start, Search and the
 * paging handlers, and paging only acts after a search has found hits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NArchiveHTML;
using NArchive;
using NArchiveCoding;
using System.Threading;

namespace NewArchive
{
    public partial class LiteratureSearchControl : UserControl
    {
        /// <summary>
        /// Hit count of the last search, written by Search on the worker thread and read after it
        /// ends; zero disables previous/next paging.
        /// </summary>
        int treffer = 0;
        /// <summary>
        /// Re-entrancy guard: DoEvents in Start lets another click or Enter call Start again
        /// mid-search, and this flag makes that call return at once.
        /// </summary>
        bool searching = false;
        public LiteratureSearchControl()
        {
            InitializeComponent();
            // Keeps comboBox2 on the same section as archivSectionsBox1, now and on every text
            // change of that box.
            comboBox2.Section = archivSectionsBox1.Section;
            archivSectionsBox1.ComboBox.TextChanged += ComboBox_TextUpdate;
            archivBrowser1.BringToFront();
            new Main.EnterHandling(this, Start);
        }
        void ComboBox_TextUpdate(object sender, EventArgs e)
        {
            comboBox2.Section = archivSectionsBox1.Section;
        }

        public void Start()
        {
            if (searching) return;
            searching = true;
            mainlabel.Text = "";
            treffer = 0;
            // Search must run off the UI thread, yet its Invoke calls need the UI thread free to
            // process them; Join here would block that thread and deadlock, so the loop pumps
            // messages with DoEvents instead.
            Thread th = new Thread(new ThreadStart(Search));
            th.IsBackground = true;
            th.Start();
            loadControl1.BringToFront();
            while (th.IsAlive)
            {
                Application.DoEvents();
            }
            searching = false;
            archivBrowser1.BringToFront();
            // treffer also stays 0 when the search is not successful, because Search then sets
            // nothing; this line covers that case too.
            if (treffer == 0) { mainlabel.Text = "Keine Treffer"; archivBrowser1.Empty(); }
        }
        private void Search()
        {
            string section = "";
            string[] cat = { "" };
            AllSearchSettings aset = new AllSearchSettings();
            SortModes sm = new SortModes();
            this.Invoke(new Action(delegate
            {
                // Search settings and sort modes are read on the UI thread from the open form
                // named "Form1".
                Form1 frm1 = (Form1)Application.OpenForms["Form1"];
                aset = frm1.GetAllSearchSettings();
                sm = frm1.GetSortModes();
            }
            ));
            archivSectionsBox1.Invoke(new Action(delegate
            {
                section = archivSectionsBox1.Section;
            }
            ));
            string author = "", essay = "", publishedin = "", publicationplace = "", editor = "", publishing_company = "", page = "", date = "", description = "", comment = "";
            int year = 0;
            comboBox2.Invoke(new Action(delegate
            {
                cat = new string[] { comboBox2.Categorie };
                // With AddSubVariants, the single chosen category is replaced by the list
                // Main.GetVariants returns for this section and category.
                if (aset.AddSubVariants)
                {
                    cat = Main.GetVariants(section, comboBox2.Categorie);
                }
                author = author_txt.StringValue;
                essay = essay_txt.StringValue;
                publishedin = publishedin_txt.StringValue;
                publicationplace = publicationplace_txt.StringValue;
                editor = editor_txt.StringValue;
                publishing_company = publishing_company_txt.StringValue;
                page = page_txt.StringValue;
                date = date_txt.StringValue;
                // NumericUpDown value is 0 to 3000 here, with no decimal places, so the conversion
                // keeps the whole number.
                year = Convert.ToInt32(year_txt.Value);
                description = description_txt.StringValue;
                comment = comment_txt.StringValue;
            }
            ));

            LiteratureSearchResults sr;
            // Exact passes each field whole as one term; otherwise fields split on single spaces,
            // e.g. "Karl Marx" gives two terms, and an empty field gives one empty term either
            // way.
            if (aset.Exact)
                sr = Literature.Search(section,
                    cat, new string[] { author },
                    new string[] { essay },
                    new string[] { publishedin },
                    new string[] { publicationplace },
                    new string[] { editor },
                    new string[] { publishing_company },
                    new string[] {
                        page }, new string[] { date},
                        year, new string[] { description }, new string[] {
                    comment}, aset.DirectSearchSettings);
            else
                sr = Literature.Search(section,
                cat, author.Split(' '),
                essay.Split(' '),
                    publishedin.Split(' '), publicationplace.Split(' '), editor.Split(' '),
                    publishing_company.Split(' '), page.Split(' '),
                    date.Split(' '),
                    year, description.Split(' '),
                    comment.Split(' '), aset.DirectSearchSettings);

            if (sr.Successful)
            {
                List<LiteratureEntry> les = sr.LiteratureEntrys;
                // Sorting happens before paging, so the page order follows the user's literature
                // sort mode.
                les = Literature.Sort(les, sm.Literature);
                NArchiveHTML.HTML.GeneralConverter gc = new NArchiveHTML.HTML.GeneralConverter(
                        aset.HTMLMainSet, aset.HTMLSet);
                // ResultsPerPage entries per page; pages.Length is the page count shown in the
                // label.
                string[] pages = gc.ToPages(les.ToArray(), section, aset.ResultsPerPage);
                treffer = sr.LiteratureEntrys.Count;
                if (treffer > 0)
                    this.Invoke(new Action(delegate
                    {
                        // Label reports page 1; CurrentPage is reset to 0 before the new pages are
                        // assigned so the browser starts at the first page.
                        mainlabel.Text = NArchiveSet.Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                        archivBrowser1.CurrentPage = 0;
                        archivBrowser1.HTMLPages = pages;
                        archivBrowser1.Section = section;
                    }
                    ));
                else
                {
                    this.Invoke(new Action(delegate
                    {
                        mainlabel.Text = "Keine Treffer";
                        archivBrowser1.Empty();
                    }
                    ));
                }
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Start();
        }

        private void previous_Click(object sender, EventArgs e)
        {
            // CurrentPage is zero-based, so the label adds 1 for display, matching the 1 shown
            // right after a search.
            if (treffer > 0)
            {
                archivBrowser1.PreviousPage();
                mainlabel.Text = NArchiveSet.Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1,
                    archivBrowser1.Pages);
            }
        }

        private void next_Click(object sender, EventArgs e)
        {
            if (treffer > 0)
            {
                archivBrowser1.NextPage();
                mainlabel.Text = NArchiveSet.Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1,
                    archivBrowser1.Pages);
            }
        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {
            button1.Image = Icons.SearchOver;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            button1.Image = Icons.Search;
        }

        private void previous_MouseEnter(object sender, EventArgs e)
        {
            // Arrow labels turn white on hover and return to the designer's gray on leave.
            previous.ForeColor = Color.White;
        }

        private void previous_MouseLeave(object sender, EventArgs e)
        {
            previous.ForeColor = Color.Gray;
        }

        private void next_MouseEnter(object sender, EventArgs e)
        {
            next.ForeColor = Color.White;
        }

        private void next_MouseLeave(object sender, EventArgs e)
        {
            next.ForeColor = Color.Gray;
        }
    }
}
