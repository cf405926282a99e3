/*
 * Shows a borderless, topmost notice sized to its padded, auto-sized label. A WinForms timer
 * started on the first Shown event closes the form after the given number of milliseconds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NArchive
{
    /// <summary>
    /// A short message that closes itself after the given time
    /// </summary>
    public class TempInfoForm : Form
    {
        public TempInfoForm(string text, int ms)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            var label = new Label { Text = text, AutoSize = true, Padding = new Padding(12) };
            Controls.Add(label);
            ClientSize = new Size(label.PreferredWidth, label.PreferredHeight);
            // WinForms rejects an Interval below 1, so ms must be positive.
            var timer = new Timer { Interval = ms };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Close();
            };
            // Starting the timer on Shown, not in the constructor, counts the time from when the
            // message is visible.
            Shown += (sender, e) => timer.Start();
        }
    }
}
