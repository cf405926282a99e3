/*
 * Charts a collection by acquisition year inside a user control. The caller assigns
 * CollectionObjects, and LoadObjects rebuilds the single chart series with one point per distinct
 * year for the current Mode. Picking a combo box entry sets Mode from the entry's index and
 * redraws, so the combo items must stay in enum order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MyCollection
{
	public partial class CollectionDevelopementControl : UserControl
	{

        public enum DisplayMode
        {
            AmountPerYear,
            PayedPerYear,
            EstimatePerYear
        }

        public List<CollectionObject> CollectionObjects;
        /// <summary>
        /// Starts at AmountPerYear; a new value shows only once LoadObjects runs again.
        /// </summary>
        public DisplayMode Mode=DisplayMode.AmountPerYear;

		public CollectionDevelopementControl()
        {
            InitializeComponent();
            // Zero-width major grid lines hide the grid on both axes.
            chart1.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
            chart1.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
        }

        public void LoadObjects()
        {
            // A deferred query that is evaluated again for every year in the loops. A null
            // CollectionObjects yields no years, so the later lookups on CollectionObjects never
            // run. Every object needs a non-null Acquisition.
            var years = (CollectionObjects ?? new List<CollectionObject>()).Select(x => x.Acquisition.Date.Year);
            chart1.Series[0].Points.Clear();
            if (Mode== DisplayMode.AmountPerYear)
            {
                foreach (var coy in years.Distinct())
				{
					if(coy < 1755)
					{
						continue;
					}
					// Years below 1755 get no point. Example: years 1990, 1990 and 2001 give the
					// points (1990, 2) and (2001, 1).
					chart1.Series[0].Points.AddXY(coy, years.Where(x => x == coy).Count());
                }
            }
            else if (Mode == DisplayMode.PayedPerYear)
            {
                foreach (var coy in years.Distinct())
				{
					if (coy < 1755)
					{
						continue;
					}
					// Sums PayedEUR over all objects acquired in that year.
					chart1.Series[0].Points.AddXY(coy, CollectionObjects.Where(x => x.Acquisition.Date.Year == coy).Select(x => x.Acquisition.PayedEUR).Sum());
                }
            }
            else if (Mode == DisplayMode.EstimatePerYear)
            {
                foreach (var coy in years.Distinct())
				{
					if (coy < 1755)
					{
						continue;
					}
					chart1.Series[0].Points.AddXY(coy, CollectionObjects.Where(x => x.Acquisition.Date.Year == coy).Select(x => x.Value.HigherEstimateEUR).Sum());
                }
            }
        }

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
            // The fourth, empty item has index 3, so Mode stays as it was but the chart is still
            // redrawn.
            if (comboBox1.SelectedIndex >= 0 && comboBox1.SelectedIndex <= (int)DisplayMode.EstimatePerYear)
            {
                Mode = (DisplayMode)comboBox1.SelectedIndex;
            }
            LoadObjects();
		}
	}
}
