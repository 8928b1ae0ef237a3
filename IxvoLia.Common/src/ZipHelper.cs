using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace IxvoLia.Common
{
    /// <summary>
    /// Zip packages of the data transfer (Archive, ZipFileModel): a folder packed with its own name as the first
    /// part of every entry ("ziptemp/…"), so unpacking into a folder gives that folder again inside it; a password
    /// encrypts the entries (ZipCrypto, as ZipInputStream.Password reads them back).
    /// </summary>
    public static class ZipHelper
    {
        public static void Zip(string folder, string zipFile, string password = null)
        {
            DirectoryInfo root = new DirectoryInfo(folder);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
            {
                zip.SetLevel(9);
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }
                foreach (FileInfo file in root.GetFiles("*", SearchOption.AllDirectories))
                {
                    string name = Path.Combine(root.Name, Path.GetRelativePath(root.FullName, file.FullName)).Replace('\\', '/');
                    zip.PutNextEntry(new ZipEntry(name) { DateTime = file.LastWriteTime, Size = file.Length });
                    using (FileStream input = file.OpenRead())
                    {
                        input.CopyTo(zip);
                    }
                    zip.CloseEntry();
                }
            }
        }

        /// <summary>
        /// Unpacks every entry under folder; false when the package cannot be read (missing, wrong password).
        /// </summary>
        public static bool UnZip(string zipFile, string folder, string password = null)
        {
            try
            {
                Extract(zipFile, folder, password, null);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (ZipException)
            {
                return false;
            }
        }

        /// <summary>
        /// Unpacks the entries named like Path.GetFileName(filePath) under the folder of filePath, keeping the
        /// entry's own folders (DataTransferInfo.xml of a package lands in ziptemp/ziptemp/).
        /// </summary>
        public static void GetFile(string zipFile, string filePath, string password = null)
        {
            Extract(zipFile, Path.GetDirectoryName(filePath), password, Path.GetFileName(filePath));
        }

        private static void Extract(string zipFile, string folder, string password, string onlyName)
        {
            using (ZipInputStream zip = new ZipInputStream(File.OpenRead(zipFile)))
            {
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    if (!entry.IsFile || (onlyName != null && Path.GetFileName(entry.Name) != onlyName))
                    {
                        continue;
                    }
                    string target = Path.Combine(folder, entry.Name);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream output = File.Create(target))
                    {
                        zip.CopyTo(output);
                    }
                }
            }
        }
    }
}
