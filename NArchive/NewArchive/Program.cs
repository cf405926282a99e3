/*
 * Enables visual styles, then runs Form1 as the main window until it closes.
 */
using System.Windows.Forms;

namespace NewArchive
{
    public static class Program
    {
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
