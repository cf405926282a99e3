/*
 * Runs xUnit tests against an encryption library. The library has an AES class with its own key,
 * static Rijndael helpers that take a password and salt and work on bytes, strings, files,
 * folders, containers and zips, several character ciphers, and a currency-rate helper. Every test
 * instance creates its own temporary root folder, and Dispose deletes it recursively. Tree
 * flattens a folder into one sorted string so a whole folder can be compared in a single
 * assertion. MakeFolder builds the two-file fixture that most folder tests start from.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Encrypt;
using Xunit;

namespace NArchive.Tests
{
    public class EncryptTests : IDisposable
    {
        /// <summary>
        /// Both strings hold non-ASCII text, and German also holds characters outside Latin-1 (€,
        /// „, “, –), so a round trip fails if any step narrows the encoding.
        /// </summary>
        const string Text = "Öre, Münze ¼ 1999 ÿ";
        const string German = "Münze € 1999 „Taler“ – Öre";
        /// <summary>
        /// Each test object gets its own folder, made unique by a Guid, so tests that use the same
        /// file names never collide.
        /// </summary>
        readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "enc" + Guid.NewGuid())).FullName;

        public void Dispose() { Directory.Delete(root, true); }

        /// <summary>
        /// Gives each entry relative to dir with forward slashes and appends "=content" for files;
        /// MakeFolder's fixture yields "/a.txt=AAA,/sub,/sub/b.txt=BBB".
        /// </summary>
        string Tree(string dir) => string.Join(",", Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories)
            .Select(p => p.Substring(dir.Length).Replace('\\', '/') + (File.Exists(p) ? "=" + File.ReadAllText(p) : "")).OrderBy(s => s));

        void MakeFolder(string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "AAA");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "BBB");
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms each (about 5 s) for the Async methods, which return
        /// before their work ends, then asserts once more so a timeout fails the test.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(50);
            Assert.True(done());
        }

        [Fact]
        public void AesStringRoundTripsAndBytesUseTheSameKey()
        {
            var aes = new AES();
            string enc = aes.EncryptString(German);
            Assert.Equal(German, aes.DecryptString(enc));
            // Base64 of the byte ciphertext must decrypt as a string ciphertext, so both paths
            // have to share the key and the format.
            Assert.Equal(German, aes.DecryptString(Convert.ToBase64String(aes.EncryptBytes(Encoding.UTF8.GetBytes(German)))));
        }

        [Fact]
        public void AesEncryptsTheSameTextDifferentlyEachTime()
        {
            var aes = new AES();
            string first = aes.EncryptString(German), second = aes.EncryptString(German);
            // Two encryptions of one text must differ, yet each still decrypts, so the output
            // cannot be a fixed function of text and key.
            Assert.NotEqual(first, second);
            Assert.Equal(German, aes.DecryptString(first));
            Assert.Equal(German, aes.DecryptString(second));
            Assert.NotEqual(aes.EncryptBytes(Encoding.UTF8.GetBytes(German)), aes.EncryptBytes(Encoding.UTF8.GetBytes(German)));
        }

        [Fact]
        public void RijndaelBytesStringsAndFilesRoundTrip()
        {
            byte[] plain = Encoding.UTF8.GetBytes(Text);
            byte[] enc = Rijndael.EncryptBytes(plain, "pw", "saltsalt");
            Assert.NotEqual(plain, enc);
            Assert.Equal(plain, Rijndael.DecryptBytes(enc, "pw", "saltsalt"));
            // A wrong password must throw, of any exception type, rather than return garbage
            // bytes.
            Assert.ThrowsAny<Exception>(() => Rijndael.DecryptBytes(enc, "other", "saltsalt"));

            Assert.Equal(Text, Rijndael.DecryptString(Rijndael.EncryptString(Text, "pw", "saltsalt"), "pw", "saltsalt"));

            string file = Path.Combine(root, "f.txt");
            File.WriteAllText(file, Text);
            Assert.True(Rijndael.EncryptFile(file, "pw", "saltsalt"));
            Assert.NotEqual(Text, File.ReadAllText(file));
            Assert.True(Rijndael.DecryptFile(file, "pw", "saltsalt"));
            Assert.Equal(Text, File.ReadAllText(file));
            // A missing file is reported by returning false, not by throwing.
            Assert.False(Rijndael.EncryptFile(Path.Combine(root, "none"), "pw", "saltsalt"));
        }

        [Fact]
        public void RijndaelStringsKeepTextBeyondTheAnsiCodePage()
        {
            const string legend = "Tetradrachme ΑΛΕΞΑΝΔΡΟΥ, 2 Złote";
            Assert.Equal(legend, Rijndael.DecryptString(Rijndael.EncryptString(legend, "pw", "saltsalt"), "pw", "saltsalt"));
        }

        [Fact]
        public void ContainersStayInsideTheirFoldersAndReportFailures()
        {
            string dir = Path.Combine(root, "docs"), package = Path.Combine(root, "docs.enc"), outDir = Path.Combine(root, "out");
            MakeFolder(dir);
            // A target inside a folder that does not exist must fail.
            Assert.False(Rijndael.EncryptToContainer(dir, "pw", "saltsalt", Path.Combine(root, "missing", "docs.enc")));
            // A target inside the source folder must fail too, and the next line checks that
            // neither failure touched the source.
            Assert.False(Rijndael.EncryptToContainer(dir, "pw", "saltsalt", Path.Combine(dir, "docs.enc")));
            Assert.Equal("/a.txt=AAA,/sub,/sub/b.txt=BBB", Tree(dir));
            Assert.True(Rijndael.EncryptToContainer(dir, "pw", "saltsalt", package));
            Assert.True(Rijndael.DecryptContainer(package, "pw", "saltsalt", outDir));
            Assert.Equal("/a.txt=AAA,/sub,/sub/b.txt=BBB", Tree(outDir));

            // a package whose names climb out of the folder it is unpacked to
            using (var stream = new MemoryStream())
            {
                // Builds a container by hand in the layout the test assumes: an Int32 entry count,
                // then for each entry a bool that is true for folders, a length-prefixed name, and
                // an Int32 length followed by that many bytes. Disposing the writer flushes it
                // before ToArray runs.
                using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
                {
                    writer.Write(1);
                    // Unpacked into root/out, this name would resolve to root/c.txt, one level
                    // above the target.
                    writer.Write(false); writer.Write("/../c.txt"); writer.Write(3); writer.Write(Encoding.ASCII.GetBytes("CCC"));
                }
                File.WriteAllBytes(package, Rijndael.EncryptBytes(stream.ToArray(), "pw", "saltsalt"));
            }
            // The unsafe name must make unpacking fail, write nothing outside outDir, and leave
            // the package in place.
            Assert.False(Rijndael.DecryptContainer(package, "pw", "saltsalt", outDir));
            Assert.False(File.Exists(Path.Combine(root, "c.txt")));
            Assert.True(File.Exists(package));
        }

        [Fact]
        public void FoldersContainersAndZipsRoundTrip()
        {
            string dir = Path.Combine(root, "zipme"), a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "sub", "b.txt");
            MakeFolder(dir);
            // Recursive mode with a.txt excluded: a.txt stays plain and the 3-byte b.txt is
            // expected to grow to 16 bytes, one block.
            Rijndael.EncryptAllFilesInFolder(dir, "pw", "saltsalt", true, new[] { "a.txt" });
            Assert.Equal("AAA", File.ReadAllText(a));
            Assert.Equal(16, new FileInfo(b).Length);
            // With recursion off, the file in sub must stay encrypted.
            Rijndael.DecryptAllFilesInFolder(dir, "pw", "saltsalt", false);
            Assert.Equal(16, new FileInfo(b).Length);
            Rijndael.DecryptAllFilesInFolder(dir, "pw", "saltsalt", true);
            Assert.Equal("/a.txt=AAA,/sub,/sub/b.txt=BBB", Tree(dir));

            Rijndael.EncryptAllFilesInFolderAsync(dir, "pw", "saltsalt", true);
            WaitFor(() => new FileInfo(a).Length == 16 && new FileInfo(b).Length == 16);
            // Decrypts everything except b.txt, so only a.txt returns to 3 bytes.
            Rijndael.DecryptAllFilesInFolderAsync(dir, "pw", "saltsalt", true, new[] { "b.txt" });
            WaitFor(() => new FileInfo(a).Length == 3);
            Assert.Equal(16, new FileInfo(b).Length);
            // Restores b.txt so the folder is plain again before it is packed.
            Rijndael.DecryptFile(b, "pw", "saltsalt");

            string package = Path.Combine(root, "pkg.enc"), outDir = Path.Combine(root, "out");
            Rijndael.EncryptToContainer(dir, "pw", "saltsalt", package);
            // A successful pack removes the source folder, and a successful unpack removes the
            // package.
            Assert.False(Directory.Exists(dir));
            Rijndael.DecryptContainer(package, "pw", "saltsalt", outDir);
            Assert.False(File.Exists(package));
            Assert.Equal("/a.txt=AAA,/sub,/sub/b.txt=BBB", Tree(outDir));

            // a package written on Windows stores its names with backslashes
            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
                {
                    writer.Write(2);
                    writer.Write(false); writer.Write("\\sub\\b.txt"); writer.Write(3); writer.Write(Encoding.ASCII.GetBytes("BBB"));
                    writer.Write(true); writer.Write("\\sub"); writer.Write(-1);
                }
                File.WriteAllBytes(package, Rijndael.EncryptBytes(stream.ToArray(), "pw", "saltsalt"));
            }
            // Names stored with backslashes must land as real subfolders, not as file names that
            // contain backslash characters.
            Rijndael.DecryptContainer(package, "pw", "saltsalt", dir);
            Assert.Equal("/sub,/sub/b.txt=BBB", Tree(dir));
            Directory.Delete(dir, true);

            Rijndael.EncryptDirectory(outDir, "pw", "saltsalt");
            Directory.Delete(outDir, true);
            // EncryptDirectory is expected to write outDir + ".zip"; outDir was deleted first, so
            // the restored tree can only come from the zip.
            Rijndael.DecryptDirectoryZip(outDir + ".zip", "pw", "saltsalt", true, true);
            Assert.False(File.Exists(outDir + ".zip"));
            Assert.Equal("/a.txt=AAA,/sub,/sub/b.txt=BBB", Tree(outDir));
        }

        [Fact]
        public void ToyCiphersRoundTripEveryCharacter()
        {
            // Covers every code from 1 to 255, control characters included, plus German for
            // characters above Latin-1.
            string all = new string(Enumerable.Range(1, 255).Select(i => (char)i).ToArray()) + German;
            // Pins the exact output of Text: one number per character, each followed by the
            // separator, 19 in all.
            Assert.Equal("219;-95;-8;-52;-7;50;180;-137;17;-16;-64;161;-151;22;13;5;5;-20;228;", MyAlgorithms.StringEncpOne(Text, 5, ";"));
            foreach (string t in new[] { Text, German })
            {
                string numbers = MyAlgorithms.StringEncpOne(t, 5, ";");
                // The count check shows the trailing separator must not produce an extra empty
                // entry.
                Assert.Equal(t.Length, MyAlgorithms.GetIntArray(numbers, ";").Length);
                Assert.Equal(t, MyAlgorithms.Decrypt(numbers, 5, ";"));
                Assert.Equal(t, MyAlgorithms.ENC1.Decrypt(MyAlgorithms.ENC1.StringEnc(t, 3, ".", "geheim", 3), 3, ".", "geheim", 3));
                Assert.Equal(t, SpecialRepeatedFunctions.F1.DEC(SpecialRepeatedFunctions.F1.ENC(t, "Geheim7"), "Geheim7"));
            }
            Assert.Equal(all, MyAlgorithms.Decrypt(MyAlgorithms.StringEncpOne(all, "~.", "geheim"), "~.", "geheim"));

            string enc2 = MyAlgorithms.ENC2.Encrypt(all, "~geheim");
            // A U+FFFD replacement character would mean a character was lost in an encoding
            // conversion.
            Assert.DoesNotContain('\uFFFD', enc2);
            Assert.Equal(all, MyAlgorithms.ENC2.Decrypt(enc2, "~geheim"));
        }

        [Fact]
        public void Enc2TakesTextAndPasswordOfHighCodePoints()
        {
            // Fullwidth letters in both the text and the password check that ENC2 handles code
            // points far above 255.
            Assert.Equal("ＭＵＥＮＺＥ", MyAlgorithms.ENC2.Decrypt(MyAlgorithms.ENC2.Encrypt("ＭＵＥＮＺＥ", "ｇｅｈｅｉｍ"), "ｇｅｈｅｉｍ"));
        }

        [Fact]
        public void ExchangeRatesConvertFromEuro()
        {
            // The doubles are compared exactly, in the order the four calls are listed.
            Assert.Equal(new[] { 0.9, 1 / 1.95583, 0.92, 1.3 },
                new[] { Economy.Currencys.EUR_USD(), Economy.Currencys.EUR_DM(), Economy.Currencys.EUR_CHF(), Economy.Currencys.EUR_GBP() });
        }
    }
}
