/*
 * Builds MySQL query text that joins a current table with its counterpart in the lastDB database,
 * plus schoolinfo and regioninfo, and keeps rows where any of the per-item comparison clauses
 * holds. GetValidDWCount and GetValidDW both take the text from makeSql and wrap it, one in a row
 * count and one in a LIMIT page, so they count and page the same row set. Each ModelDBInfo adds
 * select columns and a comparison clause, and the first entry also supplies the two joined tables.
 * The list must therefore be non-empty. The isGaoxiao flag decides whether an extra school-type
 * filter applies.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Beldevo.Year_2017_Rep.Model._2015;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.sjdb
{
    public class MySqlDALSjdb : IDALSjdb
    {
     
        /// <summary>
        /// 没有xxlbdm 和 zxxcfxxlb一般都是高校，一般用这个方法
        /// </summary>
        /// <param name="modelDBInfoList"></param>
        /// <param name="lastDB"></param>
        /// <param name="curentDB"></param>
        public int GetValidDWCount(string dqdm,List<ModelDBInfo> modelDBInfoList, string lastDB, bool isGaoxiao, string curentDB)
        {
          
            // The rows counted here are the same rows that GetValidDW pages through for the same
            // arguments.
            string sql = makeSql(dqdm,modelDBInfoList, lastDB, isGaoxiao);
            
            // MySQL requires an alias on a derived table, hence ttt.
            sql = "select count(1) from ("+sql+") ttt";
            object obj = DataBaseHelper.ExecuteScalar(sql);
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// 没有xxlbdm 和 zxxcfxxlb一般都是高校，一般用这个方法
        /// </summary>
        /// <param name="modelDBInfoList"></param>
        /// <param name="lastDB"></param>
        /// <param name="curentDB"></param>
        public DataTable GetValidDW(string dqdm, List<ModelDBInfo> modelDBInfoList, string lastDB,int pageNo,int pageSize, bool isGaoxiao, string curentDB)
        {
            string sql = makeSql(dqdm, modelDBInfoList, lastDB, isGaoxiao);
            // pageNo is 1-based. For example, pageNo 3 with pageSize 20 gives "limit 40,20", which
            // returns rows 41 to 60.
            sql = string.Format("select ttt.* from (" + sql + ")  ttt limit {0},{1}",(pageNo-1)*pageSize,pageSize );
            return DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Prepares a value for use inside a single-quoted MySQL literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null)
            {
                return value;
            }
            // MySQL treats a backslash as an escape character inside string literals by default,
            // so it is doubled, and a single quote is doubled so it cannot end the literal.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private string makeSql(string dqdm, List<ModelDBInfo> modelDBInfoList, string lastDB, bool isGaoxiao)
        {
           #region current
           string selColumns2 = "";
           foreach (ModelDBInfo mt in modelDBInfoList)
           {
               selColumns2 = selColumns2 + "," + mt.getCurrentSqlString();
           }
            // Indexing the first entry throws on an empty list before any SQL is built.
            selColumns2 = "," + modelDBInfoList[0].currentTable + ".dwdm" + selColumns2;
            #endregion

            #region last
            string selColumns2Last = "";

            foreach (ModelDBInfo mt in modelDBInfoList)
            {
                selColumns2Last = selColumns2Last + "," + mt.getLastSqlString(lastDB);
            }
            selColumns2Last = "," + lastDB + "." + modelDBInfoList[0].lastTable + ".dwdm" + selColumns2Last;
            #endregion

            #region 联合两张表的表名
            string tables_union = "";
            foreach (ModelDBInfo mt in modelDBInfoList)
            {
                tables_union = tables_union + mt.currentTable + ",";
            }
            tables_union = tables_union.Substring(0, tables_union.LastIndexOf(","));
            #endregion



            #region last
            string tables_lastDB = "";
            foreach (ModelDBInfo mt in modelDBInfoList)
            {
                tables_lastDB = tables_lastDB + lastDB + "." + mt.lastTable + ",";
            }
            tables_lastDB = tables_lastDB.Substring(0, tables_lastDB.LastIndexOf(","));


            string selColumns2Last_exist = " " + modelDBInfoList[0].currentTable + ".dqdm like  '" + dqdm + "%'";

            selColumns2Last_exist = " " + modelDBInfoList[0].lastTable + ".dqdm like  '" + dqdm + "%'";
            




            // Joins every entry's comparison clause with OR, so a row matches when any one item
            // satisfies its comparison.
            string selColumns2Last_existsqlstr = "";
            foreach (ModelDBInfo mt in modelDBInfoList)
            {
                string templestr = mt.getCompareSqlString(lastDB);
                selColumns2Last_existsqlstr = selColumns2Last_existsqlstr + templestr + " OR ";
            }
            // Cutting at the last "OR" drops the trailing separator, so "a OR b OR " becomes "a OR
            // b ".
            selColumns2Last_existsqlstr = selColumns2Last_existsqlstr.Substring(0, selColumns2Last_existsqlstr.LastIndexOf("OR"));
            #endregion

            #region 组配字段
            string selColumnsCombin = "";
            foreach (ModelDBInfo mt in modelDBInfoList)
            {
                selColumnsCombin = selColumnsCombin + mt.getDisplaySql() + " , ";
            }
            // Cutting at the last comma drops the trailing " , ", leaving the display columns as
            // one comma-separated list.
            selColumnsCombin = selColumnsCombin.Substring(0, selColumnsCombin.LastIndexOf(","));
            #endregion

            #region 组配sql
            string sqlstr = "";
            if (isGaoxiao)
            {
                sqlstr = "SELECT s.XXDM,s.XXMC,s.DQDM,r.DQMC," + selColumnsCombin + " FROM " + modelDBInfoList[0].currentTable + " t1," + lastDB + "." + modelDBInfoList[0].lastTable + " t2,schoolinfo s,regioninfo r WHERE " ;

                // The code "00" applies no region prefix filter, so rows from every region are
                // included.
                if (dqdm == "00")
                {
                    // Current and last-year unit codes are matched by rewriting codes that end in
                    // X. For example, "1234567890X" becomes "1234567890F", while any other code is
                    // compared as it is.
                    sqlstr = sqlstr + " t1.dwdm = if (t2.dwdm like '%X',concat(left(t2.dwdm,10),'F'),t2.dwdm) ";
                }
                else
                {
                    // A prefix match, so dqdm "11" keeps every t1.dqdm that begins with "11".
                    sqlstr = sqlstr + " t1.dqdm like '" + EscapeLiteral(dqdm) + "%' AND t1.dwdm = if (t2.dwdm like '%X',concat(left(t2.dwdm,10),'F'),t2.dwdm) ";
                }
                sqlstr = sqlstr + " AND (" + selColumns2Last_existsqlstr + ") AND t1.dwdm = s.xxdm AND s.dqdm = r.dqdm ";


            }
            else
            {
                sqlstr = "SELECT s.XXDM,s.XXMC,s.DQDM,r.DQMC," + selColumnsCombin + " FROM " + modelDBInfoList[0].currentTable + " t1," + lastDB + "." + modelDBInfoList[0].lastTable + " t2,schoolinfo s,regioninfo r WHERE "  ;
              
                 if (dqdm == "00")
                {
                    sqlstr = sqlstr + " t1.dwdm = if (t2.dwdm like '%X',concat(left(t2.dwdm,10),'F'),t2.dwdm)";
                }
                else
                {
                    sqlstr = sqlstr + " t1.dqdm like '" + EscapeLiteral(dqdm) + "%' AND t1.dwdm = if (t2.dwdm like '%X',concat(left(t2.dwdm,10),'F'),t2.dwdm) ";
                }
                // Unlike the isGaoxiao branch, this keeps a row only when, in both years,
                // zxxcfxxlb is 0 or equals xxlbdm.
                sqlstr = sqlstr + " AND (t1.zxxcfxxlb = 0 or t1.xxlbdm = t1.zxxcfxxlb) AND (t2.zxxcfxxlb = 0 or t2.xxlbdm = t2.zxxcfxxlb) AND (" + selColumns2Last_existsqlstr + ") AND t1.dwdm = s.xxdm AND s.dqdm = r.dqdm ";
              
            }


            #endregion

            return sqlstr;
        
        }
    }
}
