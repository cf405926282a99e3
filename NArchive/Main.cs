using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NArchiveCoding;

namespace NArchive
{
    /// <summary>
    /// The archive the program works on (root folder <see cref="temporary"/>) and its sections, categories and types
    /// </summary>
    public static class Main
    {
        /// <summary>
        /// The archive's root folder, ending in '/'
        /// </summary>
        public static string temporary = AppDomain.CurrentDomain.BaseDirectory;

        internal static NArchiveCoding.Environment Archive()
        {
            return new NArchiveCoding.Environment(temporary);
        }

        internal static DataSetting Data()
        {
            return new DataSetting(temporary);
        }

        public static string[] GetVariants(string section, string type)
        {
            return Archive().GetVariants(section, type);
        }

        public static bool IsCCFile(string section, string type)
        {
            return Archive().IsCCFile(section, type);
        }

        public static bool AreCCFiles(string section, string[] types)
        {
            return Archive().AreCCFiles(section, types);
        }

        public static bool CatfileExists(string section, string catfile)
        {
            return Archive().CatfileExists(section, catfile);
        }

        public static string[] GetCCTypesByFile(string section, string catfile)
        {
            return Archive().GetCCTypesByFile(section, catfile);
        }

        public static string[] GetSections()
        {
            return Archive().GetSections();
        }

        /// <summary>
        /// Writes the types of a category again in the order of their names
        /// </summary>
        public static void SortAllTypesInCategorie(string section, string categorie)
        {
            string[] types = GetCCTypesByFile(section, categorie).OrderBy(type => type, StringComparer.CurrentCultureIgnoreCase).ToArray();
            using (var writer = new DataSetting.NullAllowedBinaryWriter(File.Open(temporary + section + "/struct/" + categorie, FileMode.Create)))
            {
                foreach (string type in types)
                {
                    writer.Write(true);
                    writer.Write(type);
                }
            }
            Data().ActualizeAFileData(section);
        }

        /// <summary>
        /// Lets the program's WebBrowser show pages as the Internet Explorer version given (Windows registry); nothing where there is no such registry
        /// </summary>
        public static void RegistrySetBrowserVersion(int version, string exe)
        {
            if (System.Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
            {
                key.SetValue(exe, version, RegistryValueKind.DWord);
            }
        }

        public static SecureStreamResult GetSecureFileStream(string path, int attempts, int timeout, FileMode fm)
        {
            return NArchiveCoding.Environment.GetSecureFileStream(path, attempts, timeout, fm);
        }

        /// <summary>
        /// Runs the action when Enter is pressed in the control or in one of its children
        /// </summary>
        public class EnterHandling
        {
            public EnterHandling(Control control, Action action)
            {
                control.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        e.SuppressKeyPress = true;
                        action();
                    }
                };
                foreach (Control child in control.Controls)
                {
                    new EnterHandling(child, action);
                }
            }
        }
    }

    public static class Settings
    {
        public static string[] GetCategoriesOfSection(string section, bool exclude_all)
        {
            return Main.Archive().GetCategoriesOfSection(section, exclude_all);
        }
    }
}
