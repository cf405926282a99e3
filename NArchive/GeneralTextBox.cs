/*
 * Wraps a docked TextBox and uses a grey text colour as the mark that the box shows the background
 * text rather than user input. Entering the box clears the grey text, leaving it refills the text
 * if the box is empty, and StringValue reports an empty string while the text is grey.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NArchive
{
    /// <summary>
    /// A text box that shows its BackgroundText in grey while it is empty
    /// </summary>
    public class GeneralTextBox : UserControl
    {
        private string backgroundText = "";

        public GeneralTextBox()
        {
            TextBox = new TextBox { Dock = DockStyle.Fill };
            TextBox.Enter += (sender, e) =>
            {
                // Only the grey state is cleared, so text the user typed stays when the box is
                // entered again.
                if (TextBox.ForeColor == Color.Gray)
                {
                    TextBox.ForeColor = Color.Black;
                    TextBox.Text = "";
                }
            };
            TextBox.Leave += (sender, e) => ShowBackgroundText();
            Controls.Add(TextBox);
        }

        public TextBox TextBox { get; }

        public string BackgroundText
        {
            get { return backgroundText; }
            set { backgroundText = value; ShowBackgroundText(); }
        }

        public string StringValue
        {
            // Grey means background text, so a box showing it reads as "".
            get { return TextBox.ForeColor == Color.Gray ? "" : TextBox.Text; }
            set
            {
                // The colour is set to black first, so a value set while the text is grey counts
                // as real text; an empty value then brings the background text back if the box is
                // not focused.
                TextBox.ForeColor = Color.Black;
                TextBox.Text = value;
                ShowBackgroundText();
            }
        }

        public bool Multiline
        {
            get { return TextBox.Multiline; }
            set { TextBox.Multiline = value; }
        }

        private void ShowBackgroundText()
        {
            // The grey case lets a new BackgroundText replace the old one; a focused box is left
            // alone so typing is not interrupted.
            if ((TextBox.ForeColor == Color.Gray || TextBox.Text == "") && !TextBox.Focused)
            {
                TextBox.ForeColor = Color.Gray;
                TextBox.Text = backgroundText;
            }
        }
    }
}
