using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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

        /// <summary>
        /// A code package opened as an importer's ImportPackageData opens it, at its school list (schoolinfo0.xml). The
        /// importers name MessageBox and do not run in the test host: the password is the string the method loads first.
        /// </summary>
        public static ZipInputStream OpenSchoolList(MethodInfo importPackageData, string path)
        {
            byte[] il = importPackageData.GetMethodBody().GetILAsByteArray();
            var package = new ZipInputStream(File.OpenRead(path)) { Password = importPackageData.Module.ResolveString(BitConverter.ToInt32(il, Array.IndexOf(il, (byte)0x72) + 1)) };
            while (!package.GetNextEntry().Name.EndsWith("schoolinfo0.xml"))
            {
            }
            return package;
        }
    }
}
