/*
 * Reads and writes reporting status for schools and regions in a MySQL database: queries join
 * schoolinfo, regioninfo and lookup tables to jtable_data_state, whose State values drive the
 * counts, filters and lists. GetCount, GetCountByAll and GetModelJbluztInfos choose the region or
 * school builder, which puts one statement together from a pSqlType part (count, row list or
 * per-state totals), shared joins, a StateFilterType condition and, for row lists, paging from the
 * overridable page builders. GetModelJBLUZTinfo reads result columns by position, so every
 * row-list select keeps the same 17-column order. Writes replace status rows by deleting and
 * re-inserting them, either one at a time or in 200-code chunks inside one transaction, with
 * string values escaped before they are spliced into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Text;
using IxvoLia.Model;
using log4net;
using Beldevo.Year_2017_Rep.DataAccess.Helper;
using System.Data;


namespace Beldevo.Year_2017_Rep.DataAccess.Jblrzt
{
    /// <summary>
    ///基本填报数据访问类
    /// </summary>
    public class MySqlDALJbluzt : IDALJblrzt
    {
        /// <summary>
        /// 获取记录条数
        /// </summary>
        /// <param name="pDqdm">区域代码</param>
        /// <param name="pIsRegion">是否区域</param>
        /// <param name="pType">筛选类型</param>
        /// <returns>数量</returns>
        public int GetCount(string pDqdm, bool pIsRegion, int pType)
        {
            // Trim is called without a null check, so pDqdm must not be null; the builders treat
            // "00" as every region and any other value as a code prefix.
            pDqdm = pDqdm.Trim();           
            var sqlString = pIsRegion
                                ? GetRegionSqlString(0, pDqdm, pType)
                                : GetSchoolSqlString(0, pDqdm, pType);
            // pSqlType 0 makes the builder start with SELECT COUNT(1), so the scalar is the number
            // of rows left by the region or school filter.
            var obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString);
            // A null or DBNull scalar is reported as 0 instead of failing in Convert.
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 获取集合的全部统计数据
        /// </summary>
        /// <param name="pDqdm">区域代码</param>
        /// <param name="pIsRegion">是否区域</param> 
        /// <returns>区域数量</returns>
        public Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion)
        {
            pDqdm = pDqdm.Trim();
            Dictionary<int, long> counts = new Dictionary<int, long>();
            // pSqlType 2 selects the per-state SUM columns, and pType 0 is passed as the filter,
            // so the totals follow whatever condition that StateFilterType value adds.
            var sqlString = pIsRegion
                                ? GetRegionSqlString(2, pDqdm, 0)
                                : GetSchoolSqlString(2, pDqdm, 0);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sqlString))
            {
                while (dr.Read())
                {
                        // The column count tells the two builders apart: the region totals select
                        // only Have and NoData, while the school totals add Temp, CheckData and
                        // NoNeed.
                        if (dr.FieldCount == 2)// 如果pIsRegion==true，查tcmsdata_regionAndschool
                    {                   
                        // Key -1 holds Have (State or summed state above 0) and key 0 holds NoData
                        // (0 or no status row); a SUM over no rows is NULL and is stored as 0.
                        counts.Add(-1, dr[0] == DBNull.Value ? 0 : dr.GetInt32(0));
                        counts.Add(0, dr[1] == DBNull.Value ? 0 : dr.GetInt32(1));

                    }
                    else
                    {
                          counts.Add(-1, dr[0] == DBNull.Value ? 0 : dr.GetInt32(0));
                          counts.Add(0, dr[1] == DBNull.Value ? 0 : dr.GetInt32(1));                    
                        // Keys 1, 2 and 3 hold the school counts for State 1, 2 and 3, in the same
                        // order as the CASE columns. For example, schools with states 1, 1 and 3
                        // give {-1:3, 0:0, 1:2, 2:0, 3:1}.
                        counts.Add(1, dr[2] == DBNull.Value ? 0 : dr.GetInt32(2));
                        counts.Add(2, dr[3] == DBNull.Value ? 0 : dr.GetInt32(3));
                        counts.Add(3, dr[4] == DBNull.Value ? 0 : dr.GetInt32(4));
                    }
                    
                }
            }
            return counts;
        }
        /// <summary>
        /// 获得实体对象的列表
        /// </summary>
        /// <param name="pDqdm">区域代码</param>
        /// <param name="pIsRegion">是否区域</param>
        /// <param name="pType">筛选类型</param>
        /// <param name="pStartIndex">取数记录的开始位置</param>
        /// <param name="pCount">取数记录的数量</param>
        /// <param name="pSortColumn">排序字段</param>
        /// <param name="pSortOrder">排序升降</param>
        /// <returns>学校实体列表</returns>
        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType,
                                                                          int pStartIndex, int pCount,
                                                                          string pSortColumn, string pSortOrder)
        {
            pDqdm = pDqdm.Trim();
            // 获取SQL语句            
            string sqlString;
            // Building the paged SQL runs under the static lock obj, so only one thread at a time
            // builds it across all instances; the query itself runs outside the lock.
            lock (obj)
            {
                sqlString = pIsRegion
                                                  ? GetRegionSqlString(1, pDqdm, pType, pStartIndex, pCount, pSortColumn, pSortOrder)
                                                  : GetSchoolSqlString(1, pDqdm, pType, pStartIndex, pCount, pSortColumn, pSortOrder);
            }
            // 通过SQL语句获取实体列表
            return GetModelJBLUZTinfo(pIsRegion, sqlString);
        }

        /// <summary>
        /// 获得实体对象的列表状态标记是空的数据
        /// </summary>
        /// <param name="pDqdm">区域代码</param>
        /// <returns>学校实体列表</returns>
        public int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm)
        {
            pDqdm = pDqdm.Trim();
            // 获取SQL语句

            string sqlString = "";
            // The count uses the same filter as GetModelJbluztInfosByZDYschoolnodata: a known
            // region, ZXXLB below 2, State 0, 3 or no status row, and an XXDM ending in Z, X, J or
            // C. The query has no region condition, so the count spans every region.
            sqlString = string.Format("SELECT COUNT(1)   "
                + "FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM LEFT JOIN lsgxdminfo AS li ON si.LSGXDM=li.LSGXDM LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM "
                + "WHERE ri.DQDM IS NOT NULL AND si.ZXXLB<2 AND (s.State=0 OR s.State IS NULL OR s.State=3) AND (si.XXDM LIKE'%Z' OR si.XXDM LIKE'%X' OR si.XXDM LIKE'%J' OR si.XXDM LIKE'%C')  "
                                          );
            // 通过SQL语句获取实体列表
            var obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;

        }

        /// <summary>
        /// 获得实体对象的列表状态标记是空的数据
        /// </summary>
        /// <param name="pDqdm">区域代码</param>
        /// <returns>学校实体列表</returns>
        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfosByZDYschoolnodata(string pDqdm,
                                                                                 string pSortColumn, string pSortOrder)
        {
            pDqdm = pDqdm.Trim();
            // 获取SQL语句

            string sqlString = "";
            lock (obj)
            {
                // The sort column is wrapped in backticks and the direction is reduced to ASC or
                // DESC, because both go into ORDER BY as text. The result is not paged and is read
                // with the school layout.
                sqlString = string.Format("SELECT  ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, si.XXLBDM, xi.XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, s.State, s.NullDescription, si.SYQK, si.LSGXDM,li.LSGXMC "
                + "FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM LEFT JOIN lsgxdminfo AS li ON si.LSGXDM=li.LSGXDM LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM "
                + "WHERE ri.DQDM IS NOT NULL AND si.ZXXLB<2 AND (s.State=0 OR s.State IS NULL  OR s.State=3) AND (si.XXDM LIKE'%Z' OR si.XXDM LIKE'%X' OR si.XXDM LIKE'%J' OR si.XXDM LIKE'%C') "
                + "ORDER BY {0} {1} ", QuoteIdentifier(pSortColumn), NormalizeSortOrder(pSortOrder));

            }

            // 通过SQL语句获取实体列表
            return GetModelJBLUZTinfo(false, sqlString);
        }


        /// <summary>
        /// 获得实体List
        /// </summary>
        /// <param name="pIsRegion"></param>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        private static ObservableCollection<ModelJBLUZTinfo> GetModelJBLUZTinfo(bool pIsRegion, string sqlString)
        {
            // 添加到学校实体对象列表
            ObservableCollection<ModelJBLUZTinfo> ModelJBLUZTinfoList = new ObservableCollection<ModelJBLUZTinfo>();            
            // Columns are read by index 0 to 16, so every select passed in must list DQDM, DQMC,
            // XXDM, XXMC, XXLBDM, XXLBMC, the six region attributes, state, NullDescription, SYQK,
            // LSGXDM and LSGXMC in that order.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sqlString))
            {
                while (dr.Read())
                {
                    long SJZT;
                    string SYQK;
                    // Region rows carry SUM(s.State), read as Int32, and have no SYQK. School rows
                    // carry the raw State and SYQK columns, both read as Int16.
                    if (pIsRegion)  // 如果pIsRegion==true，查tcmsdata_regionAndschool
                    {
                        SJZT = dr[12] == DBNull.Value ? 0 : dr.GetInt32(12);
                        SYQK = string.Empty;
                    }
                    else
                    {
                        SJZT = dr[12] == DBNull.Value ? 0 : dr.GetInt16(12);
                        // SYQK is turned into text, e.g. 1 becomes "1"; NULL becomes an empty
                        // string.
                        SYQK = dr[14] == DBNull.Value ? string.Empty : dr.GetInt16(14).ToString();
                    }
                    // Every text column maps DBNull to an empty string, so the model never holds
                    // null for these properties.
                    ModelJBLUZTinfoList.Add(new ModelJBLUZTinfo()
                    {
                        AreaCode = dr[0] == DBNull.Value ? string.Empty : dr[0].ToString(),
                        AreaName = dr[1] == DBNull.Value ? string.Empty : dr[1].ToString(),
                        SchoolCode = dr[2] == DBNull.Value ? string.Empty : dr[2].ToString(),
                        SchoolName = dr[3] == DBNull.Value ? string.Empty : dr[3].ToString(),
                        XXLBDM = dr[4] == DBNull.Value ? string.Empty : dr[4].ToString(),
                        SchoolType = dr[5] == DBNull.Value ? string.Empty : dr[5].ToString(),
                        XingZheng = dr[6] == DBNull.Value ? string.Empty : dr[6].ToString(),
                        JingJi = dr[7] == DBNull.Value ? string.Empty : dr[7].ToString(),
                        BianJing = dr[8] == DBNull.Value ? string.Empty : dr[8].ToString(),
                        ShaoXiao = dr[9] == DBNull.Value ? string.Empty : dr[9].ToString(),
                        GeMing = dr[10] == DBNull.Value ? string.Empty : dr[10].ToString(),
                        LianPian = dr[11] == DBNull.Value ? string.Empty : dr[11].ToString(),
                        SJZT = SJZT,
                        NullsDesc = dr[13] == DBNull.Value ? string.Empty : dr[13].ToString(),
                        SYQK = SYQK,
                        LSGXDM = dr[15]== DBNull.Value ? string.Empty : dr[15].ToString(),
                        LSGXMC = dr[16] == DBNull.Value ? string.Empty : dr[16].ToString(),
                    });
                }
            }

            return ModelJBLUZTinfoList;
        }

        /// <summary>
        /// 更新单个实体对象的状态值
        /// </summary>
        /// <param name="pModelJbluztInfo">实体参数集合</param>
        /// <returns>是否更新成功</returns>
        public bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo)
        {
            // The statement deletes the school's status row and then inserts a new one, so a
            // school with no existing row gets one.
            var sqlString = GetUpdateSqlString(pModelJbluztInfo);
            // True when the executed text reports at least one affected row.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlString) > 0;
        }

        /// <summary>
        /// 批量更新状态值
        /// </summary>
        /// <param name="pDqdm">区域代码</param>
        /// <param name="pType"></param>
        /// <param name="pNullDesc"></param>
        /// <param name="pCodeLst"></param>
        /// <returns></returns>
        public bool BatchUpdateModelJbluztInfo(string pDqdm,int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {
            pDqdm = pDqdm.Trim();
            // The statements are all built before the connection is opened; with pCodeLst null the
            // codes are first read from the database using pType.
            List<string> sqlLst = GetBatchUpdateSqlString(pDqdm, pType, pNullDesc, pCodeLst);
            // The connection comes from ConnectionManager and is disposed when the using block
            // ends, on both the success path and the failure path.
            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                // All delete and insert statements share one transaction, so a failure in any
                // chunk rolls back the whole batch.
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var sql in sqlLst)
                        {
                            // Statements run in list order, so each chunk's delete runs before its
                            // insert.
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        }
                        trans.Commit();
                        Loger.Debug("数据插入正式库完成");
                    }
                    catch (Exception ex)
                    {
                        // On failure the transaction is rolled back and disposed, the connection
                        // is closed and the exception is logged. The method then returns false and
                        // does not rethrow.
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

        /// <summary>
        /// 根据传入的参数生成相应的SQL语句（用于单个学校更新）
        /// </summary>
        /// <param name="pModelJbluztInfo">实体参数集合</param>
        /// <returns>SQL语句</returns>
        private string GetUpdateSqlString(ModelJBLUZTinfo pModelJbluztInfo)
        {
            var queryString = new StringBuilder();
            // Two statements in one command text, separated by ';': the delete removes any old row
            // for the school code so the insert cannot collide with it.
            queryString.AppendFormat("delete from jtable_data_state where DWDM='{0}';", EscapeSql(pModelJbluztInfo.SchoolCode));
            queryString.Append("INSERT INTO jtable_data_state ");
            // VALUES has no column list, so the 13 values are matched by position and must follow
            // the table's column order: code, 0, area code, SJZT, 1, description, 0, four
            // single-space fields, local time and Version. EscapeSql(null) gives null, which
            // concatenates to an empty string, so a null code is written as ''.
            queryString.Append("VALUES('" + EscapeSql(pModelJbluztInfo.SchoolCode) + "', 0, '" + EscapeSql(pModelJbluztInfo.AreaCode) + "', " + 
                pModelJbluztInfo.SJZT + ", 1, '" + EscapeSql(pModelJbluztInfo.NullsDesc) + "', 0, ' ', ' ', ' ', ' ', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '"
                + pModelJbluztInfo.Version + "') ");
            return queryString.ToString();
        }

        /// <summary>
        /// 根据传入的参数生成相应的SQL语句（用于批量更新）
        /// </summary>
        /// <param name="pDqdm">区域代码</param>
        /// <param name="pType"></param>
        /// <param name="pNullDesc"></param>
        /// <param name="pCodeLst"></param>
        /// <returns></returns>
        private List<string> GetBatchUpdateSqlString(string pDqdm,int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {            
            pDqdm = pDqdm.Trim();
            var resLst = new List<string>();
            // codeList[0] holds school codes and codeList[1] the matching region codes at the same
            // index; the two lists must be the same length.
            var codeList = pCodeLst ?? GetBatchUpdateSchoolCode(pDqdm,pType);            

            #region 生成SQL语句
            // Codes are handled in chunks of 200. For example, 450 codes give chunks starting at
            // 0, 200 and 400 with 200, 200 and 50 codes, which makes six statements (a delete and
            // an insert per chunk). With no codes the list is empty.
            var num = 200;           
            var count = codeList[0].Count;          
            for (int i = 0; i < count; i += num)
            {
                var queryString = new StringBuilder();
                var DWDMs = new StringBuilder(); 
                DWDMs.Append("delete from jtable_data_state where DWDM in (");
                queryString.Append("INSERT INTO jtable_data_state ");
                queryString.Append("VALUES ");
               
                for (int j = i; j < i + num && j < count; j++)
                {
                    DWDMs.Append("'" + EscapeSql(codeList[0][j]) + "', ");
                    // Each batch row gets State 3, the given description for all schools, and the
                    // current local time, which is computed again for every row.
                    queryString.Append("('" + EscapeSql(codeList[0][j]) + "', 0, '" + EscapeSql(codeList[1][j]) + "', 3, 1, '" + EscapeSql(pNullDesc)
                                                + "', 0, ' ', ' ', ' ', ' ', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                                + "'), ");
                }
                // Removes the trailing ", " after the last code and closes the list, e.g. codes A
                // and B give "delete from jtable_data_state where DWDM in ('A', 'B' );".
                DWDMs.Remove(DWDMs.ToString().LastIndexOf(','), 2);
                DWDMs.Append(" );");
                // The same trim applies to the insert's last ", ". LastIndexOf finds the separator
                // after the final row, because it is the last comma appended.
                queryString.Remove(queryString.ToString().LastIndexOf(','), 2);
                // The delete is added before its insert, so the rows of a chunk are cleared before
                // they are written again.
                resLst.Add(DWDMs.ToString());
                resLst.Add(queryString.ToString());

            }
            #endregion
            
            return resLst;
        }

        /// <summary>
        /// 获取批量状态数据
        /// </summary>
        /// <param name="pDqdm"></param>
        /// <param name="pType"></param>
        /// <returns></returns>
        private List<string>[] GetBatchUpdateSchoolCode(string pDqdm,int pType)
        {
            pDqdm = pDqdm.Trim();
            var schoolCodeLst = new List<string>();
            var districtCodeLst = new List<string>();
            var sqlString = GetBatchUpdateSchoolCodeSqlString(pDqdm, pType);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sqlString))
            {
                while (dr.Read())
                {
                    // Rows with a NULL school code are skipped, so the school-code and region-code
                    // lists stay aligned.
                    if (dr[0] != DBNull.Value)
                    {
                        schoolCodeLst.Add(dr.GetString(0));
                        districtCodeLst.Add(dr.GetString(1));
                    }
                }
            }
            return new List<string>[] { schoolCodeLst, districtCodeLst };
        }

        /// <summary>
        /// 根据传入的参数生成相应的SQL语句（用于批量状态）
        /// </summary>
        /// <param name="pDqdm"></param>
        /// <param name="pType"></param>
        /// <returns></returns>
        private string GetBatchUpdateSchoolCodeSqlString(string pDqdm,int pType)
        {
            pDqdm = pDqdm.Trim();
            var queryString = new StringBuilder();
            queryString.Append("SELECT si.XXDM, si.DQDM ");
            // The region prefix sits in the LEFT JOIN condition, so schools outside the prefix get
            // a NULL ri.DQDM and are then removed by the WHERE clause. "00" leaves out the prefix
            // test.
            queryString.Append(
                "FROM schoolinfo AS si LEFT JOIN regioninfo AS ri ON si.DQDM=ri.DQDM" +
                (pDqdm == "00" ? "" : " AND  si.DQDM LIKE '" + EscapeSql(pDqdm) + "%'") + " ");
            queryString.Append("LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM ");
            queryString.Append("LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM ");

            queryString.Append("WHERE ri.DQDM IS NOT NULL ");
            // Any int can be converted to the enum. Values other than ForNoData and ForNoNeed add
            // no state condition, so every school in the region is picked.
            var type = (StateFilterType)Enum.ToObject(typeof(StateFilterType), pType);
            switch (type)
            {
                case StateFilterType.ForNoData:
                    queryString.Append("AND (s.State=0 OR s.State IS NULL) ");
                    break;
                case StateFilterType.ForNoNeed:
                    queryString.Append("AND s.State=3 ");
                    break;
            }

            return queryString.ToString();
        }



        /// <summary>
        /// 根据传入的参数生成相应的SQL语句（用于区域查询）
        /// </summary>
        /// <param name="pSqlType">SQL语句类型</param>
        /// <param name="pDqdm">区域代码</param>
        /// <param name="pType"></param>
        /// <param name="pStartIndex">取数记录的开始位置</param>
        /// <param name="pCount">取数记录的数量</param>
        /// <param name="pSortColumn">排序字段</param>
        /// <param name="pSortOrder">排序升降</param>
        /// <returns>SQL语句</returns>
        private string GetRegionSqlString(int pSqlType, string pDqdm, int pType, int pStartIndex = 0, int pCount = 0,
                                          string pSortColumn = "", string pSortOrder = "")
        {
            var queryString = new StringBuilder();
            switch (pSqlType)
            {
                case 0: // 获取记录条数(GetCount)
                    queryString.Append("SELECT COUNT(1) ");
                    break;
                case 1: // 获取实体(GetModelJBLUZTinfos)
                    // The region row list fills the school-only columns with empty literals so
                    // that its columns line up with the 17 positions GetModelJBLUZTinfo reads.
                    queryString.Append(
                        " ri.DQDM, ri.DQMC, '' AS XXDM, '' AS XXMC, '' AS XXLBDM, '' AS XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, temp.SJZT, '' AS NullDescription, '' AS SYQK, '' AS LSGXDM , '' AS LSGXMC  ");
                    break;
                case 2:// 获取总量(GetCountByAll)
                    queryString.Append("SELECT ");

                    // Each region counts as Have when its summed state is above 0, and as NoData
                    // when the sum is 0 or NULL.
                    queryString.Append("SUM(CASE WHEN temp.SJZT>0 THEN 1 ELSE 0 END) AS Have, ");
                    queryString.Append("SUM(CASE WHEN temp.SJZT=0 OR temp.SJZT IS NULL THEN 1 ELSE 0 END) AS NoData ");
                    break;
            }
            queryString.Append("FROM  regioninfo AS ri ");
            queryString.Append("LEFT JOIN ");
            // The subquery sums State over the status rows whose DWDM equals the region code. For
            // example, rows with states 1 and 2 give SJZT 3, and a region with no status row gets
            // NULL.
            queryString.Append("(SELECT r.DQDM AS DQDM, SUM(s.State) AS SJZT ");
            queryString.Append("FROM  regioninfo AS r ");
            queryString.Append("LEFT JOIN jtable_data_state AS s ON r.DQDM=s.DWDM ");

            queryString.Append("GROUP BY r.DQDM) AS temp ");
            queryString.Append("ON ri.DQDM=temp.DQDM ");
            // Regions with levelNum 3 are always excluded. Any other code than "00" limits the
            // result to regions whose code starts with it, e.g. "13" matches 1301.
            queryString.Append("WHERE " +
                               (pDqdm == "00" ? " levelNum<>3 " : " ri.DQDM LIKE '" + EscapeSql(pDqdm) + "%' AND levelNum<>3 "));

            // ForTemp keeps only regions whose summed state is exactly 1. ForTotal and the values
            // not listed add no condition.
            var type = (StateFilterType)Enum.ToObject(typeof(StateFilterType), pType);
            switch (type)
            {               
                case StateFilterType.ForData:
                    queryString.Append("AND SJZT > 0 ");
                    break;
                case StateFilterType.ForNoData:
                    queryString.Append("AND (SJZT = 0 OR SJZT IS NULL) ");
                    break;
                case StateFilterType.ForTemp:
                    queryString.Append("AND SJZT=1 ");
                    break;
                case StateFilterType.ForTotal:
                    break;
            }
            
            // Only the row-list form gets sorting and paging appended; counts and totals stay
            // unpaged.
            if (pSqlType == 1)
            {
                BuildRegionPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }

            return queryString.ToString();
        }

        /// <summary>
        /// 根据传入的参数生成相应的SQL语句（用于学校查询）
        /// </summary>
        /// <param name="pSqlType">SQL语句类型</param>
        /// <param name="pDqdm">区域代码</param>
        /// <param name="pType">筛选类型</param>
        /// <param name="pStartIndex">取数记录的开始位置</param>
        /// <param name="pCount">取数记录的数量</param>
        /// <param name="pSortColumn">排序字段</param>
        /// <param name="pSortOrder">排序升降</param>
        /// <returns>SQL语句</returns>
        private string GetSchoolSqlString(int pSqlType, string pDqdm, int pType, int pStartIndex = 0, int pCount = 0,
                                          string pSortColumn = "", string pSortOrder = "")
        {
            var queryString = new StringBuilder();
            switch (pSqlType)
            {
                case 0: // 获取记录条数(GetCount)
                    queryString.Append("SELECT COUNT(1) ");
                    break;
                case 1: // 获取实体(GetModelJBLUZTinfos)
                    queryString.Append(
                         " ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, si.XXLBDM, xi.XXLBMC, ri.XZQH, ri.JJSX, ri.BJSX, ri.SXMZ, ri.GMLQ, ri.LPTK, s.State, s.NullDescription, si.SYQK, si.LSGXDM,li.LSGXMC ");            
                    break;
                case 2:// 获取总量(GetCountByAll)
                    queryString.Append("SELECT ");
                    // The five SUM columns follow the order in which GetCountByAll reads indexes 0
                    // to 4.
                    queryString.Append("SUM(CASE WHEN s.State>0 THEN 1 ELSE 0 END) AS Have, ");
                    queryString.Append("SUM(CASE WHEN s.State=0 OR s.State IS NULL THEN 1 ELSE 0 END) AS NoData, ");
                    queryString.Append("SUM(CASE WHEN s.State=1 THEN 1 ELSE 0 END) AS Temp, ");
                    queryString.Append("SUM(CASE WHEN s.State=2 THEN 1 ELSE 0 END) AS CheckData, ");
                    queryString.Append("SUM(CASE WHEN s.State=3 THEN 1 ELSE 0 END) AS NoNeed ");
                    break;
            }

            // As in the batch query, the region prefix is in the join condition and takes effect
            // through ri.DQDM IS NOT NULL in the WHERE clause.
            queryString.Append(
                "FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM" +
                (pDqdm == "00" ? "" : " AND  si.DQDM LIKE '" + EscapeSql(pDqdm) + "%'") + " ");
            queryString.Append("LEFT JOIN xxlbdminfo AS xi ON si.XXLBDM=xi.XXLBDM ");
            queryString.Append("LEFT JOIN lsgxdminfo AS li ON si.LSGXDM=li.LSGXDM ");
            queryString.Append("LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM ");
            // Only schools with ZXXLB below 2 are counted or listed, whichever filter type is
            // used.
            queryString.Append("WHERE ri.DQDM IS NOT NULL AND si.ZXXLB<2 ");
            var type = (StateFilterType)Enum.ToObject(typeof(StateFilterType), pType);
            switch (type)
            {
                case StateFilterType.ForTotal:
                    // ForTotal keeps schools with SYQK above 0 or a reported state, while
                    // ForNoData also requires SYQK = 1, so the two sets are defined on different
                    // SYQK conditions.
                    queryString.Append("and (si.SYQK>0 or s.State>0) ");
                    break;
                case StateFilterType.ForData:
                    queryString.Append("AND s.State>0 ");
                    break;
                case StateFilterType.ForNoData:
                    queryString.Append("AND (s.State=0 OR s.State IS NULL) AND si.SYQK=1 ");
                    break;
                case StateFilterType.ForTemp:
                    queryString.Append("AND s.State=1 ");
                    break;
                case StateFilterType.ForCheckData:
                    queryString.Append("AND s.State=2 ");
                    break;
                case StateFilterType.ForNoNeed:
                    queryString.Append("AND s.State=3 ");
                    break;
            }

            if (pSqlType == 1)
            {
                BuildSchoolPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }

            return queryString.ToString();
        }


        /// <summary>
        /// 构建区域分页语句
        /// </summary>
        /// <param name="pStartIndex"></param>
        /// <param name="pCount"></param>
        /// <param name="pSortColumn"></param>
        /// <param name="pSortOrder"></param>
        /// <param name="queryString"></param>
        protected virtual void BuildRegionPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            // Derived classes can override these two methods to page region and school lists
            // differently; the base versions both delegate to SqlStringHelper.BuildPageSql.
            SqlStringHelper.BuildPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
        }

        /// <summary>
        /// 构建学校分页语句
        /// </summary>
        /// <param name="pStartIndex"></param>
        /// <param name="pCount"></param>
        /// <param name="pSortColumn"></param>
        /// <param name="pSortOrder"></param>
        /// <param name="queryString"></param>
        protected virtual void BuildSchoolPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            SqlStringHelper.BuildPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
        }

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Null passes through as null, which turns into an empty string when concatenated.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 为列名（可带表别名）加上反引号
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // An empty or blank name gives an empty string.
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
            {
                return string.Empty;
            }
            string[] parts = name.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each dot-separated part is trimmed, stripped of outer backticks, has inner
                // backticks doubled and is wrapped again, e.g. "si.XXMC" becomes "`si`.`XXMC`".
                parts[i] = "`" + parts[i].Trim().Trim('`').Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// 规范排序方向
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private static string NormalizeSortOrder(string order)
        {
            // Only "DESC", ignoring case and surrounding spaces, gives DESC; null or any other
            // text gives ASC.
            return order != null && order.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// The logger is named after the class and records the batch commit message and any batch
        /// exception.
        /// </summary>
        public ILog Loger = log4net.LogManager.GetLogger("MySqlDALJbluzt"); 
        /// <summary>
        /// Static, so the lock in the list methods is shared by every instance of this class.
        /// </summary>
        private static object obj=new object();
    }
}
