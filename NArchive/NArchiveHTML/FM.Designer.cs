using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms; using System.IO;
using System.Net; using System.Collections;
using NArchive; using System.Web;

namespace NArchiveHTML {
    public partial class FM : System.Windows.Forms.UserControl {
        private FastColoredTextBoxNS.FastColoredTextBox textBox1;
        private FastColoredTextBoxNS.FastColoredTextBox generalTextBox1;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent() {
            components = new Container();  textBox1 = new FastColoredTextBoxNS.FastColoredTextBox();
            generalTextBox1 = new FastColoredTextBoxNS.FastColoredTextBox();
            ((System.ComponentModel.ISupportInitialize)textBox1).BeginInit();  ((System.ComponentModel
                .ISupportInitialize)generalTextBox1).BeginInit(); SuspendLayout();
            textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
            textBox1.AutoCompleteBracketsList = new char[] { '(', ')', '{', '}', '[', ']', '"', '"', '\'', '\'' };
            textBox1.AutoScrollMinSize = new Size(27, 14);  textBox1.BackBrush = null;
            textBox1.BorderStyle = BorderStyle.FixedSingle; textBox1.CharHeight = 14;
            textBox1.CharWidth = 8;  textBox1.Cursor = Cursors.IBeam;
            textBox1.DisabledColor = Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), 
                ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            textBox1.Font = new Font("Courier New", 9.75F);
            textBox1.IsReplaceMode = false; textBox1.Location = new System.Drawing.Point(11, 147);
            textBox1.MaximumSize = new Size(1000, 1000);  textBox1.MinimumSize = new Size(0, 20);
            textBox1.Name = "textBox1"; textBox1.Paddings = new Padding(0);
            textBox1.SelectionColor = Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), 
                ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            textBox1.Size = new Size(319, 44); textBox1.TabIndex = 7;
            textBox1.Zoom = 100;  generalTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)
                (((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right))));
            generalTextBox1.AutoCompleteBracketsList = new char[] { '(', ')', '{', '}', '[', ']', '"', '"', '\'', '\'' };
            generalTextBox1.AutoScrollMinSize = new Size(27, 14); generalTextBox1.BackBrush = null;
            generalTextBox1.BorderStyle = BorderStyle.FixedSingle;  generalTextBox1.CharHeight = 14;
            generalTextBox1.CharWidth = 8; generalTextBox1.Cursor = Cursors.IBeam;
            generalTextBox1.DisabledColor = Color.FromArgb(100, 180, 180, 180);
            generalTextBox1.Font = new Font("Courier New", 9.75F);
            generalTextBox1.IsReplaceMode = false;  generalTextBox1.Location = new Point(11, 18);
            generalTextBox1.MaximumSize = new Size(1000, 1000);  generalTextBox1.MinimumSize = new Size(0, 20);
            generalTextBox1.Name = "generalTextBox1"; generalTextBox1.Paddings = new Padding(0);
            generalTextBox1.SelectionColor = Color.FromArgb(60, 0, 0, 255);
            generalTextBox1.Size = new Size(319, 123);  generalTextBox1.TabIndex = 8;
            generalTextBox1.Zoom = 100; AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(generalTextBox1); Controls.Add(textBox1); Name = "FM";
            Size = new System.Drawing.Size(348, 207);
            ((System.ComponentModel.ISupportInitialize)textBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)generalTextBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
