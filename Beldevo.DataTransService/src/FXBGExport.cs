/*
 * Copies an existing file into the archive temp folder under a new name that carries the region
 * code and name as a prefix and _FXBG before the extension.
 */
using IxvoLia.Unity;
using System;
using System.IO;

namespace Beldevo.DataTransService
{
    public class FXBGExport : ExportBase
    {
        public const string FileParten = "_FXBG";
        public FXBGExport(DataTransferInfo cad) : base(cad) { }

        public void AddFile(string fileFullPath)
        {
            // A missing source file is skipped silently rather than reported.
            if (!File.Exists(fileFullPath))
                return;
            string temppath = Archive.ZipTempFolder;

            string name = Path.GetFileName(fileFullPath);
            string fileName = string.Format("{0}_{1}", DQDM, DQMC);
            //生成最终的备干文件名称
            fileName = fileName + "_" + name.Insert(name.LastIndexOf("."), FileParten);
            File.Copy(fileFullPath, Path.Combine(temppath, fileName));
        }
    }
}
