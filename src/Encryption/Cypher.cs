using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SPIOSpy.Encryption
{
    /// <summary>
    /// AES with a key derived from a passphrase. The random IV is stored in front of the cipher
    /// text, and the whole is Base64.
    /// </summary>
    public static class Cypher
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("SPIOSpy.Cypher");

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(key, Salt, 10000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }

        /// <summary>Returns null when the text can't be encrypted.</summary>
        public static string Encrypt(string text, string key)
        {
            try
            {
                using (Aes aes = CreateAes(key))
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(text);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>Returns an empty string for empty text or text that can't be decrypted.</summary>
        public static string Decrypt(string text, string key)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (Aes aes = CreateAes(key))
                {
                    aes.IV = data.Take(16).ToArray();
                    using (var crypto = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(crypto.TransformFinalBlock(data, 16, data.Length - 16));
                    }
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
