namespace NArchiveTools
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    public partial class Archivator : Form
    {
        private void button16_Click(object sender, EventArgs e) 
        {
            ListFilterForm lff = new ListFilterForm(true);
            lff.FilterSet = CurrentFilter;

            lff.SearchNextEvent += (sender2, e2) =>
            {
                if (start == -1)
                {
                    start = 0;
                    MessageBox.Show("Die Suche hat ihren Anfangspunkt erreicht!");
                }

                Filter filter = new Filter(lff.FilterSet);
                CurrentFilter = lff.FilterSet;
                for (int i = start; i < dataGridView1.Rows.Count; i++)
                { 
                    DataGridViewRow Row = dataGridView1.Rows[i];

                    int ndo = 0;
                    int nmon = 0;
                    int nyea = 0;
                    string[] tmp = Row.Cells[5].Value.ToString().Split('-');
                    try
                    {
                        ndo = Int32.Parse(tmp[0]);
                        nmon = Int32.Parse(tmp[1]);
                        nyea = Int32.Parse(tmp[2]);
                    }
                    catch
                    {

                    }


                    double tt = 0;
                    double nl = 0;
                    double fua = 0;
                    double.TryParse(Row.Cells[6].Value.ToString(), out tt);
                    double.TryParse(Row.Cells[7].Value.ToString(), out nl);
                    double.TryParse(Row.Cells[8].Value.ToString(), out fua);

                    bool issaved = IsColorMarked(Row);


                    if (filter.IsOK((CellText(Row.Cells[13].Value) != ""), issaved, CellText(Row.Cells[15].Value), CellText(Row.Cells[2].Value), CellText(Row.Cells[3].Value), CellText(Row.Cells[4].Value)
                        , ndo, nmon, nyea, tt, nl, fua, CellText(Row.Cells[9].Value), CellText(Row.Cells[11].Value), CellText(Row.Cells[12].Value), CellText(Row.Cells[0].Value).Split('/'), (bool)Row.Cells[10].Value))
                    {
                        dataGridView1.ClearSelection();
                        dataGridView1.Rows[i].Selected = true;
                        dataGridView1.Rows[i].Cells[0].Selected = true;

                        int ii = i - 1;
                        if (ii < 0) ii = 0;
                        dataGridView1.FirstDisplayedScrollingRowIndex = ii; 
                        start = i + 1;
                        return;
                    }
                }

                start = -1;
            };

            lff.Show();
                                                                                 
        }

        public void SaveGeneralComment()
        {
            NArchive.IOEnvironment.FileX.WriteAllText(NArchive.Main.temporary + "#archivator/info.txt", textBox3.Text, Encoding.Default);
        }

        public void GetGeneralComment()
        {
            string path = NArchive.Main.temporary + "#archivator/info.txt";
            if (NArchive.IOEnvironment.FileX.Exists(path)) textBox3.Text = NArchive.IOEnvironment.FileX.ReadAllText(path, Encoding.Default);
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
