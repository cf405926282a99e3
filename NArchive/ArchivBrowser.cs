/*
 * Shows one HTML page at a time from an array in a docked WebBrowser, with paging that keeps
 * CurrentPage between 0 and Pages-1. Setting the pages or changing the page rewrites DocumentText.
 * When UseRedirection is set, clicked http and https links are cancelled and handed to the
 * system's default handler instead.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace NArchive
{
    /// <summary>
    /// Shows result pages (HTML) one at a time
    /// </summary>
    public class ArchivBrowser : UserControl
    {
        private string[] htmlPages;

        public ArchivBrowser()
        {
            Browser = new WebBrowser { Dock = DockStyle.Fill };
            Browser.Navigating += Browser_Navigating;
            Controls.Add(Browser);
        }

        public WebBrowser Browser { get; }

        /// <summary>
        /// Opens the links of a page in the user's web browser
        /// </summary>
        public bool UseRedirection { get; set; } = true;

        public string Section { get; set; }

        public int CurrentPage { get; set; }

        public int Pages => htmlPages == null ? 0 : htmlPages.Length;

        public string[] HTMLPages
        {
            get { return htmlPages; }
            // Setting shows page CurrentPage of the new array at once and does not reset it, so
            // CurrentPage must already lie within the new length; Empty resets it to 0 before
            // clearing.
            set { htmlPages = value; ShowPage(); }
        }

        public void NextPage()
        {
            // With 3 pages CurrentPage stops at 2; with no pages the bound is -1, so nothing
            // moves.
            if (CurrentPage < Pages - 1)
            {
                CurrentPage++;
                ShowPage();
            }
        }

        public void PreviousPage()
        {
            if (CurrentPage > 0)
            {
                CurrentPage--;
                ShowPage();
            }
        }

        public void Empty()
        {
            CurrentPage = 0;
            HTMLPages = null;
        }

        private void ShowPage()
        {
            // An empty array shows a blank page, just as null does.
            Browser.DocumentText = Pages > 0 ? htmlPages[CurrentPage] : "";
        }

        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Testing for "http" also matches "https"; any other scheme, such as that of the page
            // loaded through DocumentText, is left to go on inside the control.
            if (UseRedirection && e.Url.Scheme.StartsWith("http"))
            {
                e.Cancel = true;
                Process.Start(e.Url.ToString());
            }
        }
    }
}
