/*
 * Stores a string in a file encrypted with TripleDES and reads it back. WriteFile encrypts the
 * ASCII bytes of the text followed by one zero byte. ReadFile decrypts the file byte by byte and
 * stops at that zero, so both methods must use the same key and iv fields. A missing file reads
 * back as an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Perception.ZENLELIX.LogFile2Table
{
    public class FileReadWrite
    {
        public static string ReadFile(string FilePath)
        {
            FileInfo filhid = new FileInfo(FilePath);
            string sResult;

            if (!filhid.Exists)
            {
                return String.Empty;
            }
            else
            {
                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                TripleDES tdesAlgo = new TripleDESCryptoServiceProvider();

                CryptoStream cs = new CryptoStream(fs, tdesAlgo.CreateDecryptor(key, iv), CryptoStreamMode.Read);

                StringBuilder sb = new StringBuilder();

                // The loop is bounded by the ciphertext length, which block padding makes longer
                // than the plaintext plus its terminator, so the zero byte ends the loop first.
                for (int i = 0; i < fs.Length ; i++)
                {
                    int tint = cs.ReadByte();
                    if (tint == 0) break;

                    sb.Append(Convert.ToChar(tint));

                }
                cs.Close();
                fs.Close();
                sResult = sb.ToString();
            }

            return sResult;
        }


        public static void WriteFile(string FilePath, string Data)
        {
            FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Write);
            TripleDES tdesAlgo = new TripleDESCryptoServiceProvider();

            CryptoStream cs = new CryptoStream(fs, tdesAlgo.CreateEncryptor(key, iv), CryptoStreamMode.Write);


            byte[] tb = System.Text.ASCIIEncoding.ASCII.GetBytes(Data);

            cs.Write(tb, 0, tb.Length);
            // This is the terminator ReadFile stops at, so text containing a zero character is cut
            // off there when read back.
            cs.WriteByte(0);

            cs.Close();
            fs.Close();
        }


        /// <summary>
        /// Both methods share this key, and TrialMaker.TripleDESKey can replace it; files written
        /// under the previous key then no longer decrypt.
        /// </summary>
        public static byte[] key = {
															   1,2,3,4,5,6,7,
															  8,9,10,11,12,13,14,15,
															  16,17,18,19,20,21,22,23,24};
        static private byte[] iv = new byte[8];
    }
}
