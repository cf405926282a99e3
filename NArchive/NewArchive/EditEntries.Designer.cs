namespace NewArchive
{
    partial class EditEntries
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditEntries));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button5 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btn_tr2000 = new System.Windows.Forms.Button();
            this.btn_tr1999 = new System.Windows.Forms.Button();
            this.btn_lit = new System.Windows.Forms.Button();
            this.btn_fin = new System.Windows.Forms.Button();
            this.btn_mu = new System.Windows.Forms.Button();
            this.btn_for = new System.Windows.Forms.Button();
            this.btn_oth = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.section_txt = new NArchiveForms.ArchivSectionsBox();
            this.button4 = new System.Windows.Forms.Label();
            this.categoriesInSectionsBox1 = new NArchiveForms.CategoriesInSectionsBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 12;
            this.dataGridView1.RowTemplate.Height = 100;
            this.dataGridView1.Size = new System.Drawing.Size(1109, 306);
            this.dataGridView1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.button5);
            this.panel3.Controls.Add(this.button7);
            this.panel3.Controls.Add(this.button6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 306);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1109, 35);
            this.panel3.TabIndex = 0;
            // 
            // button5
            // 
            this.button5.Dock = System.Windows.Forms.DockStyle.Right;
            this.button5.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Location = new System.Drawing.Point(853, 0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(104, 31);
            this.button5.TabIndex = 3;
            this.button5.Text = "Weiter...";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button7
            // 
            this.button7.Dock = System.Windows.Forms.DockStyle.Right;
            this.button7.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Location = new System.Drawing.Point(957, 0);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(148, 31);
            this.button7.TabIndex = 2;
            this.button7.Text = "Änderungen speichern";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.Dock = System.Windows.Forms.DockStyle.Left;
            this.button6.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Location = new System.Drawing.Point(0, 0);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(110, 31);
            this.button6.TabIndex = 1;
            this.button6.Text = "Löschen";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1111, 343);
            this.panel2.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Location = new System.Drawing.Point(534, 134);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(52, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1111, 32);
            this.panel1.TabIndex = 2;
            // 
            // panel6
            // 
            this.panel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.btn_tr2000);
            this.panel6.Controls.Add(this.btn_tr1999);
            this.panel6.Controls.Add(this.btn_lit);
            this.panel6.Controls.Add(this.btn_fin);
            this.panel6.Controls.Add(this.btn_mu);
            this.panel6.Controls.Add(this.btn_for);
            this.panel6.Controls.Add(this.btn_oth);
            this.panel6.Location = new System.Drawing.Point(310, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(506, 30);
            this.panel6.TabIndex = 18;
            // 
            // btn_tr2000
            // 
            this.btn_tr2000.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_tr2000.FlatAppearance.BorderSize = 0;
            this.btn_tr2000.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tr2000.ForeColor = System.Drawing.Color.White;
            this.btn_tr2000.Location = new System.Drawing.Point(-6, 0);
            this.btn_tr2000.Name = "btn_tr2000";
            this.btn_tr2000.Size = new System.Drawing.Size(113, 30);
            this.btn_tr2000.TabIndex = 37;
            this.btn_tr2000.Text = "Handel (2000)";
            this.btn_tr2000.UseVisualStyleBackColor = true;
            this.btn_tr2000.Click += new System.EventHandler(this.button8_Click);
            // 
            // btn_tr1999
            // 
            this.btn_tr1999.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_tr1999.FlatAppearance.BorderSize = 0;
            this.btn_tr1999.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tr1999.ForeColor = System.Drawing.Color.White;
            this.btn_tr1999.Location = new System.Drawing.Point(107, 0);
            this.btn_tr1999.Name = "btn_tr1999";
            this.btn_tr1999.Size = new System.Drawing.Size(68, 30);
            this.btn_tr1999.TabIndex = 36;
            this.btn_tr1999.Text = "(1999)";
            this.btn_tr1999.UseVisualStyleBackColor = true;
            this.btn_tr1999.Click += new System.EventHandler(this.button9_Click);
            // 
            // btn_lit
            // 
            this.btn_lit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_lit.FlatAppearance.BorderSize = 0;
            this.btn_lit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_lit.ForeColor = System.Drawing.Color.White;
            this.btn_lit.Location = new System.Drawing.Point(175, 0);
            this.btn_lit.Name = "btn_lit";
            this.btn_lit.Size = new System.Drawing.Size(65, 30);
            this.btn_lit.TabIndex = 35;
            this.btn_lit.Text = "Literatur";
            this.btn_lit.UseVisualStyleBackColor = true;
            this.btn_lit.Click += new System.EventHandler(this.button10_Click);
            // 
            // btn_fin
            // 
            this.btn_fin.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_fin.FlatAppearance.BorderSize = 0;
            this.btn_fin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_fin.ForeColor = System.Drawing.Color.White;
            this.btn_fin.Location = new System.Drawing.Point(240, 0);
            this.btn_fin.Name = "btn_fin";
            this.btn_fin.Size = new System.Drawing.Size(65, 30);
            this.btn_fin.TabIndex = 34;
            this.btn_fin.Text = "Funde";
            this.btn_fin.UseVisualStyleBackColor = true;
            this.btn_fin.Click += new System.EventHandler(this.button11_Click);
            // 
            // btn_mu
            // 
            this.btn_mu.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_mu.FlatAppearance.BorderSize = 0;
            this.btn_mu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_mu.ForeColor = System.Drawing.Color.White;
            this.btn_mu.Location = new System.Drawing.Point(305, 0);
            this.btn_mu.Name = "btn_mu";
            this.btn_mu.Size = new System.Drawing.Size(65, 30);
            this.btn_mu.TabIndex = 33;
            this.btn_mu.Text = "Museen";
            this.btn_mu.UseVisualStyleBackColor = true;
            this.btn_mu.Click += new System.EventHandler(this.button12_Click);
            // 
            // btn_for
            // 
            this.btn_for.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_for.FlatAppearance.BorderSize = 0;
            this.btn_for.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_for.ForeColor = System.Drawing.Color.White;
            this.btn_for.Location = new System.Drawing.Point(370, 0);
            this.btn_for.Name = "btn_for";
            this.btn_for.Size = new System.Drawing.Size(65, 30);
            this.btn_for.TabIndex = 32;
            this.btn_for.Text = "Foren";
            this.btn_for.UseVisualStyleBackColor = true;
            this.btn_for.Click += new System.EventHandler(this.button13_Click);
            // 
            // btn_oth
            // 
            this.btn_oth.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_oth.FlatAppearance.BorderSize = 0;
            this.btn_oth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_oth.ForeColor = System.Drawing.Color.White;
            this.btn_oth.Location = new System.Drawing.Point(435, 0);
            this.btn_oth.Name = "btn_oth";
            this.btn_oth.Size = new System.Drawing.Size(71, 30);
            this.btn_oth.TabIndex = 31;
            this.btn_oth.Text = "Sonstiges";
            this.btn_oth.UseVisualStyleBackColor = true;
            this.btn_oth.Click += new System.EventHandler(this.button14_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.button3);
            this.panel5.Controls.Add(this.button1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(914, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(195, 30);
            this.panel5.TabIndex = 17;
            // 
            // button3
            // 
            this.button3.Dock = System.Windows.Forms.DockStyle.Right;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(107, 0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(44, 30);
            this.button3.TabIndex = 7;
            this.button3.Text = "-";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(151, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(44, 30);
            this.button1.TabIndex = 5;
            this.button1.Text = "X";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.section_txt);
            this.panel4.Controls.Add(this.button4);
            this.panel4.Controls.Add(this.categoriesInSectionsBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(262, 30);
            this.panel4.TabIndex = 9;
            // 
            // section_txt
            // 
            this.section_txt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.section_txt.Location = new System.Drawing.Point(3, 3);
            this.section_txt.Name = "section_txt";
            this.section_txt.Size = new System.Drawing.Size(101, 21);
            this.section_txt.TabIndex = 6;
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.ForeColor = System.Drawing.Color.White;
            this.button4.Location = new System.Drawing.Point(190, -7);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(46, 49);
            this.button4.TabIndex = 8;
            this.button4.Text = "...";
            this.button4.Click += new System.EventHandler(this.label1_Click);
            this.button4.MouseEnter += new System.EventHandler(this.button4_MouseEnter);
            this.button4.MouseLeave += new System.EventHandler(this.button4_MouseLeave);
            this.button4.MouseHover += new System.EventHandler(this.button4_MouseHover);
            // 
            // categoriesInSectionsBox1
            // 
            this.categoriesInSectionsBox1.AllowDrop = true;
            this.categoriesInSectionsBox1.Categorie = "";
            this.categoriesInSectionsBox1.ExcludeAll = false;
            this.categoriesInSectionsBox1.JustTypes = true;
            this.categoriesInSectionsBox1.Location = new System.Drawing.Point(110, 3);
            this.categoriesInSectionsBox1.Name = "categoriesInSectionsBox1";
            this.categoriesInSectionsBox1.Section = null;
            this.categoriesInSectionsBox1.Size = new System.Drawing.Size(74, 21);
            this.categoriesInSectionsBox1.TabIndex = 7;
            // 
            // EditEntries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(1111, 375);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = NArchive.Icons.Archive;
            this.Name = "EinträgeBearbeiten";
            this.Text = "Einträge bearbeiten";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EinträgeBearbeiten_FormClosing);
            this.Load += new System.EventHandler(this.EinträgeBearbeiten_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private NArchiveForms.ArchivSectionsBox section_txt;
        private System.Windows.Forms.Label button4;
        private NArchiveForms.CategoriesInSectionsBox categoriesInSectionsBox1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btn_tr2000;
        private System.Windows.Forms.Button btn_tr1999;
        private System.Windows.Forms.Button btn_lit;
        private System.Windows.Forms.Button btn_fin;
        private System.Windows.Forms.Button btn_mu;
        private System.Windows.Forms.Button btn_for;
        private System.Windows.Forms.Button btn_oth;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
