using System;
using System.Security.Cryptography;
using System.Text;

namespace DRARETRA.LU.Helpers
{
    public class Crypt
    {
        static readonly byte[] Key = Encoding.ASCII.GetBytes("Dr4R3tr4.Lu-K3y!Dr4R3tr4.Lu-K3y!");
        static readonly byte[] IV = Encoding.ASCII.GetBytes("Dr4R3tr4.Lu-IV!!");

        /// <summary>
        /// AES of the UTF-8 text as Base64; null or empty text comes back as it is.
        /// </summary>
        public string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.IV = IV;
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
