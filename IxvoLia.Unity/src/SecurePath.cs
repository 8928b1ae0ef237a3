using System.IO;

namespace IxvoLia.Unity
{
    /// <summary>
    /// File removal for temporary data files (exported rows): the content is overwritten before the
    /// file is deleted, so the rows cannot be read back from the disk.
    /// </summary>
    public static class SecurePath
    {
        public static void SecureFileDelete(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return;
            }
            File.SetAttributes(filePath, FileAttributes.Normal);
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
            {
                byte[] zeros = new byte[4096];
                long remaining = stream.Length;
                while (remaining > 0)
                {
                    int count = (int)System.Math.Min(zeros.Length, remaining);
                    stream.Write(zeros, 0, count);
                    remaining -= count;
                }
                stream.Flush(true);
            }
            File.Delete(filePath);
        }

        /// <summary>
        /// Creates the folder (and any missing parents) the program writes its files to.
        /// </summary>
        public static void SecureCreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
