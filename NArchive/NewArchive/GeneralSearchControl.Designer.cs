namespace NewArchive
{
    partial class GeneralSearchControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSearchControl));
            this.search_btn = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.description_txt = new NArchive.GeneralTextBox();
            this.categoriesInSectionsBox1 = new NArchiveForms.CategoriesInSectionsBox();
            this.archivSectionsBox1 = new NArchiveForms.ArchivSectionsBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.area_txt = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mainlabel = new System.Windows.Forms.Label();
            this.next = new System.Windows.Forms.Label();
            this.previous = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.loadControl1 = new NArchiveForms.LoadControl();
            this.archivBrowser1 = new NArchive.ArchivBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.search_btn)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // search_btn
            // 
            this.search_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.search_btn.Dock = System.Windows.Forms.DockStyle.Right;
            this.search_btn.Image = NArchive.Icons.Search;
            this.search_btn.Location = new System.Drawing.Point(887, 0);
            this.search_btn.Name = "search_btn";
            this.search_btn.Size = new System.Drawing.Size(59, 59);
            this.search_btn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.search_btn.TabIndex = 12;
            this.search_btn.TabStop = false;
            this.search_btn.Click += new System.EventHandler(this.button1_Click);
            this.search_btn.MouseEnter += new System.EventHandler(this.search_btn_MouseEnter);
            this.search_btn.MouseLeave += new System.EventHandler(this.search_btn_MouseLeave);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(946, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(22, 59);
            this.panel7.TabIndex = 11;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.description_txt);
            this.panel4.Controls.Add(this.categoriesInSectionsBox1);
            this.panel4.Controls.Add(this.archivSectionsBox1);
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(846, 53);
            this.panel4.TabIndex = 10;
            // 
            // description_txt
            // 
            this.description_txt.BackgroundText = "Suchtext";
            this.description_txt.Location = new System.Drawing.Point(329, 8);
            this.description_txt.MaximumSize = new System.Drawing.Size(1000, 20);
            this.description_txt.MinimumSize = new System.Drawing.Size(0, 20);
            this.description_txt.Multiline = false;
            this.description_txt.Name = "description_txt";
            this.description_txt.Size = new System.Drawing.Size(499, 20);
            this.description_txt.StringValue = "";
            this.description_txt.TabIndex = 37;
            // 
            // categoriesInSectionsBox1
            // 
            this.categoriesInSectionsBox1.AllowDrop = true;
            this.categoriesInSectionsBox1.Categorie = "";
            this.categoriesInSectionsBox1.ExcludeAll = false;
            this.categoriesInSectionsBox1.JustTypes = false;
            this.categoriesInSectionsBox1.Location = new System.Drawing.Point(194, 8);
            this.categoriesInSectionsBox1.Name = "categoriesInSectionsBox1";
            this.categoriesInSectionsBox1.Section = null;
            this.categoriesInSectionsBox1.Size = new System.Drawing.Size(121, 21);
            this.categoriesInSectionsBox1.TabIndex = 36;
            // 
            // archivSectionsBox1
            // 
            this.archivSectionsBox1.BackColor = System.Drawing.Color.White;
            this.archivSectionsBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.archivSectionsBox1.ForeColor = System.Drawing.Color.White;
            this.archivSectionsBox1.Location = new System.Drawing.Point(12, 8);
            this.archivSectionsBox1.Name = "archivSectionsBox1";
            this.archivSectionsBox1.Size = new System.Drawing.Size(60, 21);
            this.archivSectionsBox1.TabIndex = 34;
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.area_txt);
            this.panel8.Location = new System.Drawing.Point(78, 8);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(109, 21);
            this.panel8.TabIndex = 33;
            // 
            // area_txt
            // 
            this.area_txt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.area_txt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.area_txt.FormattingEnabled = true;
            this.area_txt.Location = new System.Drawing.Point(-1, -1);
            this.area_txt.Name = "area_txt";
            this.area_txt.Size = new System.Drawing.Size(110, 21);
            this.area_txt.TabIndex = 35;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.search_btn);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 15);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(968, 59);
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
            this.mainlabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.next.Location = new System.Drawing.Point(763, 0);
            this.next.Name = "next";
            this.next.Size = new System.Drawing.Size(205, 19);
            this.next.TabIndex = 1;
            this.next.Text = ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";
            this.next.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.next.Click += new System.EventHandler(this.next_Click);
            this.next.MouseEnter += new System.EventHandler(this.next_MouseEnter);
            this.next.MouseLeave += new System.EventHandler(this.next_MouseLeave);
            // 
            // previous
            // 
            this.previous.Dock = System.Windows.Forms.DockStyle.Left;
            this.previous.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.previous.ForeColor = System.Drawing.Color.Gray;
            this.previous.Location = new System.Drawing.Point(0, 0);
            this.previous.Name = "previous";
            this.previous.Size = new System.Drawing.Size(201, 19);
            this.previous.TabIndex = 0;
            this.previous.Text = "<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<";
            this.previous.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.previous.Click += new System.EventHandler(this.previous_Click);
            this.previous.MouseEnter += new System.EventHandler(this.previous_MouseEnter);
            this.previous.MouseLeave += new System.EventHandler(this.previous_MouseLeave);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.mainlabel);
            this.panel5.Controls.Add(this.next);
            this.panel5.Controls.Add(this.previous);
            this.panel5.Location = new System.Drawing.Point(0, 80);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(968, 19);
            this.panel5.TabIndex = 18;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.loadControl1);
            this.panel1.Controls.Add(this.archivBrowser1);
            this.panel1.Location = new System.Drawing.Point(0, 105);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(968, 219);
            this.panel1.TabIndex = 17;
            // 
            // loadControl1
            // 
            this.loadControl1.BackColor = System.Drawing.Color.Transparent;
            this.loadControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadControl1.Location = new System.Drawing.Point(0, 0);
            this.loadControl1.Name = "loadControl1";
            this.loadControl1.Size = new System.Drawing.Size(966, 217);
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
            this.archivBrowser1.Size = new System.Drawing.Size(966, 217);
            this.archivBrowser1.TabIndex = 0;
            // 
            // GeneralSearchControl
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
            this.Name = "GeneralSearchControl";
            this.Size = new System.Drawing.Size(968, 324);
            this.Load += new System.EventHandler(this.GeneralSearchControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.search_btn)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label mainlabel;
        private System.Windows.Forms.Label next;
        private System.Windows.Forms.Label previous;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.PictureBox search_btn;
        private NArchiveForms.LoadControl loadControl1;
        public NArchiveForms.CategoriesInSectionsBox categoriesInSectionsBox1;
        public NArchiveForms.ArchivSectionsBox archivSectionsBox1;
        private System.Windows.Forms.Panel panel8;
        public System.Windows.Forms.ComboBox area_txt;
        private NArchive.GeneralTextBox description_txt;
        public NArchive.ArchivBrowser archivBrowser1;
    }
}
