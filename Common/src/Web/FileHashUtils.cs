/*
 * Computes a file's MD5 digest as an uppercase hex string and checks a file against an expected
 * digest. The check reuses CreateFileHash and compares case-insensitively.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common.Web
{
    public static class FileHashUtils
    {
        public static string CreateFileHash(string fileName)
        {
            if (!File.Exists(fileName))
            {
                // Here a missing file is an error, whereas ValidateFileHash returns false for it.
                throw new ArgumentException("The file " + fileName + " does not exist");
            }
            var md5 = MD5.Create();
            // The whole file is read into memory before hashing.
            var readbytes = File.ReadAllBytes(fileName);
            var data = md5.ComputeHash(readbytes);
            var sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // X2 gives two uppercase hex digits per byte, e.g. 10 becomes 0A, so the 16-byte
                // digest yields 32 characters.
                sBuilder.Append(data[i].ToString("X2"));
            }
            return sBuilder.ToString();
        }

        public static bool ValidateFileHash(string FileName, string md5Hash)
        {
            if (!File.Exists(FileName))
            {
                return false;
            }

            string hash = FileHashUtils.CreateFileHash(FileName);
            // A null md5Hash throws here.
            return hash.ToLower().Equals(md5Hash.ToLower());
        }
    }
}
