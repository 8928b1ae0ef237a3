/*
 * Writes the region's info object to RegionInfo.xml in the archive temp folder and stores its
 * version in DQDMVer. It then saves the transfer info XML and returns only the result of the
 * region file write.
 */
using Beldevo.Model;
using Beldevo.Model._2015;

namespace Beldevo.DataTransService
{
    public class RegionInfoExport : ExportBase
    {
        public RegionInfoExport(DataTransferInfo cad) : base(cad)
        {
        }        

        /// <summary>
        /// 导出地区数据
        /// </summary>
        public override bool AddFile()
        {
            //地区数据
            string RegionFileName = System.IO.Path.Combine(Archive.ZipTempFolder, CommentFileName.RegionInfoFileName);
            ModelRegionInfo regionInfo = ArchiveHelpser.GetModelRegionInfo(this.DQDM);
            DQDMVer = regionInfo.Ver.ToString();
            // The transfer info XML is saved next whatever ok holds.
            bool ok = ArchiveSvc.AddObjectFile(regionInfo, RegionFileName);
            //保存文件
            SaveDataTransferInfoXml();
            return ok;
        }

    }

}
