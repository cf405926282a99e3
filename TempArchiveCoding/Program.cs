/*
 * Registers every subfolder of a fixed picture directory through DataSetting.AddType, printing
 * each folder's path and the path of its first file, which serves as that entry's image.
 */
using NArchiveCoding;
using System;
using System.IO;

namespace temp
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        static void Main()
        {
            var e = new NArchiveCoding.Environment("F:/Archiv01/");
            var d = new DataSetting(@"F:/Archiv01/");
            string img;
            foreach (DirectoryInfo dir in new DirectoryInfo(@"C:\Users\jdoe\Documents\_Geschäftliches\Firma\Firma\Lager\Münzen\Pictures").GetDirectories())
            {
                Console.WriteLine(dir.FullName);
                img = "";
                // An empty folder makes the index throw, and the catch leaves img as "", so the
                // folder is still added, just without an image.
                try
                {
                    img = dir.GetFiles()[0].FullName;
                }
                catch { }
                Console.WriteLine(img);

                // The folder name fills both name slots.
                d.AddType("t1", dir.Name, "mc", dir.Name, img);
            }
        }
    }
}
