using ZalriLorEncryption;

namespace ZenveTro
{
    /// <summary>
    /// The program's encryption of data it stores in report definitions (a report's SQL command),
    /// keyed with the password of the program's store.
    /// </summary>
    internal static class Cryptography
    {
        public static string Encrypt(string data)
        {
            return data.EncryptString(Functions.cpe());
        }
    }
}
