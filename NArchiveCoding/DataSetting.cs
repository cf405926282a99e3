/*
 * Stores a coin catalogue as folders and append-only binary files under one root directory,
 * grouped into sections, each with per-type files for trade, old trade, literature, museums,
 * finds, forums and other records. The *_Register methods check that every named type has a trade
 * file, choose the target file (the type's own file for one type, the shared Lot file otherwise)
 * and pass everything to the static *_AddToFile writers, which append one record as flag-separated
 * fields. AddSection lays out a new section's folders and placeholder files, AddCategorie and
 * AddType extend the lists under struct/, and ActualizeAFileData rebuilds struct/all from the
 * category files named in struct/order. The nested GeneralInfo and FurtherCoinInfo classes
 * overwrite lookup tables and per-coin detail files in the same flag-and-field style, and Tables
 * saves DataTables as XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace NArchiveCoding
{
    /// <summary>
    /// Instance paths are built by plain string concatenation onto environment, so section and type
    /// names go straight into folder and file names. The static AddToFile writers take a complete
    /// path instead and can be called without an instance, skipping the type checks the Register
    /// methods do.
    /// </summary>
    public class DataSetting
    {
        /// <summary>
        /// Root folder with one trailing '/', or the empty string when the constructor got null or
        /// a missing directory. In the empty case every path built below is relative, so File and
        /// Directory calls resolve it against the process's current directory.
        /// </summary>
        private string environment;

        /// <summary>
        /// Normalizes the root so the concatenations below can add a section name directly.
        /// Trailing forward slashes are stripped first, then trailing backslashes, then one '/' is
        /// appended: "D:/coins//" becomes "D:/coins" and then "D:/coins/".
        /// </summary>
        public DataSetting(string env)
        {
            // A null or missing root is not reported as an error here; environment is left empty
            // and the problem only shows later as missing files or failed opens.
            if (env == null || !Directory.Exists(env))
            {
                this.environment = "";
                return;
            }
            // Example: "D:\coins\" loses no '/' in the first TrimEnd, loses its backslash in the
            // second and comes out as "D:\coins/".
            this.environment = env.TrimEnd(new char[]
            {
                '/'
            }).TrimEnd(new char[]
            {
                '\\'
            }) + "/";
        }

        /// <summary>
        /// True only when each listed type has its trade file; it stops at the first missing one.
        /// An empty array yields true because the loop body never runs, so callers that need at
        /// least one type must check that themselves.
        /// </summary>
        private bool AreCCFiles(string section, string[] cc)
        {
            for (int i = 0; i < cc.Length; i++)
            {
                string ccf = cc[i];
                if (!IsCCFile(section, ccf))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A type counts as existing when
        /// &lt;root&gt;&lt;section&gt;/trade/&lt;section&gt;&lt;cc&gt; is present; the file name is
        /// the section name directly followed by the type. Example: section "Rome" and type "A12"
        /// give Rome/trade/RomeA12. AddType creates this file, and also uses this check to refuse
        /// duplicate types.
        /// </summary>
        public bool IsCCFile(string section, string cc)
        {
            return File.Exists(environment + section + "/trade/" + section + cc);
        }

        /// <summary>
        /// Registers an "others" record for one or more types. cc must hold at least one entry,
        /// because the writer reads cc[0] when the list is not longer than one.
        /// </summary>
        public RegisterResults Others_Register(string section, string[] cc, string[] picturepath, string kind, string description, string note)
        {
            // "Lot" is the shared file for records spanning several types: cc {"A1","A2"} goes to
            // others/<section>Lot, while cc {"A1"} goes to others/<section>A1. AddSection creates
            // the Lot file in every record folder.
            string path = "Lot";
            if (cc.Length == 1)
            {
                path = cc[0];
            }
            // One unknown type rejects the whole record before any file is opened, so nothing is
            // appended. The returned RegisterResults then only has Successful set to false.
            if (!this.AreCCFiles(section, cc))
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            // The record goes under others/, even though the existence check above looked in
            // trade/.
            return DataSetting.Others_AddToFile(environment + section + "/others/" + section + path, cc, picturepath, kind, description, note);
        }

        /// <summary>
        /// Appends one record: three true flags, the types separated by false, a true, the picture
        /// paths separated by false, then kind, description and note each preceded by true. When
        /// reading it back, a false after a list item means another item of the same list follows,
        /// and a true means the next field starts.
        /// </summary>
        public static RegisterResults Others_AddToFile(string path, string[] cc, string[] picturepath, string kind, string description, string note)
        {
            // A null or empty picture list is stored as one empty path. Every record therefore has
            // at least one picture slot, and the single-item branch below always has an element to
            // read.
            if (picturepath == null || picturepath.Length == 0)
            {
                picturepath = new string[]
                {
                    ""
                };
            }
            // Opened in Append mode, so earlier records in the file stay untouched. If no stream
            // is obtained the method returns an unsuccessful result and writes nothing.
            SecureStreamResult securestreamresult = Environment.GetSecureFileStream(path, FileMode.Append);
            if (!securestreamresult.Successful)
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(securestreamresult.FileStream))
            {
                // The three leading true flags open every record written by the *_AddToFile
                // methods here, so the type list and picture list always start at the same place
                // for a reader.
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                // Separators go only between items: {"A1","A2","A3"} writes A1, false, A2, false,
                // A3, with no flag after the last one. A single type takes the else branch and
                // produces the same bytes as the loop would for one item.
                if (cc.Length > 1)
                {
                    for (int i = 0; i < cc.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(cc[i]);
                        if (i < cc.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(cc[0]);
                }
                // This true ends the type list and starts the picture list.
                nullAllowedBinaryWriter.Write(true);
                // Same separator rule as the type list: three paths become p1, false, p2, false,
                // p3.
                if (picturepath.Length > 1)
                {
                    for (int i = 0; i < picturepath.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(picturepath[i]);
                        if (i < picturepath.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(picturepath[0]);
                }
                // From here on each field is introduced by a true flag. The field order kind,
                // description, note is what a reader has to follow.
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(kind);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(description);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(note);
            }
            // Success means every value was passed to the writer and the writer was disposed. A
            // write exception is not caught here and reaches the caller.
            return new RegisterResults
            {
                Successful = true
            };
        }

        /// <summary>
        /// Unpacks an OthersEntry into the field-by-field overload. The caller supplies the full
        /// path, and no check is made that the types in le.CC exist.
        /// </summary>
        public static RegisterResults Others_AddToFile(string path, OthersEntry le)
        {
            return Others_AddToFile(path, le.CC, le.PicturePath, le.Kind, le.Description, le.Note);
        }

        /// <summary>
        /// Shared writer for both the trade/ and oldtrade/ files. After the same opening, type list
        /// and picture list as the others records, it writes seller, auction, lot, year, month,
        /// day, estimate, start price, result, currency, the not-sold flag, description, note and
        /// link, each preceded by true.
        /// </summary>
        public static RegisterResults GeneralTrade_AddToFile(string path, string[] cc, string[] picturepath, string seller, string auction, string lot, int year, int month, int day, double estimate, double startprice, double result, string currency, bool notsold, string link, string description, string note)
        {
            // A null or empty picture list becomes one empty path, keeping the picture section of
            // the record non-empty.
            if (picturepath == null || picturepath.Length == 0)
            {
                picturepath = new string[]
                {
                    ""
                };
            }
            // Append mode makes the file a growing list of records. If no stream is obtained, an
            // unsuccessful result is returned before anything is written.
            SecureStreamResult securestreamresult = Environment.GetSecureFileStream(path, FileMode.Append);
            if (!securestreamresult.Successful)
            {
                RegisterResults result2 = default(RegisterResults);
                result2.Successful = false;
                return result2;
            }
            using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(securestreamresult.FileStream))
            {
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                // Same false-separated type list as in Others_AddToFile, so the record prefix up
                // to the picture list is identical in all these files.
                if (cc.Length > 1)
                {
                    for (int i = 0; i < cc.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(cc[i]);
                        if (i < cc.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(cc[0]);
                }
                nullAllowedBinaryWriter.Write(true);
                // Picture paths follow the same rule: a false between paths, none after the last.
                if (picturepath.Length > 1)
                {
                    for (int i = 0; i < picturepath.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(picturepath[i]);
                        if (i < picturepath.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(picturepath[0]);
                }
                // Null text fields become empty strings before writing, so every string slot in
                // the record holds a value. The int, double and bool fields need no such step.
                if (seller == null)
                {
                    seller = "";
                }
                if (auction == null)
                {
                    auction = "";
                }
                if (lot == null)
                {
                    lot = "";
                }
                if (currency == null)
                {
                    currency = "";
                }
                if (description == null)
                {
                    description = "";
                }
                if (note == null)
                {
                    note = "";
                }
                if (link == null)
                {
                    link = "";
                }
                // The order on disk is fixed: seller, auction, lot as strings, then year, month
                // and day as ints, estimate, startprice and result as doubles, currency as a
                // string, notsold as a bool, then description, note and link. The link comes last
                // here even though the parameter list puts it before description and note.
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(seller);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(auction);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(lot);
                nullAllowedBinaryWriter.Write(true);
                // Year, month and day are stored as three separate int fields; no range or
                // calendar check is made here.
                nullAllowedBinaryWriter.Write(year);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(month);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(day);
                nullAllowedBinaryWriter.Write(true);
                // The three amounts are written as given, with no rounding or conversion. The
                // currency is kept as free text next to them.
                nullAllowedBinaryWriter.Write(estimate);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(startprice);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(result);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(currency);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(notsold);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(description);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(note);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(link);
            }
            // Reached only when the stream was opened and every write completed; an exception
            // during writing reaches the caller instead.
            return new RegisterResults
            {
                Successful = true
            };
        }

        /// <summary>
        /// Maps TradeEntry properties onto the long overload in parameter order. te.Startprice
        /// fills startprice, and te.Link is passed before description and note to match the
        /// parameter list, not the on-disk order.
        /// </summary>
        public static RegisterResults GeneralTrade_AddToFile(string path, TradeEntry te)
        {
            return GeneralTrade_AddToFile(path, te.CC, te.PicturePath, te.Seller, te.Auction, te.Lot, te.Year, te.Month, te.Day, te.Estimate, te.Startprice, te.Result, te.Currency, te.NotSold, te.Link, te.Description, te.Note);
        }

        /// <summary>
        /// Registers a current trade record. The trade file that marks a type's existence is also
        /// the file that receives that type's single-type trade records.
        /// </summary>
        public RegisterResults Trade_Register(string section, string[] cc, string[] picturepath, string seller, string auction, string lot, int year, int month, int day, double estimate, double startprice, double result, string currency, bool notsold, string link, string description, string note)
        {
            // "Lot" for multi-type records, the type's own name when exactly one type is given.
            string path = "Lot";
            if (cc.Length == 1)
            {
                path = cc[0];
            }
            // Every type must exist before anything is written; one missing type fails the whole
            // call.
            if (!this.AreCCFiles(section, cc))
            {
                RegisterResults result2 = default(RegisterResults);
                result2.Successful = false;
                return result2;
            }
            // Example: with root "D:/coins/", section "Rome" and one type "A12", the record is
            // appended to D:/coins/Rome/trade/RomeA12.
            return DataSetting.GeneralTrade_AddToFile(environment + section + "/trade/" + section + path, cc, picturepath, seller, auction, lot, year, month, day, estimate, startprice, result, currency, notsold, link, description, note);
        }

        /// <summary>
        /// Same as Trade_Register, but the record goes to oldtrade/. The existence check still
        /// looks in trade/, so a type needs its trade file even for old trade records.
        /// </summary>
        public RegisterResults OldTrade_Register(string section, string[] cc, string[] picturepath, string seller, string auction, string lot, int year, int month, int day, double estimate, double startprice, double result, string currency, bool notsold, string link, string description, string note)
        {
            // Multi-type records share oldtrade/<section>Lot; a single type uses
            // oldtrade/<section><type>.
            string path = "Lot";
            if (cc.Length == 1)
            {
                path = cc[0];
            }
            // An unknown type rejects the record before oldtrade/ is touched.
            if (!this.AreCCFiles(section, cc))
            {
                RegisterResults result2 = default(RegisterResults);
                result2.Successful = false;
                return result2;
            }
            // Uses the same record layout as trade records, so one reader can handle both folders.
            return DataSetting.GeneralTrade_AddToFile(environment + section + "/oldtrade/" + section + path, cc, picturepath, seller, auction, lot, year, month, day, estimate, startprice, result, currency, notsold, link, description, note);
        }

        /// <summary>
        /// Registers a literature record; target file and type checks work as in the other Register
        /// methods, with the record under literature/.
        /// </summary>
        public RegisterResults Literature_Register(string section, string[] cc, string[] picturepath, string autor, string essay, string publishedin, string publicationplace, string editor, string publishingcompany, string pagenr, string publicationdate, int year, string description, string note, string link)
        {
            // "Lot" collects literature records that cover several types at once.
            string path = "Lot";
            if (cc.Length == 1)
            {
                path = cc[0];
            }
            // One missing trade file for any listed type rejects the whole record.
            if (!this.AreCCFiles(section, cc))
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            // Example: section "Rome", types {"A1","A2"} write to literature/RomeLot.
            return DataSetting.Literature_AddToFile(environment + section + "/literature/" + section + path, cc, picturepath, autor, essay, publishedin, publicationplace, editor, publishingcompany, pagenr, publicationdate, year, description, note, link);
        }

        /// <summary>
        /// After the common opening, type list and picture list, it writes autor, essay,
        /// publishedin, publicationplace, editor, publishingcompany, pagenr and publicationdate as
        /// strings, year as an int, then description, note and link, each preceded by true. The
        /// text fields go through WriteOrEmpty, so nulls are stored as empty strings.
        /// </summary>
        public static RegisterResults Literature_AddToFile(string path, string[] cc, string[] picturepath, string autor, string essay, string publishedin, string publicationplace, string editor, string publishingcompany, string pagenr, string publicationdate, int year, string description, string note, string link)
        {
            // A null or empty picture list becomes one empty path, as in the other writers.
            if (picturepath == null || picturepath.Length == 0)
            {
                picturepath = new string[]
                {
                    ""
                };
            }
            // Append mode; a failed open returns an unsuccessful result with nothing written.
            SecureStreamResult securestreamresult = Environment.GetSecureFileStream(path, FileMode.Append);
            if (!securestreamresult.Successful)
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(securestreamresult.FileStream))
            {
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                // False-separated type list, identical to the other record kinds.
                if (cc.Length > 1)
                {
                    for (int i = 0; i < cc.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(cc[i]);
                        if (i < cc.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(cc[0]);
                }
                nullAllowedBinaryWriter.Write(true);
                // With several picture paths each one goes through WriteOrEmpty; a lone path is
                // passed straight to the writer.
                if (picturepath.Length > 1)
                {
                    for (int i = 0; i < picturepath.Length; i++)
                    {
                        DataSetting.WriteOrEmpty(picturepath[i], nullAllowedBinaryWriter);
                        if (i < picturepath.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(picturepath[0]);
                }
                // Each of the following fields is introduced by a true flag.
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(autor, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(essay, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(publishedin, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(publicationplace, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(editor, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(publishingcompany, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(pagenr, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(publicationdate, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                // pagenr and publicationdate are free text; year is the only numeric field and
                // sits between publicationdate and description.
                nullAllowedBinaryWriter.Write(year);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(description, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(note, nullAllowedBinaryWriter);
                nullAllowedBinaryWriter.Write(true);
                DataSetting.WriteOrEmpty(link, nullAllowedBinaryWriter);
            }
            // Success is reported only after the writer has been disposed; write exceptions are
            // not caught.
            return new RegisterResults
            {
                Successful = true
            };
        }

        /// <summary>
        /// Unpacks a LiteratureEntry; le.FullTextLink is what fills the final link slot.
        /// </summary>
        public static RegisterResults Literature_AddToFile(string path, LiteratureEntry le)
        {
            return Literature_AddToFile(path, le.CC, le.PicturePath, le.Autor, le.Essay, le.PublishedIn, le.PublicationPlace, le.Editor, le.PublishingCompany, le.PageNr, le.PublicationDate, le.Year, le.Description, le.Note, le.FullTextLink);
        }

        /// <summary>
        /// Registers a museum record under museums/, with the same target-file choice and type
        /// checks as the other Register methods.
        /// </summary>
        public RegisterResults Museums_Register(string section, string[] cc, string[] picturepath, string museum, string location, GeneralPublication[] publications, string description, string note, string link)
        {
            // Multi-type records share museums/<section>Lot.
            string path = "Lot";
            if (cc.Length == 1)
            {
                path = cc[0];
            }
            // A missing trade file for any listed type rejects the record before museums/ is
            // opened.
            if (!this.AreCCFiles(section, cc))
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            // The publications array is passed through unchanged; the writer encodes it as an
            // open-ended list.
            return DataSetting.Museums_AddToFile(environment + section + "/museums/" + section + path, cc, picturepath, museum, location, publications, description, note, link);
        }

        /// <summary>
        /// After the common prefix it writes museum and location, then each publication as true,
        /// title, true, link, then one false that closes the list, followed by description, note
        /// and link, each preceded by true.
        /// </summary>
        public static RegisterResults Museums_AddToFile(string path, string[] cc, string[] picturepath, string museum, string location, GeneralPublication[] publications, string description, string note, string link)
        {
            // A null or empty picture list becomes one empty path.
            if (picturepath == null || picturepath.Length == 0)
            {
                picturepath = new string[]
                {
                    ""
                };
            }
            // Append mode; on failure nothing is written and Successful is false.
            SecureStreamResult securestreamresult = Environment.GetSecureFileStream(path, FileMode.Append);
            if (!securestreamresult.Successful)
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(securestreamresult.FileStream))
            {
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                // Standard false-separated type list.
                if (cc.Length > 1)
                {
                    for (int i = 0; i < cc.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(cc[i]);
                        if (i < cc.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(cc[0]);
                }
                nullAllowedBinaryWriter.Write(true);
                // Standard false-separated picture list.
                if (picturepath.Length > 1)
                {
                    for (int i = 0; i < picturepath.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(picturepath[i]);
                        if (i < picturepath.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(picturepath[0]);
                }
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(museum);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(location);
                // The publication list has no count: a reader keeps taking title/link pairs while
                // the flag is true and stops at the false. An empty array writes only that false.
                // publications must not be null, since foreach over null throws.
                foreach (GeneralPublication gp in publications)
                {
                    nullAllowedBinaryWriter.Write(true);
                    nullAllowedBinaryWriter.Write(gp.Title);
                    nullAllowedBinaryWriter.Write(true);
                    nullAllowedBinaryWriter.Write(gp.Link);
                }
                // This false ends the publication list; the true right after it introduces
                // description.
                nullAllowedBinaryWriter.Write(false);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(description);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(note);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(link);
            }
            return new RegisterResults
            {
                Successful = true
            };
        }

        /// <summary>
        /// Unpacks a MuseumsEntry, passing le.Publications through as the open-ended list.
        /// </summary>
        public static RegisterResults Museums_AddToFile(string path, MuseumsEntry le)
        {
            return Museums_AddToFile(path, le.CC, le.PicturePath, le.Museum, le.Location, le.Publications, le.Description, le.Note, le.Link);
        }

        /// <summary>
        /// Registers a find record under finds/, with the same target-file choice and type checks
        /// as the other Register methods.
        /// </summary>
        public RegisterResults Finds_Register(string section, string[] cc, string[] picturepath, string designation, string place, string date, int year, string editing, BasicLiteratureInfo editingliterature, string finddescription, string coindescription, string note)
        {
            // Multi-type finds go to finds/<section>Lot.
            string path = "Lot";
            if (cc.Length == 1)
            {
                path = cc[0];
            }
            // Any unknown type fails the call before finds/ is opened.
            if (!this.AreCCFiles(section, cc))
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            // editingliterature is passed as one value and flattened by the writer.
            return DataSetting.Finds_AddToFile(environment + section + "/finds/" + section + path, cc, picturepath, designation, place, date, year, editing, editingliterature, finddescription, coindescription, note);
        }

        /// <summary>
        /// After the common prefix it writes designation, place, date (text), year (int) and
        /// editing, then the ten editingliterature values, then finddescription, coindescription
        /// and note, each preceded by true.
        /// </summary>
        public static RegisterResults Finds_AddToFile(string path, string[] cc, string[] picturepath, string designation, string place, string date, int year, string editing, BasicLiteratureInfo editingliterature, string finddescription, string coindescription, string note)
        {
            // A null or empty picture list becomes one empty path.
            if (picturepath == null || picturepath.Length == 0)
            {
                picturepath = new string[]
                {
                    ""
                };
            }
            // Append mode; a failed open leaves the file unchanged and reports failure.
            SecureStreamResult securestreamresult = Environment.GetSecureFileStream(path, FileMode.Append);
            if (!securestreamresult.Successful)
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(securestreamresult.FileStream))
            {
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(true);
                // Standard false-separated type list.
                if (cc.Length > 1)
                {
                    for (int i = 0; i < cc.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(cc[i]);
                        if (i < cc.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(cc[0]);
                }
                nullAllowedBinaryWriter.Write(true);
                // Standard false-separated picture list.
                if (picturepath.Length > 1)
                {
                    for (int i = 0; i < picturepath.Length; i++)
                    {
                        nullAllowedBinaryWriter.Write(picturepath[i]);
                        if (i < picturepath.Length - 1)
                        {
                            nullAllowedBinaryWriter.Write(false);
                        }
                    }
                }
                else
                {
                    nullAllowedBinaryWriter.Write(picturepath[0]);
                }
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(designation);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(place);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(date);
                nullAllowedBinaryWriter.Write(true);
                // year is the only int among the find's own fields; date stays free text.
                nullAllowedBinaryWriter.Write(year);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editing);
                nullAllowedBinaryWriter.Write(true);
                // editingliterature is flattened in the order Autor, Editor, Essay, FullTextLink,
                // PageNr, PublicationDate, PublicationPlace, PublishedIn, PublishingCompany, Year.
                // That order belongs to finds records; a reader must follow it rather than the
                // field order of literature records.
                nullAllowedBinaryWriter.Write(editingliterature.Autor);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.Editor);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.Essay);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.FullTextLink);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.PageNr);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.PublicationDate);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.PublicationPlace);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.PublishedIn);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.PublishingCompany);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(editingliterature.Year);
                nullAllowedBinaryWriter.Write(true);
                // The find's own descriptive fields resume after the literature block.
                nullAllowedBinaryWriter.Write(finddescription);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(coindescription);
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(note);
            }
            return new RegisterResults
            {
                Successful = true
            };
        }

        /// <summary>
        /// Unpacks a FindsEntry, including le.EditingLiterature as the embedded literature block.
        /// </summary>
        public static RegisterResults Finds_AddToFile(string path, FindsEntry le)
        {
            return Finds_AddToFile(path, le.CC, le.PicturePath, le.Designation, le.Place, le.Date, le.Year, le.Editing, le.EditingLiterature, le.FindDescription, le.CoinDescription, le.Note);
        }

        /// <summary>
        /// Registers a forum record under forums/, with the same target-file choice and type checks
        /// as the other Register methods.
        /// </summary>
        public RegisterResults Forums_Register(string section, string[] cc, string[] picturepath, string forum, string member, int year, int month, int day, string contributiontitle, string contribution, ForumAnswer[] answers, string note)
        {
            // Multi-type forum records share forums/<section>Lot.
            string path = "Lot";
            if (cc.Length == 1)
            {
                path = cc[0];
            }
            // A missing trade file for any listed type rejects the record.
            if (!this.AreCCFiles(section, cc))
            {
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                return result;
            }
            // The answers array is passed through unchanged; the writer encodes it as an
            // open-ended list.
            return DataSetting.Forums_AddToFile(environment + section + "/forums/" + section + path, cc, picturepath, forum, member, year, month, day, contributiontitle, contribution, answers, note);
        }

        /// <summary>
        /// The only writer here that wraps the whole append in try/catch: any exception while
        /// opening or writing becomes Successful = false instead of reaching the caller. The layout
        /// is the common prefix, then forum, member, year, month, day, contributiontitle and
        /// contribution, then the answers list and the note.
        /// </summary>
        public static RegisterResults Forums_AddToFile(string path, string[] cc, string[] picturepath, string forum, string member, int year, int month, int day, string contributiontitle, string contribution, ForumAnswer[] answers, string note)
        {
            // A null or empty picture list becomes one empty path.
            if (picturepath == null || picturepath.Length == 0)
            {
                picturepath = new string[]
                {
                    ""
                };
            }
            // result2 is set on each path (failed open, success, exception) and returned once at
            // the end.
            RegisterResults result2;
            try
            {
                // Append mode; a failed open takes the first branch and writes nothing.
                SecureStreamResult securestreamresult = Environment.GetSecureFileStream(path, FileMode.Append);
                if (!securestreamresult.Successful)
                {
                    RegisterResults result = default(RegisterResults);
                    result.Successful = false;
                    result2 = result;
                }
                else
                {
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(securestreamresult.FileStream))
                    {
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(true);
                        // Standard false-separated type list.
                        if (cc.Length > 1)
                        {
                            for (int i = 0; i < cc.Length; i++)
                            {
                                nullAllowedBinaryWriter.Write(cc[i]);
                                if (i < cc.Length - 1)
                                {
                                    nullAllowedBinaryWriter.Write(false);
                                }
                            }
                        }
                        else
                        {
                            nullAllowedBinaryWriter.Write(cc[0]);
                        }
                        nullAllowedBinaryWriter.Write(true);
                        // Standard false-separated picture list.
                        if (picturepath.Length > 1)
                        {
                            for (int i = 0; i < picturepath.Length; i++)
                            {
                                nullAllowedBinaryWriter.Write(picturepath[i]);
                                if (i < picturepath.Length - 1)
                                {
                                    nullAllowedBinaryWriter.Write(false);
                                }
                            }
                        }
                        else
                        {
                            nullAllowedBinaryWriter.Write(picturepath[0]);
                        }
                        // Each field from here on is preceded by true; year, month and day are
                        // stored as separate ints.
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(forum);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(member);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(year);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(month);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(day);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(contributiontitle);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(contribution);
                        // Each answer adds true, text, true, member; a false after the last answer
                        // closes the list, and the note follows behind a true. A null answers
                        // array throws in foreach, which the catch below turns into an
                        // unsuccessful result.
                        foreach (ForumAnswer fa in answers)
                        {
                            nullAllowedBinaryWriter.Write(true);
                            nullAllowedBinaryWriter.Write(fa.Text);
                            nullAllowedBinaryWriter.Write(true);
                            nullAllowedBinaryWriter.Write(fa.Member);
                        }
                        // This false ends the answers list; an empty answers array writes only
                        // this flag.
                        nullAllowedBinaryWriter.Write(false);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(note);
                    }
                    // Reached only when every write finished without an exception.
                    result2 = new RegisterResults
                    {
                        Successful = true
                    };
                }
            }
            catch
            {
                // Any exception, from opening, writing or disposing, is reported as a plain
                // failure with no detail.
                RegisterResults result = default(RegisterResults);
                result.Successful = false;
                result2 = result;
            }
            return result2;
        }

        /// <summary>
        /// Unpacks a ForumsEntry, passing le.Answers through as the open-ended list.
        /// </summary>
        public static RegisterResults Forums_AddToFile(string path, ForumsEntry le)
        {
            return Forums_AddToFile(path, le.CC, le.PicturePath, le.Forum, le.Member, le.Year, le.Month, le.Day, le.ContributionTitle, le.Contribution, le.Answers, le.Note);
        }

        /// <summary>
        /// Lists child folders of the root that look like sections: a struct folder or struct.enc
        /// file, plus an nb folder or nb.enc file. Only the folder names are returned, in the order
        /// GetDirectories yields them. If environment is empty, constructing DirectoryInfo("")
        /// throws an ArgumentException.
        /// </summary>
        public string[] GetSections()
        {
            List<string> list = new List<string>();
            DirectoryInfo directoryInfo = new DirectoryInfo(this.environment);
            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            for (int i = 0; i < directories.Length; i++)
            {
                DirectoryInfo di = directories[i];
                // A folder named settings is skipped in any letter case.
                if (!(di.Name.ToLower() == "settings"))
                {
                    // Either form of each marker counts; AddSection creates struct and nb as
                    // folders, which satisfies both parts of this test.
                    if ((Directory.Exists(di.FullName + "/struct") || File.Exists(di.FullName + "/struct.enc")) && (File.Exists(di.FullName + "/nb.enc") || Directory.Exists(di.FullName + "/nb")))
                    {
                        list.Add(di.Name);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Rejects names that change under URL unescaping, then names containing characters the
        /// platform forbids in file names. Example: "A%41" unescapes to "AA" and is refused, while
        /// "A%" is left unchanged by UnescapeDataString and passes that test. The empty string
        /// passes both tests.
        /// </summary>
        public static bool AcceptableName(string name)
        {
            if (Uri.UnescapeDataString(name) != name)
            {
                return false;
            }
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        /// <summary>
        /// Checks run in this order: trim, reserved names, existing section, characters, empty
        /// name. Only then is the whole layout created. The creation calls are not wrapped, so an
        /// IO exception stops the method part way and reaches the caller. ErrorString is filled
        /// only for the reserved-name and bad-character failures.
        /// </summary>
        public AddTCSResults AddSection(string sectionname)
        {
            sectionname = sectionname.Trim();
            // settings is refused in any letter case because GetSections skips that folder name
            // case-insensitively, so such a section could never be listed. "Ungültiger Name" means
            // "invalid name".
            if (sectionname.ToLower() == "settings")
            {
                AddTCSResults result = default(AddTCSResults);
                result.ErrorString = "Ungültiger Name";
                result.Successful = false;
                return result;
            }
            // These names are compared with exact case; for example "html" in lower case passes
            // this test.
            if (sectionname == "HTML" || sectionname == "settings" || sectionname == "msettings")
            {
                AddTCSResults result = default(AddTCSResults);
                result.ErrorString = "Ungültiger Name";
                result.Successful = false;
                return result;
            }
            // A section counts as taken if its struct folder exists or GetSections already lists
            // it. This rejection sets no ErrorString.
            if (Directory.Exists(this.environment + sectionname + "/struct") || this.GetSections().Contains(sectionname))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // The message says the name contains invalid characters.
            if (!DataSetting.AcceptableName(sectionname))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                result.ErrorString = "Fehler!\nDer Name enthält ungültige Zeichen!";
                return result;
            }
            // Checked after AcceptableName, which lets the empty string through.
            if (sectionname == "")
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // Creates the section folder and all its subfolders, including the seven record
            // folders used by the Register methods and tbl/ for GeneralInfo.
            // Directory.CreateDirectory does nothing for a folder that already exists.
            Directory.CreateDirectory(this.environment + sectionname);
            Directory.CreateDirectory(this.environment + sectionname + "/comments");
            Directory.CreateDirectory(this.environment + sectionname + "/finds");
            Directory.CreateDirectory(this.environment + sectionname + "/forums");
            Directory.CreateDirectory(this.environment + sectionname + "/frg");
            Directory.CreateDirectory(this.environment + sectionname + "/frg/pics");
            Directory.CreateDirectory(this.environment + sectionname + "/frg/frgs");
            Directory.CreateDirectory(this.environment + sectionname + "/literature");
            Directory.CreateDirectory(this.environment + sectionname + "/maps");
            Directory.CreateDirectory(this.environment + sectionname + "/museums");
            Directory.CreateDirectory(this.environment + sectionname + "/MS");
            Directory.CreateDirectory(this.environment + sectionname + "/MS/bills");
            Directory.CreateDirectory(this.environment + sectionname + "/MS/documents");
            Directory.CreateDirectory(this.environment + sectionname + "/MS/HTML");
            Directory.CreateDirectory(this.environment + sectionname + "/MS/mycoins");
            Directory.CreateDirectory(this.environment + sectionname + "/MS/Pictures");
            Directory.CreateDirectory(this.environment + sectionname + "/nb");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/expl");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/finds");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/forums");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/literature");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/museums");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/others");
            // The nb folder gets subfolders per record kind plus t1999, t2000 and unknown, all
            // created empty.
            Directory.CreateDirectory(this.environment + sectionname + "/nb/t1999");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/t2000");
            Directory.CreateDirectory(this.environment + sectionname + "/nb/unknown");
            Directory.CreateDirectory(this.environment + sectionname + "/oldtrade");
            Directory.CreateDirectory(this.environment + sectionname + "/others");
            Directory.CreateDirectory(this.environment + sectionname + "/Pictures");
            // struct is what the existence check above looks for, so once this folder exists a
            // second AddSection with the same name is refused.
            Directory.CreateDirectory(this.environment + sectionname + "/struct");
            Directory.CreateDirectory(this.environment + sectionname + "/Texte");
            Directory.CreateDirectory(this.environment + sectionname + "/Texte/literature");
            Directory.CreateDirectory(this.environment + sectionname + "/trade");
            Directory.CreateDirectory(this.environment + sectionname + "/fi");
            Directory.CreateDirectory(this.environment + sectionname + "/tbl");
            // Empty files: nb/expl/notes, a "-" file and a "Lot" file in each of the seven record
            // folders, and struct/all. File.Create returns an open stream, which is disposed at
            // once so the file is not left locked.
            File.Create(this.environment + sectionname + "/nb/expl/notes").Dispose();
            // The "-" files are named <section>-, e.g. finds/Rome- for section "Rome".
            File.Create(this.environment + sectionname + "/finds/" + sectionname + "-").Dispose();
            File.Create(this.environment + sectionname + "/forums/" + sectionname + "-").Dispose();
            File.Create(this.environment + sectionname + "/literature/" + sectionname + "-").Dispose();
            File.Create(this.environment + sectionname + "/museums/" + sectionname + "-").Dispose();
            File.Create(this.environment + sectionname + "/oldtrade/" + sectionname + "-").Dispose();
            File.Create(this.environment + sectionname + "/others/" + sectionname + "-").Dispose();
            File.Create(this.environment + sectionname + "/trade/" + sectionname + "-").Dispose();
            // The Lot files are the shared targets the Register methods use when a record names
            // more than one type.
            File.Create(this.environment + sectionname + "/finds/" + sectionname + "Lot").Dispose();
            File.Create(this.environment + sectionname + "/forums/" + sectionname + "Lot").Dispose();
            File.Create(this.environment + sectionname + "/literature/" + sectionname + "Lot").Dispose();
            File.Create(this.environment + sectionname + "/museums/" + sectionname + "Lot").Dispose();
            File.Create(this.environment + sectionname + "/oldtrade/" + sectionname + "Lot").Dispose();
            File.Create(this.environment + sectionname + "/others/" + sectionname + "Lot").Dispose();
            File.Create(this.environment + sectionname + "/trade/" + sectionname + "Lot").Dispose();
            File.Create(this.environment + sectionname + "/struct/all").Dispose();
            // alle_added_data starts with two entries, "-" and "Lot", each preceded by true,
            // matching the names of the placeholder files made above. FileMode.Create replaces any
            // existing content.
            using (DataSetting.NullAllowedBinaryWriter nullAllowedBinaryWriter = new DataSetting.NullAllowedBinaryWriter(File.Open(this.environment + sectionname + "/struct/alle_added_data", FileMode.Create)))
            {
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write("-");
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write("Lot");
            }
            // order and picture_data start empty; AddCategorie and AddType append to them.
            File.Create(this.environment + sectionname + "/struct/order").Dispose();
            File.Create(this.environment + sectionname + "/struct/picture_data").Dispose();
            AddTCSResults result2 = default(AddTCSResults);
            result2.Successful = true;
            return result2;
        }

        /// <summary>
        /// A category is an empty file under struct/ plus an entry in struct/order. AddType later
        /// appends type names to that file, and ActualizeAFileData reads order to rebuild all.
        /// </summary>
        public AddTCSResults AddCategorie(string section, string name)
        {
            // Whitespace is trimmed before dots, once: " .Gold. " becomes ".Gold." and then
            // "Gold", but ". Gold" keeps its leading space after the dot is removed.
            name = name.Trim().Trim(new char[]
            {
                '.'
            });
            // An empty name after trimming is refused without an ErrorString.
            if (name == "")
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // The message says the name contains invalid characters.
            if (!DataSetting.AcceptableName(name))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                result.ErrorString = "Fehler!\nDer Name enthält ungültige Zeichen!";
                return result;
            }
            // Categories are keyed by file name only. Any existing file under struct/ with that
            // name, including all, order and picture_data which AddSection creates, makes this
            // fail.
            string path = this.environment + section + "/struct/" + name;
            if (File.Exists(path))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // The category file is created before order is touched. order drives
            // ActualizeAFileData, so a category file with no order entry is never copied into all.
            File.WriteAllText(path, "");
            // Each order entry is a true flag followed by the name; appending keeps categories in
            // creation order.
            using (DataSetting.NullAllowedBinaryWriter nullAllowedBinaryWriter = new DataSetting.NullAllowedBinaryWriter(File.Open(this.environment + section + "/struct/order", FileMode.Append)))
            {
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(name);
            }
            AddTCSResults result2 = default(AddTCSResults);
            result2.Successful = true;
            return result2;
        }

        /// <summary>
        /// Adds a type to a category. It creates the per-type files in every record folder, appends
        /// the name to the category file, records the default picture in struct/picture_data and
        /// then rebuilds struct/all.
        /// </summary>
        public AddTCSResults AddType(string section, string name, string cat, string description, string defaultpicture)
        {
            // Trim, strip dots, trim again: ". x" becomes ". x", then " x", then "x". Dots inside
            // the name are kept.
            name = name.Trim();
            name = name.Trim(new char[]
            {
                '.'
            });
            name = name.Trim();
            if (name == "")
            {
                AddTCSResults result = default(AddTCSResults);
                result.ErrorString = "Es wurde kein Name für den Typen angegeben!";
                result.Successful = false;
                return result;
            }
            if (!DataSetting.AcceptableName(name))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                result.ErrorString = "Fehler!\nDer Name enthält ungültige Zeichen!";
                return result;
            }
            // A blank defaultpicture means no picture; a non-blank path must name an existing
            // file. defaultpicture must not be null, because Trim is called on it when File.Exists
            // returns false.
            if (!File.Exists(defaultpicture) && defaultpicture.Trim() != "")
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // The section must be one GetSections lists, not just any folder under the root.
            if (!this.GetSections().Contains(section))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // cat must name an existing file under struct/, normally one made by AddCategorie.
            if (!this.CatfileExists(section, cat))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // An existing trade file for this name means the type already exists in the section.
            if (this.IsCCFile(section, name))
            {
                AddTCSResults result = default(AddTCSResults);
                result.Successful = false;
                return result;
            }
            // Per-type files: the description goes into comments/ using Encoding.Default, whose
            // code page depends on the machine and runtime. Empty record files are made in the
            // seven record folders and in MS/mycoins. The trade file written here is what IsCCFile
            // looks for afterwards.
            File.WriteAllText(this.environment + section + "/comments/" + section + name, description, Encoding.Default);
            File.WriteAllText(this.environment + section + "/finds/" + section + name, "");
            File.WriteAllText(this.environment + section + "/forums/" + section + name, "");
            File.WriteAllText(this.environment + section + "/literature/" + section + name, "");
            File.WriteAllText(this.environment + section + "/museums/" + section + name, "");
            File.WriteAllText(this.environment + section + "/oldtrade/" + section + name, "");
            File.WriteAllText(this.environment + section + "/others/" + section + name, "");
            File.WriteAllText(this.environment + section + "/trade/" + section + name, "");
            File.WriteAllText(this.environment + section + "/MS/mycoins/" + section + name, "");
            // Adds the type to its category file in the same true-plus-name form used by
            // struct/order, so ActualizeAFileData can copy the category files byte for byte.
            using (DataSetting.NullAllowedBinaryWriter nullAllowedBinaryWriter = new DataSetting.NullAllowedBinaryWriter(File.Open(this.environment + section + "/struct/" + cat, FileMode.Append)))
            {
                nullAllowedBinaryWriter.Write(true);
                nullAllowedBinaryWriter.Write(name);
            }
            // A single space stands for "no picture" in picture_data.
            string pictureName = " ";
            if (File.Exists(defaultpicture))
            {
                pictureName = Path.GetFileName(defaultpicture);
                // Compares the picture's folder with the section's Pictures folder, obtained from
                // a dummy file name "#" so FileInfo yields the normalized directory path. A
                // picture already inside Pictures is referenced by its file name; any other is
                // copied in by GetDefaultPicture, which returns the name it got there.
                if ((new FileInfo(defaultpicture)).Directory.FullName != (new FileInfo(this.environment + section + "/Pictures/#")).Directory.FullName)
                {
                    pictureName = this.GetDefaultPicture(section, name, defaultpicture);
                }
            }
            // Each picture_data record is true, true, section, true, type name, true, picture
            // name.
            using (DataSetting.NullAllowedBinaryWriter nullAllowedBinaryWriter2 = new DataSetting.NullAllowedBinaryWriter(File.Open(this.environment + section + "/struct/picture_data", FileMode.Append)))
            {
                nullAllowedBinaryWriter2.Write(true);
                nullAllowedBinaryWriter2.Write(true);
                nullAllowedBinaryWriter2.Write(section);
                nullAllowedBinaryWriter2.Write(true);
                nullAllowedBinaryWriter2.Write(name);
                nullAllowedBinaryWriter2.Write(true);
                nullAllowedBinaryWriter2.Write(pictureName);
            }
            // Rebuilds struct/all so the new type appears there as well.
            this.ActualizeAFileData(section);
            AddTCSResults result2 = default(AddTCSResults);
            result2.Successful = true;
            return result2;
        }

        /// <summary>
        /// Rebuilds struct/all by concatenating the category files named in struct/order, in order,
        /// each copied once. Sections not listed by GetSections are left untouched.
        /// </summary>
        public void ActualizeAFileData(string section)
        {
            if (!this.GetSections().Contains(section))
            {
                return;
            }
            // all is emptied first. If order cannot be opened, the method returns here and all
            // stays empty.
            File.WriteAllText(this.environment + section + "/struct/all", "");
            List<string> list = new List<string>();
            // Up to 10 attempts, with a 3 ms pause after each failed one, to open order for
            // reading.
            SecureStreamResult secureFileStream = DataSetting.GetSecureFileStream(this.environment + section + "/struct/order", 10, 3, FileMode.Open);
            if (!secureFileStream.Successful)
            {
                return;
            }
            using (BinaryReader binaryReader = new BinaryReader(secureFileStream.FileStream))
            {
                bool succ = true;
                // Reads flag/name pairs until a read throws; at the end of the stream that is
                // EndOfStreamException, and any other read error ends the loop the same way.
                while (succ)
                {
                    try
                    {
                        binaryReader.ReadBoolean();
                        // Names are trimmed and stripped of dots the way AddCategorie does when it
                        // creates them.
                        list.Add(binaryReader.ReadString().Trim().Trim(new char[]
                        {
                            '.'
                        }));
                    }
                    catch
                    {
                        succ = false;
                    }
                }
            }
            // Distinct keeps the first occurrence of each name, so a category listed twice in
            // order is copied once, at its first position.
            list = list.Distinct<string>().ToList<string>();
            foreach (string cat in list)
            {
                string catfile = cat.Trim();
                // Names in order without a matching file under struct/ are skipped.
                if (File.Exists(this.environment + section + "/struct/" + catfile))
                {
                    // Category files hold true-plus-name records, so appending their raw bytes one
                    // after another gives all a single list in the same format, ordered by
                    // category and then by insertion within each category.
                    byte[] bytes = File.ReadAllBytes(this.environment + section + "/struct/" + catfile);
                    using (FileStream fileStream = new FileStream(this.environment + section + "/struct/all", FileMode.Append))
                    {
                        fileStream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Any file under struct/ counts, including all, order and picture_data.
        /// </summary>
        public bool CatfileExists(string section, string catfile)
        {
            return File.Exists(this.environment + section + "/struct/" + catfile);
        }

        /// <summary>
        /// Copies a picture into the section's Pictures folder under a name derived from section
        /// and type, avoiding collisions. Returns null if local_path does not exist. Example:
        /// section "Rome", type "A12", extension ".jpg" tries "Rome A12.jpg", then "Rome A12
        /// p1.jpg", "Rome A12   p2.jpg" and so on.
        /// </summary>
        public string GetDefaultPicture(string section, string cc, string local_path)
        {
            if (!File.Exists(local_path))
            {
                return null;
            }
            string extension = Path.GetExtension(local_path);
            string path = this.environment + section + "/Pictures/" + section + " " + cc + extension;
            int num = 1;
            // num increases until a free name is found; the first retry uses p1.
            while (File.Exists(path))
            {
                path = this.environment + section + "/Pictures/" + section + " " + cc + "   p" + num.ToString() + extension;
                num++;
            }
            // File.Copy without overwrite; the loop above has already chosen a name that did not
            // exist.
            File.Copy(local_path, path);
            // Returns only the file name relative to Pictures, e.g. "Rome A12   p1.jpg", which
            // AddType stores in picture_data.
            return path.Replace(this.environment + section + "/Pictures/", "");
        }

        /// <summary>
        /// Tries to open the file up to attempts times, sleeping timeout milliseconds after each
        /// failed try; every exception is swallowed. With attempts 0 or less it fails at once. On
        /// success the caller owns the returned stream and must dispose it.
        /// </summary>
        public static SecureStreamResult GetSecureFileStream(string path, int attempts, int timeout, FileMode fm)
        {
            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    FileStream fileStream = File.Open(path, fm);
                    SecureStreamResult result = default(SecureStreamResult);
                    result.FileStream = fileStream;
                    result.Successful = true;
                    return result;
                }
                catch
                {
                    Thread.Sleep(timeout);
                }
            }
            SecureStreamResult result2 = default(SecureStreamResult);
            result2.Successful = false;
            return result2;
        }

        /// <summary>
        /// Five attempts with 3 ms pauses, so at most about 15 ms of sleeping before giving up.
        /// </summary>
        public static SecureStreamResult GetSecureFileStream(string path, FileMode fm)
        {
            return DataSetting.GetSecureFileStream(path, 5, 3, fm);
        }

        /// <summary>
        /// Writes the empty string for null so the record keeps a string in every slot.
        /// </summary>
        private static void WriteOrEmpty(string s, Environment.NullAllowedBinaryWriter bw)
        {
            if (s == null)
            {
                bw.Write("");
                return;
            }
            bw.Write(s);
        }

        /// <summary>
        /// Write-only access to a section's lookup tables in tbl/; each property setter replaces
        /// one file. Each item starts with false and the table ends with one true, so an empty
        /// value writes only the true. A null value throws when the setter iterates it.
        /// </summary>
        public class GeneralInfo
        {
            /// <summary>
            /// Root path as passed in; the constructor neither checks it nor adds a separator, so
            /// it must already end with one.
            /// </summary>
            private string environment;

            /// <summary>
            /// Section name, used as given in every table path.
            /// </summary>
            private string Section;

            /// <summary>
            /// Writes tbl/svs. Each sovereign is false, name, true, title, true, kind, true,
            /// accession, true, resignation. Example with two sovereigns: false, name1, ...,
            /// resignation1, false, name2, ..., resignation2, true.
            /// </summary>
            public Sovereign[] Sovereigns
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/svs";
                    // Requested with FileMode.Create, so the old table is replaced rather than
                    // extended. If no stream comes back the setter returns without writing and
                    // without telling the caller.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        for (int i = 0; i < value.Length; i++)
                        {
                            Sovereign sovereign = value[i];
                            nullAllowedBinaryWriter.Write(false);
                            // A null name is stored as the empty string.
                            if (sovereign.Name != null)
                            {
                                nullAllowedBinaryWriter.Write(sovereign.Name);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            if (sovereign.Title != null)
                            {
                                nullAllowedBinaryWriter.Write(sovereign.Title);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            // Kind is stored as its underlying integer, so renumbering that enum
                            // changes how existing files read back.
                            nullAllowedBinaryWriter.Write((int)sovereign.Kind);
                            nullAllowedBinaryWriter.Write(true);
                            nullAllowedBinaryWriter.Write(sovereign.Accession);
                            nullAllowedBinaryWriter.Write(true);
                            nullAllowedBinaryWriter.Write(sovereign.Resignation);
                        }
                        // This true ends the list; a reader stops when the flag before an item is
                        // true instead of false.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Writes tbl/lit as false, abbreviation, true, description per entry and one closing
            /// true. Example with two entries: false, a1, true, d1, false, a2, true, d2, true.
            /// </summary>
            public TInfo[] Literature
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/lit";
                    // FileMode.Create replaces the whole table; a failed open leaves the old file
                    // and returns silently.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        for (int i = 0; i < value.Length; i++)
                        {
                            TInfo tInfo = value[i];
                            nullAllowedBinaryWriter.Write(false);
                            // Null abbreviations and descriptions are written as empty strings.
                            if (tInfo.Abbreviation != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfo.Abbreviation);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            if (tInfo.Description != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfo.Description);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                        }
                        // Closing true after the last entry; an empty array writes only this.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Writes tbl/tr: per entry false, abbreviation, true, description, true, seller, then
            /// one closing true.
            /// </summary>
            public List<TInfoTrade> Trade
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/tr";
                    // FileMode.Create replaces the table; a failed open returns silently.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        foreach (TInfoTrade tInfoTrade in value)
                        {
                            nullAllowedBinaryWriter.Write(false);
                            if (tInfoTrade.Abbreviation != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfoTrade.Abbreviation);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            if (tInfoTrade.Description != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfoTrade.Description);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            // Null sellers are stored as empty strings like the other text fields.
                            if (tInfoTrade.Seller != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfoTrade.Seller);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                        }
                        // Closing true after the last entry.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Writes tbl/ms in the same two-field layout as the literature table: false,
            /// abbreviation, true, description per entry, then one true.
            /// </summary>
            public TInfo[] Museums
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/ms";
                    // FileMode.Create replaces the table; a failed open returns silently.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        for (int i = 0; i < value.Length; i++)
                        {
                            TInfo tInfo = value[i];
                            nullAllowedBinaryWriter.Write(false);
                            if (tInfo.Abbreviation != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfo.Abbreviation);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            if (tInfo.Description != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfo.Description);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                        }
                        // Closing true after the last entry.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Writes tbl/rf in the same two-field layout: false, abbreviation, true, description
            /// per entry, then one true.
            /// </summary>
            public TInfo[] References
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/rf";
                    // FileMode.Create replaces the table; a failed open returns silently.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        for (int i = 0; i < value.Length; i++)
                        {
                            TInfo tInfo = value[i];
                            nullAllowedBinaryWriter.Write(false);
                            if (tInfo.Abbreviation != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfo.Abbreviation);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            if (tInfo.Description != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfo.Description);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                        }
                        // Closing true after the last entry.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Writes tbl/fi: per entry false, abbreviation, true, description, true, latitude,
            /// true, longitude, then one closing true.
            /// </summary>
            public List<TInfoFinds> Finds
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/fi";
                    // FileMode.Create replaces the table; a failed open returns silently.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        foreach (TInfoFinds tInfoFinds in value)
                        {
                            nullAllowedBinaryWriter.Write(false);
                            if (tInfoFinds.Abbreviation != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfoFinds.Abbreviation);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            if (tInfoFinds.Description != null)
                            {
                                nullAllowedBinaryWriter.Write(tInfoFinds.Description);
                            }
                            else
                            {
                                nullAllowedBinaryWriter.Write("");
                            }
                            nullAllowedBinaryWriter.Write(true);
                            // Location.Lat and Location.Long are written as given, with no null
                            // substitution.
                            nullAllowedBinaryWriter.Write(tInfoFinds.Location.Lat);
                            nullAllowedBinaryWriter.Write(true);
                            nullAllowedBinaryWriter.Write(tInfoFinds.Location.Long);
                        }
                        // Closing true after the last entry.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Writes tbl/ca. Unlike the tables above, the fields inside an entry are separated by
            /// false as well, so the flag cannot tell an entry start from a field start; a reader
            /// must count four strings per entry: Description, Name, Periode, GeoJsonData. The list
            /// ends with one true.
            /// </summary>
            public List<TInfoCurrencyArea> CurrencyAreas
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/ca";
                    // FileMode.Create replaces the table; a failed open returns silently.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        foreach (TInfoCurrencyArea tInfoCurrencyArea in value)
                        {
                            nullAllowedBinaryWriter.Write(false);
                            // Null values go through WriteCurrencyAreaValue and are stored as
                            // empty strings.
                            GeneralInfo.WriteCurrencyAreaValue(tInfoCurrencyArea.Description, nullAllowedBinaryWriter);
                            nullAllowedBinaryWriter.Write(false);
                            GeneralInfo.WriteCurrencyAreaValue(tInfoCurrencyArea.Name, nullAllowedBinaryWriter);
                            nullAllowedBinaryWriter.Write(false);
                            GeneralInfo.WriteCurrencyAreaValue(tInfoCurrencyArea.Periode, nullAllowedBinaryWriter);
                            nullAllowedBinaryWriter.Write(false);
                            GeneralInfo.WriteCurrencyAreaValue(tInfoCurrencyArea.GeoJsonData, nullAllowedBinaryWriter);
                        }
                        // Closing true after the last entry.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Writes tbl/mi with every value preceded by false: description, latitude, longitude,
            /// periode, mint, sovereign, so a reader counts six values per entry. The list ends
            /// with one true.
            /// </summary>
            public List<TInfoMints> Mints
            {
                set
                {
                    string path = this.environment + this.Section + "/tbl/mi";
                    // FileMode.Create replaces the table; a failed open returns silently.
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, 10, 5, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        foreach (TInfoMints tInfoMints in value)
                        {
                            nullAllowedBinaryWriter.Write(false);
                            GeneralInfo.WriteMintValue(tInfoMints.Description, nullAllowedBinaryWriter);
                            nullAllowedBinaryWriter.Write(false);
                            nullAllowedBinaryWriter.Write(tInfoMints.Location.Lat);
                            nullAllowedBinaryWriter.Write(false);
                            nullAllowedBinaryWriter.Write(tInfoMints.Location.Long);
                            nullAllowedBinaryWriter.Write(false);
                            GeneralInfo.WriteMintValue(tInfoMints.Periode, nullAllowedBinaryWriter);
                            nullAllowedBinaryWriter.Write(false);
                            GeneralInfo.WriteMintValue(tInfoMints.Mint, nullAllowedBinaryWriter);
                            nullAllowedBinaryWriter.Write(false);
                            GeneralInfo.WriteMintValue(tInfoMints.Sovereign, nullAllowedBinaryWriter);
                        }
                        // Closing true after the last entry.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Stores both values as given; nothing is checked and no folder is created.
            /// </summary>
            public GeneralInfo(string env, string section)
            {
                this.Section = section;
                this.environment = env;
            }

            /// <summary>
            /// Null becomes the empty string so each currency-area slot holds a string.
            /// </summary>
            internal static void WriteCurrencyAreaValue(string v, Environment.NullAllowedBinaryWriter nb)
            {
                if (v == null)
                {
                    v = "";
                }
                nb.Write(v);
            }

            /// <summary>
            /// Null becomes the empty string so each mint slot holds a string.
            /// </summary>
            internal static void WriteMintValue(string v, Environment.NullAllowedBinaryWriter nb)
            {
                if (v == null)
                {
                    v = "";
                }
                nb.Write(v);
            }

            /// <summary>
            /// Saves named DataTables as XML files in &lt;section&gt;/nb/expl/tbls, refusing to
            /// replace an existing one.
            /// </summary>
            public class Tables
            {
                /// <summary>
                /// Root path as given to the constructor; the section name is appended directly.
                /// </summary>
                private string environment;

                /// <summary>
                /// Set only when the section is listed by GetSections; otherwise it stays null, and
                /// null concatenates as an empty string in the paths used by Add.
                /// </summary>
                private string Section;

                /// <summary>
                /// Same listing rule as DataSetting.GetSections: folders other than settings with
                /// struct or struct.enc and nb or nb.enc, checked against this instance's
                /// environment.
                /// </summary>
                public string[] GetSections()
                {
                    List<string> list = new List<string>();
                    DirectoryInfo directoryInfo = new DirectoryInfo(this.environment);
                    DirectoryInfo[] directories = directoryInfo.GetDirectories();
                    for (int i = 0; i < directories.Length; i++)
                    {
                        DirectoryInfo di = directories[i];
                        if (!(di.Name.ToLower() == "settings"))
                        {
                            if ((Directory.Exists(di.FullName + "/struct") || File.Exists(di.FullName + "/struct.enc")) && (File.Exists(di.FullName + "/nb.enc") || Directory.Exists(di.FullName + "/nb")))
                            {
                                list.Add(di.Name);
                            }
                        }
                    }
                    return list.ToArray();
                }

                /// <summary>
                /// Creates the tbls folder for the given section name before checking whether the
                /// section is listed, so the folder is created either way.
                /// </summary>
                public Tables(string env, string section)
                {
                    this.environment = env;
                    string path = this.environment + section + "/nb/expl/tbls";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    if (this.GetSections().Contains(section))
                    {
                        this.Section = section;
                    }
                }

                /// <summary>
                /// Returns false when the name is refused by Environment.AcceptableName or a file
                /// with that name already exists; otherwise writes the table and returns true.
                /// </summary>
                public bool Add(GeneralInfo.Tables.Table t)
                {
                    if (!Environment.AcceptableName(t.Name))
                    {
                        return false;
                    }
                    if (File.Exists(this.environment + this.Section + "/nb/expl/tbls/" + t.Name))
                    {
                        return false;
                    }
                    // A fresh DataSet is made for each save. DataSet.Tables.Add throws if
                    // t.DataTable already belongs to another DataSet.
                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add(t.DataTable);
                    // WriteXml to a path creates or replaces that file; the existence check above
                    // is what keeps existing tables from being overwritten.
                    dataSet.WriteXml(this.environment + this.Section + "/nb/expl/tbls/" + t.Name);
                    return true;
                }

                /// <summary>
                /// A table to save and the file name it is stored under in tbls.
                /// </summary>
                public struct Table
                {
                    public DataTable DataTable
                    {
                        get;
                        set;
                    }

                    public string Name
                    {
                        get;
                        set;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the detail file for one coin number at
        /// &lt;section&gt;/fi/&lt;section&gt;&lt;nr&gt;, replacing it completely each time
        /// Information is set.
        /// </summary>
        public class FurtherCoinInfo
        {
            /// <summary>
            /// Root path as given; nothing is checked or normalized.
            /// </summary>
            private string environment;

            /// <summary>
            /// Coin number appended directly after the section name to form the file name, e.g.
            /// section "Rome" and nr "12" give fi/Rome12.
            /// </summary>
            private string Nr;

            /// <summary>
            /// Section name, used both as the folder and as the file name prefix.
            /// </summary>
            private string Section;

            /// <summary>
            /// Write-only: setting it rewrites the whole file. A failed open returns silently and
            /// leaves any old file in place.
            /// </summary>
            public FurtherInfo Information
            {
                set
                {
                    string path = this.environment + this.Section + "/fi/" + this.Section + this.Nr;
                    SecureStreamResult secureFileStream = Environment.GetSecureFileStream(path, FileMode.Create);
                    if (!secureFileStream.Successful)
                    {
                        return;
                    }
                    using (Environment.NullAllowedBinaryWriter nullAllowedBinaryWriter = new Environment.NullAllowedBinaryWriter(secureFileStream.FileStream))
                    {
                        // Description is written first with no flag before it; every later field
                        // is preceded by true.
                        nullAllowedBinaryWriter.Write(value.Description);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(value.AverageWeight);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(value.Metall);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(value.Diameter);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(value.Rarity);
                        nullAllowedBinaryWriter.Write(true);
                        // Time is stored as its From and Untill values, one after the other.
                        nullAllowedBinaryWriter.Write(value.Time.From);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(value.Time.Untill);
                        nullAllowedBinaryWriter.Write(true);
                        // Null sovereign names and titles are stored as empty strings; the other
                        // sovereign fields are written as they are.
                        if (value.Sovereign.Name != null)
                        {
                            nullAllowedBinaryWriter.Write(value.Sovereign.Name);
                        }
                        else
                        {
                            nullAllowedBinaryWriter.Write("");
                        }
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(value.Sovereign.Accession);
                        nullAllowedBinaryWriter.Write(true);
                        nullAllowedBinaryWriter.Write(value.Sovereign.Resignation);
                        nullAllowedBinaryWriter.Write(true);
                        if (value.Sovereign.Title != null)
                        {
                            nullAllowedBinaryWriter.Write(value.Sovereign.Title);
                        }
                        else
                        {
                            nullAllowedBinaryWriter.Write("");
                        }
                        nullAllowedBinaryWriter.Write(true);
                        // Sovereign.Kind is stored as its underlying integer, matching the svs
                        // table.
                        nullAllowedBinaryWriter.Write((int)value.Sovereign.Kind);
                        nullAllowedBinaryWriter.Write(true);
                        // Five lists follow: Finds, References, Literature, Museums, Trade. Each
                        // item is false plus the string, and each list ends with true, so a null
                        // list looks exactly like an empty one on disk. The true before Finds
                        // separates the lists from Kind.
                        if (value.Finds != null)
                        {
                            foreach (string find in value.Finds)
                            {
                                nullAllowedBinaryWriter.Write(false);
                                nullAllowedBinaryWriter.Write(find);
                            }
                        }
                        nullAllowedBinaryWriter.Write(true);
                        if (value.References != null)
                        {
                            foreach (string reference in value.References)
                            {
                                nullAllowedBinaryWriter.Write(false);
                                nullAllowedBinaryWriter.Write(reference);
                            }
                        }
                        nullAllowedBinaryWriter.Write(true);
                        if (value.Literature != null)
                        {
                            foreach (string literature in value.Literature)
                            {
                                nullAllowedBinaryWriter.Write(false);
                                nullAllowedBinaryWriter.Write(literature);
                            }
                        }
                        nullAllowedBinaryWriter.Write(true);
                        if (value.Museums != null)
                        {
                            foreach (string museum in value.Museums)
                            {
                                nullAllowedBinaryWriter.Write(false);
                                nullAllowedBinaryWriter.Write(museum);
                            }
                        }
                        nullAllowedBinaryWriter.Write(true);
                        if (value.Trade != null)
                        {
                            foreach (string trade in value.Trade)
                            {
                                nullAllowedBinaryWriter.Write(false);
                                nullAllowedBinaryWriter.Write(trade);
                            }
                        }
                        // This true closes the Trade list and is the last value in the file.
                        nullAllowedBinaryWriter.Write(true);
                    }
                }
            }

            /// <summary>
            /// Stores the three values as given; the file is only written when Information is set.
            /// </summary>
            public FurtherCoinInfo(string env, string section, string nr)
            {
                this.environment = env;
                this.Nr = nr;
                this.Section = section;
            }
        }

        /// <summary>
        /// Thin wrapper over BinaryWriter whose string overload writes "" for null, since
        /// BinaryWriter.Write(string) throws ArgumentNullException on null. It is used only for the
        /// struct files written by AddSection, AddCategorie and AddType; the record and table
        /// writers use Environment.NullAllowedBinaryWriter instead.
        /// </summary>
        public class NullAllowedBinaryWriter : IDisposable
        {
            /// <summary>
            /// The wrapped writer; this class owns it and disposes it.
            /// </summary>
            private BinaryWriter bw;

            /// <summary>
            /// BinaryWriter uses UTF-8 by default and writes strings with a 7-bit encoded length
            /// prefix, which is the form BinaryReader.ReadString in ActualizeAFileData reads back.
            /// </summary>
            public NullAllowedBinaryWriter(Stream output)
            {
                this.bw = new BinaryWriter(output);
            }

            /// <summary>
            /// A bool takes one byte, so each true or false flag in the struct files is a single
            /// byte.
            /// </summary>
            public void Write(bool value)
            {
                this.bw.Write(value);
            }

            /// <summary>
            /// An int is written as four bytes, little-endian.
            /// </summary>
            public void Write(int value)
            {
                this.bw.Write(value);
            }

            /// <summary>
            /// A double is written as eight bytes in IEEE 754 form.
            /// </summary>
            public void Write(double value)
            {
                this.bw.Write(value);
            }

            /// <summary>
            /// Null becomes an empty length-prefixed string, so a reader cannot tell a null from ""
            /// afterwards.
            /// </summary>
            public void Write(string value)
            {
                if (value == null)
                {
                    this.bw.Write("");
                    return;
                }
                this.bw.Write(value);
            }

            /// <summary>
            /// Disposing the BinaryWriter also closes the stream passed in, so the using blocks
            /// around File.Open need no separate dispose for the FileStream.
            /// </summary>
            public void Dispose()
            {
                this.bw.Dispose();
            }

            /// <summary>
            /// Closes the BinaryWriter and with it the underlying stream, the same effect as
            /// Dispose.
            /// </summary>
            public void Close()
            {
                this.bw.Close();
            }
        }
    }
}
