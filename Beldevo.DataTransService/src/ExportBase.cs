/*
 * Base for export jobs that build a zip package. It takes the transfer info through the base
 * constructor, owns an Archive whose progress messages it relays through OnExporting, and leaves
 * AddFile to subclasses, which write into Archive.ZipTempFolder. Zip names the package with
 * ZipFileModel.AppendZipName, removes older packages with that name from ZipPath and archives
 * through the shared Archive. DeleteFolder clears the temp folder.
 */
using Beldevo.Common;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Beldevo.DataTransService
{
    public abstract class ExportBase : DataTransferInfo
    {
        public ILog Loger = LogManager.GetLogger("ExportBase");
        public bool OnlyJ3J4J5;
        protected readonly Archive ArchiveSvc;
        public Action<string> OnExporting;
        public ExportBase(DataTransferInfo cad)
            : base(cad)
        {
            Loger.Debug(cad);
            this.OnlyJ3J4J5 = false;
            ArchiveSvc = new Archive();
            ArchiveSvc.OnExporting += ArchiveSvc_OnExporting;
        }

        void ArchiveSvc_OnExporting(string obj)
        {
            // Progress is relayed only when a listener is attached, so an export with no
            // subscriber raises no error.
            if (OnExporting != null)
            {
                this.OnExporting(obj);
            }
        }

        public virtual bool AddFile() { throw new NotImplementedException("AddFile"); }

        public bool DeleteFolder()
        {
            return ArchiveHelpser.ClearFolder(Archive.ZipTempFolder);
        }
        public string Zip()
        {
            string path = GetZipFullFileName();
            return ArchiveSvc.ZipAll(path);
        }
        private string GetZipFullFileName()
        {
            string zipName = ZipFileModel.AppendZipName(this);
            if (!Directory.Exists(this.ZipPath))
            {
                Directory.CreateDirectory(this.ZipPath);
            }

            // Every file in ZipPath whose name starts with the new name is deleted first, so a
            // re-export replaces earlier packages of the same name.
            List<string> oldZipFiles = Directory.GetFiles(this.ZipPath).Where(t => Path.GetFileName(t).StartsWith(zipName)).ToList();
            oldZipFiles.ForEach(File.Delete);
            // The extension is appended only when it is absent, with case ignored.
            zipName = zipName.EndsWith(".zip", StringComparison.CurrentCultureIgnoreCase) ? zipName : zipName + ".zip";
            string fullName = Path.Combine(this.ZipPath,zipName);
            return fullName;
        }

        /// <summary>
        /// 添加数据传输存储文件
        /// </summary>
        public void SaveDataTransferInfoXml()
        {
            string path = Path.Combine(Archive.ZipTempFolder, CommentFileName.DataTransferInfo);
            // A copy of this object's transfer fields is serialized, which is the XML that
            // ZipFileModel reads back from a received package.
            DataTransferInfo info = new DataTransferInfo(this);
            string xml = XmlSerializerHelper.ObjectToXml(info);
            File.WriteAllText(path, xml);
        }
    }
}
