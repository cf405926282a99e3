namespace NewArchive
{
    partial class ManuelleEingabe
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManuelleEingabe));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.help = new System.Windows.Forms.Button();
            this.info_text2 = new System.Windows.Forms.Label();
            this.info_text = new System.Windows.Forms.Label();
            this.picturepath_txt = new System.Windows.Forms.TextBox();
            this.eintraege_loeschen = new System.Windows.Forms.Button();
            this.uebernehmen = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.muenzhandel = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.link_txt = new System.Windows.Forms.TextBox();
            this.notSold_check = new System.Windows.Forms.CheckBox();
            this.startprice_txt = new NArchiveForms.DigitTextBox();
            this.result_txt = new NArchiveForms.DigitTextBox();
            this.estimate_txt = new NArchiveForms.DigitTextBox();
            this.dateControl1 = new NArchiveForms.DateControl();
            this.seller_txt = new System.Windows.Forms.ComboBox();
            this.currency_txt = new System.Windows.Forms.ComboBox();
            this.l_m_anmerkung = new System.Windows.Forms.Label();
            this.comment_txt = new System.Windows.Forms.TextBox();
            this.l_m_waehrung = new System.Windows.Forms.Label();
            this.auction_txt = new System.Windows.Forms.TextBox();
            this.lot_txt = new System.Windows.Forms.TextBox();
            this.l_m_art_kat_m = new System.Windows.Forms.Label();
            this.l_m_startpreis = new System.Windows.Forms.Label();
            this.l_m_los = new System.Windows.Forms.Label();
            this.l_m_ergebnis = new System.Windows.Forms.Label();
            this.l_m_datum = new System.Windows.Forms.Label();
            this.l_m_schaetzpreis = new System.Windows.Forms.Label();
            this.l_m_beschreibung = new System.Windows.Forms.Label();
            this.l_m_auktion = new System.Windows.Forms.Label();
            this.l_m_verkauf = new System.Windows.Forms.Label();
            this.description_txt = new System.Windows.Forms.RichTextBox();
            this.box_m_art = new System.Windows.Forms.ComboBox();
            this.literatur = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.li_link_txt = new System.Windows.Forms.TextBox();
            this.publicationyear_txt = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.published_in_txt = new System.Windows.Forms.TextBox();
            this.page_txt = new System.Windows.Forms.TextBox();
            this.publicationplace_txt = new System.Windows.Forms.TextBox();
            this.essay_txt = new System.Windows.Forms.TextBox();
            this.editor_txt = new System.Windows.Forms.TextBox();
            this.publicationdate_txt = new System.Windows.Forms.TextBox();
            this.publishingcompany_txt = new System.Windows.Forms.TextBox();
            this.autor_txt = new System.Windows.Forms.TextBox();
            this.l_l_anmerkung = new System.Windows.Forms.Label();
            this.l_l_beschreibung = new System.Windows.Forms.Label();
            this.l_l_seite_nr = new System.Windows.Forms.Label();
            this.l_l_erscheinungsjahr = new System.Windows.Forms.Label();
            this.l_l_verlagsort = new System.Windows.Forms.Label();
            this.l_l_herausgeber = new System.Windows.Forms.Label();
            this.l_l_erscheinungsort = new System.Windows.Forms.Label();
            this.l_l_aufsatz = new System.Windows.Forms.Label();
            this.l_l_autor = new System.Windows.Forms.Label();
            this.li_comment_txt = new System.Windows.Forms.TextBox();
            this.li_description_txt = new System.Windows.Forms.RichTextBox();
            this.funde = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.fi_l_year_txt = new System.Windows.Forms.NumericUpDown();
            this.fi_publishingcompany_txt = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.fi_link_txt = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.fi_page_txt = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.fi_publicationplace_txt = new System.Windows.Forms.TextBox();
            this.l15 = new System.Windows.Forms.Label();
            this.fi_published_in_txt = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.fi_essay_txt = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.fi_editor_txt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.fi_autor_txt = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.fi_year_txt = new System.Windows.Forms.NumericUpDown();
            this.l_f_beschreibung_m = new System.Windows.Forms.Label();
            this.finddescription_txt = new System.Windows.Forms.RichTextBox();
            this.findediting_txt = new System.Windows.Forms.TextBox();
            this.findplace_txt = new System.Windows.Forms.TextBox();
            this.fi_date_txt = new System.Windows.Forms.TextBox();
            this.designation_txt = new System.Windows.Forms.TextBox();
            this.l_f_fundbezeichnung = new System.Windows.Forms.Label();
            this.l_f_fundort = new System.Windows.Forms.Label();
            this.l_f_datum = new System.Windows.Forms.Label();
            this.l_f_fundbearbeitung = new System.Windows.Forms.Label();
            this.l_f_fundbeschreibung = new System.Windows.Forms.Label();
            this.l_f_anmerkung = new System.Windows.Forms.Label();
            this.fi_comment_txt = new System.Windows.Forms.TextBox();
            this.coindescription_txt = new System.Windows.Forms.RichTextBox();
            this.museen = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Link = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label18 = new System.Windows.Forms.Label();
            this.mu_link_txt = new System.Windows.Forms.TextBox();
            this.l_mu_veroeffentlichungen = new System.Windows.Forms.Label();
            this.l_mu_beschreibung = new System.Windows.Forms.Label();
            this.l_mu_standort = new System.Windows.Forms.Label();
            this.l_mu_museum = new System.Windows.Forms.Label();
            this.location_txt = new System.Windows.Forms.TextBox();
            this.museum_txt = new System.Windows.Forms.TextBox();
            this.l_mu_anmerkung = new System.Windows.Forms.Label();
            this.mu_comment = new System.Windows.Forms.TextBox();
            this.mu_description = new System.Windows.Forms.RichTextBox();
            this.foren = new System.Windows.Forms.TabPage();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.Mitglied = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Antwort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateControl2 = new NArchiveForms.DateControl();
            this.l_fo_antworten = new System.Windows.Forms.Label();
            this.contributionname_txt = new System.Windows.Forms.TextBox();
            this.forum_txt = new System.Windows.Forms.TextBox();
            this.member_txt = new System.Windows.Forms.TextBox();
            this.l_fo_beitrag = new System.Windows.Forms.Label();
            this.l_fo_beitragsname = new System.Windows.Forms.Label();
            this.l_fo_datum = new System.Windows.Forms.Label();
            this.l_fo_mitglied = new System.Windows.Forms.Label();
            this.l_fo_forum = new System.Windows.Forms.Label();
            this.l_fo_anmerkung = new System.Windows.Forms.Label();
            this.fo_comment_txt = new System.Windows.Forms.TextBox();
            this.contribution_txt = new System.Windows.Forms.RichTextBox();
            this.sonstiges = new System.Windows.Forms.TabPage();
            this.l_s_beschreibung = new System.Windows.Forms.Label();
            this.l_s_art = new System.Windows.Forms.Label();
            this.kind_txt = new System.Windows.Forms.RichTextBox();
            this.l_s_anmerkung = new System.Windows.Forms.Label();
            this.o_comment_txt = new System.Windows.Forms.TextBox();
            this.o_description_txt = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.archivSectionsBox1 = new NArchiveForms.ArchivSectionsBox();
            this.categoriesInSectionsBox1 = new NArchiveForms.CategoriesInSectionsBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.muenzhandel.SuspendLayout();
            this.literatur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.publicationyear_txt)).BeginInit();
            this.funde.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fi_l_year_txt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fi_year_txt)).BeginInit();
            this.museen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.foren.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.sonstiges.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 363);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(937, 10);
            this.progressBar1.TabIndex = 37;
            // 
            // help
            // 
            this.help.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.help.Location = new System.Drawing.Point(904, 324);
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(38, 22);
            this.help.TabIndex = 36;
            this.help.Text = "?";
            this.help.UseVisualStyleBackColor = true;
            this.help.Click += new System.EventHandler(this.help_Click);
            // 
            // info_text2
            // 
            this.info_text2.AutoSize = true;
            this.info_text2.Location = new System.Drawing.Point(713, 347);
            this.info_text2.Name = "info_text2";
            this.info_text2.Size = new System.Drawing.Size(0, 13);
            this.info_text2.TabIndex = 34;
            // 
            // info_text
            // 
            this.info_text.AutoSize = true;
            this.info_text.Location = new System.Drawing.Point(713, 329);
            this.info_text.Name = "info_text";
            this.info_text.Size = new System.Drawing.Size(0, 13);
            this.info_text.TabIndex = 33;
            // 
            // picturepath_txt
            // 
            this.picturepath_txt.ForeColor = System.Drawing.Color.Black;
            this.picturepath_txt.Location = new System.Drawing.Point(-1, -1);
            this.picturepath_txt.Name = "picturepath_txt";
            this.picturepath_txt.Size = new System.Drawing.Size(51, 20);
            this.picturepath_txt.TabIndex = 29;
            this.picturepath_txt.TextChanged += new System.EventHandler(this.picturepath_txt_TextChanged);
            // 
            // eintraege_loeschen
            // 
            this.eintraege_loeschen.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.eintraege_loeschen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.eintraege_loeschen.Location = new System.Drawing.Point(713, 324);
            this.eintraege_loeschen.Name = "eintraege_loeschen";
            this.eintraege_loeschen.Size = new System.Drawing.Size(186, 22);
            this.eintraege_loeschen.TabIndex = 26;
            this.eintraege_loeschen.Text = "Einträge löschen";
            this.eintraege_loeschen.UseVisualStyleBackColor = true;
            this.eintraege_loeschen.Click += new System.EventHandler(this.eintraege_loeschen_Click);
            // 
            // uebernehmen
            // 
            this.uebernehmen.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.uebernehmen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uebernehmen.Location = new System.Drawing.Point(713, 295);
            this.uebernehmen.Name = "uebernehmen";
            this.uebernehmen.Size = new System.Drawing.Size(229, 22);
            this.uebernehmen.TabIndex = 25;
            this.uebernehmen.Text = "Übernehmen";
            this.uebernehmen.UseVisualStyleBackColor = true;
            this.uebernehmen.Click += new System.EventHandler(this.uebernehmen_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(713, 27);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(230, 198);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 21;
            this.pictureBox.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.muenzhandel);
            this.tabControl1.Controls.Add(this.literatur);
            this.tabControl1.Controls.Add(this.funde);
            this.tabControl1.Controls.Add(this.museen);
            this.tabControl1.Controls.Add(this.foren);
            this.tabControl1.Controls.Add(this.sonstiges);
            this.tabControl1.Location = new System.Drawing.Point(6, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(701, 348);
            this.tabControl1.TabIndex = 20;
            // 
            // muenzhandel
            // 
            this.muenzhandel.Controls.Add(this.label4);
            this.muenzhandel.Controls.Add(this.link_txt);
            this.muenzhandel.Controls.Add(this.notSold_check);
            this.muenzhandel.Controls.Add(this.startprice_txt);
            this.muenzhandel.Controls.Add(this.result_txt);
            this.muenzhandel.Controls.Add(this.estimate_txt);
            this.muenzhandel.Controls.Add(this.dateControl1);
            this.muenzhandel.Controls.Add(this.seller_txt);
            this.muenzhandel.Controls.Add(this.currency_txt);
            this.muenzhandel.Controls.Add(this.l_m_anmerkung);
            this.muenzhandel.Controls.Add(this.comment_txt);
            this.muenzhandel.Controls.Add(this.l_m_waehrung);
            this.muenzhandel.Controls.Add(this.auction_txt);
            this.muenzhandel.Controls.Add(this.lot_txt);
            this.muenzhandel.Controls.Add(this.l_m_art_kat_m);
            this.muenzhandel.Controls.Add(this.l_m_startpreis);
            this.muenzhandel.Controls.Add(this.l_m_los);
            this.muenzhandel.Controls.Add(this.l_m_ergebnis);
            this.muenzhandel.Controls.Add(this.l_m_datum);
            this.muenzhandel.Controls.Add(this.l_m_schaetzpreis);
            this.muenzhandel.Controls.Add(this.l_m_beschreibung);
            this.muenzhandel.Controls.Add(this.l_m_auktion);
            this.muenzhandel.Controls.Add(this.l_m_verkauf);
            this.muenzhandel.Controls.Add(this.description_txt);
            this.muenzhandel.Controls.Add(this.box_m_art);
            this.muenzhandel.Location = new System.Drawing.Point(4, 22);
            this.muenzhandel.Name = "muenzhandel";
            this.muenzhandel.Padding = new System.Windows.Forms.Padding(3);
            this.muenzhandel.Size = new System.Drawing.Size(693, 322);
            this.muenzhandel.TabIndex = 0;
            this.muenzhandel.Text = "Handel";
            this.muenzhandel.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(539, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 63;
            this.label4.Text = "Link*";
            // 
            // link_txt
            // 
            this.link_txt.Location = new System.Drawing.Point(542, 80);
            this.link_txt.Name = "link_txt";
            this.link_txt.Size = new System.Drawing.Size(143, 20);
            this.link_txt.TabIndex = 62;
            // 
            // notSold_check
            // 
            this.notSold_check.AutoSize = true;
            this.notSold_check.Location = new System.Drawing.Point(592, 32);
            this.notSold_check.Name = "notSold_check";
            this.notSold_check.Size = new System.Drawing.Size(93, 17);
            this.notSold_check.TabIndex = 61;
            this.notSold_check.Text = "Nicht verkauft";
            this.notSold_check.UseVisualStyleBackColor = true;
            // 
            // startprice_txt
            // 
            this.startprice_txt.BackgroundText = null;
            this.startprice_txt.DoubleValue = 0D;
            this.startprice_txt.Location = new System.Drawing.Point(245, 80);
            this.startprice_txt.Maximum = 2147483647;
            this.startprice_txt.Name = "startprice_txt";
            this.startprice_txt.Size = new System.Drawing.Size(90, 20);
            this.startprice_txt.TabIndex = 60;
            // 
            // result_txt
            // 
            this.result_txt.BackgroundText = null;
            this.result_txt.DoubleValue = 0D;
            this.result_txt.Location = new System.Drawing.Point(341, 80);
            this.result_txt.Maximum = 2147483647;
            this.result_txt.Name = "result_txt";
            this.result_txt.Size = new System.Drawing.Size(83, 20);
            this.result_txt.TabIndex = 59;
            // 
            // estimate_txt
            // 
            this.estimate_txt.BackgroundText = null;
            this.estimate_txt.DoubleValue = 0D;
            this.estimate_txt.Location = new System.Drawing.Point(153, 80);
            this.estimate_txt.Maximum = 2147483647;
            this.estimate_txt.Name = "estimate_txt";
            this.estimate_txt.Size = new System.Drawing.Size(86, 20);
            this.estimate_txt.TabIndex = 58;
            // 
            // dateControl1
            // 
            this.dateControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dateControl1.Day = 0;
            this.dateControl1.Location = new System.Drawing.Point(9, 80);
            this.dateControl1.Month = 0;
            this.dateControl1.Name = "dateControl1";
            this.dateControl1.Size = new System.Drawing.Size(103, 21);
            this.dateControl1.TabIndex = 57;
            this.dateControl1.Year = 0;
            this.dateControl1.Leave += new System.EventHandler(this.dateControl1_Leave);
            // 
            // seller_txt
            // 
            this.seller_txt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.seller_txt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.seller_txt.FormattingEnabled = true;
            this.seller_txt.Location = new System.Drawing.Point(153, 30);
            this.seller_txt.Name = "seller_txt";
            this.seller_txt.Size = new System.Drawing.Size(233, 21);
            this.seller_txt.TabIndex = 56;
            // 
            // currency_txt
            // 
            this.currency_txt.FormattingEnabled = true;
            this.currency_txt.Items.AddRange(new object[] {
            "EUR",
            "USD",
            "CHF",
            "GBP",
            "",
            "DM",
            "RM"});
            this.currency_txt.Location = new System.Drawing.Point(430, 80);
            this.currency_txt.Name = "currency_txt";
            this.currency_txt.Size = new System.Drawing.Size(77, 21);
            this.currency_txt.TabIndex = 55;
            // 
            // l_m_anmerkung
            // 
            this.l_m_anmerkung.AutoSize = true;
            this.l_m_anmerkung.Location = new System.Drawing.Point(10, 295);
            this.l_m_anmerkung.Name = "l_m_anmerkung";
            this.l_m_anmerkung.Size = new System.Drawing.Size(67, 13);
            this.l_m_anmerkung.TabIndex = 54;
            this.l_m_anmerkung.Text = "Anmerkung: ";
            // 
            // comment_txt
            // 
            this.comment_txt.Location = new System.Drawing.Point(92, 292);
            this.comment_txt.Name = "comment_txt";
            this.comment_txt.Size = new System.Drawing.Size(594, 20);
            this.comment_txt.TabIndex = 53;
            // 
            // l_m_waehrung
            // 
            this.l_m_waehrung.AutoSize = true;
            this.l_m_waehrung.Location = new System.Drawing.Point(427, 64);
            this.l_m_waehrung.Name = "l_m_waehrung";
            this.l_m_waehrung.Size = new System.Drawing.Size(51, 13);
            this.l_m_waehrung.TabIndex = 52;
            this.l_m_waehrung.Text = "Währung";
            // 
            // auction_txt
            // 
            this.auction_txt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.auction_txt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.RecentlyUsedList;
            this.auction_txt.Location = new System.Drawing.Point(392, 30);
            this.auction_txt.Name = "auction_txt";
            this.auction_txt.Size = new System.Drawing.Size(115, 20);
            this.auction_txt.TabIndex = 48;
            // 
            // lot_txt
            // 
            this.lot_txt.Location = new System.Drawing.Point(513, 30);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(61, 20);
            this.lot_txt.TabIndex = 47;
            // 
            // l_m_art_kat_m
            // 
            this.l_m_art_kat_m.AutoSize = true;
            this.l_m_art_kat_m.Location = new System.Drawing.Point(6, 14);
            this.l_m_art_kat_m.Name = "l_m_art_kat_m";
            this.l_m_art_kat_m.Size = new System.Drawing.Size(70, 13);
            this.l_m_art_kat_m.TabIndex = 45;
            this.l_m_art_kat_m.Text = "Art/Kategorie";
            // 
            // l_m_startpreis
            // 
            this.l_m_startpreis.AutoSize = true;
            this.l_m_startpreis.Location = new System.Drawing.Point(242, 64);
            this.l_m_startpreis.Name = "l_m_startpreis";
            this.l_m_startpreis.Size = new System.Drawing.Size(51, 13);
            this.l_m_startpreis.TabIndex = 44;
            this.l_m_startpreis.Text = "Startpreis";
            // 
            // l_m_los
            // 
            this.l_m_los.AutoSize = true;
            this.l_m_los.Location = new System.Drawing.Point(510, 14);
            this.l_m_los.Name = "l_m_los";
            this.l_m_los.Size = new System.Drawing.Size(24, 13);
            this.l_m_los.TabIndex = 43;
            this.l_m_los.Text = "Los";
            // 
            // l_m_ergebnis
            // 
            this.l_m_ergebnis.AutoSize = true;
            this.l_m_ergebnis.Location = new System.Drawing.Point(338, 64);
            this.l_m_ergebnis.Name = "l_m_ergebnis";
            this.l_m_ergebnis.Size = new System.Drawing.Size(76, 13);
            this.l_m_ergebnis.TabIndex = 42;
            this.l_m_ergebnis.Text = "Ergebnis/Preis";
            // 
            // l_m_datum
            // 
            this.l_m_datum.AutoSize = true;
            this.l_m_datum.Location = new System.Drawing.Point(6, 64);
            this.l_m_datum.Name = "l_m_datum";
            this.l_m_datum.Size = new System.Drawing.Size(38, 13);
            this.l_m_datum.TabIndex = 41;
            this.l_m_datum.Text = "Datum";
            // 
            // l_m_schaetzpreis
            // 
            this.l_m_schaetzpreis.AutoSize = true;
            this.l_m_schaetzpreis.Location = new System.Drawing.Point(150, 64);
            this.l_m_schaetzpreis.Name = "l_m_schaetzpreis";
            this.l_m_schaetzpreis.Size = new System.Drawing.Size(62, 13);
            this.l_m_schaetzpreis.TabIndex = 40;
            this.l_m_schaetzpreis.Text = "Schätzpreis";
            // 
            // l_m_beschreibung
            // 
            this.l_m_beschreibung.AutoSize = true;
            this.l_m_beschreibung.Location = new System.Drawing.Point(5, 116);
            this.l_m_beschreibung.Name = "l_m_beschreibung";
            this.l_m_beschreibung.Size = new System.Drawing.Size(111, 13);
            this.l_m_beschreibung.TabIndex = 39;
            this.l_m_beschreibung.Text = "Beschreibung (in html)";
            // 
            // l_m_auktion
            // 
            this.l_m_auktion.AutoSize = true;
            this.l_m_auktion.Location = new System.Drawing.Point(389, 14);
            this.l_m_auktion.Name = "l_m_auktion";
            this.l_m_auktion.Size = new System.Drawing.Size(43, 13);
            this.l_m_auktion.TabIndex = 38;
            this.l_m_auktion.Text = "Auktion";
            // 
            // l_m_verkauf
            // 
            this.l_m_verkauf.AutoSize = true;
            this.l_m_verkauf.Location = new System.Drawing.Point(150, 14);
            this.l_m_verkauf.Name = "l_m_verkauf";
            this.l_m_verkauf.Size = new System.Drawing.Size(202, 13);
            this.l_m_verkauf.TabIndex = 37;
            this.l_m_verkauf.Text = "Verkäufer (Auktionshaus, Geschäft)";
            // 
            // description_txt
            // 
            this.description_txt.AcceptsTab = true;
            this.description_txt.AutoWordSelection = true;
            this.description_txt.EnableAutoDragDrop = true;
            this.description_txt.Location = new System.Drawing.Point(8, 132);
            this.description_txt.Name = "description_txt";
            this.description_txt.Size = new System.Drawing.Size(679, 147);
            this.description_txt.TabIndex = 36;
            this.description_txt.Text = "";
            // 
            // box_m_art
            // 
            this.box_m_art.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.box_m_art.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.box_m_art.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.box_m_art.FormattingEnabled = true;
            this.box_m_art.Items.AddRange(new object[] {
            "Ab 2000",
            "Bis 1999"});
            this.box_m_art.Location = new System.Drawing.Point(9, 30);
            this.box_m_art.Name = "box_m_art";
            this.box_m_art.Size = new System.Drawing.Size(103, 21);
            this.box_m_art.TabIndex = 35;
            // 
            // literatur
            // 
            this.literatur.Controls.Add(this.label9);
            this.literatur.Controls.Add(this.button2);
            this.literatur.Controls.Add(this.li_link_txt);
            this.literatur.Controls.Add(this.publicationyear_txt);
            this.literatur.Controls.Add(this.label8);
            this.literatur.Controls.Add(this.published_in_txt);
            this.literatur.Controls.Add(this.page_txt);
            this.literatur.Controls.Add(this.publicationplace_txt);
            this.literatur.Controls.Add(this.essay_txt);
            this.literatur.Controls.Add(this.editor_txt);
            this.literatur.Controls.Add(this.publicationdate_txt);
            this.literatur.Controls.Add(this.publishingcompany_txt);
            this.literatur.Controls.Add(this.autor_txt);
            this.literatur.Controls.Add(this.l_l_anmerkung);
            this.literatur.Controls.Add(this.l_l_beschreibung);
            this.literatur.Controls.Add(this.l_l_seite_nr);
            this.literatur.Controls.Add(this.l_l_erscheinungsjahr);
            this.literatur.Controls.Add(this.l_l_verlagsort);
            this.literatur.Controls.Add(this.l_l_herausgeber);
            this.literatur.Controls.Add(this.l_l_erscheinungsort);
            this.literatur.Controls.Add(this.l_l_aufsatz);
            this.literatur.Controls.Add(this.l_l_autor);
            this.literatur.Controls.Add(this.li_comment_txt);
            this.literatur.Controls.Add(this.li_description_txt);
            this.literatur.Location = new System.Drawing.Point(4, 22);
            this.literatur.Name = "literatur";
            this.literatur.Padding = new System.Windows.Forms.Padding(3);
            this.literatur.Size = new System.Drawing.Size(693, 322);
            this.literatur.TabIndex = 1;
            this.literatur.Text = "Literatur";
            this.literatur.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(542, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 54;
            this.label9.Text = "Textlink";
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(655, 80);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(28, 21);
            this.button2.TabIndex = 53;
            this.button2.Text = "...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // li_link_txt
            // 
            this.li_link_txt.Location = new System.Drawing.Point(545, 80);
            this.li_link_txt.Name = "li_link_txt";
            this.li_link_txt.Size = new System.Drawing.Size(104, 20);
            this.li_link_txt.TabIndex = 52;
            // 
            // publicationyear_txt
            // 
            this.publicationyear_txt.Location = new System.Drawing.Point(149, 80);
            this.publicationyear_txt.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.publicationyear_txt.Name = "publicationyear_txt";
            this.publicationyear_txt.Size = new System.Drawing.Size(59, 20);
            this.publicationyear_txt.TabIndex = 51;
            this.publicationyear_txt.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(355, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 50;
            this.label8.Text = "Erschienen in:";
            // 
            // published_in_txt
            // 
            this.published_in_txt.Location = new System.Drawing.Point(358, 30);
            this.published_in_txt.Name = "published_in_txt";
            this.published_in_txt.Size = new System.Drawing.Size(181, 20);
            this.published_in_txt.TabIndex = 49;
            // 
            // page_txt
            // 
            this.page_txt.Location = new System.Drawing.Point(435, 80);
            this.page_txt.Name = "page_txt";
            this.page_txt.Size = new System.Drawing.Size(104, 20);
            this.page_txt.TabIndex = 48;
            // 
            // publicationplace_txt
            // 
            this.publicationplace_txt.Location = new System.Drawing.Point(545, 30);
            this.publicationplace_txt.Name = "publicationplace_txt";
            this.publicationplace_txt.Size = new System.Drawing.Size(142, 20);
            this.publicationplace_txt.TabIndex = 47;
            // 
            // essay_txt
            // 
            this.essay_txt.Location = new System.Drawing.Point(149, 30);
            this.essay_txt.Name = "essay_txt";
            this.essay_txt.Size = new System.Drawing.Size(203, 20);
            this.essay_txt.TabIndex = 46;
            // 
            // editor_txt
            // 
            this.editor_txt.Location = new System.Drawing.Point(11, 80);
            this.editor_txt.Name = "editor_txt";
            this.editor_txt.Size = new System.Drawing.Size(132, 20);
            this.editor_txt.TabIndex = 45;
            // 
            // publicationdate_txt
            // 
            this.publicationdate_txt.Location = new System.Drawing.Point(207, 80);
            this.publicationdate_txt.Name = "publicationdate_txt";
            this.publicationdate_txt.Size = new System.Drawing.Size(92, 20);
            this.publicationdate_txt.TabIndex = 44;
            // 
            // publishingcompany_txt
            // 
            this.publishingcompany_txt.Location = new System.Drawing.Point(305, 80);
            this.publishingcompany_txt.Name = "publishingcompany_txt";
            this.publishingcompany_txt.Size = new System.Drawing.Size(124, 20);
            this.publishingcompany_txt.TabIndex = 43;
            // 
            // autor_txt
            // 
            this.autor_txt.Location = new System.Drawing.Point(11, 30);
            this.autor_txt.Name = "autor_txt";
            this.autor_txt.Size = new System.Drawing.Size(132, 20);
            this.autor_txt.TabIndex = 42;
            // 
            // l_l_anmerkung
            // 
            this.l_l_anmerkung.AutoSize = true;
            this.l_l_anmerkung.Location = new System.Drawing.Point(11, 299);
            this.l_l_anmerkung.Name = "l_l_anmerkung";
            this.l_l_anmerkung.Size = new System.Drawing.Size(67, 13);
            this.l_l_anmerkung.TabIndex = 41;
            this.l_l_anmerkung.Text = "Anmerkung: ";
            // 
            // l_l_beschreibung
            // 
            this.l_l_beschreibung.AutoSize = true;
            this.l_l_beschreibung.Location = new System.Drawing.Point(6, 116);
            this.l_l_beschreibung.Name = "l_l_beschreibung";
            this.l_l_beschreibung.Size = new System.Drawing.Size(111, 13);
            this.l_l_beschreibung.TabIndex = 40;
            this.l_l_beschreibung.Text = "Beschreibung (in html)";
            // 
            // l_l_seite_nr
            // 
            this.l_l_seite_nr.AutoSize = true;
            this.l_l_seite_nr.Location = new System.Drawing.Point(432, 64);
            this.l_l_seite_nr.Name = "l_l_seite_nr";
            this.l_l_seite_nr.Size = new System.Drawing.Size(53, 13);
            this.l_l_seite_nr.TabIndex = 39;
            this.l_l_seite_nr.Text = "Seite/Nr. ";
            // 
            // l_l_erscheinungsjahr
            // 
            this.l_l_erscheinungsjahr.AutoSize = true;
            this.l_l_erscheinungsjahr.Location = new System.Drawing.Point(146, 64);
            this.l_l_erscheinungsjahr.Name = "l_l_erscheinungsjahr";
            this.l_l_erscheinungsjahr.Size = new System.Drawing.Size(127, 13);
            this.l_l_erscheinungsjahr.TabIndex = 38;
            this.l_l_erscheinungsjahr.Text = "Erscheinungsjahr/ Anlass";
            // 
            // l_l_verlagsort
            // 
            this.l_l_verlagsort.AutoSize = true;
            this.l_l_verlagsort.Location = new System.Drawing.Point(302, 64);
            this.l_l_verlagsort.Name = "l_l_verlagsort";
            this.l_l_verlagsort.Size = new System.Drawing.Size(89, 13);
            this.l_l_verlagsort.TabIndex = 37;
            this.l_l_verlagsort.Text = "Verlag/Verlagsort";
            // 
            // l_l_herausgeber
            // 
            this.l_l_herausgeber.AutoSize = true;
            this.l_l_herausgeber.Location = new System.Drawing.Point(8, 64);
            this.l_l_herausgeber.Name = "l_l_herausgeber";
            this.l_l_herausgeber.Size = new System.Drawing.Size(68, 13);
            this.l_l_herausgeber.TabIndex = 36;
            this.l_l_herausgeber.Text = "Herausgeber";
            // 
            // l_l_erscheinungsort
            // 
            this.l_l_erscheinungsort.AutoSize = true;
            this.l_l_erscheinungsort.Location = new System.Drawing.Point(542, 14);
            this.l_l_erscheinungsort.Name = "l_l_erscheinungsort";
            this.l_l_erscheinungsort.Size = new System.Drawing.Size(83, 13);
            this.l_l_erscheinungsort.TabIndex = 35;
            this.l_l_erscheinungsort.Text = "Erscheinungsort";
            // 
            // l_l_aufsatz
            // 
            this.l_l_aufsatz.AutoSize = true;
            this.l_l_aufsatz.Location = new System.Drawing.Point(146, 14);
            this.l_l_aufsatz.Name = "l_l_aufsatz";
            this.l_l_aufsatz.Size = new System.Drawing.Size(42, 13);
            this.l_l_aufsatz.TabIndex = 34;
            this.l_l_aufsatz.Text = "Aufsatz";
            // 
            // l_l_autor
            // 
            this.l_l_autor.AutoSize = true;
            this.l_l_autor.Location = new System.Drawing.Point(8, 14);
            this.l_l_autor.Name = "l_l_autor";
            this.l_l_autor.Size = new System.Drawing.Size(32, 13);
            this.l_l_autor.TabIndex = 33;
            this.l_l_autor.Text = "Autor";
            // 
            // li_comment_txt
            // 
            this.li_comment_txt.Location = new System.Drawing.Point(93, 296);
            this.li_comment_txt.Name = "li_comment_txt";
            this.li_comment_txt.Size = new System.Drawing.Size(594, 20);
            this.li_comment_txt.TabIndex = 32;
            // 
            // li_description_txt
            // 
            this.li_description_txt.AcceptsTab = true;
            this.li_description_txt.AutoWordSelection = true;
            this.li_description_txt.EnableAutoDragDrop = true;
            this.li_description_txt.Location = new System.Drawing.Point(8, 132);
            this.li_description_txt.Name = "li_description_txt";
            this.li_description_txt.Size = new System.Drawing.Size(679, 159);
            this.li_description_txt.TabIndex = 13;
            this.li_description_txt.Text = "";
            // 
            // funde
            // 
            this.funde.Controls.Add(this.label17);
            this.funde.Controls.Add(this.fi_l_year_txt);
            this.funde.Controls.Add(this.fi_publishingcompany_txt);
            this.funde.Controls.Add(this.label14);
            this.funde.Controls.Add(this.fi_link_txt);
            this.funde.Controls.Add(this.label16);
            this.funde.Controls.Add(this.fi_page_txt);
            this.funde.Controls.Add(this.label15);
            this.funde.Controls.Add(this.fi_publicationplace_txt);
            this.funde.Controls.Add(this.l15);
            this.funde.Controls.Add(this.fi_published_in_txt);
            this.funde.Controls.Add(this.label13);
            this.funde.Controls.Add(this.fi_essay_txt);
            this.funde.Controls.Add(this.label12);
            this.funde.Controls.Add(this.fi_editor_txt);
            this.funde.Controls.Add(this.label11);
            this.funde.Controls.Add(this.fi_autor_txt);
            this.funde.Controls.Add(this.label10);
            this.funde.Controls.Add(this.fi_year_txt);
            this.funde.Controls.Add(this.l_f_beschreibung_m);
            this.funde.Controls.Add(this.finddescription_txt);
            this.funde.Controls.Add(this.findediting_txt);
            this.funde.Controls.Add(this.findplace_txt);
            this.funde.Controls.Add(this.fi_date_txt);
            this.funde.Controls.Add(this.designation_txt);
            this.funde.Controls.Add(this.l_f_fundbezeichnung);
            this.funde.Controls.Add(this.l_f_fundort);
            this.funde.Controls.Add(this.l_f_datum);
            this.funde.Controls.Add(this.l_f_fundbearbeitung);
            this.funde.Controls.Add(this.l_f_fundbeschreibung);
            this.funde.Controls.Add(this.l_f_anmerkung);
            this.funde.Controls.Add(this.fi_comment_txt);
            this.funde.Controls.Add(this.coindescription_txt);
            this.funde.Location = new System.Drawing.Point(4, 22);
            this.funde.Name = "funde";
            this.funde.Padding = new System.Windows.Forms.Padding(3);
            this.funde.Size = new System.Drawing.Size(693, 322);
            this.funde.TabIndex = 2;
            this.funde.Text = "Funde";
            this.funde.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(270, 64);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(27, 13);
            this.label17.TabIndex = 72;
            this.label17.Text = "Jahr";
            // 
            // fi_l_year_txt
            // 
            this.fi_l_year_txt.Location = new System.Drawing.Point(273, 80);
            this.fi_l_year_txt.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.fi_l_year_txt.Name = "fi_l_year_txt";
            this.fi_l_year_txt.Size = new System.Drawing.Size(57, 20);
            this.fi_l_year_txt.TabIndex = 71;
            this.fi_l_year_txt.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // fi_publishingcompany_txt
            // 
            this.fi_publishingcompany_txt.Location = new System.Drawing.Point(394, 80);
            this.fi_publishingcompany_txt.Name = "fi_publishingcompany_txt";
            this.fi_publishingcompany_txt.Size = new System.Drawing.Size(66, 20);
            this.fi_publishingcompany_txt.TabIndex = 70;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(391, 64);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 69;
            this.label14.Text = "Verlag";
            // 
            // fi_link_txt
            // 
            this.fi_link_txt.Location = new System.Drawing.Point(625, 80);
            this.fi_link_txt.Name = "fi_link_txt";
            this.fi_link_txt.Size = new System.Drawing.Size(62, 20);
            this.fi_link_txt.TabIndex = 68;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(622, 64);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(27, 13);
            this.label16.TabIndex = 67;
            this.label16.Text = "Link";
            // 
            // fi_page_txt
            // 
            this.fi_page_txt.Location = new System.Drawing.Point(555, 80);
            this.fi_page_txt.Name = "fi_page_txt";
            this.fi_page_txt.Size = new System.Drawing.Size(64, 20);
            this.fi_page_txt.TabIndex = 66;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(552, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 13);
            this.label15.TabIndex = 65;
            this.label15.Text = "Seite/Nr.";
            // 
            // fi_publicationplace_txt
            // 
            this.fi_publicationplace_txt.Location = new System.Drawing.Point(336, 80);
            this.fi_publicationplace_txt.Name = "fi_publicationplace_txt";
            this.fi_publicationplace_txt.Size = new System.Drawing.Size(53, 20);
            this.fi_publicationplace_txt.TabIndex = 64;
            // 
            // l15
            // 
            this.l15.AutoSize = true;
            this.l15.Location = new System.Drawing.Point(333, 64);
            this.l15.Name = "l15";
            this.l15.Size = new System.Drawing.Size(21, 13);
            this.l15.TabIndex = 63;
            this.l15.Text = "Ort";
            // 
            // fi_published_in_txt
            // 
            this.fi_published_in_txt.Location = new System.Drawing.Point(178, 80);
            this.fi_published_in_txt.Name = "fi_published_in_txt";
            this.fi_published_in_txt.Size = new System.Drawing.Size(89, 20);
            this.fi_published_in_txt.TabIndex = 62;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(175, 64);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(83, 13);
            this.label13.TabIndex = 61;
            this.label13.Text = "Veröffentlicht in:";
            // 
            // fi_essay_txt
            // 
            this.fi_essay_txt.Location = new System.Drawing.Point(83, 80);
            this.fi_essay_txt.Name = "fi_essay_txt";
            this.fi_essay_txt.Size = new System.Drawing.Size(89, 20);
            this.fi_essay_txt.TabIndex = 60;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(80, 64);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(42, 13);
            this.label12.TabIndex = 59;
            this.label12.Text = "Aufsatz";
            // 
            // fi_editor_txt
            // 
            this.fi_editor_txt.Location = new System.Drawing.Point(466, 80);
            this.fi_editor_txt.Name = "fi_editor_txt";
            this.fi_editor_txt.Size = new System.Drawing.Size(83, 20);
            this.fi_editor_txt.TabIndex = 58;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(463, 64);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 13);
            this.label11.TabIndex = 57;
            this.label11.Text = "Herausgeber";
            // 
            // fi_autor_txt
            // 
            this.fi_autor_txt.Location = new System.Drawing.Point(8, 80);
            this.fi_autor_txt.Name = "fi_autor_txt";
            this.fi_autor_txt.Size = new System.Drawing.Size(70, 20);
            this.fi_autor_txt.TabIndex = 56;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 64);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 13);
            this.label10.TabIndex = 55;
            this.label10.Text = "Autor";
            // 
            // fi_year_txt
            // 
            this.fi_year_txt.Location = new System.Drawing.Point(299, 30);
            this.fi_year_txt.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.fi_year_txt.Name = "fi_year_txt";
            this.fi_year_txt.Size = new System.Drawing.Size(55, 20);
            this.fi_year_txt.TabIndex = 54;
            this.fi_year_txt.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // l_f_beschreibung_m
            // 
            this.l_f_beschreibung_m.AutoSize = true;
            this.l_f_beschreibung_m.Location = new System.Drawing.Point(8, 188);
            this.l_f_beschreibung_m.Name = "l_f_beschreibung_m";
            this.l_f_beschreibung_m.Size = new System.Drawing.Size(164, 13);
            this.l_f_beschreibung_m.TabIndex = 53;
            this.l_f_beschreibung_m.Text = "Beschreibung des Objekts (in html)";
            // 
            // finddescription_txt
            // 
            this.finddescription_txt.Location = new System.Drawing.Point(11, 127);
            this.finddescription_txt.Name = "finddescription_txt";
            this.finddescription_txt.Size = new System.Drawing.Size(679, 52);
            this.finddescription_txt.TabIndex = 52;
            this.finddescription_txt.Text = "";
            // 
            // findediting_txt
            // 
            this.findediting_txt.Location = new System.Drawing.Point(461, 30);
            this.findediting_txt.Name = "findediting_txt";
            this.findediting_txt.Size = new System.Drawing.Size(226, 20);
            this.findediting_txt.TabIndex = 51;
            // 
            // findplace_txt
            // 
            this.findplace_txt.Location = new System.Drawing.Point(175, 30);
            this.findplace_txt.Name = "findplace_txt";
            this.findplace_txt.Size = new System.Drawing.Size(118, 20);
            this.findplace_txt.TabIndex = 50;
            // 
            // fi_date_txt
            // 
            this.fi_date_txt.Location = new System.Drawing.Point(352, 30);
            this.fi_date_txt.Name = "fi_date_txt";
            this.fi_date_txt.Size = new System.Drawing.Size(103, 20);
            this.fi_date_txt.TabIndex = 49;
            // 
            // designation_txt
            // 
            this.designation_txt.Location = new System.Drawing.Point(8, 30);
            this.designation_txt.Name = "designation_txt";
            this.designation_txt.Size = new System.Drawing.Size(161, 20);
            this.designation_txt.TabIndex = 48;
            // 
            // l_f_fundbezeichnung
            // 
            this.l_f_fundbezeichnung.AutoSize = true;
            this.l_f_fundbezeichnung.Location = new System.Drawing.Point(5, 14);
            this.l_f_fundbezeichnung.Name = "l_f_fundbezeichnung";
            this.l_f_fundbezeichnung.Size = new System.Drawing.Size(92, 13);
            this.l_f_fundbezeichnung.TabIndex = 47;
            this.l_f_fundbezeichnung.Text = "Fundbezeichnung";
            // 
            // l_f_fundort
            // 
            this.l_f_fundort.AutoSize = true;
            this.l_f_fundort.Location = new System.Drawing.Point(172, 14);
            this.l_f_fundort.Name = "l_f_fundort";
            this.l_f_fundort.Size = new System.Drawing.Size(43, 13);
            this.l_f_fundort.TabIndex = 46;
            this.l_f_fundort.Text = "Fundort";
            // 
            // l_f_datum
            // 
            this.l_f_datum.AutoSize = true;
            this.l_f_datum.Location = new System.Drawing.Point(296, 14);
            this.l_f_datum.Name = "l_f_datum";
            this.l_f_datum.Size = new System.Drawing.Size(38, 13);
            this.l_f_datum.TabIndex = 45;
            this.l_f_datum.Text = "Datum";
            // 
            // l_f_fundbearbeitung
            // 
            this.l_f_fundbearbeitung.AutoSize = true;
            this.l_f_fundbearbeitung.Location = new System.Drawing.Point(458, 16);
            this.l_f_fundbearbeitung.Name = "l_f_fundbearbeitung";
            this.l_f_fundbearbeitung.Size = new System.Drawing.Size(87, 13);
            this.l_f_fundbearbeitung.TabIndex = 44;
            this.l_f_fundbearbeitung.Text = "Fundbearbeitung";
            // 
            // l_f_fundbeschreibung
            // 
            this.l_f_fundbeschreibung.AutoSize = true;
            this.l_f_fundbeschreibung.Location = new System.Drawing.Point(8, 111);
            this.l_f_fundbeschreibung.Name = "l_f_fundbeschreibung";
            this.l_f_fundbeschreibung.Size = new System.Drawing.Size(134, 13);
            this.l_f_fundbeschreibung.TabIndex = 43;
            this.l_f_fundbeschreibung.Text = "Fundbeschreibung (in html)";
            // 
            // l_f_anmerkung
            // 
            this.l_f_anmerkung.AutoSize = true;
            this.l_f_anmerkung.Location = new System.Drawing.Point(11, 299);
            this.l_f_anmerkung.Name = "l_f_anmerkung";
            this.l_f_anmerkung.Size = new System.Drawing.Size(67, 13);
            this.l_f_anmerkung.TabIndex = 42;
            this.l_f_anmerkung.Text = "Anmerkung: ";
            // 
            // fi_comment_txt
            // 
            this.fi_comment_txt.Location = new System.Drawing.Point(93, 296);
            this.fi_comment_txt.Name = "fi_comment_txt";
            this.fi_comment_txt.Size = new System.Drawing.Size(594, 20);
            this.fi_comment_txt.TabIndex = 32;
            // 
            // coindescription_txt
            // 
            this.coindescription_txt.AcceptsTab = true;
            this.coindescription_txt.AutoWordSelection = true;
            this.coindescription_txt.EnableAutoDragDrop = true;
            this.coindescription_txt.Location = new System.Drawing.Point(8, 204);
            this.coindescription_txt.Name = "coindescription_txt";
            this.coindescription_txt.Size = new System.Drawing.Size(679, 86);
            this.coindescription_txt.TabIndex = 13;
            this.coindescription_txt.Text = "";
            // 
            // museen
            // 
            this.museen.Controls.Add(this.dataGridView1);
            this.museen.Controls.Add(this.label18);
            this.museen.Controls.Add(this.mu_link_txt);
            this.museen.Controls.Add(this.l_mu_veroeffentlichungen);
            this.museen.Controls.Add(this.l_mu_beschreibung);
            this.museen.Controls.Add(this.l_mu_standort);
            this.museen.Controls.Add(this.l_mu_museum);
            this.museen.Controls.Add(this.location_txt);
            this.museen.Controls.Add(this.museum_txt);
            this.museen.Controls.Add(this.l_mu_anmerkung);
            this.museen.Controls.Add(this.mu_comment);
            this.museen.Controls.Add(this.mu_description);
            this.museen.Location = new System.Drawing.Point(4, 22);
            this.museen.Name = "museen";
            this.museen.Padding = new System.Windows.Forms.Padding(3);
            this.museen.Size = new System.Drawing.Size(693, 322);
            this.museen.TabIndex = 3;
            this.museen.Text = "Museen/Sammlungen";
            this.museen.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Title,
            this.Link});
            this.dataGridView1.Location = new System.Drawing.Point(9, 84);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(678, 75);
            this.dataGridView1.TabIndex = 51;
            // 
            // Title
            // 
            this.Title.HeaderText = "Titel (Website, Literatur...)";
            this.Title.Name = "Title";
            this.Title.Width = 300;
            // 
            // Link
            // 
            this.Link.HeaderText = "Link";
            this.Link.Name = "Link";
            this.Link.Width = 320;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(502, 14);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 13);
            this.label18.TabIndex = 50;
            this.label18.Text = "Textlink:";
            // 
            // mu_link_txt
            // 
            this.mu_link_txt.Location = new System.Drawing.Point(505, 30);
            this.mu_link_txt.Name = "mu_link_txt";
            this.mu_link_txt.Size = new System.Drawing.Size(182, 20);
            this.mu_link_txt.TabIndex = 49;
            // 
            // l_mu_veroeffentlichungen
            // 
            this.l_mu_veroeffentlichungen.AutoSize = true;
            this.l_mu_veroeffentlichungen.Location = new System.Drawing.Point(6, 68);
            this.l_mu_veroeffentlichungen.Name = "l_mu_veroeffentlichungen";
            this.l_mu_veroeffentlichungen.Size = new System.Drawing.Size(96, 13);
            this.l_mu_veroeffentlichungen.TabIndex = 48;
            this.l_mu_veroeffentlichungen.Text = "Veröffentlichungen";
            // 
            // l_mu_beschreibung
            // 
            this.l_mu_beschreibung.AutoSize = true;
            this.l_mu_beschreibung.Location = new System.Drawing.Point(6, 170);
            this.l_mu_beschreibung.Name = "l_mu_beschreibung";
            this.l_mu_beschreibung.Size = new System.Drawing.Size(111, 13);
            this.l_mu_beschreibung.TabIndex = 47;
            this.l_mu_beschreibung.Text = "Beschreibung (in html)";
            // 
            // l_mu_standort
            // 
            this.l_mu_standort.AutoSize = true;
            this.l_mu_standort.Location = new System.Drawing.Point(248, 14);
            this.l_mu_standort.Name = "l_mu_standort";
            this.l_mu_standort.Size = new System.Drawing.Size(231, 13);
            this.l_mu_standort.TabIndex = 46;
            this.l_mu_standort.Text = "Standort/Abteilung (u. U.  Inventarnummer etc.)";
            // 
            // l_mu_museum
            // 
            this.l_mu_museum.AutoSize = true;
            this.l_mu_museum.Location = new System.Drawing.Point(5, 14);
            this.l_mu_museum.Name = "l_mu_museum";
            this.l_mu_museum.Size = new System.Drawing.Size(101, 13);
            this.l_mu_museum.TabIndex = 45;
            this.l_mu_museum.Text = "Museum/Sammlung";
            // 
            // location_txt
            // 
            this.location_txt.Location = new System.Drawing.Point(251, 30);
            this.location_txt.Name = "location_txt";
            this.location_txt.Size = new System.Drawing.Size(248, 20);
            this.location_txt.TabIndex = 44;
            // 
            // museum_txt
            // 
            this.museum_txt.Location = new System.Drawing.Point(8, 30);
            this.museum_txt.Name = "museum_txt";
            this.museum_txt.Size = new System.Drawing.Size(234, 20);
            this.museum_txt.TabIndex = 43;
            // 
            // l_mu_anmerkung
            // 
            this.l_mu_anmerkung.AutoSize = true;
            this.l_mu_anmerkung.Location = new System.Drawing.Point(11, 299);
            this.l_mu_anmerkung.Name = "l_mu_anmerkung";
            this.l_mu_anmerkung.Size = new System.Drawing.Size(67, 13);
            this.l_mu_anmerkung.TabIndex = 42;
            this.l_mu_anmerkung.Text = "Anmerkung: ";
            // 
            // mu_comment
            // 
            this.mu_comment.Location = new System.Drawing.Point(93, 296);
            this.mu_comment.Name = "mu_comment";
            this.mu_comment.Size = new System.Drawing.Size(603, 20);
            this.mu_comment.TabIndex = 32;
            // 
            // mu_description
            // 
            this.mu_description.AcceptsTab = true;
            this.mu_description.AutoWordSelection = true;
            this.mu_description.EnableAutoDragDrop = true;
            this.mu_description.Location = new System.Drawing.Point(8, 186);
            this.mu_description.Name = "mu_description";
            this.mu_description.Size = new System.Drawing.Size(679, 104);
            this.mu_description.TabIndex = 13;
            this.mu_description.Text = "";
            // 
            // foren
            // 
            this.foren.Controls.Add(this.dataGridView2);
            this.foren.Controls.Add(this.dateControl2);
            this.foren.Controls.Add(this.l_fo_antworten);
            this.foren.Controls.Add(this.contributionname_txt);
            this.foren.Controls.Add(this.forum_txt);
            this.foren.Controls.Add(this.member_txt);
            this.foren.Controls.Add(this.l_fo_beitrag);
            this.foren.Controls.Add(this.l_fo_beitragsname);
            this.foren.Controls.Add(this.l_fo_datum);
            this.foren.Controls.Add(this.l_fo_mitglied);
            this.foren.Controls.Add(this.l_fo_forum);
            this.foren.Controls.Add(this.l_fo_anmerkung);
            this.foren.Controls.Add(this.fo_comment_txt);
            this.foren.Controls.Add(this.contribution_txt);
            this.foren.Location = new System.Drawing.Point(4, 22);
            this.foren.Name = "foren";
            this.foren.Padding = new System.Windows.Forms.Padding(3);
            this.foren.Size = new System.Drawing.Size(693, 322);
            this.foren.TabIndex = 4;
            this.foren.Text = "Foren";
            this.foren.UseVisualStyleBackColor = true;
            // 
            // dataGridView2
            // 
            this.dataGridView2.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Mitglied,
            this.Antwort});
            this.dataGridView2.Location = new System.Drawing.Point(9, 201);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(678, 79);
            this.dataGridView2.TabIndex = 55;
            // 
            // Mitglied
            // 
            this.Mitglied.HeaderText = "Mitglied";
            this.Mitglied.Name = "Mitglied";
            this.Mitglied.Width = 150;
            // 
            // Antwort
            // 
            this.Antwort.HeaderText = "Antwort";
            this.Antwort.Name = "Antwort";
            this.Antwort.Width = 470;
            // 
            // dateControl2
            // 
            this.dateControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dateControl2.Day = 0;
            this.dateControl2.Location = new System.Drawing.Point(305, 30);
            this.dateControl2.Month = 0;
            this.dateControl2.Name = "dateControl2";
            this.dateControl2.Size = new System.Drawing.Size(103, 20);
            this.dateControl2.TabIndex = 54;
            this.dateControl2.Year = 0;
            // 
            // l_fo_antworten
            // 
            this.l_fo_antworten.AutoSize = true;
            this.l_fo_antworten.Location = new System.Drawing.Point(5, 185);
            this.l_fo_antworten.Name = "l_fo_antworten";
            this.l_fo_antworten.Size = new System.Drawing.Size(110, 13);
            this.l_fo_antworten.TabIndex = 53;
            this.l_fo_antworten.Text = "Relevante Antworten:";
            // 
            // contributionname_txt
            // 
            this.contributionname_txt.Location = new System.Drawing.Point(414, 30);
            this.contributionname_txt.Name = "contributionname_txt";
            this.contributionname_txt.Size = new System.Drawing.Size(273, 20);
            this.contributionname_txt.TabIndex = 51;
            // 
            // forum_txt
            // 
            this.forum_txt.Location = new System.Drawing.Point(8, 30);
            this.forum_txt.Name = "forum_txt";
            this.forum_txt.Size = new System.Drawing.Size(146, 20);
            this.forum_txt.TabIndex = 50;
            // 
            // member_txt
            // 
            this.member_txt.Location = new System.Drawing.Point(160, 30);
            this.member_txt.Name = "member_txt";
            this.member_txt.Size = new System.Drawing.Size(139, 20);
            this.member_txt.TabIndex = 49;
            // 
            // l_fo_beitrag
            // 
            this.l_fo_beitrag.AutoSize = true;
            this.l_fo_beitrag.Location = new System.Drawing.Point(6, 63);
            this.l_fo_beitrag.Name = "l_fo_beitrag";
            this.l_fo_beitrag.Size = new System.Drawing.Size(40, 13);
            this.l_fo_beitrag.TabIndex = 47;
            this.l_fo_beitrag.Text = "Beitrag";
            // 
            // l_fo_beitragsname
            // 
            this.l_fo_beitragsname.AutoSize = true;
            this.l_fo_beitragsname.Location = new System.Drawing.Point(411, 14);
            this.l_fo_beitragsname.Name = "l_fo_beitragsname";
            this.l_fo_beitragsname.Size = new System.Drawing.Size(71, 13);
            this.l_fo_beitragsname.TabIndex = 46;
            this.l_fo_beitragsname.Text = "Beitragsname";
            // 
            // l_fo_datum
            // 
            this.l_fo_datum.AutoSize = true;
            this.l_fo_datum.Location = new System.Drawing.Point(302, 14);
            this.l_fo_datum.Name = "l_fo_datum";
            this.l_fo_datum.Size = new System.Drawing.Size(38, 13);
            this.l_fo_datum.TabIndex = 45;
            this.l_fo_datum.Text = "Datum";
            // 
            // l_fo_mitglied
            // 
            this.l_fo_mitglied.AutoSize = true;
            this.l_fo_mitglied.Location = new System.Drawing.Point(157, 14);
            this.l_fo_mitglied.Name = "l_fo_mitglied";
            this.l_fo_mitglied.Size = new System.Drawing.Size(43, 13);
            this.l_fo_mitglied.TabIndex = 44;
            this.l_fo_mitglied.Text = "Mitglied";
            // 
            // l_fo_forum
            // 
            this.l_fo_forum.AutoSize = true;
            this.l_fo_forum.Location = new System.Drawing.Point(5, 14);
            this.l_fo_forum.Name = "l_fo_forum";
            this.l_fo_forum.Size = new System.Drawing.Size(36, 13);
            this.l_fo_forum.TabIndex = 43;
            this.l_fo_forum.Text = "Forum";
            // 
            // l_fo_anmerkung
            // 
            this.l_fo_anmerkung.AutoSize = true;
            this.l_fo_anmerkung.Location = new System.Drawing.Point(11, 299);
            this.l_fo_anmerkung.Name = "l_fo_anmerkung";
            this.l_fo_anmerkung.Size = new System.Drawing.Size(67, 13);
            this.l_fo_anmerkung.TabIndex = 42;
            this.l_fo_anmerkung.Text = "Anmerkung: ";
            // 
            // fo_comment_txt
            // 
            this.fo_comment_txt.Location = new System.Drawing.Point(93, 296);
            this.fo_comment_txt.Name = "fo_comment_txt";
            this.fo_comment_txt.Size = new System.Drawing.Size(594, 20);
            this.fo_comment_txt.TabIndex = 32;
            // 
            // contribution_txt
            // 
            this.contribution_txt.AcceptsTab = true;
            this.contribution_txt.AutoWordSelection = true;
            this.contribution_txt.EnableAutoDragDrop = true;
            this.contribution_txt.Location = new System.Drawing.Point(8, 79);
            this.contribution_txt.Name = "contribution_txt";
            this.contribution_txt.Size = new System.Drawing.Size(679, 96);
            this.contribution_txt.TabIndex = 13;
            this.contribution_txt.Text = "";
            // 
            // sonstiges
            // 
            this.sonstiges.Controls.Add(this.l_s_beschreibung);
            this.sonstiges.Controls.Add(this.l_s_art);
            this.sonstiges.Controls.Add(this.kind_txt);
            this.sonstiges.Controls.Add(this.l_s_anmerkung);
            this.sonstiges.Controls.Add(this.o_comment_txt);
            this.sonstiges.Controls.Add(this.o_description_txt);
            this.sonstiges.Location = new System.Drawing.Point(4, 22);
            this.sonstiges.Name = "sonstiges";
            this.sonstiges.Padding = new System.Windows.Forms.Padding(3);
            this.sonstiges.Size = new System.Drawing.Size(693, 322);
            this.sonstiges.TabIndex = 6;
            this.sonstiges.Text = "Sonstiges";
            this.sonstiges.UseVisualStyleBackColor = true;
            // 
            // l_s_beschreibung
            // 
            this.l_s_beschreibung.AutoSize = true;
            this.l_s_beschreibung.Location = new System.Drawing.Point(8, 116);
            this.l_s_beschreibung.Name = "l_s_beschreibung";
            this.l_s_beschreibung.Size = new System.Drawing.Size(114, 13);
            this.l_s_beschreibung.TabIndex = 45;
            this.l_s_beschreibung.Text = "Beschreibung (in html):";
            // 
            // l_s_art
            // 
            this.l_s_art.AutoSize = true;
            this.l_s_art.Location = new System.Drawing.Point(8, 14);
            this.l_s_art.Name = "l_s_art";
            this.l_s_art.Size = new System.Drawing.Size(62, 13);
            this.l_s_art.TabIndex = 44;
            this.l_s_art.Text = "Art (in html):";
            // 
            // kind_txt
            // 
            this.kind_txt.Location = new System.Drawing.Point(8, 31);
            this.kind_txt.Name = "kind_txt";
            this.kind_txt.Size = new System.Drawing.Size(679, 76);
            this.kind_txt.TabIndex = 43;
            this.kind_txt.Text = "";
            // 
            // l_s_anmerkung
            // 
            this.l_s_anmerkung.AutoSize = true;
            this.l_s_anmerkung.Location = new System.Drawing.Point(11, 299);
            this.l_s_anmerkung.Name = "l_s_anmerkung";
            this.l_s_anmerkung.Size = new System.Drawing.Size(67, 13);
            this.l_s_anmerkung.TabIndex = 42;
            this.l_s_anmerkung.Text = "Anmerkung: ";
            // 
            // o_comment_txt
            // 
            this.o_comment_txt.Location = new System.Drawing.Point(93, 296);
            this.o_comment_txt.Name = "o_comment_txt";
            this.o_comment_txt.Size = new System.Drawing.Size(594, 20);
            this.o_comment_txt.TabIndex = 32;
            // 
            // o_description_txt
            // 
            this.o_description_txt.AcceptsTab = true;
            this.o_description_txt.AutoWordSelection = true;
            this.o_description_txt.EnableAutoDragDrop = true;
            this.o_description_txt.Location = new System.Drawing.Point(8, 132);
            this.o_description_txt.Name = "o_description_txt";
            this.o_description_txt.Size = new System.Drawing.Size(679, 158);
            this.o_description_txt.TabIndex = 13;
            this.o_description_txt.Text = "";
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(50, -2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 23);
            this.button1.TabIndex = 45;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.picturepath_txt);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Location = new System.Drawing.Point(848, 257);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(94, 20);
            this.panel1.TabIndex = 46;
            // 
            // button3
            // 
            this.button3.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(77, -2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(14, 23);
            this.button3.TabIndex = 46;
            this.button3.Text = "X";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(710, 241);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 47;
            this.label5.Text = "Sektion";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(775, 241);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "Nr.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(845, 241);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 49;
            this.label7.Text = "Bildpfad:";
            // 
            // archivSectionsBox1
            // 
            this.archivSectionsBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.archivSectionsBox1.Location = new System.Drawing.Point(713, 256);
            this.archivSectionsBox1.Name = "archivSectionsBox1";
            this.archivSectionsBox1.Section = null;
            this.archivSectionsBox1.Size = new System.Drawing.Size(59, 21);
            this.archivSectionsBox1.TabIndex = 50;
            // 
            // categoriesInSectionsBox1
            // 
            this.categoriesInSectionsBox1.AllowDrop = true;
            this.categoriesInSectionsBox1.Categorie = "";
            this.categoriesInSectionsBox1.ExcludeAll = false;
            this.categoriesInSectionsBox1.JustTypes = true;
            this.categoriesInSectionsBox1.Location = new System.Drawing.Point(778, 256);
            this.categoriesInSectionsBox1.Name = "categoriesInSectionsBox1";
            this.categoriesInSectionsBox1.Section = null;
            this.categoriesInSectionsBox1.Size = new System.Drawing.Size(64, 21);
            this.categoriesInSectionsBox1.TabIndex = 51;
            // 
            // ManuelleEingabe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(949, 376);
            this.Controls.Add(this.categoriesInSectionsBox1);
            this.Controls.Add(this.archivSectionsBox1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.help);
            this.Controls.Add(this.info_text2);
            this.Controls.Add(this.info_text);
            this.Controls.Add(this.eintraege_loeschen);
            this.Controls.Add(this.uebernehmen);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = NArchive.Icons.Archive;
            this.MaximumSize = new System.Drawing.Size(965, 426);
            this.MinimumSize = new System.Drawing.Size(965, 400);
            this.Name = "ManuelleEingabe";
            this.Text = "Manuelle Eingabe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManuelleEingabe_FormClosing);
            this.Load += new System.EventHandler(this.ManuelleEingabe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.muenzhandel.ResumeLayout(false);
            this.muenzhandel.PerformLayout();
            this.literatur.ResumeLayout(false);
            this.literatur.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.publicationyear_txt)).EndInit();
            this.funde.ResumeLayout(false);
            this.funde.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fi_l_year_txt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fi_year_txt)).EndInit();
            this.museen.ResumeLayout(false);
            this.museen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.foren.ResumeLayout(false);
            this.foren.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.sonstiges.ResumeLayout(false);
            this.sonstiges.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button help;
        private System.Windows.Forms.Label info_text2;
        private System.Windows.Forms.Label info_text;
        private System.Windows.Forms.TextBox picturepath_txt;
        private System.Windows.Forms.Button eintraege_loeschen;
        private System.Windows.Forms.Button uebernehmen;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage muenzhandel;
        private System.Windows.Forms.TabPage literatur;
        private System.Windows.Forms.TextBox page_txt;
        private System.Windows.Forms.TextBox publicationplace_txt;
        private System.Windows.Forms.TextBox essay_txt;
        private System.Windows.Forms.TextBox editor_txt;
        private System.Windows.Forms.TextBox publicationdate_txt;
        private System.Windows.Forms.TextBox publishingcompany_txt;
        private System.Windows.Forms.TextBox autor_txt;
        private System.Windows.Forms.Label l_l_anmerkung;
        private System.Windows.Forms.Label l_l_beschreibung;
        private System.Windows.Forms.Label l_l_seite_nr;
        private System.Windows.Forms.Label l_l_erscheinungsjahr;
        private System.Windows.Forms.Label l_l_verlagsort;
        private System.Windows.Forms.Label l_l_herausgeber;
        private System.Windows.Forms.Label l_l_erscheinungsort;
        private System.Windows.Forms.Label l_l_aufsatz;
        private System.Windows.Forms.Label l_l_autor;
        private System.Windows.Forms.TextBox li_comment_txt;
        private System.Windows.Forms.RichTextBox li_description_txt;
        private System.Windows.Forms.TabPage funde;
        private System.Windows.Forms.Label l_f_beschreibung_m;
        private System.Windows.Forms.RichTextBox finddescription_txt;
        private System.Windows.Forms.TextBox findediting_txt;
        private System.Windows.Forms.TextBox findplace_txt;
        private System.Windows.Forms.TextBox fi_date_txt;
        private System.Windows.Forms.TextBox designation_txt;
        private System.Windows.Forms.Label l_f_fundbezeichnung;
        private System.Windows.Forms.Label l_f_fundort;
        private System.Windows.Forms.Label l_f_datum;
        private System.Windows.Forms.Label l_f_fundbearbeitung;
        private System.Windows.Forms.Label l_f_fundbeschreibung;
        private System.Windows.Forms.Label l_f_anmerkung;
        private System.Windows.Forms.TextBox fi_comment_txt;
        private System.Windows.Forms.RichTextBox coindescription_txt;
        private System.Windows.Forms.TabPage museen;
        private System.Windows.Forms.Label l_mu_veroeffentlichungen;
        private System.Windows.Forms.Label l_mu_beschreibung;
        private System.Windows.Forms.Label l_mu_standort;
        private System.Windows.Forms.Label l_mu_museum;
        private System.Windows.Forms.TextBox location_txt;
        private System.Windows.Forms.TextBox museum_txt;
        private System.Windows.Forms.Label l_mu_anmerkung;
        private System.Windows.Forms.TextBox mu_comment;
        private System.Windows.Forms.RichTextBox mu_description;
        private System.Windows.Forms.TabPage foren;
        private System.Windows.Forms.Label l_fo_antworten;
        private System.Windows.Forms.TextBox contributionname_txt;
        private System.Windows.Forms.TextBox forum_txt;
        private System.Windows.Forms.TextBox member_txt;
        private System.Windows.Forms.Label l_fo_beitrag;
        private System.Windows.Forms.Label l_fo_beitragsname;
        private System.Windows.Forms.Label l_fo_datum;
        private System.Windows.Forms.Label l_fo_mitglied;
        private System.Windows.Forms.Label l_fo_forum;
        private System.Windows.Forms.Label l_fo_anmerkung;
        private System.Windows.Forms.TextBox fo_comment_txt;
        private System.Windows.Forms.RichTextBox contribution_txt;
        private System.Windows.Forms.TabPage sonstiges;
        private System.Windows.Forms.Label l_s_beschreibung;
        private System.Windows.Forms.Label l_s_art;
        private System.Windows.Forms.RichTextBox kind_txt;
        private System.Windows.Forms.Label l_s_anmerkung;
        private System.Windows.Forms.TextBox o_comment_txt;
        private System.Windows.Forms.RichTextBox o_description_txt;
        private System.Windows.Forms.Button button1;
        private NArchiveForms.DateControl dateControl1;
        private System.Windows.Forms.ComboBox seller_txt;
        private System.Windows.Forms.ComboBox currency_txt;
        private System.Windows.Forms.Label l_m_anmerkung;
        private System.Windows.Forms.TextBox comment_txt;
        private System.Windows.Forms.Label l_m_waehrung;
        private System.Windows.Forms.TextBox auction_txt;
        private System.Windows.Forms.TextBox lot_txt;
        private System.Windows.Forms.Label l_m_art_kat_m;
        private System.Windows.Forms.Label l_m_startpreis;
        private System.Windows.Forms.Label l_m_los;
        private System.Windows.Forms.Label l_m_ergebnis;
        private System.Windows.Forms.Label l_m_datum;
        private System.Windows.Forms.Label l_m_schaetzpreis;
        private System.Windows.Forms.Label l_m_beschreibung;
        private System.Windows.Forms.Label l_m_auktion;
        private System.Windows.Forms.Label l_m_verkauf;
        private System.Windows.Forms.RichTextBox description_txt;
        private System.Windows.Forms.ComboBox box_m_art;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox link_txt;
        private System.Windows.Forms.CheckBox notSold_check;
        private NArchiveForms.DigitTextBox startprice_txt;
        private NArchiveForms.DigitTextBox result_txt;
        private NArchiveForms.DigitTextBox estimate_txt;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox published_in_txt;
        private System.Windows.Forms.NumericUpDown publicationyear_txt;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox li_link_txt;
        private System.Windows.Forms.NumericUpDown fi_year_txt;
        private System.Windows.Forms.TextBox fi_autor_txt;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox fi_link_txt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox fi_page_txt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox fi_publicationplace_txt;
        private System.Windows.Forms.Label l15;
        private System.Windows.Forms.TextBox fi_published_in_txt;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox fi_essay_txt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox fi_editor_txt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox fi_publishingcompany_txt;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown fi_l_year_txt;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox mu_link_txt;
        private System.Windows.Forms.DataGridView dataGridView1;
        private NArchiveForms.DateControl dateControl2;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn Link;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mitglied;
        private System.Windows.Forms.DataGridViewTextBoxColumn Antwort;
        private NArchiveForms.ArchivSectionsBox archivSectionsBox1;
        private NArchiveForms.CategoriesInSectionsBox categoriesInSectionsBox1;
        private System.Windows.Forms.Button button3;
    }
}
