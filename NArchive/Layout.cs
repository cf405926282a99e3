using System.Drawing;
using System.Windows.Forms;

namespace NArchive
{
    public static class Layout
    {
        /// <summary>
        /// Gives a flat button its text colour, and the text and back colours it shows while the mouse is over it
        /// </summary>
        public static void BtnColorStyle(Button button, Color foreColor, Color mouseOverForeColor, Color mouseOverBackColor)
        {
            button.ForeColor = foreColor;
            button.FlatAppearance.MouseOverBackColor = mouseOverBackColor;
            button.MouseEnter += (sender, e) => button.ForeColor = mouseOverForeColor;
            button.MouseLeave += (sender, e) => button.ForeColor = foreColor;
        }

        /// <summary>
        /// The colours of a window: its background and its bar panels (Color1)
        /// </summary>
        public class Colors
        {
            public Color Color1 { get; set; }
            public Color Color2 { get; set; }
            public Color Color3 { get; set; }
            public Color Color4 { get; set; }
            public Color Color5 { get; set; }
            public Color Color6 { get; set; }
            public Color Color7 { get; set; }
            public Color BackgroundColor { get; set; }
            public Control Control { get; set; }
            public Panel[] PanelList { get; set; }

            public Colors()
            {
            }

            public Colors(Control control, Panel[] panelList, Color backgroundColor)
            {
                Control = control;
                PanelList = panelList;
                BackgroundColor = backgroundColor;
            }

            /// <summary>
            /// Takes the standard colours
            /// </summary>
            public void Set()
            {
                Color1 = Color2 = Color6 = Color7 = Color.Black;
                Color3 = Color5 = Color.DimGray;
                Color4 = Color.DarkGray;
            }

            public void Change()
            {
                Control.BackColor = BackgroundColor;
                foreach (Panel panel in PanelList)
                {
                    panel.BackColor = Color1;
                }
            }
        }
    }
}
