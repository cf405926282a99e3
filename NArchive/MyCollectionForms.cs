using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NArchiveSet;

namespace MyCollection
{
    /// <summary>
    /// "Meine Sammlung": the thumbnails of all items and the totals; the development of the collection opens in its own window
    /// </summary>
    public class CollectionForm : Form
    {
        public CollectionForm()
        {
            Text = Strings.General.MyCollection;
            ClientSize = new Size(800, 480);
            var objects = Main.Sort(Main.GetAllObjects(), SortModes.Inventory);
            var totals = new ObjectCollection(objects);
            var overview = new OverviewBrowser { Name = "overview", Dock = DockStyle.Fill, CollectionObjects = objects };
            var menu = new MenuStrip();
            menu.Items.Add("Entwicklung", null, (sender, e) => ShowDevelopement(objects));
            var status = new Label { Name = "totals", Dock = DockStyle.Bottom, Text = string.Format("{0} Objekte, bezahlt {1:0.00} EUR, Schätzpreis {2:0.00} - {3:0.00} EUR", objects.Count, totals.TotalPayed, totals.LowerTotalEstimate, totals.HigherTotalEstimate) };
            Controls.AddRange(new Control[] { overview, status, menu });
            Shown += (sender, e) => overview.RefreshOverview();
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
        private readonly List<Tuple<TextBox, PropertyInfo, PropertyInfo>> fields = new List<Tuple<TextBox, PropertyInfo, PropertyInfo>>();

        public ObjectForm(string inventoryNr)
        {
            item = CollectionObject.FromInv(inventoryNr);
            Text = inventoryNr;
            ClientSize = new Size(560, 640);
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
            foreach (var property in typeof(CollectionObject).GetProperties().Where(p => p.GetSetMethod() != null))
            {
                if (Editable(property))
                {
                    AddField(table, property, null);
                }
                else if (property.PropertyType.IsValueType)
                {
                    foreach (var part in property.PropertyType.GetProperties().Where(Editable))
                    {
                        AddField(table, part, property);
                    }
                }
            }
            var picturePath = File.Exists(item.FolderPath + "/img.jpg") ? item.FolderPath + "/img.jpg" : item.ThumbPath;
            var picture = new PictureBox { Dock = DockStyle.Top, Height = 200, SizeMode = PictureBoxSizeMode.Zoom, Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(picturePath))) };
            var save = new Button { Name = "save", Text = "Speichern", Dock = DockStyle.Bottom };
            save.Click += (sender, e) => Save();
            Controls.AddRange(new Control[] { table, picture, save });
        }

        private static bool Editable(PropertyInfo property)
        {
            return TypeDescriptor.GetConverter(property.PropertyType).CanConvertFrom(typeof(string));
        }

        /// <summary>
        /// A row with the property's name and its value; owner is the item's struct that holds it, or null
        /// </summary>
        private void AddField(TableLayoutPanel table, PropertyInfo property, PropertyInfo owner)
        {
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
                var value = TypeDescriptor.GetConverter(field.Item2.PropertyType).ConvertFromString(field.Item1.Text);
                if (field.Item3 == null)
                {
                    field.Item2.SetValue(item, value);
                }
                else
                {
                    object owner = field.Item3.GetValue(item);
                    field.Item2.SetValue(owner, value);
                    field.Item3.SetValue(item, owner);
                }
            }
            item.Save();
        }
    }
}
