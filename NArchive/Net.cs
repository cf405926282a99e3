using System;
using System.IO;
using System.Net;

namespace NArchive
{
    /// <summary>
    /// Brings pictures into a section's Pictures folder
    /// </summary>
    public class Net
    {
        /// <summary>
        /// Copies a local picture into the section's Pictures folder and returns its file name there
        /// </summary>
        public static string GetDefaultPicture(string section, string cc, string local_path)
        {
            return Main.Data().GetDefaultPicture(section, cc, local_path);
        }

        /// <summary>
        /// Downloads a picture into the section's Pictures folder, named as <see cref="GetDefaultPicture"/> names it, and returns its file name there
        /// </summary>
        public string DownloadPicture(string section, string[] cc, string url)
        {
            string extension = Path.GetExtension(new Uri(url).AbsolutePath);
            string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + (extension == "" ? ".jpg" : extension));
            using (var client = new WebClient())
            {
                client.DownloadFile(url, temp);
            }
            try
            {
                return GetDefaultPicture(section, string.Join(" ", cc), temp);
            }
            finally
            {
                File.Delete(temp);
            }
        }
    }
}
