/*
 * Declares three DataTable queries over a table named by the caller. Each query is narrowed by a
 * region code and many optional filters, passed as strings, string arrays or short arrays. Only
 * SelectXueXiao also takes jtableColumns, and SelectFeiXueXiao takes just the region-level subset
 * of the filters.
 */
using System.Data;

namespace Beldevo.Year_2020_Rep.DataAccess.School2
{
    /// <summary>
    /// 日期: 2018-10-11
    /// 描述: 抽象访问KSXXK数据表的学校访问接口
    /// </summary>
    public interface IKsxxDataAccess
    {
        /// <summary>
        /// 日期: 2017-11-23
        /// 描述: 获得学校判断数据
        /// </summary>
        DataTable SelectXueXiao(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray, string[] xxlbdmArray, string[] xsdwArray, string[] xxdmArray, short[] gxsxArray, string mzxx, string phx, string[] xxbsArray, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string[] jtableColumns, string[] zhlgArray, string[] xxhbArray, string[] dqhbArray, string sqsz, string sdpkx, short? syldxArray, string[] qhsxArray);

        /// <summary>
        /// 日期: 2017-11-23
        /// 描述: 获得非学校判断数据
        /// </summary>
        DataTable SelectFeiXueXiao(string tableName, string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string[] dqhbArray, string sqsz, string sdpkx, string[] qhsxArray);

        /// <summary>
        /// Takes the SelectXueXiao filters without jtableColumns, plus IsChaiFenQian, which
        /// defaults to false. syldxArray is a single nullable short, not an array.
        /// </summary>
        DataTable SelectZXXCF(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray, string[] xxlbdmArray, string[] xsdwArray, string[] xxdmArray, short[] gxsxArray, string mzxx, string phx, string[] xxbsArray, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string[] zhlgArray, string[] xxhbArray, string[] dqhbArray, string sqsz, string sdpkx, short? syldxArray, string[] qhsxArray, bool IsChaiFenQian = false);
    }
}
