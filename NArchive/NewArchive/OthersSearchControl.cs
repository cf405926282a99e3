/*
 * Provides a search panel for "others" entries: the user picks a section and category and types
 * kind, description and comment terms, and the matches are shown as paged HTML in an embedded
 * browser. Start reads the settings on the UI thread, runs the search and HTML conversion on a
 * background thread, and posts the results back through Invoke. Meanwhile the UI thread pumps
 * messages until the worker ends. The treffer hit count is shared between Start and the paging
 * handlers, which do nothing while it is zero.
 */
using NArchive;
using NArchiveCoding;
using NArchiveForms;
using NArchiveHTML.HTML;
using NArchiveSet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace NewArchive
{
    public class OthersSearchControl : UserControl
    {
        /// <summary>
        /// Hit count of the last search; set by the worker thread and read by the paging handlers
        /// and after the worker finishes.
        /// </summary>
        int treffer;
        /// <summary>
        /// Re-entry guard, needed because the DoEvents loop in Start keeps processing clicks and
        /// Enter presses while a search runs.
        /// </summary>
        bool searching;
        private Panel panel5;
        private Label mainlabel;
        private Label next;
        private Label previous;
        private PictureBox button1;
        private Panel panel7;
        private Panel panel4;
        private Panel panel3;
        private Panel panel1;
        private Panel panel2;
        private LoadControl loadControl1;
        private GeneralTextBox description_txt;
        private GeneralTextBox comment_txt;
        private GeneralTextBox kind_txt;
        public ArchivBrowser archivBrowser1;
        public CategoriesInSectionsBox comboBox2;
        public ArchivSectionsBox archivSectionsBox1;
        private IContainer components = null;

        /// <summary>
        /// Keeps the category box tied to the chosen section and puts the browser above
        /// loadControl1, which shares the same docked area.
        /// </summary>
        public OthersSearchControl()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            comboBox2.Section = archivSectionsBox1.Section;
            archivSectionsBox1.ComboBox.TextChanged += this.ComboBox_TextUpdate;
            archivBrowser1.BringToFront();
            new Main.EnterHandling(this, () => Start());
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
            treffer = 0;
            // Every control access inside the worker goes through Invoke; those calls complete
            // only because the UI thread keeps pumping messages in the loop below.
            Thread thread1 = new(new ThreadStart(void () =>
            {
                string section = "";
                string[] cat = new string[] { "" };
                AllSearchSettings aset = default;
                SortModes sm = default;
                this.Invoke(new Action(delegate ()
                {
                    Form1 form1 = (Form1)Application.OpenForms["Form1"];
                    aset = form1.GetAllSearchSettings();
                    sm = form1.GetSortModes();
                }));
                archivSectionsBox1.Invoke(new Action(delegate ()
                {
                    section = archivSectionsBox1.Section;
                }));
                string kind = "", description = "", comment = "";
                // A single category is the default; with AddSubVariants it is replaced by the
                // category's variants from Main.GetVariants.
                comboBox2.Invoke(new Action(delegate ()
                {
                    cat = new string[] { comboBox2.Categorie };
                    if (aset.AddSubVariants)
                    {
                        cat = Main.GetVariants(section, comboBox2.Categorie);
                    }
                    kind = kind_txt.StringValue;
                    description = description_txt.StringValue;
                    comment = comment_txt.StringValue;
                }));
                OthersSearchResults search;
                // Exact mode searches each field as one phrase; otherwise each field is split on
                // spaces, e.g. "red car" becomes {"red","car"}, and an empty field becomes {""}.
                if (aset.Exact)
                    search = Others.Search(section, cat, new string[] { kind }, new string[] { description }, new string[] { comment }, aset.DirectSearchSettings);
                else
                    search = Others.Search(section, cat, kind.Split(' '), description.Split(' '), comment.Split(' '), aset.DirectSearchSettings);
                // On failure nothing is posted and treffer stays 0, so the check after the loop
                // shows the no-hits text.
                if (search.Successful)
                {


                    List<OthersEntry> others = search.OthersEntry;
                    others = Others.Sort(others, sm.Others);
                    GeneralConverter converter = new(aset.HTMLMainSet, aset.HTMLSet);
                    string[] pages = converter.ToPages(others.ToArray(), section, aset.ResultsPerPage);


                    treffer = search.OthersEntry.Count;
                    if (treffer > 0)
                        this.Invoke(new Action(delegate ()
                        {
                            mainlabel.Text = NArchiveSet.Strings.Infos.SearchInfo(treffer, 1, pages.Length);
                            // The page index is reset before new pages are assigned, so the
                            // browser starts at the first page, which matches the "1" passed to
                            // SearchInfo.
                            archivBrowser1.CurrentPage = 0;
                            archivBrowser1.HTMLPages = pages;
                            archivBrowser1.Section = section;
                        }));
                    else
                        this.Invoke(new Action(delegate ()
                        {
                            mainlabel.Text = "Keine Treffer";
                            archivBrowser1.Empty();
                        }));
                }
            }));
            thread1.IsBackground = true;
            thread1.Start();
            loadControl1.BringToFront();
            // Application.DoEvents runs pending messages, including the worker's Invoke calls, so
            // the UI stays responsive until the thread ends.
            while (thread1.IsAlive)
            {
                Application.DoEvents();
            }
            searching = false;

            archivBrowser1.BringToFront();
            // Also covers a failed search, where the worker never updated the label or the
            // browser.
            if (treffer == 0) { mainlabel.Text = "Keine Treffer"; archivBrowser1.Empty(); }

        }
        private void button1_Click(object sender, EventArgs e)
        {
            Start();
        }
        private void previous_Click(object sender, EventArgs e)
        {
            if (treffer > 0)
            {
                archivBrowser1.PreviousPage();
                // CurrentPage is zero-based, so 1 is added; for example, index 2 of 5 pages shows
                // as page 3.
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
            button1.Image = NArchive.Icons.SearchOver;
        }
        private void button1_MouseLeave(object sender, EventArgs e)
        {
            button1.Image = NArchive.Icons.Search;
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
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top spacer, an input row with the search picture button, a paging
        /// bar, and a panel where the loading indicator and the result browser are stacked in the
        /// same bounds.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new(typeof(OthersSearchControl));
            panel5 = new Panel();
            mainlabel = new Label();
            next = new Label();
            previous = new Label();
            button1 = new PictureBox();
            panel7 = new Panel();
            panel4 = new Panel();
            description_txt = new GeneralTextBox();
            comment_txt = new GeneralTextBox();
            kind_txt = new GeneralTextBox();
            comboBox2 = new CategoriesInSectionsBox();
            archivSectionsBox1 = new ArchivSectionsBox();
            panel3 = new Panel();
            panel1 = new Panel();
            loadControl1 = new LoadControl();
            archivBrowser1 = new ArchivBrowser();
            panel2 = new Panel();
            panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(button1)).BeginInit();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel5
            // 
            panel5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel5.Controls.Add(mainlabel);
            panel5.Controls.Add(next);
            panel5.Controls.Add(previous);
            panel5.Location = new Point(0, 98);
            panel5.Name = "panel5";
            panel5.Size = new Size(968, 19);
            panel5.TabIndex = 26;
            // 
            // mainlabel
            // 
            mainlabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mainlabel.Location = new Point(220, 3);
            mainlabel.Name = "mainlabel";
            mainlabel.Size = new Size(508, 13);
            mainlabel.TabIndex = 2;
            mainlabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // next
            // 
            next.Dock = DockStyle.Right;
            next.ForeColor = Color.Gray;
            next.Location = new Point(780, 0);
            next.Name = "next";
            next.Size = new Size(188, 19);
            next.TabIndex = 1;
            next.Text = ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";
            next.Click += this.next_Click;
            next.MouseEnter += this.next_MouseEnter;
            next.MouseLeave += this.next_MouseLeave;
            // 
            // previous
            // 
            previous.Dock = DockStyle.Left;
            previous.ForeColor = Color.Gray;
            previous.Location = new Point(0, 0);
            previous.Name = "previous";
            previous.Size = new Size(188, 19);
            previous.TabIndex = 0;
            previous.Text = "<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<";
            previous.Click += this.previous_Click;
            previous.MouseEnter += this.previous_MouseEnter;
            previous.MouseLeave += this.previous_MouseLeave;
            // 
            // button1
            // 
            button1.Dock = DockStyle.Right;
            button1.Image = NArchive.Icons.Search;
            button1.Location = new Point(869, 0);
            button1.Name = "button1";
            button1.Size = new Size(77, 77);
            button1.SizeMode = PictureBoxSizeMode.Zoom;
            button1.TabIndex = 12;
            button1.TabStop = false;
            button1.Click += this.button1_Click;
            button1.MouseEnter += this.button1_MouseEnter;
            button1.MouseLeave += this.button1_MouseLeave;
            // 
            // panel7
            // 
            panel7.Dock = DockStyle.Right;
            panel7.Location = new Point(946, 0);
            panel7.Name = "panel7";
            panel7.Size = new Size(22, 77);
            panel7.TabIndex = 11;
            // 
            // panel4
            // 
            panel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel4.AutoScroll = true;
            panel4.BackColor = Color.Transparent;
            panel4.Controls.Add(description_txt);
            panel4.Controls.Add(comment_txt);
            panel4.Controls.Add(kind_txt);
            panel4.Controls.Add(comboBox2);
            panel4.Controls.Add(archivSectionsBox1);
            panel4.ForeColor = Color.Transparent;
            panel4.Location = new Point(3, 3);
            panel4.Name = "panel4";
            panel4.Size = new Size(846, 73);
            panel4.TabIndex = 10;
            // 
            // description_txt
            // 
            description_txt.BackgroundText = "Beschreibung";
            description_txt.Location = new Point(157, 35);
            description_txt.MaximumSize = new Size(1000, 20);
            description_txt.MinimumSize = new Size(0, 20);
            description_txt.Multiline = false;
            description_txt.Name = "description_txt";
            description_txt.Size = new Size(681, 20);
            description_txt.StringValue = "";
            description_txt.TabIndex = 40;
            // 
            // comment_txt
            // 
            comment_txt.BackgroundText = "Kommentar";
            comment_txt.Location = new Point(592, 8);
            comment_txt.MaximumSize = new Size(1000, 20);
            comment_txt.MinimumSize = new Size(0, 20);
            comment_txt.Multiline = false;
            comment_txt.Name = "comment_txt";
            comment_txt.Size = new Size(246, 20);
            comment_txt.StringValue = "";
            comment_txt.TabIndex = 39;
            // 
            // kind_txt
            // 
            kind_txt.BackgroundText = "Art";
            kind_txt.Location = new Point(157, 8);
            kind_txt.MaximumSize = new Size(1000, 20);
            kind_txt.MinimumSize = new Size(0, 20);
            kind_txt.Multiline = false;
            kind_txt.Name = "kind_txt";
            kind_txt.Size = new Size(429, 20);
            kind_txt.StringValue = "";
            kind_txt.TabIndex = 38;
            // 
            // comboBox2
            // 
            comboBox2.AllowDrop = true;
            comboBox2.Categorie = "";
            comboBox2.ExcludeAll = false;
            comboBox2.JustTypes = false;
            comboBox2.Location = new Point(12, 35);
            comboBox2.Name = "comboBox2";
            comboBox2.Section = null;
            comboBox2.Size = new Size(121, 21);
            comboBox2.TabIndex = 37;
            // 
            // archivSectionsBox1
            // 
            archivSectionsBox1.BackColor = Color.Transparent;
            archivSectionsBox1.BorderStyle = BorderStyle.FixedSingle;
            archivSectionsBox1.ForeColor = Color.Transparent;
            archivSectionsBox1.Location = new Point(12, 8);
            archivSectionsBox1.Name = "archivSectionsBox1";
            archivSectionsBox1.Section = null;
            archivSectionsBox1.Size = new Size(121, 21);
            archivSectionsBox1.TabIndex = 36;
            // 
            // panel3
            // 
            panel3.BackColor = Color.Transparent;
            panel3.Controls.Add(button1);
            panel3.Controls.Add(panel7);
            panel3.Controls.Add(panel4);
            panel3.Dock = DockStyle.Top;
            panel3.ForeColor = Color.Transparent;
            panel3.Location = new Point(0, 15);
            panel3.Name = "panel3";
            panel3.Size = new Size(968, 77);
            panel3.TabIndex = 28;
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(loadControl1);
            panel1.Controls.Add(archivBrowser1);
            panel1.Location = new Point(0, 123);
            panel1.Name = "panel1";
            panel1.Size = new Size(968, 201);
            panel1.TabIndex = 25;
            // 
            // loadControl1
            // 
            loadControl1.BackColor = Color.Transparent;
            loadControl1.Dock = DockStyle.Fill;
            loadControl1.Location = new Point(0, 0);
            loadControl1.Name = "loadControl1";
            loadControl1.Size = new Size(966, 199);
            loadControl1.TabIndex = 1;
            // 
            // archivBrowser1
            // 
            archivBrowser1.CurrentPage = 0;
            archivBrowser1.Dock = DockStyle.Fill;
            archivBrowser1.HTMLPages = null;
            archivBrowser1.Location = new Point(0, 0);
            archivBrowser1.Name = "archivBrowser1";
            archivBrowser1.Section = null;
            archivBrowser1.Size = new Size(966, 199);
            archivBrowser1.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(968, 15);
            panel2.TabIndex = 27;
            // 
            // OthersSearchControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(panel5);
            Controls.Add(panel3);
            Controls.Add(panel1);
            Controls.Add(panel2);
            DoubleBuffered = true;
            ForeColor = Color.Transparent;
            Name = "OthersSearchControl";
            Size = new Size(968, 324);
            panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(button1)).EndInit();
            panel4.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
