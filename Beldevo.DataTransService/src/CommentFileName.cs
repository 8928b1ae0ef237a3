/*
 * Holds shared archive file names and extensions as public static strings, not constants;
 * exporters such as RegionInfoExport combine them with the archive temp folder to build file
 * paths.
 */
using Beldevo.Configuration;

namespace Beldevo.DataTransService
{
    public class CommentFileName
    {
        public CommentFileName()
        { 
        }
        #region 生成名称

        public static string RegionInfoFileName = "RegionInfo.xml";

        public static string ModelSchoolInfoFileName = "ModelSchoolInfo.xml";

        public static string XmlExtend = ".xml";

        public static string SqlExtend = ".sql";

        public static string DataTransferInfo = "DataTransferInfo.xml";

        #endregion
    }
}
