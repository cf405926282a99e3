using System.Drawing;
using System.Windows.Forms;

namespace NArchive
{
    /// <summary>
    /// Asks for one line of text; the caption is the form's Text
    /// </summary>
    public class StringInputForm : Form
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Top };

        public StringInputForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 52);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.AddRange(new Control[] { buttons, textBox });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string StringText => textBox.Text;
    }
}
