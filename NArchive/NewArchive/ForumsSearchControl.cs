/*
 * A user control collects forum search criteria, runs the search on a background thread while the
 * UI thread keeps pumping messages, and shows the hits as paged HTML in a browser control. Start
 * sets a busy flag, launches Search, brings a loading overlay to the front, and waits for the
 * thread to end. Search reads settings and field values through Invoke, calls Forums.Search, sorts
 * the entries, renders them into pages and stores the hit count in treffer. The previous and next
 * handlers rely on that count. A second form draws a dictionary of counts as a doughnut chart,
 * with hover tooltips and the summed total drawn over the chart area.
 */
using NArchive;
using NArchiveCoding;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NArchiveSet;
using NArchiveHTML.HTML;

namespace NewArchive
{
    public class ForumsSearchControl : UserControl
    {
        /// <summary>
        /// Hit count of the last search. The search thread writes it; Start and the paging handlers
        /// read it, and 0 means there are no results to show or page through.
        /// </summary>
        int treffer = 0;
        /// <summary>
        /// Guards Start against re-entry, because the DoEvents loop lets another click reach Start
        /// while a search is still running.
        /// </summary>
        bool searching = false;

        public ForumsSearchControl()
        {
            InitializeComponent();

            // Gives the category box the currently selected section so that its categories belong
            // to it. ComboBox_TextUpdate repeats this each time the section text changes.
            comboBox2.Section = archivSectionsBox1.Section;
            archivSectionsBox1.ComboBox.TextChanged += ComboBox_TextUpdate;

            archivBrowser1.BringToFront();

            new Main.EnterHandling(this, Start);
        }

        private void ComboBox_TextUpdate(object sender, EventArgs e)
        {
            comboBox2.Section = archivSectionsBox1.Section;
        }

        public void Start()
        {
            if (searching) return;
            searching = true;
            mainlabel.Text = "";
            // Reset before the thread starts, so a failed search (Successful false) leaves 0 and
            // Start then shows "Keine Treffer" instead of a stale count.
            treffer = 0;

            Thread t = new Thread(Search);
            // A background thread does not keep the process alive if the window closes mid-search.
            t.IsBackground = true;
            t.Start();
            loadControl1.BringToFront();

            // Pumping messages is required here: Search calls Invoke back onto this UI thread, and
            // those calls would never run if this thread simply blocked until the worker finished.
            while (t.IsAlive) { Application.DoEvents(); }
            searching = false;

            archivBrowser1.BringToFront();
            // Reached both when the search found nothing and when it failed, since treffer stays 0
            // in either case.
            if (treffer == 0) { mainlabel.Text = "Keine Treffer"; archivBrowser1.Empty(); }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Start();
        }

        private void previous_Click(object sender, EventArgs e)
        {
            // CurrentPage is zero-based, hence the +1 for display: after a new search it is 0 and
            // the label shows page 1 of Pages.
            if (treffer > 0)
            {
                archivBrowser1.PreviousPage();
                mainlabel.Text = NArchiveSet.Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1, archivBrowser1.Pages);
            }
        }

        private void next_Click(object sender, EventArgs e)
        {
            if (treffer > 0)
            {
                archivBrowser1.NextPage();
                mainlabel.Text = NArchiveSet.Strings.Infos.SearchInfo(treffer, archivBrowser1.CurrentPage + 1, archivBrowser1.Pages);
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

        /// <summary>
        /// Runs on the worker thread, so every read of a control or of the main form goes through
        /// Invoke. The locals below hold the values until the marshalled delegates fill them.
        /// </summary>
        private void Search()
        {
            AllSearchSettings aset = new AllSearchSettings();
            SortModes sm = new SortModes();
            string section = "";

            Invoke(
                (Action)(
                    () =>
                    {
                        // The form is looked up by its name among the open forms, and its current
                        // search settings and sort modes replace the defaults created above.
                        Form1 f = (Form1)Application.OpenForms["Form1"];
                        aset = f.GetAllSearchSettings();
                        sm = f.GetSortModes();
                    }
                )
            );

            archivBrowser1.Invoke(
                (Action)(() => section = archivSectionsBox1.Section)
            );
            
            string[] cat = new string[] { "" };
            string forum = "", member = "", contributiontitle = "", contribution = "", answers = "", comment = "";
            int year = 0, month = 0, day = 0;
            comboBox2.Invoke((Action)(() =>
            {
                cat = new string[] { comboBox2.Categorie };

                // With sub-variants on, the single chosen category is replaced by the list
                // Main.GetVariants returns for the section and that category.
                if (aset.AddSubVariants)
                {
                    cat = Main.GetVariants(section, comboBox2.Categorie);
                }
                forum = forum_txt.StringValue;
                member = member_txt.StringValue;
                year = dateControl1.Year;
                month = dateControl1.Month;
                day = dateControl1.Day;
                contributiontitle = contributiontitle_txt.StringValue;
                contribution = contribution_txt.StringValue;
                answers = answers_txt.StringValue;
                comment = comment_txt.StringValue;
            }));

            ForumsSearchResults fsr;
            
            // Exact mode passes each field's whole text as a one-element array. Otherwise the text
            // is split on single spaces, so "alte Münze" becomes ["alte","Münze"] and a double
            // space adds an empty string. An empty field becomes [""] in both modes.
            if (aset.Exact)
            {
                fsr = Forums.Search(
                section,
                    cat,
                    new string[] { forum },
                    new string[] { member },
                    year,
                    month,
                    day,
                    new string[] { contributiontitle },
                    new string[] { contribution },
                    new string[] { answers },
                    new string[] { comment },
                    aset.DirectSearchSettings
                );
            }
            else
            {
                fsr = Forums.Search(
                    section,
                    cat,
                    forum.Split(' '),
                    member.Split(' '),
                    year,
                    month,
                    day,
                    contributiontitle.Split(' '),
                    contribution.Split(' '),
                    answers.Split(' '),
                    comment.Split(' '),
                    aset.DirectSearchSettings
                );
            }

            // On failure nothing on screen is touched here, and Start reports no hits because
            // treffer stayed 0.
            if (fsr.Successful)
            {
                List<ForumsEntry> entries = fsr.ForumsEntry;

                // Sorting happens before paging so that the page order follows the chosen forum
                // sort mode.
                entries = Forums.Sort(entries, sm.Forums);

                NArchiveHTML.HTML.GeneralConverter gc = new NArchiveHTML.HTML.GeneralConverter(aset.HTMLMainSet, aset.HTMLSet);
                // Each page holds at most ResultsPerPage entries, e.g. 45 entries at 20 per page
                // give 3 pages.
                string[] pages = gc.ToPages(entries.ToArray(), section, aset.ResultsPerPage);
                // Taken from the original result list; Start reads it only after this thread has
                // ended.
                treffer = fsr.ForumsEntry.Count;

                if (treffer > 0)
                    Invoke((Action)(() =>
                    {
                        mainlabel.Text = NArchiveSet.Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                        // The page index is reset before the new pages are assigned, so the
                        // browser starts at the first page of the new result.
                        archivBrowser1.CurrentPage = 0;
                        archivBrowser1.HTMLPages = pages;
                        archivBrowser1.Section = section;
                    }
                    ));
                else
                {
                    Invoke((Action)(() =>
                    {
                        mainlabel.Text = "Keine Treffer";
                        archivBrowser1.Empty();
                    }
                    ));
                }
            }
        }
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ForumsSearchControl));
            this.panel5 = new System.Windows.Forms.Panel();
            this.mainlabel = new System.Windows.Forms.Label();
            this.next = new System.Windows.Forms.Label();
            this.previous = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comment_txt = new NArchive.GeneralTextBox();
            this.answers_txt = new NArchive.GeneralTextBox();
            this.contribution_txt = new NArchive.GeneralTextBox();
            this.contributiontitle_txt = new NArchive.GeneralTextBox();
            this.dateControl1 = new NArchiveForms.DateControl();
            this.member_txt = new NArchive.GeneralTextBox();
            this.forum_txt = new NArchive.GeneralTextBox();
            this.comboBox2 = new NArchiveForms.CategoriesInSectionsBox();
            this.archivSectionsBox1 = new NArchiveForms.ArchivSectionsBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.loadControl1 = new NArchiveForms.LoadControl();
            this.archivBrowser1 = new NArchive.ArchivBrowser();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.mainlabel);
            this.panel5.Controls.Add(this.next);
            this.panel5.Controls.Add(this.previous);
            this.panel5.Location = new System.Drawing.Point(0, 98);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(968, 19);
            this.panel5.TabIndex = 26;
            // 
            // mainlabel
            // 
            this.mainlabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainlabel.Location = new System.Drawing.Point(220, 3);
            this.mainlabel.Name = "mainlabel";
            this.mainlabel.Size = new System.Drawing.Size(508, 13);
            this.mainlabel.TabIndex = 2;
            this.mainlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // next
            // 
            this.next.Dock = System.Windows.Forms.DockStyle.Right;
            this.next.ForeColor = System.Drawing.Color.Gray;
            this.next.Location = new System.Drawing.Point(780, 0);
            this.next.Name = "next";
            this.next.Size = new System.Drawing.Size(188, 19);
            this.next.TabIndex = 1;
            this.next.Text = ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";
            this.next.Click += new System.EventHandler(this.next_Click);
            this.next.MouseEnter += new System.EventHandler(this.next_MouseEnter);
            this.next.MouseLeave += new System.EventHandler(this.next_MouseLeave);
            // 
            // previous
            // 
            this.previous.Dock = System.Windows.Forms.DockStyle.Left;
            this.previous.ForeColor = System.Drawing.Color.Gray;
            this.previous.Location = new System.Drawing.Point(0, 0);
            this.previous.Name = "previous";
            this.previous.Size = new System.Drawing.Size(188, 19);
            this.previous.TabIndex = 0;
            this.previous.Text = "<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<";
            this.previous.Click += new System.EventHandler(this.previous_Click);
            this.previous.MouseEnter += new System.EventHandler(this.previous_MouseEnter);
            this.previous.MouseLeave += new System.EventHandler(this.previous_MouseLeave);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.Image = NArchive.Icons.Search;
            this.button1.Location = new System.Drawing.Point(869, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(77, 77);
            this.button1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.button1.TabIndex = 12;
            this.button1.TabStop = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(946, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(22, 77);
            this.panel7.TabIndex = 11;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.Controls.Add(this.comment_txt);
            this.panel4.Controls.Add(this.answers_txt);
            this.panel4.Controls.Add(this.contribution_txt);
            this.panel4.Controls.Add(this.contributiontitle_txt);
            this.panel4.Controls.Add(this.dateControl1);
            this.panel4.Controls.Add(this.member_txt);
            this.panel4.Controls.Add(this.forum_txt);
            this.panel4.Controls.Add(this.comboBox2);
            this.panel4.Controls.Add(this.archivSectionsBox1);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(846, 73);
            this.panel4.TabIndex = 10;
            // 
            // comment_txt
            // 
            this.comment_txt.BackgroundText = "Kommentar";
            this.comment_txt.Location = new System.Drawing.Point(567, 35);
            this.comment_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.comment_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.comment_txt.Multiline = false;
            this.comment_txt.Name = "comment_txt";
            this.comment_txt.Size = new System.Drawing.Size(271, 20);
            this.comment_txt.StringValue = "";
            this.comment_txt.TabIndex = 46;
            // 
            // answers_txt
            // 
            this.answers_txt.BackgroundText = "Antworten";
            this.answers_txt.Location = new System.Drawing.Point(157, 35);
            this.answers_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.answers_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.answers_txt.Multiline = false;
            this.answers_txt.Name = "answers_txt";
            this.answers_txt.Size = new System.Drawing.Size(404, 20);
            this.answers_txt.StringValue = "";
            this.answers_txt.TabIndex = 45;
            // 
            // contribution_txt
            // 
            this.contribution_txt.BackgroundText = "Beitrag";
            this.contribution_txt.Location = new System.Drawing.Point(567, 8);
            this.contribution_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.contribution_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.contribution_txt.Multiline = false;
            this.contribution_txt.Name = "contribution_txt";
            this.contribution_txt.Size = new System.Drawing.Size(271, 20);
            this.contribution_txt.StringValue = "";
            this.contribution_txt.TabIndex = 44;
            // 
            // contributiontitle_txt
            // 
            this.contributiontitle_txt.BackgroundText = "Beitragsname";
            this.contributiontitle_txt.Location = new System.Drawing.Point(444, 8);
            this.contributiontitle_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.contributiontitle_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.contributiontitle_txt.Multiline = false;
            this.contributiontitle_txt.Name = "contributiontitle_txt";
            this.contributiontitle_txt.Size = new System.Drawing.Size(117, 20);
            this.contributiontitle_txt.StringValue = "";
            this.contributiontitle_txt.TabIndex = 43;
            // 
            // dateControl1
            // 
            this.dateControl1.BackColor = System.Drawing.Color.White;
            this.dateControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dateControl1.Day = 0;
            this.dateControl1.Location = new System.Drawing.Point(335, 8);
            this.dateControl1.Month = 0;
            this.dateControl1.Name = "dateControl1";
            this.dateControl1.Size = new System.Drawing.Size(103, 20);
            this.dateControl1.TabIndex = 42;
            this.dateControl1.Year = 0;
            // 
            // member_txt
            // 
            this.member_txt.BackgroundText = "Mitglied";
            this.member_txt.Location = new System.Drawing.Point(234, 8);
            this.member_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.member_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.member_txt.Multiline = false;
            this.member_txt.Name = "member_txt";
            this.member_txt.Size = new System.Drawing.Size(95, 20);
            this.member_txt.StringValue = "";
            this.member_txt.TabIndex = 41;
            // 
            // forum_txt
            // 
            this.forum_txt.BackgroundText = "Forum";
            this.forum_txt.Location = new System.Drawing.Point(157, 8);
            this.forum_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.forum_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.forum_txt.Multiline = false;
            this.forum_txt.Name = "forum_txt";
            this.forum_txt.Size = new System.Drawing.Size(71, 20);
            this.forum_txt.StringValue = "";
            this.forum_txt.TabIndex = 40;
            // 
            // comboBox2
            // 
            this.comboBox2.AllowDrop = true;
            this.comboBox2.Categorie = "";
            this.comboBox2.ExcludeAll = false;
            this.comboBox2.JustTypes = false;
            this.comboBox2.Location = new System.Drawing.Point(12, 35);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Section = null;
            this.comboBox2.Size = new System.Drawing.Size(121, 21);
            this.comboBox2.TabIndex = 39;
            // 
            // archivSectionsBox1
            // 
            this.archivSectionsBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.archivSectionsBox1.Location = new System.Drawing.Point(12, 8);
            this.archivSectionsBox1.Name = "archivSectionsBox1";
            this.archivSectionsBox1.Section = null;
            this.archivSectionsBox1.Size = new System.Drawing.Size(121, 21);
            this.archivSectionsBox1.TabIndex = 38;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 15);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(968, 77);
            this.panel3.TabIndex = 28;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.loadControl1);
            this.panel1.Controls.Add(this.archivBrowser1);
            this.panel1.Location = new System.Drawing.Point(0, 123);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(968, 201);
            this.panel1.TabIndex = 25;
            // 
            // loadControl1
            // 
            this.loadControl1.BackColor = System.Drawing.Color.Transparent;
            this.loadControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadControl1.Location = new System.Drawing.Point(0, 0);
            this.loadControl1.Name = "loadControl1";
            this.loadControl1.Size = new System.Drawing.Size(966, 199);
            this.loadControl1.TabIndex = 1;
            // 
            // archivBrowser1
            // 
            this.archivBrowser1.CurrentPage = 0;
            this.archivBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.archivBrowser1.HTMLPages = null;
            this.archivBrowser1.Location = new System.Drawing.Point(0, 0);
            this.archivBrowser1.Name = "archivBrowser1";
            this.archivBrowser1.Section = null;
            this.archivBrowser1.Size = new System.Drawing.Size(966, 199);
            this.archivBrowser1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(968, 15);
            this.panel2.TabIndex = 27;
            // 
            // ForumsSearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "ForumsSearchControl";
            this.Size = new System.Drawing.Size(968, 324);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panel5;
        private Label mainlabel;
        private Label next;
        private Label previous;
        private PictureBox button1;
        private Panel panel7;
        private Panel panel4;
        private GeneralTextBox member_txt;
        private GeneralTextBox forum_txt;
        public NArchiveForms.CategoriesInSectionsBox comboBox2;
        public NArchiveForms.ArchivSectionsBox archivSectionsBox1;
        private Panel panel3;
        private Panel panel1;
        private NArchiveForms.LoadControl loadControl1;
        public ArchivBrowser archivBrowser1;
        private Panel panel2;
        private NArchiveForms.DateControl dateControl1;
        private GeneralTextBox contributiontitle_txt;
        private GeneralTextBox comment_txt;
        private GeneralTextBox answers_txt;
        private GeneralTextBox contribution_txt;
        private System.ComponentModel.IContainer components = null;
    }
    
    /// <summary>
    /// Tool window that charts a label-to-count dictionary as a doughnut. It shows a point's label
    /// as a tooltip under the mouse and writes the sum of all counts over the chart area.
    /// </summary>
    public class ga_f1 : Form
    {
        System.Collections.Generic.Dictionary<string, int> c_dict = new System.Collections.Generic.Dictionary<string, int>();
        System.Drawing.Color[] Colors;
        /// <summary>
        /// Sum of all dictionary values, built up in the Load handler and drawn by the PrePaint
        /// handler.
        /// </summary>
        int all = 0;
        System.Nullable<System.Drawing.Point> prevPosition = null;
        System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip();
        private Chart chart2;
        private System.ComponentModel.IContainer components = null;

        public ga_f1(System.Collections.Generic.Dictionary<string, int> dict, bool topmost)
        {
            InitializeComponent();
            this.TopMost = topmost;
            this.Icon = Icons.Archive;
            c_dict = dict;
        }

        public ga_f1(System.Collections.Generic.Dictionary<string, int> dict, bool topmost, Color[] colors)
        {
            InitializeComponent();
            this.TopMost = topmost;
            this.Icon = Icons.Archive;
            c_dict = dict;
            Colors = colors;
            // With Palette set to None, the chart takes its point colours from the supplied array
            // instead of a built-in palette.
            chart2.PaletteCustomColors = Colors;
            chart2.Palette = ChartColorPalette.None;
        }

        private void ga_f1_Load(object sender, EventArgs e)
        {
            // Clears any points left over before the dictionary is added.
            chart2.Series[0].Points.Clear();

            foreach (KeyValuePair<string, int> entry in c_dict)
            {
                chart2.Invoke((System.Action)(() =>
                {
                    // The series is looked up by the name in NArchiveSet.Strings.General.Mints,
                    // which must match the name given to series1 in InitializeComponent.
                    chart2.Series[NArchiveSet.Strings.General.Mints].Points.AddXY(entry.Key, entry.Value);
                    // Running total, e.g. {A:3, B:5} ends at 8.
                    all += entry.Value;
                }));
            }
        }

        private void chart2_MouseMove(object sender, MouseEventArgs e)
        {
            var pos = e.Location;
            // MouseMove can fire again without the cursor moving, and re-showing the tooltip each
            // time would make it flicker.
            if (prevPosition.HasValue && pos == prevPosition.Value)
                return;
            tooltip.RemoveAll();
            prevPosition = pos;
            // Only data points are hit-tested; the check below still filters by element type and
            // by the DataPoint cast.
            var results = chart2.HitTest(pos.X, pos.Y, false,
                                            ChartElementType.DataPoint);
            foreach (var result in results)
            {
                if (result.ChartElementType == ChartElementType.DataPoint)
                {
                    var prop = result.Object as DataPoint;
                    if (prop != null)
                    {
                        // Drawn 15 pixels above the cursor so the tooltip does not sit under the
                        // pointer.
                        tooltip.Show(prop.AxisLabel, this.chart2, pos.X, pos.Y - 15);
                    }
                }
            }
        }

        private void chart2_PrePaint(object sender, ChartPaintEventArgs e)
        {
            // The annotation is added only when none exists, so the total is fixed at the first
            // paint of the chart area, and later changes to all are not shown.
            if (e.ChartElement is ChartArea && chart2.Annotations.Count == 0)
            {
                TextAnnotation textAnnotation = new TextAnnotation();
                textAnnotation.Text = all.ToString();
                // Uses the chart area's position for its size and location, so the text covers
                // that area.
                textAnnotation.Width = e.Position.Width;
                textAnnotation.Height = e.Position.Height;
                textAnnotation.X = e.Position.X;
                textAnnotation.Y = e.Position.Y;
                textAnnotation.Font = new Font("Ms Sans Serif", 10, FontStyle.Regular);

                chart2.Annotations.Add(textAnnotation);
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            this.SuspendLayout();
            // 
            // chart2
            // 
            this.chart2.BorderlineColor = System.Drawing.Color.Transparent;
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.Inclination = 0;
            chartArea1.Area3DStyle.Rotation = 0;
            chartArea1.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea1);
            this.chart2.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart2.Legends.Add(legend1);
            this.chart2.Location = new System.Drawing.Point(0, 0);
            this.chart2.Name = "chart2";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Doughnut;
            series1.CustomProperties = "PieLabelStyle=Disabled";
            series1.IsVisibleInLegend = false;
            series1.Legend = "Legend1";
            series1.Name = "Münzstätten";
            this.chart2.Series.Add(series1);
            this.chart2.Size = new System.Drawing.Size(384, 361);
            this.chart2.TabIndex = 17;
            this.chart2.Text = "chart2";
            this.chart2.PrePaint += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(this.chart2_PrePaint);
            this.chart2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart2_MouseMove);
            // 
            // ga_f1
            // 
            this.Icon = Icons.Archive;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.chart2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ga_f1";
            this.Text = "Haupttypen:";
            this.Load += new System.EventHandler(this.ga_f1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
