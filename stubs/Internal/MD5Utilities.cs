// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Internal assembly (not available here); written from its callers in src/.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NationalInstruments.VeriStand.Internal
{
    /// <summary>
    /// MD5 digests as hexadecimal strings (32 upper-case digits).
    /// </summary>
    public static class MD5Utilities
    {
        /// <summary>
        /// Returns the MD5 digest of the UTF-8 bytes of a string.
        /// </summary>
        public static string getMD5ForString(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            return Convert.ToHexString(MD5.HashData(bytes));
        }

        /// <summary>
        /// Returns the MD5 digest of the content of a file.
        /// </summary>
        public static string getMD5ForFile(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                return Convert.ToHexString(MD5.HashData(stream));
            }
        }
    }
}
