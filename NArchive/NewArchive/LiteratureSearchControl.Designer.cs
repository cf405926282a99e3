using System.Windows.Forms;
using NArchive;

namespace NewArchive
{
    partial class LiteratureSearchControl 
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PictureBox button1;
        private Panel panel7;
        private Panel panel4;
        private GeneralTextBox comment_txt;
        private GeneralTextBox description_txt;
        private NumericUpDown year_txt;
        private GeneralTextBox page_txt;
        private GeneralTextBox date_txt;
        private GeneralTextBox publicationplace_txt;
        private GeneralTextBox editor_txt;
        private GeneralTextBox publishing_company_txt;
        private GeneralTextBox publishedin_txt;
        private GeneralTextBox essay_txt;
        private GeneralTextBox author_txt;
        public NArchiveForms.CategoriesInSectionsBox comboBox2;
        public NArchiveForms.ArchivSectionsBox archivSectionsBox1;
        private Panel panel3;
        private Panel panel2;
        private System.Windows.Forms.Label mainlabel;
        private System.Windows.Forms.Label next;
        private System.Windows.Forms.Label previous;
        private Panel panel5;
        private Panel panel1;
        private NArchiveForms.LoadControl loadControl1;
        public NArchive.ArchivBrowser archivBrowser1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiteratureSearchControl));
            this.button1 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comment_txt = new NArchive.GeneralTextBox();
            this.description_txt = new NArchive.GeneralTextBox();
            this.year_txt = new System.Windows.Forms.NumericUpDown();
            this.page_txt = new NArchive.GeneralTextBox();
            this.date_txt = new NArchive.GeneralTextBox();
            this.publicationplace_txt = new NArchive.GeneralTextBox();
            this.editor_txt = new NArchive.GeneralTextBox();
            this.publishing_company_txt = new NArchive.GeneralTextBox();
            this.publishedin_txt = new NArchive.GeneralTextBox();
            this.essay_txt = new NArchive.GeneralTextBox();
            this.author_txt = new NArchive.GeneralTextBox();
            this.comboBox2 = new NArchiveForms.CategoriesInSectionsBox();
            this.archivSectionsBox1 = new NArchiveForms.ArchivSectionsBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mainlabel = new System.Windows.Forms.Label();
            this.next = new System.Windows.Forms.Label();
            this.previous = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.loadControl1 = new NArchiveForms.LoadControl();
            this.archivBrowser1 = new NArchive.ArchivBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.year_txt)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.panel4.AutoScroll = true;
            this.panel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel4.Controls.Add(this.comment_txt);
            this.panel4.Controls.Add(this.description_txt);
            this.panel4.Controls.Add(this.year_txt);
            this.panel4.Controls.Add(this.page_txt);
            this.panel4.Controls.Add(this.date_txt);
            this.panel4.Controls.Add(this.publicationplace_txt);
            this.panel4.Controls.Add(this.editor_txt);
            this.panel4.Controls.Add(this.publishing_company_txt);
            this.panel4.Controls.Add(this.publishedin_txt);
            this.panel4.Controls.Add(this.essay_txt);
            this.panel4.Controls.Add(this.author_txt);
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
            this.comment_txt.Location = new System.Drawing.Point(592, 35);
            this.comment_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.comment_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.comment_txt.Multiline = false;
            this.comment_txt.Name = "comment_txt";
            this.comment_txt.Size = new System.Drawing.Size(246, 20);
            this.comment_txt.StringValue = "";
            this.comment_txt.TabIndex = 49;
            // 
            // description_txt
            // 
            this.description_txt.BackgroundText = "Beschreibung";
            this.description_txt.Location = new System.Drawing.Point(157, 35);
            this.description_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.description_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.description_txt.Multiline = false;
            this.description_txt.Name = "description_txt";
            this.description_txt.Size = new System.Drawing.Size(429, 20);
            this.description_txt.StringValue = "";
            this.description_txt.TabIndex = 48;
            // 
            // year_txt
            // 
            this.year_txt.Location = new System.Drawing.Point(727, 8);
            this.year_txt.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.year_txt.Name = "year_txt";
            this.year_txt.Size = new System.Drawing.Size(44, 20);
            this.year_txt.TabIndex = 46;
            // 
            // page_txt
            // 
            this.page_txt.BackgroundText = "Seite/Nr.";
            this.page_txt.Location = new System.Drawing.Point(777, 8);
            this.page_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.page_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.page_txt.Multiline = false;
            this.page_txt.Name = "page_txt";
            this.page_txt.Size = new System.Drawing.Size(61, 20);
            this.page_txt.StringValue = "";
            this.page_txt.TabIndex = 47;
            // 
            // date_txt
            // 
            this.date_txt.BackgroundText = "Datum";
            this.date_txt.Location = new System.Drawing.Point(672, 8);
            this.date_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.date_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.date_txt.Multiline = false;
            this.date_txt.Name = "date_txt";
            this.date_txt.Size = new System.Drawing.Size(49, 20);
            this.date_txt.StringValue = "";
            this.date_txt.TabIndex = 45;
            // 
            // publicationplace_txt
            // 
            this.publicationplace_txt.BackgroundText = "Erscheinungsort";
            this.publicationplace_txt.Location = new System.Drawing.Point(500, 8);
            this.publicationplace_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.publicationplace_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.publicationplace_txt.Multiline = false;
            this.publicationplace_txt.Name = "publicationplace_txt";
            this.publicationplace_txt.Size = new System.Drawing.Size(86, 20);
            this.publicationplace_txt.StringValue = "";
            this.publicationplace_txt.TabIndex = 43;
            // 
            // editor_txt
            // 
            this.editor_txt.BackgroundText = "Herausgeber";
            this.editor_txt.Location = new System.Drawing.Point(592, 8);
            this.editor_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.editor_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.editor_txt.Multiline = false;
            this.editor_txt.Name = "editor_txt";
            this.editor_txt.Size = new System.Drawing.Size(74, 20);
            this.editor_txt.StringValue = "";
            this.editor_txt.TabIndex = 44;
            // 
            // publishing_company_txt
            // 
            this.publishing_company_txt.BackgroundText = "Verlag";
            this.publishing_company_txt.Location = new System.Drawing.Point(433, 8);
            this.publishing_company_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.publishing_company_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.publishing_company_txt.Multiline = false;
            this.publishing_company_txt.Name = "publishing_company_txt";
            this.publishing_company_txt.Size = new System.Drawing.Size(61, 20);
            this.publishing_company_txt.StringValue = "";
            this.publishing_company_txt.TabIndex = 42;
            // 
            // publishedin_txt
            // 
            this.publishedin_txt.BackgroundText = "Erschienen in:";
            this.publishedin_txt.Location = new System.Drawing.Point(347, 8);
            this.publishedin_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.publishedin_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.publishedin_txt.Multiline = false;
            this.publishedin_txt.Name = "publishedin_txt";
            this.publishedin_txt.Size = new System.Drawing.Size(80, 20);
            this.publishedin_txt.StringValue = "";
            this.publishedin_txt.TabIndex = 41;
            // 
            // essay_txt
            // 
            this.essay_txt.BackgroundText = "Aufsatz";
            this.essay_txt.Location = new System.Drawing.Point(248, 8);
            this.essay_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.essay_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.essay_txt.Multiline = false;
            this.essay_txt.Name = "essay_txt";
            this.essay_txt.Size = new System.Drawing.Size(93, 20);
            this.essay_txt.StringValue = "";
            this.essay_txt.TabIndex = 40;
            // 
            // author_txt
            // 
            this.author_txt.BackgroundText = "Autor";
            this.author_txt.Location = new System.Drawing.Point(157, 8);
            this.author_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.author_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.author_txt.Multiline = false;
            this.author_txt.Name = "author_txt";
            this.author_txt.Size = new System.Drawing.Size(85, 20);
            this.author_txt.StringValue = "";
            this.author_txt.TabIndex = 39;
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
            this.comboBox2.TabIndex = 38;
            // 
            // archivSectionsBox1
            // 
            this.archivSectionsBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.archivSectionsBox1.Location = new System.Drawing.Point(12, 8);
            this.archivSectionsBox1.Name = "archivSectionsBox1";
            this.archivSectionsBox1.Section = null;
            this.archivSectionsBox1.Size = new System.Drawing.Size(121, 21);
            this.archivSectionsBox1.TabIndex = 37;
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
            this.panel3.TabIndex = 20;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(968, 15);
            this.panel2.TabIndex = 19;
            // 
            // mainlabel
            // 
            this.mainlabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            // panel5
            // 
            this.panel5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panel5.Controls.Add(this.mainlabel);
            this.panel5.Controls.Add(this.next);
            this.panel5.Controls.Add(this.previous);
            this.panel5.Location = new System.Drawing.Point(0, 98);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(968, 19);
            this.panel5.TabIndex = 18;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.loadControl1);
            this.panel1.Controls.Add(this.archivBrowser1);
            this.panel1.Location = new System.Drawing.Point(0, 123);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(968, 201);
            this.panel1.TabIndex = 17;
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
            // LiteratureSearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "LiteratureSearchControl";
            this.Size = new System.Drawing.Size(968, 324);
            ((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.year_txt)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
