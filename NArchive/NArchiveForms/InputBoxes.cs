/*
 * Input controls for numbers and dates, plus a waiting notice. DigitTextBox lets only number keys
 * through and reads its text as a double capped at Maximum. DateControl places three of them side
 * by side for day, month and year.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using NArchive;

namespace NArchiveForms
{
    /// <summary>
    /// A text box for a number up to Maximum; empty means 0
    /// </summary>
    public class DigitTextBox : GeneralTextBox
    {
        public DigitTextBox()
        {
            // Digits, control keys such as Backspace, and both decimal separators are accepted;
            // any other key is dropped.
            TextBox.KeyPress += (sender, e) => e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '.';
        }

        public int Maximum { get; set; } = int.MaxValue;

        public double DoubleValue
        {
            get
            {
                double value;
                // A comma becomes a point and parsing is culture-invariant, so "2,5" and "2.5"
                // both give 2.5; empty or unreadable text leaves 0.
                double.TryParse(StringValue.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                // Values above Maximum are capped: a month typed as 15 reads as 12.
                return Math.Min(value, Maximum);
            }
            // Zero is written as an empty text, and other values in invariant form.
            set { StringValue = value == 0 ? "" : value.ToString(CultureInfo.InvariantCulture); }
        }
    }

    /// <summary>
    /// A date as day, month and year; an empty part is 0
    /// </summary>
    public class DateControl : UserControl
    {
        private readonly DigitTextBox day = new DigitTextBox { BackgroundText = "TT", Maximum = 31, Width = 26, Dock = DockStyle.Left };
        private readonly DigitTextBox month = new DigitTextBox { BackgroundText = "MM", Maximum = 12, Width = 26, Dock = DockStyle.Left };
        private readonly DigitTextBox year = new DigitTextBox { BackgroundText = "JJJJ", Maximum = 9999, Dock = DockStyle.Fill };

        public DateControl()
        {
            // The last control added is docked first, so day sits at the far left, then month, and
            // year fills the rest.
            Controls.AddRange(new Control[] { year, month, day });
        }

        /// <summary>
        /// The cast truncates, so "3.7" gives day 3.
        /// </summary>
        public int Day { get { return (int)day.DoubleValue; } set { day.DoubleValue = value; } }

        public int Month { get { return (int)month.DoubleValue; } set { month.DoubleValue = value; } }

        public int Year { get { return (int)year.DoubleValue; } set { year.DoubleValue = value; } }

        public void Clear()
        {
            Day = Month = Year = 0;
        }
    }

    /// <summary>
    /// Shown over the results while a search runs
    /// </summary>
    public class LoadControl : UserControl
    {
        public LoadControl()
        {
            Controls.Add(new Label { Text = "Bitte warten...", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
        }

        /// <summary>
        /// Dark text for a bright background
        /// </summary>
        public bool BrightMode
        {
            // True only when ForeColor is exactly Black.
            get { return ForeColor == System.Drawing.Color.Black; }
            set { ForeColor = value ? System.Drawing.Color.Black : System.Drawing.Color.White; }
        }
    }
}
