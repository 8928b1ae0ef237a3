/*
 * Reads and writes the data-state records kept in jtable_data_state for schools and regions,
 * building every statement as SQL text and running it through SqlHelper.DataBaseHelper. The
 * private builders take a statement kind (0 for a count, 1 for rows, 2 for per-state sums) and a
 * filter type. They restrict results to a region-code prefix unless the code is "00". Row queries
 * are built without a leading SELECT and handed to the virtual paging hooks, which by default call
 * SqlStringHelper.BuildPageSql and which a SQL Server subclass overrides; GetModelJBLUZTinfo then
 * maps the rows by column position. Writes replace a school's state row by deleting it and
 * inserting a new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using IxvoLia.DataAccess.Helper;
using IxvoLia.Model;

namespace IxvoLia.DataAccess.Jblrzt
{
    public class MySqlDALJbluzt : IDALJblrzt
    {
        /// <summary>
        /// Receives the debug messages written by the batch update: a note on success, or the
        /// exception on failure.
        /// </summary>
        public log4net.ILog Loger = log4net.LogManager.GetLogger("MySqlDALJbluzt");

        /// <summary>
        /// Shared by all instances. It is held only while row-query text is built, never while a
        /// statement runs.
        /// </summary>
        private static object obj = new object();

        #region 基本态管理
        /// <summary>
        /// Returns the COUNT(1) of the region or school query for filter pType, or 0 when the
        /// scalar comes back null or DBNull. pDqdm is trimmed first, so it must not be null.
        /// </summary>
        public int GetCount(string pDqdm, bool pIsRegion, int pType)
        {
            pDqdm = pDqdm.Trim();
            string sqlString;
            if (pIsRegion)
            {
                sqlString = GetRegionSqlString(0, pDqdm, pType);
            }
            else
            {
                sqlString = GetSchoolSqlString(0, pDqdm, pType);
            }
            // This local obj hides the static lock field of the same name for the rest of the
            // method.
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// Maps each state bucket to its count. Key -1 holds rows with data (state or state sum
        /// above 0) and key 0 rows with no or zero state; for schools, keys 1, 2 and 3 hold rows
        /// with state 1, 2 and 3. A null sum becomes 0.
        /// </summary>
        public Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion)
        {
            pDqdm = pDqdm.Trim();
            Dictionary<int, long> dic = new Dictionary<int, long>();
            string sqlString;
            if (pIsRegion)
            {
                sqlString = GetRegionSqlString(2, pDqdm, 0);
            }
            else
            {
                sqlString = GetSchoolSqlString(2, pDqdm, 0);
            }
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sqlString))
            {
                while (reader.Read())
                {
                    // The region sums query yields two columns (Have, NoData) and the school one
                    // yields five. Neither query groups, so there is a single row and each key is
                    // added once.
                    if (reader.FieldCount == 2)
                    {
                        dic.Add(-1, reader[0] == DBNull.Value ? 0 : reader.GetInt32(0));
                        dic.Add(0, reader[1] == DBNull.Value ? 0 : reader.GetInt32(1));
                    }
                    else
                    {
                        dic.Add(-1, reader[0] == DBNull.Value ? 0 : reader.GetInt32(0));
                        dic.Add(0, reader[1] == DBNull.Value ? 0 : reader.GetInt32(1));
                        dic.Add(1, reader[2] == DBNull.Value ? 0 : reader.GetInt32(2));
                        dic.Add(2, reader[3] == DBNull.Value ? 0 : reader.GetInt32(3));
                        dic.Add(3, reader[4] == DBNull.Value ? 0 : reader.GetInt32(4));
                    }
                }
            }
            return dic;
        }

        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder)
        {
            pDqdm = pDqdm.Trim();
            // Sort inputs are reduced to a plain identifier and ASC/DESC here, before they reach
            // the paging hooks, which place them directly into the SQL.
            pSortColumn = SqlStringHelper.SafeSortColumn(pSortColumn);
            pSortOrder = SqlStringHelper.SafeSortOrder(pSortOrder);
            string sqlString = "";
            // The lock covers only the string building; the query itself runs afterwards,
            // unlocked, in GetModelJBLUZTinfo.
            lock (obj)
            {
                if (pIsRegion)
                {
                    sqlString = GetRegionSqlString(1, pDqdm, pType, pStartIndex, pCount, pSortColumn, pSortOrder);
                }
                else
                {
                    sqlString = GetSchoolSqlString(1, pDqdm, pType, pStartIndex, pCount, pSortColumn, pSortOrder);
                }
            }
            return GetModelJBLUZTinfo(pIsRegion, sqlString);
        }

        /// <summary>
        /// Counts schools with ZXXLB below 2 and an existing region whose state row is missing or
        /// holds 0 or 3, and whose code ends in Z, X, J or C.
        /// </summary>
        public int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm)
        {
            pDqdm = pDqdm.Trim();
            string sqlString = "";            
            sqlString = string.Format("SELECT COUNT(1)   FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM LEFT JOIN lsgxdminfo AS li ON si.LSGXDM=li.LSGXDM LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM WHERE ri.DQDM IS NOT NULL AND si.ZXXLB<2 AND (s.State=0 OR s.State IS NULL OR s.State=3) AND (si.XXDM LIKE'%Z' OR si.XXDM LIKE'%X' OR si.XXDM LIKE'%J' OR si.XXDM LIKE'%C')  ");
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// Returns the same schools as the count above, in the school column layout, ordered by the
        /// sanitized column and direction. Both must stay non-empty after sanitizing for the ORDER
        /// BY clause to be complete.
        /// </summary>
        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfosByZDYschoolnodata(string pDqdm, string pSortColumn, string pSortOrder)
        {
            pDqdm = pDqdm.Trim();
            pSortColumn = SqlStringHelper.SafeSortColumn(pSortColumn);
            pSortOrder = SqlStringHelper.SafeSortOrder(pSortOrder);
            string sqlString = "";
            lock (obj)
            {               
                 sqlString = string.Format(@"SELECT  ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, si.XXLBDM, xi.XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, s.State, s.NullDescription, si.SYQK, si.LSGXDM,li.LSGXMC FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM LEFT JOIN lsgxdminfo AS li ON si.LSGXDM=li.LSGXDM LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM WHERE ri.DQDM IS NOT NULL AND si.ZXXLB<2 AND (s.State=0 OR s.State IS NULL  OR s.State=3) AND (si.XXDM LIKE'%Z' OR si.XXDM LIKE'%X' OR si.XXDM LIKE'%J' OR si.XXDM LIKE'%C') ORDER BY {0} {1} ",pSortColumn,pSortOrder);
            }
            // Passing false makes the mapper read column 12 as a school State and fill SYQK from
            // column 14.
            return GetModelJBLUZTinfo(false, sqlString);
        }

        /// <summary>
        /// Reads the 17 columns purely by position, so every select list that feeds it (region,
        /// school and the SQL Server wrappers) must keep the same column order. Each DBNull text
        /// column becomes an empty string.
        /// </summary>
        private static ObservableCollection<ModelJBLUZTinfo> GetModelJBLUZTinfo(bool pIsRegion, string sqlString)
        {
            ObservableCollection<ModelJBLUZTinfo> ocModelJBLUZTinfo = new ObservableCollection<ModelJBLUZTinfo>();
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sqlString))
            {
                while (reader.Read())
                {
                    long sjzt;
                    string syqk;
                    // Region rows carry SJZT, a SUM, which is read as Int32, and their SYQK is
                    // left empty. School rows carry State, read as Int16, and SYQK turned into
                    // text; DBNull gives 0 or an empty string.
                    if (pIsRegion)
                    {
                        sjzt = reader[12] == DBNull.Value ? 0 : reader.GetInt32(12);
                        syqk = string.Empty;
                    }
                    else
                    {
                        sjzt = reader[12] != DBNull.Value ? reader.GetInt16(12) : 0;
                        syqk = reader[14] == DBNull.Value ? string.Empty : reader.GetInt16(14).ToString();
                    }
                    ocModelJBLUZTinfo.Add(new ModelJBLUZTinfo
                    {
                        AreaCode = reader[0] == DBNull.Value ? string.Empty : reader[0].ToString(),
                        AreaName = reader[1] == DBNull.Value ? string.Empty : reader[1].ToString(),
                        SchoolCode=reader[2] == DBNull.Value ? string.Empty : reader[2].ToString(),
                        SchoolName = reader[3] == DBNull.Value ? string.Empty : reader[3].ToString(),
                        XXLBDM = reader[4] == DBNull.Value ? string.Empty : reader[4].ToString(),
                        SchoolType = reader[5] == DBNull.Value ? string.Empty : reader[5].ToString(),
                        XingZheng = reader[6] == DBNull.Value ? string.Empty : reader[6].ToString(),
                        JingJi = reader[7] == DBNull.Value ? string.Empty : reader[7].ToString(),
                        BianJing = reader[8] == DBNull.Value ? string.Empty : reader[8].ToString(),
                        ShaoXiao = reader[9] == DBNull.Value ? string.Empty : reader[9].ToString(),
                        GeMing = reader[10] == DBNull.Value ? string.Empty : reader[10].ToString(),
                        LianPian = reader[11] == DBNull.Value ? string.Empty : reader[11].ToString(),
                        SJZT = sjzt,
                        NullsDesc= reader[13] == DBNull.Value ? string.Empty : reader[13].ToString(),
                        SYQK = syqk,
                        LSGXDM = reader[15] == DBNull.Value ? string.Empty : reader[15].ToString(),
                        LSGXMC = reader[16] == DBNull.Value ? string.Empty : reader[16].ToString(),
                    });
                }
            }
            return ocModelJBLUZTinfo;
        }

        #endregion

        #region 数据录入
        /// <summary>
        /// Sends the delete-and-insert text from GetUpdateSqlString in one call. Success means the
        /// provider returned a positive affected-row count.
        /// </summary>
        public bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo)
        {
            string sqlString = GetUpdateSqlString(pModelJbluztInfo);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlString) > 0;
        }

        /// <summary>
        /// Marks many schools with state 3 and the given description inside one transaction. Codes
        /// come from pCodeLst when given, as two parallel lists (school codes, region codes), and
        /// otherwise from GetBatchUpdateSchoolCode for pDqdm and pType. Any exception rolls back
        /// the statements already run and yields false; with no matching codes, no statement runs
        /// and the result is true.
        /// </summary>
        public bool BatchUpdateModelJbluztInfo(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {
            pDqdm = pDqdm.Trim();
            List<string> sqlString = GetBatchUpdateSqlString(pDqdm, pType, pNullDesc, pCodeLst);
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                // A pooled connection may already be open, so Open is called only when it is not.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var sql in sqlString)
                        {
                            // Statements run in list order, so each chunk's delete of existing
                            // rows runs before its insert.
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, sql, null);
                        }
                        tran.Commit();
                        Loger.Debug("数据插入正式库完成");
                    }
                    catch (Exception e)
                    {
                        tran.Rollback();
                        tran.Dispose();
                        conn.Close();
                        Loger.Debug(e);
                        return false;
                    }

                }
            }

            return true;
        }

        #endregion

        #region 拼接查询语句
        /// <summary>
        /// Builds two statements separated by a semicolon: delete any state row for the school,
        /// then insert a fresh one.
        /// </summary>
        private string GetUpdateSqlString(ModelJBLUZTinfo pModelJbluztInfo)
        {
            StringBuilder sqlString = new StringBuilder();
            //删除重复数据
            sqlString.AppendFormat("delete from jtable_data_state where DWDM='{0}';", SqlStringHelper.EscapeLiteral(pModelJbluztInfo.SchoolCode));
            //修改数据状态
            sqlString.Append("INSERT INTO jtable_data_state ");
            // The INSERT has no column list, so the values must follow the table's column order:
            // school code, 0, area code, SJZT, 1, description, 0, four single-space fields, and
            // the current local time as yyyy-MM-dd HH:mm:ss.
            sqlString.Append("VALUES('" + SqlStringHelper.EscapeLiteral(pModelJbluztInfo.SchoolCode) + "', 0, '" + SqlStringHelper.EscapeLiteral(pModelJbluztInfo.AreaCode) + "', "+pModelJbluztInfo.SJZT+", 1, '" + SqlStringHelper.EscapeLiteral(pModelJbluztInfo.NullsDesc) + "', 0, ' ', ' ', ' ', ' ', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ");
            return sqlString.ToString();
        }

        /// <summary>
        /// Splits the codes into chunks of 200 and emits, for each chunk, a DELETE with an IN list
        /// followed by one multi-row INSERT with state 3. For example, 450 codes give chunks of
        /// 200, 200 and 50, and so six statements. codeLst[1] is read by the same index as
        /// codeLst[0], so it must be at least as long.
        /// </summary>
        private List<string> GetBatchUpdateSqlString(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {
            pDqdm = pDqdm.Trim();
            List<string> sqlStringLst = new List<string>();
            List<string>[] codeLst = pCodeLst ?? GetBatchUpdateSchoolCode(pDqdm, pType);
            int batch = 200;
            int count = codeLst[0].Count;
            for (int i = 0; i < count; i += batch)
            {
                StringBuilder jdSb = new StringBuilder();
                StringBuilder sqlString = new StringBuilder();
                sqlString.Append("delete from jtable_data_state where DWDM in (");
                jdSb.Append("INSERT INTO jtable_data_state ");
                jdSb.Append("VALUES ");
                // Each item is appended with a trailing ", " separator.
                for (int j = i; j < i + batch && j < count; j++)
                {
                    sqlString.Append("'" + SqlStringHelper.EscapeLiteral(codeLst[0][j]) + "', ");
                    jdSb.Append("('" + SqlStringHelper.EscapeLiteral(codeLst[0][j]) + "', 0, '" + SqlStringHelper.EscapeLiteral(codeLst[1][j]) + "', 3, 1, '" + SqlStringHelper.EscapeLiteral(pNullDesc) + "', 0, ' ', ' ', ' ', ' ', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'), ");
                }
                // Removes the last item's trailing comma and space. LastIndexOf finds that
                // separator because it was appended after the final item, even when a code itself
                // contains a comma.
                sqlString.Remove(sqlString.ToString().LastIndexOf(','), 2);
                sqlString.Append(" );");
                // The insert gets the same trim but no closing semicolon, since each statement is
                // executed on its own.
                jdSb.Remove(jdSb.ToString().LastIndexOf(','), 2);
                sqlStringLst.Add(sqlString.ToString());
                sqlStringLst.Add(jdSb.ToString());
            }
            return sqlStringLst;
        }

        /// <summary>
        /// Returns two parallel lists, school codes at index 0 and their region codes at index 1,
        /// skipping rows whose school code is DBNull.
        /// </summary>
        private List<string>[] GetBatchUpdateSchoolCode(string pDqdm, int pType)
        {
            pDqdm = pDqdm.Trim();
            List<string> xydmLst = new List<string>();
            List<string> dqdmLst = new List<string>();
            string sqlString = GetBatchUpdateSchoolCodeSqlString(pDqdm, pType);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sqlString))
            {
                while (reader.Read())
                {
                    if (reader[0] != DBNull.Value)
                    {
                        xydmLst.Add(reader.GetString(0));
                        dqdmLst.Add(reader.GetString(1));
                    }
                }
            }
            return new List<string>[] {xydmLst, dqdmLst};
        }

        /// <summary>
        /// Selects the school and region codes for the batch update. Type 2 keeps schools with no
        /// state row or state 0, type 5 those with state 3, and any other type applies no state
        /// filter.
        /// </summary>
        private string GetBatchUpdateSchoolCodeSqlString(string pDqdm, int pType)
        {
            pDqdm = pDqdm.Trim();
            StringBuilder stringbuilder = new StringBuilder();
            stringbuilder.Append("SELECT si.XXDM, si.DQDM ");
            // The prefix sits in the LEFT JOIN condition, so schools outside it get a null ri.DQDM
            // and are removed by the WHERE; together they act as a filter. "00" drops the prefix.
            stringbuilder.Append("FROM schoolinfo AS si LEFT JOIN regioninfo AS ri ON si.DQDM=ri.DQDM" + (pDqdm == "00" ? "" : " AND  si.DQDM LIKE '"+SqlStringHelper.EscapeLiteral(pDqdm)+"%'")+" ");
            stringbuilder.Append("LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM ");
            stringbuilder.Append("LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM ");
            stringbuilder.Append("WHERE ri.DQDM IS NOT NULL ");
            switch (pType)
            {
                //data 没有数据的
                case 2:
                    stringbuilder.Append("AND (s.State=0 OR s.State IS NULL) ");
                    break;
                //data 已忽略
                case 5:
                    stringbuilder.Append("AND s.State=3 ");
                    break;
            }
            return stringbuilder.ToString();
        }

        /// <summary>
        /// Builds region SQL of kind pSqlType over regions whose levelNum is not 3. The temp
        /// subquery sums every state row whose DWDM equals the region code into SJZT, so a region
        /// with no such row has a null SJZT. Kind 1 begins with the bare column list and no SELECT,
        /// which the paging hook supplies.
        /// </summary>
        private string GetRegionSqlString(int pSqlType, string pDqdm, int pType, int pStartIndex = 0, int pCount = 0, string pSortColumn = "", string pSortOrder = "")
        {
            StringBuilder stringbuilder = new StringBuilder();
            switch(pSqlType)
            {
                //获取数量
                case 0:stringbuilder.Append("SELECT COUNT(1) "); break;
                //获取数据
                case 1: stringbuilder.Append(" ri.DQDM, ri.DQMC, '' AS XXDM, '' AS XXMC, '' AS XXLBDM, '' AS XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, temp.SJZT, '' AS NullDescription, '' AS SYQK, '' AS LSGXDM , '' AS LSGXMC  "); break;
                //获取数量列表
                case 2: stringbuilder.Append("SELECT ");
                    stringbuilder.Append("SUM(CASE WHEN temp.SJZT>0 THEN 1 ELSE 0 END) AS Have, ");
                    stringbuilder.Append("SUM(CASE WHEN temp.SJZT=0 OR temp.SJZT IS NULL THEN 1 ELSE 0 END) AS NoData ");break;
            }
            //获取查询条件语句
            stringbuilder.Append("FROM  regioninfo AS ri ");
            stringbuilder.Append("LEFT JOIN ");
            stringbuilder.Append("(SELECT r.DQDM AS DQDM, SUM(s.State) AS SJZT ");
            stringbuilder.Append("FROM  regioninfo AS r ");
            stringbuilder.Append("LEFT JOIN jtable_data_state AS s ON r.DQDM=s.DWDM ");
            stringbuilder.Append("GROUP BY r.DQDM) AS temp ");
            stringbuilder.Append("ON ri.DQDM=temp.DQDM ");
            // For pDqdm "1301" this gives ri.DQDM LIKE '1301%', which matches that region and
            // every code that starts with it. "00" applies only the level test.
            stringbuilder.Append("WHERE "+(pDqdm=="00"?" levelNum<>3 ":" ri.DQDM LIKE '"+SqlStringHelper.EscapeLiteral(pDqdm)+"%' AND levelNum<>3 "));
            // Type 1 keeps regions with a positive sum, 2 those with a zero or null sum, and 3
            // those whose sum is exactly 1. Type 0 or any other value adds no filter.
            switch (pType)
            {               
                case 1:
                    stringbuilder.Append("AND SJZT > 0 ");
                    break;
                case 2:
                    stringbuilder.Append("AND (SJZT = 0 OR SJZT IS NULL) ");
                    break;
                case 3:
                    stringbuilder.Append("AND SJZT=1 ");
                    break;
                //全部数据
                case 0: break;
            }
            // Only row queries are paged and given their SELECT; count and sums queries already
            // start with SELECT.
            if (pSqlType == 1)
            {
                BuildRegionPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, stringbuilder);
            }
            return stringbuilder.ToString();
        }

        /// <summary>
        /// Same shape as the region builder, but per school: schools with ZXXLB below 2 whose
        /// region exists and matches the prefix, joined to their school type, LSGXDM name and state
        /// row.
        /// </summary>
        private string GetSchoolSqlString(int pSqlType, string pDqdm, int pType, int pStartIndex = 0, int pCount = 0, string pSortColumn = "", string pSortOrder = "")
        {
            StringBuilder stringbuilder = new StringBuilder();
            switch(pSqlType)
            {
                //获取数量
                case 0:stringbuilder.Append("SELECT COUNT(1) "); break;
                //获取数据
                case 1: stringbuilder.Append(" ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, si.XXLBDM, xi.XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, s.State, s.NullDescription, si.SYQK, si.LSGXDM,li.LSGXMC "); break;
                //获取数量列表
                case 2: stringbuilder.Append("SELECT ");
                                      stringbuilder.Append("SUM(CASE WHEN s.State>0 THEN 1 ELSE 0 END) AS Have, ");
                                      stringbuilder.Append("SUM(CASE WHEN s.State=0 OR s.State IS NULL THEN 1 ELSE 0 END) AS NoData, ");
                                      stringbuilder.Append("SUM(CASE WHEN s.State=1 THEN 1 ELSE 0 END) AS Temp, ");
                                      stringbuilder.Append("SUM(CASE WHEN s.State=2 THEN 1 ELSE 0 END) AS CheckData, ");
                                      stringbuilder.Append("SUM(CASE WHEN s.State=3 THEN 1 ELSE 0 END) AS NoNeed ");break;
            }
            //获取查询条件
            stringbuilder.Append("FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM" + (pDqdm == "00" ? "" : " AND  si.DQDM LIKE '" + SqlStringHelper.EscapeLiteral(pDqdm) + "%'") + " ");
            stringbuilder.Append("LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM ");
            stringbuilder.Append("LEFT JOIN lsgxdminfo AS li ON si.LSGXDM=li.LSGXDM ");
            stringbuilder.Append("LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM ");
            stringbuilder.Append("WHERE ri.DQDM IS NOT NULL AND si.ZXXLB<2 ");
            // Types 1–5 select state above 0, missing or 0, 1, 2 and 3 respectively; these match
            // the buckets counted by kind 2.
            switch (pType)
            {               
                case 1:
                    stringbuilder.Append("AND s.State>0 ");
                    break;
                case 2:
                    stringbuilder.Append("AND (s.State=0 OR s.State IS NULL) ");
                    break;
                case 3:
                    stringbuilder.Append("AND s.State=1 ");
                    break;
                case 4:
                    stringbuilder.Append("AND s.State=2 ");
                    break;
                case 5:
                    stringbuilder.Append("AND s.State=3 ");
                    break;
                case 0: break;
            }
            if (pSqlType == 1)
            {
                BuildSchoolPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, stringbuilder);
            }
            return stringbuilder.ToString();
        }
        #endregion

        /// <summary>
        /// Paging hooks for row queries. The default defers to the database-specific helper, and
        /// the SQL Server subclass replaces both.
        /// </summary>
        protected virtual void BuildRegionPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            SqlStringHelper.BuildPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
        }

        protected virtual void BuildSchoolPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            SqlStringHelper.BuildPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
        }
    }
}
