/*
 * Reads and writes the reporting state of schools and regions, which is stored as rows in
 * jtable_data_state keyed by DWDM. GetRegionSqlString and GetSchoolSqlString build every read
 * query as text. pSqlType selects a count (0), a detail page (1) or status tallies (2), and pType
 * adds a state filter. For detail queries the column list carries no SELECT keyword, because the
 * virtual paging hooks pass it to SqlStringHelper.BuildPageSql, which adds SELECT, sorting and
 * paging. Writes delete a school's state row and then insert a new one. The batch form works in
 * chunks of 200 codes inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using log4net;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.DataAccess.Helper;
using MySql.Data.MySqlClient;
using Beldevo.Model.Enums;

namespace Beldevo.DataAccess.Jblrzt
{
    public class MySqlDALJbluzt : IDALJblrzt
    {
        public ILog Loger = LogManager.GetLogger("MySqlDALJbluzt");
        /// <summary>
        /// This object is static, so the lock in GetModelJbluztInfos covers every instance, and it
        /// is held only while the query text is built.
        /// </summary>
        private static object obj = new object();

        public int GetCount(string pDqdm,bool pIsRegion,int pType)
        {
            // Calling Trim means pDqdm must not be null. The value "00" stands for all areas; any
            // other value is matched as a prefix of area codes.
            pDqdm = pDqdm.Trim();
            string sql = pIsRegion ? GetRegionSqlString(0, pDqdm, pType) : GetSchoolSqlString(0, pDqdm, pType);
            object o = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            // A missing result or a NULL from the database counts as zero.
            if (o != null && o != DBNull.Value)
            {
                return Convert.ToInt32(o);
            }
            return 0;
        }

        public Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion)
        {
            pDqdm = pDqdm.Trim();
            Dictionary<int, long> dic = new Dictionary<int, long>();
            // pType is 0 here, so no state filter is applied and the tallies cover every row in
            // the area.
            string sql = pIsRegion ? GetRegionSqlString(2, pDqdm, 0) : GetSchoolSqlString(2, pDqdm, 0);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                   
                    // The region query returns two sums and the school query returns five. Keys -1
                    // and 0 mean "has state" and "no state". Keys 1 to 3 count state values 1, 2
                    // and 3. The aggregate yields one row, so each key is added once. SUM over no
                    // rows gives NULL, which is stored as 0.
                    if(dr.FieldCount==2)
                    {
                        dic.Add(-1, dr[0] == DBNull.Value ? 0 : dr.GetInt32(0));
                        dic.Add(0, dr[1] == DBNull.Value ? 0 : dr.GetInt32(1));
                    }
                    else
                    {
                        dic.Add(-1, dr[0] == DBNull.Value ? 0 : dr.GetInt32(0));
                        dic.Add(0, dr[1] == DBNull.Value ? 0 : dr.GetInt32(1));
                        dic.Add(1, dr[2] == DBNull.Value ? 0 : dr.GetInt32(2));
                        dic.Add(2, dr[3] == DBNull.Value ? 0 : dr.GetInt32(3));
                        dic.Add(3, dr[4] == DBNull.Value ? 0 : dr.GetInt32(4));
                    }
                }
            }
            return dic;
        }

        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder)
        {
            pDqdm = pDqdm.Trim();
            ObservableCollection<ModelJBLUZTinfo> modelJbluztInfoLst = new ObservableCollection<ModelJBLUZTinfo>();
            string sql = "";
            lock (obj)
            {
                // Both detail queries return 17 columns in the same order, so the ordinals read
                // below depend on the case-1 column lists and must change if those lists change.
                sql = pIsRegion ? GetRegionSqlString(1, pDqdm, pType, pStartIndex, pCount, pSortColumn, pSortOrder) : GetSchoolSqlString(1, pDqdm, pType, pStartIndex, pCount, pSortColumn, pSortOrder);
            }
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    long sjzt;
                    string syqk;
                    // In region rows, column 12 is a sum of state values and is read as Int32. In
                    // school rows it is the single State value, read as a byte. Region rows have
                    // no SYQK value, so it is set empty.
                    if (pIsRegion)
                    {
                        sjzt = dr[12] == DBNull.Value ? 0 : dr.GetInt32(12);
                        syqk = string.Empty;
                    }
                    else
                    {
                        sjzt = dr[12] == DBNull.Value ? 0 : dr.GetByte(12);
                        syqk = dr[14] == DBNull.Value ? string.Empty : dr.GetByte(14).ToString();
                    }
                    modelJbluztInfoLst.Add(new ModelJBLUZTinfo()
                    {
                        AreaCode = dr[0] == DBNull.Value ? string.Empty : dr[0].ToString(),           //DQDM
                        AreaName = dr[1] == DBNull.Value ? string.Empty : dr[1].ToString(),           //DQMC
                        SchoolCode = dr[2] == DBNull.Value ? string.Empty : dr[2].ToString(),              //XXDM
                        SchoolName = dr[3] == DBNull.Value ? string.Empty : dr[3].ToString(),              //XXMC
                        XXLBDM = dr[4] == DBNull.Value ? string.Empty : dr[4].ToString(),                 //XXLBDM
                        SchoolType = dr[5] == DBNull.Value ? string.Empty : dr[5].ToString(),             //XXLBMC
                        XingZheng = dr[6] == DBNull.Value ? string.Empty : dr[6].ToString(),              //XZQH
                        JingJi = dr[7] == DBNull.Value ? string.Empty : dr[7].ToString(),                 //JJSX
                        BianJing = dr[8] == DBNull.Value ? string.Empty : dr[8].ToString(),               //BJSX
                        ShaoXiao = dr[9] == DBNull.Value ? string.Empty : dr[9].ToString(),               //SXMZ
                        GeMing = dr[10] == DBNull.Value ? string.Empty : dr[10].ToString(),                //GMLQ
                        LianPian = dr[11] == DBNull.Value ? string.Empty : dr[11].ToString(),              //LPTK
                        SJZT = sjzt,
                        NullsDesc = dr[13] == DBNull.Value ? string.Empty : dr[13].ToString(),       //NullDescription 
                        SYQK = syqk,                                                                            //SYQK
                        LSGXDM = dr[15] == DBNull.Value ? string.Empty : dr[15].ToString(),         //隶属关系代码
                        LSGXMC = dr[16] == DBNull.Value ? string.Empty : dr[16].ToString(),                       //隶属关系名称
                    });
                }
            }
            return modelJbluztInfoLst;
        }

        public bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo)
        {
            string sql = GetUpdateSqlString(pModelJbluztInfo);
            // The delete and the insert go out as one command separated by a semicolon. The result
            // is true when at least one row is affected.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sql) > 0;
        }

        public bool BatchUpdateModelJbluztInfo(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {
            pDqdm = pDqdm.Trim();
            // When pCodeLst is null, the codes are looked up from the database using pDqdm and
            // pType.
            List<string> sqlLst = GetBatchUpdateSqlString(pDqdm, pType, pNullDesc, pCodeLst);
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // Every chunk runs inside this one transaction, so either all the deletes and
                // inserts take effect or none do.
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string str in sqlLst)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, str);
                        }
                        trans.Commit();
                        Loger.Debug("数据插入正式库完成");
                    }
                    catch (Exception ex)
                    {
                        // On any failure the whole batch is rolled back, the exception is logged
                        // and false is returned. An empty statement list commits nothing and
                        // returns true.
                        trans.Rollback();
                        trans.Dispose();
                        conn.Close();
                        Loger.Debug(ex);
                        return false;
                    }
                }
            }
            return true;
        }

        private string GetUpdateSqlString(ModelJBLUZTinfo pModelJbluztInfo)
        {
            StringBuilder sqlString = new StringBuilder();
            sqlString.AppendFormat(
                  "delete from jtable_data_state where DWDM='{0}';"
                , SqlStringHelper.EscapeValue(pModelJbluztInfo.SchoolCode)
            );
            sqlString.Append("INSERT INTO jtable_data_state ");
            // VALUES is positional, so these twelve values must stay in the table's column order.
            // The timestamp is the local time when the text is built.
            sqlString.Append("VALUES('" + SqlStringHelper.EscapeValue(pModelJbluztInfo.SchoolCode) + "', 0, '" + SqlStringHelper.EscapeValue(pModelJbluztInfo.AreaCode) + "', " + pModelJbluztInfo.SJZT + ", 1, '" + SqlStringHelper.EscapeValue(pModelJbluztInfo.NullsDesc) + "', 0, ' ', ' ', ' ', ' ', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ");
            return sqlString.ToString();
        }

        private List<string> GetBatchUpdateSqlString(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {
            pDqdm = pDqdm.Trim();
            List<string> sqlLst = new List<string>();
            // codeLst[0] holds school codes and codeLst[1] holds their area codes, matched by
            // index, so both lists must be the same length.
            List<string>[] codeLst = pCodeLst ?? GetBatchUpdateSchoolCode(pDqdm, pType);
            int step = 200;
            int total = codeLst[0].Count;
            // The codes are split into chunks of 200. For example, 450 codes give ranges 0–199,
            // 200–399 and 400–449, which is three delete statements and three insert statements.
            // With no codes the loop never runs and the list is empty.
            for (int i = 0; i < total; i += step)
            {
                StringBuilder sb = new StringBuilder();
                StringBuilder sb1 = new StringBuilder();
                sb1.Append("delete from jtable_data_state where DWDM in (");
                sb.Append("INSERT INTO jtable_data_state ");
                sb.Append("VALUES ");
                for (int j = i; j < i + step && j < total; j++)
                {
                    sb1.Append("'" + SqlStringHelper.EscapeValue(codeLst[0][j]) + "', ");
                    // Every row written gets state 3 and the same pNullDesc text.
                    sb.Append("('" + SqlStringHelper.EscapeValue(codeLst[0][j]) + "', 0, '" + SqlStringHelper.EscapeValue(codeLst[1][j]) + "', 3, 1, '" + SqlStringHelper.EscapeValue(pNullDesc) + "', 0, ' ', ' ', ' ', ' ', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'), ");
                }
                // LastIndexOf finds the comma that ends the final item. Removing two characters
                // takes out that comma and its trailing space before the list is closed.
                sb1.Remove(sb1.ToString().LastIndexOf(','), 2);
                sb1.Append(" );");
                sb.Remove(sb.ToString().LastIndexOf(','), 2);

                // Each chunk's delete is added before its insert, so the statements run in that
                // order inside the transaction.
                sqlLst.Add(sb1.ToString());
                sqlLst.Add(sb.ToString());
            }
            return sqlLst;
        }

        private List<string>[] GetBatchUpdateSchoolCode(string pDqdm, int pType)
        {
            pDqdm = pDqdm.Trim();
            List<string> lst = new List<string>();
            List<string> lst1 = new List<string>();
            string str = GetBatchUpdateSchoolCodeSqlString(pDqdm, pType);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(str))
            {
                while (dr.Read())
                {
                    // Rows with a NULL school code are skipped in both lists, which keeps the two
                    // lists aligned by index.
                    if (dr[0] != DBNull.Value)
                    {
                        lst.Add(dr.GetString(0));
                        lst1.Add(dr.GetString(1));
                    }
                }
            }
            return new List<string>[] { lst, lst1 };
        }

        private string GetBatchUpdateSchoolCodeSqlString(string pDqdm, int pType)
        {
            pDqdm = pDqdm.Trim();
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("SELECT si.XXDM, si.DQDM ");

            // The area-prefix test sits in the join condition, so a school outside the prefix gets
            // a NULL region and is then removed by the ri.DQDM IS NOT NULL test.
            sqlString.Append("FROM schoolinfo AS si LEFT JOIN regioninfo AS ri ON si.DQDM=ri.DQDM" + (pDqdm == "00" ? "" : " AND  si.DQDM LIKE '" + SqlStringHelper.EscapeValue(pDqdm) + "%'") + " ");

            sqlString.Append("LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM ");

            sqlString.Append("LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM ");

            sqlString.Append("WHERE ri.DQDM IS NOT NULL ");
            // Only pType 2 (state 0 or no state row) and pType 5 (state 3) add a filter. Any other
            // value selects every school in the area.
            switch (pType)
            {
                case 2:
                    sqlString.Append("AND (s.State=0 OR s.State IS NULL) ");
                    break;
                case 5:
                    sqlString.Append("AND s.State=3 ");
                    break;
            }
            return sqlString.ToString();
        }

        private string GetRegionSqlString(int pSqlType, string pDqdm, int pType, int pStartIndex = 0, int pCount = 0, string pSortColumn = "", string pSortOrder = "")
        {
            StringBuilder sqlString = new StringBuilder();
            switch (pSqlType)
            {
                case 0://统计数量                
                    sqlString.Append("SELECT COUNT(1) ");
                    break;
                case 1:// 数据详细信息
                    // This column list has no SELECT keyword because BuildRegionPageSql adds it.
                    // Its 17 columns line up with the school list, using empty strings for the
                    // school-only columns.
                    sqlString.Append(" ri.DQDM, ri.DQMC, '' AS XXDM, '' AS XXMC, '' AS XXLBDM, '' AS XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, temp.SJZT, '' AS NullDescription, '' AS SYQK, '' AS LSGXDM , '' AS LSGXMC  ");
                    break;
                case 2: // 获取各联审状态数量，有数据，无数据
                    sqlString.Append("SELECT ");
                    sqlString.Append("SUM(CASE WHEN temp.SJZT>0 THEN 1 ELSE 0 END) AS Have, ");
                    sqlString.Append("SUM(CASE WHEN temp.SJZT=0 OR temp.SJZT IS NULL THEN 1 ELSE 0 END) AS NoData ");
                    break;
            }
            sqlString.Append("FROM  regioninfo AS ri ");

            sqlString.Append("LEFT JOIN ");
            // For each region, the subquery sums the State values of state rows whose DWDM equals
            // the region code. A region with no such rows gets NULL.
            sqlString.Append("(SELECT r.DQDM AS DQDM, SUM(s.State) AS SJZT ");  //联审状态
            sqlString.Append("FROM  regioninfo AS r ");
            sqlString.Append("LEFT JOIN jtable_data_state AS s ON r.DQDM=s.DWDM ");
            sqlString.Append("GROUP BY r.DQDM) AS temp ");
            sqlString.Append("ON ri.DQDM=temp.DQDM ");


            // Regions with levelNum 3 are always excluded. When the area code is not "00", it is
            // also matched as a prefix.
            sqlString.Append("WHERE " + (pDqdm == "00" ? " levelNum<>3 " : " ri.DQDM LIKE '" + SqlStringHelper.EscapeValue(pDqdm) + "%' AND levelNum<>3 "));
            // SJZT here refers to the summed value from the subquery, so "reported" means a sum
            // above zero.
            switch (pType)
            {
                case 1:// 上报
                    sqlString.Append("AND SJZT > 0 ");
                    break;
                case 2://未上报
                    sqlString.Append("AND (SJZT = 0 OR SJZT IS NULL) ");
                    break;
                case 0:
                    break;
            }
            if (pSqlType == 1)
            {
                BuildRegionPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, sqlString);
            }
            return sqlString.ToString();
        }

        private string GetSchoolSqlString(int pSqlType, string pDqdm, int pType, int pStartIndex = 0, int pCount = 0, string pSortColumn = "", string pSortOrder = "")
        {
            StringBuilder sqlString = new StringBuilder();
            switch (pSqlType)
            {
                case 0://统计数量                
                    sqlString.Append("SELECT COUNT(1) ");
                    break;
                case 1:// 数据详细信息
                    sqlString.Append(" ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, si.XXLBDM, xi.XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, s.State, s.NullDescription, si.SYQK, si.LSGXDM,li.LSGXMC ");
                    break;
                case 2: // 获取各联审状态数量
                    sqlString.Append("SELECT ");
                    sqlString.Append("SUM(CASE WHEN s.State>0 THEN 1 ELSE 0 END) AS Have, ");
                    sqlString.Append("SUM(CASE WHEN s.State=0 OR s.State IS NULL THEN 1 ELSE 0 END) AS NoData, ");
                    sqlString.Append("SUM(CASE WHEN s.State=1 THEN 1 ELSE 0 END) AS Temp, ");
                    sqlString.Append("SUM(CASE WHEN s.State=2 THEN 1 ELSE 0 END) AS CheckData, ");
                    sqlString.Append("SUM(CASE WHEN s.State=3 THEN 1 ELSE 0 END) AS NoNeed ");

                    break;
            }
            // As in the batch lookup, the area filter inside the join together with ri.DQDM IS NOT
            // NULL keeps only schools in the requested area prefix.
            sqlString.Append("FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM" + (pDqdm == "00" ? "" : " AND  si.DQDM LIKE '" + SqlStringHelper.EscapeValue(pDqdm) + "%'") + " ");

            sqlString.Append("LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM ");
            sqlString.Append("LEFT JOIN lsgxdminfo AS li ON si.LSGXDM=li.LSGXDM ");

            sqlString.Append("LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM ");

            // Only schools with ZXXLB below 2 are included, in counts, tallies and detail pages
            // alike.
            sqlString.Append("WHERE ri.DQDM IS NOT NULL AND si.ZXXLB<2 ");
            // pType 3, 4 and 5 select state 1, 2 and 3. These are the same values that
            // GetCountByAll reports under keys 1, 2 and 3.
            switch (pType)
            {
                case 1:// 上报
                    sqlString.Append("AND s.State>0 ");
                    break;
                case 2:
                    sqlString.Append("AND (s.State=0 OR s.State IS NULL) ");//未上报
                    break;

                case 3://暂存
                    sqlString.Append("AND s.State=1 ");
                    break;
                case 4://退回
                    sqlString.Append("AND s.State=2 ");
                    break;
                case 5://不需要上报
                    sqlString.Append("AND s.State=3 ");
                    break;
                case 0:
                    break;
            }

            if (pSqlType == 1)
            {
                BuildSchoolPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, sqlString);
            }

            return sqlString.ToString();
        }

        /// <summary>
        /// These two methods are virtual, so a subclass can change how region or school pages are
        /// built, while the column text passed in still lacks its SELECT keyword.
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
