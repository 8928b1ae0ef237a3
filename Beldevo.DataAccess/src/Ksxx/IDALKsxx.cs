using System.Data;

namespace Beldevo.DataAccess.Ksxx
{
    /// <summary>
    /// Contract for finding duplicated or split school records within a region. Every query takes
    /// the table name from the caller, so the same queries can run against different tables.
    /// SelectZXXCF defaults IsChaiFenQian to false, while SelectGJCF requires callers to pass it
    /// explicitly.
    /// </summary>
    public interface IDALKsxx
    { 
        #region 查询
        /// <summary>
        /// 根据地区代码和代码数组
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        DataTable SelectGJCFandZXXCF(string tableName, string dqdm);
        /// <summary>
        /// 查询高级中学重复数据的单个
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsgxdmArray">隶属关系代码</param>
        /// <param name="xxlbdmArray">学校类别代码</param>
        /// <param name="IsChaiFenQian">拆分前去掉1:高级中学 2：完全中学 3：同校不同隶属关系代码</param>
        /// <returns></returns>
        DataTable SelectGJCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian);
        /// <summary>
        /// 按地区查找学校
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsgxdmArray">隶属关系代码</param>
        /// <param name="xxlbdmArray">学校类别代码</param>
        /// <returns></returns>
        DataTable SelectXueXiao(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray);
        /// <summary>
        /// 查询非学校的详细单
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        DataTable SelectFeiXueXiao(string tableName, string dqdm);
        /// <summary>
        /// 查询中学重复的详细信息
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsgxdmArray">隶属关系代码</param>
        /// <param name="xxlbdmArray">学校类别代码</param>
        /// <param name="IsChaiFenQian">拆分前去掉1:高级中学 2：完全中学 3：同校不同隶属关系代码</param>
        /// <returns></returns>
        DataTable SelectZXXCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian=false);
        #endregion
    }
}
