using System.Data;
using Beldevo.DataAccess;

namespace Beldevo.DataAccess.SJHY
{
    /// <summary>
    /// 数据核验DAL父接口
    /// </summary>
    public interface IDALSJHY
    {
        /// <summary>
        /// 查询数据表
        /// </summary>
        /// <param name="dataBaseName">数据库名</param>
        /// <returns></returns>
        System.Data.DataTable GetTables(string dataBaseName);

        /// <summary>
        /// 更新账号
        /// </summary>
        /// <param name="dataBaseName">数据库名</param>
        /// <param name="tableName">表名</param>
        /// <param name="accountID">系统用户账号</param>
        void UpdateAccountID(string dataBaseName, string tableName, string accountID);


    }
}
