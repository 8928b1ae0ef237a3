using System;
using System.IO;

namespace IxvoLia.Common
{
    /// <summary>
    /// The folder last chosen for a kind of data transfer (export, report, …), kept as the other folder
    /// pickers keep theirs: a text file under the application base directory (defaultpath_*.ini), read and
    /// written with FileHelper. An empty string when none was saved.
    /// </summary>
    public class DefaultPathHelper
    {
        private readonly string filePath;

        public DefaultPathHelper(TransferTypeExEnum transferType)
        {
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_" + transferType + ".ini");
        }

        public string GetDefaultPath()
        {
            return FileHelper.GetTxtFileContent(filePath);
        }

        public void SetDefaultPath(string path)
        {
            FileHelper.SetTxtFileContent(filePath, path);
        }
    }
}
