/*
 * Main window that shows one of three filled pages at a time (overview, search, settings),
 * switched from the menu by ShowPage, which also sets the window title. The Extras menu opens
 * separate tool windows, and editing entries first requires credentials that pass
 * Security.IsValidUser. Search settings, sort modes and OnlyCurrent are passed straight through
 * from the settings page; Credentials is kept on the form and reused by later calls to
 * OpenEditEntries.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using NArchive;
using NArchiveCoding;
using NArchiveSet;

namespace NewArchive
{
    /// <summary>
    /// The main window of the archive
    /// </summary>
    public class Form1 : Form
    {
        private readonly SearchControl searchControl = new SearchControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Hidden at start; only the search page is visible until a menu item calls ShowPage.
        /// </summary>
        private readonly SettingsPage settingsPage = new SettingsPage { Dock = DockStyle.Fill, Visible = false };
        private readonly OverviewControl overviewControl = new OverviewControl { Dock = DockStyle.Fill, Visible = false, ForeColor = Color.Black };

        public Form1()
        {
            Name = "Form1";
            Text = Strings.WindowsTitle.ArchiveSearch;
            Icon = Icons.Archive;
            ClientSize = new Size(1000, 420);
            var menu = new MenuStrip();
            menu.Items.Add(Strings.General.Overview, null, (sender, e) => ShowPage(overviewControl, Strings.WindowsTitle.ArchiveOverview));
            menu.Items.Add(Strings.General.Search, null, (sender, e) => ShowPage(searchControl, Strings.WindowsTitle.ArchiveSearch));
            menu.Items.Add(Strings.General.SettingsBtnText.Trim(), null, (sender, e) => ShowPage(settingsPage, Strings.WindowsTitle.ArchiveSettings));
            var extras = new ToolStripMenuItem(Strings.General.ExtrasBtnText.Trim());
            menu.Items.Add(extras);
            extras.DropDownItems.Add(Strings.General.MyCollection, null, (sender, e) => new MyCollection.CollectionForm().Show());
            extras.DropDownItems.Add("DBIntegrator", null, (sender, e) => new NArchiveTools.DBIntegrator().Show());
            extras.DropDownItems.Add("Erweitertes Archiv - Coding", null, (sender, e) => new NArchiveTools.ArchiveConsole().Show());
            // The manual input window gets the main window's current TopMost and Opacity.
            extras.DropDownItems.Add(Strings.General.ManualInput, null, (sender, e) => new ManuelleEingabe(TopMost, Opacity).Show());
            extras.DropDownItems.Add(Strings.General.EditEntries, null, (sender, e) => OpenEditEntries());
            extras.DropDownItems.Add(Strings.General.SemiautomatedInput, null, (sender, e) => new NArchiveTools.Archivator().Show());
            // The menu is added last, so it is docked first and takes the top strip before the
            // filled pages share the rest.
            Controls.AddRange(new Control[] { searchControl, settingsPage, overviewControl, menu });
        }

        public bool OnlyCurrent => settingsPage.OnlyCurrent;

        /// <summary>
        /// Whether the window is bright (dark text on a light background)
        /// </summary>
        public bool BrightMode => BackColor.GetBrightness() > 0.5;

        /// <summary>
        /// Null until a sign-in in OpenEditEntries stores the password dialog's result.
        /// </summary>
        public NetworkCredential Credentials { get; set; }

        public AllSearchSettings GetAllSearchSettings()
        {
            return settingsPage.GetAllSearchSettings();
        }

        public SortModes GetSortModes()
        {
            return settingsPage.GetSortModes();
        }

        /// <summary>
        /// Exactly one of the three pages ends up visible: the one passed in.
        /// </summary>
        private void ShowPage(Control page, string title)
        {
            searchControl.Visible = page == searchControl;
            settingsPage.Visible = page == settingsPage;
            overviewControl.Visible = page == overviewControl;
            Text = title;
        }

        /// <summary>
        /// Opens the editing of entries once the user is known (asks for the sign-in if not)
        /// </summary>
        private void OpenEditEntries()
        {
            // Asks only when the stored credentials fail the check; Credentials is then replaced
            // by whatever the dialog returns.
            if (!Security.IsValidUser(Credentials).IsValid)
            {
                PasswordForm pf = new PasswordForm(TopMost);
                pf.ShowDialog();
                Credentials = pf.Credentials;
                // A form shown with ShowDialog is not disposed on close, so it is disposed here
                // after its credentials are read.
                pf.Dispose();
            }

            // Checked again because the dialog may have been cancelled or given wrong credentials;
            // in that case nothing opens.
            if (Security.IsValidUser(Credentials).IsValid)
            {
                new EditEntries(TopMost).Show();
            }
        }
    }
}
