// Stand-in for FastColoredTextBox (namespace FastColoredTextBoxNS), the outside code editor control that the HTML editor FM
// and the Archive Console use; no registry serves it. A plain text box with the members they call: no syntax colouring,
// closing brackets and indentation as typed, a drop-down of completions and a small map of the text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public enum Language { CSharp, HTML }

    /// <summary>
    /// This stub's args carry no data, unlike the library's TextChangedEventArgs, which reports the
    /// changed range.
    /// </summary>
    public class TextChangedEventArgs : EventArgs { }

    public class FastColoredTextBox : UserControl, ISupportInitialize
    {
        internal readonly TextBox Box = new TextBox { Multiline = true, AcceptsReturn = true, AcceptsTab = true, WordWrap = false,
            ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public FastColoredTextBox()
        {
            Controls.Add(Box);
            Box.TextChanged += (sender, e) => TextChanged?.Invoke(this, new TextChangedEventArgs());
            Box.KeyPress += Box_KeyPress;
        }

        public new event EventHandler<TextChangedEventArgs> TextChanged;
        public override string Text { get { return Box.Text; } set { Box.Text = value; } }
        public int LinesCount { get { return Box.Lines.Length; } }
        /// <summary>
        /// This stub only stores Language. In FastColoredTextBox, setting it selects the built-in
        /// syntax highlighting, but nothing is coloured here.
        /// </summary>
        public Language Language { get; set; }
        public char[] AutoCompleteBracketsList { get; set; } = new char[0];
        public bool AutoCompleteBrackets { get; set; }
        public bool AutoIndent { get; set; }
        public bool AutoIndentExistingLines { get; set; }
        /// <summary>
        /// This stub only stores Zoom, unlike FastColoredTextBox, where changing it scales the
        /// displayed text.
        /// </summary>
        public int Zoom { get; set; } = 100;
        public Padding Paddings { get; set; }
        public int CharWidth { get; set; }
        public int CharHeight { get; set; }
        public Brush BackBrush { get; set; }
        public Color DisabledColor { get; set; }
        public Color SelectionColor { get; set; }
        public bool IsReplaceMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        void Box_KeyPress(object sender, KeyPressEventArgs e)
        {
            int i = AutoCompleteBrackets ? Array.IndexOf(AutoCompleteBracketsList, e.KeyChar) : -1;
            if (i >= 0 && Box.SelectionStart < Box.TextLength && Box.Text[Box.SelectionStart] == e.KeyChar
                && AutoCompleteBracketsList.Where((c, k) => k % 2 == 1).Contains(e.KeyChar))
            {
                Box.Select(Box.SelectionStart + 1, 0);
                e.Handled = true;
            }
            else if (i >= 0 && i % 2 == 0)
            {
                Box.SelectedText = e.KeyChar.ToString() + AutoCompleteBracketsList[i + 1];
                Box.Select(Box.SelectionStart - 1, 0);
                e.Handled = true;
            }
            else if (e.KeyChar == '\r' && AutoIndent)
            {
                string line = Box.Text.Substring(0, Box.SelectionStart).Split('\n').Last();
                Box.SelectedText = System.Environment.NewLine + line.Substring(0, line.Length - line.TrimStart().Length);
                e.Handled = true;
            }
        }
    }

    public class AutocompleteItem
    {
        public string Text;
        public AutocompleteItem(string text) { Text = text; }
        public override string ToString() { return Text; }
    }

    public class AutocompleteMenu
    {
        public string SearchPattern { get; set; } = @"[\w\.]";
        public AutocompleteList Items { get; }
        public AutocompleteMenu(FastColoredTextBox tb) { Items = new AutocompleteList(tb, this); }
    }

    /// <summary>The drop-down under the caret: it lists the items that begin with the word being typed</summary>
    public class AutocompleteList : ListBox
    {
        readonly TextBox box;
        readonly AutocompleteMenu menu;
        List<AutocompleteItem> items = new List<AutocompleteItem>();
        int start;

        internal AutocompleteList(FastColoredTextBox tb, AutocompleteMenu menu)
        {
            box = tb.Box; this.menu = menu; Visible = false; Width = 300; Height = 120;
            tb.Controls.Add(this);
            box.TextChanged += (sender, e) => Fill();
            box.KeyDown += Box_KeyDown;
            Click += (sender, e) => Take();
        }

        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items) { this.items = items.ToList(); }

        void Fill()
        {
            int caret = box.SelectionStart;
            for (start = caret; start > 0 && Regex.IsMatch(box.Text[start - 1].ToString(), menu.SearchPattern); start--) ;
            string fragment = box.Text.Substring(start, caret - start);
            Items.Clear();
            if (fragment.Length > 1)
                Items.AddRange(items.Where(x => x.Text.StartsWith(fragment, StringComparison.OrdinalIgnoreCase)).ToArray());
            Visible = Items.Count > 0;
            if (!Visible) return;
            SelectedIndex = 0;
            Location = box.GetPositionFromCharIndex(start) + new Size(0, box.Font.Height);
            BringToFront();
        }

        void Take()
        {
            if (SelectedItem == null) return;
            box.Select(start, box.SelectionStart - start);
            box.SelectedText = SelectedItem.ToString();
            Visible = false;
            box.Focus();
        }

        void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (!Visible) return;
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                SelectedIndex = Math.Max(0, Math.Min(Items.Count - 1, SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1)));
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) Take();
            else if (e.KeyCode == Keys.Escape) Visible = false;
            else return;
            e.Handled = e.SuppressKeyPress = true;
        }
    }

    /// <summary>A small picture of the whole text of Target; a click moves Target to that line</summary>
    public class DocumentMap : Control
    {
        const int LineHeight = 4;
        FastColoredTextBox target;

        public DocumentMap() { DoubleBuffered = true; }

        public FastColoredTextBox Target
        {
            get { return target; }
            set
            {
                if (target != null) target.TextChanged -= Target_TextChanged;
                target = value;
                if (target != null) target.TextChanged += Target_TextChanged;
                Invalidate();
            }
        }

        void Target_TextChanged(object sender, TextChangedEventArgs e) { Invalidate(); }

        /// <summary>
        /// Draws each line as monospace text three pixels high, four pixels apart, and stops at the
        /// control's bottom edge. Unlike the library's DocumentMap, it marks no visible area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (target == null) return;
            using (var font = new Font(FontFamily.GenericMonospace, LineHeight - 1, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(ForeColor))
                for (int i = 0; i < target.Box.Lines.Length && i * LineHeight < Height; i++)
                    e.Graphics.DrawString(target.Box.Lines[i], font, brush, 0, i * LineHeight);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (target == null || target.LinesCount == 0) return;
            target.Box.SelectionStart = target.Box.GetFirstCharIndexFromLine(Math.Min(e.Y / LineHeight, target.LinesCount - 1));
            target.Box.ScrollToCaret();
            target.Box.Focus();
        }
    }
}
