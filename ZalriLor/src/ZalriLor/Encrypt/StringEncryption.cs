using ZalriLor.Encrypt;

namespace ZalriLorEncryption
{
    /// <summary>
    /// Encrypts and decrypts a string with a password (AES)
    /// </summary>
    public static class StringEncryption
    {
        public static string EncryptString(this string data, string password)
        {
            return AES.Encrypt(data, password);
        }

        public static string DecryptString(this string data, string password)
        {
            return AES.Decrypt(data, password);
        }
    }
}
