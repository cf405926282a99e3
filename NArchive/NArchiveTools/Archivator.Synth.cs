/*
 * Fetches auction lot records and lists them on a background thread. With GetFromBelretia on,
 * which is the default, GetEntry asks the record service found by Server for one record and parses
 * its delimited answer. With it off, GetEntry picks a site-specific MSy from SynthList by domain.
 * The two StartListing methods walk an inclusive id range and collect entries through GetEntry.
 * They report through ListStarted, ListEntryProcessed for each entry kept, IDCompleted for each id
 * and ListCompleted at the end, all raised on the listing thread. listingThread and
 * listingSuspended form the shared state that AbortListing, PauseOrRestartListing and the two
 * properties use, and each new listing replaces the thread they control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;

namespace NArchiveTools
{
    public partial class Archivator
    {
        public class Synth
        {
            /// <summary>
            /// Nothing is set up here; SynthList stays null until a caller assigns it, which the
            /// non-service paths of GetEntry need.
            /// </summary>
            public Synth()
            {
            }

            /// <summary>
            /// The columns of Archivator's list, in the order of a row
            /// </summary>
            public enum ListCollumns
            {
                /// <summary>
                /// No explicit values are given, so each member's value is its zero-based position
                /// in a row, from Reference at 0 to Source at 15.
                /// </summary>
                Reference, Picture, Bidder, Auction, LotNumber, Day, Estimate, Startingprice, Hammerprice, Currency, Unsold,
                ShortDescription, Definition, PicturePath, Link, Source
            }

            /// <summary>
            /// The address that answers for the record service's host: the one written in the archive's "#archivator/server" file
            /// (the stand-in service on this machine, for example), else the host itself
            /// </summary>
            public static string Server(string host)
            {
                // The setting file's path is formed by appending directly to
                // NArchive.Main.temporary, so that value has to end with its own separator.
                string setting = NArchive.Main.temporary + "#archivator/server";
                return System.IO.File.Exists(setting) ? System.IO.File.ReadAllText(setting).Trim().TrimEnd('/') : "http://" + host;
            }

            /// <summary>
            /// Kept in step with the thread only by PauseOrRestartListing; AbortListing reads it to
            /// know whether the thread must be resumed before it can be aborted.
            /// </summary>
            private bool listingSuspended = false;

            public event ListEntryProcessed ListEntryProcessedEvent;
            public delegate void ListEntryProcessed(object sender, ListEntryProcessedArgs e);

            public event IDCompletedProcessed IDCompletedEvent;
            public delegate void IDCompletedProcessed(object sender, IDCompletedArgs e);
            
            public event ListCompleted ListCompletedEvent;
            public delegate void ListCompleted(object sender, ListCompletedArgs e);

            public event ListStarted ListStartedEvent;
            public delegate void ListStarted(object sender, ListStartedArgs e);

            /// <summary>
            /// Chooses the path in GetEntry and in both listing loops. When it is false, the loops
            /// fetch nothing and only raise IDCompleted for each id.
            /// </summary>
            public bool GetFromBelretia { get; set; } = true;
            /// <summary>
            /// Searched in order, and the first matching domain wins, so the order of the list
            /// matters when names overlap.
            /// </summary>
            public List<MSy> SynthList { get; set; }


            /// <summary>
            /// Representates a site-specific Synth ("MSy" is just an alternative to "Synth" without causing conflicts with the command)
            /// </summary>
            public struct MSy
            {
                /// <summary>
                /// The fraction of the domain representing a unique name for a major auction house.
                /// The MSy is only valid for domains that contain this name followed by a dot.
                /// </summary>
                public string DomainBaseName { get; set; }

                /// <summary>
                /// The synth for the auction house
                /// </summary>
                public string Synth { get; set; }

                /// <summary>
                /// CSSynth and CSLinkSynth are held here, but no code shown reads them.
                /// </summary>
                public string CSSynth { get; set; }

                public string ValidSinglePathPattern { get; set; }

                /// <summary>
                /// Regex.IsMatch finds the pattern anywhere in the url unless the pattern itself is
                /// anchored, and it throws on a null pattern, which GetSingleUrls guards against.
                /// </summary>
                public bool IsValidSingleUrl(string url)
                {
                    return Regex.IsMatch(url, ValidSinglePathPattern);
                }

                public Entry SynthesizeSingleEntry(string str)
                {
                    return new Entry();
                }

                /// <summary>
                /// The build-in link recognition: the links of a list page (those that fit ValidSinglePathPattern, where one is set)
                /// </summary>
                public List<string> GetSingleUrls(string content)
                {
                    // A lambda inside a struct member cannot capture this, so the instance is
                    // copied to a local first and the filter lambda reads the copy.
                    MSy self = this;
                    // Captures every href value in single or double quotes, matching
                    // case-insensitively. The links are kept as written, so relative links stay
                    // relative. Distinct drops repeats but keeps the first occurrence's order, and
                    // with no pattern set every link is returned.
                    return Regex.Matches(content, "href=[\"']([^\"']+)[\"']", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Groups[1].Value)
                        .Where(url => self.ValidSinglePathPattern == null || self.IsValidSingleUrl(url)).Distinct().ToList();
                }

                /// <summary>
                /// Defines if the build-in link recognition should be used
                /// </summary>
                public bool UseDefaultLinkRecognition { get; set; }
                /// <summary>
                /// The synth for the Lot (stock) pages
                /// </summary>
                public string LinkSynth { get; set; }

                public string CSLinkSynth { get; set; }
            }

            /// <summary>
            /// Any exception from fetching the service root counts as no connection: a message box
            /// with the exception text is shown and false returned. Both listing threads end at
            /// once on false, before ListStarted is raised.
            /// </summary>
            private bool InternetIsOK(System.Net.WebClient wc)
            {
                try
                {
                    wc.DownloadString(Server("lot-records.example"));
                    return true;
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show("Keine Internetverbindung! :" + e.Message);
                    return false;
                }
            }

            /// <summary>
            /// Returns the first MSy whose DomainBaseName followed by a dot occurs anywhere in
            /// name. Without a match, or with SynthList null, the result is a default MSy with null
            /// pattern, which keeps every link in GetSingleUrls.
            /// </summary>
            public MSy GetSynthByName(string name)
            {
                if (this.SynthList != null)
                {
                    foreach (MSy m in this.SynthList)
                    {
                        // A null DomainBaseName concatenates to just ".", so such an entry matches
                        // any name that contains a dot.
                        if (name.Contains(m.DomainBaseName + "."))
                        {
                            return m;
                        }
                    }
                }
                return new MSy();
            }

            /// <summary>
            /// Only the newest listing is referenced here. Starting a second listing leaves the
            /// first running, but Abort and Pause then reach only the second.
            /// </summary>
            private Thread listingThread;

            public Entry GetEntry(string url)
            {
                if (GetFromBelretia)
                {
                    System.Net.WebClient client = new System.Net.WebClient();
                    client.Encoding = Encoding.UTF8;
                    Entry entry = new Entry();
                    entry.Info = new SynthInfo()
                    {
                        SourceURL = url,
                        CreationTime = DateTime.Now,
                        FilterInfo = null,
                        FromCatalogarcchive = true,
                        IDs = null,
                        Parameter = null,
                        Routine = null
                    };
                    // The record's own url is escaped and passed as a query value, so characters
                    // such as & or ? inside it stay part of that value.
                    string apiurl = Server("lot-records.example") + "/data/rtr/s.php?url=" + Uri.EscapeDataString(url);
                    // Network errors from DownloadString are not caught here and reach the caller;
                    // inside a listing thread they are not caught either.
                    string answer = client.DownloadString(apiurl);
                    // The answer is one row of fields separated by "(|~|)". Field 0 is the
                    // supported flag, and a supported answer must have at least 19 fields, because
                    // indices up to 18 are read below and a shorter row throws
                    // IndexOutOfRangeException.
                    string[] datarow = answer.Split(new string[] { "(|~|)" }, StringSplitOptions.None);
                    bool supported = datarow[0].Trim() == "1";

                    if (!supported)
                    {
                        entry.Supported = false;
                        return entry;
                    }
                    else
                    {
                        entry.Supported = true;
                        bool success = datarow[1].Trim() == "1";
                        bool localsuccess = datarow[2].Trim() == "1";
                        bool future = datarow[3].Trim() == "1";
                        bool unsold = datarow[4].Trim() == "1";
                        // Field 5 may hold several picture paths separated by "§*$". A field
                        // without a separator yields a one-element array.
                        string[] localpics = datarow[5].Split(new string[] { "§*$" }, StringSplitOptions.None);
                        string localseller = datarow[6].Trim();
                        string localauction = datarow[7].Trim();
                        string locallot = datarow[8].Trim();
                        int localday = 0;
                        // Unparsable day, month or year values leave 0 instead of failing the
                        // whole record.
                        try { localday = int.Parse(datarow[9].Trim()); }
                        catch { }
                        int localmonth = 0;
                        try { localmonth = int.Parse(datarow[10].Trim()); }
                        catch { }
                        int localyear = 0;
                        try { localyear = int.Parse(datarow[11].Trim()); }
                        catch { }
                        double localestimate = 0;
                        // Spaces are removed before parsing, so "1 200" becomes 1200. double.Parse
                        // uses the current culture, so the decimal separator follows the machine's
                        // settings. A failed parse leaves 0.
                        try { localestimate = double.Parse(datarow[12].Replace(" ", "").Trim()); }
                        catch { }
                        double localstartprice = 0;
                        try { localstartprice = double.Parse(datarow[13].Replace(" ", "").Trim()); } catch { }
                        double localresult = 0;
                        try { localresult = double.Parse(datarow[14].Replace(" ", "").Trim()); } catch { }
                        string lccurrency = datarow[15].Trim();
                        bool lcsold = datarow[16].Trim() == "1";
                        string localdesc = datarow[17].Trim();
                        string lclink = datarow[18].Trim();

                        // BasicSuccessfulRelative is set only for a failed lookup of a sale still
                        // in the future; otherwise it keeps its default of false.
                        if (!success && future)
                        {
                            entry.BasicSuccessfulRelative = true;
                        }

                        entry.BasicSuccessful = success;
                        entry.Auction = localauction;
                        entry.Currency = lccurrency;
                        entry.Day = localday;
                        entry.Description = localdesc;
                        entry.Estimate = localestimate;
                        entry.Link = lclink;
                        entry.Lot = locallot;
                        entry.Month = localmonth;
                        entry.PicturePath = localpics;
                        entry.Result = localresult;
                        entry.Seller = localseller;
                        entry.Startprice = localstartprice;
                        entry.Year = localyear;
                        // Field 16 reports a sale, so NotSold holds its negation.
                        entry.NotSold = !lcsold;
                        entry.CurrentSuccessful = localsuccess;
                        entry.InFuture = future;

                        return entry;
                    }
                }
                else
                {
                    System.Net.WebClient client = new System.Net.WebClient();
                    client.Encoding = Encoding.UTF8;
                    Entry entry = new Entry();
                    // The page is downloaded before a synth is chosen, so the download happens
                    // even when no MSy matches.
                    string content = client.DownloadString(url);
                    MSy sym = new MSy();
                    // SynthList must be set on this path, since iterating a null list throws.
                    // Entries with a blank DomainBaseName are passed over.
                    foreach (MSy m in SynthList)
                    {
                        if (m.DomainBaseName == null || m.DomainBaseName.Trim() == "")
                        {

                        }
                        else
                        {
                            if (url.Contains(m.DomainBaseName + "."))
                            {
                                sym = m;
                                break;
                            }
                        }
                    }
                    // No match leaves sym at its default with a null name. The result is then an
                    // empty Entry, with Supported and BasicSuccessful false and Info unset.
                    if (sym.DomainBaseName == null)
                        return entry;
                    return sym.SynthesizeSingleEntry(content);
                }

            }

            /// <summary>
            /// Works like GetEntry(url) but on page text the caller already holds. On the service
            /// path the text is ignored and the record is fetched again by url.
            /// </summary>
            public Entry GetEntry(string url, string text)
            {
                if (GetFromBelretia)
                {
                    return GetEntry(url);
                }
                else
                {
                    MSy sym = new MSy();
                    foreach (MSy m in SynthList)
                    {
                        if (m.DomainBaseName == null || m.DomainBaseName.Trim() == "")
                        {

                        }
                        else
                        {
                            if (url.Contains(m.DomainBaseName + "."))
                            {
                                sym = m;
                                break;
                            }
                        }
                    }
                    if (sym.DomainBaseName == null)
                        return new Entry();
                    return sym.SynthesizeSingleEntry(text);
                }

            }

            public void StartListingEntriesByURL(string url, string param, int idstart, int idend)
            {
                listingThread = new Thread(() =>
                {
                    System.Net.WebClient client = new System.Net.WebClient();
                    if (!InternetIsOK(client))
                        return;
                    List<Entry> entries = new List<Entry>();

                    bool param2switch = false;
                    // Without an "[id]" placeholder, every id in the range fetches the same
                    // unchanged url. With one, a url ending in page=[id] and ids 3 to 5 requests
                    // page=3, page=4 and page=5.
                    if (!url.Contains("[id]"))
                    {
                        param2switch = true;
                    }

                    // param is only recorded in the SynthInfo objects; the url path does not use
                    // it in any request.
                    this.FireEventLSE(new ListStartedArgs(new SynthInfo()
                    {
                        CreationTime = DateTime.Now,
                        FromCatalogarcchive = this.GetFromBelretia,
                        IDs = new int[] { idstart, idend },
                        Parameter = param,
                        SourceURL = url
                    }));

                    int processed = 0;

                    // The range is inclusive. If idstart is greater than idend, no id is
                    // processed, but ListCompleted still fires with an empty entry list.
                    for (int i = idstart; i <= idend; i++)
                    {
                        if (GetFromBelretia)
                        {

                            string apiUrl = url;
                            if (!param2switch)
                            {
                                apiUrl = url.Replace("[id]", i.ToString());
                            }
                            string read = "";
                            bool trying = true;
                            while (trying)
                            {
                                try
                                {
                                    read = client.DownloadString(apiUrl);
                                    trying = false;
                                }
                                catch
                                {
                                    // An abort that arrives during a download lands in this catch.
                                    // Checking for it here ends the thread before the retry dialog
                                    // would appear.
                                    if (Thread.CurrentThread.ThreadState.HasFlag(ThreadState.AbortRequested))
                                        return; // "Abbrechen" (AbortListing) ends the listing: nothing to ask
                                    if (System.Windows.Forms.MessageBox.Show(apiUrl + "  ist derzeit nicht erreichbar.\n\nMöchten Sie es erneut versuchen?", "Nicht erreichbar!", System.Windows.Forms.MessageBoxButtons.YesNo) !=
                                        System.Windows.Forms.DialogResult.Yes)
                                    {
                                        // When the user declines, read stays empty, so this id
                                        // yields no links, and the loop moves on to IDCompleted
                                        // and the next id.
                                        trying = false;
                                    }
                                }
                            }

                            // The synth is picked by the list page's own url. Its pattern decides
                            // which links count as lot pages, and with no match all links are
                            // followed.
                            MSy sym = this.GetSynthByName(apiUrl);
                            foreach (string u in sym.GetSingleUrls(read))
                            {
                                Entry cache = this.GetEntry(u);

                                // Lots the service could not read are dropped and not counted, so
                                // Processed counts only the entries kept.
                                if (!cache.BasicSuccessful)
                                {
                                    continue;
                                }

                                entries.Add(cache);
                                this.FireEventLEP(new ListEntryProcessedArgs(cache, ++processed, apiUrl, "Vorgang läuft"));
                            }
                        }

                        this.FireEventIDC(new IDCompletedArgs(i));

                    }
                    // Successful is always true here, even when ids were skipped after a declined
                    // retry. An aborted listing never reaches this point, so no ListCompleted is
                    // raised for it.
                    ListResult result = new ListResult()
                    {
                        Successful = true,
                        EntryList = new EntryList()
                        {
                            Entries = entries,
                            Info = new SynthInfo()
                            {
                                CreationTime = DateTime.Now,
                                FilterInfo = "-",
                                FromCatalogarcchive = this.GetFromBelretia,
                                IDs = new int[] { idstart, idend },
                                Parameter = param,
                                Routine = null,
                                SourceURL = url
                            }
                        }
                    };
                    this.FireEventLCE(new ListCompletedArgs(result));
                });
                listingThread.IsBackground = true;
                listingThread.Start();
            }

            public void StartListingEntriesByRoutine(string routine, string param, int idstart, int idend)
            {
                listingThread = new Thread(() =>
                {
                    System.Net.WebClient client = new System.Net.WebClient();
                    if (!InternetIsOK(client))
                        return;

                    List<Entry> entries = new List<Entry>();

                    this.FireEventLSE(new ListStartedArgs(new SynthInfo()
                    {
                        CreationTime = DateTime.Now,
                        FromCatalogarcchive = this.GetFromBelretia,
                        IDs = new int[] { idstart, idend },
                        Parameter = param,
                        Routine = routine
                    }));

                    int processed = 0;

                    for (int i = idstart; i <= idend; i++)
                    {
                        if (GetFromBelretia)
                        {
                            // Each request covers a single id, because ida and ide are both set to
                            // i, with routine and param escaped as query values.
                            string apiUrl = Server("lot-records.example") + "/data/rtr/search.php?src=" + Uri.EscapeDataString(routine) + "&search=" + Uri.EscapeDataString(param) + "&ida=" + i.ToString() + "&ide=" + i.ToString();

                            string read = "";
                            bool trying = true;
                            while (trying)
                            {
                                try
                                {
                                    read = client.DownloadString(apiUrl);
                                    trying = false;
                                }
                                catch
                                {
                                    if (Thread.CurrentThread.ThreadState.HasFlag(ThreadState.AbortRequested))
                                        return; // "Abbrechen" (AbortListing) ends the listing: nothing to ask
                                    if (System.Windows.Forms.MessageBox.Show(apiUrl + "  ist derzeit nicht erreichbar.\n\nMöchten Sie es erneut versuchen?", "Nicht erreichbar!", System.Windows.Forms.MessageBoxButtons.YesNo) !=
                                        System.Windows.Forms.DialogResult.Yes)
                                    {
                                        trying = false;
                                    }
                                }
                            }

                            // The search answer lists one record url per "<br>"-separated line.
                            // Each trimmed, non-empty line is fetched through GetEntry.
                            string[] lines = read.Split(new string[] { "<br>" }, StringSplitOptions.None);
                            foreach (string d in lines)
                            {
                                string c = d.Trim();
                                if (c != "")
                                {
                                    Entry cache = this.GetEntry(c);
                                    // Unlike the url-based listing, every fetched entry is kept
                                    // and counted, including those whose BasicSuccessful is false.
                                    entries.Add(cache);
                                    this.FireEventLEP(new ListEntryProcessedArgs(cache, ++processed, c, "Vorgang läuft"));
                                }

                            }
                        }
                        FireEventIDC(new IDCompletedArgs(i));
                    }
                    ListResult result = new ListResult()
                    {
                        Successful = true,
                        EntryList = new EntryList()
                        {
                            Entries = entries,
                            Info = new SynthInfo()
                            {
                                CreationTime = DateTime.Now,
                                FilterInfo = "-",
                                FromCatalogarcchive = this.GetFromBelretia,
                                IDs = new int[] { idstart, idend },
                                Parameter = param,
                                Routine = routine,
                                SourceURL = null
                            }
                        }
                    };
                    this.FireEventLCE(new ListCompletedArgs(result));
                });
                listingThread.IsBackground = true;
                listingThread.Start();
            }

            /// <summary>
            /// A suspended thread is resumed first, because Thread.Abort on a suspended thread
            /// throws ThreadStateException. It returns true only when a live thread was told to
            /// abort, and false when nothing was running.
            /// </summary>
            public bool AbortListing()
            {
                if (listingSuspended)
                {
                    PauseOrRestartListing();
                    if (listingThread.IsAlive)
                    {
                        listingThread.Abort();
                        return true;
                    }
                }
                else
                {
                    if (ListingIsAlive)
                    {
                        listingThread.Abort();
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Suspends or restarts the current listing process
            /// </summary>
            /// <returns>True when the thread runs again, false when it is suspended (or nothing runs)</returns>
            public bool PauseOrRestartListing()
            {
                // When no thread is alive, nothing changes and false is returned, the same value
                // as after a pause. Callers need ListingIsPaused to tell the two apart.
                if (ListingIsAlive)
                {
                    if (!listingSuspended)
                    {
                        listingThread.Suspend();
                        listingSuspended = true;
                        return false;
                    }
                    else
                    {
                        listingThread.Resume();
                        listingSuspended = false;
                        return true;
                    }
                }
                else
                 return false;
            }
            public bool ListingIsPaused
            {
                get
                {
                    return this.listingSuspended;
                }
            }

            public bool ListingIsAlive
            {
                get
                {
                    // Stays false until one of the StartListing methods has created a thread.
                    if (this.listingThread == null)
                    {
                        return false;
                    }
                    else
                        return this.listingThread.IsAlive;
                }
            }

            public struct Entry
            {
                /// <summary>
                /// The day the item/lot will be/was sold
                /// </summary>
                public int Day { get; set; }
                /// <summary>
                /// The months the item/lot will be/was sold
                /// </summary>
                
                public int Month { get; set; }
                /// <summary>
                /// The year the item/lot will be/was sold
                /// </summary>
                public int Year { get; set; }

                /// <summary>
                /// The estimated hammer price
                /// </summary>
                public double Estimate { get; set; }
                /// <summary>
                /// The starting price
                /// </summary>
                public double Startprice { get; set; }
                /// <summary>
                /// The final (total) price
                /// </summary>
                public double Result { get; set; }

                /// <summary>
                /// The item's description
                /// </summary>
                public string Description { get; set; }
                /// <summary>
                /// The item's provenance
                /// </summary>
                public string Seller { get; set; }
                /// <summary>
                /// The auction the item will/is auctioned
                /// </summary>
                public string Auction { get; set; }
                /// <summary>
                /// The lot number
                /// </summary>
                public string Lot { get; set; }
                /// <summary>
                /// Array that represents one or more paths to the item's media (picture(s))
                /// </summary>
                public string[] PicturePath { get; set; }
                /// <summary>
                /// The currency, expressed as symbol or abbreviation in the currency's own language (e.g. "€" or "EUR" or "CHF")
                /// </summary>
                public string Currency { get; set; }
                /// <summary>
                /// The link to the entry (webpage)
                /// </summary>
                public string Link { get; set; }
                /// <summary>
                /// Space for comments
                /// </summary>
                public string Comment { get; set;}

                /// <summary>
                /// Defines whether the item was sold. TRUE when result == 0 and e.g. bought in, FALSE when result == 0 and e.g. the reserve was not reached
                /// </summary>
                public bool NotSold { get; set; }
                /// <summary>
                /// Defines whether the function for retrieving all items on one page was successful
                /// </summary>
                public bool CurrentSuccessful { get; set; }
                /// <summary>
                /// Defines whether the function for retriving the MINIMUM of info of a item was successful
                /// (Description, Link) and, if the option was selected, also if the Auction (house) is mentioned on the page
                /// </summary>
                public bool BasicSuccessful { get; set; }
                /// <summary>
                /// Set from the service answer only when basic retrieval failed but the sale lies
                /// in the future.
                /// </summary>
                public bool BasicSuccessfulRelative { get; set; }
                public bool InFuture { get; set; }
                /// <summary>
                /// If not supported by the online archive service
                /// </summary>
                public bool Supported { get; set; }
                /// <summary>
                /// Filled only on the service path, with SourceURL and CreationTime set and the
                /// other fields null. The site-specific path leaves it at its default.
                /// </summary>
                public SynthInfo Info { get; set; } 
            }

            public struct EntryList
            {
                public List<Entry> Entries { get; set; }
                public SynthInfo Info { get; set; }
            }

            public struct SynthInfo
            {
                public string SourceURL { get; set; }
                public bool FromCatalogarcchive { get; set; }
                /// <summary>
                /// The listings store two values, the first and last id of the inclusive range.
                /// </summary>
                public int[] IDs { get; set; }
                public string Routine { get; set; }
                public string Parameter { get; set; }
                public string FilterInfo { get; set; }
                public DateTime CreationTime { get; set; }

                /// <summary>
                /// The ID range is appended only when IDs has at least two elements; otherwise that
                /// part is left out. The date uses the current culture's long date format, and the
                /// service suffix is added when FromCatalogarcchive is set.
                /// </summary>
                public override string ToString()
                {
                    string fromCaString;
                    if (FromCatalogarcchive)
                    {
                        fromCaString = " (von lot-records.example)";
                    }
                    else
                        fromCaString = "";
                    if (IDs != null)
                        if (IDs.Length >= 2)
                            return "Information:  (" + CreationTime.ToLongDateString() + ")   URL:\"" + SourceURL + "\"  Routine:" + Routine + "  (Such-)Parameter:\"" + Parameter + "\"  ID:" + IDs[0].ToString() + "-" + IDs[1].ToString() + (fromCaString);
                    return "Information:  (" + CreationTime.ToLongDateString() + ")   URL:\"" + SourceURL + "\"  Routine:" + Routine + "  (Such-)Parameter:\"" + Parameter + "\"  " + (fromCaString);
                }
            }

            /// <summary>
            /// The result of a routine/URL-based list searching run
            /// </summary>
            public struct ListResult
            {
                public EntryList EntryList { get; set; }
                /// <summary>
                /// Defines if the entire process was successful.
                /// FALSE if sth. went wrong, but there may exist some entries.
                /// </summary>
                public bool Successful { get; set; }
            }

            //crazy event stuff :D

            public class ListEntryProcessedArgs : EventArgs
            {
                public Entry Entry { get; private set; }
                /// <summary>
                /// A running count starting at 1 within one listing. Info holds the list page url
                /// in the url-based listing and the record url in the routine-based listing.
                /// </summary>
                public int Processed { get; private set; }
                public string Info { get; private set; }
                public string Status { get; private set; }

                public ListEntryProcessedArgs(Entry entry, int processed, string info, string status)
                {
                    this.Info = info;
                    this.Processed = processed;
                    this.Status = status;
                    this.Entry = entry;
                }
            }
            public class IDCompletedArgs : EventArgs
            {
                /// <summary>
                /// The id just finished, raised once for every id in the range whether or not it
                /// produced entries.
                /// </summary>
                public int ID { get; private set; }

                public IDCompletedArgs(int id)
                {
                    this.ID = id;
                }
            }
            public class ListCompletedArgs : EventArgs
            {
                public ListResult Result { get; private set; }

                public ListCompletedArgs(ListResult result)
                {
                    this.Result = result;
                }
            }
            public class ListStartedArgs : EventArgs
            {
                public SynthInfo Info { get; private set; }

                public ListStartedArgs(SynthInfo info)
                {
                    this.Info = info;
                }
            }


            /// <summary>
            /// The null check skips raising when no handler is attached. Handlers run on the
            /// listing thread, so any that touch forms must marshal to the UI thread.
            /// </summary>
            private void FireEventLEP(ListEntryProcessedArgs e)
            {
                if (ListEntryProcessedEvent != null)
                {
                    this.ListEntryProcessedEvent(this, e);
                }
            }
            private void FireEventIDC(IDCompletedArgs e)
            {
                if (IDCompletedEvent != null)
                {
                    this.IDCompletedEvent(this, e);
                }
            }
            private void FireEventLCE(ListCompletedArgs e)
            {
                if (ListCompletedEvent != null)
                {
                    this.ListCompletedEvent(this, e);
                }
            }
            private void FireEventLSE(ListStartedArgs e)
            {
                if (ListStartedEvent != null)
                {
                    this.ListStartedEvent(this, e);
                }
            }

            
        }


    }
}
