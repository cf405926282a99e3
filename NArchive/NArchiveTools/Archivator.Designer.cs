using System.Drawing;
using System.Windows.Forms;
using NArchive;
using NArchiveForms;

namespace NArchiveTools
{
    partial class Archivator
    {
        /// <summary>
        /// Builds the window: the fields are declared beside the constructor
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1 = new MenuStrip();
            this.bearbeitenToolStripMenuItem = new ToolStripMenuItem("Bearbeiten", null, this.bearbeitenToolStripMenuItem_Click);
            this.einfacheEingabeToolStripMenuItem = new ToolStripMenuItem("Einfache Eingabe", null, this.einfacheEingabeToolStripMenuItem_Click);
            this.einträgeBearbeitenToolStripMenuItem = new ToolStripMenuItem("Einträge bearbeiten", null, this.einträgeBearbeitenToolStripMenuItem_Click);
            this.typenSuchenToolStripMenuItem = new ToolStripMenuItem("Münzübersicht", null, this.typenSuchenToolStripMenuItem_Click);
            this.typenSuchenToolStripMenuItem1 = new ToolStripMenuItem("Typen suchen", null, this.typenSuchenToolStripMenuItem1_Click);
            this.routinenToolStripMenuItem = new ToolStripMenuItem("Routinen", null, this.routinenToolStripMenuItem_Click);
            this.allgemeinToolStripMenuItem = new ToolStripMenuItem("Allgemein", null, this.allgemeinToolStripMenuItem_Click);
            this.handelToolStripMenuItem = new ToolStripMenuItem("Handel", null, this.handelToolStripMenuItem_Click);
            this.einträgeSuchenToolStripMenuItem = new ToolStripMenuItem("Einträge suchen", null, this.allgemeinToolStripMenuItem, this.handelToolStripMenuItem);
            this.einträgeSuchenToolStripMenuItem.DoubleClickEnabled = true;
            this.einträgeSuchenToolStripMenuItem.DoubleClick += this.einträgeSuchenToolStripMenuItem_DoubleClick;
            this.netzwerkEinstellungenToolStripMenuItem = new ToolStripMenuItem("Netzwerkeinstellungen") { Enabled = false };
            this.toolsToolStripMenuItem = new ToolStripMenuItem("Tools", null, this.einfacheEingabeToolStripMenuItem, this.einträgeBearbeitenToolStripMenuItem,
                this.typenSuchenToolStripMenuItem, this.typenSuchenToolStripMenuItem1, this.routinenToolStripMenuItem, this.einträgeSuchenToolStripMenuItem, this.netzwerkEinstellungenToolStripMenuItem);
            this.einzellisten = new ToolStripMenuItem("Einzellisten");
            this.kategorisierteListenToolStripMenuItem = new ToolStripMenuItem("Kategorisierte Listen");
            this.umbenennenToolStripMenuItem1 = new ToolStripMenuItem("Umbenennen");
            this.ladenToolStripMenuItem2 = new ToolStripMenuItem("Laden");
            this.löschenToolStripMenuItem1 = new ToolStripMenuItem("Löschen");
            this.zuProjektHinzufügenToolStripMenuItem = new ToolStripMenuItem("Mit Sektion abgleichen");
            this.beispiel1ToolStripMenuItem = new ToolStripMenuItem("'Beispiel1'", null, this.umbenennenToolStripMenuItem1, this.ladenToolStripMenuItem2, this.löschenToolStripMenuItem1, this.zuProjektHinzufügenToolStripMenuItem);
            this.einzelobjekteToolStripMenuItem = new ToolStripMenuItem("Einzelobjekte", null, this.beispiel1ToolStripMenuItem);
            this.linksToolStripMenuItem = new ToolStripMenuItem("Links");
            this.listenToolStripMenuItem = new ToolStripMenuItem("Listen", null, this.einzellisten, this.kategorisierteListenToolStripMenuItem, this.einzelobjekteToolStripMenuItem, this.linksToolStripMenuItem);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.bearbeitenToolStripMenuItem, this.toolsToolStripMenuItem, this.listenToolStripMenuItem });
            // 
            // panel6: the section that single entries and lists are archived into
            // 
            this.panel6 = new Panel { Dock = DockStyle.Top, Height = 30 };
            this.label1 = new Label { Text = "Sektion:", AutoSize = true, Location = new Point(6, 8), ForeColor = Color.White };
            this.archivSectionsBox2 = new ArchivSectionsBox { Location = new Point(60, 4), Size = new Size(220, 22) };
            this.panel6.Controls.AddRange(new Control[] { this.label1, this.archivSectionsBox2 });
            // 
            // tabPage1: lists
            // 
            this.radioButton1 = new RadioButton { Text = "URL:", Location = new Point(6, 4), Size = new Size(72, 22) };
            this.textBox2 = new TextBox { Location = new Point(80, 5), Size = new Size(330, 20) };
            this.radioButton2 = new RadioButton { Text = "Routine:", Location = new Point(6, 30), Size = new Size(72, 22), Checked = true };
            this.comboBox1 = new ComboBox { Location = new Point(80, 31), Size = new Size(160, 21) };
            this.txt_suchbegriff = new TextBox { Location = new Point(250, 31), Size = new Size(160, 20) };
            this.numericUpDown1 = new NumericUpDown { Location = new Point(420, 5), Size = new Size(90, 20), Maximum = 1000000000, Value = 1 };
            this.numericUpDown2 = new NumericUpDown { Location = new Point(420, 31), Size = new Size(90, 20), Maximum = 1000000000, Value = 1 };
            this.button1 = new Button { Text = "Suchen", Location = new Point(520, 4), Size = new Size(80, 48) };
            this.button1.Click += this.button1_Click;
            this.button10 = new Button { Text = "||", Location = new Point(606, 4), Size = new Size(36, 48) };
            this.button10.Click += this.button10_Click;
            this.button11 = new Button { Text = "Abbrechen", Location = new Point(648, 4), Size = new Size(80, 48) };
            this.button11.Click += this.button11_Click;
            this.panel1 = new Panel { Dock = DockStyle.Top, Height = 58 };
            this.panel1.Controls.AddRange(new Control[] { this.radioButton1, this.textBox2, this.radioButton2, this.comboBox1, this.txt_suchbegriff,
                this.numericUpDown1, this.numericUpDown2, this.button1, this.button10, this.button11 });
            this.sp_cc = new DataGridViewTextBoxColumn { Name = "sp_cc", HeaderText = "Referenz" };
            this.sp_picture = new DataGridViewImageColumn { Name = "sp_picture", HeaderText = "Bild", ImageLayout = DataGridViewImageCellLayout.Zoom };
            this.Auktionshaus = new DataGridViewTextBoxColumn { Name = "Auktionshaus", HeaderText = "Auktionshaus" };
            this.Auktion = new DataGridViewTextBoxColumn { Name = "Auktion", HeaderText = "Auktion" };
            this.Los = new DataGridViewTextBoxColumn { Name = "Los", HeaderText = "Los" };
            this.Datum = new DataGridViewTextBoxColumn { Name = "Datum", HeaderText = "Datum" };
            this.Schätzpreis = new DataGridViewTextBoxColumn { Name = "Schätzpreis", HeaderText = "Schätzpreis" };
            this.Startpreis = new DataGridViewTextBoxColumn { Name = "Startpreis", HeaderText = "Startpreis" };
            this.Ergebnis = new DataGridViewTextBoxColumn { Name = "Ergebnis", HeaderText = "Ergebnis" };
            this.Währung = new DataGridViewTextBoxColumn { Name = "Währung", HeaderText = "Währung" };
            this.NichtVerkauft = new DataGridViewCheckBoxColumn { Name = "NichtVerkauft", HeaderText = "Nicht verkauft" };
            this.Beschreibung = new DataGridViewTextBoxColumn { Name = "Beschreibung", HeaderText = "Beschreibung", Width = 250 };
            this.Anmerkung = new DataGridViewTextBoxColumn { Name = "Anmerkung", HeaderText = "Anmerkung" };
            this.Bildpfad = new DataGridViewTextBoxColumn { Name = "Bildpfad", HeaderText = "Bildpfad" };
            this.URL = new DataGridViewTextBoxColumn { Name = "URL", HeaderText = "Link" };
            this.hLink = new DataGridViewTextBoxColumn { Name = "hLink", HeaderText = "Quelle" };
            this.dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowTemplate = { Height = 60 } };
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.sp_cc, this.sp_picture, this.Auktionshaus, this.Auktion, this.Los, this.Datum,
                this.Schätzpreis, this.Startpreis, this.Ergebnis, this.Währung, this.NichtVerkauft, this.Beschreibung, this.Anmerkung, this.Bildpfad, this.URL, this.hLink });
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.dataGridView1.RowsAdded += this.dataGridView1_RowsAdded;
            this.dataGridView1.RowsRemoved += this.dataGridView1_RowsRemoved;
            this.label2 = new Label { Text = "0", Location = new Point(6, 6), AutoSize = true };
            this.label5 = new Label { Location = new Point(60, 6), Size = new Size(160, 16) };
            this.progressBar1 = new ProgressBar { Location = new Point(230, 4), Size = new Size(200, 18) };
            this.label4 = new Label { Location = new Point(440, 6), Size = new Size(700, 16) };
            this.button4 = new Button { Text = "Liste speichern", Location = new Point(6, 28), AutoSize = true };
            this.button4.Click += this.button4_Click;
            this.button12 = new Button { Text = "Filtern", Location = new Point(110, 28), AutoSize = true };
            this.button12.Click += this.button12_Click;
            this.button16 = new Button { Text = "Suchen...", Location = new Point(190, 28), AutoSize = true };
            this.button16.Click += this.button16_Click;
            this.button8 = new Button { Text = "Referenzen zuweisen", Location = new Point(270, 28), AutoSize = true };
            this.button8.Click += this.button8_Click_1;
            this.button14 = new Button { Text = "Zeilen hinzufügen", Location = new Point(400, 28), AutoSize = true };
            this.button14.Click += this.button14_Click;
            this.button15 = new Button { Text = "Alle löschen", Location = new Point(520, 28), AutoSize = true };
            this.button15.Click += this.button15_Click;
            this.btn_start_archiv = new Button { Text = "Liste archivieren", Location = new Point(620, 28), AutoSize = true };
            this.btn_start_archiv.Click += this.btn_start_archiv_Click;
            this.panel2 = new Panel { Dock = DockStyle.Bottom, Height = 60 };
            this.panel2.Controls.AddRange(new Control[] { this.label2, this.label5, this.progressBar1, this.label4, this.button4, this.button12, this.button16,
                this.button8, this.button14, this.button15, this.btn_start_archiv });
            this.tabPage1 = new TabPage("Listen");
            this.tabPage1.Controls.AddRange(new Control[] { this.dataGridView1, this.panel1, this.panel2 });
            // 
            // tabPage2: a single entry, read from the page at the URL
            // 
            this.button9 = new Button { Text = "<", Location = new Point(4, 3), Size = new Size(28, 23) };
            this.button9.Click += this.button9_Click;
            this.button2 = new Button { Text = ">", Location = new Point(34, 3), Size = new Size(28, 23) };
            this.button2.Click += this.button2_Click_2;
            this.button3 = new Button { Text = "↻", Location = new Point(64, 3), Size = new Size(28, 23), Enabled = false };
            this.textBox1 = new TextBox { Location = new Point(96, 4), Size = new Size(420, 20) };
            this.textBox1.KeyPress += this.textBox1_KeyPress;
            this.textBox1.TextChanged += this.textBox1_TextChanged;
            this.button13 = new Button { Text = "Link speichern", Location = new Point(520, 3), AutoSize = true };
            this.button13.Click += this.button13_Click;
            this.button6 = new Button { Text = "Einlesen", Location = new Point(620, 3), AutoSize = true };
            this.button6.Click += this.button6_Click;
            this.panel4 = new Panel { Dock = DockStyle.Top, Height = 30 };
            this.panel4.Controls.AddRange(new Control[] { this.button9, this.button2, this.button3, this.textBox1, this.button13, this.button6 });
            this.webBrowser1 = new WebBrowser { Dock = DockStyle.Fill };
            this.webBrowser1.Navigated += this.webBrowser1_Navigated;
            this.ca_nr_txt = new GeneralTextBox { BackgroundText = "Referenz (Typ/Typ...)", Height = 24 };
            this.ca_seller_txt = new GeneralTextBox { BackgroundText = "Auktionshaus", Height = 24 };
            this.ca_auction_txt = new GeneralTextBox { BackgroundText = "Auktion", Height = 24 };
            this.ca_lot_txt = new GeneralTextBox { BackgroundText = "Los", Height = 24 };
            this.dateControl1 = new DateControl { Height = 24 };
            this.estimate_txt = new DigitTextBox { BackgroundText = "Schätzpreis", Height = 24 };
            this.startprice_txt = new DigitTextBox { BackgroundText = "Startpreis", Height = 24 };
            this.result_txt = new DigitTextBox { BackgroundText = "Ergebnis", Height = 24 };
            this.currency_txt = new ComboBox();
            this.currency_txt.Items.AddRange(new object[] { "EUR", "USD", "CHF", "GBP" });
            this.notsold = new CheckBox { Text = "Nicht verkauft" };
            this.ca_description_txt = new GeneralTextBox { BackgroundText = "Beschreibung", Multiline = true, Height = 80 };
            this.ca_comment_txt = new GeneralTextBox { BackgroundText = "Anmerkung", Multiline = true, Height = 50 };
            this.link_txt = new GeneralTextBox { BackgroundText = "Link", Height = 24 };
            this.pictureBox1 = new PictureBox { Height = 150, SizeMode = PictureBoxSizeMode.Zoom };
            this.pictureBox1.Click += this.pictureBox1_Click;
            this.button7 = new Button { Text = "Registrieren" };
            this.button7.Click += this.button7_Click;
            this.button5 = new Button { Text = "Als Einzelobjekt speichern" };
            this.button5.Click += this.button5_Click_1;
            this.panel3 = new Panel { Dock = DockStyle.Right, Width = 300, BackColor = Color.White, Padding = new Padding(4), AutoScroll = true };
            Control[] form = { this.ca_nr_txt, this.ca_seller_txt, this.ca_auction_txt, this.ca_lot_txt, this.dateControl1, this.estimate_txt, this.startprice_txt,
                this.result_txt, this.currency_txt, this.notsold, this.ca_description_txt, this.ca_comment_txt, this.link_txt, this.pictureBox1, this.button7, this.button5 };
            for (int i = form.Length - 1; i >= 0; i--)
            {
                form[i].Dock = DockStyle.Top;
                if (form[i].Height < 24) form[i].Height = 24;
                this.panel3.Controls.Add(form[i]);
            }
            this.tabPage2 = new TabPage("Einzelobjekt");
            this.tabPage2.Controls.AddRange(new Control[] { this.webBrowser1, this.panel3, this.panel4 });
            // 
            // tabPage5: the archivation log and the general note
            // 
            this.Column11 = new DataGridViewTextBoxColumn { HeaderText = "Zeit" };
            this.Column4 = new DataGridViewTextBoxColumn { HeaderText = "Sektion" };
            this.Column5 = new DataGridViewTextBoxColumn { HeaderText = "Kategorie" };
            this.Column2 = new DataGridViewTextBoxColumn { HeaderText = "Liste" };
            this.Bezeichnung = new DataGridViewTextBoxColumn { HeaderText = "Neue Typen" };
            this.Column3 = new DataGridViewTextBoxColumn { HeaderText = "Standard-Referenz" };
            this.Column1 = new DataGridViewTextBoxColumn { HeaderText = "Duplikate erlaubt" };
            this.c6 = new DataGridViewTextBoxColumn { HeaderText = "Duplikat-Warnung" };
            this.Column6 = new DataGridViewTextBoxColumn { HeaderText = "Info" };
            this.Column7 = new DataGridViewTextBoxColumn { HeaderText = "Markiert" };
            this.Column8 = new DataGridViewTextBoxColumn { HeaderText = "Entfernt" };
            this.Column9 = new DataGridViewTextBoxColumn { HeaderText = "Ohne Referenz entfernt" };
            this.Column10 = new DataGridViewTextBoxColumn { HeaderText = "Kommentar" };
            this.Column12 = new DataGridViewTextBoxColumn { HeaderText = "Ordner" };
            this.dataGridView2 = new DataGridView { Name = "dataGridView2", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] { this.Column11, this.Column4, this.Column5, this.Column2, this.Bezeichnung, this.Column3,
                this.Column1, this.c6, this.Column6, this.Column7, this.Column8, this.Column9, this.Column10, this.Column12 });
            // LoadArchivationView adds the sources and the sources left out as well (Mono refuses a row longer than the columns)
            this.dataGridView2.Columns.Add("sources", "Quellen");
            this.dataGridView2.Columns.Add("nsources", "Nicht archiviert");
            foreach (DataGridViewColumn column in this.dataGridView2.Columns)
                column.ReadOnly = column != this.Column10;
            this.textBox3 = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            this.groupBox1 = new GroupBox { Text = "Allgemeine Notiz", Dock = DockStyle.Fill };
            this.groupBox1.Controls.Add(this.textBox3);
            this.panel5 = new Panel { Dock = DockStyle.Bottom, Height = 120 };
            this.panel5.Controls.Add(this.groupBox1);
            this.tabPage5 = new TabPage("Archivierungen");
            this.tabPage5.Controls.AddRange(new Control[] { this.dataGridView2, this.panel5 });
            // 
            // tabControl1
            // 
            this.tabControl1 = new TabControl { Dock = DockStyle.Fill };
            this.tabControl1.TabPages.AddRange(new TabPage[] { this.tabPage1, this.tabPage2, this.tabPage5 });
            // 
            // Archivator
            // 
            this.Controls.AddRange(new Control[] { this.tabControl1, this.panel6, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Archivator";
            this.Text = "Archivator";
            this.ClientSize = new Size(1200, 720);
            this.Load += this.Form1_Load;
            this.FormClosing += this.Archivator_FormClosing;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
