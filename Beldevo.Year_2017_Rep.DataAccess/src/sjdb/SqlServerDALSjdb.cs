/*
 * Builds one SQL query that joins a current-year table with the same kind of table in the previous
 * database (lastDB), filtered by region prefix and by the conditions supplied by each ModelDBInfo.
 * GetValidDWCount wraps that query in a row count. GetValidDW wraps it in a ROW_NUMBER window
 * ordered by XXDM to return one page.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.sjdb
{
    using Beldevo.Year_2017_Rep.Model._2015;
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public class SqlServerDALSjdb : IDALSjdb
    {
        /// <summary>
        /// 获取有效单位个数
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="modelDBInfoList"></param>
        /// <param name="lastDB">上一数据库对应DataName</param>
        /// <param name="isGaoxiao">是否是高校用户。如果是高校用户，对结果集进行限制</param>
        /// <returns></returns>
        public int GetValidDWCount(string dqdm, List<ModelDBInfo> modelDBInfoList,string lastDB, bool isGaoxiao, string curentDB)
        {
            string sql = makeSql(dqdm, modelDBInfoList, lastDB, curentDB, isGaoxiao);
            sql = "select count(1) from ("+sql+") ttt";
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            // The count query returns one scalar, which is converted to int.
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// 获取有效单位列表
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="modelDBInfoList"></param>
        /// <param name="lastDB">上一数据库对应DataName</param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="isGaoxiao">是否是高校用户。如果是高校用户，对结果集进行限制</param>
        /// <returns></returns>
        public DataTable GetValidDW(string dqdm, List<ModelDBInfo> modelDBInfoList, string lastDB, int pageNo, int pageSize, bool isGaoxiao, string curentDB)
        {
            string sql = makeSql(dqdm, modelDBInfoList, lastDB, curentDB, isGaoxiao);            
            // ROW_NUMBER starts at 1 and the lower bound (pageNo-1)*pageSize is exclusive, so pageNo=1,
            // pageSize=20 gives rows 1 to 20. Later pages are 21 to 40, 41
            // to 60, and so on. pageNo must be 1 or more.
            sql = string.Format("with dt as (select ttt.*, ROW_NUMBER() OVER(ORDER BY ttt.XXDM) AS num FROM ({0}) ttt) SELECT * FROM dt WHERE dt.num>{1} AND dt.num<={2}", sql, (pageNo - 1) * pageSize, ((pageNo - 1) * pageSize + pageSize));

            // Rows come back ordered by XXDM only inside the numbering; the outer SELECT has no
            // ORDER BY.
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// 构造获取有效单位的Sql语句
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="modelDBInfoList"></param>
        /// <param name="lastDB">上一数据库对应DataName</param>
        /// <param name="isGaoxiao">是否是高校用户。如果是高校用户，对结果集进行限制</param>
        /// <returns></returns>
        private string makeSql(string dqdm, List<ModelDBInfo> modelDBInfoList, string lastDB, string curentDB, bool isGaoxiao)
        {
            string wherea = "";
            foreach (var dbInfo in modelDBInfoList)
            {               
                // Items are joined with OR. For two items A and B, the loop gives "A OR B OR ",
                // and the LastIndexOf cut leaves "A OR B ". The list must hold at least one item:
                // with none, Substring(0, -1) throws, and modelDBInfoList[0] below would fail too.
                wherea = wherea + dbInfo.getCompareSqlString(lastDB) + " OR ";
            }
            wherea = wherea.Substring(0, wherea.LastIndexOf("OR"));

            
            string columnText = "";
            foreach (var dbInfo in modelDBInfoList)
            {
                columnText = columnText + dbInfo.getDisplaySql() + " , ";
            }
            // The comma cut works the same way, so the display columns become "c1 , c2 ".
            columnText = columnText.Substring(0, columnText.LastIndexOf(","));

            string sql = "";
            if (isGaoxiao)
            {
                // Only the first item's currentTable and lastTable are joined, as t1 and t2.
                // schoolinfo and regioninfo are comma-joined, with their conditions in the WHERE.
                sql = "SELECT s.XXDM,s.XXMC,s.DQDM,r.DQMC," + columnText + " " + "FROM " + modelDBInfoList[0].currentTable + " t1," + lastDB + ".dbo." + modelDBInfoList[0].lastTable + " t2,schoolinfo s,regioninfo r " + "WHERE ";
                if (dqdm == "00")
                {
                    // When t2.dwdm ends in 'X', STUFF replaces its eleventh character with 'F'
                    // before comparing it with t1.dwdm. An 11-character "ABCDEFGHIJX" therefore
                    // matches "ABCDEFGHIJF".
                    sql += " t1.dwdm = CASE RIGHT(t2.dwdm ,1) WHEN 'X' THEN STUFF(t2.dwdm,11,1,'F') ELSE t2.dwdm END ";//高职统计国家的时候会出现，把大学的统计表 拷贝到高职的统计表中，会有上一年数据。这时候要把这些数据过滤掉。考虑到以前的都符合85一致性校验的规则
                }
                else
                {
                    sql = sql + " t1.dqdm like '" + EscapeSql(dqdm) + "%' AND t1.dwdm = CASE RIGHT(t2.dwdm ,1) WHEN 'X' THEN STUFF(t2.dwdm,11,1,'F') ELSE t2.dwdm END ";
                }
                sql = sql + " AND (" + wherea + ") AND t1.dwdm = s.xxdm AND s.dqdm = r.dqdm ";
            }
            else
            {
                sql = "SELECT s.XXDM,s.XXMC,s.DQDM,r.DQMC," + columnText + " " + "FROM " + modelDBInfoList[0].currentTable + " t1," + lastDB + ".dbo." + modelDBInfoList[0].lastTable + " t2,schoolinfo s,regioninfo r " + "WHERE ";
                if (dqdm == "00")
                {
                    sql += " t1.dwdm = CASE RIGHT(t2.dwdm ,1) WHEN 'X' THEN STUFF(t2.dwdm,11,1,'F') ELSE t2.dwdm END ";//高职统计国家的时候会出现，把大学的统计表 拷贝到高职的统计表中，会有上一年数据。这时候要把这些数据过滤掉。考虑到以前的都符合85一致性校验的规则
                }
                else
                {
                    // For a code other than "00", rows are limited to t1.dqdm values starting with
                    // the given prefix. The prefix has its quotes doubled.
                    sql = sql + " t1.dqdm like '" + EscapeSql(dqdm) + "%' AND t1.dwdm = CASE RIGHT(t2.dwdm ,1) WHEN 'X' THEN STUFF(t2.dwdm,11,1,'F') ELSE t2.dwdm END ";
                }
                //(t1.zxxcfxxlb=0 or t1.xxlbdm = t1.zxxcfxxlb)除去兼办的数据
                sql = sql + " AND (t1.zxxcfxxlb = 0 or t1.xxlbdm = t1.zxxcfxxlb) AND (" + wherea + ") AND t1.dwdm = s.xxdm AND s.dqdm = r.dqdm ";
            }
            
            return sql;
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the region code stays inside its SQL literal. A null stays
            // null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
