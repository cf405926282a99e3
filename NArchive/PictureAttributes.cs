using System.IO;
using System.Text;

namespace NArchive
{
    /// <summary>
    /// Attributes of a picture, kept beside it: its origin in the text file "&lt;picture&gt;.origin"
    /// </summary>
    public class PictureAttributes
    {
        private readonly string path;

        public PictureAttributes(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Where the picture comes from; null when unknown
        /// </summary>
        public string Origin
        {
            get { return File.Exists(path + ".origin") ? File.ReadAllText(path + ".origin", Encoding.Default) : null; }
            set { File.WriteAllText(path + ".origin", value, Encoding.Default); }
        }
    }
}
