using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NArchiveCoding;
using NArchiveForms;
using NArchiveTools;
using Xunit;

namespace NArchive.Tests
{
    /// <summary>
    /// The tools of the Extras menu on an archive of section "Rom" (type Aug1) and "Gallien" (type G1, no trade)
    /// </summary>
    public class ToolsTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "narchive-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly string before = Main.temporary;
        private readonly DataSetting ds;

        public ToolsTests()
        {
            Directory.CreateDirectory(root);
            ds = new DataSetting(root);
            foreach (string section in new[] { "Rom", "Gallien" })
            {
                ds.AddSection(section);
                ds.AddCategorie(section, "Kaiser");
            }
            ds.AddType("Rom", "Aug1", "Kaiser", "", "");
            ds.AddType("Gallien", "G1", "Kaiser", "", "");
            Main.temporary = root;
        }

        public void Dispose()
        {
            Main.temporary = before;
            Directory.Delete(root, true);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private FurtherInfo RunIntegrator(string section)
        {
            using (var form = new DBIntegrator())
            {
                form.Show();
                Find<ArchivSectionsBox>(form, "archivSectionsBox1").Section = section;
                Find<ArchivSectionsBox>(form, "archivSectionsBox2").Section = section;
                Find<CheckBox>(form, "checkBox2").Checked = true;
                Find<CheckBox>(form, "checkBox4").Checked = false;
                Find<Button>(form, "button1").PerformClick();
                Find<Button>(form, "button2").PerformClick();
                form.Close();
            }
            return new FurtherCoinInfo(section, section == "Rom" ? "Aug1" : "G1").Information;
        }

        [Fact]
        public void IntegratorFillsFurtherInfoAndOriginsOnceAndNoMore()
        {
            new DataSetting.GeneralInfo(root, "Rom").Trade = new List<TInfoTrade> { new TInfoTrade { Abbreviation = "Kü", Seller = "Künker", Description = "" } };
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "a.jpg" }, "Künker", "Auktion 300", "12", 2018, 5, 3, 500, 400, 650, "EUR", false, "", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "b.jpg" }, "", "A 5", "3", 2019, 1, 1, 0, 0, 0, "EUR", false, "", "Denar", "");
            ds.Trade_Register("Rom", new[] { "Aug1" }, new[] { "" }, "Gorny", "A 20", "5", 2020, 6, 10, 0, 0, 0, "EUR", false, "", "ohne Bild", "");
            ds.Museums_Register("Rom", new[] { "Aug1" }, new[] { "m.jpg" }, "Louvre", "Paris", new GeneralPublication[0], "", "", "");
            foreach (string picture in new[] { "a.jpg", "m.jpg" })
            {
                File.WriteAllText(root + "Rom/Pictures/" + picture, "");
            }
            FurtherInfo first = RunIntegrator("Rom");
            Assert.Equal(new[] { "Kü 300, 12", " A 5, 3" }, first.Trade);
            Assert.Equal(new[] { "Louvre" }, first.Museums);
            Assert.Equal(1000d, first.Rarity);
            Assert.Equal("Künker Auktion 300, 12  (2018)", new PictureAttributes(root + "Rom/Pictures/a.jpg").Origin);
            Assert.Equal("(Museum/Sammlung: Louvre, Paris)", new PictureAttributes(root + "Rom/Pictures/m.jpg").Origin);

            FurtherInfo second = RunIntegrator("Rom");
            Assert.Equal(first.Trade, second.Trade);
            Assert.Equal(first.Museums, second.Museums);
            Assert.Equal(first.Rarity, second.Rarity);
        }

        [Fact]
        public void IntegratorGivesRarityZeroInASectionWithoutTrade()
        {
            FurtherInfo info = RunIntegrator("Gallien");
            Assert.Equal(0d, info.Rarity);
            Assert.Empty(info.Trade);
        }
    }
}
