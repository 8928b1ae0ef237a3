using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Model;
using System.Data.Common;
using Beldevo.Year_2020_Rep.DataAccess;
using System.Data;
using System.Collections.ObjectModel;
using MySql.Data.MySqlClient;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.JTableDataState
{
    /// <summary>
    /// The class holds no fields, so calls do not depend on each other except through what they
    /// have already written to the database.
    /// </summary>
    public class MySqlDALJTableDataState : IDALJTableDataState
    {
        /// <summary>
        /// 通过单位代码获取所有数据集
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            // When no row matches, an empty collection is returned, never null.
            ObservableCollection<ModelJTableDataState> result = new ObservableCollection<ModelJTableDataState>();
            string strSql = "SELECT * FROM jtable_data_state where DWDM=@DWDM";
            // A null dwdm is sent as an empty string, so it matches only rows whose DWDM is empty.
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@DWDM", ValueOrEmpty(dwdm)) };
            // Each row is turned into a model by the ModelJTableDataState constructor, which reads
            // the reader's current row. The using block disposes the reader once the loop has read
            // every row.
            using (DbDataReader sqlReader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql, parameters))
            {
                while (sqlReader.Read())
                {
                    result.Add(new ModelJTableDataState(sqlReader));
                }
            }
            return result;
        }
        /// <summary>
        /// 添加或者修改状态信息
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="item">jtable</param>
        /// <returns></returns>
        public bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
            // This is a MySQL upsert. It inserts a new row, or, when the values clash with an
            // existing primary or unique key, it updates the listed columns of that row instead.
            // DWDM itself is not changed on update. The column list, the VALUES list, the UPDATE
            // list and the parameter array below must be kept in step.
            string strSql = @"INSERT INTO jtable_data_state 
(DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM,Version) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM,@Version) ON DUPLICATE KEY UPDATE  
DWOption = @DWOption, State = @State, DataValid =@DataValid, NullDescription = @NullDescription, ZXXCFMode = @ZXXCFMode, ZXXCFExtend = @ZXXCFExtend, TBR = @TBR, FZR = @FZR, TEL = @TEL, UpdateTime = @UpdateTime , DQDM=@DQDM,version=@Version";
            DbParameter[] parameters = new DbParameter[]
            {
                new MySqlParameter("@DWOption", item.DWOption),
                new MySqlParameter("@State", item.State),
                new MySqlParameter("@DataValid", item.DataValid),
                new MySqlParameter("@NullDescription", ValueOrEmpty(item.NullDescription)),
                new MySqlParameter("@ZXXCFMode", item.ZXXCFMode),
                new MySqlParameter("@ZXXCFExtend", ValueOrEmpty(item.ZXXCFExtend)),
                new MySqlParameter("@TBR", ValueOrEmpty(item.TBR)),
                new MySqlParameter("@FZR", ValueOrEmpty(item.FZR)),
                new MySqlParameter("@TEL", ValueOrEmpty(item.TEL)),
                new MySqlParameter("@UpdateTime", item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss")),
                new MySqlParameter("@DWDM", ValueOrEmpty(item.DWDM)),
                new MySqlParameter("@DQDM", ValueOrEmpty(item.DQDM)),
                new MySqlParameter("@Version", ValueOrEmpty(item.Version))
            };

            // The statement runs on the transaction's connection, so the change only lasts if the
            // caller commits trans. The result is true when MySQL reports at least one affected
            // row.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, parameters) > 0;
        }

        /// <summary>
        /// 更新单位的状态信息
        /// </summary>
        /// <param name="State">当前状态</param>
        /// <param name="DataValid">有效状态</param>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
            // dataDBName is an optional database prefix placed straight into the SQL text. For
            // example, "db2" becomes "db2." and gives db2.jtable_data_state, "db2." is kept as it
            // is, and null or empty leaves the table name unqualified.
            if (!string.IsNullOrEmpty(dataDBName))
            {
                if (!dataDBName.EndsWith("."))
                {
                    dataDBName += ".";
                }
            }
            // Only State, DataValid and UpdateTime change. UpdateTime takes the local clock
            // (DateTime.Now) at the moment of the call, not a value from the caller.
            string strSql = string.Format(@"UPDATE {0}jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM = @DWDM", dataDBName);
            DbParameter[] parameters = new DbParameter[]
            {
                new MySqlParameter("@State", State),
                new MySqlParameter("@DataValid", DataValid),
                new MySqlParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new MySqlParameter("@DWDM", ValueOrEmpty(dwdm))
            };
            // This runs on its own, outside any transaction, and returns false when no row has
            // this DWDM.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters) > 0;
        }

        /// <summary>
        /// 删除单个单位的状态数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            // The prefix rule is the same as in UpdateVaildInfo: a missing trailing dot is added,
            // and an empty name leaves the table unqualified.
            if (!string.IsNullOrEmpty(dataDBName))
            {
                if (!dataDBName.EndsWith(@"."))
                {
                    dataDBName = $"{dataDBName}.";
                }
            }
            string strSql = $@"delete from {dataDBName}jtable_data_state where  DWDM = @DWDM";
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@DWDM", ValueOrEmpty(dwdm)) };
            // With a null trans the delete runs and is kept immediately. Otherwise it joins the
            // caller's transaction and is undone if that transaction rolls back.
            if (trans != null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, parameters) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters) > 0;
            }
        }

        /// <summary>
        /// 批量更新状态信息
        /// </summary>
        /// <param name="dwdms"></param>
        /// <param name="State"></param>
        /// <param name="DataValid"></param>
        /// <param name="dataDBName"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "")
        {
            // A null or empty list counts as success, and the method returns before any SQL is
            // built. This avoids producing the text "in ()", which MySQL rejects as a syntax
            // error.
            if (dwdms == null || dwdms.Length == 0)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(dataDBName))
            {
                if (!dataDBName.EndsWith(@"."))
                {
                    dataDBName = $"{dataDBName}.";
                }
            }
            List<DbParameter> parameters = new List<DbParameter>();
            // Each code gets its own numbered parameter, so the list of codes never becomes part
            // of the SQL text.
            string[] names = new string[dwdms.Length];
            for (int i = 0; i < dwdms.Length; i++)
            {
                names[i] = $"@DWDM{i}";
                parameters.Add(new MySqlParameter(names[i], ValueOrEmpty(dwdms[i])));
            }
            parameters.Add(new MySqlParameter("@State", State));
            parameters.Add(new MySqlParameter("@DataValid", DataValid));
            parameters.Add(new MySqlParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
            // Placeholder {1} is the database prefix and {0} is the parameter list. For example,
            // with dataDBName "db2" and codes {"A","B"} the text becomes UPDATE
            // db2.jtable_data_state ... WHERE DWDM in (@DWDM0,@DWDM1).
            string strSql = string.Format(@"UPDATE {1}jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM in ({0})",
                    string.Join(",", names), dataDBName);
            // The result is true if at least one listed unit was updated. Codes that have no row
            // are skipped without error.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters.ToArray()) > 0;
        }

        /// <summary>
        /// 更新JTable表状态
        /// </summary>
        /// <param name="existsCustomFormulas"></param>
        /// <param name="existsShangNianZhangTao"></param>
        public void UpdateJTableDataState(bool existsCustomFormulas, bool existsShangNianZhangTao)
        {
            // The first pass sets State 2 and DataValid 1 on every row whose State is neither 3
            // nor 0; rows with State 3 or 0 keep their values here. It must run before the checks
            // below, because they only move units to State 1 and DataValid 0, and running it later
            // would erase their marks. The timestamp is written into the SQL text, not passed as a
            // parameter.
            string strSql = string.Format("UPDATE jtable_data_state SET State=2,DataValid=1,UpdateTime = '{0}' WHERE State<>3 AND State<>0;", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);//除数据不完整外,默认都是数据已填报

            // existsCustomFormulas decides whether any validtip row with empty TipContent marks
            // the unit, or only rows that also have DYOption 1. GROUP BY DWDM gives one row per
            // unit for the join. These joined updates do not check the unit's current State, so a
            // unit skipped by the first pass (State 3 or 0) is still set to State 1 if it has
            // matching tip rows.
            if (existsCustomFormulas)
            {
                strSql = @"UPDATE jtable_data_state jds JOIN (SELECT dwdm FROM validtip WHERE LENGTH(TipContent)=0 GROUP BY DWDM) t ON jds.dwdm=t.dwdm SET jds.State=1,jds.DataValid=0;";
            }
            else
            {
                strSql = @"UPDATE jtable_data_state jds JOIN (SELECT dwdm FROM validtip WHERE LENGTH(TipContent)=0 AND DYOption=1 GROUP BY DWDM) t ON jds.dwdm=t.dwdm SET jds.State=1,jds.DataValid=0;";
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);//表内有效性校验

            // A unit is marked when jblrdbvalidtip has a row for it whose State is not 0, or whose
            // State is 0 with an empty ChangeReason.
            if (existsShangNianZhangTao)
            {
                strSql = @"UPDATE jtable_data_state jds JOIN (SELECT dwdm FROM jblrdbvalidtip WHERE (State<>0 OR (State=0 AND LENGTH(ChangeReason)=0)) GROUP BY DWDM) t ON jds.dwdm=t.dwdm SET jds.State=1,jds.DataValid=0;";
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }

        /// <summary>
        /// 有记录不合规的判断
        /// </summary>
        /// <returns></returns>
        public bool UpdateJTableDataStateIfJTableDataRepeated()
        {
            // Each check below pairs a detection query with an update. The update sets only State
            // to 1 on the units found and leaves DataValid as it is. result becomes true as soon
            // as any check finds something.
            bool result = false;
            // The query returns one row per dwdm that appears more than once in j1_1, and no row
            // when every dwdm is unique. A scalar that is neither null nor DBNull is therefore
            // taken to mean at least one duplicate. For example, j1_1 rows A, A, B give one group
            // A with count 2, so A is set to State 1.
            string strSql = @"SELECT COUNT(1) FROM j1_1 GROUP BY dwdm HAVING COUNT(dwdm)>1;";
            var obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            if (obj != null && obj != DBNull.Value) //部门的主表
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j1_1 GROUP BY dwdm HAVING COUNT(dwdm)>1);";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
            }
            // Rows with xxlbdm 412, 414 or 415 are left out of the duplicate check, because the
            // region below expects several such rows per dwdm and checks their counts separately.
            strSql = @"SELECT COUNT(1) FROM j2_1 WHERE xxlbdm NOT in(412,414,415) GROUP BY dwdm HAVING COUNT(dwdm)>1;";
            var obj2 = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            if (obj2 != null && obj2 != DBNull.Value) //单位的主表
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j2_1 WHERE xxlbdm NOT in(412,414,415) GROUP BY dwdm HAVING COUNT(dwdm)>1);";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
            }

            #region 判断本部时价表和合并/汇总数据表是否完整
            // Every dwdm that has xxlbdm 415 rows must have exactly 4 of them. A dwdm with 3 or 5
            // such rows is returned and marked. A dwdm with no 415 rows at all forms no group, so
            // it is not flagged here.
            strSql = @"SELECT dwdm FROM j2_1 WHERE xxlbdm=415 GROUP BY dwdm HAVING COUNT(dwdm)<>4;";
            // GetDataTable is used here because the query returns a list of dwdm values; any row
            // at all means some unit failed the count.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            if (dt != null && dt.Rows.Count > 0)//本部时价表不完整
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j2_1 WHERE xxlbdm=415 GROUP BY dwdm HAVING COUNT(dwdm)<>4);";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
            }
            // Rows with 412 and 414 are counted together and must total 3. For example, two 412
            // rows plus one 414 row pass, while one of each fails. A dwdm with neither value is
            // not checked.
            strSql = @"SELECT dwdm FROM j2_1 WHERE xxlbdm=412 or xxlbdm=414 GROUP BY dwdm HAVING COUNT(dwdm)<>3;";
            DataTable dt2 = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            if (dt2 != null && dt2.Rows.Count > 0)//合并/汇总数据表不完整
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM j2_1 WHERE xxlbdm=412 or xxlbdm=414 GROUP BY dwdm HAVING COUNT(dwdm)<>3);";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
            }
            #endregion 判断本部时价表和合并/汇总数据表是否完整
            return result;
        }

        /// <summary>
        /// 如果指标缺失,则判断为不合规
        /// </summary>
        public bool UpdateJTableDataStateIfFuBiaoMissing()
        {
            #region 判断附表内的指标是否存在,目前只判断<主体信息和指标信息>
            // A unit in j1_2 with j_bnsr_ftjczbkyssr above zero must have at least one row in
            // j1_2f. The count is the number of such units that have none. The following blocks
            // apply the same rule with j1_2 against j1_3f, and with j2_2 against j2_2f and j2_3f.
            string strSql = @"SELECT count(1) FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_2f);";
            int count1 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (count1 > 0)
            {
                // The update repeats the detection subquery word for word, so any change to the
                // rule must be made in both strings.
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_2f));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"SELECT count(1) FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_3f);";
            int count2 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (count2 > 0)
            {
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j1_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j1_3f));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"SELECT count(1) FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_2f);";
            int count3 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (count3 > 0)
            {
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_2f));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"SELECT count(1) FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_3f);";
            int count4 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (count4 > 0)
            {
                strSql = @"update jtable_data_state set State=1 where dwdm in (SELECT dwdm FROM (SELECT dwdm FROM j2_2 WHERE j_bnsr_ftjczbkyssr>0) s WHERE s.dwdm NOT IN (SELECT dwdm FROM j2_3f));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }
            #endregion 判断附表内的指标是否存在
            // The result is true when any of the four checks found at least one unit. Only State
            // was changed; DataValid is left as it was.
            return count1 > 0 || count2 > 0 || count3 > 0 || count4 > 0;
        }

        /// <summary>
        /// 如果主表缺失,则判断为不合规
        /// </summary>
        public bool UpdateJTableDataStateIfZhuBiaoMissing()
        {
            // Each table in a group is compared with the first table of that group: j1_2 to j1_8
            // with j1_1, and j2_2 to j2_7 with j2_1. A mismatch sets result and marks, with State
            // 1, every unit found on only one side.
            bool result = false;
            #region 判断部门是否缺少表
            string strSql = @"select count(dwdm) from j1_1;";
            // j1_1_count is read once and reused for every j1 comparison. count(dwdm) counts rows
            // with a non-null dwdm, not distinct units, so repeated dwdm rows raise it.
            int j1_1_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(dwdm) from j1_2;";
            int j1_2_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            // Units present in only one of the two tables are counted as well, so equal row counts
            // with different units are still checked.
            strSql = @"select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_2) union all select dwdm from j1_2 where dwdm not in (select dwdm from j1_1)) t;";
            int j1_2_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            // For example, j1_1 with A, B and j1_2 with A, B, B gives counts of 2 and 3 and a diff
            // of 0: result becomes true, but the update finds no unit to mark. j1_1 with A, B and
            // j1_2 with A, C gives equal counts but a diff of 2, so B and C are marked.
            if (j1_1_count != j1_2_count || j1_2_diff > 0)
            {
                result = true;
                // Both directions are searched, so a unit missing from either table is marked.
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_2)) or dwdm in (select dwdm from j1_2 where dwdm not in (select dwdm from j1_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            // j1_3 through j1_8 repeat the same count-and-diff test against j1_1. Only the table
            // name changes, and it has to be changed in all four places in each block.
            strSql = @"select count(dwdm) from j1_3;";
            int j1_3_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_3) union all select dwdm from j1_3 where dwdm not in (select dwdm from j1_1)) t;";
            int j1_3_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j1_1_count != j1_3_count || j1_3_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_3)) or dwdm in (select dwdm from j1_3 where dwdm not in (select dwdm from j1_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j1_4;";
            int j1_4_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_4) union all select dwdm from j1_4 where dwdm not in (select dwdm from j1_1)) t;";
            int j1_4_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j1_1_count != j1_4_count || j1_4_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_4)) or dwdm in (select dwdm from j1_4 where dwdm not in (select dwdm from j1_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j1_5;";
            int j1_5_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_5) union all select dwdm from j1_5 where dwdm not in (select dwdm from j1_1)) t;";
            int j1_5_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j1_1_count != j1_5_count || j1_5_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_5)) or dwdm in (select dwdm from j1_5 where dwdm not in (select dwdm from j1_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j1_6;";
            int j1_6_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_6) union all select dwdm from j1_6 where dwdm not in (select dwdm from j1_1)) t;";
            int j1_6_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j1_1_count != j1_6_count || j1_6_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_6)) or dwdm in (select dwdm from j1_6 where dwdm not in (select dwdm from j1_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j1_7;";
            int j1_7_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_7) union all select dwdm from j1_7 where dwdm not in (select dwdm from j1_1)) t;";
            int j1_7_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j1_1_count != j1_7_count || j1_7_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_7)) or dwdm in (select dwdm from j1_7 where dwdm not in (select dwdm from j1_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j1_8;";
            int j1_8_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j1_1 where dwdm not in (select dwdm from j1_8) union all select dwdm from j1_8 where dwdm not in (select dwdm from j1_1)) t;";
            int j1_8_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j1_1_count != j1_8_count || j1_8_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j1_1 where dwdm not in (select dwdm from j1_8)) or dwdm in (select dwdm from j1_8 where dwdm not in (select dwdm from j1_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }
            #endregion 判断部门是否缺少表

            #region 判断单位是否缺少表
            // The unit-side tables follow the same pattern, with j2_1 as the reference counted
            // once and its count reused for j2_2 through j2_7.
            strSql = @"select count(dwdm) from j2_1;";
            int j2_1_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(dwdm) from j2_2;";
            int j2_2_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_2) union all select dwdm from j2_2 where dwdm not in (select dwdm from j2_1)) t;";
            int j2_2_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j2_1_count != j2_2_count || j2_2_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_2)) or dwdm in (select dwdm from j2_2 where dwdm not in (select dwdm from j2_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j2_3;";
            int j2_3_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_3) union all select dwdm from j2_3 where dwdm not in (select dwdm from j2_1)) t;";
            int j2_3_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j2_1_count != j2_3_count || j2_3_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_3)) or dwdm in (select dwdm from j2_3 where dwdm not in (select dwdm from j2_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j2_4;";
            int j2_4_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_4) union all select dwdm from j2_4 where dwdm not in (select dwdm from j2_1)) t;";
            int j2_4_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j2_1_count != j2_4_count || j2_4_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_4)) or dwdm in (select dwdm from j2_4 where dwdm not in (select dwdm from j2_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j2_5;";
            int j2_5_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_5) union all select dwdm from j2_5 where dwdm not in (select dwdm from j2_1)) t;";
            int j2_5_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j2_1_count != j2_5_count || j2_5_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_5)) or dwdm in (select dwdm from j2_5 where dwdm not in (select dwdm from j2_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j2_6;";
            int j2_6_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_6) union all select dwdm from j2_6 where dwdm not in (select dwdm from j2_1)) t;";
            int j2_6_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j2_1_count != j2_6_count || j2_6_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_6)) or dwdm in (select dwdm from j2_6 where dwdm not in (select dwdm from j2_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }

            strSql = @"select count(dwdm) from j2_7;";
            int j2_7_count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            strSql = @"select count(1) from (select dwdm from j2_1 where dwdm not in (select dwdm from j2_7) union all select dwdm from j2_7 where dwdm not in (select dwdm from j2_1)) t;";
            int j2_7_diff = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (j2_1_count != j2_7_count || j2_7_diff > 0)
            {
                result = true;
                strSql = @"update jtable_data_state set State=1 where dwdm in (select dwdm from j2_1 where dwdm not in (select dwdm from j2_7)) or dwdm in (select dwdm from j2_7 where dwdm not in (select dwdm from j2_1));";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }
            #endregion 判断单位是否缺少表
            // result is true when any comparison found a mismatch, even if the update then changed
            // no row.
            return result;
        }

        /// <summary>
        /// A null becomes string.Empty and any other value is returned unchanged, so no parameter
        /// built with it ever carries null. As a result these columns receive '' instead of NULL.
        /// </summary>
        private static object ValueOrEmpty(object value)
        {
            return value ?? string.Empty;
        }
    }
}
