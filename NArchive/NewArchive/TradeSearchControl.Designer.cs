namespace NewArchive
{
	partial class TradeSearchControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeSearchControl));
			this.panel1 = new System.Windows.Forms.Panel();
			this.loadControl1 = new NArchiveForms.LoadControl();
			this.archivBrowser1 = new NArchive.ArchivBrowser();
			this.panel5 = new System.Windows.Forms.Panel();
			this.mainlabel = new System.Windows.Forms.Label();
			this.next = new System.Windows.Forms.Label();
			this.previous = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.PictureBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.result_txt = new NArchiveForms.DigitTextBox();
			this.startprice_txt = new NArchiveForms.DigitTextBox();
			this.estimate_txt = new NArchiveForms.DigitTextBox();
			this.dateControl1 = new NArchiveForms.DateControl();
			this.lot_txt = new NArchive.GeneralTextBox();
			this.auction_txt = new NArchive.GeneralTextBox();
			this.seller_txt = new NArchive.GeneralTextBox();
			this.description_txt = new NArchive.GeneralTextBox();
			this.comment_txt = new NArchive.GeneralTextBox();
			this.archivSectionsBox1 = new NArchiveForms.ArchivSectionsBox();
			this.comboBox2 = new NArchiveForms.CategoriesInSectionsBox();
			this.currency_txt = new System.Windows.Forms.ComboBox();
			this.panel8 = new System.Windows.Forms.Panel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel8.SuspendLayout();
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
			this.panel1.TabIndex = 12;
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
			this.panel5.TabIndex = 14;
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
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(968, 15);
			this.panel2.TabIndex = 15;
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
			this.panel3.TabIndex = 16;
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
			this.panel4.Controls.Add(this.result_txt);
			this.panel4.Controls.Add(this.startprice_txt);
			this.panel4.Controls.Add(this.estimate_txt);
			this.panel4.Controls.Add(this.dateControl1);
			this.panel4.Controls.Add(this.lot_txt);
			this.panel4.Controls.Add(this.auction_txt);
			this.panel4.Controls.Add(this.seller_txt);
			this.panel4.Controls.Add(this.description_txt);
			this.panel4.Controls.Add(this.comment_txt);
			this.panel4.Controls.Add(this.archivSectionsBox1);
			this.panel4.Controls.Add(this.comboBox2);
			this.panel4.Controls.Add(this.currency_txt);
			this.panel4.Controls.Add(this.panel8);
			this.panel4.ForeColor = System.Drawing.Color.Transparent;
			this.panel4.Location = new System.Drawing.Point(3, 3);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(846, 73);
			this.panel4.TabIndex = 10;
			// 
			// result_txt
			// 
			this.result_txt.BackgroundText = "Ergebnis";
			this.result_txt.DoubleValue = 0;
			this.result_txt.Location = new System.Drawing.Point(728, 8);
			this.result_txt.Maximum = 2147483647;
			this.result_txt.Name = "result_txt";
			this.result_txt.Size = new System.Drawing.Size(62, 20);
			this.result_txt.TabIndex = 45;
			// 
			// startprice_txt
			// 
			this.startprice_txt.BackgroundText = "Startpreis";
			this.startprice_txt.DoubleValue = 0;
			this.startprice_txt.Location = new System.Drawing.Point(660, 8);
			this.startprice_txt.Maximum = 2147483647;
			this.startprice_txt.Name = "startprice_txt";
			this.startprice_txt.Size = new System.Drawing.Size(62, 20);
			this.startprice_txt.TabIndex = 44;
			// 
			// estimate_txt
			// 
			this.estimate_txt.BackgroundText = "Schätzpreis";
			this.estimate_txt.DoubleValue = 0;
			this.estimate_txt.Location = new System.Drawing.Point(592, 8);
			this.estimate_txt.Maximum = 2147483647;
			this.estimate_txt.Name = "estimate_txt";
			this.estimate_txt.Size = new System.Drawing.Size(62, 20);
			this.estimate_txt.TabIndex = 43;
			// 
			// dateControl1
			// 
			this.dateControl1.BackColor = System.Drawing.Color.White;
			this.dateControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dateControl1.Day = 0;
			this.dateControl1.Location = new System.Drawing.Point(483, 8);
			this.dateControl1.Month = 0;
			this.dateControl1.Name = "dateControl1";
			this.dateControl1.Size = new System.Drawing.Size(103, 21);
			this.dateControl1.TabIndex = 42;
			this.dateControl1.Year = 0;
			// 
			// lot_txt
			// 
			this.lot_txt.BackgroundText = "Los";
			this.lot_txt.Location = new System.Drawing.Point(401, 8);
			this.lot_txt.MaximumSize = new System.Drawing.Size(1000, 20);
			this.lot_txt.MinimumSize = new System.Drawing.Size(0, 20);
			this.lot_txt.Multiline = false;
			this.lot_txt.Name = "lot_txt";
			this.lot_txt.Size = new System.Drawing.Size(76, 20);
			this.lot_txt.StringValue = "";
			this.lot_txt.TabIndex = 41;
			// 
			// auction_txt
			// 
			this.auction_txt.BackgroundText = "Auktion";
			this.auction_txt.Location = new System.Drawing.Point(293, 8);
			this.auction_txt.MaximumSize = new System.Drawing.Size(1000, 20);
			this.auction_txt.MinimumSize = new System.Drawing.Size(0, 20);
			this.auction_txt.Multiline = false;
			this.auction_txt.Name = "auction_txt";
			this.auction_txt.Size = new System.Drawing.Size(102, 20);
			this.auction_txt.StringValue = "";
			this.auction_txt.TabIndex = 40;
			// 
			// seller_txt
			// 
			this.seller_txt.BackgroundText = "Verkäufer";
			this.seller_txt.Location = new System.Drawing.Point(157, 8);
			this.seller_txt.MaximumSize = new System.Drawing.Size(1000, 20);
			this.seller_txt.MinimumSize = new System.Drawing.Size(0, 20);
			this.seller_txt.Multiline = false;
			this.seller_txt.Name = "seller_txt";
			this.seller_txt.Size = new System.Drawing.Size(130, 20);
			this.seller_txt.StringValue = "";
			this.seller_txt.TabIndex = 39;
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
			this.description_txt.TabIndex = 46;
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
			this.comment_txt.TabIndex = 47;
			// 
			// archivSectionsBox1
			// 
			this.archivSectionsBox1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.archivSectionsBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.archivSectionsBox1.Location = new System.Drawing.Point(12, 8);
			this.archivSectionsBox1.Name = "archivSectionsBox1";
			this.archivSectionsBox1.Section = null;
			this.archivSectionsBox1.Size = new System.Drawing.Size(53, 21);
			this.archivSectionsBox1.TabIndex = 36;
			this.archivSectionsBox1.Load += new System.EventHandler(this.archivSectionsBox1_Load);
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
			// currency_txt
			// 
			this.currency_txt.ForeColor = System.Drawing.Color.Black;
			this.currency_txt.FormattingEnabled = true;
			this.currency_txt.Items.AddRange(new object[] {
            "",
            "EUR",
            "DM",
            "CHF",
            "USD",
            "GBP",
            "RM"});
			this.currency_txt.Location = new System.Drawing.Point(796, 8);
			this.currency_txt.Name = "currency_txt";
			this.currency_txt.Size = new System.Drawing.Size(42, 21);
			this.currency_txt.TabIndex = 34;
			// 
			// panel8
			// 
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel8.Controls.Add(this.comboBox1);
			this.panel8.Location = new System.Drawing.Point(64, 8);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(69, 21);
			this.panel8.TabIndex = 33;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboBox1.Items.AddRange(new object[] {
            "Alle",
            "Ab 2000",
            "Bis 1999"});
			this.comboBox1.Location = new System.Drawing.Point(-1, -1);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(69, 21);
			this.comboBox1.TabIndex = 37;
			// 
			// TradeSearchControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel1);
			this.DoubleBuffered = true;
			this.Name = "TradeSearchControl";
			this.Size = new System.Drawing.Size(968, 324);
			this.Load += new System.EventHandler(this.TradeSearchControl_Load);
			this.panel1.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.Panel panel1;
		public NArchive.ArchivBrowser archivBrowser1;
		private System.Windows.Forms.Label mainlabel;
		private System.Windows.Forms.Label previous;
		private System.Windows.Forms.Label next;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		public NArchiveForms.ArchivSectionsBox archivSectionsBox1;
		public NArchiveForms.CategoriesInSectionsBox comboBox2;
		private System.Windows.Forms.ComboBox currency_txt;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.ComboBox comboBox1;
		private NArchive.GeneralTextBox comment_txt;
		private NArchive.GeneralTextBox description_txt;
		private NArchive.GeneralTextBox seller_txt;
		private NArchiveForms.DateControl dateControl1;
		private NArchive.GeneralTextBox lot_txt;
		private NArchive.GeneralTextBox auction_txt;
		private NArchiveForms.DigitTextBox result_txt;
		private NArchiveForms.DigitTextBox startprice_txt;
		private NArchiveForms.DigitTextBox estimate_txt;
		private NArchiveForms.LoadControl loadControl1;
		private System.Windows.Forms.PictureBox button1;
		private System.Windows.Forms.Panel panel7;

	}
}
