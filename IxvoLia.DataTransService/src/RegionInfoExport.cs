/*
 * Writes the region info model for DQDM as an object file in the archive's temp folder, then saves
 * the transfer info XML. The return value reflects only the object file; saving the XML does not
 * affect it.
 */
using System.IO;
using Beldevo.Model;
using Beldevo.Model.Commen;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;

namespace IxvoLia.DataTransService
{
    public class RegionInfoExport : ExportBase
    {

        public RegionInfoExport(DataTransferInfo cad)
            : base(cad)
        {
        }
        /// <summary>
        /// 加入 基础信息表 和 配置
        /// </summary>
        public override bool AddFile()
        {
           var fileName= Path.Combine(Archive.ZipTempFolder, CommentFileName.RegionInfoFileName);
            var  m = ArchiveHelpser.GetModelRegionInfo(this.DQDM);
            var isOk= ArchiveSvc.AddObjectFile(m, fileName);
            this.SaveDataTransferInfoXml();
            return isOk;
        }

    }
}
