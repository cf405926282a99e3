/*
 * Shows the main form, pumps its messages once and checks it is registered as "Form1" with the
 * search title; parallel test runs are disabled assembly-wide because these tests change
 * process-wide state.
 */
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NArchive.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensUnderItsName()
        {
            using (var form = new NewArchive.Form1())
            {
                form.Show();
                Application.DoEvents();
                Assert.Same(form, Application.OpenForms["Form1"]);
                Assert.Equal(NArchiveSet.Strings.WindowsTitle.ArchiveSearch, form.Text);
                form.Close();
            }
        }
    }
}
