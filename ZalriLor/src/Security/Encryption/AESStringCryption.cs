using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Security.Encryption
{
    /// <summary>
    /// AES encryption of a string with a key made from a password. The result is Base64 text of
    /// the salt, the IV and the cipher.
    /// </summary>
    public static class AESStringCryption
    {
        private const int SaltSize = 16;

        public static string Encrypt(string data, string password, int keySize)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (Aes aes = CreateAes(password, salt, keySize))
            using (MemoryStream ms = new MemoryStream())
            {
                aes.GenerateIV();
                ms.Write(salt, 0, salt.Length);
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(data);
                    cs.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Decrypts a value that was encrypted with an empty password.
        /// </summary>
        public static string Decrypt(string data)
        {
            return Decrypt(data, "", 256);
        }

        public static string Decrypt(string data, string password, int keySize)
        {
            byte[] all = Convert.FromBase64String(data);
            byte[] salt = new byte[SaltSize];
            Array.Copy(all, salt, SaltSize);
            using (Aes aes = CreateAes(password, salt, keySize))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(all, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int start = SaltSize + iv.Length;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, start, all.Length - start));
            }
        }

        private static Aes CreateAes(string password, byte[] salt, int keySize)
        {
            Aes aes = Aes.Create();
            aes.KeySize = keySize;
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password ?? "", salt, 1000))
                aes.Key = key.GetBytes(keySize / 8);
            return aes;
        }
    }
}
