/*
 * Searches the archive grid row by row with a filter dialog, keeps a general comment text in an
 * info file under the temporary folder, opens the routines window and disposes form components.
 * The search keeps its resume position in the start field between presses, so each search
 * continues after the last hit. CurrentFilter carries the filter settings across searches, and
 * closing the form saves the comment.
 */
namespace NArchiveTools
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    public partial class Archivator : Form
    {
        private void button16_Click(object sender, EventArgs e) 
        {
            // The filter form is shown non-modally, so this handler only wires up the search and
            // returns; every search press raises SearchNextEvent later.
            ListFilterForm lff = new ListFilterForm(true);
            lff.FilterSet = CurrentFilter;

            lff.SearchNextEvent += (sender2, e2) =>
            {
                // A start of -1 means the last scan found nothing, so the next press wraps to the
                // top after a notice.
                if (start == -1)
                {
                    start = 0;
                    MessageBox.Show("Die Suche hat ihren Anfangspunkt erreicht!");
                }

                Filter filter = new Filter(lff.FilterSet);
                // Storing the dialog's filter means the next opening of the dialog starts from
                // these settings.
                CurrentFilter = lff.FilterSet;
                for (int i = start; i < dataGridView1.Rows.Count; i++)
                { 
                    DataGridViewRow Row = dataGridView1.Rows[i];

                    int day = 0;
                    int month = 0;
                    int year = 0;
                    // Dates are split on '-' into day, month and year, as in "3-11-1998" giving 3,
                    // 11 and 1998.
                    string[] date = Row.Cells[(int)Synth.ListCollumns.Day].Value.ToString().Split('-');
                    try
                    {
                        // A part that fails to parse, or is missing, stops the parsing; parts
                        // already read keep their values and the rest stay 0.
                        day = Int32.Parse(date[0]);
                        month = Int32.Parse(date[1]);
                        year = Int32.Parse(date[2]);
                    }
                    catch
                    {

                    }


                    double estimate = 0;
                    double startprice = 0;
                    double result = 0;
                    // Unparsable prices stay 0 rather than throwing.
                    double.TryParse(Row.Cells[(int)Synth.ListCollumns.Estimate].Value.ToString(), out estimate);
                    double.TryParse(Row.Cells[(int)Synth.ListCollumns.Startingprice].Value.ToString(), out startprice);
                    double.TryParse(Row.Cells[(int)Synth.ListCollumns.Hammerprice].Value.ToString(), out result);

                    bool isMarked = IsColorMarked(Row);


                    // A picture counts as present when its path text is non-empty; references are
                    // split on '/', and the Unsold cell must hold a bool for the cast.
                    if (filter.IsOK((CellText(Row.Cells[(int)Synth.ListCollumns.PicturePath].Value) != ""), isMarked, CellText(Row.Cells[(int)Synth.ListCollumns.Source].Value), CellText(Row.Cells[(int)Synth.ListCollumns.Bidder].Value), CellText(Row.Cells[(int)Synth.ListCollumns.Auction].Value), CellText(Row.Cells[(int)Synth.ListCollumns.LotNumber].Value)
                        , day, month, year, estimate, startprice, result, CellText(Row.Cells[(int)Synth.ListCollumns.Currency].Value), CellText(Row.Cells[(int)Synth.ListCollumns.ShortDescription].Value), CellText(Row.Cells[(int)Synth.ListCollumns.Definition].Value), CellText(Row.Cells[(int)Synth.ListCollumns.Reference].Value).Split('/'), (bool)Row.Cells[(int)Synth.ListCollumns.Unsold].Value))
                    {
                        dataGridView1.ClearSelection();
                        dataGridView1.Rows[i].Selected = true;
                        dataGridView1.Rows[i].Cells[0].Selected = true;

                        // Scrolling keeps one row above the hit visible; a hit at row 5 shows row
                        // 4 first and sets start to 6.
                        int ii = i - 1;
                        if (ii < 0) ii = 0;
                        dataGridView1.FirstDisplayedScrollingRowIndex = ii; 
                        start = i + 1;
                        return;
                    }
                }

                // No match up to the last row; the next press starts again from row 0.
                start = -1;
            };

            lff.Show();
                                                                                 
        }

        public void SaveGeneralComment()
        {
            // Overwrites info.txt with the comment box text in the system default encoding.
            System.IO.File.WriteAllText(NArchive.Main.temporary + "#archivator/info.txt", textBox3.Text, Encoding.Default);
        }

        public void GetGeneralComment()
        {
            string path = NArchive.Main.temporary + "#archivator/info.txt";
            // With no file yet, the comment box keeps its current text.
            if (System.IO.File.Exists(path)) textBox3.Text = System.IO.File.ReadAllText(path, Encoding.Default);
        }

        private void Archivator_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveGeneralComment();
        }
        private void routinenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SynthForm synthForm = new SynthForm();
            synthForm.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
