/*
 * Hosts one search control filling the form: the general SearchControl, or TradeSearchControl when
 * tradeonly is true, each with its own size limits.
 */
using System.Drawing;
using System.Windows.Forms;
using NArchive;
using NewArchive;

namespace NArchiveTools
{
    public partial class EntrySearchForm : Form
    {
        public EntrySearchForm(bool tradeonly)
        {
            InitializeComponent();
            this.Icon = Icons.Archive;
            if (!tradeonly)
            {
                SearchControl control = new SearchControl();
                control.Dock = DockStyle.Fill;
                this.Controls.Add(control);
                this.MinimumSize = new Size(650, 300);
            }
            else
            {
                TradeSearchControl control = new TradeSearchControl();
                control.Dock = DockStyle.Fill;
                this.Controls.Add(control);
                // A zero height in MaximumSize leaves height unbounded while capping width at
                // 1000.
                this.MaximumSize = new Size(1000, 0);
                this.MinimumSize = new Size(500, 300);
            }
        }
    }
}
