/*
 * Controls for choosing parts of the archive. ArchivSectionsBox fills a combo box with the
 * sections when it loads and selects the first one. CategoriesInSectionsBox rebuilds its
 * suggestions and its drop-down list from the categories and types of a section each time Section
 * is assigned. ExcludeAll and JustTypes are read only in that setter, so they must be set before
 * Section.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NArchive;

namespace NArchiveForms
{
    /// <summary>
    /// Chooses one of the archive's sections
    /// </summary>
    public class ArchivSectionsBox : UserControl
    {
        public ArchivSectionsBox()
        {
            ComboBox = new ComboBox { Dock = DockStyle.Fill };
            Controls.Add(ComboBox);
        }

        public ComboBox ComboBox { get; }

        public string Section
        {
            get { return ComboBox.Text; }
            set
            {
                // Null is ignored, so the current text stays.
                if (value != null)
                {
                    ComboBox.Text = value;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Selecting index 0 here replaces any Section text set before the control loaded.
            ComboBox.Items.AddRange(Main.GetSections());
            if (ComboBox.Items.Count > 0)
            {
                ComboBox.SelectedIndex = 0;
            }
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// Takes a category or type of its Section: typed (with suggestions) or picked from the list behind its button
    /// </summary>
    public class CategoriesInSectionsBox : UserControl
    {
        private string section;
        private readonly ContextMenuStrip list = new ContextMenuStrip();

        public CategoriesInSectionsBox()
        {
            TextBox = new TextBox
            {
                Dock = DockStyle.Fill,
                AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                AutoCompleteSource = AutoCompleteSource.CustomSource
            };
            var open = new Button { Dock = DockStyle.Right, Width = 20, Text = "..." };
            // The list opens directly below the button.
            open.Click += (sender, e) => list.Show(open, 0, open.Height);
            list.ItemClicked += (sender, e) => TextBox.Text = e.ClickedItem.Text;
            // The menu is not in Controls, so it is disposed here together with the control.
            Disposed += (sender, e) => list.Dispose();
            Controls.Add(TextBox);
            Controls.Add(open);
        }

        public TextBox TextBox { get; }

        public bool ExcludeAll { get; set; }

        public bool JustTypes { get; set; }

        public string Categorie
        {
            // Leading and trailing spaces are dropped.
            get { return TextBox.Text.Trim(); }
            set { TextBox.Text = value; }
        }

        public string Section
        {
            get { return section; }
            set
            {
                section = value;
                var names = new List<string>();
                // Categories come first, followed by the types listed in the section's "all" file.
                if (!JustTypes)
                {
                    names.AddRange(Settings.GetCategoriesOfSection(section, ExcludeAll));
                }
                names.AddRange(Main.GetCCTypesByFile(section, "all"));
                TextBox.AutoCompleteCustomSource.Clear();
                TextBox.AutoCompleteCustomSource.AddRange(names.ToArray());
                list.Items.Clear();
                foreach (string name in names)
                {
                    list.Items.Add(name);
                }
                // Only empty text is replaced with the first name; existing text is kept even if
                // the new section has no such name.
                if (TextBox.Text == "" && names.Count > 0)
                {
                    TextBox.Text = names[0];
                }
            }
        }
    }
}
