/*
 * Drives a Windows form for archiving auction entries: a browser shows a source page, a detail
 * panel edits one entry, and a grid fills with entries that a Synth worker reports while it
 * processes a list. The constructor prepares the working folders and wires Synth's list events to
 * the label, progress-bar and grid updates. Every handler routes those updates through Invoke.
 * SetEntrys loads an entry into the panel and into currentEntry, SetControlToCurrent copies the
 * panel back, and RegisterSingle stores the pictures, may ask for a category, registers the entry
 * and then clears the panel. The menu builders turn the folders under the archivator directory
 * into nested menus.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.IO;
using static NArchiveTools.Archivator.Data;
using System.Drawing;
using NArchive;
using NArchiveCoding;
using static NArchive.Main;
using NArchiveForms;
using System.Collections.Generic;
using System.Linq;

namespace NArchiveTools
{
    public partial class Archivator : Form
    {
        public Synth sy;

        /// <summary>
        /// One WebClient shared by every instance of the form; it is set to UTF-8 in the
        /// constructor so the downloaded list of supported sources decodes correctly.
        /// </summary>
        private static WebClient client = new WebClient();
        /// <summary>
        /// Entry that is being edited; SetEntrys assigns it, SetControlToCurrent writes into it,
        /// and RegisterSingle reads its pictures and source URL, so it must be set before
        /// registering.
        /// </summary>
        private Synth.Entry currentEntry;
        /// <summary>
        /// Number of entries processed so far in the running list; the entry handler updates it,
        /// the start handler resets it to 0, and the completion handler shows it.
        /// </summary>
        private int tcomp = 0;

        private ListFilterForm.FilterSettings CurrentFilter = new ListFilterForm.FilterSettings();
        private int start = 0;

        private System.ComponentModel.IContainer components = null;

        private Panel panel6;
        private TabPage tabPage1;
        private NumericUpDown numericUpDown2;
        private NumericUpDown numericUpDown1;
        private Label label1;
        private ProgressBar progressBar1;
        private Button btn_start_archiv;
        private TextBox txt_suchbegriff;
        private Button button1;
        private DataGridView dataGridView1;
        private TabControl tabControl1;
        private TextBox textBox2;
        private ComboBox comboBox1;
        private Button button4;
        private Button button8;
        private Label label2;
        private Button button11;
        private Button button10;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem bearbeitenToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem einfacheEingabeToolStripMenuItem;
        private ToolStripMenuItem einträgeBearbeitenToolStripMenuItem;
        private ToolStripMenuItem typenSuchenToolStripMenuItem;
        private ToolStripMenuItem typenSuchenToolStripMenuItem1;
        private TabPage tabPage5;
        private Panel panel1;
        private WebBrowser webBrowser1;
        private Panel panel4;
        private Button button3;
        private Button button2;
        private Button button9;
        private TextBox textBox1;
        private Panel panel3;
        private GeneralTextBox link_txt;
        private GeneralTextBox ca_nr_txt;
        private GeneralTextBox ca_comment_txt;
        private GeneralTextBox ca_description_txt;
        private GeneralTextBox ca_lot_txt;
        private GeneralTextBox ca_auction_txt;
        private GeneralTextBox ca_seller_txt;
        private DigitTextBox result_txt;
        private DigitTextBox startprice_txt;
        private DigitTextBox estimate_txt;
        private PictureBox pictureBox1;
        private CheckBox notsold;
        private ComboBox currency_txt;
        private DateControl dateControl1;
        private Button button7;
        private Button button6;
        private ToolStripMenuItem listenToolStripMenuItem;
        private ToolStripMenuItem einzellisten;
        private TabPage tabPage2;
        private ToolStripMenuItem einzelobjekteToolStripMenuItem;
        private ToolStripMenuItem beispiel1ToolStripMenuItem;
        private ToolStripMenuItem umbenennenToolStripMenuItem1;
        private ToolStripMenuItem ladenToolStripMenuItem2;
        private ToolStripMenuItem löschenToolStripMenuItem1;
        private ToolStripMenuItem zuProjektHinzufügenToolStripMenuItem;
        private ArchivSectionsBox archivSectionsBox2;
        private Button button5;
        private Panel panel2;
        private Label label5;
        private Label label4;
        private ToolStripMenuItem kategorisierteListenToolStripMenuItem;
        private Button button12;
        private ToolStripMenuItem linksToolStripMenuItem;
        private Button button13;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private DataGridViewTextBoxColumn sp_cc;
        private DataGridViewImageColumn sp_picture;
        private DataGridViewTextBoxColumn Auktionshaus;
        private DataGridViewTextBoxColumn Auktion;
        private DataGridViewTextBoxColumn Los;
        private DataGridViewTextBoxColumn Datum;
        private DataGridViewTextBoxColumn Schätzpreis;
        private DataGridViewTextBoxColumn Startpreis;
        private DataGridViewTextBoxColumn Ergebnis;
        private DataGridViewTextBoxColumn Währung;
        private DataGridViewCheckBoxColumn NichtVerkauft;
        private DataGridViewTextBoxColumn Beschreibung;
        private DataGridViewTextBoxColumn Anmerkung;
        private DataGridViewTextBoxColumn Bildpfad;
        private DataGridViewTextBoxColumn URL;
        private DataGridViewTextBoxColumn hLink;
        private Button button14;
        private Button button15;
        private DataGridView dataGridView2;
        private Panel panel5;
        private ToolStripMenuItem routinenToolStripMenuItem;
        private ToolStripMenuItem einträgeSuchenToolStripMenuItem;
        private ToolStripMenuItem allgemeinToolStripMenuItem;
        private ToolStripMenuItem handelToolStripMenuItem;
        private Button button16;
        private GroupBox groupBox1;
        private TextBox textBox3;
        private ToolStripMenuItem netzwerkEinstellungenToolStripMenuItem;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Bezeichnung;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn c6;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column12;

        public Archivator()
        {
            InitializeComponent();

            // Later HttpWebRequest and WebClient calls negotiate TLS 1.2 only.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Applies the browser-version setting for this executable's name, before the web
            // browser control first navigates in Form1_Load.
            Main.RegistrySetBrowserVersion(11000, AppDomain.CurrentDomain.FriendlyName);
            Icon = Icons.Archive;

            client.Encoding = System.Text.Encoding.UTF8;
            try
            {
                // The server's answer is a comma-separated list, for example "a,b,c" becomes three
                // combo items; any download error is swallowed and the combo stays empty.
                comboBox1.DataSource = client.DownloadString(Synth.Server("collector-data.example") + "/data/rtr/supported.info").Split(new char[] { ',' });
            }
            catch
            {

            }

            // Working area under the shared temporary folder; the "sO" and "arclists" subfolders
            // are read by UpdateObjects and UpdateCatLists, which would fail on a missing folder.
            string path = Main.temporary + "#archivator/";
            string[] initialdirs = new string[] { "sO", "lists", "arcinfo", "arclists" };

            dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

            foreach (string dir in initialdirs)
            {
                string p = path + dir;
                if (!Directory.Exists(p)) { Directory.CreateDirectory(p); }
            }

            // Runs before the CellValueChanged handler is attached further down, so rows added by
            // this first load cannot trigger comment-file writes.
            LoadArchivationView();
            GetGeneralComment();

            sy = new Synth();

            // Raised for each processed entry: it shows the source URL and running count, loads a
            // thumbnail of the entry's first picture and appends a grid row, with both UI updates
            // marshalled through Invoke.
            sy.ListEntryProcessedEvent += (sender, e) => {

                Bitmap bmp;
                Synth.Entry ent = e.Entry;
                string url = e.Entry.Info.SourceURL;
                // Stored so the completion handler can print the final count.
                tcomp = e.Processed;

                label4.Invoke(new Action(() =>
                {
                    label4.Text = "Verarbeite: " + url + "  [" + e.Processed.ToString() + "]";
                }));

                try
                {
                    // Only the first picture is fetched; a null or empty PicturePath throws here
                    // and ends in the catch, like any network or image error.
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ent.PicturePath[0]);
                    request.Method = "GET";
                    using HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    bmp = new Bitmap(response.GetResponseStream());
                    // Scales to a height of 150 pixels while keeping the aspect ratio; for a
                    // 600×400 picture the width becomes 600 × 150 / 400 = 225.
                    if (bmp.Height > 150) bmp = NArchive.ImageProcessing.ResizeImage(bmp, (int)(bmp.Width * (150d / bmp.Height)), 150);
                    else bmp = new Bitmap(bmp); // a copy that does not read from the response once it is closed

                    response.Close();
                }
                catch
                {
                    // Any failure falls back to the default picture, so every row still gets an
                    // image.
                    bmp = (Bitmap)Icons.DefaultPicture;
                }

                dataGridView1.Invoke(new Action(() =>
                {
                    // Unsupported entries get a dark red row with empty texts, zero prices and
                    // only the source URL in the last cell.
                    if (!ent.Supported)
                    {
                        int i = dataGridView1.Rows.Add("", bmp, "", "", "", "", 0,0, 0, "", false, "","", "", "" , url);
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.DarkRed;
                    }
                    else
                    {
                        try
                        {
                            // Builds the picture cell as the paths joined by "|", for example
                            // a.jpg and b.jpg become "a.jpg|b.jpg".
                            System.Text.StringBuilder picturepaths = new System.Text.StringBuilder("");

                            foreach (string picture in ent.PicturePath)
                            {
                                if (picturepaths.ToString() == "")
                                {
                                    picturepaths.Append(picture);
                                }
                                else
                                {
                                    picturepaths.Append("|" + picture);
                                }
                            }

                            // The 16 values follow the grid's column order; the date is written
                            // day-month-year, without padding.
                            int i = dataGridView1.Rows.Add("", bmp, ent.Seller, ent.Auction, ent.Lot, $"{ent.Day}-{ent.Month}-{ent.Year}", ent.Estimate, ent.Startprice, ent.Result, ent.Currency, ent.NotSold, ent.Description, ent.Comment, picturepaths, ent.Link, url);

                            // The colour checks run in sequence and the last match wins: a future
                            // entry is yellow even if it also failed, and a failed current step
                            // overrides a failed basic step.
                            if (!ent.BasicSuccessful) dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                            if (!ent.CurrentSuccessful) dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.OrangeRed;

                            if (ent.InFuture) dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        }
                        catch
                        {

                        }


                    }
                }));

            };

            // Moves the progress bar to the ID just finished; that ID has to lie between the
            // Minimum and Maximum set when the list started, because ProgressBar.Value throws
            // outside that range.
            sy.IDCompletedEvent += (sender, e) =>
            {
                progressBar1.Invoke(new Action(() =>
                {
                    progressBar1.Value = e.ID;
                }));
            };

            // On completion it shows the summary of the list's info with the processed count,
            // empties the bar and switches it back to block style.
            sy.ListCompletedEvent += (sender, e) =>
            {
                Synth.SynthInfo si = e.Result.EntryList.Info;

                label5.Invoke(new Action(() =>
                {
                    label5.Text = "Fertiggstellt";
                }));

                label4.Invoke(new Action(() =>
                {
                    label4.Text = si.ToString() + "  [" + tcomp.ToString() + "]";
                }));

                progressBar1.Invoke(new Action(() =>
                {
                    progressBar1.Value = progressBar1.Minimum;
                    progressBar1.Style = ProgressBarStyle.Blocks;
                }));
            };

            // At list start it resets the counter, clears the result grid and sets the bar's range
            // from the first two values of IDs, for example IDs 100 and 200 make the bar span 100
            // to 200.
            sy.ListStartedEvent += (sender, e) =>
            {
                tcomp = 0;

                label4.Invoke(new Action(() =>
                {
                    label4.Text = "Suche...";
                }));

                label5.Invoke(new Action(() =>
                {
                    label5.Text = "Vorgang läuft";
                }));

                dataGridView1.Invoke(new Action(() =>
                {
                    dataGridView1.Rows.Clear();



                }));

                progressBar1.Invoke(new Action(() =>
                {
                    progressBar1.Minimum = e.Info.IDs[0];
                    progressBar1.Maximum = e.Info.IDs[1];
                    progressBar1.Style = ProgressBarStyle.Continuous;
                }));
            };

            // Attached last, so the edits that users make to the comment column of the overview
            // grid are persisted.
            dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(DataGridView2_CellValueChanged);

        }

        /// <summary>
        /// Column 12 holds the comment and column 13 the folder it belongs to; a changed comment
        /// overwrites the "comment" file in that folder.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises this also while LoadArchivationView adds a row, before the folder (13) is set
            if (e.ColumnIndex == 12 && dataGridView2.Rows[e.RowIndex].Cells[13].Value != null)
            {
                string path = dataGridView2.Rows[e.RowIndex].Cells[13].Value.ToString();
                string cmt = "";

                object obj = dataGridView2.Rows[e.RowIndex].Cells[12].Value;

                // A cleared cell has a null value and is written as an empty file rather than
                // skipped.
                if (obj != null)
                {
                    cmt = obj.ToString();
                }
                    
                File.WriteAllText(path + "/comment", cmt, System.Text.Encoding.Default);

            }
        }

        /// <summary>
        /// Updatet das Synth-Entry-Object anhand der Eingaben in der GUI
        /// </summary>
        public void SetControlToCurrent()
        {
            // Text fields, date parts, prices, currency, description, comment and link are copied;
            // the not-sold box and the picture list are left as they are on the entry.
            currentEntry.Seller = ca_seller_txt.StringValue;
            currentEntry.Auction = ca_auction_txt.StringValue;
            currentEntry.Lot = ca_lot_txt.StringValue;

            currentEntry.Day = dateControl1.Day;
            currentEntry.Month = dateControl1.Month;
            currentEntry.Year = dateControl1.Year;



            currentEntry.Estimate = estimate_txt.DoubleValue;
            currentEntry.Startprice = startprice_txt.DoubleValue;
            currentEntry.Result = result_txt.DoubleValue;
            currentEntry.Currency = currency_txt.Text;
            currentEntry.Description = ca_description_txt.StringValue;
            currentEntry.Comment = ca_comment_txt.StringValue;
            currentEntry.Link = link_txt.StringValue;

            // A source URL that DisposeCurrentInfo cleared is refilled from the address box, which
            // follows the browser, so after a registration the next entry takes the current page
            // as its source.
            if (currentEntry.Info.SourceURL == null) currentEntry.Info = new Synth.SynthInfo() { SourceURL = textBox1.Text };
        }

        /// <summary>
        /// Replaces the info with an empty one, so its SourceURL is null until SetControlToCurrent
        /// or SetEntrys fills it again.
        /// </summary>
        public void DisposeCurrentInfo()
        {
            currentEntry.Info = new Synth.SynthInfo();
        }

        /// <summary>
        /// Ändert die GUI anhand des gegebenen Synth-Entry-Object
        /// </summary>
        public void SetEntrys(Synth.Entry e)
        {
            ca_seller_txt.StringValue = e.Seller;
            ca_lot_txt.StringValue = e.Lot;
            ca_description_txt.StringValue = e.Description;
            ca_comment_txt.StringValue = e.Comment;
            ca_auction_txt.StringValue = e.Auction;

            estimate_txt.DoubleValue = e.Estimate;
            startprice_txt.DoubleValue = e.Startprice;
            result_txt.DoubleValue = e.Result;
            currency_txt.Text = e.Currency;

            // Only the first picture path is shown in the preview; a null or empty list leaves the
            // previous image in place.
            dateControl1.Year = e.Year;
            dateControl1.Month = e.Month;
            dateControl1.Day = e.Day;

            if (e.PicturePath != null) { if (e.PicturePath.Length != 0) pictureBox1.ImageLocation = e.PicturePath[0]; }

            link_txt.StringValue = e.Link;
            currentEntry = e;
            // The entry's own info is replaced, so its source becomes whatever the address box
            // holds at this moment; the menu's load action sets that box to the stored source URL
            // first.
            currentEntry.Info = new Synth.SynthInfo() { SourceURL = textBox1.Text };
        }

        /// <summary>
        /// Brings the pictures (files or web addresses) of an entry of the types CC into the section's Pictures folder; returns their names there ("" for none)
        /// </summary>
        private static List<string> StorePictures(string section, string[] CC, string[] paths)
        {
            // Each path is trimmed and blank ones are skipped; an existing local file is handed to
            // GetDefaultPicture, and anything else is downloaded.
            Net net = new Net();
            List<string> picturepaths = new List<string>();

            if (paths != null)
            {
                foreach (string p in paths)
                {
                    string path = p.Trim();
                    string picsrc = null;

                    if (path == "")
                        continue;

                    if (!File.Exists(path))
                    {
                        // A failed download asks the user to retry and loops until it succeeds or
                        // the user answers No, in which case that picture is dropped.
                        bool trying = true;
                        while (trying)
                        {
                            try
                            {
                                picsrc = net.DownloadPicture(section, CC, path);
                                trying = false;
                            }
                            catch
                            {
                                if (MessageBox.Show("Die Datei \"" + path + "\" konnte nicht heruntergelladen werden!" + System.Environment.NewLine + System.Environment.NewLine + "Möchten Sie es erneut versuchen?", "Fehler beim Download", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                {
                                    trying = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Here the types are passed as one string joined by spaces, for example
                        // ["12","a"] becomes "12 a".
                        picsrc = Net.GetDefaultPicture(section, string.Join(" ", CC), path);
                    }

                    if (picsrc != null)
                        picturepaths.Add(picsrc);
                }
            }

            // Guarantees at least one element, so callers can read index 0 without checking the
            // count; "" stands for no picture.
            if (picturepaths.Count == 0)
            {
                picturepaths.Add("");
            }

            return picturepaths;
        }

        public void RegisterSingle()
        {
            // The panel is copied into currentEntry first, so its source URL is set before it is
            // logged after a successful registration.
            SetControlToCurrent();

            string section = archivSectionsBox2.Section;
            // The type number field is split on "/", so "12/3" gives the two types "12" and "3".
            string[] CC = ca_nr_txt.StringValue.Split('/');

            // Pictures are stored before the category dialog, so they stay in the section's
            // Pictures folder even if that dialog is cancelled.
            List<string> picturepaths = StorePictures(section, CC, currentEntry.PicturePath);

            bool CatAsigned = false;
            string category = "";

            // wollte Category vergeben
            if (!Main.AreCCFiles(section, CC) && CC[0].Trim() != "")
            {
                string picpath = picturepaths[0];

                if(picpath != "")
                {
                    picpath = Main.temporary + section + "/Pictures/" + picpath;
                }

                SingleArchivator i = new SingleArchivator(section, CC, ca_description_txt.StringValue, picpath);

                // !=> CC abgebrochen
                if(i.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the category dialog ends the registration without calling
                    // Trade.Register and keeps all panel fields.
                    return;
                }

                category = i.Categorie;
                CatAsigned = true;

                // falls ein neuer Bereich erstellt wurde
                section = i.Section;
            } 
            
            // Every value is read directly from the controls, in the order that Register takes
            // them, using the section that the dialog may have changed.
            RegisterResults e = Trade.Register(
                section, 
                CC, 
                picturepaths.ToArray(),
                ca_seller_txt.StringValue, 
                ca_auction_txt.StringValue, 
                ca_lot_txt.StringValue, 
                dateControl1.Year, 
                dateControl1.Month, 
                dateControl1.Day, 
                estimate_txt.DoubleValue, 
                startprice_txt.DoubleValue, 
                result_txt.DoubleValue, 
                currency_txt.Text, 
                notsold.Checked, 
                link_txt.StringValue, 
                ca_description_txt.StringValue, 
                ca_comment_txt.StringValue);

            if (!e.Successful)
            {
                MessageBox.Show("Leider nicht erfolgreich");
            }
            else
            {
                // Appends the entry's source URL as one line to the section's source log in the
                // archivator folder.
                File.AppendAllLines(Main.temporary + "#archivator/" + section + ".arc-sources", new[] { currentEntry.Info.SourceURL }, System.Text.Encoding.Default);

                // Then the overview grid is reloaded, the panel flashes green and all input fields
                // are cleared for the next entry.
                SingleArchivationView(section, CatAsigned, category, currentEntry.Info.ToString(), "", currentEntry.Info.SourceURL);
                LoadArchivationView();

                panel3.BackColor = Color.LightGreen;

                dateControl1.Clear();

                link_txt.StringValue         = ca_seller_txt.StringValue         = ca_nr_txt.StringValue            = ca_lot_txt.StringValue            = ca_description_txt.StringValue    = ca_comment_txt.StringValue    = ca_auction_txt.StringValue        = "";

                estimate_txt.DoubleValue     = startprice_txt.DoubleValue      = result_txt.DoubleValue      = 0;

                pictureBox1.ImageLocation = "";

                // Clears the source so the next entry takes its URL from the address box.
                DisposeCurrentInfo();

                // A background thread waits two seconds and then resets the panel colour through
                // Invoke, which keeps the UI thread free during the delay.
                Thread t = new Thread(new ThreadStart(() =>
                {
                    Thread.Sleep(2000);
                    try
                    {
                        panel3.Invoke(new Action(() =>
                        {
                            panel3.BackColor = Color.White;
                        }));
                    }
                    catch (InvalidOperationException) { } // the window was closed meanwhile
                }));

                t.Start();
                
            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            webBrowser1.GoBack();
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // The address box follows every navigation, and textBox1_TextChanged mirrors it into
            // the search box.
            textBox1.Text = webBrowser1.Url.AbsoluteUri;
        }

        private void einfacheEingabeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewArchive.ManuelleEingabe me = new NewArchive.ManuelleEingabe(TopMost, Opacity);
            me.Show();
        }

        private void einträgeBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Looks up the main window by its form name and reuses its credentials, asking for a
            // password only when they are not valid.
            NewArchive.Form1 f1 = (NewArchive.Form1)Application.OpenForms["Form1"];

            if (!Security.IsValidUser(f1.Credentials).IsValid)
            {
                PasswordForm pf = new PasswordForm(f1.TopMost);
                pf.ShowDialog();
                f1.Credentials = pf.Credentials;
            }

            // Validated a second time, so a cancelled or wrong password dialog does not open the
            // editor.
            if (Security.IsValidUser(f1.Credentials).IsValid)
            {
                NewArchive.EditEntries me = new NewArchive.EditEntries(TopMost);
                me.Show();
            }
        }

        private void typenSuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CoinOverviewForm cof = new CoinOverviewForm(archivSectionsBox2.Section);
            cof.Show();
        }

        private void typenSuchenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TypeSearchForm tsf = new TypeSearchForm(archivSectionsBox2.Section);
            tsf.Show();
        }

        /// <summary>
        /// Macht das Suchfeld identisch mit der Eingabe im Finden 
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            textBox2.Text = textBox1.Text;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Applies the colour scheme to the form and then changes the background to white.
            Layout.Colors lc = new Layout.Colors(this, new Panel[] { panel6 }, Color.White);
            lc.Set();

            lc.BackgroundColor = Color.White;
            lc.Change();

            // After the start page is loaded, all four menus are rebuilt from the working folders.
            webBrowser1.Navigate(Synth.Server("collector-data.example") + "/software/archivator/startpage.html");

            UpdateCatLists();
            UpdateSingleLists();
            UpdateObjects();
            UpdateLinks();
        }

        #region ---------- Kategorisierte Listen ----------

        /// <summary>
        /// Rebuilds the menu from a two-level folder tree: each folder below arclists becomes a
        /// category, and each of its subfolders becomes a list with rename, load, delete and
        /// compare actions.
        /// </summary>
        public void UpdateCatLists()
        {
            kategorisierteListenToolStripMenuItem.DropDownItems.Clear();
            DirectoryInfo di = new DirectoryInfo(Main.temporary + "#archivator/arclists");

            foreach (DirectoryInfo cfolder in di.EnumerateDirectories())
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = "umbenennenToolStripMenuItem";
                tsmi.Size = new System.Drawing.Size(152, 22);
                tsmi.Text = cfolder.Name;

                List<ToolStripItem> lstmenus = new List<ToolStripItem>();

                // The lambdas below capture cfolder and liststd, which are new variables on each
                // foreach pass, so each menu acts on its own list.
                foreach (DirectoryInfo liststd in new DirectoryInfo(Main.temporary + "#archivator/arclists/" + cfolder.Name).EnumerateDirectories())
                {
                    // Menue für nach 'name'

                    ToolStripMenuItem cmti = new ToolStripMenuItem();
                    cmti.Name = "umbenennenToolStripMenuItem";
                    cmti.Size = new System.Drawing.Size(152, 22);
                    cmti.Text = "Umbenennen";
                    cmti.Click += (sender2, e2) =>
                    {
                        // if successful rename then update
                        if (CategorizedLists.RenameList(liststd.Name, cfolder.Name) != liststd.Name) UpdateCatLists();
                    };

                    ToolStripMenuItem lodti = new ToolStripMenuItem();
                    lodti.Name = "ladenToolStripMenuItem";
                    lodti.Size = new System.Drawing.Size(152, 22);
                    lodti.Text = "Laden";
                    lodti.Click += (sender2, e2) =>
                    {
                        // Loads the stored list into the result grid and its status label.
                        CategorizedLists.LoadList(liststd.Name, cfolder.Name, dataGridView1, label4);
                    };

                    ToolStripMenuItem deltli = new ToolStripMenuItem();
                    deltli.Name = "löschenToolStripMenuItem";
                    deltli.Size = new System.Drawing.Size(152, 22);
                    deltli.Text = "Löschen";
                    deltli.Click += (sender2, e2) =>
                    {
                        // if successful delete then update
                        if (CategorizedLists.DeleteList(liststd.Name, cfolder.Name)) tsmi.DropDownItems.RemoveByKey(liststd.Name);
                    };

                    List<ToolStripItem> secmenus = new List<ToolStripItem>();

                    // One entry for each known section compares this list with that section.
                    foreach (string section in Main.GetSections())
                    {
                        ToolStripMenuItem tmpmenu = new ToolStripMenuItem();
                        tmpmenu.Name = section;
                        tmpmenu.Size = new System.Drawing.Size(152, 22);
                        tmpmenu.Text = section;
                        tmpmenu.Click += (sender, e) =>
                        {
                            QuickInfo.GetList(
                                    section,
                                    CategorizedLists.GetPathFromName(liststd.Name, cfolder.Name)
                                    );
                        };

                        secmenus.Add(tmpmenu);
                    }

                    ToolStripMenuItem tprojectMenu = new ToolStripMenuItem();
                    tprojectMenu.DropDownItems.AddRange(secmenus.ToArray());
                    tprojectMenu.Name = "zuProjektStripMenuItem";
                    tprojectMenu.Size = new System.Drawing.Size(152, 22);
                    tprojectMenu.Text = "Mit Sektion abgleichen";

                    // Komplette Untermenus

                    ToolStripMenuItem submenu = new ToolStripMenuItem();
                    submenu.DropDownItems.AddRange(new ToolStripItem[] { cmti, lodti, deltli, tprojectMenu });
                    submenu.Name = liststd.Name;
                    submenu.Size = new System.Drawing.Size(152, 22);
                    submenu.Text = $"'{liststd.Name}'";

                    lstmenus.Add(submenu);


                }

                tsmi.DropDownItems.AddRange(lstmenus.ToArray());
                kategorisierteListenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { tsmi });

            }
        }
        #endregion

        #region ---------- SingleObjects ----------

        /// <summary>
        /// Rebuilds the single-object menu with one submenu for each folder under "sO", offering
        /// rename, load, delete and compare with a section.
        /// </summary>
        public void UpdateObjects()
        {
            einzelobjekteToolStripMenuItem.DropDownItems.Clear();

            DirectoryInfo di = new DirectoryInfo(Main.temporary + "#archivator/sO");

            foreach (DirectoryInfo cobject in di.EnumerateDirectories())
            {
                ToolStripMenuItem ms_r = new ToolStripMenuItem();

                ms_r.Name = "umbenennenToolStripMenuItem";
                ms_r.Size = new System.Drawing.Size(152, 22);
                ms_r.Text = "Umbenennen";
                ms_r.Click += (sender2, e2) =>
                {
                    // The menu is rebuilt after every rename whatever RenameObject returns.
                    if (SingleObject.RenameObject(cobject.Name) != cobject.Name)
                    {

                    }

                    UpdateObjects();
                };

                ToolStripMenuItem ms_l = new ToolStripMenuItem();

                ms_l.Name = "ladenToolStripMenuItem";
                ms_l.Size = new System.Drawing.Size(152, 22);
                ms_l.Text = "Laden";
                ms_l.Click += (sender2, e2) =>
                {
                    // A successful load sets the address box to the stored source URL before
                    // SetEntrys, so the entry keeps its own source, and then opens that page.
                    SingleObject.Result r = SingleObject.Get(cobject.Name);

                    if (r.Successful)
                    {
                        textBox1.Text = r.Entry.Info.SourceURL;
                        SetEntrys(r.Entry);
                        webBrowser1.Navigate(r.Entry.Info.SourceURL);
                    }
                };

                ToolStripMenuItem ms_d = new ToolStripMenuItem();

                ms_d.Name = "löschenToolStripMenuItem";
                ms_d.Size = new System.Drawing.Size(152, 22);
                ms_d.Text = "Löschen";
                ms_d.Click += (sender2, e2) =>
                {
                    // if successful delete then update
                    if (SingleObject.Delete(cobject.Name)) einzelobjekteToolStripMenuItem.DropDownItems.RemoveByKey(cobject.Name);
                };

                List<ToolStripItem> sects = new List<ToolStripItem>();

                foreach (string section in Main.GetSections())
                {
                    ToolStripMenuItem tmpmenu = new ToolStripMenuItem();
                    tmpmenu.Name = section;
                    tmpmenu.Size = new System.Drawing.Size(152, 22);
                    tmpmenu.Text = section;
                    tmpmenu.Click += (sender, e) =>
                    {
                        // Compares the stored object, found by its folder name, with the chosen
                        // section.
                        QuickInfo.GetSingleObject(
                                section,
                                SingleObject.GetPathFromName(cobject.Name)
                                );
                    };

                    sects.Add(tmpmenu);
                }

                ToolStripMenuItem ms_pr = new ToolStripMenuItem();
                ms_pr.DropDownItems.AddRange(sects.ToArray());
                ms_pr.Name = "zuProjektStripMenuItem";
                ms_pr.Size = new System.Drawing.Size(152, 22);
                ms_pr.Text = "Mit Sektion abgleichen";

                ToolStripMenuItem ms_n = new ToolStripMenuItem();

                ms_n.DropDownItems.AddRange(new ToolStripItem[] { ms_r, ms_l, ms_d, ms_pr });
                ms_n.Name = cobject.Name;
                ms_n.Size = new System.Drawing.Size(152, 22);
                ms_n.Text = $"'{cobject.Name}'";

                einzelobjekteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { ms_n });
            }
        }
        #endregion
     }
}
