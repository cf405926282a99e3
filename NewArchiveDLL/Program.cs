/*
 * Gates startup on the license status from KeyCheck before passing control to
 * NewArchive.Program.Main. An invalid license only shows a message and exits. An expired license
 * with a newer version tries to open a download page, and falls back to a message and
 * KeyCheck.ExpiredHandling. Any other status checks for updates, may hand off to the updater
 * executable and return, then replaces the updater from .VersionTemp and runs the main program.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using NArchiveLicensing;
using System.IO;

namespace NewArchiveDLL
{
    /// <summary>
    /// Represents the initialization process of the application
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Only the final else branch ever reaches NewArchive.Program.Main; the other two
            // statuses end Main after their handling.
            KeyCheck.LicenseStatus cstatus = KeyCheck.CheckStatus();
            if (cstatus == KeyCheck.LicenseStatus.Invalid)
            {
                MessageBox.Show("Der eingegebene Lizenzschlüssel ist ungültig! Bitte prüfen Sie Ihre Eingabe." + Environment.NewLine + Environment.NewLine);
            }
            else if (cstatus == KeyCheck.LicenseStatus.ExpiredNewerVersion)
            {
                try
                {
                    Process.Start("https://www.norsavo.de/produkte/narchive-government/updates-und-patches/download");
                }
                catch
                {
                    MessageBox.Show("Die Lizenz ist abgelaufen!");
                    // Runs only when Process.Start throws for the address.
                    KeyCheck.ExpiredHandling();
                }
            }
            else
            {
                // Any exception from the update check or from launching the updater is swallowed,
                // so startup falls through to the main program.
                try
                {
                    int isUpdate = NArchiveUpdater.Form1.UpdateAvailable();
                    if (isUpdate == 1 || isUpdate == 2)
                    {
                        // Value 2 short-circuits the condition, so the updater starts without
                        // asking; value 1 shows the Yes/No dialog first.
                        if (isUpdate == 2 || MessageBox.Show("Es ist ein Update verfügbar. Möchten Sie das Update installieren?", "Update installieren?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            Process.Start("NArchiveUpdater.exe"); //Updater starten
                            // Returning ends Main, so the main program does not start alongside
                            // the updater.
                            return;
                        }
                    }
                }
                catch
                {

                }

                // The paths are relative to the current working directory.
                if (File.Exists(".VersionTemp/NArchiveUpdater.exe"))
                {
                    try
                    {
                        System.IO.File.Copy(".VersionTemp/NArchiveUpdater.exe","NArchiveUpdater.exe", true);
                        // Delete runs only if Copy succeeded, because an exception from Copy jumps
                        // to the catch.
                        System.IO.File.Delete(".VersionTemp/NArchiveUpdater.exe");
                    }
                    catch
                    {

                    }
                }
                NArchiveUpdater.Form1.DEL();
                NewArchive.Program.Main();
            } 
        }
    }
}
