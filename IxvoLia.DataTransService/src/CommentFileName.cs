namespace IxvoLia.DataTransService
{
    /// <summary>
    /// 文件名
    /// </summary>
   public class CommentFileName
    {

       #region  字段
        /// <summary>
       /// 地区文件名
        /// </summary>
      public static string RegionInfoFileName = "RegionInfo.xml";
        /// <summary>
        /// 学校文件名
        /// </summary>
      public static string ModelSchoolInfoFileName = "ModelSchoolInfo.xml";
        /// <summary>
        /// XML文件扩展名
        /// </summary>
      public static string XmlExtend = ".xml";
        /// <summary>
        /// SQL文件扩展名
        /// </summary>
      public static string SqlExtend = ".sql";
      /// <summary>
      /// 文件名
      /// </summary>
      public static string DataTransferInfo = "DataTransferInfo.xml";
      #endregion

    }
}
