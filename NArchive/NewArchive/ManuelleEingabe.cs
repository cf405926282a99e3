/*
 * A manual-entry form that collects one archive record on whichever of its six tab pages is
 * selected, then registers it for the chosen section and category with the register call that
 * matches that tab. Pictures come from a path or URL typed into a small text box or picked in a
 * file dialog. GetPictures turns them into file names inside the section's temporary Pictures
 * folder and records any copies it creates in the list added, so a failed registration can delete
 * them again. On closing, Save writes every field to a binary file, and Set reads them back in
 * Load; both must use one fixed field order. Changing the section or the picture path refreshes
 * the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NArchive;
using System.IO;
using System.Threading;
using NArchiveCoding;
using NArchiveForms;

namespace NewArchive
{
    public partial class ManuelleEingabe : Form
    {
        /// <summary>
        /// Full paths of picture files created by the most recent GetPictures call.
        /// uebernehmen_Click deletes those that still exist when registration fails. GetPictures
        /// clears the list first on every call, so only the latest call's copies are tracked.
        /// </summary>
        List<string> added = new List<string>();
        /// <summary>
        /// One dialog is kept for the form's lifetime. The FileNames from the last browse in
        /// button1_Click are read again by GetPictures, so every selected file is registered, not
        /// just the one shown in the path box.
        /// </summary>
        private OpenFileDialog ofd = new OpenFileDialog();
        public ManuelleEingabe(bool topmost, double opacity)
        {
            InitializeComponent();
            TopMost = topmost;
            Opacity = opacity;
            // Defaults the trade type to the post-2000 variant. dateControl1_Leave may switch it
            // later based on the year entered.
            box_m_art.Text = "Ab 2000";
            pictureBox.InitialImage = Icons.ArchiveImage;
            pictureBox.ErrorImage = Icons.DefaultPicture;
            // The category box must follow the section box. This sets its initial section here,
            // and ComboBox_TextChanged sets it again whenever the section combo's text changes.
            categoriesInSectionsBox1.Section = archivSectionsBox1.Section;
            archivSectionsBox1.ComboBox.TextChanged += ComboBox_TextChanged;
        }
        /// <summary>
        /// Keeps the category box on the same section as the section box. It also reruns the
        /// preview, because a bare file name in the picture box is resolved relative to the
        /// section's Pictures folder.
        /// </summary>
        private void ComboBox_TextChanged(Object sender, EventArgs e)
        {
            categoriesInSectionsBox1.Section = archivSectionsBox1.Section;
            PreviewPicture();
        }
        /// <summary>
        /// Builds the picture file names passed to every register call. Example: three files chosen
        /// in the dialog from a folder outside the section's Pictures folder yield three names from
        /// Net.GetDefaultPicture, each also recorded in added. It returns a one-element array
        /// holding an empty string when there is no category, no path, or the previewed file does
        /// not exist.
        /// </summary>
        private string[] GetPictures()
        {
            // An absolute URL is downloaded whether or not a category is set. The returned file
            // name is the only entry in the result.
            if(Uri.IsWellFormedUriString(picturepath_txt.Text, UriKind.Absolute))
            {
                added.Clear();
                Net n = new Net();
                string filename = n.DownloadPicture(Section, new string[] { categoriesInSectionsBox1.Categorie }, picturepath_txt.Text);
                // The downloaded picture is tracked so that a failed registration removes it.
                added.Add(Main.temporary + Section + "/Pictures/" + filename);
                return new string[] { filename };
            }
            else
            {
                added.Clear();
                // Without a category, no local picture is copied.
                if (categoriesInSectionsBox1.Categorie.Trim() == "")
                {
                    return new string[] { "" };
                }
                else
                {

                    List<string> pictures = new List<string>();
                    // The dialog selection is used only while the path box still shows the
                    // dialog's primary FileName. Once the user edits or clears the path, the
                    // selection is ignored and the previewed location is used instead.
                    if (ofd.FileNames != null && ofd.FileNames.Length > 0 && ofd.FileName == picturepath_txt.Text)
                    {
                        foreach (string item in ofd.FileNames)
                        {
                            string filename = Path.GetFileName(item);
                            // Compares the file's directory with the directory of a dummy name "#"
                            // inside the section's Pictures folder, which tells whether the
                            // picture already lies there. Files already inside keep their name and
                            // are not added to the cleanup list.
                            if(Path.GetDirectoryName(item) != Path.GetDirectoryName(Main.temporary + Section + "/Pictures/#"))
                            {
                                filename = Net.GetDefaultPicture(Section, categoriesInSectionsBox1.Categorie, item); 
                                added.Add(Main.temporary + Section + "/Pictures/" + filename);
                            }
                            pictures.Add(filename);
                        }
                        return pictures.ToArray();
                    }
                    else if (picturepath_txt.Text != "")
                    {
                       
                        // Relies on pictureBox.ImageLocation, which PreviewPicture sets either to
                        // the typed path or to the same name under the section's Pictures folder.
                        // This is how a bare file name of an existing archive picture is found
                        // here.
                        if (File.Exists(
                    pictureBox.ImageLocation))
                        {
                            string filename = Path.GetFileName(pictureBox.ImageLocation);
                            if (Path.GetDirectoryName(pictureBox.ImageLocation) != Path.GetDirectoryName(Main.temporary + Section + "/Pictures/#"))
                            {
                                filename = Net.GetDefaultPicture(Section, categoriesInSectionsBox1.Categorie, pictureBox.ImageLocation);
                                added.Add(Main.temporary + Section + "/Pictures/" + filename);
                            }
                            return new string[] { filename };
                        }
                        else
                        {
                            return new string[] { "" };
                        }
                    }
                    else
                    {
                        return new string[] { "" };
                    }
                }
            }
        }
        /// <summary>
        /// Writes every field of all tabs, then the category and picture path, with each value
        /// followed by a true marker. Set reads in exactly this order and discards each marker, so
        /// adding, removing or reordering a field needs the same change in both methods. It returns
        /// silently if no stream is obtained, and FileMode.Create replaces any earlier file.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory("eset");
            SecureStreamResult s = Main.GetSecureFileStream("eset/r1", 10, 3, FileMode.Create);
            if (!s.Successful) return;
            using (BinaryWriter w = new BinaryWriter(s.FileStream))
            {
                w.Write(seller_txt.Text);
                w.Write(true);
                w.Write(auction_txt.Text);
                w.Write(true);
                w.Write(lot_txt.Text);
                w.Write(true);
                w.Write(notSold_check.Checked);
                w.Write(true);
                // Set reads the day, month and year back with ReadInt32. The written type and the
                // read type must stay paired.
                w.Write(dateControl1.Day);
                w.Write(true);
                w.Write(dateControl1.Month);
                w.Write(true);
                w.Write(dateControl1.Year);
                w.Write(true);
                // Prices are written as doubles and read back with ReadDouble.
                w.Write(estimate_txt.DoubleValue);
                w.Write(true);
                w.Write(startprice_txt.DoubleValue);
                w.Write(true);
                w.Write(result_txt.DoubleValue);
                w.Write(true);
                w.Write(currency_txt.Text);
                w.Write(true);
                w.Write(link_txt.Text);
                w.Write(true);

                w.Write(description_txt.Text);
                w.Write(true);
                w.Write(comment_txt.Text);
                w.Write(true);

                w.Write(autor_txt.Text);
                w.Write(true);
                w.Write(essay_txt.Text);
                w.Write(true);
                w.Write(published_in_txt.Text);
                w.Write(true);
                w.Write(publicationplace_txt.Text);
                w.Write(true);
                w.Write(editor_txt.Text);
                w.Write(true);
                // A NumericUpDown value is a decimal, so BinaryWriter writes 16 bytes and Set must
                // use ReadDecimal.
                w.Write(publicationyear_txt.Value);
                w.Write(true);
                w.Write(publicationdate_txt.Text);
                w.Write(true);
                w.Write(publishingcompany_txt.Text);
                w.Write(true);
                w.Write(page_txt.Text);
                w.Write(true);
                w.Write(li_comment_txt.Text);
                w.Write(true);
                w.Write(li_description_txt.Text);
                w.Write(true);
                w.Write(li_link_txt.Text);
                w.Write(true);

                w.Write(designation_txt.Text);
                w.Write(true);
                w.Write(findplace_txt.Text);
                w.Write(true);
                w.Write(findediting_txt.Text);
                w.Write(true);
                w.Write(finddescription_txt.Text);
                w.Write(true);
                w.Write(coindescription_txt.Text);
                w.Write(true);
                w.Write(fi_autor_txt.Text);
                w.Write(true);
                w.Write(fi_comment_txt.Text);
                w.Write(true);
                w.Write(fi_date_txt.Text);
                w.Write(true);
                w.Write(fi_editor_txt.Text);
                w.Write(true);
                w.Write(fi_essay_txt.Text);
                w.Write(true);
                w.Write(fi_link_txt.Text);
                w.Write(true);
                w.Write(fi_l_year_txt.Value);
                w.Write(true);
                w.Write(fi_page_txt.Text);
                w.Write(true);
                w.Write(fi_publicationplace_txt.Text);
                w.Write(true);
                w.Write(fi_published_in_txt.Text);
                w.Write(true);
                w.Write(fi_publishingcompany_txt.Text);
                w.Write(true);
                w.Write(fi_year_txt.Value);
                w.Write(true);

                w.Write(museum_txt.Text);
                w.Write(true);
                w.Write(location_txt.Text);
                w.Write(true);
                w.Write(mu_comment.Text);
                w.Write(true);
                w.Write(mu_description.Text);
                w.Write(true);
                w.Write(mu_link_txt.Text);
                w.Write(true);

                w.Write(forum_txt.Text);
                w.Write(true);
                w.Write(member_txt.Text);
                w.Write(true);
                w.Write(contributionname_txt.Text);
                w.Write(true);
                w.Write(contribution_txt.Text);
                w.Write(true);
                w.Write(dateControl2.Day);
                w.Write(true);
                w.Write(dateControl2.Month);
                w.Write(true);
                w.Write(dateControl2.Year);
                w.Write(true);
                w.Write(fo_comment_txt.Text);
                w.Write(true);

                w.Write(kind_txt.Text);
                w.Write(true);
                w.Write(o_comment_txt.Text);
                w.Write(true);
                w.Write(o_description_txt.Text);
                w.Write(true);

                // Category and picture path are written last, after all tab fields.
                w.Write(categoriesInSectionsBox1.Categorie);
                w.Write(true);
                w.Write(picturepath_txt.Text);
                w.Write(true);
            }
        }
        /// <summary>
        /// Restores the fields in the order Save wrote them. It does nothing if the file is missing
        /// or no stream is obtained. Each control is assigned as soon as its value is read.
        /// </summary>
        public void Set()
        {
            if (!File.Exists("eset/r1")) return;
            SecureStreamResult s = Main.GetSecureFileStream("eset/r1", 10, 3, FileMode.Open);
            if (!s.Successful) return;
            using (BinaryReader r = new BinaryReader(s.FileStream))
            {
                seller_txt.Text = r.ReadString();
                r.ReadBoolean();
                auction_txt.Text = r.ReadString();
                r.ReadBoolean();
                lot_txt.Text = r.ReadString();
                r.ReadBoolean();
                // This field is itself a boolean, so two booleans are read in a row here: the
                // value, then its marker.
                notSold_check.Checked = r.ReadBoolean();
                r.ReadBoolean();
                dateControl1.Day = r.ReadInt32();
                r.ReadBoolean();
                dateControl1.Month = r.ReadInt32();
                r.ReadBoolean();
                dateControl1.Year = r.ReadInt32();
                r.ReadBoolean();
                estimate_txt.DoubleValue = r.ReadDouble();
                r.ReadBoolean();
                startprice_txt.DoubleValue = r.ReadDouble();
                r.ReadBoolean();
                result_txt.DoubleValue = r.ReadDouble();
                r.ReadBoolean();
                currency_txt.Text = r.ReadString();
                r.ReadBoolean();
                link_txt.Text = r.ReadString();
                r.ReadBoolean();

                description_txt.Text = r.ReadString();
                r.ReadBoolean();
                comment_txt.Text = r.ReadString();
                r.ReadBoolean();

                autor_txt.Text = r.ReadString();
                r.ReadBoolean();
                essay_txt.Text = r.ReadString();
                r.ReadBoolean();
                published_in_txt.Text = r.ReadString();
                r.ReadBoolean();
                publicationplace_txt.Text = r.ReadString();
                r.ReadBoolean();
                editor_txt.Text = r.ReadString();
                r.ReadBoolean();
                // The value must lie within the control's range of 0 to 2500, or NumericUpDown
                // throws ArgumentOutOfRangeException. Values saved from the same control satisfy
                // this.
                publicationyear_txt.Value = r.ReadDecimal();
                r.ReadBoolean();
                publicationdate_txt.Text = r.ReadString();
                r.ReadBoolean();
                publishingcompany_txt.Text = r.ReadString();
                r.ReadBoolean();
                page_txt.Text = r.ReadString();
                r.ReadBoolean();
                li_comment_txt.Text = r.ReadString();
                r.ReadBoolean();
                li_description_txt.Text = r.ReadString();
                r.ReadBoolean();
                li_link_txt.Text = r.ReadString();
                r.ReadBoolean();

                designation_txt.Text = r.ReadString();
                r.ReadBoolean();
                findplace_txt.Text = r.ReadString();
                r.ReadBoolean();
                findediting_txt.Text = r.ReadString();
                r.ReadBoolean();
                finddescription_txt.Text = r.ReadString();
                r.ReadBoolean();
                coindescription_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_autor_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_comment_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_date_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_editor_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_essay_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_link_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_l_year_txt.Value = r.ReadDecimal();
                r.ReadBoolean();
                fi_page_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_publicationplace_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_published_in_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_publishingcompany_txt.Text = r.ReadString();
                r.ReadBoolean();
                fi_year_txt.Value = r.ReadDecimal();
                r.ReadBoolean();

                museum_txt.Text = r.ReadString();
                r.ReadBoolean();
                location_txt.Text = r.ReadString();
                r.ReadBoolean();
                mu_comment.Text = r.ReadString();
                r.ReadBoolean();
                mu_description.Text = r.ReadString();
                r.ReadBoolean();
                mu_link_txt.Text = r.ReadString();
                r.ReadBoolean();

                forum_txt.Text = r.ReadString();
                r.ReadBoolean();
                member_txt.Text = r.ReadString();
                r.ReadBoolean();
                contributionname_txt.Text = r.ReadString();
                r.ReadBoolean();
                contribution_txt.Text = r.ReadString();
                r.ReadBoolean();
                dateControl2.Day = r.ReadInt32();
                r.ReadBoolean();
                dateControl2.Month = r.ReadInt32();
                r.ReadBoolean();
                dateControl2.Year = r.ReadInt32();
                r.ReadBoolean();
                fo_comment_txt.Text = r.ReadString();
                r.ReadBoolean();

                kind_txt.Text = r.ReadString();
                r.ReadBoolean();
                o_comment_txt.Text = r.ReadString();
                r.ReadBoolean();
                o_description_txt.Text = r.ReadString();
                r.ReadBoolean();

                // The category is set after the constructor has bound the category box to the
                // current section. Load then calls PreviewPicture for the restored path.
                categoriesInSectionsBox1.Categorie = r.ReadString();
                r.ReadBoolean();
                picturepath_txt.Text = r.ReadString();
                r.ReadBoolean();
            }
        }
        /// <summary>
        /// Chooses the register call by the name of the selected tab. Each call receives the
        /// section, the category split on '/' (for example "A/B" becomes ["A", "B"]) and the names
        /// from GetPictures. On failure, this method deletes the files listed in added and shows a
        /// message. On success, it fills the progress bar briefly.
        /// </summary>
        private void uebernehmen_Click(object sender, EventArgs e)
        {
            RegisterResults result = default(RegisterResults);
            if (tabControl1.SelectedTab == tabControl1.TabPages["muenzhandel"])
            {
                // The combo text decides between Trade and OldTrade. Both calls take identical
                // arguments.
                if (box_m_art.Text == "Ab 2000")
                {
                    result = Trade.Register(archivSectionsBox1.Section, categoriesInSectionsBox1.Categorie.Split('/'), GetPictures(), seller_txt.Text, auction_txt.Text,
                    lot_txt.Text, dateControl1.Year, dateControl1.Month, dateControl1.Day, estimate_txt.DoubleValue, startprice_txt.DoubleValue, result_txt.DoubleValue,
                    currency_txt.Text, notSold_check.Checked, link_txt.Text, description_txt.Text, comment_txt.Text);
                }
                else
                {
                    result = OldTrade.Register(archivSectionsBox1.Section, categoriesInSectionsBox1.Categorie.Split('/'), GetPictures(), seller_txt.Text, auction_txt.Text,
                    lot_txt.Text, dateControl1.Year, dateControl1.Month, dateControl1.Day, estimate_txt.DoubleValue, startprice_txt.DoubleValue, result_txt.DoubleValue,
                    currency_txt.Text, notSold_check.Checked, link_txt.Text, description_txt.Text, comment_txt.Text);
                } 
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["literatur"])
            {
                // The year box holds a decimal, which is converted to int for the register call.
                result = Literature.Register(archivSectionsBox1.Section, categoriesInSectionsBox1.Categorie.Split('/'), GetPictures(), autor_txt.Text, essay_txt.Text, published_in_txt.Text,
                    publicationplace_txt.Text, editor_txt.Text, publishingcompany_txt.Text, page_txt.Text, publicationdate_txt.Text, Convert.ToInt32(publicationyear_txt.Value),
                    li_description_txt.Text, li_comment_txt.Text, li_link_txt.Text);
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["funde"])
            {
                // The find year comes from fi_year_txt, and the nested literature reference takes
                // its own year from fi_l_year_txt. PublicationDate is passed as an empty string
                // because this tab has no date field for the reference.
                result = Finds.Register(archivSectionsBox1.Section, categoriesInSectionsBox1.Categorie.Split('/'), GetPictures(), designation_txt.Text, findplace_txt.Text, fi_date_txt.Text,
                    Convert.ToInt32(fi_year_txt.Value), findediting_txt.Text, new BasicLiteratureInfo
                    {
                        Autor = fi_autor_txt.Text,
                        Editor = fi_editor_txt.Text,
                        Essay = fi_essay_txt.Text,
                        FullTextLink = fi_link_txt.Text,
                        PageNr = fi_page_txt.Text,
                        PublicationPlace = fi_publicationplace_txt.Text,
                        PublishedIn= fi_published_in_txt.Text,
                        PublishingCompany= fi_publishingcompany_txt.Text,
                        Year = Convert.ToInt32(fi_l_year_txt.Value),
                        PublicationDate = ""
                    }, finddescription_txt.Text, coindescription_txt.Text, fi_comment_txt.Text);
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["museen"])
            {
                List<GeneralPublication> publications = new List<GeneralPublication>();
                // Skips rows whose title cell is null, which includes the grid's empty new-row
                // line. The link cell goes through Convert.ToString, so a missing link becomes an
                // empty string instead of throwing.
                foreach (DataGridViewRow item in dataGridView1.Rows)
                {
                    if (item.Cells[0].Value != null)
                    {
                        publications.Add(new GeneralPublication { Title=item.Cells[0].Value.ToString(),Link = Convert.ToString(item.Cells[1].Value) });
                    }
                }
                result = MuseumsCollections.Register(archivSectionsBox1.Section, categoriesInSectionsBox1.Categorie.Split('/'), GetPictures(), museum_txt.Text, location_txt.Text, publications.ToArray(),
                    mu_description.Text, mu_comment.Text, mu_link_txt.Text);
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["foren"])
            {
                List<ForumAnswer> answers = new List<ForumAnswer>();
                // The same row filter applies to forum answers: the member cell must be set, and a
                // missing answer text becomes an empty string.
                foreach (DataGridViewRow item in dataGridView2.Rows)
                {
                    if (item.Cells[0].Value != null)
                    {
                        answers.Add(new ForumAnswer { Member = item.Cells[0].Value.ToString(), Text = Convert.ToString(item.Cells[1].Value) });
                    }
                }
                result = Forums.Register(archivSectionsBox1.Section, categoriesInSectionsBox1.Categorie.Split('/'), GetPictures(), forum_txt.Text, member_txt.Text, dateControl2.Year, dateControl2.Month, dateControl2.Day,
                    contributionname_txt.Text, contribution_txt.Text, answers.ToArray(), fo_comment_txt.Text);
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["sonstiges"])
            {
                result = Others.Register(archivSectionsBox1.Section, categoriesInSectionsBox1.Categorie.Split('/'), GetPictures(), kind_txt.Text,
                    o_description_txt.Text, o_comment_txt.Text);
            }
            else
            {
                // Reached only when the selected tab matches none of the six names. It returns
                // before the result check, so no picture cleanup runs.
                TempInfoForm i = new TempInfoForm("In diesem Bereich ist keine Archivierung möglich!", 3500);
                i.Show();
                return;
            }
            if (!result.Successful)
            {
                // Deletes only copies made by this click's GetPictures call. Pictures that were
                // already in the Pictures folder never appear in the list.
                foreach (var item in added)
                {
                    if (File.Exists(item))
                    {
                        File.Delete(item);
                    }
                }
                TempInfoForm i = new TempInfoForm("Der Eintrag konnte nicht archiviert werden! Bitte prüfen sie ihre Eingaben!", 3500);
                i.Show();
            }
            else
            {
                progressBar1.Value = 100;
                // The bar is reset after 700 ms on a separate thread so the UI thread is not
                // blocked. Invoke runs the reset on the UI thread, and the catch covers a form
                // that was closed in the meantime.
                Thread t = new Thread(() =>
                {
                    Thread.Sleep(700);
                    try
                    {
                        Invoke(new Action(() =>
                        {
                            progressBar1.Value = 0;
                        }));
                    }
                    catch (InvalidOperationException) { } // the window was closed meanwhile
                });
                t.Start();
            }
        }
        /// <summary>
        /// After confirmation, clears only the fields of the selected tab. Other tabs, the section,
        /// the category and the picture path keep their values.
        /// </summary>
        private void eintraege_loeschen_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Einträge wirklich löschen?", "Löschen?", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            if (tabControl1.SelectedTab == tabControl1.TabPages["muenzhandel"])
            {
                string clear = "";
                // The price boxes are cleared through their inner TextBox text rather than through
                // DoubleValue. The trade type combo and the not-sold check box keep their state.
                seller_txt.Text = auction_txt.Text = lot_txt.Text = currency_txt.Text = link_txt.Text = description_txt.Text =
                comment_txt.Text = estimate_txt.TextBox.Text = startprice_txt.TextBox.Text = result_txt.TextBox.Text = clear;
                dateControl1.Clear();
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["literatur"])
            {
                string clear = "";
                autor_txt.Text = essay_txt.Text = published_in_txt.Text = publicationplace_txt.Text = editor_txt.Text =
                    publicationdate_txt.Text = publishingcompany_txt.Text = page_txt.Text = li_comment_txt.Text = li_description_txt.Text = li_link_txt.Text = clear;
                // 2000 matches the value the designer gives the year boxes.
                publicationyear_txt.Value = 2000;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["funde"])
            {
                string clear = "";
                designation_txt.Text = findplace_txt.Text = findediting_txt.Text = finddescription_txt.Text = coindescription_txt.Text = fi_autor_txt.Text = fi_comment_txt.Text = fi_date_txt.Text = fi_editor_txt.Text =
                    fi_essay_txt.Text = fi_link_txt.Text = fi_page_txt.Text = fi_publicationplace_txt.Text = fi_published_in_txt.Text = fi_publishingcompany_txt.Text = clear;
                fi_l_year_txt.Value = fi_year_txt.Value = 2000;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["museen"])
            {
                string clear = "";
                museum_txt.Text = location_txt.Text = mu_comment.Text = mu_description.Text = mu_link_txt.Text= clear;
                dataGridView1.Rows.Clear();
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["foren"])
            {
                string clear = "";
                forum_txt.Text = member_txt.Text = contributionname_txt.Text = contribution_txt.Text = fo_comment_txt.Text = clear;
                dateControl2.Clear();
                dataGridView2.Rows.Clear();
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["sonstiges"])
            {
                string clear = "";
                kind_txt.Text = o_comment_txt.Text = o_description_txt.Text = clear;
            }
        }
        private void help_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://docs.example/software/help/index.html#entries");
        }
        /// <summary>
        /// Read straight from the section box. It is used to build every path under the temporary
        /// Pictures folder.
        /// </summary>
        public string Section
        {
            get
            {
                return archivSectionsBox1.Section;
            }
        }
        /// <summary>
        /// Saving on every close lets Set in Load restore all fields the next time the form opens.
        /// </summary>
        private void ManuelleEingabe_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save();
        }
        /// <summary>
        /// Multiselect allows several pictures. Only the first FileName goes into the box, but
        /// GetPictures registers all of them while the box still shows that name.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                picturepath_txt.Text = ofd.FileName;
            }
        }
        /// <summary>
        /// Tries the text first as an existing file or an absolute URL, then as a file name inside
        /// the section's Pictures folder. Otherwise it sets "#", which is not an existing file, so
        /// GetPictures' File.Exists check then yields the empty-name result.
        /// </summary>
        public void PreviewPicture()
        {
            string path = picturepath_txt.Text;

            if (File.Exists(path)|| Uri.IsWellFormedUriString(path, UriKind.Absolute))
            {
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBox.ImageLocation = path;
            }
            else if(File.Exists(Main.temporary + Section + "/Pictures/" + picturepath_txt.Text))
            {
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBox.ImageLocation = Main.temporary + Section + "/Pictures/" + path;
            }
            else
            {
                pictureBox.ImageLocation = "#";
            }
        }
        private void picturepath_txt_TextChanged(object sender, EventArgs e)
        {
            PreviewPicture();
        }
        /// <summary>
        /// A year of 0 leaves the trade type unchanged. For example, 1999 selects "Bis 1999" and
        /// 2000 selects "Ab 2000".
        /// </summary>
        private void dateControl1_Leave(object sender, EventArgs e)
        {
            if (dateControl1.Year != 0)
            {
                if (dateControl1.Year > 1999)
                {

                    box_m_art.Text = "Ab 2000";
                }
                else
                {

                    box_m_art.Text = "Bis 1999";
                }
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Gathers sellers from the trade entries of every section: it deduplicates per section,
        /// then across all sections, and sorts them as the combo's data source for autocomplete.
        /// Set runs after the binding, so the restored seller text replaces whatever the binding
        /// selected. The preview is refreshed last.
        /// </summary>
        private void ManuelleEingabe_Load(object sender, EventArgs e)
        {
            List<string> s = new List<string>();
            foreach (var item in Main.GetSections())
            {
                s.AddRange(new GeneralInfo(item).Trade.Select(t => t.Seller).Distinct().ToList());
            }
            seller_txt.DataSource = s.Distinct().OrderBy(t => t).ToList();
            Set();
            PreviewPicture();
        }

        /// <summary>
        /// Clearing the path triggers TextChanged, which refreshes the preview. GetPictures then
        /// returns the empty-name result.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            picturepath_txt.Text = "";
        }
    }
}
