/*
 * Stores and reloads the archivator's saved data under Main.temporary plus "#archivator": named
 * links in one text file, single objects and lists as folders of text and image files, and
 * category subfolders holding lists. Links keeps one "url|||name" line per link and rewrites the
 * whole file on each change. SingleObject writes an entry's fields as one "<|$§|>"-joined data.txt
 * and reads them back by position. Lists saves a grid on a background thread, one numbered file
 * per row plus thumbnail, colour and picture files, and loads rows until the next number is
 * missing. QuickInfo checks sources against a per-section ".arc-sources" file and shows the result
 * in a message box.
 */
using NArchive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace NArchiveTools
{
    public partial class Archivator : Form
    {
        private void ReloadArchivationView()
        {
            LoadArchivationView();
        }

        /// <summary>
        /// Turns a grid cell value into text, giving an empty string for null so callers can Split
        /// or Trim the result without a null check.
        /// </summary>
        internal static string CellText(object value)
        {
            if (value == null)
                return "";
            else
                return value.ToString();
        }

        public class Register
        {
            public Register(string section)
            {
                
            }
        }

        public class Data
        {
            public Data()
            {
            }

            public class Links
            {
                /// <summary>
                /// Every Links method reads or rewrites this one file; each line is "url|||name",
                /// so the separator must not appear in a URL or name.
                /// </summary>
                private static string path = Main.temporary + "#archivator/linklist";

                /// <summary>
                /// Asks for a name and appends the link only if no link already has that name,
                /// compared case-insensitively. A duplicate shows a message and calls Save again to
                /// re-prompt; it ends when the user enters an unused name or leaves the dialog
                /// without OK.
                /// </summary>
                public static void Save(string url)
                {
                    StringInputForm sif = new StringInputForm();
                    sif.ShowDialog();
                    if (sif.DialogResult != DialogResult.OK || sif.StringText == null)
                        return;
                    string customname = sif.StringText;
                    if (NameExists(customname))
                    {
                        MessageBox.Show("Der Name '" + customname + "' existiert bereits!");
                        Save(url);
                        return;
                    }
                    // Appending leaves existing lines untouched; GetAll sorts by name when
                    // reading, so the file order does not matter.
                    File.AppendAllLines(path, [url + "|||" + customname], System.Text.Encoding.Default);
                }
                /// <summary>
                /// Case-insensitive match, so "Home" and "home" count as the same name.
                /// </summary>
                public static bool NameExists(string name)
                {
                    List<NamedLink> nll = GetAll();
                    if (nll.Count == 0)
                        return false;
                    else
                        return (nll.FindAll(x => x.Name.ToLower() == name.ToLower()).Count > 0);
                }
                /// <summary>
                /// Replaces the whole file with the given list, in the list's order; callers load
                /// with GetAll, change the list and pass it back.
                /// </summary>
                public static void SetAll(List<NamedLink> nl)
                {
                    File.WriteAllLines(path, nl.Select(x => x.Url + "|||" + x.Name), System.Text.Encoding.Default);
                }
                /// <summary>
                /// A missing file gives an empty list. Each line is split on "|||", with part 0 as
                /// the URL and part 1 as the name, so a line without the separator throws when x[1]
                /// is read. The result is sorted by name.
                /// </summary>
                public static List<NamedLink> GetAll()
                {
                    if (!File.Exists(path))
                        return [];
                    List<string[]> ls = [.. (File.ReadAllLines(path, System.Text.Encoding.Default).ToList()).Select(x => x.Split(new[] { "|||" }, StringSplitOptions.None))];
                    List<NamedLink> nl = [.. (ls.Select(x => new NamedLink { Url = x[0], Name = x[1] })).OrderBy(x => x.Name)];
                    return nl;
                }
                public struct NamedLink
                {
                    public string Name { get; set; }
                    public string Url { get; set; }
                }
                /// <summary>
                /// Returns the first link whose name matches case-insensitively. When nothing
                /// matches, Find on this struct list returns a default NamedLink whose Name and Url
                /// are null, and callers test Url for null to detect that.
                /// </summary>
                public static NamedLink Get(string name) 
                {
                    name = name.ToLower();
                    List<NamedLink> nl = GetAll();
                    if (nl.Count == 0)
                        return new NamedLink();
                    else
                        return nl.Find(x => x.Name.ToLower() == name);
                }
                /// <summary>
                /// Returns true once the user confirms, even when no link matches. Remove compares
                /// the struct from Get by value, so it drops the first entry with both the same
                /// name and the same URL.
                /// </summary>
                public static bool Delete(string name)
                {
                    if (MessageBox.Show("Möchten Sie den Link '" + name + "' wirklich entfernen?", "Entfernen?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        List<NamedLink> nl = GetAll();
                        nl.Remove(Get(name));
                        SetAll(nl);
                        return true;
                    }
                    else
                        return false;
                }

                /// <summary>
                /// Returns the new name on success and the old name on cancel. When the new name is
                /// already taken, a message is shown and the method calls itself to ask again.
                /// </summary>
                public static string Rename(string name)
                {
                    StringInputForm sif = new StringInputForm
                    {
                        Text = "Neuer Name für '" + name + "'"
                    };
                    sif.ShowDialog();
                    if (sif.DialogResult != DialogResult.Cancel && sif.StringText != null)
                    {
                        List<NamedLink> nl = GetAll();
                        NamedLink oldValue = nl.Find(x => x.Name.ToLower() == name.ToLower());
                        string newname = sif.StringText;
                        string newname2 = newname.ToLower();
                        NamedLink uf = nl.Find(x => x.Name.ToLower() == newname2);
                        // Find returns a default struct with a null Url when no link has the new
                        // name, so a non-null Url means the name is taken. A new name that differs
                        // from the old one only in case matches the link being renamed.
                        if (uf.Url != null)
                        {
                            MessageBox.Show("Der Name '" + newname + "' existiert bereits!");
                            return Rename(name);
                        }
                        // The struct is removed and a new one added with the same URL, because the
                        // list holds copies; the file is then rewritten with the new entry last.
                        nl.Remove(oldValue);
                        nl.Add(new NamedLink
                        {
                            Name = newname,
                            Url = oldValue.Url
                        });
                        SetAll(nl);
                        return newname;
                    }
                    else
                        return name;
                }
            }
            public class SingleObject
            {
                /// <summary>
                /// Save and Get below produce this result; in the code shown, Get always sets
                /// Successful to true and failures surface as exceptions.
                /// </summary>
                public struct Result
                {
                    public bool Successful {  get; set; }
                    public Synth.Entry Entry { get; set; }
                }
                /// <summary>
                /// Each object is one folder named after the object under "#archivator/sO".
                /// </summary>
                public static bool ObjectExists(string name) 
                {
                    return (Directory.Exists(Main.temporary + "#archivator/sO/" + name));
                }
                public static string GetPathFromName(string name)
                {
                    return Main.temporary + "#archivator/sO/" + name;
                }
                /// <summary>
                /// Writes info.txt from e.Info.ToString(), then data.txt with 17 fields in a fixed
                /// order that Get reads back by index, then downloads each picture URL as 0.jpg,
                /// 1.jpg and so on. A failed download throws and stops the remaining pictures. When
                /// the method returns, the result is always true.
                /// </summary>
                public static bool Save(string name, Synth.Entry e)
                {
                    string sOpath = Main.temporary + "#archivator/sO/" + name + "/";
                    if (!Directory.Exists(sOpath))
                    {
                        Directory.CreateDirectory(sOpath);
                    }
                    File.WriteAllText(sOpath + "info.txt", e.Info.ToString(), System.Text.Encoding.Default);
                    string dataPath = sOpath + "data.txt";
                    // The field order here is the file format: index 0 is Seller, 14 is SourceURL
                    // (also read by QuickInfo.GetSingleObject), 15 is the catalog flag as "1" or
                    // "0", and 16 is Routine.
                    List<string> dataToBeWritten = [];
                    dataToBeWritten.AddRange(
                    [
                        e.Seller,
                        e.Auction,
                        e.Lot,
                        e.Day.ToString(),
                        e.Month.ToString(),
                        e.Year.ToString(),
                        e.Estimate.ToString(),
                        e.Startprice.ToString(),
                        e.Result.ToString(),
                        e.NotSold ? "1" : "0",
                        e.Currency,
                        e.Description,
                        e.Comment,
                        e.Link,
                        e.Info.SourceURL,
                        e.Info.FromCatalogarcchive ? "1" : "0",
                        e.Info.Routine
                    ]);
                    // Field values containing "<|$§|>" would shift every later index when the file
                    // is read.
                    File.WriteAllText(dataPath, string.Join("<|$§|>", dataToBeWritten), System.Text.Encoding.Default);
                    using WebClient client2 = new WebClient();
                    int added = 0;
                    // A null picture array writes no images; the index in each file name restarts
                    // at 0 on every save.
                    if (e.PicturePath != null)
                    {
                        foreach (string s in e.PicturePath)
                        {
                            client2.DownloadFile(s, sOpath + added.ToString() + ".jpg");
                            added++;
                        }
                    }
                    return true;
                }

                /// <summary>
                /// Rebuilds the entry from data.txt by field position, using int.Parse and
                /// double.Parse with the current culture. A missing folder, too few fields or text
                /// that fails to parse throws.
                /// </summary>
                public static Result Get(string name)
                {
                    string sOpath = Main.temporary + "#archivator/sO/" + name + "/";
                    string dataPath = sOpath + "data.txt";
                    string[] content = File.ReadAllText(dataPath, System.Text.Encoding.Default).Split(new string[] { "<|$§|>" }, StringSplitOptions.None);
                    Synth.Entry e = new Synth.Entry
                    {
                        Seller = content[0],
                        Auction = content[1],
                        Lot = content[2],
                        Day = int.Parse(content[3]),
                        Month = int.Parse(content[4]),
                        Year = int.Parse(content[5]),
                        Estimate = double.Parse(content[6]),
                        Startprice = double.Parse(content[7]),
                        Result = double.Parse(content[8]),
                        NotSold = (content[9] == "1"),
                        Currency = content[10],
                        Description = content[11],
                        Comment = content[12],
                        Link = content[13]
                    };
                    Synth.SynthInfo synth = new Synth.SynthInfo
                    {
                        SourceURL = content[14],
                        FromCatalogarcchive = (content[15] == "1"),
                        Routine = content.Length > 16 ? content[16] : content[15]
                    };
                    e.Info = synth;
                    List<string> pics = [];
                    DirectoryInfo di = new DirectoryInfo(sOpath);
                    // Every file in the folder not ending in ".txt" is taken as a picture, so
                    // info.txt and data.txt are skipped and any other file is listed. The order is
                    // whatever the file system enumeration returns.
                    foreach (FileInfo fi in di.EnumerateFiles())
                    {
                        if (!fi.Name.EndsWith(".txt"))
                            pics.Add(fi.FullName);
                    }
                    e.PicturePath = pics.ToArray();
                    return new Result { Entry = e, Successful = true };
                }
                public static bool Delete(string name)
                {
                    if (MessageBox.Show("Möchten Sie das Objekt '" + name + "' wirklich löschen?", "Löschen?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The recursive delete removes data.txt, info.txt and all pictures
                        // together.
                        Directory.Delete(Main.temporary + "#archivator/sO/" + name, true);
                        return true;
                    }
                    else
                        return false;
                }
                /// <summary>
                /// Same flow as Links.Rename, but renaming moves the object's folder. A taken name
                /// re-prompts by recursion, and cancel returns the old name.
                /// </summary>
                public static string RenameObject(string name)
                {
                    StringInputForm sif = new StringInputForm
                    {
                        Text = "Neuer Name für '" + name + "'"
                    };
                    sif.ShowDialog();
                    if (sif.DialogResult != DialogResult.Cancel && sif.StringText != null)
                    {
                        string newname = sif.StringText;
                        if (ObjectExists(newname))
                        {
                            MessageBox.Show("Der Name '" + newname + "' existiert bereits!");
                            return RenameObject(name);
                        }
                        else
                        {
                            Directory.Move(GetPathFromName(name), GetPathFromName(newname));
                        }
                        return newname;
                    }
                    else
                        return name;
                }
            }
            public class Lists
            {
                /// <summary>
                /// Each list is one folder under "#archivator/lists", holding info.txt and files
                /// named 0, 1, 2 and so on, one per grid row.
                /// </summary>
                public static bool ListExists(string name)
                {
                    return (Directory.Exists(Main.temporary + "#archivator/lists/" + name));
                }
                public static string GetPathFromName(string name)
                {
                    return Main.temporary + "#archivator/lists/" + name;
                }
                /// <summary>
                /// Clears the grid, puts the text of info.txt into the label when present, then
                /// adds rows for files 0, 1, 2 and so on, stopping at the first missing number. A
                /// gap in the numbering hides every later row.
                /// </summary>
                public static void LoadListFromPath(string fullpath, DataGridView dgv, Label l)
                {
                    dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    dgv.Rows.Clear();
                    if (File.Exists(fullpath + "/info.txt"))
                        l.Text = File.ReadAllText(fullpath + "/info.txt", System.Text.Encoding.Default);
                    for (int i = 0; i < int.MaxValue; i++)
                    {
                        string path = fullpath + "/" + i.ToString();
                        if (!File.Exists(path))
                        {
                            return;
                        }
                        // Row files are read and written with the File default encoding, unlike
                        // info.txt, which uses Encoding.Default. Each field ends with the
                        // separator, so the split also yields a trailing empty element.
                        string[] file = File.ReadAllText(path).Split(new string[] { "<|$§|>" },StringSplitOptions.None);
                        // Field 1 in the row file is skipped. The picture cell instead gets the
                        // image from "<n>.thumb.bmp", and a missing thumbnail throws. Field 10
                        // becomes a checkbox value that is true unless the text is exactly
                        // "False".
                        int added = dgv.Rows.Add(new object[]
                        {
                            file[0],
                            Image.FromStream(new MemoryStream(File.ReadAllBytes(path + ".thumb.bmp"))),
                            file[2].ToString(),
                            file[3].ToString(),
                            file[4].ToString(),
                            file[5].ToString(),
                            file[6].ToString(),
                            file[7].ToString(),
                            file[8].ToString(),
                            file[9].ToString(),
                            (file[10] != "False"),
                            file[11],
                            file[12],
                            file[13],
                            file[14],
                            file[15],
                        });
                        string colorPath = path + ".color";
                        if (File.Exists(colorPath))
                        {
                            // The file holds A|B|G|R as SaveListToPath writes them. The variables
                            // take those parts in the order A, G, B, R, and FromArgb(A, R, B, G)
                            // puts them back in place. For "255|10|20|30", FromArgb gets alpha
                            // 255, red 30, green 20 and blue 10.
                            string[] colorN = File.ReadAllText(colorPath, System.Text.Encoding.Default).Split(new char[] { '|' });
                            // A malformed colour file is ignored and the row keeps the default
                            // colour.
                            try
                            {
                                int A = int.Parse(colorN[0]);
                                int G = int.Parse(colorN[1]);
                                int B = int.Parse(colorN[2]);
                                int R = int.Parse(colorN[3]);
                                dgv.Rows[added].DefaultCellStyle.BackColor = Color.FromArgb(A, R, B, G);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                public static void LoadList(string name, DataGridView dgv, Label l)
                {
                    LoadListFromPath(Main.temporary + "#archivator/lists/" + name, dgv, l);
                }
                /// <summary>
                /// Saves on a background thread and blocks the caller in a modal L2Form that is
                /// given that thread. Grid rows are copied on the UI thread through Invoke before
                /// any file is written. Row n goes to path/n, with a colour file, downloaded
                /// pictures and a thumbnail beside it.
                /// </summary>
                public static void SaveListToPath(string path, DataGridView dgv, string info, bool topmost)
                {
                    Thread t = new Thread(() =>
                    {
                        IEnumerable<DataGridViewRow> rowlist = new List<DataGridViewRow>();
                        dgv.Invoke(new Action(() =>
                        {
                            rowlist = dgv.Rows.Cast<DataGridViewRow>().ToList();
                        }));
                        int added = 0;
                        // Files are appended to, not replaced. Saving over an existing list folder
                        // adds fields to old row files with the same number, and leftover
                        // higher-numbered rows are still loaded later.
                        Directory.CreateDirectory(path);
                        File.WriteAllText(path + "/info.txt", info, System.Text.Encoding.Default);
                        using WebClient client = new WebClient();
                        foreach (DataGridViewRow row in rowlist)
                        {
                            List<string> paths = [];
                            string currentpath = path + "/" + added.ToString();
                            Color col = row.DefaultCellStyle.BackColor;
                            // A colour is stored only when it is neither all-zero ARGB (an unset
                            // BackColor) nor White, so rows with the default look get no .color
                            // file.
                            if ((col.A != 0 || col.B != 0 || col.R != 0 || col.G != 0) && col != Color.White)
                            {
                                File.WriteAllText(currentpath + ".color", col.A.ToString() + "|" + col.B.ToString() + "|" + col.G.ToString() + "|" + col.R.ToString(), System.Text.Encoding.Default);
                            }
                            // Cells are written in column order. The PicturePath column holds the
                            // local paths downloaded so far for this row, joined by "|". Those
                            // paths are filled only when the Picture column is handled, so the
                            // saved paths are complete only if Picture comes before PicturePath.
                            for (int i = 0; i < row.Cells.Count; i++)
                            {
                                if (i != (int)Synth.ListCollumns.PicturePath)
                                {
                                    string s = "";
                                    if (row.Cells[i].Value != null)
                                    {
                                        s = row.Cells[i].Value.ToString();
                                    }
                                    s ??= "";
                                    File.AppendAllText(currentpath, s + "<|$§|>");
                                }
                                else
                                {
                                    string s = string.Join("|", paths);
                                    File.AppendAllText(currentpath, s + "<|$§|>");
                                }
                                // The PicturePath cell may hold several URLs separated by "|". An
                                // empty or blank cell downloads nothing.
                                if (i == (int)Synth.ListCollumns.Picture)
                                {
                                    int picadded = 0;
                                    string[] pics = CellText(row.Cells[(int)Synth.ListCollumns.PicturePath].Value).Split(new char[] { '|' });
                                    if (pics[0].Trim() != "")
                                    {
                                        foreach (string s in pics)
                                        {
                                            bool loop = true;
                                            // Each picture is retried while the user answers Yes
                                            // after a failure. On No, that picture is skipped and
                                            // picadded stays the same, so the next picture reuses
                                            // its file number.
                                            while (loop)
                                            {
                                                try
                                                {
                                                    string thepath = currentpath + "." + picadded.ToString() + ".jpg";
                                                    client.DownloadFile(s, thepath);
                                                    paths.Add(thepath);
                                                    loop = false;
                                                    picadded++;
                                                }
                                                catch
                                                {
                                                    if (MessageBox.Show("Die Datei \"" + s + "\" konnte nicht heruntergeladen werden. Erneut versuchen?", "Download fehlgeschlagen!", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                                    {
                                                        loop = false;
                                                    }

                                                }
                                            }
                                        }
                                    }

                                    // The cell value must be a Bitmap or the cast throws. Saving
                                    // runs through Invoke on the UI thread that owns the grid's
                                    // image.
                                    Bitmap image = (Bitmap)row.Cells[(int)Synth.ListCollumns.Picture].Value;
                                    dgv.Invoke(new Action(() => image.Save(currentpath + ".thumb.bmp")));
                                }

                            }
                            // The row number increases once per grid row, keeping file numbers
                            // contiguous from 0 as LoadListFromPath needs.
                            added++;
                        }
                    })
                    {
                        IsBackground = true
                    };
                    t.Start();
                    L2Form l2 = new L2Form("Speichere Liste... Bitte warten!",
                        t,
                        topmost);
                    l2.ShowDialog();
                }

                public static void SaveList(string name, DataGridView dgv, string info, bool topmost)
                {
                    SaveListToPath(GetPathFromName(name), dgv, info, topmost);
                }


                public static bool DeleteList(string name)
                {
                    if (MessageBox.Show("Möchten Sie die Liste '" + name + "' wirklich löschen?", "Löschen?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Directory.Delete(Main.temporary + "#archivator/lists/" + name, true);
                        return true;
                    }
                    else
                        return false;
                }

                public static string RenameList(string name)
                {
                    StringInputForm sif = new StringInputForm
                    {
                        Text = "Neuer Name für '" + name + "'"
                    };
                    sif.ShowDialog();
                    if (sif.DialogResult != DialogResult.Cancel && sif.StringText != null)
                    {
                        string newname = sif.StringText;
                        if (ListExists(newname))
                        {
                            MessageBox.Show("Der Name '" + newname + "' existiert bereits!");
                            return RenameList(name);
                        }
                        else
                        {
                            Directory.Move(GetPathFromName(name), GetPathFromName(newname));

                        }
                        return newname;
                    }
                    else
                        return name;
                }
            }
            public class CategorizedLists
            {
                /// <summary>
                /// Each subfolder of "#archivator/arclists" is one category. The folder must exist,
                /// otherwise enumeration throws.
                /// </summary>
                public static List<string> GetAllCategories()
                {
                    List<string> cats = [];
                    DirectoryInfo di = new DirectoryInfo(Main.temporary + "#archivator/arclists");
                    foreach (DirectoryInfo subdi in di.EnumerateDirectories())
                        cats.Add(subdi.Name);
                    return cats;
                }
                public static bool ListExists(string name, string cat)
                {
                    return (Directory.Exists(GetPathFromName(name, cat)));
                }
                public static string GetPathFromName(string name, string cat)
                {
                    return Main.temporary + "#archivator/arclists/" + cat + "/" + name;
                }
                /// <summary>
                /// Category lists use the same row-file format as Lists, only under
                /// arclists/&lt;cat&gt;/&lt;name&gt;, so loading and saving go through the Lists
                /// path methods.
                /// </summary>
                public static void LoadList(string name, string cat, DataGridView dgv, Label l)
                {
                    Lists.LoadListFromPath(GetPathFromName(name, cat), dgv, l);
                }
                public static void SaveList(string name, string cat, DataGridView dgv, string info, bool topmost)
                {
                    Directory.CreateDirectory(GetPathFromName(name, cat));
                    Lists.SaveListToPath(GetPathFromName(name, cat), dgv, info, topmost);
                }

                public static bool DeleteList(string name, string cat)
                {
                    if (MessageBox.Show("Möchten Sie die Liste '" + name + "' in '" + cat +"' wirklich löschen?", "Löschen?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Directory.Delete(GetPathFromName(name, cat), true);
                        return true;
                    }
                    else
                        return false;
                }

                /// <summary>
                /// Renames only inside the same category. The clash check and the move both use
                /// cat, and a taken name re-prompts by recursion.
                /// </summary>
                public static string RenameList(string name, string cat)
                {
                    StringInputForm sif = new StringInputForm
                    {
                        Text = "Neuer Name für '" + name + "'"
                    };
                    sif.ShowDialog();
                    if (sif.DialogResult != DialogResult.Cancel && sif.StringText != null)
                    {
                        string newname = sif.StringText;
                        if (ListExists(newname, cat))
                        {
                            MessageBox.Show("Der Name '" + newname + "' existiert bereits!");
                            return RenameList(name, cat);
                        }
                        else
                        {
                            Directory.Move(GetPathFromName(name, cat), GetPathFromName(newname, cat));

                        }
                        return newname;
                    }
                    else
                        return name;
                }
            }
            public class QuickInfo
            {
                /// <summary>
                /// Counts how many row files in the list folder have a Source field that is a whole
                /// line of the section's ".arc-sources" file. The match is exact and
                /// case-sensitive, and a missing sources file counts every row as unused. Counting
                /// stops at the first missing row number, as in LoadListFromPath.
                /// </summary>
                public static void GetList(string section, string path)
                {
                    string info = File.ReadAllText(path + "/info.txt", System.Text.Encoding.Default);
                    string[] sources = [];
                    if (File.Exists(Main.temporary + "#archivator/" + section + ".arc-sources"))
                        sources = File.ReadAllLines(Main.temporary + "#archivator/" + section + ".arc-sources", System.Text.Encoding.Default);
                    int usedsources = 0;
                    int unusedsources = 0;
                    for (int i = 0; i < int.MaxValue; i++)
                    {
                        string path2 = path + "/" + i.ToString();
                        if (!File.Exists(path2))
                        {
                            break;
                        }
                        string[] file = File.ReadAllText(path2).Split(new string[] { "<|$§|>" }, StringSplitOptions.None);
                        // The Source column index is used here to read a field from the raw row
                        // file. This only works while the saved fields keep the grid's column
                        // order.
                        string source = file[(int)Synth.ListCollumns.Source];
                        if (sources.Contains(source))
                        {
                            usedsources++;
                        }
                        else
                        {
                            unusedsources++;
                        }
                    }
                    MessageBox.Show(
                        "Info der Liste: \"" + info + "\"" +
                            Environment.NewLine + Environment.NewLine + Environment.NewLine +
                        usedsources + " der Quellen in der Liste wurden in " + section + " bereits verwendet."
                            + Environment.NewLine + Environment.NewLine +
                        "Bitte beachten Sie, dass manche Quellen mit mehr als einem Eintrag assoziiert werden können." +
                            Environment.NewLine + Environment.NewLine + Environment.NewLine +
                        unusedsources + " der Quellen wurden in " + section + " nicht gefunden."
                            + Environment.NewLine + Environment.NewLine +
                        "Dies bedeutet nicht automatisch, dass die Quelle nicht vorkommt oder die entsprechenden Daten noch nicht archiviert wurden.");
                }

                /// <summary>
                /// Reads field 14 of data.txt, the SourceURL written by SingleObject.Save, and
                /// reports whether that exact string is a line in the section's ".arc-sources"
                /// file.
                /// </summary>
                public static void GetSingleObject(string section, string path)
                {
                    string[] file = File.ReadAllText(path + "/data.txt", System.Text.Encoding.Default).Split(new string[] { "<|$§|>" }, StringSplitOptions.None);
                    StringBuilder sb = new StringBuilder();
                    string source = file[14];
                    sb.Append("Quelle: \"" + source + "\"" + Environment.NewLine + Environment.NewLine);
                    if (File.Exists(Main.temporary + "#archivator/" + section + ".arc-sources") &&
                        File.ReadAllLines(Main.temporary + "#archivator/" + section + ".arc-sources", System.Text.Encoding.Default).Contains(source))
                    {
                        sb.Append(
                        "Diese Quelle wurde in " + section + " bereits verwendet!" + Environment.NewLine + Environment.NewLine +
                        "Bitte beachten Sie, dass manche Quellen mit mehr als einem Eintrag assoziiert werden können.");
                    }
                    else
                    {
                        sb.Append("Diese Quelle wurde in " + section + " nicht gefunden!" + Environment.NewLine + Environment.NewLine +
                            "Dies bedeutet nicht automatisch, dass die Quelle nicht vorkommt " +
                            "oder die entsprechenden Daten noch nicht archiviert wurden. ");
                    }
                    MessageBox.Show(sb.ToString());
                }
                /// <summary>
                /// True only when the sources file exists and one whole line equals the URL
                /// exactly. The file is read again on every call.
                /// </summary>
                public static bool SourceUsed(string url, string section)
                {
                    if (File.Exists(Main.temporary + "#archivator/" + section + ".arc-sources") &&
                        File.ReadAllLines(Main.temporary + "#archivator/" + section + ".arc-sources", System.Text.Encoding.Default).Contains(url))
                    {
                        return true;
                    }
                    return false;
                }

            }
        }
    }
}
