/*
 * Windows for the collection. CollectionForm shows the thumbnails of all items sorted by inventory
 * number, with a status line of totals. ObjectForm edits one item through reflection: it shows a
 * text box for each settable property whose type converts from a string, and one for each such
 * part of a settable struct property, and writes them back on Save. Each change from these windows
 * (new item, new picture, saved data, deletion) goes through CollectionForm.Change. Change applies
 * it to the ObjectCollection of every open gallery and refreshes that gallery, or applies it to a
 * collection built from the saved objects when no gallery is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NArchiveSet;
using NArchiveTools;

namespace MyCollection
{
    /// <summary>
    /// "Meine Sammlung": the thumbnails of all items and the totals; the development of the collection opens in its own window
    /// </summary>
    public class CollectionForm : Form
    {
        /// <summary>
        /// The collection behind the status line; Change applies its changes here.
        /// </summary>
        private readonly ObjectCollection totals;
        private readonly OverviewBrowser overview;
        private readonly Label status = new Label { Name = "totals", Dock = DockStyle.Bottom };

        public CollectionForm()
        {
            Text = Strings.General.MyCollection;
            ClientSize = new Size(800, 480);
            // This same list is handed to the overview and to the development window.
            var objects = Main.Sort(Main.GetAllObjects(), SortModes.Inventory);
            totals = new ObjectCollection(objects);
            overview = new OverviewBrowser { Name = "overview", Dock = DockStyle.Fill, CollectionObjects = objects };
            var menu = new MenuStrip();
            menu.Items.Add("Neues Objekt", null, (sender, e) => NewObject());
            menu.Items.Add("Entwicklung", null, (sender, e) => ShowDevelopement(objects));
            ShowTotals();
            // The Fill control is first in the collection, so it is docked last and takes only the
            // space the bottom label and the menu leave.
            Controls.AddRange(new Control[] { overview, status, menu });
            Shown += (sender, e) => overview.RefreshOverview();
        }

        private void ShowTotals()
        {
            // Amounts are written with two decimals in the current culture, e.g. a total paid of
            // 150.5 shows as 150.50 (or 150,50).
            status.Text = string.Format("{0} Objekte, bezahlt {1:0.00} EUR, Schätzpreis {2:0.00} - {3:0.00} EUR", totals.Objects.Count, totals.TotalPayed, totals.LowerTotalEstimate, totals.HigherTotalEstimate);
        }

        /// <summary>
        /// Asks the inventory number of a new item, makes it and opens its window; an empty or existing number is refused
        /// </summary>
        private void NewObject()
        {
            var input = new StringInputForm { Text = "Inventarnummer des neuen Objekts" };
            // Cancel or a null text ends without any change.
            if (input.ShowDialog() != DialogResult.OK || input.StringText == null)
                return;
            // Checked before Change so that an inventory number already in use is not added a
            // second time.
            if (CollectionObject.Exists(input.StringText))
            {
                MessageBox.Show("Die Inventarnummer '" + input.StringText + "' existiert bereits!");
                return;
            }
            // The item is added to the collection before its window opens.
            Change(c => c.AddObject(input.StringText));
            new ObjectForm(input.StringText).Show();
        }

        /// <summary>
        /// Makes the change to the collection of each open gallery and shows it there; with none open, to the collection as saved
        /// </summary>
        internal static void Change(Action<ObjectCollection> change)
        {
            // A snapshot of the open galleries at the moment of the change.
            var galleries = Application.OpenForms.OfType<CollectionForm>().ToList();
            if (galleries.Count == 0)
                change(new ObjectCollection(Main.GetAllObjects()));
            foreach (var gallery in galleries)
            {
                // With two galleries open, the change runs twice, once on each gallery's own
                // collection.
                change(gallery.totals);
                gallery.ShowTotals();
                gallery.overview.RefreshOverview();
            }
        }

        private static void ShowDevelopement(List<CollectionObject> objects)
        {
            CollectionDevelopementControl chart;
            try
            {
                chart = new CollectionDevelopementControl { Dock = DockStyle.Fill, CollectionObjects = objects };
            }
            catch (NotImplementedException)
            {
                // Mono's chart control is an empty shell (the chart works on .NET Framework)
                MessageBox.Show("Das Diagramm kann auf diesem System nicht angezeigt werden.");
                return;
            }
            // The window is sized to the chart's size, taken before docking.
            var form = new Form { Text = "Entwicklung der Sammlung", ClientSize = chart.Size };
            form.Controls.Add(chart);
            chart.LoadObjects();
            form.Show();
        }
    }

    /// <summary>
    /// One item of the collection: its picture and its data, which the user can change and save
    /// </summary>
    public class ObjectForm : Form
    {
        private readonly CollectionObject item;
        /// <summary>
        /// Per row: the text box, the property it edits, and the struct property that holds it, or
        /// null when it belongs to the item directly.
        /// </summary>
        private readonly List<Tuple<TextBox, PropertyInfo, PropertyInfo>> fields = new List<Tuple<TextBox, PropertyInfo, PropertyInfo>>();

        public ObjectForm(string inventoryNr)
        {
            item = CollectionObject.FromInv(inventoryNr);
            Text = inventoryNr;
            ClientSize = new Size(560, 640);
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
            // Only settable properties get rows. A reference-type property whose type cannot be
            // converted from a string gets no row at all.
            foreach (var property in typeof(CollectionObject).GetProperties().Where(p => p.GetSetMethod() != null))
            {
                if (Editable(property))
                {
                    AddField(table, property, null);
                }
                else if (property.PropertyType.IsValueType)
                {
                    // A struct property that cannot be edited as a whole is split into its own
                    // string-convertible properties.
                    foreach (var part in property.PropertyType.GetProperties().Where(Editable))
                    {
                        AddField(table, part, property);
                    }
                }
            }
            var picture = new PictureBox { Dock = DockStyle.Top, Height = 200, SizeMode = PictureBoxSizeMode.Zoom, Image = Picture() };
            var choose = new Button { Name = "picture", Text = "Bild wählen...", Dock = DockStyle.Top };
            choose.Click += (sender, e) => ChoosePicture(picture);
            var delete = new Button { Name = "delete", Text = "Löschen", Dock = DockStyle.Bottom };
            delete.Click += (sender, e) => Delete();
            var save = new Button { Name = "save", Text = "Speichern", Dock = DockStyle.Bottom };
            save.Click += (sender, e) => Save();
            Controls.AddRange(new Control[] { table, choose, picture, delete, save });
        }

        private Image Picture()
        {
            // A picture saved as img.jpg takes precedence over the thumbnail.
            var picturePath = File.Exists(item.FolderPath + "/img.jpg") ? item.FolderPath + "/img.jpg" : item.ThumbPath;
            // The bytes are read first, so the file is closed again once it has been read and is
            // not held while the image is shown.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(picturePath)));
        }

        private void ChoosePicture(PictureBox picture)
        {
            using (var dialog = new OpenFileDialog { Filter = "Bilder|*.jpg;*.jpeg;*.png;*.bmp;*.gif" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // Even after this message, the picture is reloaded and the change is still passed
                // on to the galleries.
                if (!item.SetDefaultPicture(dialog.FileName))
                    MessageBox.Show("Das Bild '" + dialog.FileName + "' konnte nicht übernommen werden!");
            }
            picture.Image = Picture();
            CollectionForm.Change(c => c.ChangeObject(item.InventoryNr));
        }

        private void Delete()
        {
            // Only Yes deletes; No or closing the box keeps the item.
            if (MessageBox.Show("Möchten Sie das Objekt '" + item.InventoryNr + "' wirklich löschen?", "Löschen?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            CollectionForm.Change(c => c.DeleteObject(item.InventoryNr));
            Close();
        }

        private static bool Editable(PropertyInfo property)
        {
            // True for types such as int, decimal, DateTime and string, whose converter reads a
            // string.
            return TypeDescriptor.GetConverter(property.PropertyType).CanConvertFrom(typeof(string));
        }

        /// <summary>
        /// A row with the property's name and its value; owner is the item's struct that holds it, or null
        /// </summary>
        private void AddField(TableLayoutPanel table, PropertyInfo property, PropertyInfo owner)
        {
            // For a part of a struct property, the label and box name are the struct property's
            // name, a dot and the part's name.
            var name = owner == null ? property.Name : owner.Name + "." + property.Name;
            var value = property.GetValue(owner == null ? item : owner.GetValue(item));
            var box = new TextBox { Name = name, Width = 360, Text = TypeDescriptor.GetConverter(property.PropertyType).ConvertToString(value) };
            table.Controls.Add(new Label { Text = name, AutoSize = true });
            table.Controls.Add(box);
            fields.Add(Tuple.Create(box, property, owner));
        }

        public void Save()
        {
            foreach (var field in fields)
            {
                object value;
                try
                {
                    // Fields are converted in order, and the first invalid value stops the loop.
                    // Fields before it have already been set on the item, but Save is not called.
                    value = TypeDescriptor.GetConverter(field.Item2.PropertyType).ConvertFromString(field.Item1.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Der Wert '" + field.Item1.Text + "' ist für " + field.Item1.Name + " ungültig!");
                    return;
                }
                if (field.Item3 == null)
                {
                    field.Item2.SetValue(item, value);
                }
                else
                {
                    // The getter returns the struct boxed as a copy. The part is set on that box
                    // and the whole struct is written back; without the last step, the new value
                    // would be lost.
                    object owner = field.Item3.GetValue(item);
                    field.Item2.SetValue(owner, value);
                    field.Item3.SetValue(item, owner);
                }
            }
            // Saved first, and only then is the change passed on to the galleries.
            item.Save();
            CollectionForm.Change(c => c.ChangeObject(item.InventoryNr));
        }
    }
}
