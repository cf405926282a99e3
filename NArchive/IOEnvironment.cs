using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NArchive
{
    /// <summary>
    /// File and folder access of the program
    /// </summary>
    public static class IOEnvironment
    {
        public static class FileX
        {
            public static bool Exists(string path) { return File.Exists(path); }
            public static string ReadAllText(string path) { return File.ReadAllText(path); }
            public static string ReadAllText(string path, Encoding encoding) { return File.ReadAllText(path, encoding); }
            public static string[] ReadAllLines(string path, Encoding encoding) { return File.ReadAllLines(path, encoding); }
            public static void WriteAllText(string path, string contents) { File.WriteAllText(path, contents); }
            public static void WriteAllText(string path, string contents, Encoding encoding) { File.WriteAllText(path, contents, encoding); }
            public static void WriteAllLines(string path, IEnumerable<string> contents, Encoding encoding) { File.WriteAllLines(path, contents, encoding); }
            public static void AppendAllText(string path, string contents) { File.AppendAllText(path, contents); }
            public static void AppendAllLines(string path, IEnumerable<string> contents, Encoding encoding) { File.AppendAllLines(path, contents, encoding); }
            public static void Copy(string source, string destination, bool overwrite) { File.Copy(source, destination, overwrite); }
            public static void Delete(string path) { File.Delete(path); }
        }

        public static class DirectoryX
        {
            public static bool Exists(string path) { return Directory.Exists(path); }
            public static DirectoryInfo CreateDirectory(string path) { return Directory.CreateDirectory(path); }
            public static void Delete(string path, bool recursive) { Directory.Delete(path, recursive); }
            public static void Move(string source, string destination) { Directory.Move(source, destination); }
        }
    }
}
