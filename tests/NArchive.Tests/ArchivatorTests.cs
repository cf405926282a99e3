using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LotRecords;
using NArchiveCoding;
using NArchiveTools;
using Xunit;

namespace NArchive.Tests
{
    /// <summary>
    /// Archivator on an archive with section "Rom" (category "Kaiser", type "Aug1"), asking the stand-in record service
    /// </summary>
    public class ArchivatorTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "narchive-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly string before = Main.temporary;
        private readonly LotRecordsService service = new LotRecordsService(AppDomain.CurrentDomain.BaseDirectory, 0);
        private readonly Archivator form;
        private readonly Dictionary<Type, Action<Form>> answers = new Dictionary<Type, Action<Form>>();
        private readonly List<string> messages = new List<string>();
        private readonly System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 };

        public ArchivatorTests()
        {
            Directory.CreateDirectory(root + "#archivator");
            var ds = new DataSetting(root);
            ds.AddSection("Rom");
            ds.AddCategorie("Rom", "Kaiser");
            ds.AddType("Rom", "Aug1", "Kaiser", "", "");
            File.WriteAllText(root + "#archivator/server", service.Address);
            Main.temporary = root;
            // answers the windows opened modally: a message box is noted and confirmed, a dialog is filled by its answer and confirmed
            answering.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        messages.Add((string)text.GetValue(open));
                    else if (answers.ContainsKey(open.GetType()))
                        answers[open.GetType()](open);
                    else
                        continue;
                    open.DialogResult = open is ListFilterForm || open is ListArchivator || text == null ? DialogResult.OK : DialogResult.Yes;
                }
            };
            answering.Start();
            form = new Archivator();
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            answering.Dispose();
            form.Close();
            form.Dispose();
            service.Dispose();
            Main.temporary = before;
            Directory.Delete(root, true);
        }

        private void Answer<T>(Action<T> answer) where T : Form
        {
            answers[typeof(T)] = f => answer((T)f);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(Archivator).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        private void Click(string handler)
        {
            typeof(Archivator).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        private DataGridView Grid => Field<DataGridView>("dataGridView1");

        private string[] Column(Archivator.Synth.ListCollumns column)
        {
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[(int)column].Value)).ToArray();
        }

        /// <summary>
        /// Lists the lots of the routine (or of the list pages at the URL) over the IDs, as "Suchen" does, and waits for the end
        /// </summary>
        private void Search(string routineOrUrl, int from, int to, string term = "")
        {
            bool byRoutine = !routineOrUrl.StartsWith("http");
            Field<RadioButton>("radioButton2").Checked = byRoutine;
            Field<RadioButton>("radioButton1").Checked = !byRoutine;
            Field<ComboBox>("comboBox1").Text = byRoutine ? routineOrUrl : "";
            Field<TextBox>("textBox2").Text = byRoutine ? "" : routineOrUrl;
            Field<TextBox>("txt_suchbegriff").Text = term;
            Field<NumericUpDown>("numericUpDown1").Value = from;
            Field<NumericUpDown>("numericUpDown2").Value = to;
            Click("button1_Click");
            while (form.sy.ListingIsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        [Fact]
        public void SearchByRoutineFillsTheGridWithTheLotsOfTheIDs()
        {
            Assert.Equal(new[] { "nummus", "moneta" }, (string[])Field<ComboBox>("comboBox1").DataSource);
            Search("nummus", 101, 102);
            Assert.Equal(new[] { "1", "2", "3", "1", "2" }, Column(Archivator.Synth.ListCollumns.LotNumber));
            DataGridViewRow first = Grid.Rows[0];
            Assert.Equal(new object[] { "Nummus Auktionen", "Auktion 101", "1", "12-3-2021", 300d, 200d, 420d, "EUR", false, "Augustus, Denar, Lugdunum" },
                first.Cells.Cast<DataGridViewCell>().Skip(2).Take(10).Select(c => c.Value).ToArray());
            Assert.Equal(service.Address + "/pictures/a.jpg|" + service.Address + "/pictures/b.jpg", first.Cells[(int)Archivator.Synth.ListCollumns.PicturePath].Value.ToString());
            Assert.Equal("https://nummus.example/auction/101/lot/1", first.Cells[(int)Archivator.Synth.ListCollumns.Source].Value);
            Assert.Equal(48, ((Bitmap)first.Cells[(int)Archivator.Synth.ListCollumns.Picture].Value).Width);
            Assert.True(Grid.Rows[1].Cells[(int)Archivator.Synth.ListCollumns.Unsold].Value is true);
            Assert.Equal("5", Field<Label>("label2").Text);

            Search("nummus", 101, 102, "Denar, Lugdunum");
            Assert.Equal(new[] { "Augustus, Denar, Lugdunum", "Tiberius, Denar, Lugdunum" }, Column(Archivator.Synth.ListCollumns.ShortDescription));
        }
    }
}
