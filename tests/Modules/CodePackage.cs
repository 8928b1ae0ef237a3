using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// Writes the password-protected zip packages the module reads: table scripts (obj_NAME.sql)
    /// for the database creators, code files (regioninfo.xml, schoolinfo.xml) for the importers.
    /// </summary>
    internal static class CodePackage
    {
        public static void Write(string path, string password, IDictionary<string, string> entries, Encoding encoding)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                zip.Password = password;
                foreach (var entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry.Key));
                    byte[] data = encoding.GetBytes(entry.Value);
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }
            }
        }
    }
}
