/*
 * Shows a borderless, maximized window for editing stored archive entries of one section and one
 * category in a DataGridView. The EditCategorie setter builds the columns for one of seven entry
 * kinds, LoadEntries fills the rows through the matching NArchive SingleSearch call, and TrySave
 * empties the data file and registers every visible row again through the matching Register call.
 * The column order is the shared contract between those three methods: the setter fixes the
 * positions, LoadEntries fills them in that order, and TrySave reads cells by index. The fields
 * section, ccfile and UsedEditCategorie carry the loaded state from LoadEntries to TrySave. Rows
 * that fail to save stay in the grid with red cells. Category switching, loading, saving and
 * closing stay blocked until a retry through "Weiter..." succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NArchive;
using System.Text;
using NArchiveCoding;
using NArchiveForms;

namespace NewArchive
{
    public partial class EditEntries : Form
    {
        /// <summary>
        /// Entry kinds the form can edit. Each value selects its own column layout in
        /// EditCategorie, its own data folder in LoadEntries, and its own NArchive class for
        /// SingleSearch and Register. Trade2000 is the fallback branch wherever a chain of ifs ends
        /// in a plain else in LoadEntries, and Others is the fallback in the EditCategorie setter
        /// and in both dispatch chains.
        /// </summary>
        public enum Kind
        {
            Trade2000,
            Trade1999,
            Literature,
            Finds,
            Forums,
            Museums,
            Others
        }

        /// <summary>
        /// When true, the Load handler runs LoadEntries at once with the section and category
        /// preset by the three-argument constructor. That constructor is the only code here that
        /// sets it.
        /// </summary>
        public bool InitialSearch { get; set; } = false;

        /// <summary>
        /// Backing field of EditCategorie. It is assigned only after the setter has rebuilt all
        /// columns for the new value.
        /// </summary>
        Kind editCategorie;
        /// <summary>
        /// Snapshot of EditCategorie taken at the start of LoadEntries. TrySave branches on this
        /// value, so it always matches the kind whose rows and column order the grid currently
        /// holds.
        /// </summary>
        Kind UsedEditCategorie;

        /// <summary>
        /// Opens the editor with no preset section or category. The user picks both in the header
        /// boxes and then clicks the "..." label to load.
        /// </summary>
        public EditEntries(bool topmost)
        {
            InitializeComponent();
            this.Icon = Icons.Archive;
            TopMost = topmost;
            // Reading Handle forces the window handle to exist, so the current screen can be
            // found. Limiting the maximized bounds to that screen's working area keeps the
            // borderless maximized window from covering the taskbar.
            MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;
            this.WindowState = FormWindowState.Maximized;

            // Placeholder image, centered over the grid by its None anchor. It is visible while
            // the grid has no loaded rows.
            pictureBox1.Image = Icons.ArchiveImage;

            // Close button styling. The minimize button and the seven category buttons below are
            // styled through the same NArchive.Layout helper.
            NArchive.Layout.BtnColorStyle(button1, Color.White, Color.White, Color.DarkRed);
            NArchive.Layout.BtnColorStyle(button3, Color.White, Color.Black, Color.White);
            
            NArchive.Layout.BtnColorStyle(btn_fin, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_for, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_lit, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_mu, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_oth, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_tr1999, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_tr2000, Color.White, Color.Black, Color.WhiteSmoke);

            // Shown before the form appears. Saving rewrites the whole data file, so without a
            // backup there is no way to get back the old text.
            MessageBox.Show("Bitte seien sie vorsichtig bei der Bearbeitung von Einträgen. Die urspüngliche Fassung veränderter Daten kann, soweit keine Datensicherung aktiviert ist, nicht wiederhergestellt werden!");

            // Gives the category box the section currently in the section box, so its list starts
            // out matching. Later changes are picked up by ComboBox_TextChanged.
            categoriesInSectionsBox1.Section = section_txt.Section;

            // Keeps the category box bound to whatever section is typed or picked from now on.
            section_txt.ComboBox.TextChanged += ComboBox_TextChanged;
        }

        /// <summary>
        /// Opens the editor preset to a given section and category, and loads those entries as soon
        /// as the form is shown.
        /// </summary>
        public EditEntries(bool topmost, string section, string cc)
        {
            InitializeComponent();
            this.Icon = Icons.Archive;
            TopMost = topmost;
            MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;
            this.WindowState = FormWindowState.Maximized;

            pictureBox1.Image = Icons.ArchiveImage;

            NArchive.Layout.BtnColorStyle(button1, Color.White, Color.White, Color.DarkRed);
            NArchive.Layout.BtnColorStyle(button3, Color.White, Color.Black, Color.White);

            NArchive.Layout.BtnColorStyle(btn_fin, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_for, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_lit, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_mu, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_oth, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_tr1999, Color.White, Color.Black, Color.WhiteSmoke);
            NArchive.Layout.BtnColorStyle(btn_tr2000, Color.White, Color.Black, Color.WhiteSmoke);

            MessageBox.Show("Bitte seien sie vorsichtig bei der Bearbeitung von Einträgen. Die urspüngliche Fassung veränderter Daten kann, soweit keine Datensicherung aktiviert ist, nicht wiederhergestellt werden!");

            // The section is set before the TextChanged handler is attached below, so the handler
            // does not fire here. That is why the next line copies the section into the category
            // box by hand.
            section_txt.Section = section;

            categoriesInSectionsBox1.Section = section_txt.Section;
            // The preset category is applied after the Section assignment.
            categoriesInSectionsBox1.Categorie = cc;

            section_txt.ComboBox.TextChanged += ComboBox_TextChanged;

            // Defers loading to the Load handler. At this point EditCategorie has not yet built
            // any columns, and LoadEntries needs them to add rows.
            InitialSearch = true;
        }

        /// <summary>
        /// Mirrors every text change of the section combo box into the category box, so categories
        /// are always offered for the section that is shown.
        /// </summary>
        void ComboBox_TextChanged(object sender, EventArgs e)
        {
            categoriesInSectionsBox1.Section = section_txt.Section;
        }

        /// <summary>
        /// Setzt die Tabelle auf die gewünschte Kategorie
        /// </summary>
        public Kind EditCategorie
        {
            get { return editCategorie; }
            // Rebuilding the layout also invalidates loaded data. Every change throws away all
            // columns and sets ccfile to null, so a TrySave after switching kinds only shows the
            // "entries have to be loaded" message until LoadEntries runs again.
            set
            {
                // Columns of the previous kind are removed before any new column is added, so
                // column indices always start at 0 for the new layout.
                dataGridView1.Columns.Clear();
                // Prevents TrySave from writing rows laid out for one kind into the file of
                // another kind.
                ccfile = null;

                // Four leading columns shared by every kind. Index 0 is the deletion check box, 1
                // the "Nr" value joined with '/', 2 the thumbnail, and 3 all picture paths joined
                // with '|'. TrySave depends on these positions for every kind.
                DataGridViewCheckBoxColumn la0 = new DataGridViewCheckBoxColumn();
                DataGridViewTextBoxColumn la1 = new DataGridViewTextBoxColumn();
                DataGridViewImageColumn la2 = new DataGridViewImageColumn();
                DataGridViewTextBoxColumn la3 = new DataGridViewTextBoxColumn();

                la0.HeaderText = "";
                la0.Name = "Check";
                la0.Width = 22;

                la1.HeaderText = "Nr.";
                la1.Name = "Nr";
                la1.Width = 50;

                la2.HeaderText = "Bild";
                la2.ImageLayout = DataGridViewImageCellLayout.Zoom;
                la2.Name = "Bild";

                la3.HeaderText = "";
                la3.Name = "Bildpfade";
                la3.Width = 80;

                // The shared columns go in first, so each kind's own columns start at index 4.
                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { la0, la1, la2, la3 });


                // Both trade kinds share one layout; only the underlined button tells them apart.
                // The active category is marked by an underlined font on its button and a regular
                // font on all others.
                if (value == Kind.Trade1999 || value == Kind.Trade2000)
                {
                    btn_oth.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_fin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_for.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_lit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_mu.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                    // Underlines "(1999)" for Trade1999, or "Handel (2000)" otherwise, and resets
                    // the other trade button.
                    if (value == Kind.Trade1999)
                    {
                        btn_tr2000.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        btn_tr1999.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
                    }
                    else
                    {
                        btn_tr1999.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        btn_tr2000.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
                    }

                    // Trade layout: indices 4 Verkäufer, 5 Auktion, 6 Los, 7 Datum, 8 Schätzpreis,
                    // 9 Startpreis, 10 Ergebnis, 11 Währung, 12 Link, 13 check box, 14
                    // Beschreibung, and 15 Kommentar added after the branches. TrySave parses 7 as
                    // a date and 8 to 10 as numbers.
                    DataGridViewTextBoxColumn la4 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la5 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la6 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la7 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la8 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la9 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la10 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la11 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la12 = new DataGridViewTextBoxColumn();
                    DataGridViewCheckBoxColumn la13 = new DataGridViewCheckBoxColumn();
                    DataGridViewTextBoxColumn la14 = new DataGridViewTextBoxColumn();

                    la4.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la4.HeaderText = "Verkäufer";
                    la4.Name = "Verkäufer";
                    la4.Width = 80;

                    la5.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la5.HeaderText = "Auktion";
                    la5.Name = "Auktion";
                    la5.Width = 80;

                    la6.HeaderText = "Los";
                    la6.Name = "Los";
                    la6.Width = 70;

                    la7.HeaderText = "Datum";
                    la7.Name = "Datum";
                    la7.Width = 70;

                    la8.HeaderText = "Schätzpreis";
                    la8.Name = "Schätzpreis";
                    la8.Width = 60;

                    la9.HeaderText = "Startpreis";
                    la9.Name = "Startpreis";
                    la9.Width = 60;

                    la10.HeaderText = "Ergebnis";
                    la10.Name = "Ergebnis";
                    la10.Width = 60;

                    la11.HeaderText = "Währung";
                    la11.Name = "Währung";
                    la11.Width = 40;

                    la12.HeaderText = "Link";
                    la12.Name = "Link";

                    // This check box column is named "Verkauft" but headed "Unverkauft".
                    // LoadEntries fills it from entry.NotSold, and TrySave passes it back cast to
                    // bool.
                    la13.HeaderText = "Unverkauft";
                    la13.Name = "Verkauft";
                    la13.Width = 22;

                    la14.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la14.HeaderText = "Beschreibung";
                    la14.Name = "Beschreibung";
                    la14.Width = 350;

                    // Eleven trade columns fill indices 4 to 14, matching the sixteen values
                    // LoadEntries adds per trade row.
                    dataGridView1.Columns.AddRange(new DataGridViewColumn[] { la4, la5, la6, la7, la8, la9, la10, la11, la12, la13, la14 });
                }
                else if (value == Kind.Literature)
                {
                    btn_oth.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_fin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_for.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_lit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
                    btn_mu.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr1999.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr2000.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                    // Literature layout: 4 Autor, 5 Aufsatz, 6 ErschienenIn, 7 Erscheinungsort, 8
                    // Herausgeber, 9 Jahr, 10 Anlass, 11 Verlag, 12 SeiteNr, 13 Link, 14
                    // Beschreibung, 15 Kommentar. Only Jahr is parsed as an integer on save.
                    DataGridViewTextBoxColumn la4 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la5 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la6 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la7 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la8 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la9 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la10 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la11 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la12 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la13 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la14 = new DataGridViewTextBoxColumn();

                    la4.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la4.HeaderText = "Autor";
                    la4.Name = "Autor";
                    la4.Width = 80;

                    la5.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la5.HeaderText = "Aufsatz";
                    la5.Name = "Aufsatz";

                    la6.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la6.HeaderText = "Erschienen in:";
                    la6.Name = "ErschienenIn";
                    la6.Width = 110;

                    la7.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la7.HeaderText = "Erscheinungsort";
                    la7.Name = "Erscheinungsort";
                    la7.Width = 70;

                    la8.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la8.HeaderText = "Herausgeber";
                    la8.Name = "Herausgeber";
                    la8.Width = 80;

                    la9.HeaderText = "Jahr";
                    la9.Name = "Jahr";
                    la9.Width = 50;

                    la10.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    // LoadEntries fills this "Anlass" column from entry.PublicationDate, and
                    // TrySave reads it back from index 10.
                    la10.HeaderText = "Anlass";
                    la10.Name = "Anlass";
                    la10.Width = 70;

                    la11.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la11.HeaderText = "Verlag";
                    la11.Name = "Verlag";
                    la11.Width = 80;

                    la12.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la12.HeaderText = "Seite/Nr.";
                    la12.Name = "SeiteNr";
                    la12.Width = 60;

                    la13.HeaderText = "Link";
                    la13.Name = "Link";

                    la14.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la14.HeaderText = "Beschreibung";
                    la14.Name = "Beschreibung";
                    la14.Width = 200;

                    // Indices 4 to 14 for literature. TrySave passes cells 11, 12 and 10 in that
                    // order, not in column order.
                    dataGridView1.Columns.AddRange(new DataGridViewColumn[] { la4, la5, la6, la7, la8, la9, la10, la11, la12, la13, la14 });
                }
                else if (value == Kind.Finds)
                {
                    btn_oth.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_fin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
                    btn_for.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_lit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_mu.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr1999.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr2000.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                    // Finds layout: 4 Fundbezeichnung, 5 Fundort, 6 Datum, 7 DatumString, 8
                    // Fundbearbeitung, then the literature block 9 to 17, 18 Fundbeschreibung, 19
                    // Beschreibung, and 20 Kommentar. It has sixteen own columns, more than any
                    // other kind.
                    DataGridViewTextBoxColumn la4 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la5 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la6 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la7 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la8 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la9 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la10 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la11 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la12 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la13 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la14 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la15 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la16 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la17 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la18 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la19 = new DataGridViewTextBoxColumn();

                    la4.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la4.HeaderText = "Fundbezeichnung";
                    la4.Name = "Fundbezeichnung";

                    la5.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la5.HeaderText = "Fundort";
                    la5.Name = "Fundort";
                    la5.Width = 80;

                    // "Datum" receives entry.Year and must parse as an integer on save. The
                    // unheaded "DatumString" beside it receives entry.Date as free text.
                    la6.HeaderText = "Datum";
                    la6.Name = "Datum";
                    la6.Width = 50;

                    la7.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la7.HeaderText = "";
                    la7.Name = "DatumString";
                    la7.Width = 80;

                    la8.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la8.HeaderText = "Fundbearbeitung";
                    la8.Name = "Fundbearbeitung";

                    la9.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la9.HeaderText = "Autor";
                    la9.Name = "Autor";
                    la9.Width = 60;

                    la10.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la10.HeaderText = "Aufsatz";
                    la10.Name = "Aufsatz";
                    la10.Width = 80;

                    la11.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la11.HeaderText = "Veröffentlicht in:";
                    la11.Name = "ErschienenIn";
                    la11.Width = 90;

                    // The second "Jahr" at index 12 belongs to the edition literature
                    // (EditingLiterature.Year) and is parsed separately from the find year at
                    // index 6.
                    la12.HeaderText = "Jahr";
                    la12.Name = "Jahr";
                    la12.Width = 50;

                    la13.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la13.HeaderText = "Ort";
                    la13.Name = "Ort";
                    la13.Width = 60;


                    la14.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la14.HeaderText = "Verlag";
                    la14.Name = "Verlag";
                    la14.Width = 70;

                    la15.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la15.HeaderText = "Herausgeber";
                    la15.Name = "Herausgeber";
                    la15.Width = 60;

                    la16.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la16.HeaderText = "Seite/Nr.";
                    la16.Name = "SeiteNr";
                    la16.Width = 45;

                    la17.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la17.HeaderText = "Link";
                    la17.Name = "Link";
                    la17.Width = 80;

                    la18.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la18.HeaderText = "Fundbeschreibung";
                    la18.Name = "Fundbeschreibung";
                    la18.Width = 150;

                    la19.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la19.HeaderText = "Beschreibung des Objekts";
                    la19.Name = "Beschreibung";
                    la19.Width = 150;

                    // Sixteen columns fill indices 4 to 19, so Kommentar lands at 20, the last
                    // index TrySave reads for finds.
                    dataGridView1.Columns.AddRange(new DataGridViewColumn[] { la4, la5, la6, la7, la8, la9, la10, la11, la12, la13, la14, la15, la16, la17, la18, la19 });
                }
                else if (value == Kind.Museums)
                {
                    btn_oth.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_fin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_for.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_lit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_mu.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
                    btn_tr1999.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr2000.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                    DataGridViewTextBoxColumn la4 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la5 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la6 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la7 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la8 = new DataGridViewTextBoxColumn();

                    // Museums layout: 4 Museum, 5 Standort, 6 Link, 7 Veröffentlichungen, 8
                    // Beschreibung, 9 Kommentar. Index 7 holds all publications packed into one
                    // string as described in LoadEntries.
                    la4.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la4.HeaderText = "Museum/Sammlung";
                    la4.Name = "Museum";
                    la4.Width = 160;

                    la5.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la5.HeaderText = "Standort";
                    la5.Name = "Standort";
                    la5.Width = 110;

                    la6.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la6.HeaderText = "Textlink";
                    la6.Name = "Link";
                    la6.Width = 120;

                    la7.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la7.HeaderText = "Veröffentlichungen";
                    la7.Name = "Veröffentlichungen";
                    la7.Width = 250;

                    la8.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la8.HeaderText = "Beschreibung";
                    la8.Name = "Beschreibung";
                    la8.Width = 300;

                    // TrySave passes cell 6 last, after description and comment.
                    dataGridView1.Columns.AddRange(new DataGridViewColumn[] { la4, la5, la6, la7, la8 });
                }
                else if (value == Kind.Forums)
                {
                    btn_oth.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_fin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_for.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
                    btn_lit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_mu.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr1999.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr2000.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                    DataGridViewTextBoxColumn la4 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la5 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la6 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la7 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la8 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la9 = new DataGridViewTextBoxColumn();

                    // Forums layout: 4 Forum, 5 Mitglied, 6 Datum as day-month-year, 7
                    // Beitragsname, 8 Beitrag, 9 Antworten packed like museum publications, 10
                    // Kommentar.
                    la4.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la4.HeaderText = "Forum";
                    la4.Name = "Forum";
                    la4.Width = 120;

                    la5.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la5.HeaderText = "Mitglied";
                    la5.Name = "Mitglied";
                    la5.Width = 90;

                    la6.HeaderText = "Datum";
                    la6.Name = "Datum";
                    la6.Width = 80;

                    la7.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la7.HeaderText = "Beitragsname";
                    la7.Name = "Beitragsname";
                    la7.Width = 120;

                    la8.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la8.HeaderText = "Beitrag";
                    la8.Name = "Beitrag";
                    la8.Width = 320;

                    la9.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la9.HeaderText = "Antworten";
                    la9.Name = "Antworten";
                    la9.Width = 250;

                    dataGridView1.Columns.AddRange(new DataGridViewColumn[] { la4, la5, la6, la7, la8, la9 });
                }
                else
                {
                    // Others, and any value not matched above. This is the smallest layout: 4 Art,
                    // 5 Beschreibung, 6 Kommentar.
                    btn_oth.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
                    btn_fin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_for.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_lit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_mu.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr1999.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    btn_tr2000.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                    DataGridViewTextBoxColumn la4 = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn la5 = new DataGridViewTextBoxColumn();

                    la4.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la4.HeaderText = "Art";
                    la4.Name = "Art";
                    la4.Width = 200;

                    la5.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    la5.HeaderText = "Beschreibung";
                    la5.Name = "Beschreibung";
                    la5.Width = 790;

                    dataGridView1.Columns.AddRange(new DataGridViewColumn[] { la4, la5 });
                }

                // Kommentar is appended last for every kind, so its index equals the number of
                // columns before it: 15 for trade and literature, 20 for finds, 9 for museums, 10
                // for forums, 6 for others. LoadEntries passes entry.Note as the final value of
                // each row to fill it.
                DataGridViewTextBoxColumn so = new DataGridViewTextBoxColumn();
                so.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                so.HeaderText = "Kommentar";
                so.Name = "Kommentar";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { so });

                // Stored only after the grid is fully rebuilt, so the getter never reports a kind
                // whose columns are not in place.
                editCategorie = value;
            }
        }

        /// <summary>
        /// Loads the entries of the section and category shown in the header boxes into the grid,
        /// using the column layout of the current EditCategorie. The first "Nr" value, picture
        /// paths and kind-specific fields fill each row in column order. It also records section
        /// and ccfile for TrySave.
        /// </summary>
        public void LoadEntries(string sec, string typ)
        {
            // Freezes the kind for this load. TrySave uses the same branch and index mapping even
            // if the buttons' state is looked at later.
            UsedEditCategorie = EditCategorie;

            // The placeholder reappears at each load and is hidden again as soon as a first row is
            // added. If the search returns no entries, it stays visible over the empty grid.
            pictureBox1.Visible = true;
            // Kept in a field because TrySave needs the same section, and the header box could
            // change in between.
            section = section_txt.Section;
            string folder = "";

            // Each kind's entries live in their own sub-folder. For example, Trade1999 maps to
            // "oldtrade" and Trade2000 falls through to "trade".
            if (UsedEditCategorie == EditEntries.Kind.Finds)
            {
                folder = "finds";
            }
            else if (UsedEditCategorie == EditEntries.Kind.Forums)
            {
                folder = "forums";
            }
            else if (UsedEditCategorie == EditEntries.Kind.Literature)
            {
                folder = "literature";
            }
            else if (UsedEditCategorie == EditEntries.Kind.Museums)
            {
                folder = "museums";
            }
            else if (UsedEditCategorie == EditEntries.Kind.Others)
            {
                folder = "others";
            }
            else if (UsedEditCategorie == EditEntries.Kind.Trade1999)
            {
                folder = "oldtrade";
            }
            else
            {
                folder = "trade";
            }

            // Path of the data file for this section, kind and category: temporary root, section,
            // folder, then section and category joined with no separator. For a section "S" and
            // category "7" in Finds, this gives temporary + "S/finds/S7". TrySave empties and
            // rewrites this file.
            ccfile = NArchive.Main.temporary + section + "/" + folder + "/" + section_txt.Section + categoriesInSectionsBox1.Categorie;

            // No file means nothing to edit. The grid is emptied and ccfile stays null, so TrySave
            // refuses to run until a load finds a file.
            if (!System.IO.File.Exists(ccfile))
            {
                dataGridView1.Rows.Clear();
                ccfile = null;
                return;
            }

            // The branches below share one pattern: search, clear rows, then add one row per entry
            // in the column order set by the EditCategorie setter.
            if (UsedEditCategorie == Kind.Trade2000)
            {
                // Search results for exactly this section and category. The rows are built from
                // the returned TradeEntrys.
                TradeSearchResults r = NArchive.Trade.SingleSearch(section, categoriesInSectionsBox1.Categorie);

                // Cleared after the search, so the old rows are replaced only once new ones are
                // about to be added.
                dataGridView1.Rows.Clear();

                foreach (TradeEntry entry in r.TradeEntrys)
                {
                    Image image;

                    // The thumbnail comes from the entry's first picture path, looked up under the
                    // section's "Pictures" folder.
                    if (System.IO.File.Exists(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0]))
                    {
                        // Image.FromFile keeps the file locked until it is disposed. Copying it
                        // into a new Bitmap inside the using block gives the grid an image that
                        // does not hold the file open.
                        using (Image file = Image.FromFile(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0])) image = new Bitmap(file);
                    }
                    else
                    {
                        // Entries whose first picture file is missing still get a row, shown with
                        // the default picture.
                        image = Icons.DefaultPicture;
                    }

                    // All picture paths go into column 3 joined by '|'. For ["a.jpg","b.jpg"] this
                    // gives "a.jpg|b.jpg|", trimmed to "a.jpg|b.jpg". TrySave splits the cell on
                    // '|' to get the array back.
                    StringBuilder path_builder = new StringBuilder();

                    foreach (string picture in entry.PicturePath)
                    {
                        path_builder.Append(picture + "|");
                    }


                    // CC values are joined by '/' for the "Nr" column. For ["12","3"] this gives
                    // "12/3". TrySave splits on '/' to rebuild the array.
                    StringBuilder ccc_builder = new StringBuilder();

                    foreach (string ccc in entry.CC)
                    {
                        ccc_builder.Append(ccc + "/");
                    }

                    // Written as day-month-year without padding, for example 5-3-2001. TrySave
                    // parses cell 7 by splitting on '-' and reading the parts in this order.
                    string date = entry.Day.ToString() + "-" + entry.Month.ToString() + "-" + entry.Year.ToString();

                    // Sixteen values in column order: check box false, Nr, thumbnail, paths, the
                    // eleven trade fields with NotSold at index 13, and Note in Kommentar.
                    dataGridView1.Rows.Add(false, ccc_builder.ToString().TrimEnd('/'), image, path_builder.ToString().TrimEnd('|'), entry.Seller, entry.Auction, entry.Lot, date, entry.Estimate, entry.Startprice, entry.Result, entry.Currency, entry.Link, entry.NotSold, entry.Description, entry.Note);

                    // At least one row exists now, so the placeholder can go.
                    pictureBox1.Visible = false;
                }

            }
            else if (UsedEditCategorie == Kind.Trade1999)
            {
                // Same row building as Trade2000. Only the source class differs,
                // NArchive.OldTrade, because both kinds share one layout.
                TradeSearchResults r = NArchive.OldTrade.SingleSearch(section, categoriesInSectionsBox1.Categorie);

                dataGridView1.Rows.Clear();

                foreach (TradeEntry entry in r.TradeEntrys)
                {
                    Image image;

                    if (System.IO.File.Exists(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0]))
                    {
                        using (Image file = Image.FromFile(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0])) image = new Bitmap(file);
                    }
                    else
                    {
                        image = Icons.DefaultPicture;
                    }

                    StringBuilder path_builder = new StringBuilder();

                    foreach (string picture in entry.PicturePath)
                    {
                        path_builder.Append(picture + "|");
                    }

                    StringBuilder ccc_builder = new StringBuilder();

                    foreach (string ccc in entry.CC)
                    {
                        ccc_builder.Append(ccc + "/");
                    }

                    string date = entry.Day.ToString() + "-" + entry.Month.ToString() + "-" + entry.Year.ToString();

                    dataGridView1.Rows.Add(false, ccc_builder.ToString().TrimEnd('/'), image, path_builder.ToString().TrimEnd('|'), entry.Seller, entry.Auction, entry.Lot, date, entry.Estimate, entry.Startprice, entry.Result, entry.Currency, entry.Link, entry.NotSold, entry.Description, entry.Note);

                    pictureBox1.Visible = false;
                }
            }
            else if (UsedEditCategorie == Kind.Literature)
            {
                // Literature rows. The values follow the literature columns, with PublicationDate
                // going into the "Anlass" column at index 10.
                NArchiveCoding.LiteratureSearchResults r = NArchive.Literature.SingleSearch(section, categoriesInSectionsBox1.Categorie);

                dataGridView1.Rows.Clear();

                foreach (LiteratureEntry entry in r.LiteratureEntrys)
                {
                    Image image;

                    if (System.IO.File.Exists(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0]))
                    {
                        using (Image file = Image.FromFile(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0])) image = new Bitmap(file);
                    }
                    else
                    {
                        image = Icons.DefaultPicture;
                    }

                    StringBuilder path_builder = new StringBuilder();

                    foreach (string picture in entry.PicturePath)
                    {
                        path_builder.Append(picture + "|");
                    }

                    StringBuilder ccc_builder = new StringBuilder();

                    foreach (string ccc in entry.CC)
                    {
                        ccc_builder.Append(ccc + "/");
                    }

                    // The order here defines what TrySave reads back: 9 Year, 10 PublicationDate,
                    // 11 PublishingCompany, 12 PageNr, 13 FullTextLink.
                    dataGridView1.Rows.Add(false, ccc_builder.ToString().TrimEnd('/'), image, path_builder.ToString().TrimEnd('|'), entry.Autor, entry.Essay, entry.PublishedIn, entry.PublicationPlace, entry.Editor, entry.Year, entry.PublicationDate, entry.PublishingCompany, entry.PageNr, entry.FullTextLink, entry.Description, entry.Note);

                    pictureBox1.Visible = false;
                }
            }
            else if (UsedEditCategorie == Kind.Finds)
            {
                // Finds rows. The edition literature is spread over columns 9 to 17 from
                // entry.EditingLiterature.
                NArchiveCoding.FindsSearchResults r = NArchive.Finds.SingleSearch(section, categoriesInSectionsBox1.Categorie);

                dataGridView1.Rows.Clear();

                foreach (FindsEntry entry in r.FindsEntry)
                {
                    Image image;

                    if (System.IO.File.Exists(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0]))
                    {
                        using (Image file = Image.FromFile(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0])) image = new Bitmap(file);
                    }
                    else
                    {
                        image = Icons.DefaultPicture;
                    }

                    StringBuilder path_builder = new StringBuilder();

                    foreach (string picture in entry.PicturePath)
                    {
                        path_builder.Append(picture + "|");
                    }

                    StringBuilder ccc_builder = new StringBuilder();

                    foreach (string ccc in entry.CC)
                    {
                        ccc_builder.Append(ccc + "/");
                    }

                    // Twenty-one values. The literature parts go in the order Autor, Essay,
                    // PublishedIn, Year, PublicationPlace, PublishingCompany, Editor, PageNr,
                    // FullTextLink, which is the order of the columns Autor to Link.
                    dataGridView1.Rows.Add(false, ccc_builder.ToString().TrimEnd('/'), image, path_builder.ToString().TrimEnd('|'), entry.Designation, entry.Place, entry.Year, entry.Date, entry.Editing, entry.EditingLiterature.Autor, entry.EditingLiterature.Essay, entry.EditingLiterature.PublishedIn, entry.EditingLiterature.Year, entry.EditingLiterature.PublicationPlace, entry.EditingLiterature.PublishingCompany, entry.EditingLiterature.Editor, entry.EditingLiterature.PageNr, entry.EditingLiterature.FullTextLink, entry.FindDescription, entry.CoinDescription, entry.Note);

                    pictureBox1.Visible = false;
                }
            }
            else if (UsedEditCategorie == Kind.Museums)
            {
                // Museum rows. Publications are flattened into one text cell so they can be edited
                // in place.
                MuseumsSearchResults r = NArchive.MuseumsCollections.SingleSearch(section, categoriesInSectionsBox1.Categorie);

                dataGridView1.Rows.Clear();

                foreach (MuseumsEntry entry in r.MuseumsEntry)
                {
                    Image image;

                    if (System.IO.File.Exists(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0]))
                    {
                        using (Image file = Image.FromFile(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0])) image = new Bitmap(file);
                    }
                    else
                    {
                        image = Icons.DefaultPicture;
                    }

                    StringBuilder path_builder = new StringBuilder();

                    foreach (string picture in entry.PicturePath)
                    {
                        path_builder.Append(picture + "|");
                    }

                    StringBuilder ccc_builder = new StringBuilder();

                    foreach (string ccc in entry.CC)
                    {
                        ccc_builder.Append(ccc + "/");
                    }

                    // Each publication becomes "Title|Link| |". Two publications (A, a) and (B, b)
                    // give "A|a| |B|b| |", and TrimEnd('|') leaves "A|a| |B|b| ". TrySave splits
                    // on "| |" and then on '|' to recover the pairs.
                    StringBuilder publica_builder = new StringBuilder();

                    foreach (GeneralPublication pub in entry.Publications)
                    {
                        publica_builder.Append(pub.Title + "|" + pub.Link + "| |");
                    }

                    // Ten values. The text link goes to index 6 and the packed publications to
                    // index 7.
                    dataGridView1.Rows.Add(false, ccc_builder.ToString().TrimEnd('/'), image, path_builder.ToString().TrimEnd('|'), entry.Museum, entry.Location, entry.Link, publica_builder.ToString().TrimEnd('|'), entry.Description, entry.Note);

                    pictureBox1.Visible = false;
                }
            }
            else if (UsedEditCategorie == Kind.Forums)
            {
                // Forum rows. The answers are packed into column 9 in the same way as museum
                // publications.
                ForumsSearchResults r = NArchive.Forums.SingleSearch(section, categoriesInSectionsBox1.Categorie);

                dataGridView1.Rows.Clear();

                foreach (ForumsEntry entry in r.ForumsEntry)
                {
                    Image image;

                    if (System.IO.File.Exists(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0]))
                    {
                        using (Image file = Image.FromFile(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0])) image = new Bitmap(file);
                    }
                    else
                    {
                        image = Icons.DefaultPicture;
                    }

                    StringBuilder path_builder = new StringBuilder();

                    foreach (string picture in entry.PicturePath)
                    {
                        path_builder.Append(picture + "|");
                    }

                    StringBuilder ccc_builder = new StringBuilder();

                    foreach (string ccc in entry.CC)
                    {
                        ccc_builder.Append(ccc + "/");
                    }

                    // Each answer becomes "Text|Member| |". With no answers the cell becomes an
                    // empty string, which TrySave turns back into an empty array.
                    StringBuilder antworten_builder = new StringBuilder();

                    foreach (ForumAnswer pub in entry.Answers)
                    {
                        antworten_builder.Append(pub.Text + "|" + pub.Member + "| |");
                    }

                    // The date is built inline in the same day-month-year form as for trade, and
                    // TrySave parses it from cell 6.
                    dataGridView1.Rows.Add(false, ccc_builder.ToString().TrimEnd('/'), image, path_builder.ToString().TrimEnd('|'), entry.Forum, entry.Member, entry.Day.ToString() + "-" + entry.Month.ToString() + "-" + entry.Year.ToString(), entry.ContributionTitle, entry.Contribution, antworten_builder.ToString().TrimEnd('|'), entry.Note);

                    pictureBox1.Visible = false;
                }
            }
            else
            {
                // Others rows. This is the fallback branch for any kind not matched above.
                OthersSearchResults r = NArchive.Others.SingleSearch(section, categoriesInSectionsBox1.Categorie);

                dataGridView1.Rows.Clear();

                foreach (OthersEntry entry in r.OthersEntry)
                {
                    Image image;

                    if (System.IO.File.Exists(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0]))
                    {
                        using (Image file = Image.FromFile(NArchive.Main.temporary + section + "/Pictures/" + entry.PicturePath[0])) image = new Bitmap(file);
                    }
                    else
                    {
                        image = Icons.DefaultPicture;
                    }

                    StringBuilder path_builder = new StringBuilder();

                    foreach (string picture in entry.PicturePath)
                    {
                        path_builder.Append(picture + "|");
                    }

                    StringBuilder ccc_builder = new StringBuilder();

                    foreach (string ccc in entry.CC)
                    {
                        ccc_builder.Append(ccc + "/");
                    }

                    // Seven values: the four shared cells, then Kind, Description and Note.
                    dataGridView1.Rows.Add(false, ccc_builder.ToString().TrimEnd('/'), image, path_builder.ToString().TrimEnd('|'), entry.Kind, entry.Description, entry.Note);

                    pictureBox1.Visible = false;
                }
            }

            // Removing the handler first keeps repeated loads from attaching it more than once.
            // Otherwise each edit would run the highlighting once per load.
            dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
            dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
        }

        /// <summary>
        /// Writes the grid back to the loaded file. Pass false for a normal save, which empties
        /// ccfile first. Pass true to retry failed rows without emptying it again. Each visible row
        /// is validated and handed to the kind's Register call. Rows that fail stay in the grid,
        /// and navigation stays locked until a later call leaves no failures.
        /// </summary>
        public void TrySave(bool retry)
        {
            // Every later step calls Value.ToString() on text cells. Empty text cells are turned
            // into "" first, so unedited blank fields save as empty strings. Check box and image
            // cells are left as they are.
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                foreach (DataGridViewCell c in r.Cells)
                {
                    if (c.GetType() == typeof(DataGridViewTextBoxCell))
                    {
                        if (c.Value == null)
                        {
                            c.Value = "";
                        }
                    }
                }
            }

            // Nothing has been loaded, or the last successful save has reset the state. Neither
            // case has a file to write.
            if (section == null || ccfile == null)
            {
                MessageBox.Show(NArchiveSet.Strings.Message.EntrysHaveToBeLoad);
                return;
            }
            else if (section == "" || ccfile == "")
            {
                MessageBox.Show(NArchiveSet.Strings.Message.EntrysHaveToBeLoad);
                return;
            }

            // On a first attempt the whole file is emptied, and all visible rows are then
            // registered again. This is also how rows hidden by DeleteRows disappear. On a retry,
            // the rows already saved in the first pass are not in the grid any more, so the file
            // is left as it is.
            if (!retry)
            {
                System.IO.File.WriteAllText(ccfile, "");
            }

            // One loop serves both trade kinds because their columns are identical. Only the
            // Register class differs.
            if (UsedEditCategorie == Kind.Trade2000 || UsedEditCategorie == Kind.Trade1999)
            {
                // Collects rows that fail validation or registration. After the grid is cleared
                // they are put back so the user can correct them.
                List<DataGridViewRow> failedRows = new List<DataGridViewRow>();

                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    // Rows hidden by DeleteRows are skipped, so they are left out of the rewritten
                    // file.
                    if (r.Visible == true)
                    {
                        int day = 0, month = 0, year = 0;

                        try
                        {
                            // "5-3-2001" splits to ["5","3","2001"], giving day 5, month 3, year
                            // 2001. Fewer than three parts, or text that is not a number, throws.
                            // The catch then marks the Datum cell red.
                            string[] date = r.Cells[7].Value.ToString().Split('-');

                            year = Int32.Parse(date[2]);
                            month = Int32.Parse(date[1]);
                            day = Int32.Parse(date[0]);
                        }
                        catch
                        {
                            // The row is skipped for registration but kept. The red cell shows the
                            // user which field to correct before clicking "Weiter...".
                            r.Cells[7].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        double estim = 0;
                        double startpr = 0;
                        double erg = 0;

                        try
                        {
                            estim = Convert.ToDouble(r.Cells[8].Value.ToString());
                        }
                        catch
                        {
                            r.Cells[8].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        try
                        {
                            startpr = Convert.ToDouble(r.Cells[9].Value.ToString());
                        }
                        catch
                        {
                            r.Cells[9].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        try
                        {
                            erg = Convert.ToDouble(r.Cells[10].Value.ToString());
                        }
                        catch
                        {
                            r.Cells[10].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        // Rebuilds the CC array from the "Nr" cell. "12/3" becomes ["12","3"].
                        string[] ccc = r.Cells[1].Value.ToString().Split('/');

                        string link = "";

                        if (r.Cells[12].Value != null)
                            link = r.Cells[12].Value.ToString();

                        RegisterResults Ergebnis;
                        // Trade2000 rows go to NArchive.Trade and Trade1999 rows to
                        // NArchive.OldTrade. Both take the same arguments: picture paths split on
                        // '|', parsed date and prices, the check box cast to bool, then
                        // Beschreibung and Kommentar.
                        if (UsedEditCategorie == Kind.Trade2000)
                        {
                            Ergebnis = NArchive.Trade.Register(section, ccc, r.Cells[3].Value.ToString().Split('|'), r.Cells[4].Value.ToString(), r.Cells[5].Value.ToString(), r.Cells[6].Value.ToString(), year, month, day, estim, startpr, erg, r.Cells[11].Value.ToString(), (bool)r.Cells[13].Value, link, r.Cells[14].Value.ToString(), r.Cells[15].Value.ToString());
                        }
                        else
                        {
                            Ergebnis = NArchive.OldTrade.Register(section, ccc, r.Cells[3].Value.ToString().Split('|'), r.Cells[4].Value.ToString(), r.Cells[5].Value.ToString(), r.Cells[6].Value.ToString(), year, month, day, estim, startpr, erg, r.Cells[11].Value.ToString(), (bool)r.Cells[13].Value, link, r.Cells[14].Value.ToString(), r.Cells[15].Value.ToString());
                        }

                        // A refused registration keeps the row, just like a parse failure.
                        if (!Ergebnis.Successful)
                        {
                            // When NArchive.Main.AreCCFiles returns false for this row's split
                            // "Nr" values, the "Nr" cell is also marked red, pointing to that
                            // column as the cause.
                            if (!NArchive.Main.AreCCFiles(section, ccc))
                            {
                                r.Cells[1].Style.BackColor = System.Drawing.Color.Red;
                            }
                            failedRows.Add(r);
                        }
                    }

                }

                // Removes every row, including hidden and saved ones. Only the failed rows are
                // added back below.
                dataGridView1.Rows.Clear();

                // Something failed. The header (category buttons, section and category boxes, load
                // label) and the save button are disabled, and "Weiter..." appears. Closing is
                // refused while panel1 is disabled.
                if (failedRows.Count > 0)
                {
                    panel1.Enabled = false;
                    button7.Enabled = false;
                    button4.Enabled = false;
                    button5.Visible = true;
                }
                else
                {
                    // Everything was saved. The controls are unlocked and "Weiter..." is hidden
                    // again.
                    panel1.Enabled = true;
                    button7.Enabled = true;
                    button4.Enabled = true;
                    button5.Visible = false;

                    // Empty strings make TrySave refuse the next save until entries are loaded
                    // again, so a saved file is not emptied by a second click.
                    section = "";
                    ccfile = "";
                }

                // Failed rows are put back one by one with their red cell styles and edited values
                // kept, ready for TrySave(true).
                foreach (DataGridViewRow r in failedRows)
                {
                    dataGridView1.Rows.AddRange(new DataGridViewRow[] { r });
                }

            }
            else if (UsedEditCategorie == Kind.Literature)
            {
                // Literature uses the same validate, register, and keep-on-failure cycle. Only the
                // year at index 9 needs parsing.
                List<DataGridViewRow> failedRows = new List<DataGridViewRow>();

                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.Visible == true)
                    {
                        int year;

                        try
                        {
                            // Int32.Parse rejects empty text, so a literature row without a year
                            // is always kept back with a red Jahr cell.
                            year = Int32.Parse(r.Cells[9].Value.ToString());
                        }
                        catch
                        {
                            r.Cells[9].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        string[] ccc = r.Cells[1].Value.ToString().Split('/');

                        // Cells are passed in the order 4 to 8, then 11, 12, 10, then the parsed
                        // year, then 14, 15 and 13. This follows the column meanings set up in
                        // LoadEntries, not their positions.
                        RegisterResults Ergebnis = NArchive.Literature.Register(section, ccc, r.Cells[3].Value.ToString().Split('|'), r.Cells[4].Value.ToString(), r.Cells[5].Value.ToString(), r.Cells[6].Value.ToString(), r.Cells[7].Value.ToString(), r.Cells[8].Value.ToString(), r.Cells[11].Value.ToString(), r.Cells[12].Value.ToString(), r.Cells[10].Value.ToString(), year, r.Cells[14].Value.ToString(), r.Cells[15].Value.ToString(), r.Cells[13].Value.ToString());

                        if (!Ergebnis.Successful)
                        {
                            if (!NArchive.Main.AreCCFiles(section, ccc))
                            {
                                r.Cells[1].Style.BackColor = System.Drawing.Color.Red;
                            }
                            failedRows.Add(r);
                        }
                    }

                }

                dataGridView1.Rows.Clear();

                if (failedRows.Count > 0)
                {
                    panel1.Enabled = false;
                    button7.Enabled = false;
                    button4.Enabled = false;
                    button5.Visible = true;
                }
                else
                {
                    panel1.Enabled = true;
                    button7.Enabled = true;
                    button4.Enabled = true;
                    button5.Visible = false;

                    section = "";
                    ccfile = "";
                }

                foreach (DataGridViewRow r in failedRows)
                {
                    dataGridView1.Rows.AddRange(new DataGridViewRow[] { r });
                }

            }
            else if (UsedEditCategorie == Kind.Finds)
            {
                // Finds need two integer years: the find's own year at index 6, and the edition
                // literature's year at index 12.
                List<DataGridViewRow> failedRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.Visible == true)
                    {
                        int yearR;
                        int year;

                        try
                        {
                            // The find "Datum" column must hold a whole number, such as 1987. The
                            // free-text date lives in DatumString at index 7.
                            yearR = Int32.Parse(r.Cells[6].Value.ToString());
                        }
                        catch
                        {
                            r.Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        try
                        {
                            // This year goes into the BasicLiteratureInfo built below, not into
                            // the find itself.
                            year = Int32.Parse(r.Cells[12].Value.ToString());
                        }
                        catch
                        {
                            r.Cells[12].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        string[] ccc = r.Cells[1].Value.ToString().Split('/');
                        // Gathers columns 9 to 17 back into one literature record. PublicationDate
                        // is always set to an empty string here, since the finds layout has no
                        // column for it.
                        BasicLiteratureInfo blitinf = new BasicLiteratureInfo
                        {
                            Autor = r.Cells[9].Value.ToString(),
                            Editor = r.Cells[15].Value.ToString(),
                            Essay = r.Cells[10].Value.ToString(),
                            FullTextLink = r.Cells[17].Value.ToString(),
                            PageNr = r.Cells[16].Value.ToString(),
                            PublicationDate = "",
                            PublicationPlace = r.Cells[13].Value.ToString(),
                            PublishedIn = r.Cells[11].Value.ToString(),
                            PublishingCompany = r.Cells[14].Value.ToString(),
                            Year = year
                        };
                        // Passes designation, place, the DatumString text, the parsed find year
                        // and the editing text, then the literature record, then Fundbeschreibung,
                        // Beschreibung and Kommentar from indices 18 to 20.
                        RegisterResults Ergebnis = NArchive.Finds.Register(section, ccc, r.Cells[3].Value.ToString().Split('|'), r.Cells[4].Value.ToString(), r.Cells[5].Value.ToString(), r.Cells[7].Value.ToString(), yearR, r.Cells[8].Value.ToString(), blitinf, r.Cells[18].Value.ToString(), r.Cells[19].Value.ToString(), r.Cells[20].Value.ToString());

                        if (!Ergebnis.Successful)
                        {
                            if (!NArchive.Main.AreCCFiles(section, ccc))
                            {
                                r.Cells[1].Style.BackColor = System.Drawing.Color.Red;
                            }
                            failedRows.Add(r);
                        }
                    }

                }

                dataGridView1.Rows.Clear();

                if (failedRows.Count > 0)
                {
                    panel1.Enabled = false;
                    button7.Enabled = false;
                    button4.Enabled = false;
                    button5.Visible = true;
                }
                else
                {
                    panel1.Enabled = true;
                    button7.Enabled = true;
                    button4.Enabled = true;
                    button5.Visible = false;

                    section = "";
                    ccfile = "";
                }

                foreach (DataGridViewRow r in failedRows)
                {
                    dataGridView1.Rows.AddRange(new DataGridViewRow[] { r });
                }

            }
            else if (UsedEditCategorie == Kind.Museums)
            {
                // Museums have nothing to parse as numbers. The only extra step is unpacking the
                // publications cell.
                List<DataGridViewRow> failedRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.Visible == true)
                    {
                        List<GeneralPublication> Publications = new List<GeneralPublication>();

                        // "A|a| |B|b| " splits on "| |" into "A|a" and "B|b| ". Each piece then
                        // splits on '|' into title and link. An empty cell gives one empty piece
                        // with a single field, which is skipped, so no publication is added.
                        foreach (string item in r.Cells[7].Value.ToString().Split(new[] { "| |" }, StringSplitOptions.None))
                        {
                            string[] fields = item.Split('|');
                            if (fields.Length > 1)
                            {
                                Publications.Add(new GeneralPublication
                                {
                                    Title = fields[0],
                                    Link = fields[1]
                                });
                            }
                        }

                        string[] ccc = r.Cells[1].Value.ToString().Split('/');

                        // The text link from index 6 is passed last, after Beschreibung and
                        // Kommentar.
                        RegisterResults Ergebnis = NArchive.MuseumsCollections.Register(section, ccc, r.Cells[3].Value.ToString().Split('|'), r.Cells[4].Value.ToString(), r.Cells[5].Value.ToString(), Publications.ToArray(), r.Cells[8].Value.ToString(), r.Cells[9].Value.ToString(), r.Cells[6].Value.ToString());

                        if (!Ergebnis.Successful)
                        {
                            if (!NArchive.Main.AreCCFiles(section, ccc))
                            {
                                r.Cells[1].Style.BackColor = System.Drawing.Color.Red;
                            }
                            failedRows.Add(r);
                        }
                    }

                }

                dataGridView1.Rows.Clear();

                if (failedRows.Count > 0)
                {
                    panel1.Enabled = false;
                    button7.Enabled = false;
                    button4.Enabled = false;
                    button5.Visible = true;
                }
                else
                {
                    panel1.Enabled = true;
                    button7.Enabled = true;
                    button4.Enabled = true;
                    button5.Visible = false;

                    section = "";
                    ccfile = "";
                }

                foreach (DataGridViewRow r in failedRows)
                {
                    dataGridView1.Rows.AddRange(new DataGridViewRow[] { r });
                }

            }
            else if (UsedEditCategorie == Kind.Forums)
            {
                // Forum rows need a day-month-year date in cell 6, parsed the same way as trade
                // dates.
                List<DataGridViewRow> failedRows = new List<DataGridViewRow>();

                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.Visible == true)
                    {
                        int year = 0, month = 0, day = 0;

                        try
                        {
                            // For "12-11-2010", index 2 gives year 2010, index 1 month 11, index 0
                            // day 12.
                            string[] date = r.Cells[6].Value.ToString().Split('-');

                            year = Int32.Parse(date[2]);
                            month = Int32.Parse(date[1]);
                            day = Int32.Parse(date[0]);
                        }
                        catch
                        {
                            r.Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            failedRows.Add(r);
                            continue;
                        }

                        List<ForumAnswer> answers = new List<ForumAnswer>();

                        // Unpacks answers the same way museum publications are unpacked. Pieces
                        // without a '|' are dropped.
                        foreach (string item in r.Cells[9].Value.ToString().Split(new[] { "| |" }, StringSplitOptions.None))
                        {
                            string[] fields = item.Split('|');
                            if (fields.Length > 1)
                            {
                                answers.Add(new ForumAnswer
                                {
                                    Text = fields[0],
                                    Member = fields[1]
                                });
                            }
                        }

                        string[] ccc = r.Cells[1].Value.ToString().Split('/');

                        // Passes title and post from indices 7 and 8, the rebuilt answers, and
                        // Kommentar from index 10.
                        RegisterResults Ergebnis = NArchive.Forums.Register(section, ccc, r.Cells[3].Value.ToString().Split('|'), r.Cells[4].Value.ToString(), r.Cells[5].Value.ToString(), year, month, day, r.Cells[7].Value.ToString(), r.Cells[8].Value.ToString(), answers.ToArray(), r.Cells[10].Value.ToString());

                        if (!Ergebnis.Successful)
                        {
                            if (!NArchive.Main.AreCCFiles(section, ccc))
                            {
                                r.Cells[1].Style.BackColor = System.Drawing.Color.Red;
                            }
                            failedRows.Add(r);
                        }
                    }

                }

                dataGridView1.Rows.Clear();

                if (failedRows.Count > 0)
                {
                    panel1.Enabled = false;
                    button7.Enabled = false;
                    button4.Enabled = false;
                    button5.Visible = true;
                }
                else
                {
                    panel1.Enabled = true;
                    button7.Enabled = true;
                    button4.Enabled = true;
                    button5.Visible = false;

                    section = "";
                    ccfile = "";
                }

                foreach (DataGridViewRow r in failedRows)
                {
                    dataGridView1.Rows.AddRange(new DataGridViewRow[] { r });
                }

            }
            else
            {
                // Others need no parsing. Failure comes only from Register.
                List<DataGridViewRow> failedRows = new List<DataGridViewRow>();

                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.Visible == true)
                    {
                        string[] ccc = r.Cells[1].Value.ToString().Split('/');

                        // Passes Art, Beschreibung and Kommentar from indices 4 to 6.
                        RegisterResults Ergebnis = NArchive.Others.Register(section, ccc, r.Cells[3].Value.ToString().Split('|'), r.Cells[4].Value.ToString(), r.Cells[5].Value.ToString(), r.Cells[6].Value.ToString());

                        if (!Ergebnis.Successful)
                        {
                            if (!NArchive.Main.AreCCFiles(section, ccc))
                            {
                                r.Cells[1].Style.BackColor = System.Drawing.Color.Red;
                            }
                            failedRows.Add(r);
                        }
                    }

                }

                dataGridView1.Rows.Clear();

                if (failedRows.Count > 0)
                {
                    panel1.Enabled = false;
                    button7.Enabled = false;
                    button4.Enabled = false;
                    button5.Visible = true;
                }
                else
                {
                    panel1.Enabled = true;
                    button7.Enabled = true;
                    button4.Enabled = true;
                    button5.Visible = false;

                    section = "";
                    ccfile = "";
                }

                foreach (DataGridViewRow r in failedRows)
                {
                    dataGridView1.Rows.AddRange(new DataGridViewRow[] { r });
                }
            }
        }

        /// <summary>
        /// Marks edited rows so the user can see what will change on save. Ticking a deletion box
        /// only shades the row lightly.
        /// </summary>
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any edit outside the check box column greys the whole row and darkens the edited
            // cell.
            if (e.ColumnIndex != 0)
            {
                dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Gray;
            }
            else
            {
                // Column 0 is the deletion check box. A ticked row turns WhiteSmoke, and an
                // unticked row goes back to White.
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[0].Value)
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.WhiteSmoke;
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Marks the ticked rows for deletion by hiding them. The rows stay in the grid and only
        /// drop out of the file when TrySave skips them on its next rewrite.
        /// </summary>
        public void DeleteRows()
        {
            bool AnyCheck = false;


            // First pass only checks whether any box is ticked, so the confirmation is not shown
            // when there is nothing to delete.
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if ((bool)r.Cells[0].Value)
                {
                    AnyCheck = true;
                }
            }

            if (!AnyCheck)
                return;

            // Anything other than Yes leaves all rows visible.
            if (MessageBox.Show(NArchiveSet.Strings.Message.QuestionRemoveEntrys, NArchiveSet.Strings.Message.DeleteQ, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Hidden, not removed. A later TrySave ignores invisible rows, so the deletion takes
            // effect only on save.
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if ((bool)r.Cells[0].Value)
                {
                    r.Visible = false;
                }
            }
        }

        /// <summary>
        /// "Löschen" button.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            DeleteRows();
        }

        /// <summary>
        /// Path of the loaded data file, built in LoadEntries. Null means nothing loaded or the
        /// category was switched, and an empty string means the last save fully succeeded. TrySave
        /// refuses to run in all of those cases.
        /// </summary>
        string ccfile;
        /// <summary>
        /// Section captured at load time, used for picture lookup and for every Register call.
        /// </summary>
        string section;

        /// <summary>
        /// "Änderungen speichern" starts a normal save, which empties the file first.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            TrySave(false);
        }

        /// <summary>
        /// "Weiter..." is visible only after a failed save. It retries the remaining rows without
        /// emptying the file again.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            TrySave(true);
        }

        /// <summary>
        /// The "..." label loads the entries for the section and category currently shown.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            LoadEntries(section_txt.Section, categoriesInSectionsBox1.Categorie);
        }

        /// <summary>
        /// Applies the window palette, builds the default trade layout, and runs the preset load if
        /// one was requested.
        /// </summary>
        private void EinträgeBearbeiten_Load(object sender, EventArgs e)
        {
            NArchive.Layout.Colors Colors = new NArchive.Layout.Colors();
            Colors.Color1 = Color.Black;
            Colors.Color2 = Color.Black;
            Colors.Color3 = Color.DimGray;
            Colors.Color4 = Color.DarkGray;
            Colors.Color5 = Color.DimGray;
            Colors.Color6 = Color.Black;
            Colors.Color7 = Color.Black;
            Colors.Control = this;
            Colors.BackgroundColor = Color.White;
            Colors.PanelList = new Panel[] { panel1 };
            // Applies the colours above to this form and to panel1 through NArchive.Layout.Colors.
            Colors.Change();

            // Every session opens on the Trade2000 layout. Any preset load below therefore reads
            // trade entries.
            EditCategorie = EditEntries.Kind.Trade2000;

            // Puts the cursor in the category box, ready for typing a category.
            categoriesInSectionsBox1.TextBox.Focus();
            // This runs after the columns exist, which is why the constructor only sets the
            // InitialSearch flag.
            if (InitialSearch)
                LoadEntries(section_txt.Section, categoriesInSectionsBox1.Categorie);
        }

        /// <summary>
        /// Close button. It goes through FormClosing, so it is refused while a failed save is
        /// pending.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Minimize button, needed because the form has no title bar.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Each category button only switches the layout. Rows must be loaded again with the "..."
        /// label before editing or saving.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            EditCategorie = EditEntries.Kind.Others;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            EditCategorie = EditEntries.Kind.Trade2000;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            EditCategorie = EditEntries.Kind.Trade1999;
        }

        private void button10_Click(object sender, EventArgs e)
        {
            EditCategorie = EditEntries.Kind.Literature;
        }

        private void button11_Click(object sender, EventArgs e)
        {
            EditCategorie = EditEntries.Kind.Finds;
        }

        private void button12_Click(object sender, EventArgs e)
        {
            EditCategorie = EditEntries.Kind.Museums;
        }

        private void button13_Click(object sender, EventArgs e)
        {
            EditCategorie = EditEntries.Kind.Forums;
        }

        private void button4_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hover effect for the "..." label: bold while the pointer is over it, regular when it
        /// leaves.
        /// </summary>
        private void button4_MouseLeave(object sender, EventArgs e)
        {
            button4.Font = new Font("Microsoft Sans Serif", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        }

        private void button4_MouseEnter(object sender, EventArgs e)
        {
            button4.Font = new Font("Microsoft Sans Serif", 20.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        }

        /// <summary>
        /// While panel1 is disabled, a failed save still holds rows that are only in the grid.
        /// Closing is cancelled until a retry succeeds.
        /// </summary>
        private void EinträgeBearbeiten_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!panel1.Enabled)
            {
                e.Cancel = true;
                MessageBox.Show("Wenn Sie dieses Programm nun schließen gehen die angezeigten Daten unwiederbringlich verloren! Der Schließen-Befehl wird aus diesem Grund im Moment nicht ausgeführt. Bitte beenden Sie den gestarteten Vorgang um zu schließen!\n\nBeseitigen Sie dazu die angegebenen Fehler und klicken Sie auf \"Weiter...\"");
            }
        }
    }
}
