namespace NewArchive
{
    partial class MuseumsSearchControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MuseumsSearchControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.loadControl1 = new NArchiveForms.LoadControl();
            this.archivBrowser1 = new NArchive.ArchivBrowser();
            this.mainlabel = new System.Windows.Forms.Label();
            this.next = new System.Windows.Forms.Label();
            this.previous = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.description_txt = new NArchive.GeneralTextBox();
            this.comment_txt = new NArchive.GeneralTextBox();
            this.publications_txt = new NArchive.GeneralTextBox();
            this.place_txt = new NArchive.GeneralTextBox();
            this.museum_txt = new NArchive.GeneralTextBox();
            this.comboBox2 = new NArchiveForms.CategoriesInSectionsBox();
            this.archivSectionsBox1 = new NArchiveForms.ArchivSectionsBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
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
            this.panel1.TabIndex = 21;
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
            // panel3
            // 
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 15);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(968, 77);
            this.panel3.TabIndex = 24;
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
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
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
            this.panel4.Controls.Add(this.description_txt);
            this.panel4.Controls.Add(this.comment_txt);
            this.panel4.Controls.Add(this.publications_txt);
            this.panel4.Controls.Add(this.place_txt);
            this.panel4.Controls.Add(this.museum_txt);
            this.panel4.Controls.Add(this.comboBox2);
            this.panel4.Controls.Add(this.archivSectionsBox1);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(846, 73);
            this.panel4.TabIndex = 10;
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
            this.description_txt.TabIndex = 41;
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
            this.comment_txt.TabIndex = 42;
            // 
            // publications_txt
            // 
            this.publications_txt.BackgroundText = "Veröffentlichungen";
            this.publications_txt.Location = new System.Drawing.Point(592, 8);
            this.publications_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.publications_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.publications_txt.Multiline = false;
            this.publications_txt.Name = "publications_txt";
            this.publications_txt.Size = new System.Drawing.Size(246, 20);
            this.publications_txt.StringValue = "";
            this.publications_txt.TabIndex = 40;
            // 
            // place_txt
            // 
            this.place_txt.BackgroundText = "Standort";
            this.place_txt.Location = new System.Drawing.Point(387, 8);
            this.place_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.place_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.place_txt.Multiline = false;
            this.place_txt.Name = "place_txt";
            this.place_txt.Size = new System.Drawing.Size(199, 20);
            this.place_txt.StringValue = "";
            this.place_txt.TabIndex = 39;
            // 
            // museum_txt
            // 
            this.museum_txt.BackgroundText = "Museum/Sammlung";
            this.museum_txt.Location = new System.Drawing.Point(157, 8);
            this.museum_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.museum_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.museum_txt.Multiline = false;
            this.museum_txt.Name = "museum_txt";
            this.museum_txt.Size = new System.Drawing.Size(224, 20);
            this.museum_txt.StringValue = "";
            this.museum_txt.TabIndex = 38;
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
            this.comboBox2.TabIndex = 37;
            // 
            // archivSectionsBox1
            // 
            this.archivSectionsBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.archivSectionsBox1.Location = new System.Drawing.Point(12, 8);
            this.archivSectionsBox1.Name = "archivSectionsBox1";
            this.archivSectionsBox1.Section = null;
            this.archivSectionsBox1.Size = new System.Drawing.Size(121, 21);
            this.archivSectionsBox1.TabIndex = 36;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(968, 15);
            this.panel2.TabIndex = 23;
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
            this.panel5.TabIndex = 22;
            // 
            // MuseumsSearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.DoubleBuffered = true;
            this.Name = "MuseumsSearchControl";
            this.Size = new System.Drawing.Size(968, 324);
            this.Load += new System.EventHandler(this.MuseumsSearchControl_Load);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        public NArchive.ArchivBrowser archivBrowser1;
        private System.Windows.Forms.Label mainlabel;
        private System.Windows.Forms.Label next;
        private System.Windows.Forms.Label previous;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox button1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private NArchiveForms.LoadControl loadControl1;
        public NArchiveForms.CategoriesInSectionsBox comboBox2;
        public NArchiveForms.ArchivSectionsBox archivSectionsBox1;
        private NArchive.GeneralTextBox description_txt;
        private NArchive.GeneralTextBox comment_txt;
        private NArchive.GeneralTextBox publications_txt;
        private NArchive.GeneralTextBox place_txt;
        private NArchive.GeneralTextBox museum_txt;
    }
}
