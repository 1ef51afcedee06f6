using System;
using System.Security.Cryptography;

namespace ZalriLor.Encrypt
{
    /// <summary>
    /// Example:
    /// <code>
    /// 
    /// string chipered = AES.EncryptInt("Holk", "pass");
    /// txt_log.Text = chipered;
    /// txt_log.Text += " original:" + AES.DecryptInt(chipered, "pass");
    /// </code>
    /// </summary>
    public class AES
    {
      

        public AES()
        { 
        }


        /// <summary>
        /// Always uses a 256-bit key.
        /// </summary>
        public static string Encrypt(string data, string password)
        {
            return Security.Encryption.AESStringCryption.Encrypt(data, password, 256);
        }

        /// <summary>
        /// Encrypts with the norm AES und gives back a string
        /// looking like 333,567,333,890
        /// </summary>
        /// <param name="data"></param>
        /// <param name="passPhrase"></param>
        /// <returns></returns>
        public static string EncryptInt(string data, string password)
        {
            string val = "";
            try
            {
                string chipered = Security.Encryption.AESStringCryption.Encrypt(data, password, 256);

                // Every char is written as at least three decimal digits with no separators,
                // despite the summary. A char above 999 gives four digits, and DecryptInt will
                // then misread the output.
                foreach (char ch in chipered)
                {
                    int cch = ch;
                    val += cch.ToString("000");
                }

            }
            catch (Exception)
            {
            }

            return val;
        }

        public static string Decrypt(string data, string password)
        {
            return Security.Encryption.AESStringCryption.Decrypt(data, password, 256);
        }

        /// <summary>
        /// Encrypts with the norm AES und gives back a string
        /// looking like 333,567,333,890
        /// and decrypts
        /// </summary>
        /// <param name="data"></param>
        /// <param name="passPhrase"></param>
        /// <returns></returns>
        public static string DecryptInt(string data, string password)
        {
            string val = ""; 
            try
            {
                string chipered = "";
                // The input is read in fixed 3-digit groups. A length that is not a multiple of 3,
                // or a non-digit, makes the result empty.
                for (int i = 0; i < data.Length; i += 3)
                {
                  
                    int c = int.Parse(data.Substring(i, 3));
                    chipered += (char)c;
                }

                val = Security.Encryption.AESStringCryption.Decrypt(chipered, password, 256);

            }
            catch (Exception)
            {
            }
            return val;
        }

    }
}
