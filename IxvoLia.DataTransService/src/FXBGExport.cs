/*
 * Copies a report file into the staging folder under a name that ZipAll and MoveFXBG recognise; a
 * missing source is silently ignored.
 */
using System.IO;

namespace IxvoLia.DataTransService
{
    public class FXBGExport : ExportBase
    {
        public const string FileParten = "_FXBG";
        public FXBGExport(DataTransferInfo cad)
            : base(cad)
        {

        }

        /// <summary>
        /// 添加放学文件到dest中
        /// </summary>
        /// <param name="fileFullPath"></param>
        public void AddFile(string fileFullPath)
        {
            if (!File.Exists(fileFullPath))
            {
                return;
            }
            string FullPath =
                Archive.ZipTempFolder;
            var fn = Path.GetFileName(fileFullPath);
            // For a.pdf this gives {DQDM}_{DQMC}_a_FXBG.pdf, which matches MoveFXBG's "_FXBG"
            // search on import.
            var fn1 = string.Format("{0}_{1}", DQDM, DQMC) + "_" + fn.Insert(fn.LastIndexOf("."), FileParten);
            var destpath = Path.Combine(FullPath, fn1);
            File.Copy(fileFullPath, destpath);
        }
    }
}
