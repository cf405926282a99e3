/*
 * Builds a fixed-size login dialog with two labelled text boxes and an OK button. The caller shows
 * it and then reads Credentials, which is filled only when the dialog was closed with OK.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace NArchive
{
    /// <summary>
    /// Asks for user name and password
    /// </summary>
    public class PasswordForm : Form
    {
        private readonly TextBox user = new TextBox { Name = "username", Location = new Point(110, 12), Width = 135 };
        /// <summary>
        /// UseSystemPasswordChar shows the system masking character instead of the typed text.
        /// </summary>
        private readonly TextBox password = new TextBox { Name = "password", Location = new Point(110, 42), Width = 135, UseSystemPasswordChar = true };

        public PasswordForm(bool topmost)
        {
            Text = "Anmeldung";
            TopMost = topmost;
            Icon = Icons.Archive;
            ClientSize = new Size(260, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // Giving the button a DialogResult makes a click close the modal dialog with OK, and
            // Credentials checks for that result.
            var ok = new Button { Name = "ok", Text = "OK", Location = new Point(170, 75), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { new Label { Text = "Benutzername", Location = new Point(12, 15) }, user, new Label { Text = "Passwort", Location = new Point(12, 45) }, password, ok });
            // Enter in either text box presses OK, so it also closes the dialog with OK.
            AcceptButton = ok;
        }

        /// <summary>
        /// The user name and password given, null unless confirmed with OK
        /// </summary>
        public NetworkCredential Credentials => DialogResult == DialogResult.OK ? new NetworkCredential(user.Text, password.Text) : null;
    }
}
