using System;
using System.IO;
using IxvoLia.Common;

namespace Beldevo.Common
{
    /// <summary>
    /// The folder last chosen for one kind of transfer (上报, 下发, ...), kept in defaultpath_{kind}.ini beside the
    /// program, so the next folder dialog of that kind opens there.
    /// </summary>
    public class DefaultPathHelper
    {
        private readonly string iniPath;

        public DefaultPathHelper(TransferTypeExEnum type)
        {
            iniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("defaultpath_{0}.ini", type));
        }

        /// <summary>
        /// The saved folder, or an empty string while none has been saved.
        /// </summary>
        public string GetDefaultPath()
        {
            return FileHelper.GetTxtFileContent(iniPath).Trim();
        }

        public void SetDefaultPath(string path)
        {
            FileHelper.SetTxtFileContent(iniPath, path);
        }
    }
}
