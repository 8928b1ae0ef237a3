using System.Data;

namespace IxvoLia.DataAccess.Ksxx
{
    /// <summary>
    /// 快速查询: the rows of one entry table for a region, per school (j1, j2) or per region, and the
    /// rows of split middle schools. The table name comes from the caller.
    /// </summary>
    public interface IDALKsxx
    {
        /// <summary>
        /// 按地区查找学校: the given columns of the table, with school name, affiliation and category.
        /// </summary>
        DataTable SelectXueXiao(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, string[] jtableColumns);
        /// <summary>
        /// 查询非学校的详细单
        /// </summary>
        DataTable SelectFeiXueXiao(string tableName, string dqdm);
        /// <summary>
        /// 查询中学重复的详细信息; IsChaiFenQian: the rows before the split.
        /// </summary>
        DataTable SelectZXXCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian = false);
    }
}
