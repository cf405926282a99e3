/*
 * Password-based file and folder encryption built on one pair, EncryptBytes and DecryptBytes. They
 * derive a 256-bit key and a 16-byte IV from the password and salt, so equal inputs always give
 * equal output. The other methods read bytes from disk, pass them through that pair and write the
 * result back. Single files are overwritten in place, whole folders are packed into a custom
 * container or a zip, and the batch methods apply the single-file calls to each file of a
 * directory, optionally on a new thread. The container and single-file methods turn every
 * exception into a false result; the zip methods let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.IO.Compression;
using System.Threading;

namespace Encrypt
{
    /// <summary>
    /// Rijndael Encrypter
    /// </summary>
    public class Rijndael
    {
        [Serializable]
        public class FileEntry
        {
            /// <summary>
            /// True marks a folder entry, which carries no contents.
            /// </summary>
            public bool Directory { get; set; }
            public string DName { get; set; }
            /// <summary>
            /// Null for folder entries.
            /// </summary>
            public byte[] FileContents { get; set; }
        }

        public static bool EncryptToContainer(string folder, string password, string salt, string file)
        {
            try
            {
                List<FileEntry> Content = new List<FileEntry>();
                var directory = new DirectoryInfo(folder);
                // Refuses a target inside the folder being packed, because that folder is deleted
                // after packing and the container would be deleted with it.
                if (Path.GetFullPath(file).StartsWith(directory.FullName.TrimEnd('/', '\\') + Path.DirectorySeparatorChar)) { return false; }

                // Files are recorded first and directories after, so empty directories still
                // survive as directory entries.
                foreach (var item in directory.GetFiles("*", SearchOption.AllDirectories))
                {
                    Content.Add(new FileEntry
                    {
                        Directory = false,
                        DName = item.FullName.Replace(directory.FullName, ""),
                        FileContents = File.ReadAllBytes(item.FullName)
                    });
                }
                foreach (var item in directory.GetDirectories("*", SearchOption.AllDirectories))
                {
                    Content.Add(new FileEntry
                    {
                        Directory = true,
                        DName = item.FullName.Replace(directory.FullName, "")
                    });
                }

                byte[] bytes;
                using (MemoryStream stream = new MemoryStream())
                {
                    // Disposing the writer before ToArray flushes it, and leaveOpen keeps the
                    // MemoryStream usable for that call.
                    using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true))
                    {
                        // Layout: entry count as Int32, then for each entry the directory flag,
                        // the length-prefixed UTF-8 name, the content length as Int32 (-1 for
                        // directories) and the raw bytes. DecryptContainer must read the fields in
                        // exactly this order.
                        writer.Write(Content.Count);
                        foreach (var entry in Content)
                        {
                            writer.Write(entry.Directory);
                            writer.Write(entry.DName ?? "");
                            if (entry.FileContents == null)
                            {
                                writer.Write(-1);
                            }
                            else
                            {
                                writer.Write(entry.FileContents.Length);
                                writer.Write(entry.FileContents);
                            }
                        }
                    }
                    bytes = stream.ToArray();
                }

                bytes = EncryptBytes(bytes, password, salt);

                File.WriteAllBytes(file, bytes);

                // The source folder is removed recursively only after the container is on disk; an
                // exception before this point leaves it untouched.
                Directory.Delete(folder, true);
                return true;
            }
            catch { return false; }
        }
        public static bool DecryptContainer(string file, string password, string salt, string tofolder)
        {
            try
            {
                Directory.CreateDirectory(tofolder);
                // The trailing separator keeps the prefix test from accepting a sibling folder: a
                // target "out" gives "…/out/", which "…/out2/x" does not match.
                string inside = Path.GetFullPath(tofolder).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                byte[] bytes = File.ReadAllBytes(file);

                // A wrong password or salt can make decryption throw; the catch below then returns
                // false before anything is extracted.
                bytes = DecryptBytes(bytes, password, salt);

                List<FileEntry> Content = new List<FileEntry>();
                using (MemoryStream stream = new MemoryStream(bytes))
                using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8))
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        FileEntry entry = new FileEntry();
                        entry.Directory = reader.ReadBoolean();
                        // Backslashes in names are turned into '/' so names recorded on Windows
                        // resolve on other platforms.
                        entry.DName = reader.ReadString().Replace('\\', '/');
                        int length = reader.ReadInt32();
                        // A negative length marks a directory entry and restores null contents.
                        entry.FileContents = length < 0 ? null : reader.ReadBytes(length);
                        Content.Add(entry);
                    }
                }

                foreach (var item in Content)
                {
                    if (!item.Directory)
                    {
                        string tFile = tofolder + "/" + item.DName;
                        // Every resolved path must stay under the target folder. A name that
                        // escapes it, for example through "..", stops extraction with an
                        // IOException that the catch turns into false; entries already written
                        // stay on disk.
                        if (!Path.GetFullPath(tFile).StartsWith(inside)) { throw new IOException(item.DName); }
                        if (!File.Exists(tFile))
                        {
                            // Creates the missing parent folders for the file.
                            Directory.CreateDirectory(Path.GetDirectoryName(tFile));
                        }
                        // Existing files at the same path are overwritten.
                        File.WriteAllBytes(tFile, item.FileContents);
                    }
                    else
                    {
                        string tdFolder = tofolder + "/" + item.DName;
                        if (!Path.GetFullPath(tdFolder).StartsWith(inside)) { throw new IOException(item.DName); }
                        if (!Directory.Exists(tdFolder))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(tdFolder));
                        }
                        Directory.CreateDirectory(tdFolder);
                    }
                }

                // The container is deleted only after every entry has been extracted.
                File.Delete(file);
                return true;
            }
            catch { return false; }
        }

        public static bool EncryptFile(string path, string password, string saltValue)
        {
            try {

                byte[] bytes = File.ReadAllBytes(path);
                // The whole file is held in memory and overwritten in place; encrypting an already
                // encrypted file encrypts it a second time.
                File.WriteAllBytes(path, EncryptBytes(bytes, password, saltValue));
                return true;

            } catch {
                return false;
            }
        }

        public static bool DecryptFile(string path, string password, string saltValue)
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(path);
                File.WriteAllBytes(path, DecryptBytes(bytes, password, saltValue));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The bool results of EncryptFile are ignored, so a file that fails does not stop the
        /// remaining ones.
        /// </summary>
        public static void EncryptAllFilesInFolder(string path, string password, string saltValue, bool AddSubfolders)
        {
            var directory = new DirectoryInfo(path);
            if (!AddSubfolders)
            {
                foreach (FileInfo file in directory.GetFiles())
                {
                    EncryptFile(file.FullName, password, saltValue);
                }
            }
            else
            {
                foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                {
                    EncryptFile(file.FullName, password, saltValue);
                }
            }
        }

        public static void EncryptAllFilesInFolder(string path, string password, string saltValue, bool AddSubfolders, string[] ExceptionFiles)
        {
            var directory = new DirectoryInfo(path);
            if (!AddSubfolders)
            {
                foreach (FileInfo file in directory.GetFiles())
                {
                    // Exclusions match the bare file name with ordinal, case-sensitive comparison,
                    // so a listed name is skipped in every subfolder.
                    if (!ExceptionFiles.Contains(file.Name))
                    {
                        EncryptFile(file.FullName, password, saltValue);
                    }
                }
            }
            else
            {
                foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                {
                    if (!ExceptionFiles.Contains(file.Name))
                    {
                        EncryptFile(file.FullName, password, saltValue);
                    }
                }
            }
        }

        public static void DecryptAllFilesInFolder(string path, string password, string saltValue, bool AddSubfolders)
        {
            var directory = new DirectoryInfo(path);
            if (!AddSubfolders)
            {
                foreach (FileInfo file in directory.GetFiles())
                {
                        DecryptFile(file.FullName, password, saltValue);
                }
            }
            else
            {
                foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                {
                        DecryptFile(file.FullName, password, saltValue);
                }
            }
        }

        public static void DecryptAllFilesInFolder(string path, string password, string saltValue, bool AddSubfolders, string[] ExceptionFiles)
        {
            var directory = new DirectoryInfo(path);
            if (!AddSubfolders)
            {
                foreach (FileInfo file in directory.GetFiles())
                {
                        if (!ExceptionFiles.Contains(file.Name))
                        {
                        DecryptFile(file.FullName, password, saltValue);
                    }
                }
            }
            else
            {
                foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                {
                    if (!ExceptionFiles.Contains(file.Name))
                    {
                        DecryptFile(file.FullName, password, saltValue);
                    }
                }
            }
        }

        public static void EncryptAllFilesInFolderAsync(string path, string password, string saltValue, bool AddSubfolders)
        {
            // The thread is a foreground thread, so the process stays alive until it finishes. The
            // method returns right after Start and gives the caller no handle to wait on or to
            // read results from.
            Thread thread = new Thread(() =>
            {
                var directory = new DirectoryInfo(path);
                if (!AddSubfolders)
                {
                    foreach (FileInfo file in directory.GetFiles())
                    {
                        EncryptFile(file.FullName, password, saltValue);
                    }
                }
                else
                {
                    foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                    {
                        EncryptFile(file.FullName, password, saltValue);
                    }
                }
            });
            thread.Start();
        }

        public static void EncryptAllFilesInFolderAsync(string path, string password, string saltValue, bool AddSubfolders, string[] ExceptionFiles)
        {
            Thread thread = new Thread(() =>
            {
                var directory = new DirectoryInfo(path);
                if (!AddSubfolders)
                {
                    foreach (FileInfo file in directory.GetFiles())
                    {
                        if (!ExceptionFiles.Contains(file.Name))
                        {
                            EncryptFile(file.FullName, password, saltValue);
                        }
                    }
                }
                else
                {
                    foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                    {
                        if (!ExceptionFiles.Contains(file.Name))
                        {
                            EncryptFile(file.FullName, password, saltValue);
                        }
                    }
                }
            });
            thread.Start();
        }

        public static void DecryptAllFilesInFolderAsync(string path, string password, string saltValue, bool AddSubfolders)
        {
            Thread thread = new Thread(() =>
            {
                var directory = new DirectoryInfo(path);
                if (!AddSubfolders)
                {
                    foreach (FileInfo file in directory.GetFiles())
                    {
                        DecryptFile(file.FullName, password, saltValue);
                    }
                }
                else
                {
                    foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                    {
                        DecryptFile(file.FullName, password, saltValue);
                    }
                }
            });
            thread.Start();
        }

        public static void DecryptAllFilesInFolderAsync(string path, string password, string saltValue, bool AddSubfolders, string[] ExceptionFiles)
        {
            Thread thread = new Thread(() =>
            {
                var directory = new DirectoryInfo(path);
                if (!AddSubfolders)
                {
                    foreach (FileInfo file in directory.GetFiles())
                    {
                        if (!ExceptionFiles.Contains(file.Name))
                        {
                            DecryptFile(file.FullName, password, saltValue);
                        }
                    }
                }
                else
                {
                    foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
                    {
                        if (!ExceptionFiles.Contains(file.Name))
                        {
                            DecryptFile(file.FullName, password, saltValue);
                        }
                    }
                }
            });
            thread.Start();
        }

        public static void EncryptDirectory(string path, string password, string saltValue)
        {
            string parent = Path.GetDirectoryName(path);
            string name = Path.GetFileName(path);
            // The zip is written next to the folder as "<folder name>.zip". Nothing happens if
            // that file already exists, and the source folder is kept.
            string dest_name = Path.Combine(parent, name + ".zip");
            if (!File.Exists(dest_name))
            {
                // With includeBaseDirectory false, the zip entries are relative to the folder's
                // contents.
                ZipFile.CreateFromDirectory(path, dest_name, CompressionLevel.Fastest, false);
                byte[] bytes = File.ReadAllBytes(dest_name);
                File.WriteAllBytes(dest_name, EncryptBytes(bytes, password, saltValue));
            }
        }

        public static void DecryptDirectoryZip(string pathZip, string password, string saltValue, bool ToDirectory, bool DeleteZip)
        {
            byte[] bytes = File.ReadAllBytes(pathZip);
            // The zip is decrypted in place first, so from here on the file on disk is a plain zip
            // even if extraction then throws.
            File.WriteAllBytes(pathZip, DecryptBytes(bytes, password, saltValue));
            if (ToDirectory)
            {
                // Extracts into a folder next to the zip, named after the zip without its
                // extension.
                ZipFile.ExtractToDirectory(pathZip, Path.GetDirectoryName(pathZip) + "/" + Path.GetFileNameWithoutExtension(pathZip));
            }
            if (DeleteZip)
            {
                File.Delete(pathZip);
            }
        }

        public static byte[] EncryptBytes(byte[] inputBytes, string passPhrase, string saltValue)
        {
            // Encoding.ASCII turns each non-ASCII character into '?', so different non-ASCII salts
            // can produce the same bytes.
            var salt = Encoding.ASCII.GetBytes(saltValue);

            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            PasswordDeriveBytes derivedPass = new PasswordDeriveBytes(passPhrase, salt, "SHA1", 2);

            // Key and IV come from successive output of the same derivation, 32 bytes and then 16.
            // Equal data, password and salt therefore always give identical ciphertext, and
            // DecryptBytes must repeat the same two calls in the same order.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(derivedPass.GetBytes(32), derivedPass.GetBytes(16));

            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            // FlushFinalBlock writes the padded last block; without it the stream would lack the
            // final bytes.
            cryptoStream.FlushFinalBlock();
            var outputBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();

            return outputBytes;
        }

        public static byte[] DecryptBytes(byte[] encryptedBytes, string passPhrase, string saltValue)
        {
            var salt = Encoding.ASCII.GetBytes(saltValue);

            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            PasswordDeriveBytes derivedPass = new PasswordDeriveBytes(passPhrase, salt, "SHA1", 2);

            using ICryptoTransform decryptor = symmetricKey.CreateDecryptor(derivedPass.GetBytes(32), derivedPass.GetBytes(16));

            using MemoryStream memoryStream = new MemoryStream(encryptedBytes);
            using CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            // The plaintext is never longer than the ciphertext, so a buffer of the ciphertext's
            // size always suffices.
            byte[] plainText = new byte[encryptedBytes.Length];
            int decryptedByteCount = 0;
            int read;
            // Read can return fewer bytes than requested, so the loop continues until it returns
            // 0.
            while ((read = cryptoStream.Read(plainText, decryptedByteCount, plainText.Length - decryptedByteCount)) > 0)
            {
                decryptedByteCount += read;
            }
            memoryStream.Close();
            cryptoStream.Close();

            // Trims the padding slack; for example, 32 ciphertext bytes holding 5 plaintext bytes
            // end as a 5-byte array.
            Array.Resize(ref plainText, decryptedByteCount);
            return plainText;
        }


        public static string EncryptString(string str, string password, string saltValue)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            byte[] EncryptedBytes = EncryptBytes(bytes, password, saltValue);
            // The result is Base64 so it can be stored as text; DecryptString reverses the Base64
            // step before decrypting.
            return Convert.ToBase64String(EncryptedBytes);
        }

        public static string DecryptString(string str, string password, string saltValue)
        {
            byte[] bytes = Convert.FromBase64String(str);
            byte[] DecryptedBytes = DecryptBytes(bytes, password, saltValue);
            return Encoding.UTF8.GetString(DecryptedBytes);
        }

    }
}
