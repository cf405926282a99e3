using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Security.Principal;
using Tesseract;

namespace NArchiveTools
{
    public partial class Archivator
    {
        private sealed class ArchiveJob
        {
            public string defaultRef;

            public string new_categorie;

            public bool duplicateSourcesAllowed;

            public string section;

            public bool duplicateSourceWarning;

            public List<string> neglectedSources;

            public bool withoutRefOnDef;

            public bool deleteWithoutRef;

            public bool create_new;

            public bool delete;

            public bool mark;

            public List<string> usedSources;

            public Archivator owner;

            // Methods
            public ArchiveJob()
            {
            }

            internal void Run()
            {
                an state = new an() { 
                    gh = this,
                };
                this.defaultRef = this.defaultRef.Trim();
                this.new_categorie = this.new_categorie.Trim();
                state.origrowcoll = null;
                this.owner.dataGridView1.Invoke(new Action(state.gi));
                state.rowsToDelete = new List<int>();
                state.rowsToMark = new List<int>();
                if (!this.duplicateSourcesAllowed)
                {
                    foreach (DataGridViewRow row in (System.Collections.IEnumerable)state.origrowcoll)
                    {
                        string source = row.Cells[15].Value.ToString();
                        if (Data.QuickInfo.SourceUsed(source, this.section))
                        {
                            if (!this.duplicateSourceWarning || (MessageBox.Show("Die Quelle \"" + source + "\" wurde in " + this.section + " bereits verwendet." + Environment.NewLine + Environment.NewLine + "Möchten Sie den Eintrag trotzdem archivieren", "Quellenwarnung",MessageBoxButtons.YesNo) != DialogResult.Yes))
                            {
                                row.Tag = "excluded";
                                this.neglectedSources.Add(source);
                            }
                        }
                        string ref_ = "";
                        object obj = row.Cells[0].Value;
                        if (obj != null)
                            ref_ = obj.ToString().Trim();
                        if ((this.withoutRefOnDef) && (ref_ == ""))
                        {
                            row.Cells[0].Value = this.defaultRef;
                            ref_ = this.defaultRef;
                        }
                        if ((ref_ == "") && (this.deleteWithoutRef))
                        {
                            state.rowsToDelete.Add(row.Index);
                            row.Tag = "excluded";
                            this.neglectedSources.Add(source);
                        }
                    }
                }
                if (this.create_new)
                {
                    if (!NArchive.Main.CatfileExists(this.section, this.new_categorie))
                        NArchive.Categorie.Add(this.section, this.new_categorie);
                    if (this.defaultRef != "")
                        NArchive.Types.Add(this.section, this.defaultRef, this.new_categorie, "-", "");
                    List<string> used = new List<string>();
                    System.Net.WebClient wc = new System.Net.WebClient();
                    foreach (DataGridViewRow row in (System.Collections.IEnumerable)state.origrowcoll)
                    {
                        if ((string) row.Tag != "excluded")
                        {

                            string imgpath = Convert.ToString(row.Cells[13].Value).Replace("\r\n", "").Split(new char[] { '|' })[0];
                            string ref_ = row.Cells[0].Value.ToString();
                            string temp_imgpath = "";
                            if (imgpath != "")
                            {
                                temp_imgpath = NArchive.Main.temporary + "img.jpg";
                                if (NArchive.IOEnvironment.FileX.Exists(imgpath))
                                {
                                    NArchive.IOEnvironment.FileX.Copy(imgpath, temp_imgpath, true);
                                }
                                else
                                {
                                    bool trying = true;
                                    while (trying)
                                    {
                                        try
                                        {
                                            wc.DownloadFile(imgpath, temp_imgpath);
                                            trying = false;
                                        }
                                        catch
                                        {
                                            if (MessageBox.Show("Die Datei \"" + imgpath + "\" konnte nicht heruntergelladen werden!" + Environment.NewLine + Environment.NewLine + "Möchten Sie es erneut versuchen?", "Fehler beim Download", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                            {
                                                trying = false;
                                            }
                                        }
                                    }
                                }
                                if (!NArchive.IOEnvironment.FileX.Exists(temp_imgpath))
                                {
                                    temp_imgpath = "";
                                }
                            }

                            ref_ = ref_.Trim();
                            if (!used.Contains(ref_) && ref_ != "")
                            {
                                if (!NArchive.Main.IsCCFile(this.section, ref_))
                                    NArchive.Types.Add(this.section, ref_, this.new_categorie, "(" + row.Cells[11].Value.ToString() + ")", temp_imgpath);
                                used.Add(ref_);
                            }
                            if (NArchive.IOEnvironment.FileX.Exists("img.jpg"))
                            NArchive.IOEnvironment.FileX.Delete("img.jpg");
                        }
                    }
                    NArchive.Main.SortAllTypesInCategorie(this.section, "(maschinell)");
                }
                state.n = new NArchive.Net();
                foreach (DataGridViewRow row in (System.Collections.IEnumerable)state.origrowcoll)
                {
                    ap rowContext = new ap();
                    rowContext.gl = state;
                    rowContext.rows = row;
                    if ((string) rowContext.rows.Tag == "excluded")
                    {
                        continue;
                    }
                    if ((string)rowContext.rows.Cells[0].Value != "" && (string)rowContext.rows.Cells[0].Value != null)
                    {

                        ao refParts = new ao()
                        {
                            cc = rowContext.rows.Cells[0].Value.ToString().Split(new char[] { '/' })
                        };
                        if (rowContext.gl.gj(ref rowContext, ref refParts))
                        {
                            if (this.delete)
                            {
                                rowContext.gl.rowsToDelete.Add(rowContext.rows.Index);
                            }
                            if (this.mark)
                            {
                                rowContext.gl.rowsToMark.Add(rowContext.rows.Index);
                            }
                            this.usedSources.Add(rowContext.rows.Cells[15].Value.ToString());
                        }
                        else
                        {
                            this.neglectedSources.Add(rowContext.rows.Cells[15].Value.ToString());
                        }
                    }
                    else
                    {
                        this.neglectedSources.Add(rowContext.rows.Cells[15].Value.ToString());
                    }
                }
                state.rowsToDelete.Reverse();
                this.owner.dataGridView1.Invoke(new Action(state.gk));
            }
        }
    }

}
