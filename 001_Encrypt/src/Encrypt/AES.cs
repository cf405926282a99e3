using System;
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
            ICryptoTransform icrypt = acsp.CreateEncryptor();
            byte[] bytes = icrypt.TransformFinalBlock(Encoding.UTF8.GetBytes(text), 0, Encoding.UTF8.GetByteCount(text));
            return Convert.ToBase64String(bytes);
        }

        public string DecryptString(string text)
        {
            ICryptoTransform icrypt = acsp.CreateDecryptor();
            byte[] bytes = Convert.FromBase64String(text);
            bytes = icrypt.TransformFinalBlock(bytes, 0, bytes.Length);
            return Encoding.UTF8.GetString(bytes);
        }

        public byte[] EncryptBytes(byte[] bytes)
        {

            ICryptoTransform icrypt = acsp.CreateEncryptor();
            return icrypt.TransformFinalBlock(bytes, 0, bytes.Length);
        }
    }
}
