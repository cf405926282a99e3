// Stand-in for the auction-record web service that Archivator's Synth asks (lot-records.example, and collector-data.example for the
// routine list and the start page), which cannot be had. It answers the same requests on this machine, from lots.txt and pictures/
// beside it: the routine list, single lots, listings by routine and ID and list pages (for listing by URL), in the formats Synth reads.
// Start: mono LotRecords.exe [port]; then write its address (http://localhost:port) into the archive's #archivator/server file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LotRecords
{
    public class LotRecordsService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly List<string[]> lots;

        /// <param name="folder">the folder of lots.txt and pictures/</param>
        /// <param name="port">0: any free port</param>
        public LotRecordsService(string folder, int port)
        {
            this.folder = folder;
            lots = File.ReadAllLines(Path.Combine(folder, "lots.txt")).Where(l => !l.StartsWith("#") && l.Trim() != "").Select(l => l.Split('\t')).ToList();
            if (port == 0)
            {
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            Address = "http://localhost:" + port;
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public string Address { get; }

        private void Listen()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(state => Answer(context));
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            Func<string, string> query = name => context.Request.QueryString[name] ?? "";
            string server = context.Request.Url.GetLeftPart(UriPartial.Authority);
            byte[] answer;
            string[] parts = path.Trim('/').Split('/');
            if (path == "/data/rtr/supported.info")
                answer = Text(string.Join(",", lots.Select(l => l[0]).Distinct()));
            else if (path == "/data/rtr/s.php")
            {
                string[] lot = lots.FirstOrDefault(l => l[2] == query("url"));
                answer = Text(lot == null ? "0" : Entry(lot, server));
            }
            else if (path == "/data/rtr/search.php")
                answer = Text(string.Join("<br>", Find(query("src"), int.Parse(query("ida")), int.Parse(query("ide"))).Where(
                    l => l[14].IndexOf(query("search"), StringComparison.CurrentCultureIgnoreCase) >= 0).Select(l => l[2])));
            else if (parts.Length == 3 && parts[0] == "list")
                answer = Text("<html><body>" + string.Concat(Find(parts[1], int.Parse(parts[2]), int.Parse(parts[2])).Select(
                    l => "<p><a href=\"" + l[2] + "\">Los " + l[5] + ": " + WebUtility.HtmlEncode(l[14]) + "</a></p>")) + "</body></html>");
            else if (parts.Length == 2 && parts[0] == "pictures" && File.Exists(Path.Combine(folder, "pictures", parts[1])))
                answer = File.ReadAllBytes(Path.Combine(folder, "pictures", parts[1]));
            else if (path == "/" || path == "/software/archivator/startpage.html")
                answer = Text("<html><body><p>Auktionsdaten: " + lots.Count + " Lose, Routinen " + string.Join(", ", lots.Select(l => l[0]).Distinct())
                    + "</p><p>Liste nach URL: " + server + "/list/[Routine]/[id]</p></body></html>");
            else
            {
                context.Response.StatusCode = 404;
                answer = new byte[0];
            }
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        private IEnumerable<string[]> Find(string routine, int from, int to)
        {
            return lots.Where(l => l[0].Equals(routine, StringComparison.OrdinalIgnoreCase) && int.Parse(l[1]) >= from && int.Parse(l[1]) <= to);
        }

        /// <summary>
        /// A lot as s.php answers it: supported, basic/full success, in future, unsold, pictures, seller, auction, lot, day, month, year,
        /// estimate, start price, result, currency, sold, description, link; separated by "(|~|)"
        /// </summary>
        private static string Entry(string[] lot, string server)
        {
            bool future = new DateTime(int.Parse(lot[8]), int.Parse(lot[7]), int.Parse(lot[6])) > DateTime.Today;
            bool full = lot.Skip(3).Take(12).All(field => field != "");
            string pictures = string.Join("§*$", lot[16].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => server + "/pictures/" + p.Trim()));
            return string.Join("(|~|)", "1", lot[14] != "" ? "1" : "0", full ? "1" : "0", future ? "1" : "0", lot[13] == "1" ? "0" : "1", pictures,
                lot[3], lot[4], lot[5], lot[6], lot[7], lot[8], lot[9], lot[10], lot[11], lot[12], lot[13], lot[14], lot[15]);
        }

        private static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        public void Dispose()
        {
            listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var service = new LotRecordsService(AppDomain.CurrentDomain.BaseDirectory, args.Length > 0 ? int.Parse(args[0]) : 8080))
            {
                Console.WriteLine("Auktionsdaten-Dienst unter " + service.Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
