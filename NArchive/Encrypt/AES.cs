/*
 * Encrypts text and byte arrays with AES-256 in CBC mode and PKCS7 padding. The key is random, is
 * made in the constructor and is never exposed, so only the same instance can decrypt its own
 * output. Each encryption draws a fresh IV and puts its 16 bytes in front of the ciphertext;
 * decryption reads them back from there.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Encrypt
{
    /// <summary>
    /// AES Encrypter
    /// </summary>
    public class AES
    {
        private AesCryptoServiceProvider acsp = new AesCryptoServiceProvider();

        public AES()
        {
            acsp.BlockSize = 128;
            acsp.KeySize = 256;
            acsp.GenerateIV();
            acsp.GenerateKey();
            acsp.Mode = CipherMode.CBC;
            acsp.Padding = PaddingMode.PKCS7;
        }

        public string EncryptString(string text)
        {
            // A new IV for every call makes two encryptions of the same text differ.
            acsp.GenerateIV();
            using ICryptoTransform icrypt = acsp.CreateEncryptor();
            byte[] bytes = icrypt.TransformFinalBlock(Encoding.UTF8.GetBytes(text), 0, Encoding.UTF8.GetByteCount(text));
            // The output layout is the 16-byte IV followed by the padded ciphertext,
            // Base64-encoded as one block.
            return Convert.ToBase64String(acsp.IV.Concat(bytes).ToArray());
        }

        public string DecryptString(string text)
        {
            byte[] bytes = Convert.FromBase64String(text);
            using ICryptoTransform icrypt = acsp.CreateDecryptor(acsp.Key, bytes.Take(16).ToArray());
            // Only the bytes after the IV are decrypted.
            bytes = icrypt.TransformFinalBlock(bytes, 16, bytes.Length - 16);
            return Encoding.UTF8.GetString(bytes);
        }

        public byte[] EncryptBytes(byte[] bytes)
        {

            acsp.GenerateIV();
            using ICryptoTransform icrypt = acsp.CreateEncryptor();
            return acsp.IV.Concat(icrypt.TransformFinalBlock(bytes, 0, bytes.Length)).ToArray();
        }
    }
}
