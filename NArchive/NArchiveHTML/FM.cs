using System;
using System.Windows.Forms; using System.IO;
using System.Web;
using FastColoredTextBoxNS;
using NArchive;  using NArchiveSet;

namespace NArchiveHTML {
    public partial class FM : System.Windows.Forms.UserControl {
        public FM() {
            InitializeComponent(); generalTextBox1.VerticalScroll.Enabled = textBox1.VerticalScroll.Enabled = true;
#pragma warning disable CS0618 // Type or member is obsolete
            generalTextBox1.Language = textBox1.Language = Language.HTML;
#pragma warning restore CS0618 // Type or member is obsolete
            generalTextBox1.AutoCompleteBracketsList = textBox1.AutoCompleteBracketsList = new char[] { '{', '}', '(', ')', '"', '"', '\'', '\'', '<', '>' };
            generalTextBox1.AutoCompleteBrackets = textBox1.AutoCompleteBrackets = true; generalTextBox1.AutoIndent = textBox1.AutoIndent = true;
            generalTextBox1.AutoIndentExistingLines = textBox1.AutoIndentExistingLines = true;  } public string HTMLText {
            get { return generalTextBox1.Text; } set { generalTextBox1.Text = value; } } public string SecondHTMLText {
            get { return textBox1.Text; } set { textBox1.Text = value; }
        } protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) { components.Dispose(); }  base.Dispose(disposing);
        }
    }
}
