/*
 * Wraps two HTML code editors in a user control and exposes the main and secondary editor's text
 * as plain string properties. The constructor builds the editors through the designer code, then
 * switches both to HTML highlighting with bracket completion and auto-indent.
 */
using System;
using System.Windows.Forms; using System.IO;
using System.Web;
using FastColoredTextBoxNS;
using NArchive;  using NArchiveSet;

namespace NArchiveHTML {
    public partial class FM : System.Windows.Forms.UserControl {
        public FM() {
            // The editors only exist after InitializeComponent runs, so every setting below must
            // follow it.
            InitializeComponent(); htmlTextBox.VerticalScroll.Enabled = secondHtmlTextBox.VerticalScroll.Enabled = true;
#pragma warning disable CS0618 // Type or member is obsolete
            htmlTextBox.Language = secondHtmlTextBox.Language = Language.HTML;
#pragma warning restore CS0618 // Type or member is obsolete
            // Overrides the designer's bracket list: square brackets are dropped and angle
            // brackets now pair up for tags.
            htmlTextBox.AutoCompleteBracketsList = secondHtmlTextBox.AutoCompleteBracketsList = new char[] { '{', '}', '(', ')', '"', '"', '\'', '\'', '<', '>' };
            htmlTextBox.AutoCompleteBrackets = secondHtmlTextBox.AutoCompleteBrackets = true; htmlTextBox.AutoIndent = secondHtmlTextBox.AutoIndent = true;
            htmlTextBox.AutoIndentExistingLines = secondHtmlTextBox.AutoIndentExistingLines = true;  } public string HTMLText {
            get { return htmlTextBox.Text; } set { htmlTextBox.Text = value; } } public string SecondHTMLText {
            get { return secondHtmlTextBox.Text; } set { secondHtmlTextBox.Text = value; }
        } protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) { components.Dispose(); }  base.Dispose(disposing);
        }
    }
}
