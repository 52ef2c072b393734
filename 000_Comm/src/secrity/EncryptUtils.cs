/*
 * Symmetric DES encryption of text to Base64 and back, using UTF-8 for the text, the key and the
 * IV. Each call builds its own provider and streams, so calls share no state.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Comm.secrity
{
    public static class EncryptUtils
    {
        public static string DESEncrypt(string plain, string key, string iv)
        {
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                // The key and the IV must each encode to exactly 8 UTF-8 bytes. A non-ASCII
                // character changes the byte count and makes the provider throw.
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plain ?? "");
                    cs.Write(data, 0, data.Length);
                }
                // The inner CryptoStream writes the final padded block when it is disposed, so the
                // memory stream is read only after that block closes.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DESDecrypt(string cipher, string key, string iv)
        {
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, des.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)), CryptoStreamMode.Write))
                {
                    // Text that is not valid Base64 throws a FormatException here.
                    byte[] data = Convert.FromBase64String(cipher);
                    cs.Write(data, 0, data.Length);
                }
                // Padding is checked when the inner stream closes, so a wrong key or IV usually
                // throws there instead of returning garbled text.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
