using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;

namespace NArchiveCoding {
    /// <summary>
    /// Holds the two archive roots, the progress event and the progress counter, and hosts every
    /// reader, search, statistics and picture-hashing routine; apart from that counter an instance
    /// keeps nothing loaded between calls, so every search reads its files again.
    /// </summary>
    public class Environment {
        /// <summary>
        /// Root for record files, settings, hash caches and thumbnails; it ends in "/" when the
        /// constructor found the directory, and it stays null when constructed with null, in which
        /// case string concatenation treats it as empty and those paths become relative to the
        /// working directory.
        /// </summary>
        string environment;
        /// <summary>
        /// Root for GetSections, category files, trade-file existence checks, default pictures,
        /// comments and category order; it keeps its built-in default only when the constructor
        /// receives null, otherwise it holds the same string as environment.
        /// </summary>
        public string temporary = "C:\\Users\\Gallebex\\Documents\\Visual Studio 2017\\Projects\\NewArchive\\NewArchive\\bin\\Debug\\";

        /// <summary>
        /// Signature of progress handlers; the sender is the reporting instance and the arguments
        /// carry a step count, a total and a status text.
        /// </summary>
        public delegate void img_search_InfoChanged(object sender, InfoChangedArgs e);
        /// <summary>
        /// Raised during picture searches to report progress, through FireEvent.
        /// </summary>
        public event img_search_InfoChanged img_search_InfoChangedEvent;
        /// <summary>
        /// Invokes the progress event only when a handler is attached, because invoking an event
        /// with no subscribers would dereference null.
        /// </summary>
        void FireEvent(InfoChangedArgs e) {
            if (img_search_InfoChangedEvent != null) {
                img_search_InfoChangedEvent(this, e);
            }
        }

        /// <summary>
        /// Normalizes an existing directory path to end in exactly one "/", so "root\\" and
        /// "root//" both become "root/"; a path that does not exist is stored unchanged. A non-null
        /// argument also replaces temporary, so both roots agree.
        /// </summary>
        public Environment(string env) {
            // TrimEnd strips every trailing slash or backslash before one "/" is appended, which
            // lets later code concatenate section names directly.
            if (env != null && Directory.Exists(env)) env = env.TrimEnd('/', '\\') + "/";
            this.environment = env;
            // With a null argument temporary keeps its built-in default while environment stays
            // null, so the two roots then differ.
            if (env != null) temporary = env;
        }

        /// <summary>
        /// Returns the type listed before name in the section's "all" category file, wrapping to
        /// the last entry when name is first: ["a","b","c"] with "a" gives "c".
        /// </summary>
        public string Types_GetPreviousInList(string section, string name) {
            string[] allTypes = GetCCTypesByFile(section, "all");
            int ind = Array.FindIndex(allTypes, row => row == name);
            if (ind == 0) return allTypes.Last();
            else return allTypes[ind - 1];
        }
        
        /// <summary>
        /// Returns the type listed after name in the "all" category file, wrapping from the last
        /// entry to the first: ["a","b","c"] with "c" gives "a". A name absent from the list makes
        /// FindIndex return -1, so the first entry comes back.
        /// </summary>
        public string Types_GetNextInList(string section, string name) {
            string[] allTypes = GetCCTypesByFile(section, "all");
            int ind = Array.FindIndex(allTypes, row => row == name);
            if (ind == allTypes.Length-1) return allTypes[0];
            else return allTypes[ind+1];
        }

        /// <summary>
        /// Reads the remembered section from settings/current_section under environment and repairs
        /// it: a missing file is created holding the first section, and a stored name that is no
        /// longer a section is overwritten with the first section. At least one section must exist,
        /// because secs[0] is read on both repair paths.
        /// </summary>
        public string GetCurrentSection() {
            string[] secs = GetSections();
            string sec = "";
            if (!File.Exists(environment + "settings/current_section")) {
                SetCurrentSection(secs[0]);
                sec = secs[0];
            } else {
                // Encoding.Default matches the encoding used by SetCurrentSection and by the
                // repair step, so the stored name reads back as written.
                sec = File.ReadAllText(environment + "settings/current_section", Encoding.Default);
            }
            // Also runs right after the file was created; the check then passes because secs[0] is
            // an element of secs.
            if(!secs.Contains(sec)) {
                File.WriteAllText(environment + "settings/current_section", secs[0], Encoding.Default);
                sec = secs[0];
            }
            return sec;
        }

        /// <summary>
        /// Persists the chosen section, falling back to the first existing section when the name is
        /// unknown; CreateDirectory makes sure the settings folder exists and leaves an existing
        /// one alone.
        /// </summary>
        public void SetCurrentSection(string section) {
            Directory.CreateDirectory(environment + "settings");
            string[] sec = GetSections();
            if (!sec.Contains(section)) {
                File.WriteAllText(environment + "settings/current_section", sec[0], Encoding.Default);
            }else File.WriteAllText(environment + "settings/current_section", section, Encoding.Default);
        }

        /// <summary>
        /// Lists the category files in section/struct, hiding the reserved files all, order,
        /// picture_data and alle_added_data; with exclude_all false the pseudo-category "Alle"
        /// comes first, which the search methods translate into the "all" file. A missing struct
        /// folder yields an empty array.
        /// </summary>
        public string[] GetCategoriesOfSection(string section, bool exclude_all) {
            // Existence is checked under environment, while GetCCTypesByFile reads the same
            // category files under temporary.
            if (!Directory.Exists(environment + section + "/struct")) return new string[] { };
            List<string> list = new List<string>();
            DirectoryInfo dri = new DirectoryInfo(environment + section + "/struct");
            if (!exclude_all) {
                list.Add("Alle");
            }
            foreach (FileInfo fi in dri.GetFiles()) {
                // The Contains test keeps a file literally named "Alle" from appearing a second
                // time next to the pseudo-entry.
                if (fi.Name!="all"&&fi.Name!= "order" && fi.Name != "picture_data" && fi.Name != "alle_added_data" && !list.Contains(fi.Name)) {
                    list.Add(fi.Name);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Convenience overload that leaves out the "Alle" pseudo-entry.
        /// </summary>
        public string[] GetCategoriesOfSection(string section) {
            return GetCategoriesOfSection(section, true);
        }

        /// <summary>
        /// Thin wrapper over BinaryWriter whose string overload writes an empty string for null, so
        /// readers calling ReadString always find a length-prefixed value. Only bool, int, double
        /// and string are exposed, which are the types the readers in this class consume.
        /// </summary>
        public class NullAllowedBinaryWriter : IDisposable {
            BinaryWriter bw;

            public NullAllowedBinaryWriter(Stream output) {
                bw = new BinaryWriter(output);
            }
            public void Write(bool value) {
                bw.Write(value);
            }
            public void Write(int value) {
                bw.Write(value);
            }
            public void Write(double value) {
                bw.Write(value);
            }
            /// <summary>
            /// Null is stored as "", so a value written as null reads back as an empty string
            /// rather than null.
            /// </summary>
            public void Write(string value) {
                if (value == null) {
                    bw.Write("");
                    return;
                }
                bw.Write(value);
            }
            /// <summary>
            /// Dispose and Close both pass through to the inner BinaryWriter, which also closes the
            /// stream it was given.
            /// </summary>
            public void Dispose() {
                bw.Dispose();
            }
            public void Close() {
                bw.Close();
            }
        }

        /// <summary>
        /// Opens path with the given mode, retrying up to attempts times and sleeping timeout
        /// milliseconds after each failure, which tolerates a file briefly held by another process.
        /// On success the caller owns the returned FileStream and must dispose it; after the last
        /// failure a result with Successful false and no stream comes back. With attempts of zero
        /// or less no open is tried at all.
        /// </summary>
        public static SecureStreamResult GetSecureFileStream(string path, int attempts,int timeout, FileMode fm) {
            for (int i = 0; i < attempts; i++) {
                try {
                    FileStream fs = File.Open(path, fm);
                    return new SecureStreamResult() { FileStream = fs,Successful=true };
                }catch {
                    System.Threading.Thread.Sleep(timeout);
                }
            }
            return new SecureStreamResult() { Successful=false };
        }
        /// <summary>
        /// Defaults to 5 tries with 3 ms pauses, at most about 15 ms of waiting before giving up.
        /// </summary>
        public static SecureStreamResult GetSecureFileStream(string path, FileMode fm) {
            return GetSecureFileStream(path, 5, 3, fm);
        }

        /// <summary>
        /// Builds the ancestors of a dotted type number: each dot-separated prefix shorter than the
        /// full type, plus, for prefixes containing a dot, that prefix with its trailing lowercase
        /// letters removed. For "12.3ab" the prefixes are "12" and "12.3ab"; "12" is added, the
        /// full type itself is skipped, and stripping "ab" adds "12.3", giving ["12","12.3"].
        /// </summary>
        public string[] GetParentTypes(string section, string type) {
            List<string> parents = new List<string>();
            string[] split = type.Split('.');
            for (int i = 0; i < split.Length; i++) {
                StringBuilder sb = new StringBuilder();
                // The prefix is rebuilt from scratch for each length i by joining split[0] through
                // split[i] with dots.
                sb.Append(split[0]);
                for (int i2 = 1; i2 <= i; i2++) {
                    sb.Append("." + split[i2]);
                }
                string key = sb.ToString();
                // A type is never listed as its own parent, although its letter-stripped form is
                // added below.
                if (key != type) {
                    parents.Add(key);
                }
                // Letter stripping applies only to prefixes with a dot, so a top-level number such
                // as "12a" yields no "12".
                if (key.Contains(".")) {
                    string before = key;
                    // The lazy (.+?) demands at least one character before the final letter, so
                    // stripping never empties the key; "12.3ab" goes to "12.3a", then to "12.3",
                    // where no letter is left at the end.
                    while (System.Text.RegularExpressions.Regex.IsMatch(key, @"(.+?)[a-z]$")) {
                        key = System.Text.RegularExpressions.Regex.Replace(key, "[a-z]$", "");
                    }
                    // Nothing is added when no letters were removed, which keeps "12.3" from being
                    // listed twice for "12.3.4".
                    if (key != before) {
                        parents.Add(key);
                    }
                }
            }
            return parents.ToArray();
        }

        private struct tts {
            public double SIndex { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// Lists typ followed by every trade file in temporary/section/trade that is a variant of
        /// it, with the section prefix removed from the file name; a typ without its own trade file
        /// yields just [typ].
        /// </summary>
        public string[] GetVariants(string section, string typ) {
            if (!IsCCFile(section, typ)) {
                return new string[] { typ };
            }
            DirectoryInfo dri = new DirectoryInfo(temporary + section + "/trade");
            string scT = section + typ;
            // Escaping keeps dots and other regex characters in the section or type from acting as
            // wildcards.
            string _scT = System.Text.RegularExpressions.Regex.Escape(scT);
            List<string> all = new List<string>();
            all.Add(typ);
            foreach (FileInfo fi in dri.GetFiles()) {
                // A file counts when its name continues section+typ with a dot, or, for types
                // already containing a dot, with a dot or a lowercase letter. With section "S" and
                // typ "12.3", "S12.3.1" and "S12.3a" match but "S12.30" does not; with typ "12",
                // only "S12.x" names qualify and "S12a" is left out. The typ's own file "S12.3"
                // has nothing after the prefix, so it is not added twice.
                if (fi.Name.StartsWith(scT + ".") || (
                    (System.Text.RegularExpressions.Regex.IsMatch(fi.Name, "^" + _scT + "(" + System.Text.RegularExpressions.Regex.Escape(".") + "|[a-z])"))
                    && typ.Contains("."))) {
                    // The anchored, escaped pattern removes only the leading section text, so
                    // "S12.3a" becomes "12.3a".
                    all.Add(System.Text.RegularExpressions.Regex.Replace(fi.Name, "^" + System.Text.RegularExpressions.Regex.Escape(section), ""));
                }
            }
            return all.ToArray();
        }

        /// <summary>
        /// Converts each entry's result, start price and estimate into euros with fixed factors,
        /// sorts the entry into not-sold, running, sold, probably-sold or rest, and returns
        /// maximum, average, minimum and median per group, for all entries, and for sold plus
        /// probably-sold, along with per-year sold prices, per-year sold averages and per-year
        /// entry counts.
        /// </summary>
        public TradeAnalyseResults AnalyseTrade(List<TradeEntry> tel) {
            // The per-year arrays are indexed directly by calendar year, one slot for each year
            // from 0 up to next year, so entry years must lie in that range.
            int[] YearOccurrence = new int[DateTime.Now.Year + 2];
            List<double>[] YearPricesOfSold = new List<double>[DateTime.Now.Year + 2];
            // Every year gets its list before the loop, so the sold branch can append without a
            // null check.
            for (int i = 0; i < YearPricesOfSold.Length; i++) {
                YearPricesOfSold[i] = new List<double>();
            }
            double[] YearAverageOfSold = new double[DateTime.Now.Year + 2];
            // Fixed conversion factors into euros: a CHF result of 100 becomes 90, a GBP result of
            // 100 becomes 120, a DM result of 100 becomes 55.
            double kurs_chf = 0.9, kurs_dm = 0.55, kurs_usd = 0.9, kurs_gbp = 1.20;

            // rest receives entries for which no positive value could be derived.
            List<TradeEntry> rest = new List<TradeEntry>();
            List<Price> sold = new List<Price>();
            List<Price> notsold = new List<Price>();
            List<Price> probsold = new List<Price>();
            List<Price> running = new List<Price>();

            List<Price> prices = new List<Price>();
            List<double> pricesList = new List<double>();

            List<double> allList = new List<double>();
            List<double> notsoldList = new List<double>();

            List<double> soldList = new List<double>();
            List<double> probsoldList = new List<double>();
            List<double> runningList = new List<double>();

            foreach (TradeEntry te in tel) {
                // Year 0 marks an unknown year and is not counted.
                if (te.Year > 0) {
                    YearOccurrence[te.Year] = YearOccurrence[te.Year] + 1;
                }
                double value = DateToValue(te.Day, te.Month, te.Year);
                double result = te.Result;
                double startprice = te.Startprice;
                double estimate = te.Estimate;
                // EUR amounts pass through unchanged; any currency other than the four known ones
                // zeroes all three amounts, which then sends the entry to rest.
                if (te.Currency != "EUR") {
                    if (te.Currency == "CHF") {
                        result = result * kurs_chf;
                        startprice = startprice * kurs_chf;
                        estimate = estimate * kurs_chf;
                    } else if (te.Currency == "USD") {
                        result = result * kurs_usd;
                        startprice = startprice * kurs_usd;
                        estimate = estimate * kurs_usd;
                    } else if (te.Currency == "DM") {
                        result = result * kurs_dm;
                        startprice = startprice * kurs_dm;
                        estimate = estimate * kurs_dm;
                    } else if (te.Currency == "GBP") {
                        result = result * kurs_gbp;
                        startprice = startprice * kurs_gbp;
                        estimate = estimate * kurs_gbp;
                    } else {
                        result = 0;
                        startprice = 0;
                        estimate = 0;
                    }
                }
                // For an unsold lot the start price becomes the price, or 80 percent of the
                // estimate when there is no start price: a USD estimate of 200 converts to 180
                // euros and yields 144.
                if (te.NotSold) {
                    result = startprice;
                    if (result == 0) {
                        result = estimate * 0.8;
                    }
                    if (result > 0) {
                        // DateValue places the entry on the fractional-year scale computed by
                        // DateToValue.
                        notsold.Add(new Price() { Year = te.Year, DateValue = DateToValue(te.Day, te.Month, te.Year), PriceValue = result, TradeEntry = te });
                        notsoldList.Add(result);
                    } else {
                        rest.Add(te);
                    }
                } else if (te.Link.Trim() != "") {
                    if (result > 0) {
                        running.Add(new Price() { Year = te.Year, DateValue = DateToValue(te.Day, te.Month, te.Year), PriceValue = result, TradeEntry = te });
                        runningList.Add(result);
                    } else {
                        rest.Add(te);
                    }
                } else {
                    // A positive result is a confirmed sale and is also filed under that year for
                    // the yearly averages.
                    if (result > 0) {
                        sold.Add(new Price() { Year = te.Year, DateValue = DateToValue(te.Day, te.Month, te.Year), PriceValue = result, TradeEntry = te });
                        soldList.Add(result);
                        YearPricesOfSold[te.Year].Add(result);
                    } else {
                        // A sold entry without a result is valued like an unsold one and counted
                        // as probably sold.
                        result = startprice;
                        if (result == 0) {
                            result = estimate * 0.8;
                        }
                        if (result > 0) {
                            probsold.Add(new Price() { Year=te.Year, DateValue = DateToValue(te.Day, te.Month, te.Year), PriceValue = result, TradeEntry = te });
                            probsoldList.Add(result);
                        }else {
                            rest.Add(te);
                        }
                    }
                }
                // Every entry reaches prices with the value it ended up with, including 0 for rest
                // entries, so the overall minimum and average include those zeros.
                prices.Add(new Price() {Month=te.Month,Day=te.Day,Year=te.Year, DateValue = DateToValue(te.Day, te.Month, te.Year), PriceValue = result, TradeEntry = te });
                pricesList.Add(result);
            }
            
            // A copy of the sold values, so adding the probably-sold values leaves soldList
            // untouched.
            var allDC = new List<double>(soldList);
            if (probsoldList.Count > 0) {
                allDC.AddRange(probsoldList);
            }
            // All statistics start at 0 and stay 0 for empty groups.
            double max = 0, average = 0, AverageOfProbablyAndSold = 0, AverageOfRunning = 0, AverageOfSold = 0, AverageOfNotSold = 0, MaximumOfNotSold = 0, MaximumOfProbablyAndSold = 0, MaximumOfRunning = 0, MaximumOfSold = 0, median = 0, MedianOfNotSold = 0, MedianOfProbablyAndSold = 0, MedianOfRunning = 0, MedianOfSold = 0, minimum = 0, MinimumOfNotSold = 0, MinimumOfProbablyAndSold = 0, MinimumOfRunning = 0, MinimumOfSold = 0;
            if (soldList != null) {
                // Empty groups are skipped, so Max, Average and Min never run on an empty
                // sequence, which would throw.
                if (soldList.Count > 0) {
                    MaximumOfSold = soldList.Max();
                    AverageOfSold = soldList.Average();
                    MinimumOfSold = soldList.Min();
                    // ToArray matters because GetMedian sorts its argument in place.
                    MedianOfSold = GetMedian(soldList.ToArray());
                }
            }
            // Statistics over every entry's final value, rest entries included.
            if (pricesList != null) {
                if (pricesList.Count > 0) {
                    max = pricesList.Max();
                    average = pricesList.Average();
                    minimum = pricesList.Min();
                    median = GetMedian(pricesList.ToArray());
                }
            }
            // Statistics over sold plus probably-sold values.
            if (allDC != null) {
                if (allDC.Count > 0) {
                    MaximumOfProbablyAndSold = allDC.Max();
                    AverageOfProbablyAndSold = allDC.Average();
                    MinimumOfProbablyAndSold = allDC.Min();
                    MedianOfProbablyAndSold = GetMedian(allDC.ToArray());
                }
            }
            if (notsoldList != null) {
                if (notsoldList.Count > 0) {
                    MaximumOfNotSold = notsoldList.Max();
                    AverageOfNotSold = notsoldList.Average();
                    MinimumOfNotSold = notsoldList.Min();
                    MedianOfNotSold = GetMedian(notsoldList.ToArray());
                }
            }
            if (runningList != null) {
                if (runningList.Count > 0) {
                    MaximumOfRunning = runningList.Max();
                    AverageOfRunning = runningList.Average();
                    MinimumOfRunning = runningList.Min();
                    MedianOfRunning = GetMedian(runningList.ToArray());
                }
            }
            // Yearly averages are filled from 1800 on; slots for earlier years keep the array
            // default of 0.
            for (int i = 1800; i < YearPricesOfSold.Length; i++) {
                if (YearPricesOfSold[i] != null && YearPricesOfSold[i].Count > 0) {
                    YearAverageOfSold[i] = YearPricesOfSold[i].Average();
                } else {
                    YearAverageOfSold[i] = 0;
                }
            }
            // ProbablySoldPrices_MinPrice carries the probably-sold group, valued from start price
            // or reduced estimate.
            return new TradeAnalyseResults() { SoldPrices = sold, YearPricesOfSold = YearPricesOfSold, YearAverageOfSold = YearAverageOfSold, Average = average, AverageOfProbablyAndSold = AverageOfProbablyAndSold, AverageOfRunning = AverageOfRunning, AverageOfSold = AverageOfSold, AverageOfNotSold = AverageOfNotSold, Maximum = max, MaximumOfNotSold = MaximumOfNotSold, MaximumOfProbablyAndSold = MaximumOfProbablyAndSold, MaximumOfRunning = MaximumOfRunning, MaximumOfSold = MaximumOfSold, Median = median, MedianOfNotSold = MedianOfNotSold, MedianOfProbablyAndSold = MedianOfProbablyAndSold, MedianOfRunning = MedianOfRunning, MedianOfSold = MedianOfSold, Minimum = minimum, MinimumOfNotSold = MinimumOfNotSold, MinimumOfProbablyAndSold = MinimumOfProbablyAndSold, MinimumOfRunning = MinimumOfRunning, MinimumOfSold = MinimumOfSold, YearOccurrence = YearOccurrence, NotSoldPrices = notsold, Prices = prices, ProbablySoldPrices_MinPrice = probsold, Rest = rest, RunningPrices = running };
        }

        /// <summary>
        /// Returns the median, averaging the two middle values for an even count: [3,1,2,4] sorts
        /// to 1,2,3,4 and yields 2.5; null or empty input gives 0. The array passed in is sorted in
        /// place.
        /// </summary>
        public static double GetMedian(double[] array) {
            if (array == null || array.Length == 0) { return 0; }
            int size = array.GetLength(0);
            if (size == 0) { return 0; }
            Array.Sort(array);
            // For size 4 the middle pair is at indices 1 and 2; for size 5 the single middle index
            // is 2.
            if (size % 2 == 0)
                return ((array[size / 2 - 1] + array[size / 2]) / 2.0);
            else
                return (array[size / 2]);
        }

        /// <summary>
        /// Reads the type names of a category file under temporary/section/struct; the file is a
        /// run of records, each a flag followed by a name, and the flag is read but ignored.
        /// Reading stops at the first exception, normally the end of the stream, so a truncated
        /// last record is dropped. A missing or locked file gives an empty array.
        /// </summary>
        public string[] GetCCTypesByFile(string section, string catfile) {
            List<string> res = new List<string>();
            string path = temporary + "" + section + "/struct/" + catfile;
            if (!File.Exists(path)) {
                return new string[] { };
            }
            // Up to 5 tries with 4 ms pauses.
            SecureStreamResult ssr = GetSecureFileStream(path, 5, 4, FileMode.Open);
            if (!ssr.Successful) return new string[] { };
            // The reader owns the stream and closes it when the block ends.
            using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                bool succ = true;
                while (succ) {
                    try {
                        bool succ_ = br.ReadBoolean();
                        string p_ = br.ReadString();
                        res.Add(p_);
                    }catch {
                        succ = false;
                    }
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// True when section/struct under temporary holds a file named catfile.
        /// </summary>
        public bool CatfileExists(string section, string catfile) {
            return File.Exists(temporary + "" + section + "/struct/" + catfile);
        }

        /// <summary>
        /// A type exists when section/trade under temporary holds a file named section+cc; section
        /// "S" and type "12" map to "S/trade/S12".
        /// </summary>
        public bool IsCCFile(string section, string cc) {
            return File.Exists(temporary + "" + section + "/trade/" + section + cc);
        }

        /// <summary>
        /// True only when every type has a trade file; an empty array yields true.
        /// </summary>
        public bool AreCCFiles(string section, string[] cc) {
            foreach (string str in cc) {
                if (!IsCCFile(section, str)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Outcome of IsVariant: IsAreadyType means typ has its own trade file, Successful means at
        /// least one main type was found and listed in MainTypes, WarningUnknownVariant marks a
        /// dotted type none of whose candidate main types exists.
        /// </summary>
        public struct VS {
            public bool Successful { get; set; }
            public bool IsAreadyType { get; set; }
            public bool WarningUnknownVariant { get; set; }
            public string[] MainTypes { get; set; }
        }
        /// <summary>
        /// Decides whether typ is a variant of existing types by testing two candidates: the part
        /// before the first dot, and that part joined with the digits in front of the letters of
        /// the second dotted part. For "12.3a" without its own trade file, "12" and "12.3" are
        /// tested, and each one that exists goes into MainTypes.
        /// </summary>
        public VS IsVariant(string section, string typ) {
            if(IsCCFile(section,typ)) {
                return new VS() { IsAreadyType = true, Successful = false };
            }else if(!typ.Contains(".")) {
                return new VS() { IsAreadyType = false, Successful = false};
            }else {
                List<string> li = new List<string>();
                
                string pre = typ.Split('.')[0];
                if (IsCCFile(section, pre)) {
                    li.Add(pre);
                }
                // Only the second dot-separated part is examined; for "12.3.4b" it is "3", which
                // has no letters, so only "12" can be found.
                string post = typ.Split('.')[1];
                // The pattern is not anchored, so the first digits-then-letters run anywhere in
                // that part is used.
                System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"(\d+)([a-zA-Z]+)");
                System.Text.RegularExpressions.Match mc= rg.Match(post);
                if (mc.Success) {
                    string nr = mc.Groups[1].Value;
                    string possibleMain = pre + "." + nr;
                    if (IsCCFile(section, possibleMain)) {
                        li.Add(possibleMain);
                    }
                }
                if(li.Count>0) {
                    return new VS() { Successful = true, IsAreadyType = false, MainTypes = li.ToArray() };
                }else {
                    return new VS() { Successful = false, IsAreadyType = false, WarningUnknownVariant = true };
                }

            }
        }

        /// <summary>
        /// Reads the extra description of one type from section/fi/section+nr under the root passed
        /// to the constructor, each time Information is read; nothing is cached, and a missing or
        /// locked file gives an empty FurtherInfo.
        /// </summary>
        public class FurtherCoinInfo {
            public FurtherInfo Information {
                get {
                    string path = environment + Section + "/fi/" + Section + Nr;
                    if (!File.Exists(path)) {
                        return new FurtherInfo();
                    }
                    // Up to 15 tries with 3 ms pauses.
                    SecureStreamResult ssr = GetSecureFileStream(path, 15, 3, FileMode.Open);
                    if (!ssr.Successful) return new FurtherInfo();
                    using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                        // Fields follow in a fixed order, each after the first preceded by a flag
                        // that is read and ignored; the order must match the writer exactly, or
                        // every later field is misread.
                        string Description = br.ReadString();
                        bool d2 = br.ReadBoolean();
                        double AverageWeight = br.ReadDouble();
                        bool d3 = br.ReadBoolean();
                        string Metall = br.ReadString();
                        bool d4 = br.ReadBoolean();
                        double Diameter = br.ReadDouble();
                        bool d5 = br.ReadBoolean();
                        double Rarity = br.ReadDouble();
                        bool d6 = br.ReadBoolean();
                        int Time_from = br.ReadInt32();
                        bool d7 = br.ReadBoolean();
                        int Time_untill = br.ReadInt32();
                        bool d8 = br.ReadBoolean();
                        string Sov_Name = br.ReadString();
                        bool d9 = br.ReadBoolean();
                        int Sov_Accession = br.ReadInt32();
                        bool d10 = br.ReadBoolean();
                        int Sov_Resignation = br.ReadInt32();
                        bool d11 = br.ReadBoolean();
                        string Sov_Title = br.ReadString();
                        bool d12 = br.ReadBoolean();
                        // The kind is stored as the integer value of SovereignityKind.
                        SovereignityKind Sov_Kind = (SovereignityKind)br.ReadInt32();
                        bool d13 = br.ReadBoolean();
                        List<string> Finds = new List<string>();
                        // Each of the five lists is a run of items, each preceded by false, closed
                        // by the first true; an empty list is a single true.
                        while (!br.ReadBoolean()) {
                            Finds.Add(br.ReadString());
                        }
                        List<string> Reference = new List<string>();
                        while (!br.ReadBoolean()) {
                            Reference.Add(br.ReadString());
                        }
                        List<string> Literature = new List<string>();
                        while (!br.ReadBoolean()) {
                            Literature.Add(br.ReadString());
                        }
                        List<string> Museums = new List<string>();
                        while (!br.ReadBoolean()) {
                            Museums.Add(br.ReadString());
                        }
                        List<string> Trade = new List<string>();
                        while (!br.ReadBoolean()) {
                            Trade.Add(br.ReadString());
                        }
                        // Sovereign and time span are assembled from the flat fields read above.
                        Sovereign sov = new Sovereign() { Accession = Sov_Accession, Kind = Sov_Kind, Name = Sov_Name, Resignation = Sov_Resignation, Title = Sov_Title };
                        HistoricTimeSpan hts = new HistoricTimeSpan() { From = Time_from, Untill = Time_untill };
                        return new FurtherInfo() { AverageWeight = AverageWeight, Description = Description, Diameter = Diameter, Finds = Finds.ToArray(), Literature = Literature.ToArray(), Metall = Metall, Museums = Museums.ToArray(), Rarity = Rarity, References = Reference.ToArray(), Sovereign = sov, Time = hts, Trade = Trade.ToArray() };

                    }
                } }
            private string environment;
            private string Nr;
            private string Section;

            /// <summary>
            /// Only stores root, section and number; no file is touched until Information is read.
            /// </summary>
            public FurtherCoinInfo(string env, string section, string nr) {
                this.Nr = nr;
                this.Section = section;
                environment = env;
            }
        }

        /// <summary>
        /// Gives access to a section's lookup tables under section/tbl, each property rereading its
        /// file on every access. The tables share one layout: every record is preceded by a false
        /// flag, a true flag ends the table, and a flag separates the fields inside a record.
        /// </summary>
        public class GeneralInfo {
            private string environment;
            private string Section;
            public GeneralInfo(string env, string section) {
                this.environment = env;
                this.Section = section;
            }
            /// <summary>
            /// Sovereign table tbl/svs; a missing or locked file gives an empty array, and a stream
            /// ending without the closing flag makes ReadBoolean throw out of this getter.
            /// </summary>
            public Sovereign[] Sovereigns {
                get {
                    string path = environment+Section + "/tbl/svs";
                    if (!File.Exists(path)) {
                        return new Sovereign[] { };
                    }
                    List<Sovereign> li = new List<Sovereign>();
                    // Up to 20 tries with 5 ms pauses, about 100 ms of waiting at most.
                    SecureStreamResult ssr = Environment.GetSecureFileStream(environment+Section + "/tbl/svs", 20, 5, FileMode.Open);
                    if (!ssr.Successful) return new Sovereign[] {};
                    using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                        // false starts another sovereign, true ends the table.
                        while (!br.ReadBoolean()) {
                            Sovereign st = new Sovereign();
                            st.Name = br.ReadString();
                            bool succ1 = br.ReadBoolean();
                            st.Title = br.ReadString();
                            bool succ2 = br.ReadBoolean();
                            // Kind is stored as its integer value.
                            st.Kind = (SovereignityKind)br.ReadInt32();
                            bool succ3 = br.ReadBoolean();
                            st.Accession = br.ReadInt32();
                            bool succ4 = br.ReadBoolean();
                            st.Resignation = br.ReadInt32();
                            li.Add(st);

                        }
                    }
                    return li.ToArray();
                }
            }
            /// <summary>
            /// Literature abbreviations from tbl/lit: abbreviation, flag, description per record.
            /// </summary>
            public TInfo[] Literature {
                get {
                    string path = environment + Section + "/tbl/lit";
                    if (!File.Exists(path)) {
                        return new TInfo[] { };
                    }
                    List<TInfo> li = new List<TInfo>();
                    SecureStreamResult ssr = Environment.GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful)
                        return li.ToArray();
                    using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                        while (!br.ReadBoolean()) {
                            TInfo st = new TInfo();
                            st.Abbreviation = br.ReadString();
                            bool succ1 = br.ReadBoolean();
                            st.Description = br.ReadString();
                            li.Add(st);

                        }
                    }
                    return li.ToArray();
                }
            }
            /// <summary>
            /// Trade table tbl/tr with abbreviation, description and seller per record; returned as
            /// a list, an empty one when the file is missing or locked.
            /// </summary>
            public List<TInfoTrade> Trade {
                get {
                    string path = environment + Section + "/tbl/tr";
                    if (!File.Exists(path)) {
                        return new List<TInfoTrade>();
                    }
                    List<TInfoTrade> li = new List<TInfoTrade>();
                    SecureStreamResult ssr = Environment.GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful) return li;
                    using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                        while (!br.ReadBoolean()) {
                            TInfoTrade st = new TInfoTrade();
                            st.Abbreviation = br.ReadString();
                            bool succ1 = br.ReadBoolean();
                            st.Description = br.ReadString();
                            bool succ2 = br.ReadBoolean();
                            st.Seller = br.ReadString();
                            li.Add(st);

                        }
                    }
                    return li;
                }
            }
            /// <summary>
            /// Museum table tbl/ms, laid out like the literature table.
            /// </summary>
            public TInfo[] Museums {
                get {
                    string path = environment + Section + "/tbl/ms";
                    if (!File.Exists(path)) {
                        return new TInfo[] { };
                    }
                    List<TInfo> li = new List<TInfo>();
                    SecureStreamResult ssr = Environment.GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful)
                        return li.ToArray();
                    using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                        while (!br.ReadBoolean()) {
                            TInfo st = new TInfo();
                            st.Abbreviation = br.ReadString();
                            bool succ1 = br.ReadBoolean();
                            st.Description = br.ReadString();
                            li.Add(st);

                        }
                    }
                    return li.ToArray();
                }
            }
            /// <summary>
            /// Reference table tbl/rf, laid out like the literature table.
            /// </summary>
            public TInfo[] References {
                get {
                    string path = environment + Section + "/tbl/rf";
                    if (!File.Exists(path)) {
                        return new TInfo[] { };
                    }
                    List<TInfo> li = new List<TInfo>();
                    SecureStreamResult ssr = Environment.GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful)
                        return li.ToArray();
                    using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                        while (!br.ReadBoolean()) {
                            TInfo st = new TInfo();
                            st.Abbreviation = br.ReadString();
                            bool succ1 = br.ReadBoolean();
                            st.Description = br.ReadString();
                            li.Add(st);

                        }
                    }
                    return li.ToArray();
                }
            }
            /// <summary>
            /// Find table tbl/fi; each record ends with latitude and longitude doubles, combined
            /// into Coordinates.
            /// </summary>
            public List<TInfoFinds> Finds {
                get {
                    string path = environment + Section + "/tbl/fi";
                    if (!File.Exists(path)) {
                        return new List<TInfoFinds>();
                    }
                    List<TInfoFinds> li = new List<TInfoFinds>();
                    SecureStreamResult ssr = Environment.GetSecureFileStream(path, 20, 5, FileMode.Open);
                    if (!ssr.Successful) return li;
                    using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                        while (!br.ReadBoolean()) {
                            TInfoFinds st = new TInfoFinds();
                            st.Abbreviation = br.ReadString();
                            bool succ1 = br.ReadBoolean();
                            st.Description = br.ReadString();
                            bool succ2 = br.ReadBoolean();
                            double lat = br.ReadDouble();
                            bool succ3 = br.ReadBoolean();
                            double Long = br.ReadDouble();
                            Coordinates loc = new Coordinates() { Lat = lat, Long = Long };
                            st.Location = loc;
                            li.Add(st);

                        }
                    }
                    return li;
                }
            }
            /// <summary>
            /// Currency areas from tbl/ca: description, name, period and a GeoJSON text per record.
            /// There is no existence check here, so a missing file fails all 10 open tries, about
            /// 50 ms, and any read error discards the records read so far and returns an empty
            /// list.
            /// </summary>
            public List<TInfoCurrencyArea> CurrencyAreas {
                get {
                    SecureStreamResult ssr = Environment.GetSecureFileStream(environment + Section + "/tbl/ca", 10, 5, FileMode.Open);
                    if (!ssr.Successful) return new List<TInfoCurrencyArea>();
                    try {
                        using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                            List<TInfoCurrencyArea> li = new List<TInfoCurrencyArea>();
                            // false starts another currency area, true ends the table.
                            while (!br.ReadBoolean()) {
                                TInfoCurrencyArea st = new TInfoCurrencyArea();
                                st.Description = br.ReadString();
                                bool succ1 = br.ReadBoolean();
                                st.Name = br.ReadString();
                                bool succ2 = br.ReadBoolean();
                                st.Periode = br.ReadString();
                                bool succ3 = br.ReadBoolean();
                                st.GeoJsonData = br.ReadString();
                                li.Add(st);
                            }
                            return li;
                        }
                    } catch {
                        return new List<TInfoCurrencyArea>();
                    }
                }
            }
            /// <summary>
            /// Mints from tbl/mi: description, latitude, longitude, period, mint name and sovereign
            /// name per record; failure handling matches CurrencyAreas.
            /// </summary>
            public List<TInfoMints> Mints {
                get {
                    SecureStreamResult ssr = Environment.GetSecureFileStream(environment + Section + "/tbl/mi", 10, 5, FileMode.Open);
                    if (!ssr.Successful) return new List<TInfoMints>();
                    try {
                        using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                            List<TInfoMints> li = new List<TInfoMints>();
                            while (!br.ReadBoolean()) {
                                TInfoMints st = new TInfoMints();
                                st.Description = br.ReadString();
                                bool succ1 = br.ReadBoolean();
                                double lat = br.ReadDouble();
                                bool succ2 = br.ReadBoolean();
                                double Long = br.ReadDouble();
                                st.Location = new Coordinates() { Lat = lat, Long = Long };
                                bool succ3 = br.ReadBoolean();
                                st.Periode = br.ReadString();
                                bool succ4 = br.ReadBoolean();
                                st.Mint = br.ReadString();
                                bool succ5 = br.ReadBoolean();
                                st.Sovereign = br.ReadString();
                                li.Add(st);
                            }
                            return li;
                        }
                    } catch {
                        return new List<TInfoMints>();
                    }
                }
            }
            /// <summary>
            /// Reads user-made tables stored as DataSet XML in section/nb/expl/tbls. Section is set
            /// only when the name is one of the sections found under env; otherwise it stays null
            /// and the paths built by Get and GetAll concatenate as if the section were empty.
            /// </summary>
            public class Tables {
                private string environment;
                private string Section;

                /// <summary>
                /// The table folder under env and the given section is created before the section
                /// check runs.
                /// </summary>
                public Tables(string env, string section) {
                    this.environment = env;
                    string path = environment + section + "/nb/expl/tbls";
                    if (!Directory.Exists(path)) {
                        Directory.CreateDirectory(path);
                    }
                    // GetSections lists env, so it must run after environment is assigned.
                    if (GetSections().Contains(section))
                        this.Section = section;
                }

                /// <summary>
                /// Same section rule as Environment.GetSections but rooted at this object's env: a
                /// folder other than settings counts when it has struct or struct.enc and also nb
                /// or nb.enc.
                /// </summary>
                public string[] GetSections() {
                    List<string> res = new List<string>();
                    DirectoryInfo dri = new DirectoryInfo(environment);
                    foreach (DirectoryInfo di in dri.GetDirectories()) {
                        if (di.Name.ToLower() == "settings") {
                            continue;
                        }
                        if (Directory.Exists(di.FullName + "/struct") || File.Exists(di.FullName + "/struct.enc")) {
                            if (File.Exists(di.FullName + "/nb.enc")||Directory.Exists(di.FullName + "/nb")) {
                                res.Add(di.Name);
                            }
                        }
                    }
                    return res.ToArray();
                }

                /// <summary>
                /// Pairs a loaded table with the file name it came from.
                /// </summary>
                public struct Table {
                    public System.Data.DataTable DataTable { get; set; }
                    public string Name { get; set; }
                }

                /// <summary>
                /// Loads the first table of the DataSet stored in the named file; a missing or
                /// locked file gives an empty DataTable under the same name.
                /// </summary>
                public Table Get(string name) {
                    string path = environment + Section + "/nb/expl/tbls/"+name;
                    System.Data.DataTable dt = new System.Data.DataTable();
                    if (File.Exists(path)) {
                        SecureStreamResult ssr = Environment.GetSecureFileStream(path, FileMode.Open);
                        if (!ssr.Successful) {
                            return new Table() { DataTable = dt, Name = name };
                        }
                        System.Data.DataSet ds = new System.Data.DataSet();
                        // DTDs are rejected and no resolver is set, so external references in the
                        // XML are not loaded; CloseInput closes the file stream together with the
                        // reader.
                        XmlReaderSettings xrs = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, CloseInput = true };
                        using (XmlReader xr = XmlReader.Create(ssr.FileStream, xrs)) {
                            ds.ReadXml(xr);
                        }
                        // Tables[0] requires the file to contain at least one table.
                        dt = ds.Tables[0];
                    }
                    return new Table() { DataTable =dt,Name=name };
                }

                /// <summary>
                /// Loads every file in the table folder through Get, in the order GetFiles returns
                /// them.
                /// </summary>
                public List<Table> GetAll() {
                    List<Table> res = new List<Table>();
                    string path = environment + Section + "/nb/expl/tbls";
                    DirectoryInfo di = new DirectoryInfo(path);
                    // Table names are the file names, so Get resolves each back to the same file.
                    foreach(FileInfo fi in di.GetFiles()) {
                        res.Add(Get(fi.Name));
                    }
                    return res;
                }
            } }


        /// <summary>
        /// Sort keys for GeneralTrade_Sort; None keeps the given order.
        /// </summary>
        public enum GeneralTrade_SortMode
        {
            Date,
            DateDescending,
            Seller,
            SellerDecreasing,
            Price,
            PriceDecresing,
            StartPrice,
            StartPriceDecreasing,
            Estimate,
            EstimateDecreasing,
            Comment,
            CommentDecreasing,
            None
        }
        /// <summary>
        /// Runs the free-term search for each category and concatenates the hits; Successful is
        /// true when at least one category was found. Entries are not merged by identity, so
        /// overlapping categories repeat them.
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string[] cc, string[] searchtherm, SearchSettings sset) {
            bool successful = false;
            List<TradeEntry> tlist = new List<TradeEntry>();
            foreach (string cat in cc) {
                TradeSearchResults r = GeneralTrade_Search(section, cat, searchtherm, sset);
                if (r.Successful) {
                    tlist.AddRange(r.TradeEntrys);
                    successful = true;
                }
            }
            return new TradeSearchResults() { Successful = successful, InfoString = "", TradeEntrys = tlist };
        }

        /// <summary>
        /// Same per-category loop for the field-by-field search.
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string[] cc, string[] seller, string[] auction,
            string[] lot, int day, int month, int year, double estimate, double startprice, double result, string currency,
            string[] description, string[] notes, SearchSettings sset) {
            bool successful = false;
            List<TradeEntry> tlist = new List<TradeEntry>();
            foreach (string cat in cc) {
                TradeSearchResults r = GeneralTrade_Search(section, cat, seller, auction, lot, day, month, year, estimate, startprice, result, currency, description, notes, sset);
                if (r.Successful) {
                    tlist.AddRange(r.TradeEntrys);
                    successful = true;
                }
            }
            return new TradeSearchResults() { Successful = successful, InfoString = "", TradeEntrys = tlist };
        }
        /// <summary>
        /// Collects old and current trade entries of one type or category and keeps those accepted
        /// by TradeEntry.IsMatch. A type file is tried before a category file of the same name;
        /// when neither exists the result is unsuccessful and carries no list.
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string cccat, string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset) {
            // "Alle" is the display name of the "all" category file.
            if (cccat == "Alle") {
                cccat = "all";
            }
            List<TradeEntry> outlist = new List<TradeEntry>();
            if (IsCCFile(section, cccat)) {
                // Old entries come first, then current ones; Lot entries join both when
                // sset.AddLots is set.
                TradeSearchResults r2 = OldTrade_Search(section, cccat, sset);
                List<TradeEntry> l = r2.TradeEntrys;
                TradeSearchResults res = Trade_Search(section, cccat, sset);
                // l is the old-trade result list itself, extended in place with the current
                // entries.
                l.AddRange(res.TradeEntrys);
                foreach (TradeEntry te in l) {
                    if (te.IsMatch(seller, auction, lot, day, month, year, estimate, startprice, result, description, notes, currency, sset)) {
                        outlist.Add(te);
                    }
                }
                // For a single type, success and info text come from the current-trade search
                // alone.
                return new TradeSearchResults() { TradeEntrys = outlist, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<TradeEntry> tel = new List<TradeEntry>();
                tel.AddRange(OldTrade_Search(section, cccat, sset).TradeEntrys);
                tel.AddRange(Trade_Search(section, cccat, sset).TradeEntrys);
                foreach (TradeEntry te in tel) {
                    if (te.IsMatch(seller, auction, lot, day, month, year, estimate, startprice, result, description, notes, currency, sset)) {
                        outlist.Add(te);
                    }
                }
                return new TradeSearchResults() { TradeEntrys = outlist, Successful = true };
            } else {
                return new TradeSearchResults() { Successful = false };
            }
        }
        /// <summary>
        /// Free-text variant: an entry is kept when every search term occurs in the text from
        /// te.ConcatAll(" "), honouring sset.CheckCapitals.
        /// </summary>
        public TradeSearchResults GeneralTrade_Search(string section, string cccat, string[] searchtherm, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            List<TradeEntry> outlist = new List<TradeEntry>();
            if (IsCCFile(section, cccat)) {
                TradeSearchResults r2 = OldTrade_Search(section, cccat, sset);
                List<TradeEntry> l = r2.TradeEntrys;
                TradeSearchResults res = Trade_Search(section, cccat, sset);
                l.AddRange(res.TradeEntrys);
                foreach (TradeEntry te in l) {
                    if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                        outlist.Add(te);
                    }
                }
                return new TradeSearchResults() { TradeEntrys = outlist, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<TradeEntry> tel = new List<TradeEntry>();
                tel.AddRange(OldTrade_Search(section, cccat, sset).TradeEntrys);
                tel.AddRange(Trade_Search(section, cccat, sset).TradeEntrys);
                foreach (TradeEntry te in tel) {
                    if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                        outlist.Add(te);
                    }
                }
                return new TradeSearchResults() { TradeEntrys = outlist, Successful = true };
            } else {
                return new TradeSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// Returns a reordered copy for every mode except None, which returns the same list object.
        /// Dates sort by year×10000+month×100+day, so year Y, month 3, day 7 becomes Y0307, and
        /// unknown month or day of 0 sort first within their year. Price sorts by the largest of
        /// result, start price and 80 percent of the estimate: result 0, start price 50, estimate
        /// 100 sorts as 80.
        /// </summary>
        public List<TradeEntry> GeneralTrade_Sort(List<TradeEntry> tsr, GeneralTrade_SortMode sm) {
            if (sm == GeneralTrade_SortMode.Date) {
                tsr = tsr.OrderBy(o => (o.Year * 10000) + (o.Month * 100) + o.Day).ToList();
            } else if (sm == GeneralTrade_SortMode.DateDescending) {
                tsr = tsr.OrderByDescending(o => (o.Year * 10000) + (o.Month * 100) + o.Day).ToList();
            } else if (sm == GeneralTrade_SortMode.Comment) {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            } else if (sm == GeneralTrade_SortMode.CommentDecreasing) {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            } else if (sm == GeneralTrade_SortMode.Estimate) {
                tsr = tsr.OrderBy(o => o.Estimate).ToList();
            } else if (sm == GeneralTrade_SortMode.EstimateDecreasing) {
                tsr = tsr.OrderByDescending(o => o.Estimate).ToList();
            } else if (sm == GeneralTrade_SortMode.Price) {
                tsr = tsr.OrderBy(o => Math.Max(Math.Max(o.Result, o.Startprice), (o.Estimate) * 0.8)).ToList();
            } else if (sm == GeneralTrade_SortMode.PriceDecresing) {
                tsr = tsr.OrderByDescending(o => Math.Max(Math.Max(o.Result, o.Startprice), (o.Estimate) * 0.8)).ToList();
            } else if (sm == GeneralTrade_SortMode.Seller) {
                tsr = tsr.OrderBy(o => o.Seller).ToList();
            } else if (sm == GeneralTrade_SortMode.SellerDecreasing) {
                tsr = tsr.OrderByDescending(o => o.Seller).ToList();
            } else if (sm == GeneralTrade_SortMode.StartPrice) {
                tsr = tsr.OrderBy(o => o.Startprice).ToList();
            } else if (sm == GeneralTrade_SortMode.StartPriceDecreasing) {
                tsr = tsr.OrderByDescending(o => o.Startprice).ToList();
            }
            return tsr;
        }

        /// <summary>
        /// Parses one trade file into entries. Each record starts with three ignored flags, then
        /// the type list and the picture list, then the fields from seller to link with a flag
        /// between each pair. A list is stored as its first item followed by pairs of false and a
        /// further item, closed by true, so it always holds at least one element. Reading stops at
        /// the first exception, normally end of stream, which drops a partial last record; an
        /// existing file yields Successful true even with no records.
        /// </summary>
        public TradeSearchResults GeneralTrade_FileSearch(string path) {
            List<TradeEntry> li = new List<TradeEntry>();
            if (File.Exists(path)) {
                // Up to 5 tries with 3 ms pauses.
                SecureStreamResult ssr = GetSecureFileStream(path, FileMode.Open);
                if (!ssr.Successful) return new TradeSearchResults() { TradeEntrys = li, Successful = false };
                using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                    bool succ = true;
                    // The loop ends only through the catch below.
                    while (succ) {
                        try{
                            bool succ1 = br.ReadBoolean();
                            bool succ2 = br.ReadBoolean();
                            bool succ3 = br.ReadBoolean();
                            List<string> cc = new List<string>();
                            // The first type is read unconditionally before the continuation loop.
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                cc.Add(br.ReadString());
                            }
                            List<string> picpaths = new List<string>();
                            picpaths.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                picpaths.Add(br.ReadString());
                            }
                            string Seller = br.ReadString();
                            bool succ4 = br.ReadBoolean();
                            string Auction = br.ReadString();
                            bool succ5 = br.ReadBoolean();
                            string Lot = br.ReadString();
                            bool succ6 = br.ReadBoolean();
                            int Year = br.ReadInt32();
                            bool succ7 = br.ReadBoolean();
                            int Month = br.ReadInt32();
                            bool succ8 = br.ReadBoolean();
                            int Day = br.ReadInt32();
                            bool succ9 = br.ReadBoolean();
                            double Estimate = br.ReadDouble();
                            bool succ10 = br.ReadBoolean();
                            double startprice = br.ReadDouble();
                            bool succ11 = br.ReadBoolean();
                            double result = br.ReadDouble();
                            bool succ12 = br.ReadBoolean();
                            string currency = br.ReadString();
                            bool succ13 = br.ReadBoolean();
                            // notsold is a stored value, unlike the separator flags around it.
                            bool notsold = br.ReadBoolean();
                            bool succ14 = br.ReadBoolean();
                            string description = br.ReadString();
                            bool succ15 = br.ReadBoolean();
                            string note = br.ReadString();
                            bool succ16 = br.ReadBoolean();
                            string link = br.ReadString();
                            li.Add(new TradeEntry() { Auction = Auction, CC = cc.ToArray(), Currency = currency, Day = Day, Description = description, Estimate = Estimate,Lot = Lot, Month = Month,Note = note,PicturePath = picpaths.ToArray(),Result = result,Seller = Seller,Startprice = startprice, Year = Year,Link=link,NotSold=notsold });
                        }catch {
                            succ = false;
                        }
                    }
                }
                return new TradeSearchResults() { TradeEntrys = li, Successful = true };
            }
            return new TradeSearchResults() { TradeEntrys = li, Successful = false };
        }

        /// <summary>
        /// Merges current-trade results of several categories; successful when any category was
        /// found.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string[] cc, SearchSettings sset) {
            bool successful = false;
            List<TradeEntry> tlist = new List<TradeEntry>();
            foreach (string cat in cc) {
                TradeSearchResults r = Trade_Search(section, cat, sset);
                if (r.Successful) {
                    tlist.AddRange(r.TradeEntrys);
                    successful = true;
                }
            }
            return new TradeSearchResults() { Successful = successful, InfoString = "", TradeEntrys = tlist };
        }
        /// <summary>
        /// Resolves one type or category to current-trade entries from section/trade under
        /// environment. A type reads its own file and, with AddLots, adds entries from the
        /// section's Lot file that list the type; a category reads the file of every type it lists
        /// and adds Lot entries that list any of them.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string cccat, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            if (IsCCFile(section, cccat)) {
                TradeSearchResults res = Trade_SingleSearch(section, cccat);
                List<TradeEntry> lte = res.TradeEntrys;
                // Lot entries are merged only when the type's own file was read successfully.
                if (res.Successful && sset.AddLots) {
                    TradeSearchResults res2 = Trade_SingleSearch(section, "Lot");
                    foreach (TradeEntry te in res2.TradeEntrys) {
                        // The Lot entry's type list is compared with the requested type exactly,
                        // including case.
                        if (te.CC.Contains(cccat)) {
                            lte.Add(te);
                        }
                    }
                }
                return new TradeSearchResults() { TradeEntrys = lte, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<TradeEntry> lte = new List<TradeEntry>();
                // A listed type without a trade file contributes nothing, because
                // GeneralTrade_FileSearch returns an empty list for a missing path.
                string[] ccts = GetCCTypesByFile(section, cccat);
                foreach (string str in ccts) {
                    TradeSearchResults res = Trade_SingleSearch(section, str);
                    lte.AddRange(res.TradeEntrys);
                }
                if (sset.AddLots) {
                    TradeSearchResults res2 = Trade_SingleSearch(section, "Lot");
                    foreach (TradeEntry te in res2.TradeEntrys) {
                        // Each Lot entry is added at most once, even when it lists several of the
                        // category's types.
                        if (ArrayParticalContainsArray(ccts, te.CC)) {
                            lte.Add(te);
                        }
                    }
                }
                // Category results report success even when the category lists no types.
                return new TradeSearchResults() { TradeEntrys = lte, Successful = true };
            } else {
                return new TradeSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// True when every term occurs in str; an empty term array matches everything. Without
        /// CheckCapitals both sides are lowercased, so "Gold" matches "gold coin".
        /// </summary>
        public static bool StringContainsArray(string str, string[] array, SearchSettings sset) {
            foreach (string teststring in array) {
                if (!sset.CheckCapitals) {
                    if (!str.ToLower().Contains(teststring.ToLower())) {
                        return false;
                    }
                } else {
                    if (!str.Contains(teststring)) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when any name in the first array also appears in the second, compared exactly; an
        /// empty first array gives false.
        /// </summary>
        public static bool ArrayParticalContainsArray(string[] CCFileTyps, string[] lotCCTypes) {
            foreach (string ws in CCFileTyps) {
                if (lotCCTypes.Contains(ws)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects current-trade entries of the categories, then keeps those whose text contains
        /// every term; a failed lookup returns no list.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset) {
            List<TradeEntry> tel = new List<TradeEntry>();
            TradeSearchResults res = Trade_Search(section, cccat, sset);
            if (!res.Successful) {
                return new TradeSearchResults() { InfoString = res.InfoString, Successful = res.Successful };
            }

            foreach (TradeEntry te in res.TradeEntrys) {
                if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                    tel.Add(te);
                }
            }
            return new TradeSearchResults() { TradeEntrys = tel, InfoString = res.InfoString, Successful = res.Successful };
        }

        /// <summary>
        /// Same collection, followed by the per-field IsMatch filter.
        /// </summary>
        public TradeSearchResults Trade_Search(string section, string[] cccat, string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset) {
            List<TradeEntry> outlist = new List<TradeEntry>();
            TradeSearchResults r = Trade_Search(section, cccat, sset);
            if (!r.Successful) {
                return new TradeSearchResults() { InfoString = r.InfoString, Successful = r.Successful };
            }

            foreach (TradeEntry te in r.TradeEntrys) {
                if (te.IsMatch(seller, auction, lot, day, month, year, estimate, startprice, result, description, notes, currency, sset)) {
                    outlist.Add(te);
                }
            }
            return new TradeSearchResults() { TradeEntrys = outlist, InfoString = r.InfoString, Successful = r.Successful };
        }

        /// <summary>
        /// Maps a type to its current-trade file section/trade/section+cc under environment.
        /// </summary>
        public TradeSearchResults Trade_SingleSearch(string section, string cc) {
            return GeneralTrade_FileSearch(environment + section + "/trade/" + section + cc);
        }

        /// <summary>
        /// Old-trade counterpart of the array overload of Trade_Search, reading from the oldtrade
        /// folder.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string[] cc, SearchSettings sset) {
            bool successful = false;
            List<TradeEntry> tlist = new List<TradeEntry>();
            foreach(string cat in cc) {
                TradeSearchResults r= OldTrade_Search(section, cat, sset);
                if (r.Successful) {
                    tlist.AddRange(r.TradeEntrys);
                    successful = true;
                }
            }
            return new TradeSearchResults() { Successful = successful,InfoString = "",TradeEntrys = tlist };
        }

        /// <summary>
        /// Old-trade counterpart of Trade_Search for one type or category, with the same Lot
        /// handling and the same fallback from type file to category file.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string cccat, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            if (IsCCFile(section, cccat)) {
                TradeSearchResults res = OldTrade_SingleSearch(section, cccat);
                List<TradeEntry> lte = res.TradeEntrys;
                if (res.Successful&&sset.AddLots) {
                    TradeSearchResults res2 = OldTrade_SingleSearch(section, "Lot");
                    foreach (TradeEntry te in res2.TradeEntrys) {
                        if (te.CC.Contains(cccat)) {
                            lte.Add(te);
                        }
                    }
                }
                return new TradeSearchResults() { TradeEntrys = lte,InfoString = res.InfoString,Successful = res.Successful };
            }else if(CatfileExists(section, cccat)) {
                List<TradeEntry> lte = new List<TradeEntry>();
                string[] ccts = GetCCTypesByFile(section, cccat);
                foreach (string str in ccts) {
                    TradeSearchResults res = OldTrade_SingleSearch(section, str);
                    lte.AddRange(res.TradeEntrys);
                }
                if (sset.AddLots) {
                    TradeSearchResults res2 = OldTrade_SingleSearch(section, "Lot");
                    foreach (TradeEntry te in res2.TradeEntrys) {
                        if (ArrayParticalContainsArray(ccts,te.CC)) {
                            lte.Add(te);
                        }
                    }
                }
                return new TradeSearchResults() { TradeEntrys = lte ,Successful = true};
            }else {
                return new TradeSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// Free-term filter over old-trade entries; fails without a list when no category was
        /// found.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset) {
            List<TradeEntry> tel = new List<TradeEntry>();
            TradeSearchResults res = OldTrade_Search(section, cccat, sset);
            if(!res.Successful) {
                return new TradeSearchResults() { InfoString = res.InfoString, Successful = res.Successful};
            }
            
            foreach (TradeEntry te in res.TradeEntrys) {
                if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                    tel.Add(te);
                }
            }
            return new TradeSearchResults() { TradeEntrys = tel,InfoString = res.InfoString,Successful = res.Successful};
        }

        /// <summary>
        /// Per-field filter over old-trade entries.
        /// </summary>
        public TradeSearchResults OldTrade_Search(string section, string[] cccat, string[] seller, string[] auction, string[] lot, int day, int month, int year, double estimate, double startprice, double result, string currency, string[] description, string[] notes, SearchSettings sset) {
            List<TradeEntry> outlist = new List<TradeEntry>();
            TradeSearchResults r = OldTrade_Search(section, cccat, sset);
            if (!r.Successful) {
                return new TradeSearchResults() { InfoString = r.InfoString, Successful = r.Successful };
            }
            
            foreach(TradeEntry te in r.TradeEntrys) {
                if(te.IsMatch(seller,auction,lot,day,month,year,estimate,startprice,result,description,notes,currency,sset)) {
                    outlist.Add(te);
                }
            }
            return new TradeSearchResults() { TradeEntrys = outlist,InfoString=r.InfoString,Successful=r.Successful};
        }

        /// <summary>
        /// Maps a type to section/oldtrade/section+cc under environment; records use the layout
        /// parsed by GeneralTrade_FileSearch.
        /// </summary>
        public TradeSearchResults OldTrade_SingleSearch(string section,string cc) {
            return GeneralTrade_FileSearch(environment+section+"/oldtrade/"+section+cc);
        }

        /// <summary>
        /// Sort keys for Literature_Sort; None keeps the given order.
        /// </summary>
        public enum Literature_SortMode {
            Year,
            YearDescending,
            EssayTitle,
            EssayTitleDescending,
            BookTitle,
            BookTitleDescending,
            Author,
            AuthorDescending,
            Comment,
            CommetDescending,
            None
        }

        /// <summary>
        /// Reorders literature entries by one field; None returns the list unchanged, every other
        /// mode a new list. String keys use the default comparer, which places null keys first in
        /// ascending order.
        /// </summary>
        public List<LiteratureEntry> Literature_Sort(List<LiteratureEntry> tsr, Literature_SortMode sm) {
            if (sm == Literature_SortMode.Year) {
                tsr = tsr.OrderBy(o => o.Year).ToList();
            } else if (sm == Literature_SortMode.YearDescending) {
                tsr = tsr.OrderByDescending(o => o.Year).ToList();
            } else if (sm == Literature_SortMode.EssayTitle) {
                tsr = tsr.OrderBy(o => o.Essay).ToList();
            } else if (sm == Literature_SortMode.EssayTitleDescending) {
                tsr = tsr.OrderByDescending(o => o.Essay).ToList();
            } else if (sm == Literature_SortMode.BookTitle) {
                tsr = tsr.OrderBy(o => o.PublishedIn).ToList();
            } else if (sm == Literature_SortMode.BookTitleDescending) {
                tsr = tsr.OrderByDescending(o => o.PublishedIn).ToList();
            } else if (sm == Literature_SortMode.Author) {
                tsr = tsr.OrderBy(o => o.Autor).ToList();
            } else if (sm == Literature_SortMode.AuthorDescending) {
                tsr = tsr.OrderByDescending(o => o.Autor).ToList();
            } else if (sm == Literature_SortMode.Comment) {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            } else if (sm == Literature_SortMode.CommetDescending) {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }

        /// <summary>
        /// Merges literature entries of several categories; successful when any category was found.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string[] cc, SearchSettings sset) {
            bool successful = false;
            List<LiteratureEntry> tlist = new List<LiteratureEntry>();
            foreach (string cat in cc) {
                LiteratureSearchResults r = Literature_Search(section, cat, sset);
                if (r.Successful) {
                    tlist.AddRange(r.LiteratureEntrys);
                    successful = true;
                }
            }
            return new LiteratureSearchResults() { Successful = successful, InfoString = "", LiteratureEntrys = tlist };
        }

        /// <summary>
        /// Resolves one type or category to literature entries with the same type-file,
        /// category-file and Lot rules as Trade_Search.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string cccat, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            if (IsCCFile(section, cccat)) {
                LiteratureSearchResults res = Literature_SingleSearch(section, cccat);
                List<LiteratureEntry> lte = res.LiteratureEntrys;
                if (res.Successful && sset.AddLots) {
                    LiteratureSearchResults res2 = Literature_SingleSearch(section, "Lot");
                    foreach (LiteratureEntry te in res2.LiteratureEntrys) {
                        if (te.CC.Contains(cccat)) {
                            lte.Add(te);
                        }
                    }
                }
                return new LiteratureSearchResults() { LiteratureEntrys = lte, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<LiteratureEntry> lte = new List<LiteratureEntry>();
                string[] ccts = GetCCTypesByFile(section, cccat);
                foreach (string str in ccts) {
                    LiteratureSearchResults res = Literature_SingleSearch(section, str);
                    lte.AddRange(res.LiteratureEntrys);
                }
                if (sset.AddLots) {
                    LiteratureSearchResults res2 = Literature_SingleSearch(section, "Lot");
                    foreach (LiteratureEntry te in res2.LiteratureEntrys) {
                        if (ArrayParticalContainsArray(ccts, te.CC)) {
                            lte.Add(te);
                        }
                    }
                }
                return new LiteratureSearchResults() { LiteratureEntrys = lte, Successful = true };
            } else {
                return new LiteratureSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// Keeps literature entries whose text contains every term.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset) {
            List<LiteratureEntry> tel = new List<LiteratureEntry>();
            LiteratureSearchResults res = Literature_Search(section, cccat, sset);
            if (!res.Successful) {
                return new LiteratureSearchResults() { InfoString = res.InfoString, Successful = res.Successful };
            }

            foreach (LiteratureEntry te in res.LiteratureEntrys) {
                if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                    tel.Add(te);
                }
            }
            return new LiteratureSearchResults() { LiteratureEntrys = tel, InfoString = res.InfoString, Successful = res.Successful };
        }

        /// <summary>
        /// Keeps literature entries accepted by LiteratureEntry.IsMatch.
        /// </summary>
        public LiteratureSearchResults Literature_Search(string section, string[] cccat, string[] autor, string[] essay, string[] publishedin, string[] publicationplace, string[] editor, string[] publishingcompany, string[] pagenr, string[] publicationdate, int year, string[] description, string[] note, SearchSettings sset) {
            List<LiteratureEntry> outlist = new List<LiteratureEntry>();
            LiteratureSearchResults r= Literature_Search(section, cccat, sset);
            if (!r.Successful) {
                return new LiteratureSearchResults() { InfoString = r.InfoString, Successful = r.Successful };
            }

            foreach (LiteratureEntry te in r.LiteratureEntrys) {
                if (te.IsMatch(autor, essay, publishedin, publicationplace, editor, publishingcompany, pagenr, publicationdate, year, description, note, sset)) {
                    outlist.Add(te);
                }
            }
            return new LiteratureSearchResults() { LiteratureEntrys = outlist, InfoString=r.InfoString,Successful=r.Successful };
        }

        /// <summary>
        /// Literature files live at section/literature/section+cc under environment.
        /// </summary>
        public LiteratureSearchResults Literature_SingleSearch(string section, string cc) {
            return Literature_FileSearch(environment+section+"/literature/"+section+cc);
        }

        /// <summary>
        /// Parses literature records: three ignored flags, the type and picture lists as in trade
        /// files, then author through note and the full-text link, with a flag after each field but
        /// the last. Reading ends at the first exception; an existing file yields Successful true.
        /// </summary>
        public LiteratureSearchResults Literature_FileSearch(string path) {
            List<LiteratureEntry> li = new List<LiteratureEntry>();
            if (File.Exists(path)) {
                SecureStreamResult ssr = GetSecureFileStream(path, FileMode.Open);
                if (!ssr.Successful) return new LiteratureSearchResults() { LiteratureEntrys = li, Successful = false };
                using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                    bool succ = true;
                    while (succ) {
                        try {
                            bool success = br.ReadBoolean();
                            bool succ2 = br.ReadBoolean();
                            bool succ3 = br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                cc.Add(br.ReadString());
                            }
                            List<string> picpaths = new List<string>();
                            picpaths.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                picpaths.Add(br.ReadString());
                            }

                            string autor = br.ReadString(); bool suc4 = br.ReadBoolean();
                            string essay = br.ReadString(); bool suc5 = br.ReadBoolean();
                            string publishedin = br.ReadString(); bool suc6 = br.ReadBoolean();
                            string publicationplace = br.ReadString(); bool suc7 = br.ReadBoolean();
                            string editor = br.ReadString(); bool suc8 = br.ReadBoolean();
                            string publishingcompany = br.ReadString(); bool suc9 = br.ReadBoolean();
                            string pagenr = br.ReadString(); bool suc10 = br.ReadBoolean();
                            string publicationdate = br.ReadString(); bool suc11 = br.ReadBoolean();
                            // year is the only integer field of the record; all others are
                            // strings.
                            int year = br.ReadInt32(); bool suc12 = br.ReadBoolean();
                            string description = br.ReadString(); bool suc13 = br.ReadBoolean();
                            string note = br.ReadString(); bool suc14 = br.ReadBoolean();
                            string fulltextlink = br.ReadString();

                            li.Add(new LiteratureEntry() { CC = cc.ToArray(),Autor = autor,Description = description,Editor = editor,Essay = essay,FullTextLink = fulltextlink,Note = note,PageNr = pagenr,PicturePath = picpaths.ToArray(),PublicationDate = publicationdate,PublicationPlace = publicationplace,PublishedIn = publishedin,PublishingCompany = publishingcompany,Year = year });
                        }catch {
                            succ = false;
                        }
                    }
                }
                return new LiteratureSearchResults() { LiteratureEntrys = li, Successful = true };
            }
            return new LiteratureSearchResults() { LiteratureEntrys = li, Successful = false };
        }
        /// <summary>
        /// Sort keys for Museums_Sort; None keeps the given order.
        /// </summary>
        public enum Museums_SortMode {
            Museum,
            MuseumDescending,
            Comment,
            CommetDescending,
            None
        }

        /// <summary>
        /// Reorders museum entries by museum name or note; None returns the same list object.
        /// </summary>
        public List<MuseumsEntry> Museums_Sort(List<MuseumsEntry> tsr, Museums_SortMode sm) {
            if (sm == Museums_SortMode.Museum) {
                tsr = tsr.OrderBy(o => o.Museum).ToList();
            } else if (sm == Museums_SortMode.MuseumDescending) {
                tsr = tsr.OrderByDescending(o => o.Museum).ToList();
            } else if (sm == Museums_SortMode.Comment) {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            } else if (sm == Museums_SortMode.CommetDescending) {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }

        /// <summary>
        /// Merges museum entries of several categories; successful when any category was found.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string[] cc, SearchSettings sset) {
            bool successful = false;
            List<MuseumsEntry> tlist = new List<MuseumsEntry>();
            foreach (string cat in cc) {
                MuseumsSearchResults r = Museums_Search(section, cat, sset);
                if (r.Successful) {
                    tlist.AddRange(r.MuseumsEntry);
                    successful = true;
                }
            }
            return new MuseumsSearchResults() { Successful = successful, InfoString = "", MuseumsEntry = tlist };
        }

        /// <summary>
        /// Resolves one type or category to museum entries with the same type-file, category-file
        /// and Lot rules as Trade_Search.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string cccat, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            if (IsCCFile(section, cccat)) {
                MuseumsSearchResults res = Museums_SingleSearch(section, cccat);
                List<MuseumsEntry> lte = res.MuseumsEntry;
                if (res.Successful && sset.AddLots) {
                    MuseumsSearchResults res2 = Museums_SingleSearch(section, "Lot");
                    foreach (MuseumsEntry te in res2.MuseumsEntry) {
                        if (te.CC.Contains(cccat)) {
                            lte.Add(te);
                        }
                    }
                }
                return new MuseumsSearchResults() { MuseumsEntry = lte, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<MuseumsEntry> lte = new List<MuseumsEntry>();
                string[] ccts = GetCCTypesByFile(section, cccat);
                foreach (string str in ccts) {
                    MuseumsSearchResults res = Museums_SingleSearch(section, str);
                    lte.AddRange(res.MuseumsEntry);
                }
                if (sset.AddLots) {
                    MuseumsSearchResults res2 = Museums_SingleSearch(section, "Lot");
                    foreach (MuseumsEntry te in res2.MuseumsEntry) {
                        if (ArrayParticalContainsArray(ccts, te.CC)) {
                            lte.Add(te);
                        }
                    }
                }
                return new MuseumsSearchResults() { MuseumsEntry = lte, Successful = true };
            } else {
                return new MuseumsSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// Keeps museum entries whose text contains every term.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset) {
            List<MuseumsEntry> tel = new List<MuseumsEntry>();
            MuseumsSearchResults res = Museums_Search(section, cccat, sset);
            if (!res.Successful) {
                return new MuseumsSearchResults() { InfoString = res.InfoString, Successful = res.Successful };
            }

            foreach (MuseumsEntry te in res.MuseumsEntry) {
                if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                    tel.Add(te);
                }
            }
            return new MuseumsSearchResults() { MuseumsEntry = tel, InfoString = res.InfoString, Successful = res.Successful };
        }

        /// <summary>
        /// Keeps museum entries accepted by MuseumsEntry.IsMatch on museum, location, publications,
        /// description and note.
        /// </summary>
        public MuseumsSearchResults Museums_Search(string section, string[] cccat, string[] museum, string[] location, string[] publications, string[] description, string[] note, SearchSettings sset) {
            List<MuseumsEntry> outlist = new List<MuseumsEntry>();
            MuseumsSearchResults r = Museums_Search(section, cccat, sset);
            if (!r.Successful) {
                return new MuseumsSearchResults() { InfoString = r.InfoString, Successful = r.Successful };
            }

            foreach (MuseumsEntry te in r.MuseumsEntry) {
                if (te.IsMatch(museum, location, publications, description, note, sset)) {
                    outlist.Add(te);
                }
            }
            return new MuseumsSearchResults() { MuseumsEntry = outlist, InfoString = r.InfoString, Successful = r.Successful };
        }

        /// <summary>
        /// Museum files live at section/museums/section+cc under environment.
        /// </summary>
        public MuseumsSearchResults Museums_SingleSearch(string section, string cc) {
            return Museums_FileSearch(environment + section + "/museums/" + section + cc);
        }

        /// <summary>
        /// Parses museum records. After the type and picture lists come museum and location, then a
        /// publication list with the opposite flag sense to the type list: true announces another
        /// title and link, false ends the list. A further flag precedes description, note and link.
        /// </summary>
        public MuseumsSearchResults Museums_FileSearch(string path) {
            List<MuseumsEntry> li = new List<MuseumsEntry>();
            if (File.Exists(path)) {
                SecureStreamResult ssr = GetSecureFileStream(path, FileMode.Open);
                if (!ssr.Successful) return new MuseumsSearchResults() { MuseumsEntry = li, Successful = false };
                
                using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                    bool succ = true;
                    while (succ) {
                        try {
                            bool success = br.ReadBoolean();
                            bool succ2 = br.ReadBoolean();
                            bool succ3 = br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                cc.Add(br.ReadString());
                            }
                            List<string> picpaths = new List<string>();
                            picpaths.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                picpaths.Add(br.ReadString());
                            }

                            string museum = br.ReadString(); bool suc4 = br.ReadBoolean();
                            string location = br.ReadString();
                            List<GeneralPublication> publications = new List<GeneralPublication>();
                            bool succ10 = true;
                            // For example true, "T1", flag, "L1", false yields one publication; a
                            // lone false yields none.
                            while (succ10) {
                                if (!br.ReadBoolean()) {
                                    succ10 = false;
                                    break;
                                }
                                string title = br.ReadString(); bool suc12 = br.ReadBoolean();
                                string link = br.ReadString();
                                publications.Add(new GeneralPublication() { Title = title,Link = link });
                            }
                            // Separator after the publication list, read and ignored.
                            bool suc11 = br.ReadBoolean();
                            string description = br.ReadString(); bool suc13 = br.ReadBoolean();
                            string note = br.ReadString(); bool suc14 = br.ReadBoolean();
                            string link2 = br.ReadString();

                            li.Add(new MuseumsEntry() { CC = cc.ToArray(),Description = description,Link = link2,Location = location,Museum = museum,Note = note,PicturePath = picpaths.ToArray(),Publications = publications.ToArray()});
                        } catch {
                            succ = false;
                        }
                    }
                }
                return new MuseumsSearchResults() { MuseumsEntry = li, Successful = true };
            }
            return new MuseumsSearchResults() { MuseumsEntry = li, Successful = false };
        }
        /// <summary>
        /// Sort keys for Finds_Sort; None keeps the given order.
        /// </summary>
        public enum Finds_SortMode {
            Designation,
            DesignationDescending,
            Year,
            YearDescending,
            Place,
            PlaceDescending,
            Comment,
            CommetDescending,
            None
        }

        /// <summary>
        /// Reorders find entries by designation, place, year or note; None returns the same list
        /// object.
        /// </summary>
        public List<FindsEntry> Finds_Sort(List<FindsEntry> tsr, Finds_SortMode sm) {
            if (sm == Finds_SortMode.Designation) {
                tsr = tsr.OrderBy(o => o.Designation).ToList();
            } else if (sm == Finds_SortMode.DesignationDescending) {
                tsr = tsr.OrderByDescending(o => o.Designation).ToList();
            } else if (sm == Finds_SortMode.Place) {
                tsr = tsr.OrderBy(o => o.Place).ToList();
            } else if (sm == Finds_SortMode.PlaceDescending) {
                tsr = tsr.OrderByDescending(o => o.Place).ToList();
            } else if (sm == Finds_SortMode.Year) {
                tsr = tsr.OrderBy(o => o.Year).ToList();
            } else if (sm == Finds_SortMode.YearDescending) {
                tsr = tsr.OrderByDescending(o => o.Year).ToList();
            } else if (sm == Finds_SortMode.Comment) {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            } else if (sm == Finds_SortMode.CommetDescending) {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }

        /// <summary>
        /// Merges find entries of several categories; successful when any category was found.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string[] cc, SearchSettings sset) {
            bool successful = false;
            List<FindsEntry> tlist = new List<FindsEntry>();
            foreach (string cat in cc) {
                FindsSearchResults r = Finds_Search(section, cat, sset);
                if (r.Successful) {
                    tlist.AddRange(r.FindsEntry);
                    successful = true;
                }
            }
            return new FindsSearchResults() { Successful = successful, InfoString = "", FindsEntry = tlist };
        }

        /// <summary>
        /// Resolves one type or category to find entries with the same type-file, category-file and
        /// Lot rules as Trade_Search.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string cccat, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            if (IsCCFile(section, cccat)) {
                FindsSearchResults res = Finds_SingleSearch(section, cccat);
                List<FindsEntry> lte = res.FindsEntry;
                if (res.Successful && sset.AddLots) {
                    FindsSearchResults res2 = Finds_SingleSearch(section, "Lot");
                    foreach (FindsEntry te in res2.FindsEntry) {
                        if (te.CC.Contains(cccat)) {
                            lte.Add(te);
                        }
                    }
                }
                return new FindsSearchResults() { FindsEntry = lte, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<FindsEntry> lte = new List<FindsEntry>();
                string[] ccts = GetCCTypesByFile(section, cccat);
                foreach (string str in ccts) {
                    FindsSearchResults res = Finds_SingleSearch(section, str);
                    lte.AddRange(res.FindsEntry);
                }
                if (sset.AddLots) {
                    FindsSearchResults res2 = Finds_SingleSearch(section, "Lot");
                    foreach (FindsEntry te in res2.FindsEntry) {
                        if (ArrayParticalContainsArray(ccts, te.CC)) {
                            lte.Add(te);
                        }
                    }
                }
                return new FindsSearchResults() { FindsEntry = lte, Successful = true };
            } else {
                return new FindsSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// Keeps find entries whose text contains every term.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset) {
            List<FindsEntry> tel = new List<FindsEntry>();
            FindsSearchResults res = Finds_Search(section, cccat, sset);
            if (!res.Successful) {
                return new FindsSearchResults() { InfoString = res.InfoString, Successful = res.Successful };
            }

            foreach (FindsEntry te in res.FindsEntry) {
                if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                    tel.Add(te);
                }
            }
            return new FindsSearchResults() { FindsEntry = tel, InfoString = res.InfoString, Successful = res.Successful };
        }

        /// <summary>
        /// Keeps find entries accepted by FindsEntry.IsMatch.
        /// </summary>
        public FindsSearchResults Finds_Search(string section, string[] cccat, string[] designation, string[] place, string[] date, int year, string[] editing, string[] finddescription, string[] coindescription, string[] note, SearchSettings sset) {
            List<FindsEntry> outlist = new List<FindsEntry>();
            FindsSearchResults r = Finds_Search(section, cccat, sset);
            if (!r.Successful) {
                return new FindsSearchResults() { InfoString = r.InfoString, Successful = r.Successful };
            }

            foreach (FindsEntry te in r.FindsEntry) {
                if (te.IsMatch(designation, place, date, year, editing, finddescription, coindescription, note, sset)) {
                    outlist.Add(te);
                }
            }
            return new FindsSearchResults() { FindsEntry = outlist, InfoString = r.InfoString, Successful = r.Successful };
        }

        /// <summary>
        /// Find files live at section/finds/section+cc under environment.
        /// </summary>
        public FindsSearchResults Finds_SingleSearch(string section, string cc) {
            return Finds_FileSearch(environment + section + "/finds/" + section + cc);
        }

        /// <summary>
        /// Parses find records: after the type and picture lists come designation, place, date,
        /// year and editing, then an embedded literature reference of ten fields, then find
        /// description, coin description and note, with a flag before each field.
        /// </summary>
        public FindsSearchResults Finds_FileSearch(string path) {
            List<FindsEntry> li = new List<FindsEntry>();
            if (File.Exists(path)) {
                SecureStreamResult ssr = GetSecureFileStream(path, FileMode.Open);
                if (!ssr.Successful) return new FindsSearchResults() { FindsEntry = li, Successful = false };
                using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                    bool succ = true;
                    while (succ) {
                        try {
                            bool success = br.ReadBoolean();
                            bool succ2 = br.ReadBoolean();
                            bool succ3 = br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                cc.Add(br.ReadString());
                            }
                            List<string> picpaths = new List<string>();
                            picpaths.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                picpaths.Add(br.ReadString());
                            }

                            string designation = br.ReadString();
                            bool succ4 = br.ReadBoolean();
                            string place = br.ReadString();
                            bool succ5 = br.ReadBoolean();
                            string date = br.ReadString();
                            bool succ6 = br.ReadBoolean();
                            int year = br.ReadInt32();
                            bool succ7 = br.ReadBoolean();
                            string editing = br.ReadString();
                            // The embedded reference follows the field order author, editor,
                            // essay, link, page, publication date, place, published-in, company
                            // and year.
                            BasicLiteratureInfo read_literature_editing = new BasicLiteratureInfo();
                            bool succ8 = br.ReadBoolean();
                            read_literature_editing.Autor = br.ReadString();
                            bool succ9 = br.ReadBoolean();
                            read_literature_editing.Editor = br.ReadString();
                            bool succ10 = br.ReadBoolean();
                            read_literature_editing.Essay = br.ReadString();
                            bool succ11 = br.ReadBoolean();
                            read_literature_editing.FullTextLink = br.ReadString();
                            bool succ12 = br.ReadBoolean();
                            read_literature_editing.PageNr = br.ReadString();
                            bool succ13 = br.ReadBoolean();
                            read_literature_editing.PublicationDate = br.ReadString();
                            bool succ14 = br.ReadBoolean();
                            read_literature_editing.PublicationPlace = br.ReadString();
                            bool succ15 = br.ReadBoolean();
                            read_literature_editing.PublishedIn = br.ReadString();
                            bool succ16 = br.ReadBoolean();
                            read_literature_editing.PublishingCompany = br.ReadString();
                            bool succ17 = br.ReadBoolean();
                            read_literature_editing.Year = br.ReadInt32();



                            bool succ18 = br.ReadBoolean();
                            string finddescription = br.ReadString();
                            bool succ19 = br.ReadBoolean();
                            string coindescription = br.ReadString();
                            bool succ20 = br.ReadBoolean();
                            string note = br.ReadString();
                            li.Add(new FindsEntry() { CC = cc.ToArray(),CoinDescription = coindescription,Date = date,Year = year,Designation = designation,Editing = editing,EditingLiterature = read_literature_editing,FindDescription = finddescription,Note = note,PicturePath = picpaths.ToArray(),Place = place });
                        } catch {
                            succ = false;
                        }
                    }
                }
                return new FindsSearchResults() { FindsEntry = li, Successful = true };
            }
            return new FindsSearchResults() { FindsEntry = li, Successful = false };
        }
        /// <summary>
        /// Sort keys for Others_Sort; None keeps the given order.
        /// </summary>
        public enum Others_SortMode {
            Kind,
            KindDescending,
            Comment,
            CommetDescending,
            None
        }

        /// <summary>
        /// Reorders other entries by kind or note; None returns the same list object.
        /// </summary>
        public List<OthersEntry> Others_Sort(List<OthersEntry> tsr, Others_SortMode sm) {
            if (sm == Others_SortMode.Kind) {
                tsr = tsr.OrderBy(o => o.Kind).ToList();
            } else if (sm == Others_SortMode.KindDescending) {
                tsr = tsr.OrderByDescending(o => o.Kind).ToList();
            } else if (sm == Others_SortMode.Comment) {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            } else if (sm == Others_SortMode.CommetDescending) {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }

        /// <summary>
        /// Merges other entries of several categories; successful when any category was found.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string[] cc, SearchSettings sset) {
            bool successful = false;
            List<OthersEntry> tlist = new List<OthersEntry>();
            foreach (string cat in cc) {
                OthersSearchResults r = Others_Search(section, cat, sset);
                if (r.Successful) {
                    tlist.AddRange(r.OthersEntry);
                    successful = true;
                }
            }
            return new OthersSearchResults() { Successful = successful, InfoString = "", OthersEntry = tlist };
        }

        /// <summary>
        /// Resolves one type or category to other entries with the same type-file, category-file
        /// and Lot rules as Trade_Search.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string cccat, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            if (IsCCFile(section, cccat)) {
                OthersSearchResults res = Others_SingleSearch(section, cccat);
                List<OthersEntry> lte = res.OthersEntry;
                if (res.Successful && sset.AddLots) {
                    OthersSearchResults res2 = Others_SingleSearch(section, "Lot");
                    foreach (OthersEntry te in res2.OthersEntry) {
                        if (te.CC.Contains(cccat)) {
                            lte.Add(te);
                        }
                    }
                }
                return new OthersSearchResults() { OthersEntry = lte, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<OthersEntry> lte = new List<OthersEntry>();
                string[] ccts = GetCCTypesByFile(section, cccat);
                foreach (string str in ccts) {
                    OthersSearchResults res = Others_SingleSearch(section, str);
                    lte.AddRange(res.OthersEntry);
                }
                if (sset.AddLots) {
                    OthersSearchResults res2 = Others_SingleSearch(section, "Lot");
                    foreach (OthersEntry te in res2.OthersEntry) {
                        if (ArrayParticalContainsArray(ccts, te.CC)) {
                            lte.Add(te);
                        }
                    }
                }
                return new OthersSearchResults() { OthersEntry = lte, Successful = true };
            } else {
                return new OthersSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// Keeps other entries whose text contains every term.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset) {
            List<OthersEntry> tel = new List<OthersEntry>();
            OthersSearchResults res = Others_Search(section, cccat, sset);
            if (!res.Successful) {
                return new OthersSearchResults() { InfoString = res.InfoString, Successful = res.Successful };
            }

            foreach (OthersEntry te in res.OthersEntry) {
                if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                    tel.Add(te);
                }
            }
            return new OthersSearchResults() { OthersEntry = tel, InfoString = res.InfoString, Successful = res.Successful };
        }

        /// <summary>
        /// Keeps other entries accepted by OthersEntry.IsMatch on kind, description and note.
        /// </summary>
        public OthersSearchResults Others_Search(string section, string[] cccat, string[] kind, string[] description, string[] note, SearchSettings sset) {
            List<OthersEntry> outlist = new List<OthersEntry>();
            OthersSearchResults r = Others_Search(section, cccat, sset);
            if (!r.Successful) {
                return new OthersSearchResults() { InfoString = r.InfoString, Successful = r.Successful };
            }
            
            foreach (OthersEntry te in r.OthersEntry) {
                if (te.IsMatch(kind,description,note,sset)) {
                    outlist.Add(te);
                }
            }
            return new OthersSearchResults() { OthersEntry = outlist, InfoString = r.InfoString, Successful = r.Successful};
        }

        /// <summary>
        /// Other entries live at section/others/section+cc under environment.
        /// </summary>
        public OthersSearchResults Others_SingleSearch(string section, string cc) {
            return Others_FileSearch(environment + section + "/others/" + section + cc);
        }

        /// <summary>
        /// Parses other records: three ignored flags, the type and picture lists, then kind,
        /// description and note separated by flags.
        /// </summary>
        public OthersSearchResults Others_FileSearch(string path) {
            List<OthersEntry> li = new List<OthersEntry>();
            if (File.Exists(path)) {
                SecureStreamResult ssr = GetSecureFileStream(path, FileMode.Open);
                if (!ssr.Successful) return new OthersSearchResults() { OthersEntry = li, Successful = false };
                using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                    bool succ = true;
                    while (succ) {
                        try {
                            bool success = br.ReadBoolean();
                            bool succ2 = br.ReadBoolean();
                            bool succ3 = br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                cc.Add(br.ReadString());
                            }
                            List<string> picpaths = new List<string>();
                            picpaths.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                picpaths.Add(br.ReadString());
                            }
                            string kind = br.ReadString();
                            bool succ7 = br.ReadBoolean();
                            string description = br.ReadString();
                            bool succ8 = br.ReadBoolean();
                            string note = br.ReadString();
                            li.Add(new OthersEntry() { CC = cc.ToArray(),Description = description,Kind = kind,PicturePath = picpaths.ToArray(),Note=note });
                        } catch {
                            succ = false;
                        }
                    }
                }
                return new OthersSearchResults() { OthersEntry = li, Successful = true };
            }
            return new OthersSearchResults() { OthersEntry = li, Successful = false };
        }
        /// <summary>
        /// Sort keys for Forums_Sort; None keeps the given order.
        /// </summary>
        public enum Forums_SortMode {
            Forum,
            ForumDescending,
            Date,
            DateDescending,
            Member,
            MemberDescending,
            ContributionTitle,
            ContributionTitleDescending,
            AmountOfAnswers,
            AmountOfAnswersDescending,
            Comment,
            CommetDescending,
            None
        }

        /// <summary>
        /// Reorders forum entries; the date key is year×10000+month×100+day as in
        /// GeneralTrade_Sort, and the answer modes order by the number of answers. None returns the
        /// same list object.
        /// </summary>
        public List<ForumsEntry> Forums_Sort(List<ForumsEntry> tsr, Forums_SortMode sm) {
            if (sm == Forums_SortMode.Forum) {
                tsr = tsr.OrderBy(o => o.Forum).ToList();
            } else if (sm == Forums_SortMode.ForumDescending) {
                tsr = tsr.OrderByDescending(o => o.Forum).ToList();
            } else if (sm == Forums_SortMode.Date) {
                tsr = tsr.OrderBy(o => (o.Year * 10000) + (o.Month * 100) + o.Day).ToList();
            } else if (sm == Forums_SortMode.DateDescending) {
                tsr = tsr.OrderByDescending(o => (o.Year * 10000) + (o.Month * 100) + o.Day).ToList();
            } else if (sm == Forums_SortMode.Member) {
                tsr = tsr.OrderBy(o => o.Member).ToList();
            } else if (sm == Forums_SortMode.MemberDescending) {
                tsr = tsr.OrderByDescending(o => o.Member).ToList();
            } else if (sm == Forums_SortMode.ContributionTitle) {
                tsr = tsr.OrderBy(o => o.ContributionTitle).ToList();
            } else if (sm == Forums_SortMode.ContributionTitleDescending) {
                tsr = tsr.OrderByDescending(o => o.ContributionTitle).ToList();
            } else if (sm == Forums_SortMode.AmountOfAnswers) {
                tsr = tsr.OrderBy(o => o.Answers.ToArray().Length).ToList();
            } else if (sm == Forums_SortMode.AmountOfAnswersDescending) {
                tsr = tsr.OrderByDescending(o => o.Answers.ToArray().Length).ToList();
            } else if (sm == Forums_SortMode.Comment) {
                tsr = tsr.OrderBy(o => o.Note).ToList();
            } else if (sm == Forums_SortMode.CommetDescending) {
                tsr = tsr.OrderByDescending(o => o.Note).ToList();
            }
            return tsr;
        }

        /// <summary>
        /// Merges forum entries of several categories; successful when any category was found.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string[] cc, SearchSettings sset) {
            bool successful = false;
            List<ForumsEntry> tlist = new List<ForumsEntry>();
            foreach (string cat in cc) {
                ForumsSearchResults r = Forums_Search(section, cat, sset);
                if (r.Successful) {
                    tlist.AddRange(r.ForumsEntry);
                    successful = true;
                }
            }
            return new ForumsSearchResults() { Successful = successful, InfoString = "", ForumsEntry = tlist };
        }

        /// <summary>
        /// Resolves one type or category to forum entries with the same type-file, category-file
        /// and Lot rules as Trade_Search.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string cccat, SearchSettings sset) {
            if (cccat == "Alle") {
                cccat = "all";
            }
            if (IsCCFile(section, cccat)) {
                ForumsSearchResults res = Forums_SingleSearch(section, cccat);
                List<ForumsEntry> lte = res.ForumsEntry;
                if (res.Successful && sset.AddLots) {
                    ForumsSearchResults res2 = Forums_SingleSearch(section, "Lot");
                    foreach (ForumsEntry te in res2.ForumsEntry) {
                        if (te.CC.Contains(cccat)) {
                            lte.Add(te);
                        }
                    }
                }
                return new ForumsSearchResults() { ForumsEntry = lte, InfoString = res.InfoString, Successful = res.Successful };
            } else if (CatfileExists(section, cccat)) {
                List<ForumsEntry> lte = new List<ForumsEntry>();
                string[] ccts = GetCCTypesByFile(section, cccat);
                foreach (string str in ccts) {
                    ForumsSearchResults res = Forums_SingleSearch(section, str);
                    lte.AddRange(res.ForumsEntry);
                }
                if (sset.AddLots) {
                    ForumsSearchResults res2 = Forums_SingleSearch(section, "Lot");
                    foreach (ForumsEntry te in res2.ForumsEntry) {
                        if (ArrayParticalContainsArray(ccts, te.CC)) {
                            lte.Add(te);
                        }
                    }
                }
                return new ForumsSearchResults() { ForumsEntry = lte, Successful = true };
            } else {
                return new ForumsSearchResults() { Successful = false };
            }
        }

        /// <summary>
        /// Keeps forum entries whose text contains every term.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string[] cccat, string[] searchtherm, SearchSettings sset) {
            List<ForumsEntry> tel = new List<ForumsEntry>();
            ForumsSearchResults res = Forums_Search(section, cccat, sset);
            if (!res.Successful) {
                return new ForumsSearchResults() { InfoString = res.InfoString, Successful = res.Successful };
            }

            foreach (ForumsEntry te in res.ForumsEntry) {
                if (StringContainsArray(te.ConcatAll(" "), searchtherm, sset)) {
                    tel.Add(te);
                }
            }
            return new ForumsSearchResults() { ForumsEntry = tel, InfoString = res.InfoString, Successful = res.Successful };
        }

        /// <summary>
        /// Keeps forum entries accepted by ForumsEntry.IsMatch.
        /// </summary>
        public ForumsSearchResults Forums_Search(string section, string[] cccat, string[] forum, string[] member, int year, int month, int day, string[] contributiontitle, string[] contribution, string[] answers, string[] note, SearchSettings sset) {
            List<ForumsEntry> outlist = new List<ForumsEntry>();
            ForumsSearchResults r = Forums_Search(section, cccat, sset);
            if (!r.Successful) {
                return new ForumsSearchResults() { InfoString = r.InfoString, Successful = r.Successful };
            }
            
            foreach (ForumsEntry te in r.ForumsEntry) {
                if (te.IsMatch(forum, member, year, month, day, contributiontitle, contribution, answers, note, sset)) {
                    outlist.Add(te);
                }
            }
            return new ForumsSearchResults() { ForumsEntry = outlist, InfoString = r.InfoString, Successful = r.Successful };
        }

        /// <summary>
        /// Forum files live at section/forums/section+cc under environment.
        /// </summary>
        public ForumsSearchResults Forums_SingleSearch(string section, string cc) {
            return Forums_FileSearch(environment + section + "/forums/" + section + cc);
        }

        /// <summary>
        /// Parses forum records: the type and picture lists, then forum, member, year, month, day,
        /// title and text, then answers in the same true-continues form as museum publications,
        /// each a text and a member; a separator flag precedes the note.
        /// </summary>
        public ForumsSearchResults Forums_FileSearch(string path) {
            List<ForumsEntry> li = new List<ForumsEntry>();
            if (File.Exists(path)) {
                SecureStreamResult ssr = GetSecureFileStream(path, FileMode.Open);
                if (!ssr.Successful) return new ForumsSearchResults() { ForumsEntry = li, Successful = false };
                using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                    bool succ = true;
                    while (succ) {
                        try {
                            bool success = br.ReadBoolean();
                            bool succ2 = br.ReadBoolean();
                            bool succ3 = br.ReadBoolean();
                            List<string> cc = new List<string>();
                            cc.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                cc.Add(br.ReadString());
                            }
                            List<string> picpaths = new List<string>();
                            picpaths.Add(br.ReadString());
                            while (!br.ReadBoolean()) {
                                picpaths.Add(br.ReadString());
                            }
                            string forum = br.ReadString();
                            bool succ7 = br.ReadBoolean();
                            string member = br.ReadString();
                            bool succ8 = br.ReadBoolean();
                            int year = br.ReadInt32();
                            bool succ9 = br.ReadBoolean();
                            int month = br.ReadInt32();
                            bool succ10 = br.ReadBoolean();
                            int day = br.ReadInt32();
                            bool succ11 = br.ReadBoolean();
                            string contributiontitle = br.ReadString();
                            bool succ12 = br.ReadBoolean();
                            string contribution = br.ReadString();

                            List<ForumAnswer> answers = new List<ForumAnswer>();
                            bool succ13 = true;
                            while (succ13) {
                                if (!br.ReadBoolean()) {
                                    succ13 = false;
                                    break;
                                }
                                string text = br.ReadString(); bool suc14 = br.ReadBoolean();
                                string amember = br.ReadString();
                                answers.Add(new ForumAnswer() { Text = text,Member = amember});
                            }
                            bool succ15 = br.ReadBoolean();
                            string note = br.ReadString();
                            li.Add(new ForumsEntry() { CC = cc.ToArray(),Answers = answers.ToArray(),Member = member,Contribution = contribution,ContributionTitle = contributiontitle,Day = day,Forum = forum,Month = month, Note = note,PicturePath = picpaths.ToArray(),Year = year});
                        } catch {
                            succ = false;
                        }
                    }
                }
                return new ForumsSearchResults() { ForumsEntry = li, Successful = true };
            }
            return new ForumsSearchResults() { ForumsEntry = li, Successful = false };
        }

        /// <summary>
        /// Progress payload with Processed steps out of ToProcess and a status text; UsePercentage
        /// is true while the picture search reports per-file counts and false for the coarse
        /// loading messages of PicturesSearch.
        /// </summary>
        public class InfoChangedArgs : EventArgs {
            public string Info { get; private set; }
            public int Processed { get; private set; }
            public int ToProcess { get; private set; }
            public bool UsePercentage { get; private set; }
            public InfoChangedArgs(int processed, int toprocess, string info, bool usepercentage) {
                Info = info;
                Processed = processed;
                ToProcess = toprocess;
                UsePercentage = usepercentage;
            }
        }

        /// <summary>
        /// Edit distance: the fewest single-character insertions, deletions and substitutions
        /// turning s into t, from the usual dynamic-programming table; "0101" against "0110" gives
        /// 2. A null or empty input returns the other string's length.
        /// </summary>
        public static class LevenshteinDistance {
            public static int Compute(string s, string t) {
                if (string.IsNullOrEmpty(s)) {
                    if (string.IsNullOrEmpty(t)) return 0;
                    return t.Length;
                }
                if (string.IsNullOrEmpty(t)) {
                    return s.Length;
                }
                int n = s.Length;
                int m = t.Length;
                // distances[i,j] is the distance between the first i characters of s and the first
                // j of t; the first row and column hold the cost of building a prefix from
                // nothing.
                int[,] distances = new int[n + 1, m + 1];
                for (int i = 0; i <= n; i++) {
                    distances[i, 0] = i;
                }
                for (int j = 0; j <= m; j++) {
                    distances[0, j] = j;
                }
                for (int i = 1; i <= n; i++) {
                    for (int j = 1; j <= m; j++) {
                        // Equal characters extend the diagonal at no cost; otherwise the cheapest
                        // of deletion, insertion or substitution wins.
                        int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
                        int deletion = distances[i - 1, j] + 1;
                        int insertion = distances[i, j - 1] + 1;
                        int substitution = distances[i - 1, j - 1] + cost;
                        distances[i, j] = Math.Min(Math.Min(deletion, insertion), substitution);
                    }
                }
                return distances[n, m];
            }
        }

        /// <summary>
        /// Progress counter for the picture searches; each search method resets it, and
        /// PicturesSearch resets it again when called at the end of img_search_PictureSearchE.
        /// </summary>
        int count=0;

        /// <summary>
        /// HashString is the brightness hash; NewInitialisation is true when it was computed now
        /// instead of read from the cache.
        /// </summary>
        public struct img_InternGetHashingResult {
            public string HashString { get; set; }
            public bool NewInitialisation { get; set; }
        }

        /// <summary>
        /// Candidate picture with its distance to the query; smaller means more alike.
        /// </summary>
        public struct img_search_indexer {
            public string InternPath { get; set; }
            public int Similarity { get; set; }
        }

        /// <summary>
        /// Entries found by picture search, plus the matched picture names in rank order; only the
        /// similarity mode fills the names.
        /// </summary>
        public struct img_search_IndexedSearchResult {
            public AllSearchResults AllSearchResult { get; set; }
            public string[] IndexedInternPaths { get; set; }
        }

        /// <summary>
        /// Finds entries of all six kinds in a type or category whose picture list names any of
        /// intern_paths, compared ignoring case. "Alle" maps to the "all" category; any other name
        /// needs a category or type file, or the result is unsuccessful.
        /// </summary>
        public AllSearchResults PicturesSearch(string section, string cccat, string[] intern_paths) {
            count = 0;
            if (cccat == "Alle") {
                cccat = "all";
            }else if(!CatfileExists(section,cccat)&&!IsCCFile(section,cccat)) {
                return new AllSearchResults() { Successful=false};
            }
            List<TradeEntry> trade_results = new List<TradeEntry>();
            List<LiteratureEntry> literature_results = new List<LiteratureEntry>();
            List<FindsEntry> finds_results = new List<FindsEntry>();
            List<MuseumsEntry> museums_results = new List<MuseumsEntry>();
            List<ForumsEntry> forums_results = new List<ForumsEntry>();
            List<OthersEntry> others_results = new List<OthersEntry>();
            // The count of 1 and UsePercentage false mark a plain status message rather than a
            // measured step.
            InfoChangedArgs e = new InfoChangedArgs(count,1,"Lade Einträge...",false);
            FireEvent(e);
            // Lot entries are always included; CheckCapitals has no effect here because no term
            // filter runs.
            TradeSearchResults tsr = OldTrade_Search(section, cccat, new SearchSettings() {AddLots=true, CheckCapitals = false });
            List<TradeEntry> l = Trade_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).TradeEntrys;
            // The old-trade list is null only when neither a type file nor a category file exists.
            if (tsr.TradeEntrys == null) {
                return new AllSearchResults() { Successful = false };
            }
            l.AddRange(tsr.TradeEntrys);
            List<LiteratureEntry> l2 = Literature_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).LiteratureEntrys;
            List<FindsEntry> l3 = Finds_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).FindsEntry;
            List<MuseumsEntry> l4 = Museums_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).MuseumsEntry;
            List<ForumsEntry> l5 = Forums_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).ForumsEntry;
            List<OthersEntry> l6 = Others_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).OthersEntry;
            e = new InfoChangedArgs(count,1,"Durchsuche Einträge...",false);
            FireEvent(e);
            // Each entry is kept at most once, however many of its pictures match.
            foreach(TradeEntry te in l) {
                if(containsOne(te.PicturePath,intern_paths)) {
                    trade_results.Add(te);
                }
            }
            foreach(LiteratureEntry le in l2) {
                if(containsOne(le.PicturePath,intern_paths)) {
                    literature_results.Add(le);
                }
            }
            foreach(FindsEntry le in l3) {
                if(containsOne(le.PicturePath,intern_paths)) {
                    finds_results.Add(le);
                }
            }
            foreach(MuseumsEntry le in l4) {
                if(containsOne(le.PicturePath,intern_paths)) {
                    museums_results.Add(le);
                }
            }
            foreach (ForumsEntry fe in l5) {
                if (containsOne(fe.PicturePath, intern_paths)) {
                    forums_results.Add(fe);
                }
            }
            foreach(OthersEntry fe in l6) {
                if(containsOne(fe.PicturePath,intern_paths)) {
                    others_results.Add(fe);
                }
            }
            return new AllSearchResults() {TradeEntrys=trade_results,LiteratureEntrys=literature_results,FindsEntry=finds_results,ForumsEntry=forums_results,MuseumEntry=museums_results,OthersEntry=others_results,Successful=true };
        }

        /// <summary>
        /// Searches entries by likeness between the image at extern_path and the section's
        /// pictures, either every file in section/Pictures or only those referenced by the
        /// category. With exact set, a picture matches when its 10×10 two-level hash equals the
        /// query's. Otherwise every candidate is ranked by edit distance of 10×10 hashes, the 200
        /// closest are rechecked with the 20×20 three-level hash, those within distance 100 are
        /// kept in order, and their entries are returned.
        /// </summary>
        public img_search_IndexedSearchResult img_search_PictureSearchE(string section,string cccat,string extern_path,bool exact) {
            count = 0;
            if (cccat == "Alle") {
                cccat = "all";
            }
            List<TradeEntry> trade_results = new List<TradeEntry>();
            List<LiteratureEntry> literature_results = new List<LiteratureEntry>();
            List<FindsEntry> finds_results = new List<FindsEntry>();
            List<MuseumsEntry> museums_results = new List<MuseumsEntry>();
            List<ForumsEntry> forums_results = new List<ForumsEntry>();
            List<OthersEntry> others_results = new List<OthersEntry>();
            // Both query hashes are computed once up front; an unreadable query image yields empty
            // strings.
            string pp = img_GetPictureHash10p2(extern_path);
            string opp = img_GetPictureHash20p3(extern_path);
            List<string> indexedInternPaths = new List<string>();
            DirectoryInfo di = new DirectoryInfo(environment + section + "/Pictures");
            int c3 = 0;
            if (exact) {
                List<string> is_similar = new List<string>();
                if (cccat == "all") {
                    // GetFiles lists only top-level files, so the hashes and thumbs subfolders are
                    // not scanned.
                    FileInfo[] files = di.GetFiles();
                    c3 = files.Length;
                    foreach (FileInfo fi in files) {
                        img_InternGetHashingResult hashing = img_GetInternHash10p2(section, fi.Name);
                        string so2 = hashing.HashString;
                        if (so2 == pp) {
                            is_similar.Add(fi.Name);
                        }
                        // The progress label switches when a hash had to be computed rather than
                        // read from the cache.
                        string info = "Verarbeite";
                        if (hashing.NewInitialisation) {
                            info = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs e = new InfoChangedArgs(count, c3, info + " " + fi.Name + "...", true);
                        FireEvent(e);
                    }
                } else {
                    // Category mode checks only pictures referenced by entries of the category;
                    // names without a file in Pictures are skipped.
                    string[] of = img_search_GetImagesOfCCCat(section, cccat);
                    c3 = of.Length;
                    foreach (string fn in of) {
                        if (!File.Exists(environment + section + "/Pictures/" + fn)) continue;
                        img_InternGetHashingResult hashing = img_GetInternHash10p2(section, fn);
                        string so = hashing.HashString;
                        if (so == pp) {
                            is_similar.Add(fn);
                        }
                        string info = "Verarbeite";
                        if (hashing.NewInitialisation) {
                            info = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs e = new InfoChangedArgs(count, c3, info + " " + fn + "...", true);
                        FireEvent(e);
                    }
                }
                if (is_similar.Count > 0) {
                    // Exact mode leaves IndexedInternPaths empty.
                    AllSearchResults r = PicturesSearch(section, cccat, is_similar.ToArray());
                    trade_results.AddRange(r.TradeEntrys);
                    literature_results.AddRange(r.LiteratureEntrys);
                    finds_results.AddRange(r.FindsEntry);
                    forums_results.AddRange(r.ForumsEntry);
                    museums_results.AddRange(r.MuseumEntry);
                    others_results.AddRange(r.OthersEntry);
                }
            } else {
                List<img_search_indexer> li_similarity = new List<img_search_indexer>();
                if (cccat == "all") {
                    FileInfo[] files = di.GetFiles();
                    // The 200 extra steps reserve progress room for the recheck stage.
                    c3 = files.Length + 200;
                    foreach (FileInfo fi in files) {
                        img_InternGetHashingResult hashing = img_GetInternHash10p2(section, fi.Name);
                        string so = hashing.HashString;
                        int Similarity = LevenshteinDistance.Compute(pp, so);
                        li_similarity.Add(new img_search_indexer() { Similarity = Similarity, InternPath = fi.Name });
                        string info = "Verarbeite";
                        if (hashing.NewInitialisation) {
                            info = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs e = new InfoChangedArgs(count, c3, info + " " + fi.Name + "...", true);
                        FireEvent(e);
                    }
                } else {
                    string[] of = img_search_GetImagesOfCCCat(section, cccat);
                    c3 = of.Length + 200;
                    foreach (string fn in img_search_GetImagesOfCCCat(section, cccat)) {
                        img_InternGetHashingResult hashing = img_GetInternHash10p2(section, fn);
                        string so = hashing.HashString;
                        int Similarity = LevenshteinDistance.Compute(pp, so);
                        li_similarity.Add(new img_search_indexer() { Similarity = Similarity, InternPath = fn });
                        string info = "Verarbeite";
                        if (hashing.NewInitialisation) {
                            info = "Initialisiere";
                        }
                        count++;
                        InfoChangedArgs e = new InfoChangedArgs(count, c3, info + " " + fn + "...", true);
                        FireEvent(e);
                    }
                }
                // OrderBy is stable, so equal distances keep scanning order; at most 200 names go
                // on.
                var base_search = li_similarity.OrderBy(o => o.Similarity).Take(200).Select(o => o.InternPath).ToList();
                // Tops the counter up for absent candidates so the bar still reaches c3: with 50
                // files c3 is 250, the first pass ends at 50, this adds 150, and the recheck
                // brings it to 250.
                count += 200 - base_search.Count;
                List<img_search_indexer> li2_similarity = new List<img_search_indexer>();
                foreach (string s in base_search) {
                    img_InternGetHashingResult hashing = img_GetInternHash20p3(section, s);
                    string s2 = hashing.HashString;
                    // Distance over the 400-character 20×20 hashes, where a dark cell against a
                    // bright one costs 2.
                    int Similarity = EditedHammingDistance(opp, s2);
                    // Keeps candidates with at most 100 weighted differences out of 400 cells.
                    if (Similarity <= 100) {
                        li2_similarity.Add(new img_search_indexer() { Similarity = Similarity, InternPath = s });
                    }
                    count++;
                    string info = "Verarbeite";
                    if (hashing.NewInitialisation) {
                        info = "Initialisiere";
                    }
                    InfoChangedArgs e = new InfoChangedArgs(count, c3, info + " & Prüfe " + s + "...", true);
                    FireEvent(e);
                }
                var is_similar = li2_similarity.OrderBy(o => o.Similarity).Select(o => o.InternPath).ToList();
                // The rank order of the kept names is returned together with the entries.
                indexedInternPaths = is_similar;
                if (li2_similarity.Count > 0) {
                    // PicturesSearch regroups the entries by kind, so they do not come back in
                    // rank order.
                    AllSearchResults r = PicturesSearch(section, cccat, is_similar.ToArray());
                    trade_results.AddRange(r.TradeEntrys);
                    literature_results.AddRange(r.LiteratureEntrys);
                    finds_results.AddRange(r.FindsEntry);
                    forums_results.AddRange(r.ForumsEntry);
                    museums_results.AddRange(r.MuseumEntry);
                    others_results.AddRange(r.OthersEntry);
                }
            }
            AllSearchResults asr = new AllSearchResults() { Successful = true, FindsEntry = finds_results, OthersEntry = others_results, MuseumEntry = museums_results, ForumsEntry = forums_results, LiteratureEntrys = literature_results, TradeEntrys = trade_results };
            img_search_IndexedSearchResult iisr = new img_search_IndexedSearchResult() { AllSearchResult = asr, IndexedInternPaths = indexedInternPaths.ToArray() };
            return iisr;
        }

        /// <summary>
        /// True when any term equals any element of searchThrough, ignoring case; the elements must
        /// be non-null.
        /// </summary>
        private static bool containsOne(string[] searchThrough,string[] terms) {
            foreach (string s in terms) {
                foreach (string s2 in searchThrough) {
                    if (s2.ToLower() == s.ToLower()) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the distinct non-empty picture names referenced by all six entry kinds of a
        /// type or category, Lot entries included. The set compares case-sensitively, so names
        /// differing only in case are both kept. For an unknown category a single empty name comes
        /// back, which the exact picture search skips because no file has that path.
        /// </summary>
        public string[] img_search_GetImagesOfCCCat(string section, string cccat) {
            HashSet<string> str = new HashSet<string>();
            TradeSearchResults tsr = OldTrade_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false });
            List<TradeEntry> l = Trade_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).TradeEntrys;
            if (tsr.TradeEntrys == null) {
                return new string[] { "" };
            }
            l.AddRange(tsr.TradeEntrys);
            List<LiteratureEntry> l2 = Literature_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).LiteratureEntrys;
            List<FindsEntry> l3 = Finds_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).FindsEntry;
            List<MuseumsEntry> l4 = Museums_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).MuseumsEntry;
            List<ForumsEntry> l5 = Forums_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).ForumsEntry;
            List<OthersEntry> l6 = Others_Search(section, cccat, new SearchSettings() { AddLots = true, CheckCapitals = false }).OthersEntry;
            foreach (TradeEntry te in l) {
                foreach (string s in te.PicturePath) {
                    if(s!="")str.Add(s);
                }
            }
            foreach (LiteratureEntry te in l2) {
                foreach (string s in te.PicturePath) {
                    if (s != "") str.Add(s);
                }
            }
            foreach (FindsEntry te in l3) {
                foreach (string s in te.PicturePath) {
                    if (s != "") str.Add(s);
                }
            }
            foreach (MuseumsEntry te in l4) {
                foreach (string s in te.PicturePath) {
                    if (s != "") str.Add(s);
                }
            }
            foreach (ForumsEntry te in l5) {
                foreach (string s in te.PicturePath) {
                    if (s != "") str.Add(s);
                }
            }
            foreach (OthersEntry te in l6) {
                foreach (string s in te.PicturePath) {
                    if (s != "") str.Add(s);
                }
            }
            return str.ToArray();
        }

        /// <summary>
        /// Gathers every kind of entry for several categories: current and old trade entries merged
        /// into one list, the other kinds searched separately; success and info text come from the
        /// old-trade search.
        /// </summary>
        public AllSearchResults All_SearchCatforCat(string section, string[] cccat, SearchSettings sset) {
            List<TradeEntry> tel = Trade_Search(section, cccat, sset).TradeEntrys;
            TradeSearchResults otsr = OldTrade_Search(section, cccat, sset);
            // Old entries are appended only when a list exists and holds something.
            if (otsr.TradeEntrys != null) {
                if (otsr.TradeEntrys.Count > 0) {
                    tel.AddRange(otsr.TradeEntrys);
                }
            }
            return new AllSearchResults() { TradeEntrys = tel, LiteratureEntrys = Literature_Search(section, cccat, sset).LiteratureEntrys, FindsEntry = Finds_Search(section, cccat, sset).FindsEntry, ForumsEntry = Forums_Search(section, cccat, sset).ForumsEntry, MuseumEntry = Museums_Search(section, cccat, sset).MuseumsEntry, OthersEntry = Others_Search(section, cccat, sset).OthersEntry, Successful = otsr.Successful, InfoString = otsr.InfoString };
        }

        /// <summary>
        /// Single-category version of the same gathering.
        /// </summary>
        public AllSearchResults All_SearchCatforCat(string section, string cccat, SearchSettings sset) {
            List<TradeEntry> tel = Trade_Search(section, cccat, sset).TradeEntrys;
            TradeSearchResults otsr = OldTrade_Search(section, cccat, sset);
            if (otsr.TradeEntrys != null) {
                if (otsr.TradeEntrys.Count > 0) {
                    tel.AddRange(otsr.TradeEntrys);
                }
            }
            return new AllSearchResults() { TradeEntrys = tel, LiteratureEntrys = Literature_Search(section, cccat, sset).LiteratureEntrys, FindsEntry = Finds_Search(section, cccat, sset).FindsEntry, ForumsEntry = Forums_Search(section, cccat, sset).ForumsEntry, MuseumEntry = Museums_Search(section, cccat, sset).MuseumsEntry, OthersEntry = Others_Search(section, cccat, sset).OthersEntry, Successful = otsr.Successful, InfoString = otsr.InfoString };
        }

        /// <summary>
        /// Term-filtered version; fails when the current-trade search returns no list, which
        /// happens when none of the categories was found.
        /// </summary>
        public AllSearchResults All_SearchCatforCat(string section, string[] cccat, string[] searchtherms, SearchSettings sset) {
            List<TradeEntry> tel = Trade_Search(section, cccat, searchtherms, sset).TradeEntrys;
            TradeSearchResults otsr = OldTrade_Search(section, cccat, searchtherms, sset);
            if (tel == null) {
                return new AllSearchResults() { Successful = false };
            }
            if (otsr.TradeEntrys != null) {
                tel.AddRange(otsr.TradeEntrys);
            }
            return new AllSearchResults() { TradeEntrys = tel, LiteratureEntrys = Literature_Search(section, cccat, searchtherms, sset).LiteratureEntrys, FindsEntry = Finds_Search(section, cccat, searchtherms, sset).FindsEntry, ForumsEntry = Forums_Search(section, cccat, searchtherms, sset).ForumsEntry, MuseumEntry = Museums_Search(section, cccat, searchtherms, sset).MuseumsEntry, OthersEntry = Others_Search(section, cccat, searchtherms, sset).OthersEntry, Successful = true, InfoString = otsr.InfoString };
        }

        /// <summary>
        /// Case-insensitive membership test; value and every array element must be non-null.
        /// </summary>
        public static bool ContainsCaseInvariant(string value, string[] array) {
            string valueLowerCase = value.ToLower();
            foreach (string s in array) {
                if (s.ToLower() == valueLowerCase) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first category, in file listing order, whose category file lists nr ignoring
        /// case, or "" when none does; the reserved files and the "Alle" pseudo-entry are not
        /// searched.
        /// </summary>
        public string GetCategorieOfCoin(string section, string nr) {
            foreach (string cat in GetCategoriesOfSection(section)) {
                string[] cct = GetCCTypesByFile(section, cat);
                if (ContainsCaseInvariant(nr, cct)) {
                    return cat;
                }
            }
            return "";
        }

        /// <summary>
        /// Accepts a name only when URL-unescaping leaves it unchanged and it holds no character
        /// invalid in file names; "a%20b" is refused because it unescapes to "a b".
        /// </summary>
        public static bool AcceptableName(string name) {
            if (Uri.UnescapeDataString(name) != name) {
                return false;
            }
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        /// <summary>
        /// Returns -1 unless the text holds only ASCII letters, digits and spaces; otherwise, after
        /// uppercasing, sums each character's code minus 47, times its position counted from the
        /// right, times 50. "A1" gives 18×2×50 + 2×1×50 = 1900, and a space contributes a negative
        /// amount.
        /// </summary>
        public static int GetNumberFromString(string text) {
            text = text.ToUpper();
            if (!System.Text.RegularExpressions.Regex.Match(text, "^[a-zA-Z0-9 ]*$").Success) {
                return -1;
            }
            int number = 0;
            for (int i = text.Length - 1; i >= 0; i--) {
                int position = text.Length - i;
                number += (text[i] - 47) * position * 50;
            }
            return number;
        }

        /// <summary>
        /// ASCII digits only; char.IsDigit would also accept digits of other scripts.
        /// </summary>
        public static bool CharIsOrdinaryDigit(char c) {
            if (c < '0') return false;
            if (c > '9') return false;
            return true;
        }

        /// <summary>
        /// ASCII letters only; accented letters count as other characters.
        /// </summary>
        public static bool CharIsOrdinaryLetter(char c) {
            if (c >= 'A' && c <= 'Z') return true;
            if (c >= 'a' && c <= 'z') return true;
            return false;
        }

        /// <summary>
        /// Splits a string into runs of digits, letters and other characters: "12ab-3" gives
        /// ["12","ab","-","3"]. Adjacent non-alphanumeric characters stay in one run, and an empty
        /// string yields one empty element.
        /// </summary>
        public static string[] SplitByNumberLetterOthers(string str) {
            List<string> retList = new List<string>();
            StringBuilder sb = new StringBuilder();
            // NUL marks that no character has been seen yet.
            char old = '\x0';
            foreach (char c in str) {
                if (old == '\x0') {
                    old = c;
                    sb.Append(c);
                    continue;
                }else {
                    // A boundary falls wherever the digit class or the letter class changes
                    // between neighbouring characters.
                    bool bol1 = Environment.CharIsOrdinaryDigit(c) != Environment.CharIsOrdinaryDigit(old);
                    bool bol2 = Environment.CharIsOrdinaryLetter(c) != Environment.CharIsOrdinaryLetter(old);
                    if (!bol1 && !bol2) {
                        old = c;
                        sb.Append(c);
                        continue;
                    }else {
                        old = c;
                        retList.Add(sb.ToString());
                        sb.Clear();
                        sb.Append(c);
                    }
                }
            }
            // The last run is flushed after the loop.
            retList.Add(sb.ToString());
            return retList.ToArray();
        }

        /// <summary>
        /// Maps a character to 1 through 37: letters, ignoring case, to 1–26, digits to 27–36,
        /// everything else to 37; 0 stays unused, so every base-38 digit built from it is nonzero.
        /// </summary>
        public static int CharToValue(char c) {
            c = char.ToLower(c);
            if (CharIsOrdinaryLetter(c)) {
                return c - 'a' + 1;
            }else if(CharIsOrdinaryDigit(c)) {
                return c - '0' + 27;
            }
            return 37;
        }

        /// <summary>
        /// Turns a type number into a double that orders types naturally. The type is cut at dots
        /// and then into digit, letter and other runs; each run becomes a base-38 number prefixed
        /// by its length and is placed after the digits of earlier runs. "9" gives (38+36)/38² ≈
        /// 0.0512 and "10" gives (2×38²+1091)/38³ ≈ 0.0725, so "10" sorts after "9".
        /// </summary>
        public static double GetTypeNumber(string nr) {
            double x = 0;
            string[] li = nr.Split('.');
            List<string> pre_strs = new List<string>();
            foreach(string s in li) {
                pre_strs.AddRange(SplitByNumberLetterOthers(s));
            }
            int s_ = 0;
            foreach (string s in pre_strs) {
                int i = 0;
                double append = 0;
                // Reversing makes the last character the lowest base-38 place; afterwards i equals
                // the run length.
                foreach (char c in s.ToCharArray().Reverse()) {
                    double more = CharToValue(c) * Math.Pow(38, i);
                    append+=more;
                    i++;
                }
                // The length digit leads, so a shorter run ranks below a longer one; s_ advances
                // by the run length plus one for that length digit, so later runs sit in lower
                // places.
                x += (s.Length * Math.Pow(38, i) + append) * Math.Pow(38, -s_ - i - 1);
                s_ += i + 1;
            }
            return x;
        }

        /// <summary>
        /// Returns the spelling, stored in the "all" or "alle_added_data" category file, of a type
        /// matching nr ignoring case, or nr itself when none matches.
        /// </summary>
        public string GetRightCaseTyp(string section, string nr) {
            string nrLowerCase = nr.ToLower();
            List<string> types = new List<string>();
            try {
                // Both reads already return empty arrays for missing files; the try blocks keep
                // any other failure from stopping the lookup.
                types.AddRange(GetCCTypesByFile(section, "all"));
            } catch {

            }
            try {
                types.AddRange(GetCCTypesByFile(section, "alle_added_data"));
            }catch {

            }
            foreach (string s in types) {
                if (s.ToLower() == nrLowerCase) {
                    return s;
                }
            }
            return nr;
        }

        /// <summary>
        /// Scales the image to 7×7 and counts pixels in four brightness bands, returning c + 10×b +
        /// 100×a; 49 pixels all between 0.25 and 0.5 give 490. Any failure, such as an unreadable
        /// file, gives 0.
        /// </summary>
        public static int img_TrivialHash(string path) {
            try {
                Image img = Image.FromFile(path);
                Bitmap bmp_righttemp = img_ResizeImage(img, 7, 7);
                StringBuilder sb = new StringBuilder();
                int a = 0, b = 0, c = 0, d = 0;
                for (int i = 0; i < 7; i++) {
                    for (int i2 = 0; i2 < 7; i2++) {
                        // GetBrightness ranges from 0 for black to 1 for white.
                        if (bmp_righttemp.GetPixel(i, i2).GetBrightness() < 0.25) {
                            a++;
                        } else if (bmp_righttemp.GetPixel(i, i2).GetBrightness() < 0.5) {
                            b++;
                        } else if (bmp_righttemp.GetPixel(i, i2).GetBrightness() < 0.75) {
                            c++;
                        }else {
                            d++;
                        }
                    }
                }
                img.Dispose();
                bmp_righttemp.Dispose();
                return c + b * 10 + a * 100;
            } catch {
                return 0;
            }
        }

        /// <summary>
        /// Counts positions of str1 where str2 differs or has already ended; a mismatch costs 1, or
        /// 2 when both characters are digits summing to 2, which in the three-level hashes means 0
        /// against 2. "012" against "210" gives 2 + 0 + 2 = 4. Characters of str2 beyond the length
        /// of str1 are not counted.
        /// </summary>
        public static int EditedHammingDistance(string str1, string str2) {
            int i = 0, count = 0;
            while (i < str1.Length) {
                if (i >= str2.Length || str1[i] != str2[i]) {
                    try {
                        // When a character is not a digit or str2 has ended, the parse or the
                        // index throws, the empty catch swallows it, and the mismatch costs just
                        // 1.
                        if ((int.Parse(str1[i].ToString()) + int.Parse(str2[i].ToString())) == 2) {
                            count++;
                        }
                    } catch {

                    } 
                    count++;
                }
                i++;
            }
            return count;
        }

        /// <summary>
        /// Returns the cached 20×20 hash of a picture from Pictures/hashes/20p3/&lt;name&gt;.hash,
        /// or computes and stores it; NewInitialisation reports which happened. A cached hash is
        /// returned even if the picture has since changed.
        /// </summary>
        public img_InternGetHashingResult img_GetInternHash20p3(string section, string pp) {
            if (!System.IO.Directory.Exists(environment + section + "/Pictures/hashes")) {
                System.IO.Directory.CreateDirectory(environment + section + "/Pictures/hashes");
            }
            if (!System.IO.Directory.Exists(environment + section + "/Pictures/hashes/20p3")) {
                System.IO.Directory.CreateDirectory(environment + section + "/Pictures/hashes/20p3");
            }
            if (System.IO.File.Exists(environment + section + "/Pictures/hashes/20p3/" + pp + ".hash")) {
                return new img_InternGetHashingResult() { HashString = System.IO.File.ReadAllText(environment + section + "/Pictures/hashes/20p3/" + pp + ".hash", System.Text.Encoding.Default), NewInitialisation = false };
            } else {
                string so2 = img_GetPictureHash20p3(environment + section + "/Pictures/" + pp);
                // The hash holds only digits, so Encoding.Default does not alter it.
                System.IO.File.WriteAllText(environment + section + "/Pictures/hashes/20p3/" + pp + ".hash", so2, System.Text.Encoding.Default);
                return new img_InternGetHashingResult() { HashString = so2, NewInitialisation = true };
            }
        }

        /// <summary>
        /// Computes and caches the 10×10 hash.
        /// </summary>
        public img_InternGetHashingResult img_GetInternHash10p2(string section, string pp) {
            return img_GetInternHash10p2(section, pp, true);
        }

        /// <summary>
        /// Same caching for the 10×10 hash under hashes/10p2; writeFile false computes an absent
        /// hash without storing it.
        /// </summary>
        public img_InternGetHashingResult img_GetInternHash10p2(string section, string pp, bool writeFile) {
            if (!System.IO.Directory.Exists(environment + section + "/Pictures/hashes")) {
                System.IO.Directory.CreateDirectory(environment + section + "/Pictures/hashes");
            }
            if (!System.IO.Directory.Exists(environment + section + "/Pictures/hashes/10p2")) {
                System.IO.Directory.CreateDirectory(environment + section + "/Pictures/hashes/10p2");
            }
            if (System.IO.File.Exists(environment + section + "/Pictures/hashes/10p2/" + pp + ".hash")) {
                return new img_InternGetHashingResult() { HashString = System.IO.File.ReadAllText(environment + section + "/Pictures/hashes/10p2/" + pp + ".hash", System.Text.Encoding.Default), NewInitialisation = false };
            } else {
                string so2 = img_GetPictureHash10p2(environment + section + "/Pictures/" + pp);
                if (writeFile) { 
                    System.IO.File.WriteAllText(environment + section + "/Pictures/hashes/10p2/" + pp + ".hash", so2, System.Text.Encoding.Default);
                }
                return new img_InternGetHashingResult() { HashString = so2, NewInitialisation = true };
            }
        }

        /// <summary>
        /// Hashes an image into 400 characters: scaled to 20×20, each pixel, column by column,
        /// becomes 0, 1 or 2 for brightness below 0.33, below 0.67, or higher. Returns "" when the
        /// image cannot be loaded or processed.
        /// </summary>
        public static string img_GetPictureHash20p3(string path) {
            try {
                Image img = Image.FromFile(path);
                Bitmap bmp_righttemp = img_ResizeImage(img, 20, 20);
                StringBuilder sb = new StringBuilder();
                // i is the x coordinate, so the outer loop walks columns; every hash must use the
                // same order for positions to line up.
                for (int i = 0; i < 20; i++) {
                    for (int i2 = 0; i2 < 20; i2++) {
                        if (bmp_righttemp.GetPixel(i, i2).GetBrightness() < 0.33) {
                            sb.Append("0");
                        } else if (bmp_righttemp.GetPixel(i, i2).GetBrightness() < 0.67) {
                            sb.Append("1");
                        } else {
                            sb.Append("2");
                        }
                    }
                }
                img.Dispose();
                bmp_righttemp.Dispose();
                return sb.ToString();
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Hashes an image into 100 characters: scaled to 10×10, pixels darker than 0.5 become 0
        /// and the rest 1, in the same column order as the 20×20 hash; "" on failure.
        /// </summary>
        public static string img_GetPictureHash10p2(string path) {
            try {
                Image img = Image.FromFile(path);
                Bitmap bmp_righttemp = img_ResizeImage(img, 10, 10);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 10; i++) {
                    for (int i2 = 0; i2 < 10; i2++) {
                        if (bmp_righttemp.GetPixel(i, i2).GetBrightness() < 0.5) {
                            sb.Append("0");
                        }else {
                            sb.Append("1");
                        }
                    }
                }
                img.Dispose();
                bmp_righttemp.Dispose();
                return sb.ToString();
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Draws image into a new width×height bitmap with high-quality bicubic filtering; the
        /// aspect ratio is not kept, and the caller must dispose the result.
        /// </summary>
        public static Bitmap img_ResizeImage(Image image, int width, int height) {

            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Copies the source DPI so the new bitmap reports the same resolution.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = System.Drawing.Graphics.FromImage(destImage)) {
                // SourceCopy writes pixels directly instead of blending them with the empty
                // target.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes()) {
                    // Mirrored tiling supplies samples beyond the border for the bicubic filter,
                    // which avoids a faded fringe along the edges.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Returns the path of a JPEG thumbnail of the given height, relative to section/Pictures,
        /// creating it as thumbs/h&lt;height&gt;/&lt;name&gt;.jpg on first request; "" when the
        /// picture does not exist. An existing thumbnail is reused without looking at the source
        /// again.
        /// </summary>
        public string img_CreateThumbnail(string section, string intern_path, int height) {
            string path = environment + section + "/Pictures/" + intern_path;
            if(!File.Exists(path)) {
                return "";
            }
            // CreateDirectory leaves existing folders as they are.
            Directory.CreateDirectory(environment + section + "/Pictures/thumbs");
            Directory.CreateDirectory(environment + section + "/Pictures/thumbs/h" + height.ToString());
            string write_path = environment + section + "/Pictures/thumbs/h" + height.ToString() + "/" + intern_path + ".jpg";
            string return_path = "thumbs/h" + height.ToString() + "/" + intern_path + ".jpg";
            if (!File.Exists(write_path)) {
                Image i = Image.FromFile(path);
                // Width follows the aspect ratio and is truncated: an 800×600 picture at height
                // 100 gives width 133.
                var imgPart = img_ResizeImage(i, (int)(i.Width * ((double)height / i.Height)), height);
                imgPart.Save(write_path, System.Drawing.Imaging.ImageFormat.Jpeg);
                // Disposal errors are ignored because the thumbnail is already saved.
                try {
                    i.Dispose();
                    imgPart.Dispose();
                }catch {

                }
            }
            return return_path;
        }

        /// <summary>
        /// Looks up a type's default picture in struct/picture_data under temporary; each record
        /// holds two ignored flags, then section, type and picture path with a flag before each.
        /// The first record whose section equals section exactly and whose type equals cc ignoring
        /// case wins, and CC in the result keeps the caller's spelling. No match gives a result
        /// without a picture path.
        /// </summary>
        public DefaultPictures GetDefaultPicture(string section, string cc) {
            string ccl = cc.ToLower();
            SecureStreamResult ssr = Environment.GetSecureFileStream(temporary + section + "/struct/picture_data", 10, 3, FileMode.Open);
            if (!ssr.Successful) return new DefaultPictures();
            using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                bool succ = true;
                while (succ) {
                    try {
                        bool succ1 = br.ReadBoolean();
                        bool succ2 = br.ReadBoolean();
                        string section2 = br.ReadString();
                        bool succ3 = br.ReadBoolean();
                        string cc2 = br.ReadString();
                        bool succ4 = br.ReadBoolean();
                        string picturepath = br.ReadString();
                        // Section must match exactly, case included; only the type ignores case.
                        if(ccl==cc2.ToLower()&&section==section2) {
                            return new DefaultPictures() { CC = cc, PicturePath = picturepath, Section = section };
                        }
                    }catch {
                        succ = false;
                    }
                }
            }
            return new DefaultPictures() { Section = section,CC = cc };
        }

        /// <summary>
        /// Default picture as a thumbnail path 100 pixels high, or no path when the type has no
        /// default picture.
        /// </summary>
        public DefaultPictures GetDefaultPictureThumb100(string section,string cc) {
            var p = GetDefaultPicture(section, cc);
            var t = p.PicturePath;
            // An empty or absent picture path means the type has no default picture.
            if (t == null||t=="") {
                return new DefaultPictures() { Section = section,CC = cc };
            }
            return new DefaultPictures() { PicturePath = img_CreateThumbnail(section, t, 100), CC = cc, Section = section };
        }
        /// <summary>
        /// Default picture as a thumbnail path 200 pixels high, or no path when the type has none.
        /// </summary>
        public DefaultPictures GetDefaultPictureThumb200(string section, string cc) {
            var p = GetDefaultPicture(section, cc);
            var t = p.PicturePath;
            if (t == null || t == "") {
                return new DefaultPictures() { Section = section, CC = cc };
            }
            return new DefaultPictures() { PicturePath = img_CreateThumbnail(section, t, 200), CC = cc, Section = section };
        }
        /// <summary>
        /// Reads every record of picture_data into a list, stopping at end of stream; a missing or
        /// locked file gives an empty list.
        /// </summary>
        public List<DefaultPictures> GetAllDefaultPictures(string section) {
            SecureStreamResult ssr = Environment.GetSecureFileStream(temporary + section + "/struct/picture_data", 10, 3, FileMode.Open);
            if (!ssr.Successful) return new List<DefaultPictures>();
            using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                bool succ = true;
                List<DefaultPictures> ldp = new List<DefaultPictures>();
                while (succ) {
                    try {
                        bool succ1 = br.ReadBoolean();
                        bool succ2 = br.ReadBoolean();
                        string section2 = br.ReadString();
                        bool succ3 = br.ReadBoolean();
                        string cc2 = br.ReadString();
                        bool succ4 = br.ReadBoolean();
                        string picturepath = br.ReadString();
                        ldp.Add(new DefaultPictures() { CC=cc2, PicturePath=picturepath, Section=section });
                    } catch {
                        succ = false;
                    }
                }
                return ldp;
            }
        }

        /// <summary>
        /// Returns the comment text of a type from section/comments/section+cc under temporary, or
        /// "-" when the section is unknown or the type has no comment file.
        /// </summary>
        public string GetComment(string section, string cc) {
            if (!GetSections().Contains(section)) {
                return "-";
            }
            if (File.Exists(temporary + section + "/comments/" + section + cc)) {
                return File.ReadAllText(temporary + section + "/comments/" + section + cc, Encoding.Default);
            }else {
                return "-";
            }
        }

        /// <summary>
        /// Formats as year-month-day with two-digit month and day: day 5, month 3, year Y gives
        /// "Y-03-05"; the year is not padded.
        /// </summary>
        public string ToStringDate(int day, int month, int year) {
            string d = day.ToString();
            if (d.Length == 1) {
                d = "0" + d;
            }
            string m = month.ToString();
            if (m.Length == 1) {
                m = "0" + m;
            }
            return year.ToString() + "-" + m + "-" + d;
        }

        /// <summary>
        /// Maps a possibly partial date onto one number: a full date is the year plus
        /// day-of-year/366, a missing day gives year plus month/12, a missing month gives the year
        /// alone, a missing year gives 0. Day 60 of year Y gives about Y+0.164; month 6 without a
        /// day gives Y+0.5.
        /// </summary>
        public double DateToValue(int day, int month, int year) {
            double i = 0;
            if (year != 0 && month != 0 && day != 0) {
                // A full date must form a valid calendar date, or the DateTime constructor throws.
                DateTime dt = new DateTime(year, month, day);
                i = year + (((double)dt.DayOfYear) / 366);
            } else if (year == 0) {
                i = 0;
            } else if (month == 0) {
                i = year;
            } else if (day == 0) {
                i = year + (((double)month) / 12);
            }
            return i;
        }

        /// <summary>
        /// Lists section folders under temporary: every folder except settings, in any case, that
        /// has struct or struct.enc and also nb or nb.enc.
        /// </summary>
        public string[] GetSections() {
            List<string> res = new List<string>();
            DirectoryInfo dri = new DirectoryInfo(temporary);
            foreach (DirectoryInfo di in dri.GetDirectories()) {
                if (di.Name.ToLower() == "settings") {
                    continue;
                }
                if (Directory.Exists(di.FullName + "/struct") || File.Exists(di.FullName + "/struct.enc")) {
                    if (File.Exists(di.FullName + "/nb.enc") || Directory.Exists(di.FullName + "/nb")) {
                        res.Add(di.Name);
                    }
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Reads the category order from struct/order under temporary: records of an ignored flag
        /// and a name, each name trimmed of whitespace and then of dots at both ends, so " 12. "
        /// becomes "12". Reading stops at end of stream, and a missing or locked file gives an
        /// empty list.
        /// </summary>
        public List<string> GetCategoriesInOrder(string section) {
            List<string> lst = new List<string>();
            SecureStreamResult ssr = Environment.GetSecureFileStream(temporary + section + "/struct/order", 10, 3, FileMode.Open);
            if (!ssr.Successful) return new List<string>();
            using (BinaryReader br = new BinaryReader(ssr.FileStream)) {
                bool succ = true;
                while (succ) {
                    try {
                        bool succ1 = br.ReadBoolean();
                        string name = br.ReadString().Trim().Trim('.');
                        lst.Add(name);
                    } catch {
                        succ = false;
                    }
                }
            }
            // Distinct drops repeated names, compared case-sensitively.
            return lst.Distinct().ToList();
        }
    }
}
