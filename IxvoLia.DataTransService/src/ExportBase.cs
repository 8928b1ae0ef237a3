/*
 * Base for export jobs: it extends a DataTransferInfo built from the given one, owns an Archive,
 * and forwards its progress messages. Subclasses stage data through ArchiveSvc. Zip names the
 * output and passes this object to ZipAll as the transfer info.
 */
using System;
using System.IO;
using System.Linq;
using IxvoLia.Configuration;
using log4net;

namespace IxvoLia.DataTransService
{
    public abstract class ExportBase : DataTransferInfo
    {
        public bool OnlyJ3J4J5;
        public ILog Loger = LogManager.GetLogger("ExportBase");
        public ExportBase(DataTransferInfo cad)
            : base(cad)
        {
            Loger.Debug(cad);
            OnlyJ3J4J5 = false;
            ArchiveSvc = new Archive();
            // Archive messages reach subscribers of the OnExporting field; with no subscriber they
            // are dropped.
            ArchiveSvc.OnExporting += ArchiveSvc_OnExporting;
        }

        void ArchiveSvc_OnExporting(string obj)
        {
            if (OnExporting != null)
            {
                OnExporting(obj);
            }
        }

        /// <summary>
        /// 数据传输服务:文件添加服务
        /// </summary>
        protected readonly Archive ArchiveSvc;

        public Action<string> OnExporting;

        /// <summary>
        /// 添加文件
        /// </summary>
        /// <returns></returns>
        public virtual bool AddFile()
        {
            // Subclasses must override this, because the base version always throws.
            throw new NotImplementedException("AddFile");
        }

        /// <summary>
        ///删除临时文件夹 
        /// </summary>
        /// <returns></returns>
        public bool DeleteFolder()
        {
            return ArchiveHelpser.ClearFolder(Archive.ZipTempFolder);
        }

        public string Zip()
        {
            string zip_OutputFullFileName = GetZipFullFileName();
            return ArchiveSvc.ZipAll(zip_OutputFullFileName, this);
        }

        public void CheckZip(string zipoutFullFileName)
        {
            ArchiveSvc.CheckZip(zipoutFullFileName);
        }

        /// <summary>
        /// 获取压缩文件全名
        /// </summary>
        /// <returns></returns>
        private string GetZipFullFileName()
        {
            string zipName = ZipFileModel.AppendZipName(this);
            if (!Directory.Exists(ZipPath))
            {
                Directory.CreateDirectory(ZipPath);
            }

            // Earlier outputs whose names start with zipName, including hash-suffixed ones left by
            // ZipAll, are deleted before ".zip" is appended if missing.
            Directory.GetFiles(ZipPath).Where(t => Path.GetFileName(t).StartsWith(zipName)).ToList().ForEach(File.Delete);

            zipName = zipName.EndsWith(".zip", StringComparison.CurrentCultureIgnoreCase) ? zipName : (zipName + ".zip");
            return Path.Combine(ZipPath, zipName);
        }

        public void SaveDataTransferInfoXml()
        {
            string path = Path.Combine(Archive.ZipTempFolder, CommentFileName.DataTransferInfo);
            // Serializes a plain DataTransferInfo built from this object instead of the ExportBase
            // itself; ZipAll keeps this file unencrypted, so it must be written before Zip.
            var xml = IxvoLia.Unity.XmlSerializerHelper.ObjectToXml(new DataTransferInfo(this));
            File.WriteAllText(path, xml);
        }
    }
}
