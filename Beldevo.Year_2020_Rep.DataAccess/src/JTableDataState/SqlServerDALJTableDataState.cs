/*
 * Keeps the per-unit report status table jtable_data_state in step with report data in SQL Server,
 * one row per unit code (DWDM). Select and AddOrUpdate read and write whole rows through the
 * shared DataBaseHelper, while UpdateVaildInfo and Delete change State and DataValid or remove
 * rows, optionally in another database. The UpdateJTableDataState* methods are bulk checks that
 * set State=1 for units whose report tables (j1_*, j2_*, validtip, jblrdbvalidtip) break a rule.
 * Each bulk check runs its SQL statements one after another, and the shown calls pass no shared
 * transaction.
 */
using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using System;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Beldevo.Year_2020_Rep.DataAccess.JTableDataState
{
    /// <summary>
    /// jtable_data_state表操作类，数据库类型：SQL Server
    /// </summary>
    public class SqlServerDALJTableDataState : IDALJTableDataState
    {
        /// <summary>
        /// Every UpdateTime this class writes is sent as text in this 24-hour, seconds-precision
        /// form, whether as a parameter value or inlined into the SQL string, so the server
        /// converts the string to its column type.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 创建参数，null值按空字符串处理
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            // SqlParameter infers the SQL type from the boxed value, so short arguments become
            // smallint parameters; a null value becomes an empty string rather than DBNull, so a
            // null field is stored as ''.
            return new SqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: a'b
            // becomes a''b. A null input stays null. Only the array overload of UpdateVaildInfo
            // uses it, because that overload inlines values instead of using parameters.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据单位代码查找表报数据状况
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        /// <returns></returns>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            ObservableCollection<ModelJTableDataState> collection = new ObservableCollection<ModelJTableDataState>();
            string strSql = "SELECT * FROM jtable_data_state where DWDM=@DWDM";
            // The reader is disposed by the using block once every row has been read.
            using (var dr = DataBaseHelper.ExecuteReader(CommandType.Text, strSql, new DbParameter[] { CreateParameter("@DWDM", dwdm) }))
            {
                while (dr.Read())
                {
                    // ModelJTableDataState builds each item from the current reader row, so it
                    // relies on the column names returned by SELECT *.
                    collection.Add(new ModelJTableDataState(dr));
                }
            }
            // If no row matches dwdm, the collection is returned empty, never null.
            return collection;
        }

        /// <summary>
        /// 插入或者更新
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
            // One batch chooses update or insert on the server by checking whether DWDM already
            // exists, so callers need not know beforehand whether the row is there. Both branches
            // write the same thirteen columns.
            string strSql = "if exists(select * from jtable_data_state where DWDM=@DWDM)\r\n"
                + "update jtable_data_state set DWOption = @DWOption, State = @State, DataValid =@DataValid, NullDescription = @NullDescription, ZXXCFMode = @ZXXCFMode, ZXXCFExtend = @ZXXCFExtend, TBR = @TBR, FZR = @FZR, TEL = @TEL, UpdateTime = @UpdateTime , DQDM=@DQDM  , Version=@Version where DWDM=@DWDM\r\n"
                + "else\r\n"
                + "INSERT INTO jtable_data_state (DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM,Version) \r\n"
                + "VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM,@Version)";
            // State, DWOption, DataValid and ZXXCFMode are cast to short so they are sent as
            // smallint values; the parameters are bound by name, so their order here does not have
            // to match the SQL.
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@DWOption", (short)item.DWOption),
                CreateParameter("@State", (short)item.State),
                CreateParameter("@DataValid", (short)item.DataValid),
                CreateParameter("@NullDescription", item.NullDescription),
                CreateParameter("@ZXXCFMode", (short)item.ZXXCFMode),
                CreateParameter("@ZXXCFExtend", item.ZXXCFExtend),
                CreateParameter("@TBR", item.TBR),
                CreateParameter("@FZR", item.FZR),
                CreateParameter("@TEL", item.TEL),
                CreateParameter("@UpdateTime", item.UpdateTime.ToString(DateTimeFormat)),
                CreateParameter("@DWDM", item.DWDM),
                CreateParameter("@DQDM", item.DQDM),
                CreateParameter("@Version", item.Version)
            };
            // Runs inside the caller's transaction. The result is true when whichever branch ran
            // affected at least one row.
            return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, parameters) > 0;
        }
        /// <summary>
        /// 更新单位的数据状态信息
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        /// <param name="State">状态</param>
        /// <param name="DataValid">有效性</param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string dwdm,short State,short DataValid, string dataDBName = "")
        {
            //要访问的数据库名与“.”操作符之间不能有空格
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")){
                dataDBName += ".";
            }
            // dataDBName picks the database: with DataDb the text reads UPDATE
            // DataDb.dbo.jtable_data_state, and with the default empty string it reads
            // dbo.jtable_data_state in the current database.
            string strSql = string.Format("UPDATE {0}dbo.jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM = @DWDM", dataDBName);
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@DWDM", dwdm),
                CreateParameter("@State", State),
                CreateParameter("@DataValid", DataValid),
                CreateParameter("@UpdateTime", DateTime.Now.ToString(DateTimeFormat))
            };
            // Returns false when no row has this DWDM, because the update then affects zero rows.
            // UpdateTime is always set to the local time at the moment of the call.
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// Removes the status row of one unit, optionally in another database named by dataDBName,
        /// which gets a trailing dot in the same way as in UpdateVaildInfo. The result is true only
        /// when at least one row was deleted.
        /// </summary>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            //要访问的数据库名与“.”操作符之间不能有空格
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            string strSql = string.Format("delete from {0}dbo.jtable_data_state where  DWDM = @DWDM", dataDBName);
            DbParameter[] parameters = new DbParameter[] { CreateParameter("@DWDM", dwdm) };
            // A null transaction selects the helper overload that takes no transaction; otherwise
            // the delete joins the caller's transaction.
            if (trans == null)
            {
                return DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters) > 0;
            }
            else
            {
                return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, parameters) > 0;
            }
        }

        /// <summary>
        /// 更新单位的数据状态信息
        /// </summary>
        /// <param name="dwdms">单位代码</param>
        /// <param name="State">状态</param>
        /// <param name="DataValid">有效性</param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "")
        {
            // A null or empty list is treated as success and sends nothing to the database.
            if (dwdms == null || dwdms.Length == 0)
            {
                return true;
            }
            //要访问的数据库名与“.”操作符之间不能有空格
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")){
                dataDBName += ".";
            }
            for (int i = 0; i < dwdms.Length; i++)
            {
                // Rewrites the caller's array in place. For example {"A01","B'2"} becomes
                // {"'A01'","'B''2'"}, so after the call the caller's array holds quoted values.
                dwdms[i] = string.Format("'{0}'", EscapeSqlString(dwdms[i]));
            }
            // The quoted codes are joined into the IN list, giving WHERE DWDM in ('A01','B''2').
            // State, DataValid and the formatted time are inlined as literals, and {4} is the
            // database prefix, which may be empty.
            string strSql = string.Format("UPDATE {4}dbo.jtable_data_state SET State = {1},DataValid = {2}, UpdateTime = '{3}' WHERE DWDM in ({0})", string.Join(",", dwdms), State, DataValid, DateTime.Now.ToString(DateTimeFormat), dataDBName);
            // True when at least one listed unit had a row to update.
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null) > 0;
        }


        /// <summary>
        /// 更新表报状态
        /// </summary>
        public void UpdateJTableDataState(bool existsCustomFormulas, bool existsShangNianZhangTao)
        {
            // First step: every unit whose State is neither 0 nor 3 is reset to State=2 and
            // DataValid=1. The two updates that follow then mark units with problems as State=1
            // and DataValid=0, so this reset has to run first or it would overwrite those marks.
            string strSql = string.Format("UPDATE jtable_data_state SET State=2,DataValid=1,UpdateTime = '{0}' WHERE State<>3 AND State<>0;", DateTime.Now.ToString(DateTimeFormat));
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
            
            //判断是否有自定义公式表
            if (existsCustomFormulas)
            {
                // With custom formulas present, any validtip row of the unit with an empty
                // TipContent marks the unit, whatever its DYOption.
                strSql = "UPDATE jtable_data_state SET jtable_data_state.State=1,jtable_data_state.DataValid=0 FROM jtable_data_state,(SELECT DWDM FROM validtip WHERE LEN(TipContent)=0 GROUP BY DWDM) AS t WHERE jtable_data_state.dwdm=t.dwdm;";
            }
            else
            {
                // Without custom formulas, only validtip rows with DYOption=1 and an empty
                // TipContent mark the unit.
                strSql = "UPDATE jtable_data_state SET jtable_data_state.State=1,jtable_data_state.DataValid=0 FROM jtable_data_state,(SELECT DWDM FROM validtip WHERE LEN(TipContent)=0 AND DYOption=1 GROUP BY DWDM) AS t WHERE jtable_data_state.dwdm=t.dwdm;";
            }
            // The marking update joins jtable_data_state to the distinct DWDM values from the
            // subquery, so a unit with several matching tip rows is updated once.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
             
            //判断是否有跨年账套数据
            if (existsShangNianZhangTao)
            {
                //State=0释放账套，State=1或者State<>0账套变更正常
                //开启跨年功能时如果审计人员误操作了长期账套，下年账套变更的单位需要审核不能通过
                strSql = "UPDATE jtable_data_state SET jtable_data_state.State=1,jtable_data_state.DataValid=0 FROM jtable_data_state,(SELECT DWDM FROM jblrdbvalidtip WHERE (State<>0 OR (State=0 AND LEN(ChangeReason)=0)) GROUP BY DWDM) AS t WHERE jtable_data_state.dwdm=t.dwdm;";
            }
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null); 
        }

        /// <summary>
        /// 检测表报数据重复的单位，将其表报状态改为“所有表报未填报”
        /// </summary>
        /// <returns></returns>
        public bool UpdateJTableDataStateIfJTableDataRepeated()
        {
            // Four independent checks follow. Each sets State=1 for the units it finds and does
            // not touch DataValid. The result is true if any check found a unit.
            bool flag = false; 
            string strSql = "SELECT COUNT(1) FROM j1_1 GROUP BY dwdm HAVING COUNT(dwdm)>1;";
            // The grouped query returns one row per duplicated unit, and ExecuteScalar takes the
            // first column of the first row. A non-null result therefore means at least one dwdm
            // occurs more than once in j1_1.
            object retObj = DataBaseHelper.ExecuteScalar(strSql);
            if (retObj != null && retObj != DBNull.Value)
            {
                flag = true; 
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j1_1 GROUP BY dwdm HAVING COUNT(dwdm)>1);";
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
            }
            // The duplicate test for j2_1 leaves out categories 412, 414 and 415, which have their
            // own count rules below.
            strSql = "SELECT COUNT(1) FROM j2_1 WHERE xxlbdm NOT in(412,414,415) GROUP BY dwdm HAVING COUNT(dwdm)>1;";
            object retObj2 = DataBaseHelper.ExecuteScalar(strSql);
            if (retObj2 != null && retObj2 != DBNull.Value)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j2_1 WHERE xxlbdm NOT in(412,414,415) GROUP BY dwdm HAVING COUNT(dwdm)>1);";
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
            }
            //类别代码 415: “固定资产概要表”，处理权限所属的2个固定资产概要表
            strSql = "SELECT dwdm FROM j2_1 WHERE xxlbdm=415 GROUP BY dwdm HAVING COUNT(dwdm)<>4;";
            // Category 415 must have exactly four rows per unit. A unit with three or five such
            // rows is returned here, but a unit with no 415 rows forms no group and is not
            // returned.
            DataTable dt = DataBaseHelper.GetDataTable(strSql);
            if (dt != null && dt.Rows.Count > 0)
            {
                flag = true;
                // Marks the same units the query above returned.
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j2_1 WHERE xxlbdm=415 GROUP BY dwdm HAVING COUNT(dwdm)<>4);";
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
            }
            //类别代码 412:债权；414:债务
            strSql = "SELECT dwdm FROM j2_1 WHERE xxlbdm=412 or xxlbdm=414 GROUP BY dwdm HAVING COUNT(dwdm)<>3;";
            // Categories 412 and 414 are counted together and must total exactly three rows per
            // unit. For example, one 412 row and one 414 row give 2, so the unit is marked.
            DataTable dtZWZQ = DataBaseHelper.GetDataTable(strSql);
            if (dtZWZQ != null && dtZWZQ.Rows.Count > 0)
            {
                flag = true;
                // Marks the same units the query above returned.
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j2_1 WHERE xxlbdm=412 or xxlbdm=414 GROUP BY dwdm HAVING COUNT(dwdm)<>3);";
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
            }
            // A check that found nothing leaves flag unchanged, so false means all four checks
            // passed.
            return flag;
        }

        /// <summary>
        /// 设置有附表但是没填附表的单位的表报状态为“所有表报未填报”
        /// </summary>
        /// <returns></returns>
        public bool UpdateJTableDataStateIfFuBiaoMissing()
        {
            // Counts the j1_2 rows with j_bnsr_ftjczbkyssr above zero whose unit has no row at all
            // in the attachment table j1_2f. It is a row count, not a distinct-unit count, so it
            // only serves as the test for whether to update.
            string strSql = "SELECT count(1) FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_2f);";
            // ExecuteScalar<int> turns the single COUNT value into an int. A COUNT always returns
            // one row, so zero means nothing is missing.
            int nCount1_2 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCount1_2 > 0)
            {
                // This is the same subquery as the count, now used to mark those units; the
                // single-argument ExecuteNonQuery overload is used here.
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_2f));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            // The same j1_2 trigger condition is checked against a second attachment table, j1_3f,
            // so a unit can be marked by either or both tests.
            strSql = "SELECT count(1) FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_3f);";
            int nCount1_3 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCount1_3 > 0)
            {
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_3f));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }

            // Same pair of checks for the j2 group: j2_2 rows with j_bnsr_ftjczbkyssr above zero
            // need rows in both j2_2f and j2_3f.
            strSql = "SELECT count(1) FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_2f);";
            int nCount2_2 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCount2_2 > 0)
            {
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_2f));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "SELECT count(1) FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_3f);";
            int nCount2_3 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCount2_3 > 0)
            {
                strSql = "update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_3f));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            // True when any of the four counts was positive, that is, when at least one unit was
            // marked.
            return nCount1_2 > 0 || nCount1_3 > 0 || nCount2_2 > 0 || nCount2_3 > 0;
        }
        
        /// <summary>
        /// 设置主表缺失的单位的表报状态为“所有表报未填报”
        /// </summary>
        /// <returns></returns>
        public bool UpdateJTableDataStateIfZhuBiaoMissing()
        {
            // flag is set by any mismatch in either group and is never reset.
            bool flag = false;
            #region 修正j1_1-8表主表缺失的单位的表报状态为“所有表报未填报”
            // Each table is compared with j1_1 unit by unit as well as by row count. The whole j1
            // block must finish before the j2 block starts.
            string strSql = "select count(dwdm) from j1_1;";
            // The j1_1 count is read once and reused for all seven comparisons. The updates in
            // this method only write to jtable_data_state, so j1_1 does not change while the
            // method runs.
            int nCountJ1_1 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(dwdm) from j1_2;";
            int nCountJ1_2 = DataBaseHelper.ExecuteScalar<int>(strSql);
            // Counts units present in exactly one of the two tables: j1_1 codes missing from j1_2,
            // plus j1_2 codes missing from j1_1, joined with UNION ALL.
            strSql = "select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_2) union all select dwdm from j1_2 where dwdm not in (select dwdm from j1_1)) t;";
            int nDiffJ1_2 = DataBaseHelper.ExecuteScalar<int>(strSql);
            // Either test is enough. If j1_1 holds A and B and j1_2 holds A twice, the counts
            // match (2 and 2) but B is missing, so the difference is 1 and B is marked. If j1_2
            // holds A, B and B, only the counts differ (2 and 3), and flag becomes true even
            // though no unit is missing from either table.
            if (nCountJ1_1 != nCountJ1_2 || nDiffJ1_2 > 0)
            {
                flag = true;
                // Both directions are searched, so a unit missing from either table is marked.
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_2)) or dwdm in (select dwdm from j1_2 where dwdm not in (select dwdm from j1_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            // j1_3 through j1_8 repeat the j1_2 check: row counts and unit sets are each compared
            // against j1_1, which is the reference table for the whole j1 group.
            strSql = "select count(dwdm) from j1_3;";
            int nCountJ1_3 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_3) union all select dwdm from j1_3 where dwdm not in (select dwdm from j1_1)) t;";
            int nDiffJ1_3 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ1_1 != nCountJ1_3 || nDiffJ1_3 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_3)) or dwdm in (select dwdm from j1_3 where dwdm not in (select dwdm from j1_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j1_4;";
            int nCountJ1_4 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_4) union all select dwdm from j1_4 where dwdm not in (select dwdm from j1_1)) t;";
            int nDiffJ1_4 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ1_1 != nCountJ1_4 || nDiffJ1_4 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_4)) or dwdm in (select dwdm from j1_4 where dwdm not in (select dwdm from j1_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j1_5;";
            int nCountJ1_5 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_5) union all select dwdm from j1_5 where dwdm not in (select dwdm from j1_1)) t;";
            int nDiffJ1_5 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ1_1 != nCountJ1_5 || nDiffJ1_5 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_5)) or dwdm in (select dwdm from j1_5 where dwdm not in (select dwdm from j1_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j1_6;";
            int nCountJ1_6 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_6) union all select dwdm from j1_6 where dwdm not in (select dwdm from j1_1)) t;";
            int nDiffJ1_6 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ1_1 != nCountJ1_6 || nDiffJ1_6 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_6)) or dwdm in (select dwdm from j1_6 where dwdm not in (select dwdm from j1_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j1_7;";
            int nCountJ1_7 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_7) union all select dwdm from j1_7 where dwdm not in (select dwdm from j1_1)) t;";
            int nDiffJ1_7 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ1_1 != nCountJ1_7 || nDiffJ1_7 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_7)) or dwdm in (select dwdm from j1_7 where dwdm not in (select dwdm from j1_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j1_8;";
            int nCountJ1_8 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_8) union all select dwdm from j1_8 where dwdm not in (select dwdm from j1_1)) t;";
            int nDiffJ1_8 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ1_1 != nCountJ1_8 || nDiffJ1_8 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_8)) or dwdm in (select dwdm from j1_8 where dwdm not in (select dwdm from j1_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            #endregion
            #region 修正j2_1-7表主表缺失的单位的表报状态为“所有表报未填报”
            // For the j2 group, j2_1 is the reference. Its count is read once and compared with
            // j2_2 through j2_7, using the same count and two-way difference test as the j1 group.
            strSql = "select count(dwdm) from j2_1;";
            int nCountJ2_1 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(dwdm) from j2_2;";
            int nCountJ2_2 = DataBaseHelper.ExecuteScalar<int>(strSql);
            // As in the j1 group, the two directions are joined with UNION ALL, so a unit missing
            // from j2_1 and a unit missing from j2_2 each add one to the difference.
            strSql = "select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_2) union all select dwdm from j2_2 where dwdm not in (select dwdm from j2_1)) t;";
            int nDiffJ2_2 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ2_1 != nCountJ2_2 || nDiffJ2_2 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_2)) or dwdm in (select dwdm from j2_2 where dwdm not in (select dwdm from j2_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j2_3;";
            int nCountJ2_3 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_3) union all select dwdm from j2_3 where dwdm not in (select dwdm from j2_1)) t;";
            int nDiffJ2_3 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ2_1 != nCountJ2_3 || nDiffJ2_3 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_3)) or dwdm in (select dwdm from j2_3 where dwdm not in (select dwdm from j2_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j2_4;";
            int nCountJ2_4 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_4) union all select dwdm from j2_4 where dwdm not in (select dwdm from j2_1)) t;";
            int nDiffJ2_4 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ2_1 != nCountJ2_4 || nDiffJ2_4 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_4)) or dwdm in (select dwdm from j2_4 where dwdm not in (select dwdm from j2_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j2_5;";
            int nCountJ2_5 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_5) union all select dwdm from j2_5 where dwdm not in (select dwdm from j2_1)) t;";
            int nDiffJ2_5 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ2_1 != nCountJ2_5 || nDiffJ2_5 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_5)) or dwdm in (select dwdm from j2_5 where dwdm not in (select dwdm from j2_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j2_6;";
            int nCountJ2_6 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_6) union all select dwdm from j2_6 where dwdm not in (select dwdm from j2_1)) t;";
            int nDiffJ2_6 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ2_1 != nCountJ2_6 || nDiffJ2_6 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_6)) or dwdm in (select dwdm from j2_6 where dwdm not in (select dwdm from j2_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            strSql = "select count(dwdm) from j2_7;";
            int nCountJ2_7 = DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = "select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_7) union all select dwdm from j2_7 where dwdm not in (select dwdm from j2_1)) t;";
            int nDiffJ2_7 = DataBaseHelper.ExecuteScalar<int>(strSql);
            if (nCountJ2_1 != nCountJ2_7 || nDiffJ2_7 > 0)
            {
                flag = true;
                strSql = "update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_7)) or dwdm in (select dwdm from j2_7 where dwdm not in (select dwdm from j2_1));";
                DataBaseHelper.ExecuteNonQuery(strSql);
            }
            #endregion
            // The result is true if any table's count or units differed from its reference table,
            // even when the follow-up update changed no rows.
            return flag;
        }
    }
}
