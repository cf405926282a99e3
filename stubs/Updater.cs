// Stand-in for the maker's separate updater program (NArchiveUpdater.exe). There is no update server here.
using System.IO;

namespace NArchiveUpdater
{
    public static class Form1
    {
        /// <summary>0 = no update, 1 = optional update, 2 = forced update</summary>
        public static int UpdateAvailable()
        {
            return 0;
        }

        /// <summary>Removes the staging folder an update leaves behind</summary>
        public static void DEL()
        {
            if (Directory.Exists(".VersionTemp"))
                Directory.Delete(".VersionTemp", true);
        }
    }
}
