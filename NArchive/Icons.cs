/*
 * Provides the program's images as static fields, each made once when the type loads as a 32 by 32
 * bitmap filled with one colour. Archive turns such a bitmap into a window icon through its icon
 * handle.
 */
using System.Drawing;

namespace NArchive
{
    /// <summary>
    /// The program's pictures. The art is missing: each is a blank placeholder.
    /// </summary>
    public static class Icons
    {
        public static Image Search = Blank(Color.LightGray);
        public static Image SearchOver = Blank(Color.Gray);
        public static Image ArchiveImage = Blank(Color.White);
        public static Image DefaultPicture = Blank(Color.White);
        public static Icon Archive = Icon.FromHandle(((Bitmap)Blank(Color.White)).GetHicon());

        static Image Blank(Color color)
        {
            var bitmap = new Bitmap(32, 32);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }
    }
}
