/*
 * Thin static entry points into NArchiveCoding. Adding a coin type or a category goes to
 * Main.Data(), and resizing a bitmap goes to Environment.img_ResizeImage.
 */
using System.Drawing;
using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// The coin types of a section
    /// </summary>
    public static class Types
    {
        public static AddTCSResults Add(string section, string name, string categorie, string description, string defaultpicture)
        {
            // All five strings pass through unchanged. Whether the addition succeeded is reported
            // only through the returned AddTCSResults.
            return Main.Data().AddType(section, name, categorie, description, defaultpicture);
        }
    }

    /// <summary>
    /// The categories of a section
    /// </summary>
    public static class Categorie
    {
        public static AddTCSResults Add(string section, string name)
        {
            return Main.Data().AddCategorie(section, name);
        }
    }

    public static class ImageProcessing
    {
        public static Bitmap ResizeImage(Bitmap image, int width, int height)
        {
            // Environment resolves to NArchiveCoding.Environment through the using directive,
            // because System is not imported in this file.
            return Environment.img_ResizeImage(image, width, height);
        }
    }
}
