using System.Drawing;
using System.Windows.Forms;
using NArchiveSet;

namespace NewArchive
{
    /// <summary>
    /// The main window of the archive
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            Name = "Form1";
            Text = Strings.WindowsTitle.ArchiveSearch;
            ClientSize = new Size(1000, 420);
        }
    }
}
