using System;
using System.IO;
using System.Security.Cryptography;

namespace IxvoLia.Common
{
    /// <summary>
    /// The MD5 of a data package, put into its file name when it is made and checked when it is received.
    /// </summary>
    public static class MD5Helper
    {
        public static string getMD5Hash(string filePath)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(filePath))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
