using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Perception.ZENLELIX
{
    /// <summary>
    /// Helpers of the trial records: deterministic scramblers that derive the base string and the
    /// password, and the cipher that turns a record into text safe for the registry.
    /// </summary>
    public static class Encryption
    {
        private static readonly byte[] s_Salt = Encoding.ASCII.GetBytes("ZENLELIX.Trial");

        /// <summary>
        /// Maps each character, with its position, to an upper-case letter.
        /// </summary>
        public static string Boring(string strInput)
        {
            StringBuilder sb = new StringBuilder(strInput.Length);
            for (int i = 0; i < strInput.Length; i++)
                sb.Append((char)('A' + (strInput[i] * 7 + i * 3) % 26));
            return sb.ToString();
        }

        /// <summary>
        /// Reverses the text in blocks of nBase characters, e.g. ("ABCDE", 2) gives "BADCE".
        /// </summary>
        public static string InverseByBase(string strInput, int nBase)
        {
            if (nBase < 1)
                return strInput;
            StringBuilder sb = new StringBuilder(strInput.Length);
            for (int start = 0; start < strInput.Length; start += nBase)
            {
                int end = Math.Min(start + nBase, strInput.Length) - 1;
                for (int i = end; i >= start; i--)
                    sb.Append(strInput[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Interleaves the base string with the identifier.
        /// </summary>
        public static string MakePassword(string strBase, string strIdentifier)
        {
            StringBuilder sb = new StringBuilder();
            int n = Math.Max(strBase.Length, strIdentifier.Length);
            for (int i = 0; i < n; i++)
            {
                if (i < strBase.Length) sb.Append(strBase[i]);
                if (i < strIdentifier.Length) sb.Append(strIdentifier[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Encrypts the text with the password (AES); the result is Base64 text.
        /// </summary>
        public static string EncryptData(string strData, string strPassword)
        {
            using (Aes aes = CreateCipher(strPassword))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(strData);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// The inverse of EncryptData; throws on text not made with the same password.
        /// </summary>
        public static string DecryptData(string strData, string strPassword)
        {
            using (Aes aes = CreateCipher(strPassword))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(strData);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes CreateCipher(string strPassword)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(strPassword, s_Salt, 1000))
            {
                aes.Key = keys.GetBytes(32);
                aes.IV = keys.GetBytes(16);
            }
            return aes;
        }
    }
}
