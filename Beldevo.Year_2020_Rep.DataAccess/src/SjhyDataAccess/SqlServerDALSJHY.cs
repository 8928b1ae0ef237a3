/*
 * Provides a SQL Server data-access class whose table lookup returns null and whose account-ID
 * update leaves the database unchanged.
 */
using System.Data;

using IxvoLia.DataAccess;
using IxvoLia.Configuration;
using Beldevo.Year_2020_Rep.DataAccess.SJHY;

namespace Beldevo.Year_2020_Rep.DataAccess.SjhyDataAccess
{
    /// <summary>
    /// SqlServer数据会议任务
    /// </summary>
    /// <remarks>
    /// 由于临时无法找到合适的数据库适配器，表改造后数据会议无法使用，暂不提供实现
    /// </remarks>
    public class SqlServerDALSJHY
    {
        /// <summary>
        /// 获取上传后的数据库中所有用户表
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <returns></returns>
        public DataTable GetTables(string dataBaseName)
        {
            // Callers get null rather than an empty table, so they must check for null before
            // reading rows.
            return null;
        }

        /// <summary>
        /// The body is empty, so the call returns at once and no table is written.
        /// </summary>
        public void UpdateAccountID(string dataBaseName, string tableName, string accountID)
        {
        }
    }
}
