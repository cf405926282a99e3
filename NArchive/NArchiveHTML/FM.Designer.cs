using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms; using System.IO;
using System.Net; using System.Collections;
using NArchive; using System.Web;

namespace NArchiveHTML {
    public partial class FM : System.Windows.Forms.UserControl {
        private FastColoredTextBoxNS.FastColoredTextBox secondHtmlTextBox;
        private FastColoredTextBoxNS.FastColoredTextBox htmlTextBox;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent() {
            components = new Container();  secondHtmlTextBox = new FastColoredTextBoxNS.FastColoredTextBox();
            htmlTextBox = new FastColoredTextBoxNS.FastColoredTextBox();
            ((System.ComponentModel.ISupportInitialize)secondHtmlTextBox).BeginInit();  ((System.ComponentModel
                .ISupportInitialize)htmlTextBox).BeginInit(); SuspendLayout();
            secondHtmlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
            secondHtmlTextBox.AutoCompleteBracketsList = new char[] { '(', ')', '{', '}', '[', ']', '"', '"', '\'', '\'' };
            secondHtmlTextBox.AutoScrollMinSize = new Size(27, 14);  secondHtmlTextBox.BackBrush = null;
            secondHtmlTextBox.BorderStyle = BorderStyle.FixedSingle; secondHtmlTextBox.CharHeight = 14;
            secondHtmlTextBox.CharWidth = 8;  secondHtmlTextBox.Cursor = Cursors.IBeam;
            secondHtmlTextBox.DisabledColor = Color.FromArgb(100, 180, 180, 180);
            secondHtmlTextBox.Font = new Font("Courier New", 9.75F);
            secondHtmlTextBox.IsReplaceMode = false; secondHtmlTextBox.Location = new System.Drawing.Point(11, 147);
            secondHtmlTextBox.MaximumSize = new Size(1000, 1000);  secondHtmlTextBox.MinimumSize = new Size(0, 20);
            secondHtmlTextBox.Name = "secondHtmlTextBox"; secondHtmlTextBox.Paddings = new Padding(0);
            secondHtmlTextBox.SelectionColor = Color.FromArgb(60, 0, 0, 255);
            secondHtmlTextBox.Size = new Size(319, 44); secondHtmlTextBox.TabIndex = 7;
            secondHtmlTextBox.Zoom = 100;  htmlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)
                (((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right))));
            htmlTextBox.AutoCompleteBracketsList = new char[] { '(', ')', '{', '}', '[', ']', '"', '"', '\'', '\'' };
            htmlTextBox.AutoScrollMinSize = new Size(27, 14); htmlTextBox.BackBrush = null;
            htmlTextBox.BorderStyle = BorderStyle.FixedSingle;  htmlTextBox.CharHeight = 14;
            htmlTextBox.CharWidth = 8; htmlTextBox.Cursor = Cursors.IBeam;
            htmlTextBox.DisabledColor = Color.FromArgb(100, 180, 180, 180);
            htmlTextBox.Font = new Font("Courier New", 9.75F);
            htmlTextBox.IsReplaceMode = false;  htmlTextBox.Location = new Point(11, 18);
            htmlTextBox.MaximumSize = new Size(1000, 1000);  htmlTextBox.MinimumSize = new Size(0, 20);
            htmlTextBox.Name = "htmlTextBox"; htmlTextBox.Paddings = new Padding(0);
            htmlTextBox.SelectionColor = Color.FromArgb(60, 0, 0, 255);
            htmlTextBox.Size = new Size(319, 123);  htmlTextBox.TabIndex = 8;
            htmlTextBox.Zoom = 100; AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(htmlTextBox); Controls.Add(secondHtmlTextBox); Name = "FM";
            Size = new System.Drawing.Size(348, 207);
            ((System.ComponentModel.ISupportInitialize)secondHtmlTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)htmlTextBox).EndInit();
            ResumeLayout(false);
        }
    }
}
