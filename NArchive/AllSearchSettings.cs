using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// The search settings of the main window, read by every search control
    /// </summary>
    public struct AllSearchSettings
    {
        public bool AddSubVariants { get; set; }
        public bool Exact { get; set; }
        public SearchSettings DirectSearchSettings { get; set; }
        /// <summary>
        /// Style of a result page (CSS of its body)
        /// </summary>
        public string HTMLMainSet { get; set; }
        /// <summary>
        /// Style of one entry on a result page (CSS)
        /// </summary>
        public string HTMLSet { get; set; }
        public int ResultsPerPage { get; set; }
    }
}
