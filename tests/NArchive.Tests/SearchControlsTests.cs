/*
 * Drives the search tabs of the main window against a test archive. MainWindow points
 * Main.temporary at the archive root, opens Form1 and restores the path on Dispose. It also
 * selects a tab, finds controls in the tab or in the window, and clicks labels through the
 * protected OnClick. Each test registers one find in section Rom before the window opens. It then
 * sets the type box and named text boxes, calls the control's Start method by reflection, and
 * reads the result label and the HTML pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NArchiveCoding;
using NArchiveCoding.Tests;
using NArchiveForms;
using NArchiveHTML;
using NewArchive;
using Xunit;

namespace NArchive.Tests
{
    /// <summary>
    /// The main window shown on the archive at root: Main.temporary points there until it is disposed
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        /// <summary>
        /// Captured before the constructor replaces the shared path.
        /// </summary>
        private readonly string before = Main.temporary;
        public readonly Form1 Form;

        public MainWindow(string root)
        {
            // Set before the window is created, so the window opens on the given archive.
            Main.temporary = root;
            Form = new Form1();
            Form.Show();
        }

        /// <summary>
        /// Selects the search tab that holds the control of that type and returns the control
        /// </summary>
        public Control Search(Type control)
        {
            // Takes the first control named after the type. Its parent is cast to a tab page and
            // its grandparent to the tab control, so the casts fail if the control sits deeper.
            Control search = Form.Controls.Find(control.Name, true)[0];
            ((TabControl)search.Parent.Parent).SelectedTab = (TabPage)search.Parent;
            Application.DoEvents();
            return search;
        }

        /// <summary>
        /// The control of that name in the search control, else on the window (the settings)
        /// </summary>
        public T Find<T>(Control search, string name) where T : Control
        {
            // Matches inside the search control come first, and window-wide matches such as the
            // settings follow. First throws if neither has the name.
            return (T)search.Controls.Find(name, true).Concat(Form.Controls.Find(name, true)).First();
        }

        public void Click(Control search, string name)
        {
            // OnClick is protected, so reflection raises a label's Click event, which labels offer
            // no public way to trigger.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Label>(search, name), new object[] { EventArgs.Empty });
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Main.temporary = before;
        }
    }

    /// <summary>
    /// The search tabs of the main window on the test archive (section Rom, entries of every kind)
    /// </summary>
    public class SearchControlsTests : IDisposable
    {
        private readonly TestArchive archive = new TestArchive();
        private readonly MainWindow window;

        public SearchControlsTests()
        {
            // Registered before the window opens, so the searches also see this find of type
            // RIC1.2, described as Tonkrug and located in Xanten.
            archive.Ds.Finds_Register("Rom", new[] { "RIC1.2" }, new[] { "" }, "Hort", "Xanten", "", 2005, "", new BasicLiteratureInfo(), "Tonkrug", "Denar", "");
            window = new MainWindow(archive.Root);
        }

        public void Dispose()
        {
            window.Dispose();
            archive.Dispose();
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first: each child is listed before its own descendants.
            return control.Controls.Cast<Control>().SelectMany(child => Descendants(child).Prepend(child));
        }

        /// <summary>
        /// Searches the type with the text boxes given (name or label, text) and returns the label of the result
        /// </summary>
        private string Search(Control search, string type, params string[] boxes)
        {
            // The type is set first. The boxes then come in pairs of a name or background text
            // followed by the value to enter.
            Descendants(search).OfType<CategoriesInSectionsBox>().Single().Categorie = type;
            for (int i = 0; i < boxes.Length; i += 2)
            {
                Descendants(search).OfType<GeneralTextBox>().Single(box => box.Name == boxes[i] || box.BackgroundText == boxes[i]).StringValue = boxes[i + 1];
            }
            // Start is looked up by name on the concrete type, so this works for any search
            // control that has a public Start.
            search.GetType().GetMethod("Start").Invoke(search, null);
            return window.Find<Label>(search, "mainlabel").Text;
        }

        private string Pages(Control search)
        {
            // Null pages count as an empty string.
            return string.Concat(window.Find<ArchivBrowser>(search, "archivBrowser1").HTMLPages ?? new string[0]);
        }

        [Theory]
        [InlineData(typeof(LiteratureSearchControl), "Coins of the Roman Empire", "author_txt", "matt", "publicationplace_txt", "London")]
        [InlineData(typeof(FindsSearchControl), "Xanten", "Fundbeschreibung", "Tonkrug")]
        [InlineData(typeof(MuseumsSearchControl), "Berlin", "museum_txt", "kabinett", "publications_txt", "Katalog")]
        [InlineData(typeof(ForumsSearchControl), "galba", "forum_txt", "Numisforum", "member_txt", "galba")]
        [InlineData(typeof(OthersSearchControl), "Guss", "kind_txt", "Fälschung")]
        public void EachTabSearchesItsKindByFieldsAndShowsThePagesAsSet(Type control, string shown, params string[] boxes)
        {
            // The window's HTML settings must appear in the page's body and div styles, with each
            // apostrophe encoded as &#39;.
            FM html = window.Find<FM>(window.Form, "html");
            html.HTMLText = "background:beige";
            html.SecondHTMLText = "font-family:'Times New Roman'; color:navy";
            Control search = window.Search(control);
            Assert.Equal("1 Treffer (Seite 1 von 1)", Search(search, "Alle", boxes));
            string pages = Pages(search);
            Assert.Contains(shown, pages);
            Assert.Contains("<body style='background:beige'><div style='font-family:&#39;Times New Roman&#39;; color:navy'>", pages);
        }

        [Fact]
        public void AStartWhileTheSearchRunsStartsNoSecondSearch()
        {
            Control search = window.Search(typeof(ForumsSearchControl));
            Label label = window.Find<Label>(search, "mainlabel");
            string shownByTheSecondStart = null;
            // the second click (or Enter) comes while the first search waits for the window's thread
            search.BeginInvoke((Action)(() =>
            {
                // Posted to the UI thread, this second Start runs while the first search is still
                // in progress. Its empty label shows it began no search of its own.
                search.GetType().GetMethod("Start").Invoke(search, null);
                shownByTheSecondStart = label.Text;
            }));
            // The first search still reports its two hits.
            Assert.Equal("2 Treffer (Seite 1 von 1)", Search(search, "Alle", "forum_txt", "Numisforum"));
            Assert.Equal("", shownByTheSecondStart);
        }

        [Fact]
        public void GeneralSearchFindsTheTextInOneAreaOrInAll()
        {
            Control search = window.Search(typeof(GeneralSearchControl));
            ComboBox area = window.Find<ComboBox>(search, "area_txt");
            // Each area is paired with a term that matches one entry and a text expected on its
            // page; trade is also split at the year 2000.
            foreach (var (name, text, shown) in new[] { ("Handel", "Hess", "A 1"), ("Handel bis 1999", "Hess", "A 1"), ("Handel ab 2000", "CNG", "E 40"), ("Literatur", "mattingly", "London"), ("Funde", "trier", "Schatzfund"), ("Museen", "berlin", "Katalog"), ("Forum", "nero", "Echt?"), ("Sonstige", "guss", "RIC2.5") })
            {
                area.Text = name;
                Assert.Equal("1 Treffer (Seite 1 von 1)", Search(search, "Alle", "description_txt", text));
                Assert.Contains(shown, Pages(search));
            }
            area.Text = "Alle";
            // Across all areas, seven entries carry the type RIC1.2.
            Assert.Equal("7 Treffer (Seite 1 von 1)", Search(search, "Alle", "description_txt", "RIC1.2"));
            // a type with finds and others only: the kinds it has no entries of are left out
            Assert.Equal("2 Treffer (Seite 1 von 1)", Search(search, "RIC2.5", "description_txt", ""));
            Assert.Contains("Trier", Pages(search));
            Assert.Contains("Guss", Pages(search));
        }

        [Fact]
        public void FailedSearchClearsTheHitsBefore()
        {
            foreach (Type control in new[] { typeof(GeneralSearchControl), typeof(TradeSearchControl), typeof(LiteratureSearchControl), typeof(FindsSearchControl), typeof(MuseumsSearchControl), typeof(ForumsSearchControl), typeof(OthersSearchControl) })
            {
                Control search = window.Search(control);
                // a type without entries, and one the section does not know
                foreach (string type in new[] { "RIC1.2a", "RIC9" })
                {
                    // Each round starts with a search that has hits, so the failed search that
                    // follows must clear them.
                    Assert.EndsWith("(Seite 1 von 1)", Search(search, "Alle"));
                    Assert.Equal("Keine Treffer", Search(search, type));
                    // Paging forward after a failed search keeps the no-hits message and shows no
                    // pages.
                    window.Click(search, "next");
                    Assert.Equal("Keine Treffer", window.Find<Label>(search, "mainlabel").Text);
                    Assert.Equal("", Pages(search));
                }
            }
        }
    }
}
