using System.IO;

namespace IxvoLia.Common
{
    /// <summary>
    /// Small text files beside the data (the package's defaultpath_version.ini, the last folders chosen in
    /// defaultpath_*.ini).
    /// </summary>
    public static class FileHelper
    {
        public static void SetTxtFileContent(string filePath, string content)
        {
            File.WriteAllText(filePath, content);
        }

        /// <summary>
        /// The text of the file, or an empty string while it does not exist yet (the callers test its length).
        /// </summary>
        public static string GetTxtFileContent(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllText(filePath) : string.Empty;
        }
    }
}
