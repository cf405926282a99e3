/*
 * Manages the grid of auction rows on the archivator form and the menus and records around it.
 * Saved links and single lists are turned into menus with rename, load and delete actions. Rows
 * can be referenced, filtered, edited and archived into a section. Archiving runs `archivate`,
 * which processes a snapshot of the grid on a background thread while a modal wait dialog is
 * shown. It then applies row marks and deletions, appends the used sources, and writes a record
 * folder under `Main.temporary + "#archivator/arcinfo/"` that `LoadArchivationView` lists in
 * `dataGridView2`. Several actions refuse to start while `sy.ListingIsAlive` reports a running
 * listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using NArchive;
using System.Threading;
using System.Diagnostics;

namespace NArchiveTools
{
    public partial class Archivator : Form
    {
        /// <summary>
        /// Rebuilds the links menu from `Data.Links.GetAll()`. Each link becomes a submenu entry
        /// whose own children rename, load and delete that link. The menu is cleared first, so
        /// calling this again never duplicates entries.
        /// </summary>
        public void UpdateLinks()
        {
            linksToolStripMenuItem.DropDownItems.Clear();

            // Only the presence of the linklist file is checked here. If it is missing, the method
            // returns with the menu already cleared and empty.
            string p = Main.temporary + "#archivator/linklist";
            if (!File.Exists(p))
                return;

            // Since C# 5 each foreach iteration has its own `di`, so every click handler below
            // acts on the link of its own menu entry.
            foreach (Data.Links.NamedLink di in Data.Links.GetAll())
            {
                ToolStripMenuItem rename = new ToolStripMenuItem();
                rename.Name = "umbenennenToolStripMenuItem";
                rename.Size = new System.Drawing.Size(152, 22);
                rename.Text = "Umbenennen";
                // The whole menu is rebuilt only when the returned name differs from the old one.
                // An unchanged name, for example after a cancelled rename, leaves the menu as it
                // is.
                rename.Click += (sender2, e2) =>
                {
                    if (Data.Links.Rename(di.Name) != di.Name)
                        UpdateLinks();
                };

                ToolStripMenuItem load = new ToolStripMenuItem();
                load.Name = "ladenToolStripMenuItem";
                load.Size = new System.Drawing.Size(152, 22);
                load.Text = "Laden";
                load.Click += (sender2, e2) =>
                {
                    // The link is fetched again by name at click time rather than taken from `di`.
                    // A link whose `Url` comes back null navigates nowhere and leaves the address
                    // box untouched.
                    Data.Links.NamedLink nl = Data.Links.Get(di.Name);

                    if (nl.Url != null)
                    {
                        textBox1.Text = nl.Url;
                        webBrowser1.Navigate(nl.Url);
                    }
                };

               

                ToolStripMenuItem del = new ToolStripMenuItem();
                del.Name = "löschenToolStripMenuItem";
                del.Size = new System.Drawing.Size(152, 22);
                del.Text = "Löschen";
                del.Click += (sender2, e2) =>
                {
                    // Only this entry is removed, without a rebuild. `RemoveByKey` finds it
                    // because `item.Name` is set to the link name below.
                    if (Data.Links.Delete(di.Name))
                        linksToolStripMenuItem.DropDownItems.RemoveByKey(di.Name);
                };

                ToolStripMenuItem item = new ToolStripMenuItem();
                item.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    rename,
                    load,
                    del      
                });
                // `Name` is the lookup key for `RemoveByKey` in the delete handler. `Text` only
                // adds quotes for display, e.g. a link "Foo" shows as 'Foo'.
                item.Name = di.Name;
                item.Size = new System.Drawing.Size(152, 22);
                item.Text = "'"+ di.Name + "'";

                linksToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { item });
            }
        }

        /// <summary>
        /// Rebuilds the single-lists menu with one entry per subdirectory of `"#archivator/lists"`,
        /// using the directory name as the list name. `EnumerateDirectories` throws
        /// `DirectoryNotFoundException` if that folder does not exist.
        /// </summary>
        public void UpdateSingleLists()
        {
            einzellisten.DropDownItems.Clear();
            DirectoryInfo di = new DirectoryInfo(Main.temporary + "#archivator/lists");
            
                // `list` is a fresh variable per iteration, so each handler keeps the directory of
                // its own menu entry.
                foreach (DirectoryInfo list in di.EnumerateDirectories())
                {
                    {
                        ToolStripMenuItem rename = new ToolStripMenuItem();
                        rename.Name = "umbenennenToolStripMenuItem";
                        rename.Size = new System.Drawing.Size(152, 22);
                        rename.Text = "Umbenennen";
                        rename.Click += (sender2, e2) =>
                        {
                            // As with links, the menu is rebuilt only when the name really
                            // changed.
                            if (Data.Lists.RenameList(list.Name) != list.Name)
                            {
                                UpdateSingleLists();
                            }
                        };

                        ToolStripMenuItem load = new ToolStripMenuItem();
                        load.Name = "ladenToolStripMenuItem";
                        load.Size = new System.Drawing.Size(152, 22);
                        load.Text = "Laden";
                        load.Click += (sender2, e2) =>
                        {
                            // Loading fills `dataGridView1` with the list's rows and passes
                            // `label4`, which other handlers read as the current section name.
                            Data.Lists.LoadList(list.Name, dataGridView1, label4);
                        };

                        ToolStripMenuItem del = new ToolStripMenuItem();
                        del.Name = "löschenToolStripMenuItem";
                        del.Size = new System.Drawing.Size(152, 22);
                        del.Text = "Löschen";
                        del.Click += (sender2, e2) =>
                        {
                            // Removes just this entry by key, which matches `item.Name =
                            // list.Name` set further down.
                            if (Data.Lists.DeleteList(list.Name))
                                einzellisten.DropDownItems.RemoveByKey(list.Name);
                        };

                        List<ToolStripItem> thisSectionsProj = new List<ToolStripItem>();

                        // Builds one child entry per section from `Main.GetSections()`. Clicking
                        // an entry passes that section and the list's path (resolved by name at
                        // click time) to `Data.QuickInfo.GetList`.
                        foreach (string section in Main.GetSections())
                        {
                            ToolStripMenuItem stri = new ToolStripMenuItem();
                            stri.Name = section;
                            stri.Size = new System.Drawing.Size(152, 22);
                            stri.Text = section;
                            stri.Click += (object sender, EventArgs e) =>
                            {
                                Data.QuickInfo.GetList(section, Data.Lists.GetPathFromName(list.Name));
                            };

                            thisSectionsProj.Add(stri);
                        }

                        // Groups the per-section entries under a single "Mit Sektion abgleichen"
                        // submenu, which becomes the fourth action of the list entry.
                        ToolStripMenuItem inThisProj = new ToolStripMenuItem();
                        inThisProj.DropDownItems.AddRange(thisSectionsProj.ToArray());
                        inThisProj.Name = "zuProjektStripMenuItem";
                        inThisProj.Size = new System.Drawing.Size(152, 22);
                        inThisProj.Text = "Mit Sektion abgleichen";

                        ToolStripMenuItem item = new ToolStripMenuItem();
                        item.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                rename, load,
                                del,inThisProj
                            });
                        item.Name = list.Name;
                        item.Size = new System.Drawing.Size(152, 22);
                        item.Text = "'" + list.Name + "'";

                        

                        einzellisten.DropDownItems.AddRange(new ToolStripItem[] { item });
                    }
                
            };
        }

        private void button2_Click_2(object sender, EventArgs e)
        {
            // Moves the embedded browser one step forward in its history.
            webBrowser1.GoForward();
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Only Enter navigates; every other key is typed normally.
            if (e.KeyChar == 13)
            {
                webBrowser1.Navigate(textBox1.Text);
                // `Info` is copied to a local, its `SourceURL` cleared and then assigned back, so
                // the change reaches `currentEntry` through the `Info` setter. The entry no longer
                // claims the previous source address after manual navigation.
                Synth.SynthInfo info = currentEntry.Info;
                info.SourceURL = null;
                currentEntry.Info = info;

                // Marks Enter as handled so the text box does not process the character further.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Saves the current grid as a named list, either plain or inside a category, as chosen in
        /// `SaveListForm`. After saving, the matching menu is rebuilt.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            
            SaveListForm slf = new SaveListForm();

            if (slf.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string listname = slf.ListName;

            // An empty name is rejected with the same "already exists" message as a taken name.
            // The existence check uses the category store when `SaveInCategorie` is set, otherwise
            // the plain list store.
            if (listname == "" || (slf.SaveInCategorie ? Data.CategorizedLists.ListExists(listname, slf.ListCategorie) : Data.Lists.ListExists(listname)))
            {
                System.Windows.Forms.MessageBox.Show("Der Name '" + listname + "' existiert bereits!");
                // Reopens the dialog by calling itself. The `return` stops the outer call from
                // going on with the rejected name; each rejected attempt adds one nested call.
                button4_Click(sender, e);
                return;
            }

            // This check comes after the name dialog, so the user names the list before learning
            // that a running listing blocks the save.
            if (sy.ListingIsAlive)
            {
                System.Windows.Forms.MessageBox.Show("Der vorausgehende Vorgang muss erst abgeschlossen werden!");
                return;
            }

            // The section stored with the list is whatever `label4` currently shows, e.g. the
            // section set by `LoadList`.
            string Section = label4.Text;

            if (slf.SaveInCategorie)
            {
                Data.CategorizedLists.SaveList(listname, slf.ListCategorie, dataGridView1, Section, TopMost);
                UpdateCatLists();
            }
            else
            {
                Data.Lists.SaveList(listname, dataGridView1, Section, TopMost);
                UpdateSingleLists();
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Looks up an entry for the address in `textBox1`. A null `PicturePath` is treated as
            // "nothing found" and leaves the form unchanged.
            Synth.Entry entr = sy.GetEntry(textBox1.Text);

            if (entr.PicturePath == null)
                return;

            SetEntrys(entr);
        }



        private void button7_Click(object sender, EventArgs e)
        {
            RegisterSingle();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Cancelling needs a running listing and a Yes answer. The status label changes only
            // when `AbortListing` returns true.
            if (sy.ListingIsAlive)
            {
                if (System.Windows.Forms.MessageBox.Show("Wollen Sie den laufenden Vorgang wirklich abbrechen?", "Abbruch?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (sy.AbortListing())
                    {
                        label5.Text = "Vorgang abgebrochen";
                    }
                }
            }
        }

        private void button5_Click_1(object sender, EventArgs e)
        {
            // Saves `currentEntry` as a named single object. A cancelled dialog or a null name
            // stops before anything is written.
            StringInputForm S = new StringInputForm();

            if (S.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string name = S.StringText;

            if (name == null)
                return;

            // Copies the control values into `currentEntry` first, so the save stores what the
            // user sees. `DisposeCurrentInfo` runs last, after the entry has been saved and the
            // object menu refreshed.
            SetControlToCurrent();

            Data.SingleObject.Save(name, currentEntry);

            UpdateObjects();

            DisposeCurrentInfo();
        }

        void searchList()
        {
            // Only one listing may run at a time; a second start is refused with a message.
            if (sy.ListingIsAlive)
            {
                System.Windows.Forms.MessageBox.Show("Der aktuelle Suchvorgang muss erst beendet werden!");
                return;
            }
            else
            {
                // `radioButton2` selects routine-based listing using `comboBox1`'s text; otherwise
                // listing starts from the address in `textBox2`. Both use the search term and the
                // two numeric limits, cast from decimal to int, which truncates.
                if (radioButton2.Checked)
                    sy.StartListingEntriesByRoutine(comboBox1.Text,txt_suchbegriff.Text, (int)numericUpDown1.Value, (int)numericUpDown2.Value);
                else
                {
                    sy.StartListingEntriesByURL(textBox2.Text, txt_suchbegriff.Text, (int)numericUpDown1.Value, (int)numericUpDown2.Value);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            searchList();
        }

        private void button8_Click_1(object sender, EventArgs e)
        {
            if (sy.ListingIsAlive)
            {
                System.Windows.Forms.MessageBox.Show("Der vorausgehende Vorgang muss erst abgeschlossen werden!");
                return;
            }

            // Collects each row's short description in grid order. `ListArcHelper` returns `Data`
            // aligned to the same order, so `arch.Data[i]` belongs to row `i` below.
            List<string> descriptions = new List<string>();

            foreach (DataGridViewRow dgvr in dataGridView1.Rows)
            {
                descriptions.Add((string)dgvr.Cells[(int)Synth.ListCollumns.ShortDescription].Value);
            }

            ListArcHelper arch = new ListArcHelper(descriptions);
            
            if (arch.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Per-row mode: a blank reference number becomes `arch.DefaultValue`. Otherwise,
                // when `Predicate` is set, the `Predicate` entry with the same `UniqueRef` as the
                // row supplies its `PrefixRef`, which is prepended. For example, prefix "AB-" and
                // number "12" give "AB-12".
                if (!arch.OnlyOneReference)
                {

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        string res = arch.Data[i][(int)ListRefHelper.References.RefernzNr];

                        if (res.Trim() == "")
                        {
                            res = arch.DefaultValue;
                        }
                        else
                        {
                            if (arch.Predicate != null)
                                res = arch.Predicate.Find(x => x[(int)ListRefHelper.References.UniqueRef]
                                    == arch.Data[i][(int)ListRefHelper.References.UniqueRef])[(int)ListRefHelper.References.PrefixRef] + res;
                        }
                        dataGridView1.Rows[i].Cells[(int)Archivator.Synth.ListCollumns.Reference].Value = res;
                    }
                }
                else
                {
                    // Single mode writes the same `SingleReference` into every row.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].Cells[(int)Archivator.Synth.ListCollumns.Reference].Value = arch.SingleReference;
                    }
                }   
            }
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // Does nothing when no listing is running.
            if (!sy.ListingIsAlive)
                return;

            // A true result from `PauseOrRestartListing` shows the pause symbol and "Vorgang
            // läuft"; false shows the play symbol and "Vorgang pausiert". The button therefore
            // always offers the opposite action.
            if (sy.PauseOrRestartListing())
            {
                button10.Text = "||";
                label5.Text = "Vorgang läuft";
            }
            else
            {
                button10.Text = "▷";
                label5.Text = "Vorgang pausiert";
            }
        }

        private void btn_start_archiv_Click(object sender, EventArgs e)
        {
            string section = archivSectionsBox2.Section;

            if (sy.ListingIsAlive)
            {
                System.Windows.Forms.MessageBox.Show("Der vorausgehende Vorgang muss erst abgeschlossen werden!");
                return;
            }

            
            // Prefills the archiving dialog with the section from `archivSectionsBox2` and
            // conservative defaults: no new types, no default reference for empty ones, duplicate
            // sources refused, warnings on.
            ListArchivator box = new ListArchivator();

            box.Section = archivSectionsBox2.Section;

            box.CreateNewTypes = false;
            box.SetEmptyTodefault = false;
            box.DuplicateSourcesAllowed = false;
            box.DuplicateSourcesWarning = true;
            
            if (box.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Arguments follow `archivate`'s parameter order. `SetEmptyTodefault` is the last
                // one and arrives as `withoutRefOnDef`.
                archivate(box.Section, box.CreateNewTypes, box.NewCategorie, box.DefaultRefValue, 
                    box.DuplicateSourcesAllowed, box.DuplicateSourcesWarning, box.MarkArchivated, 
                    box.RemoveArchivated, box.DeleteWithoutReference, box.SetEmptyTodefault);
            }
            
        }


        /// <summary>
        /// Refills `dataGridView2` with one row per record folder in `"#archivator/arcinfo/"`. Each
        /// folder must contain arc (at least 2 lines), set (at least 7 lines), comment, info,
        /// sources and nsources, or the read throws. Both `ListArchivationView` and
        /// `SingleArchivationView` write these files.
        /// </summary>
        public void LoadArchivationView()
        {
            dataGridView2.Rows.Clear();
            
            foreach (var folder in new DirectoryInfo(Main.temporary + "#archivator/arcinfo/").EnumerateDirectories())
            {
                string arcinfoDir = folder.FullName +"/";

                string[] arc = File.ReadAllLines(arcinfoDir+"arc", Encoding.Default);

                string section = arc[0];
                string cat = arc[1];

                string[] set = File.ReadAllLines(arcinfoDir+"set", Encoding.Default);

                // Reads indexes 0 to 6 of "set", matching the order `ListArchivationView` writes.
                // Its eighth line (the empty-to-default flag) is not shown in this view.
                string createNew = set[0];
                string defRef = set[1];
                string dupsAllowed = set[2];
                string dupsWarn = set[3];
                string mark = set[4];
                string dele = set[5];
                string woref = set[6];

                string comment = File.ReadAllText(arcinfoDir + "comment", Encoding.Default);
                string info = File.ReadAllText(arcinfoDir + "info", Encoding.Default);

                // The empty "sO" file written by `SingleArchivationView` marks a single-object
                // record. Only its presence is checked.
                bool singleObj = File.Exists(arcinfoDir + "sO");

                string[] sources = File.ReadAllLines(arcinfoDir + "sources", Encoding.Default);
                string[] nSources = File.ReadAllLines(arcinfoDir + "nsources", Encoding.Default);

                string time = "";

                try
                {
                    // The folder name is a UTC FILETIME written by the record methods, shown here
                    // in local time as e.g. "05.03.2020 14:07:09". A non-numeric folder name
                    // leaves the time cell empty instead of stopping the load.
                    time = DateTime.FromFileTimeUtc(long.Parse(folder.Name)).ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss");
                }
                catch
                {
                }

            
                // Value order must match the column order of `dataGridView2`. The list/single
                // column shows "True" for list archivings. Sources are joined with "|", so three
                // sources appear as "a|b|c".
                dataGridView2.Rows.Add(new object[]{
                time,
                    section,
                    cat,
                    (!singleObj).ToString(),
                    createNew,
                    defRef,
                    dupsAllowed,
                    dupsWarn,
                    info,
                    mark,
                    dele,
                    woref,
                    comment,
                    folder.FullName,
                    string.Join("|", sources),
                    string.Join("|", nSources)
                });
            }
        }

        /// <summary>
        /// Writes a new archiving record folder named by the current time as a UTC FILETIME, which
        /// `LoadArchivationView` later turns back into a date. `Directory.CreateDirectory` does
        /// nothing when the folder exists, so two records with the same time value share one folder
        /// and the later writes replace the files.
        /// </summary>
        public static void ListArchivationView(string section, bool create_new, 
            string categorie, string defaultRef, bool duplicateSourcesAllowed, 
            bool duplicateSourceWarning, bool mark, bool delete, 
            bool deleteWithoutRef, bool withoutRefOnDef, string info, string comment, string[] sources, 
            string[] neglectedSources)
        {
            DateTime now = DateTime.Now;

            string Ordner = Main.temporary + "#archivator/arcinfo/" + now.ToFileTimeUtc().ToString() + "/";
            Directory.CreateDirectory(Ordner);


            File.WriteAllLines(Ordner + "arc", new string[]{section,categorie},Encoding.Default);
            // Line order in "set" is create-new, default reference, duplicates allowed, duplicate
            // warning, mark, delete, delete-without-reference, empty-to-default.
            // `LoadArchivationView` reads the first seven by index, so the order must stay in step
            // with it.
            File.WriteAllLines(Ordner + "set", new string[] { create_new.ToString(),
                defaultRef, duplicateSourcesAllowed.ToString(), duplicateSourceWarning.ToString(), 
                mark.ToString(), delete.ToString(), deleteWithoutRef.ToString(), withoutRefOnDef.ToString() }, Encoding.Default);

            File.WriteAllText(Ordner + "comment", comment, Encoding.Default);
            File.WriteAllText(Ordner + "info", info, Encoding.Default);

            // Creates an empty "list" file alongside the others; nothing in this document reads
            // it.
            File.WriteAllText(Ordner + "list", "", Encoding.Default);

            File.WriteAllLines(Ordner + "sources", sources, Encoding.Default);
            File.WriteAllLines(Ordner + "nsources", neglectedSources, Encoding.Default);
        }

        
        /// <summary>
        /// Writes a record for a single archived object in the same folder layout as
        /// `ListArchivationView`. It always writes seven "set" lines with fixed filler values,
        /// which is enough for the indexes `LoadArchivationView` reads.
        /// </summary>
        public static void SingleArchivationView(string section, bool create_new,
           string categorie, string info, string comment, string source)
        {
            DateTime now = DateTime.Now;

            string Ordner = Main.temporary + "#archivator/arcinfo/" + now.ToFileTimeUtc().ToString() + "/";
            Directory.CreateDirectory(Ordner);


            File.WriteAllLines(Ordner + "arc", new string[] { section, categorie }, Encoding.Default);
            File.WriteAllLines(Ordner + "set", new string[] { create_new.ToString(),
                "", "-", "TRUE", "","",""}, Encoding.Default);

            File.WriteAllText(Ordner + "comment", comment, Encoding.Default);
            File.WriteAllText(Ordner + "info", info, Encoding.Default);
            // The empty "sO" file is the flag that makes `LoadArchivationView` show this record as
            // not a list.
            File.WriteAllText(Ordner + "sO","",Encoding.Default);

            File.WriteAllLines(Ordner + "sources", new string[]{ source }, Encoding.Default);
            // A single record has exactly one source and no neglected sources; the empty array
            // still creates the file the loader requires.
            File.WriteAllLines(Ordner + "nsources", new string[0], Encoding.Default);
        }

        /// <summary>
        /// Archives the grid rows into `section`. Each row ends up in `usedSources` when
        /// registered, or in `neglectedSources` when skipped, adding exactly one entry per row.
        /// Counts therefore equal row counts, including rows whose source is empty.
        /// </summary>
        public void archivate(string section, bool create_new,
            string new_categorie, string defaultRef, bool duplicateSourcesAllowed, 
            bool duplicateSourceWarning, bool mark, bool delete, 
            bool deleteWithoutRef, bool withoutRefOnDef)
        {
            #region ÖÖÖ

            List<string> usedSources = new List<string>();
            List<string> neglectedSources = new List<string>();
            List<DataGridViewRow> rowsToDelete = new List<DataGridViewRow>();
            List<DataGridViewRow> rowsToMark = new List<DataGridViewRow>();
            // Takes a snapshot of the rows before the worker starts. The worker iterates this
            // list, and grid removals are delayed until after the wait dialog.
            List<DataGridViewRow> rows = dataGridView1.Rows.Cast<DataGridViewRow>().ToList();
            // Both strings are trimmed here, before the worker captures them, and must not be
            // null.
            defaultRef = defaultRef.Trim();
            new_categorie = new_categorie.Trim();

            Thread t = new Thread(() =>
            {
                List<string> used = new List<string>();

                // With `create_new`, the category is created if missing, and a non-empty default
                // reference is added as a type in it before any row is processed.
                if (create_new)
                {
                    if (!NArchive.Main.CatfileExists(section, new_categorie))
                        NArchive.Categorie.Add(section, new_categorie);
                    if (defaultRef != "")
                        NArchive.Types.Add(section, defaultRef, new_categorie, "-", "");
                }

                foreach (DataGridViewRow dr in rows)
                {
                    string source = CellText(dr.Cells[(int)Synth.ListCollumns.Source].Value);

                    // An empty source never counts as a duplicate. A non-empty one does if it was
                    // already skipped or used in this run, or if `Data.QuickInfo.SourceUsed`
                    // reports it for the section.
                    if (source != "" && (neglectedSources.Contains(source) || usedSources.Contains(source) || Data.QuickInfo.SourceUsed(source, section)))
                    {
                        // Duplicates allowed with a warning ask the user, and No skips the row.
                        // Allowed without a warning just proceeds. Not allowed always skips.
                        if (duplicateSourcesAllowed)
                        {
                            if (duplicateSourceWarning)
                            {
                                // The message text says "vorher übersprungen" when the source was
                                // skipped earlier in this run, otherwise "bereits archiviert".
                                if (MessageBox.Show("Die Quelle '" + source + "' wurde " + (neglectedSources.Contains(source) ? "vorher übersprungen" : "bereits archiviert") + "." + Environment.NewLine +
                                    "Möchten Sie die Archivierung dennoch durchführen?", "Archivierungs-Warnung!",
                                    MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                                {
                                    neglectedSources.Add(source);
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            neglectedSources.Add(source);
                            continue;
                        }
                    }

                    // Colour-marked rows are skipped. `archivate`'s own mark option colours rows
                    // light green, so rows archived and marked once are skipped on a later run.
                    if (IsColorMarked(dr))
                    {
                        neglectedSources.Add(source);
                        continue;
                    }

                    string ref_ = CellText(dr.Cells[(int)Synth.ListCollumns.Reference].Value).Trim();
                    // With `withoutRefOnDef`, an empty reference takes `defaultRef`. The cell is
                    // written through `Invoke` because this code runs on the worker thread.
                    if ((withoutRefOnDef) && (ref_ == ""))
                    {
                        dataGridView1.Invoke(new Action(() => dr.Cells[(int)Synth.ListCollumns.Reference].Value = defaultRef));
                        ref_ = defaultRef;
                    }
                    // A still empty reference skips the row. With `deleteWithoutRef` it is also
                    // queued for removal.
                    if (ref_ == "")
                    {
                        if (deleteWithoutRef)
                            rowsToDelete.Add(dr);
                        neglectedSources.Add(source);
                        continue;
                    }

                    // A reference may name several types separated by "/", each trimmed: "A1 / B2"
                    // gives ["A1", "B2"].
                    string[] CC = ref_.Split('/').Select(cc => cc.Trim()).ToArray();
                    // Picture paths are stored "|"-joined in the cell. An empty cell splits into
                    // [""], which is why `pictures[0] == ""` is tested below.
                    List<string> pictures = StorePictures(section, CC, CellText(dr.Cells[(int)Synth.ListCollumns.PicturePath].Value).Split('|'));
                    string description = CellText(dr.Cells[(int)Synth.ListCollumns.ShortDescription].Value);

                    if (create_new)
                    {
                        // `used` keeps each type from being added twice in one run. Types that
                        // already exist for the section are left alone. A new type gets the row
                        // description in parentheses and the first stored picture, if any.
                        foreach (string cc in CC)
                        {
                            if (!used.Contains(cc) && cc != "")
                            {
                                if (!NArchive.Main.IsCCFile(section, cc))
                                    NArchive.Types.Add(section, cc, new_categorie, "(" + description + ")", pictures[0] == "" ? "" : Main.temporary + section + "/Pictures/" + pictures[0]);
                                used.Add(cc);
                            }
                        }
                    }

                    // The Day cell is "day-month-year". Appending "-0-0-0" guarantees at least
                    // three parts. "12-5-1998" gives [12, 5, 1998, 0, 0, 0]; an empty cell gives
                    // [0, 0, 0, 0], since failed parses leave 0.
                    int[] date = (CellText(dr.Cells[(int)Synth.ListCollumns.Day].Value) + "-0-0-0").Split('-').Select(x => { int v; int.TryParse(x, out v); return v; }).ToArray();
                    double estimate, startprice, hammerprice;
                    // Unparsable or empty price cells leave the value at 0.
                    double.TryParse(CellText(dr.Cells[(int)Synth.ListCollumns.Estimate].Value), out estimate);
                    double.TryParse(CellText(dr.Cells[(int)Synth.ListCollumns.Startingprice].Value), out startprice);
                    double.TryParse(CellText(dr.Cells[(int)Synth.ListCollumns.Hammerprice].Value), out hammerprice);

                    // Date parts are passed as `date[2]`, `date[1]`, `date[0]`. `true.Equals`
                    // makes `Unsold` true only when the cell holds a boolean true, so null or text
                    // counts as false.
                    var registered = Trade.Register(section, CC, pictures.ToArray(),
                        CellText(dr.Cells[(int)Synth.ListCollumns.Bidder].Value),
                        CellText(dr.Cells[(int)Synth.ListCollumns.Auction].Value),
                        CellText(dr.Cells[(int)Synth.ListCollumns.LotNumber].Value),
                        date[2], date[1], date[0], estimate, startprice, hammerprice,
                        CellText(dr.Cells[(int)Synth.ListCollumns.Currency].Value),
                        true.Equals(dr.Cells[(int)Synth.ListCollumns.Unsold].Value),
                        CellText(dr.Cells[(int)Synth.ListCollumns.Link].Value),
                        description,
                        CellText(dr.Cells[(int)Synth.ListCollumns.Definition].Value));

                    // Only a successful registration counts the source as used and queues the row
                    // for deletion or marking; a failure counts it as neglected.
                    if (registered.Successful)
                    {
                        if (delete)
                            rowsToDelete.Add(dr);
                        if (mark)
                            rowsToMark.Add(dr);
                        usedSources.Add(source);
                    }
                    else
                    {
                        neglectedSources.Add(source);
                    }
                }

                // Types in the category are sorted once after all rows, not after each addition.
                if (create_new)
                    NArchive.Main.SortAllTypesInCategorie(section, new_categorie);
            });

            // As a background thread, the worker does not keep the process alive if the
            // application exits.
            t.IsBackground = true;
            t.Start();

            // The wait dialog receives the worker thread. Everything after `ShowDialog` runs once
            // the dialog returns.
            L2Form wa = new L2Form("Archiviere Liste... Bitte warten!", t, TopMost);

            wa.ShowDialog();
            #endregion

            // Colouring and removal happen here on the UI thread, after the worker is done, so the
            // grid is not changed while the snapshot is still being walked.
            foreach (DataGridViewRow row in rowsToMark)
                row.DefaultCellStyle.BackColor = Color.LightGreen;
            foreach (DataGridViewRow row in rowsToDelete)
                dataGridView1.Rows.Remove(row);

            // Appends the used sources to "<section>.arc-sources", the files the row menu's
            // "Quelle auf Archivierungen prüfen" searches.
            File.AppendAllLines(Main.temporary + "#archivator/" + section + ".arc-sources", usedSources, Encoding.Default);
            // The record's info is `label4`'s text and its comment is empty.
            ListArchivationView(section, create_new, new_categorie, defaultRef, duplicateSourcesAllowed, duplicateSourceWarning, mark, delete,
                deleteWithoutRef, withoutRefOnDef, label4.Text, "", usedSources.ToArray(), neglectedSources.ToArray());
            LoadArchivationView();

            // With 10 rows of which 7 registered, this shows "7 archiviert" and "3 nicht
            // archiviert".
            MessageBox.Show(usedSources.Count + " archiviert" + Environment.NewLine + neglectedSources.Count + " nicht archiviert");
        }

        private void bearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Diese Funktion steht bislang nicht zur Verfügung!");
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // Stores the address in `textBox1` as a link, then rebuilds the link menu so it shows
            // up.
            Data.Links.Save(textBox1.Text);
            UpdateLinks();
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row clicks have index -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            // The picture column offers showing, replacing and removing the row's pictures. Clicks
            // on the row header (column -1) open the row menu further down.
            if (e.ColumnIndex == (int)Synth.ListCollumns.Picture)
            {
                ContextMenu cm = new ContextMenu();

                MenuItem mi1 = new MenuItem();
                mi1.Text = "Alle Bilder anzeigen";
                mi1.Click += (sender2, e2) =>
                {
                    // The path cell holds all picture paths joined with "|".
                    NArchiveForms.PictureForm nh = new NArchiveForms.PictureForm(dataGridView1.Rows[e.RowIndex].Cells[(int)Synth.ListCollumns.PicturePath].Value.ToString().Split('|'));
                    nh.Show();
                };
                MenuItem mi2 = new MenuItem();
                mi2.Text = "Bilder ändern";
                mi2.Click += (sender2, e2) =>
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Multiselect = true;
                    ofd.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";

                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Only the first chosen file becomes the thumbnail, scaled to height 150
                        // with the aspect ratio kept. A 600×400 image gives width 600×150/400 =
                        // 225. All chosen paths are stored "|"-joined.
                        Bitmap pic = (Bitmap)Bitmap.FromFile(ofd.FileNames[0]);
                        pic = ImageProcessing.ResizeImage(pic, (int)(pic.Width * (150.0 / pic.Height)), 150);

                        dataGridView1.Rows[e.RowIndex].Cells[(int)Synth.ListCollumns.Picture].Value = pic;
                        dataGridView1.Rows[e.RowIndex].Cells[(int)Synth.ListCollumns.PicturePath].Value = string.Join("|", ofd.FileNames);
                    }
                };

                MenuItem mi3 = new MenuItem();
                mi3.Text = "Bilder entfernen";
                mi3.Click += (sender2, e2) =>
                {
                    if (MessageBox.Show("Bilder entfernen?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // An empty path is what filtering treats as "no pictures" and what
                        // archiving passes on as [""].
                        dataGridView1.Rows[e.RowIndex].Cells[(int)Synth.ListCollumns.Picture].Value = Icons.DefaultPicture;
                        dataGridView1.Rows[e.RowIndex].Cells[(int)Synth.ListCollumns.PicturePath].Value = "";
                    }
                };

                cm.MenuItems.Add(mi1);
                cm.MenuItems.Add(mi2);
                cm.MenuItems.Add(mi3);

                cm.Show(this, this.PointToClient(Cursor.Position));
            }
            else if (e.ColumnIndex == -1)
            {
                ContextMenu cm = new ContextMenu();

                MenuItem mi1 = new MenuItem();
                mi1.Text = "Diesen Eintrag löschen";
                mi1.Click += (sender2, e2) =>
                {
                    if (MessageBox.Show("Möchten Sie diesen Eintrag wirklich löschen?", "Löschen?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        dataGridView1.Rows.RemoveAt(e.RowIndex);
                };

                MenuItem mi2 = new MenuItem();
                mi2.Text = "Diesen Eintrag kopieren";
                mi2.Click += (sender2, e2) =>
                {
                    // Copies cell values only. The copy shares the same picture object and does
                    // not carry the source row's colour mark, since the style is not copied.
                    List<object> newRow = new List<object>();

                    foreach (DataGridViewCell cell in dataGridView1.Rows[e.RowIndex].Cells)
                    {
                        newRow.Add(cell.Value);
                    }

                    dataGridView1.Rows.Insert(e.RowIndex + 1, newRow.ToArray());
                };

                MenuItem mi3 = new MenuItem();
                mi3.Text = "Farbmarkierung entfernen";
                mi3.Click += (sender2, e2) =>
                {
                    // White counts as unmarked in `IsColorMarked`, so this removes the mark.
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                };

                MenuItem mi4 = new MenuItem();
                mi4.Text = "Farbmarkierung hinzufügen";
                mi4.Click += (sender2, e2) =>
                {
                    ColorDialog cd = new ColorDialog();

                    if(cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = cd.Color;
                };

                MenuItem mi5 = new MenuItem();
                mi5.Text = "Quelle auf Archivierungen prüfen";
                mi5.Click += (sender2, e2) =>
                {
                    string source = dataGridView1.Rows[e.RowIndex].Cells[(int)Synth.ListCollumns.Source].Value.ToString();
                    List<string> exist = new List<string>();

                    // Checks each "<section>.arc-sources" file for an exact line equal to the
                    // source, and lists the matching file names.
                    foreach (FileInfo fi in new DirectoryInfo(Main.temporary + "#archivator").EnumerateFiles("*.arc-sources"))
                    {
                        string[] sources = File.ReadAllLines(fi.FullName, Encoding.Default);

                        if (sources.Contains(source))
                        {
                            exist.Add(fi.Name);
                        }
                    }

                    if (exist.Count > 0)
                    {
                        MessageBox.Show("Die Quelle \"" + source + "\" wurde in folgenden Sektionen verwendet:" +
                            Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, exist.ToArray()) + "");
                    }
                    else
                    {
                        MessageBox.Show("Die Quelle wurde noch nicht verwendet!");
                    }
                };

                MenuItem mi6 = new MenuItem();
                mi6.Text = "Quelle öffnen...";
                mi6.Click += (sender2, e2) =>
                {
                    string source = dataGridView1.Rows[e.RowIndex].Cells[(int)Synth.ListCollumns.Source].Value.ToString();

                    try
                    {
                        // Opens the source with the system's default handler, e.g. a web address
                        // in the browser. Any failure only shows a message.
                        Process.Start(source);
                    }
                    catch
                    {
                        MessageBox.Show("\"" + source + "\" kann nicht geöffnet werden!");
                    }
                };

                cm.MenuItems.Add(mi1);
                cm.MenuItems.Add(mi2);
                cm.MenuItems.Add(mi3);
                cm.MenuItems.Add(mi4);
                cm.MenuItems.Add(mi5);
                cm.MenuItems.Add(mi6);
                cm.Show(this, this.PointToClient(Cursor.Position));
            }
        }


        private void button14_Click(object sender, EventArgs e)
        {

            ListAddRowsForm arf = new ListAddRowsForm();

            if (arf.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // A null `Description` is treated as a cancelled dialog.
            if (arf.Result.Description == null)
                return;

            ListAddRowsForm.Results result = arf.Result;

            Bitmap b = (Bitmap)Icons.DefaultPicture;

            // Adds one row per number from `Start` to `End` inclusive, and none if `Start > End`.
            // With "Lot", 1 to 3 and `ShowNumbers`, the lot cells read "Lot 1", "Lot 2", "Lot 3".
            for (int i = result.Start; i <= result.End; i++)
            {
                string lp = result.LotPredicate;
                if (result.ShowNumbers)
                {
                    lp += " " + i.ToString();
                }
                // Values must follow the grid's column order: an empty first cell, then the shared
                // default picture, then the dialog fields.
                dataGridView1.Rows.Add(new object[] {
                    "",
                    b,         
                    result.Seller,
                    result.Auction,                   
                    lp,
                    result.StringDate,
                    result.Estimate,
                    result.Startprice,
                    result.Result,
                    result.Currency,
                    result.Unsold,
                    result.Description,
                    result.Comment });
            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // Clears every row only after a Yes answer.
            if (MessageBox.Show("Möchten Sie wirklich alle Zeilen löschen?", "Alles löschen?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                dataGridView1.Rows.Clear();
            }
        }

        /// <summary>
        /// Applies the chosen filter by removing rows that fail it from the grid, not by hiding
        /// them. The filter set is kept in `CurrentFilter` for the next time the dialog opens.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            ListFilterForm lff = new ListFilterForm();

            lff.FilterSet = CurrentFilter;

            if (lff.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Filter cfilt = new Filter(lff.FilterSet);

                // Walks backwards so `RemoveAt(i)` never shifts rows that are still to be checked.
                for (int i = dataGridView1.Rows.Count - 1; i >= 0; i--)
                {
                    DataGridViewRow dgvr = dataGridView1.Rows[i];

                    int day = 0;
                    int month = 0;
                    int year = 0;

                    string[] date = dgvr.Cells[(int)Synth.ListCollumns.Day].Value.ToString().Split('-');

                    // Parts are parsed in order and the first failure stops the rest. "12-5" gives
                    // day 12, month 5 and year 0.
                    try
                    {
                        day = int.Parse(date[0]);
                        month = int.Parse(date[1]);
                        year = int.Parse(date[2]);
                    }
                    catch
                    {
                    }

                    double esti = 0;

                    double startm = 0;


                    double hamm = 0;

                    // Unparsable prices filter as 0.
                    double.TryParse(dgvr.Cells[(int)Synth.ListCollumns.Estimate].Value.ToString(), out esti);
                    double.TryParse(dgvr.Cells[(int)Synth.ListCollumns.Startingprice].Value.ToString(), out startm);
                    double.TryParse(dgvr.Cells[(int)Synth.ListCollumns.Hammerprice].Value.ToString(), out hamm);

                    bool isMarked = IsColorMarked(dgvr);

                    bool hasPictures = CellText(dgvr.Cells[(int)Synth.ListCollumns.PicturePath].Value) != "";

                    if (!cfilt.IsOK(
                        hasPictures,
                        isMarked,
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.Source].Value),
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.Bidder].Value),
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.Auction].Value),
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.LotNumber].Value),
                        day, month, year,
                        esti,
                        startm,
                        hamm,
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.Currency].Value),
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.ShortDescription].Value),
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.Definition].Value),
                        CellText(dgvr.Cells[(int)Synth.ListCollumns.Reference].Value).Split('/'),
                        (bool)dgvr.Cells[(int)Synth.ListCollumns.Unsold].Value
                        ))
                    {
                        dataGridView1.Rows.RemoveAt(i);
                    }
                }

                CurrentFilter = lff.FilterSet;
            }
        }

        /// <summary>
        /// Whether the row carries a colour mark: any colour but none (black) and white, which "Farbmarkierung entfernen" sets
        /// </summary>
        internal static bool IsColorMarked(DataGridViewRow row)
        {
            // An unstyled row has `Color.Empty`, with R, G and B all 0, so it counts as unmarked,
            // as does pure black. Light green from archiving counts as marked.
            Color color = row.DefaultCellStyle.BackColor;
            return (color.R != 0 || color.G != 0 || color.B != 0) && color.ToArgb() != Color.White.ToArgb();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Offers the same three picture actions as the grid's picture column, but acts on
            // `currentEntry` and `pictureBox1`.
            ContextMenu cm = new ContextMenu();

            MenuItem mi1 = new MenuItem();
            mi1.Text = "Alle Bilder anzeigen";
            mi1.Click += (sender2, e2) =>
            {
                NArchiveForms.PictureForm nh = new NArchiveForms.PictureForm(currentEntry.PicturePath);
                nh.Show();
            };
            MenuItem mi2 = new MenuItem();
            mi2.Text = "Bilder ändern";
            mi2.Click += (sender2, e2) =>
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = true;
                ofd.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";

                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // All chosen paths go to the entry; only the first is shown.
                    currentEntry.PicturePath = ofd.FileNames;
                    Image old = pictureBox1.Image;
                    pictureBox1.Image = Bitmap.FromFile(ofd.FileNames[0]);
                    // The previous image is disposed unless it is the shared default picture,
                    // which other places still use.
                    if (old != Icons.DefaultPicture) old?.Dispose();
                }
            };

            MenuItem mi3 = new MenuItem();
            mi3.Text = "Bilder entfernen";
            mi3.Click += (sender2, e2) =>
            {
                if (MessageBox.Show("Bilder entfernen?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // An empty path array means the entry has no pictures; the shared default
                    // image is shown instead.
                    currentEntry.PicturePath = new string[0];
                    pictureBox1.Image = Icons.DefaultPicture;
                }
            };

            cm.MenuItems.Add(mi1);
            cm.MenuItems.Add(mi2);
            cm.MenuItems.Add(mi3);

            cm.Show(this, this.PointToClient(Cursor.Position));
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // `label2` shows the current row count; this handler and the one on removal keep it up
            // to date.
            label2.Text = dataGridView1.Rows.Count.ToString();
        }

        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            label2.Text = dataGridView1.Rows.Count.ToString();
        }

        private void einträgeSuchenToolStripMenuItem_DoubleClick(object sender, EventArgs e)
        {
            // The "Einträge suchen" double-click and the trade item open the search form with
            // `true`; the general item passes `false`.
            EntrySearchForm esf = new EntrySearchForm(true);

            esf.Show();
        }

        private void allgemeinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EntrySearchForm esf = new EntrySearchForm(false);

            esf.Show();
        }

        private void handelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EntrySearchForm esf = new EntrySearchForm(true);

            esf.Show();
        }
    }
}
