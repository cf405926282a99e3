/*
 * Switches between an object overview and a map view for the currently chosen archive section.
 * Both views fill the same area, and the Objekte and Karten buttons bring one of them to the
 * front. Changing the section box pushes the section to both views. The "..." button opens a
 * details window for that section, and that window can ask for the map to be reloaded.
 */
using NArchive;
using NArchiveForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewArchive
{
    public class OverviewControl : UserControl
    {
        #region Konstruktor
        private Panel panel1;
        private Button button2;
        private Button button1;
        private MapsControl mapsControl1;
        private ArchivSectionsBox archivSectionsBox1;
        public OverviewBrowser overviewBrowser1;

        private Button button3;
        private IContainer components = null;

        public OverviewControl()
        {
            InitializeComponent();

            // Both views get the initial section here; after that, ComboBox_TextUpdate keeps them
            // in step.
            archivSectionsBox1.ComboBox.TextChanged += new System.EventHandler(this.ComboBox_TextUpdate);
            overviewBrowser1.Section = archivSectionsBox1.Section;
            mapsControl1.Section = archivSectionsBox1.Section;
        }
        private void ComboBox_TextUpdate(object sender, System.EventArgs e)
        {
            this.overviewBrowser1.Section = archivSectionsBox1.Section;
            this.mapsControl1.Section = archivSectionsBox1.Section;
        }
        #endregion
        #region Ereignisbehandlung
        private void button1_Click(object sender, System.EventArgs e)
        {
            overviewBrowser1.BringToFront();
        }
        private void button2_Click(object sender, System.EventArgs e)
        {
            mapsControl1.BringToFront();
        }
        /// <summary>
        /// Makes the object overview the first visible view, since mapsControl1 is added on top of
        /// it.
        /// </summary>
        private void OverviewControl_Load(object sender, System.EventArgs e)
        {
            this.overviewBrowser1.BringToFront();
        }
        private void archivSectionsBox1_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The section is captured when the button is clicked. The map-update callback reloads the
        /// map only if the same section is still selected, so a window opened for another section
        /// cannot overwrite the current map.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            Form1 main = (Form1)Application.OpenForms["Form1"];
            string section = archivSectionsBox1.Section;
            DetailsForm navf = new(section, main.TopMost);
            navf.MapUpdateRequiredEvent += new DetailsForm.MapUpdateRequired(
                (object? sender2, EventArgs e2) =>
                {
                    if (section == this.archivSectionsBox1.Section)
                        this.mapsControl1.LoadM(section);
                });
            navf.Show();
        }

        #endregion

        private void BtnChangeForegroundColorToBlack(object sender, EventArgs e)
        {
            Button? btn = sender as Button;
            if (btn != null) btn.ForeColor = Color.Black;
        }

        /// <summary>
        /// Reverts to white only when the main form is not in BrightMode; in bright mode the black
        /// text set on hover stays.
        /// </summary>
        private void BtnChangeForegroundColorToWhite(object sender, EventArgs e)
        {
            Form1 main = (Form1)Application.OpenForms["Form1"];
            if (!main.BrightMode)
            {
                Button? btn = sender as Button;
                if (btn != null) btn.ForeColor = Color.White;
            }
        }

        #region Vom Windows Form-Designer generierter Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both overviewBrowser1 and mapsControl1 fill the area below panel1, so their z-order
        /// alone decides which one is visible.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            button3 = new Button();
            archivSectionsBox1 = new ArchivSectionsBox();
            button2 = new Button();
            button1 = new Button();
            overviewBrowser1 = new OverviewBrowser();
            mapsControl1 = new MapsControl();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(button3);
            panel1.Controls.Add(archivSectionsBox1);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(721, 38);
            panel1.TabIndex = 0;
            // 
            // button3
            // 
            button3.FlatAppearance.BorderSize = 0;
            button3.FlatStyle = FlatStyle.Flat;
            button3.Font = new Font("Microsoft Sans Serif", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            button3.Location = new Point(381, -5);
            button3.Name = "button3";
            button3.Size = new Size(146, 45);
            button3.TabIndex = 3;
            button3.Text = "...";
            button3.TextAlign = ContentAlignment.TopCenter;
            button3.UseVisualStyleBackColor = true;
            this.button3.Click += (s, e) => { this.button3_Click(s, e); };
            button3.MouseEnter += this.BtnChangeForegroundColorToBlack;
            button3.MouseLeave += this.BtnChangeForegroundColorToWhite;
            //
            // archivSectionsBox1
            // 
            archivSectionsBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            archivSectionsBox1.BorderStyle = BorderStyle.FixedSingle;
            archivSectionsBox1.Location = new Point(584, 8);
            archivSectionsBox1.Name = "archivSectionsBox1";
            archivSectionsBox1.Section = "";
            archivSectionsBox1.Size = new Size(121, 21);
            archivSectionsBox1.TabIndex = 2;
            this.archivSectionsBox1.Load += new System.EventHandler(this.archivSectionsBox1_Load);
            // 
            // button2
            // 
            button2.Dock = DockStyle.Left;
            button2.FlatAppearance.BorderSize = 0;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            button2.Location = new Point(192, 0);
            button2.Name = "button2";
            button2.Size = new Size(189, 36);
            button2.TabIndex = 1;
            button2.Text = "Karten";
            button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            button2.MouseEnter += this.BtnChangeForegroundColorToBlack;
            button2.MouseLeave += this.BtnChangeForegroundColorToWhite;
            // 
            // button1
            // 
            button1.Dock = DockStyle.Left;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            button1.Location = new Point(0, 0);
            button1.Name = "button1";
            button1.Size = new Size(192, 36);
            button1.TabIndex = 0;
            button1.Text = "Objekte";
            button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            button1.MouseEnter += this.BtnChangeForegroundColorToBlack;
            button1.MouseLeave += this.BtnChangeForegroundColorToWhite;
            // 
            // overviewBrowser1
            // 
            overviewBrowser1.AllTypes = true;
            overviewBrowser1.ATS = null;
            overviewBrowser1.BackColor = Color.Black;

            overviewBrowser1.Categorie = "all";
            overviewBrowser1.Dock = DockStyle.Fill;
            overviewBrowser1.Location = new Point(0, 38);
            overviewBrowser1.MTS = null;
            overviewBrowser1.Name = "overviewBrowser1";
            overviewBrowser1.Section = null;
            overviewBrowser1.Size = new Size(721, 260);
            overviewBrowser1.TabIndex = 1;
            // 
            // mapsControl1
            // 
            mapsControl1.BackColor = Color.Transparent;
            mapsControl1.Dock = DockStyle.Fill;
            mapsControl1.ForeColor = Color.Transparent;
            mapsControl1.Location = new Point(0, 38);
            mapsControl1.Name = "mapsControl1";
            mapsControl1.Section = null;
            mapsControl1.Size = new Size(721, 260);
            mapsControl1.TabIndex = 2;
            // 
            // OverviewControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(mapsControl1);
            Controls.Add(overviewBrowser1);
            Controls.Add(panel1);
            ForeColor = Color.Transparent;
            Name = "OverviewControl";
            Size = new Size(721, 298);
            Load += new System.EventHandler(this.OverviewControl_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
