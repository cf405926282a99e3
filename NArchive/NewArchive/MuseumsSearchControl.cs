/*
 * Runs a museums and collections search for the selected section, category and five text fields,
 * and shows the results as HTML pages in the embedded archive browser. Start launches Search on a
 * background thread and keeps pumping UI messages until it ends, with the loading overlay on top
 * in the meantime. Search reads every input through Invoke, queries MuseumsCollections, sorts the
 * hits, converts them into pages and hands those to the browser. The previous and next labels then
 * page through those results. Start is called by the search picture box and by the Enter handling
 * set up in the constructor.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NArchive;
using NArchiveCoding;
using NArchiveSet;
using NArchiveHTML.HTML;

using System.Drawing;
using System.Resources;

using NArchiveForms;
using System.Drawing.Drawing2D;

namespace NewArchive
{
    public partial class MuseumsSearchControl : UserControl
    {
        /// <summary>
        /// Hit count of the last search. Search sets it on the worker thread, and Start and the
        /// paging handlers read it once that thread has ended.
        /// </summary>
        int treffer = 0;
        /// <summary>
        /// Stops a second Start while one is running. Enter or a click can re-enter Start through
        /// DoEvents.
        /// </summary>
        bool searching = false;
        public MuseumsSearchControl()
        {
            InitializeComponent();
            this.SetStyle(
       ControlStyles.UserPaint |
       ControlStyles.AllPaintingInWmPaint |
       ControlStyles.OptimizedDoubleBuffer,
       true);
            // Keeps the category box bound to the chosen section, both at start and whenever the
            // section box text changes.
            this.comboBox2.Section = this.archivSectionsBox1.Section;
            this.archivSectionsBox1.ComboBox.TextChanged += ComboBox_TextUpdate;
            this.archivBrowser1.BringToFront();
          // Pressing Enter in this control starts a search, just as the search icon does.
          new Main.EnterHandling(this, delegate
          {
              this.Start();
          });
        }
        private void ComboBox_TextUpdate(object sender, EventArgs e)
        {
            this.comboBox2.Section = this.archivSectionsBox1.Section;
        }
        public void Start()
        {
            if (this.searching) return;
            this.searching = true;
            

            this.mainlabel.Text = "";
            // Reset first, so a search that fails or finds nothing leaves 0 and Start shows "Keine
            // Treffer" afterwards.
            this.treffer = 0;

           
            Thread thread = new Thread(new ThreadStart(Search));
            thread.IsBackground = true;
            thread.Start();

            this.loadControl1.BringToFront();
            // Busy-waits on the UI thread, which keeps the window responsive and lets the Invoke
            // calls inside Search be served; blocking with Join here would hang on the first
            // Invoke.
            while (thread.IsAlive){
                Application.DoEvents();
            }
            this.searching = false;
            this.archivBrowser1.BringToFront() ;
            // Also covers an unsuccessful result, where Search touches no UI at all.
            if (this.treffer == 0) { this.mainlabel.Text = "Keine Treffer"; this.archivBrowser1.Empty(); }

        }


        private void button1_Click_1(object sender, EventArgs e)
        {

            Start();
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the worker thread, so every control and form read goes through Invoke.
        /// </summary>
        private void Search()
        {
            AllSearchSettings setting = new AllSearchSettings();
            SortModes smodes = new SortModes();
            string section = "";
            
            // Takes the search and sort settings from the open main form, which must be registered
            // under the name "Form1".
            this.Invoke(new Action(delegate{

                Form1 f2 = (Form1)Application.OpenForms["Form1"];
           
                setting = f2.GetAllSearchSettings();
                smodes = f2.GetSortModes();
            }));

            archivBrowser1.Invoke(new Action(delegate {
                section = archivSectionsBox1.Section;
            }));

            string[] cat = new string[] { "" };
            string museum = "", place = "", publications = "", description = "", comment = "";
            comboBox2.Invoke(new Action(delegate {
                 cat = new string[] { comboBox2.Categorie };
                    // With AddSubVariants on, the single category is replaced by its variants from
                    // Main.GetVariants.
                    if (setting.AddSubVariants)
                        cat = Main.GetVariants(section, comboBox2.Categorie);
                museum = museum_txt.StringValue;
                place = place_txt.StringValue;
                publications = publications_txt.StringValue;
                description = description_txt.StringValue;
                comment = comment_txt.StringValue;
            }));
           
            MuseumsSearchResults results;

            // In exact mode each field is one whole term. Otherwise it is split on single spaces:
            // "Alte Pinakothek" becomes ["Alte", "Pinakothek"], and an empty field becomes [""].
            if (setting.Exact)
            {
                results = MuseumsCollections.Search(section, cat, new string[] { museum }, new string[] { place }, new string[] { publications }, new string[] { description }, new string[] { comment }, setting.DirectSearchSettings);
            }
            else
            {
                results = MuseumsCollections.Search(section, cat, museum.Split(' '), place.Split(' ') , publications.Split(' '),
                     description.Split(' '),  comment.Split(' '), setting.DirectSearchSettings);
               
            }

           
           

            // An unsuccessful search changes neither treffer nor the browser.
            if (results.Successful)
            {
               var e = MuseumsCollections.Sort(results.MuseumsEntry, smodes.Museums);
               

                GeneralConverter converter = new GeneralConverter(setting.HTMLMainSet, setting.HTMLSet);
                string[] pages = converter.ToPages(e.ToArray(), section, setting.ResultsPerPage);
                // The count comes from the unsorted list, which holds the same entries as the
                // sorted one.
                treffer = results.MuseumsEntry.Count;

                // The label shows page 1 of pages.Length, and the browser is reset to page 0
                // before it gets the new pages.
                if (treffer > 0) Invoke(new Action(delegate {
                    mainlabel.Text = Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                    archivBrowser1.CurrentPage = 0;
                    archivBrowser1.HTMLPages = pages;
                    archivBrowser1.Section = section;
                }));
                else
                {
                    Invoke(new Action(delegate {
                        mainlabel.Text = "Keine Treffer";
                        archivBrowser1.Empty();

                    }));
                }

              

            }

        }





        private void MuseumsSearchControl_Load(object sender, EventArgs e)
        {

        }



        private void previous_Click(object sender, EventArgs e)
        {
            if (treffer > 0)
            {
                archivBrowser1.PreviousPage();
                // CurrentPage counts from 0, so 1 is added for display: CurrentPage 2 of 5 pages
                // shows as page 3 of 5.
                mainlabel.Text = Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1, archivBrowser1.Pages);
            }
        }

        private void next_Click(object sender, EventArgs e)
        {
            if (treffer > 0)
            {
                archivBrowser1.NextPage();
                mainlabel.Text = Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1, archivBrowser1.Pages);
            }
        }
        /// <summary>
        /// Hover feedback: the icon switches to its highlighted image and back when the mouse
        /// leaves.
        /// </summary>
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
