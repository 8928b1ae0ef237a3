using System.IO;

namespace IxvoLia.Common
{
    /// <summary>
    /// Small text files beside the data (the package's defaultpath_version.ini).
    /// </summary>
    public static class FileHelper
    {
        public static void SetTxtFileContent(string filePath, string content)
        {
            File.WriteAllText(filePath, content);
        }
    }
}
