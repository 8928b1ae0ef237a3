/*
 * Builds and runs MySQL statements that copy, compare, prune and read the school and region code
 * tables and the per-unit data tables, through the shared SqlHelper.DataBaseHelper and
 * ConnectionManager. Database and table names are formatted straight into the SQL, while string
 * values pass through EscapeValue first; a few overloads send values as @-parameters instead.
 * Multi-table deletes open a pooled connection, run one DELETE per table inside one transaction,
 * and roll back and return false if any statement throws. Other methods hand SQL lists back to the
 * caller or run them through ExecuteTransaction. The Create* methods build the helper tables that
 * the GetCode* readers later query, so they must run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Beldevo.Model;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Unity.DMClass;

namespace IxvoLia.DataAccess.Code
{
    /// <summary>
    /// Holds no instance state. Every member works through the static SqlHelper and
    /// ConnectionManager singletons, so instances are interchangeable.
    /// </summary>
    public class MySqlDALCode : IDALCode
    {
        /// <summary>
        /// A null value passes through unchanged, and string.Format then renders it as empty text
        /// inside the quotes. Any other value goes through MySqlHelper.EscapeString, so quote and
        /// backslash characters cannot end the single-quoted literal it is placed in.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        public void CreateFrom(string newDatatableName, string newDatabaseName, string fromDatatableName, string fromDatabaseName)
        {
            // When the new table already exists, CREATE ... LIKE does nothing and the table keeps
            // its existing structure. TRUNCATE then empties it either way, so the result is always
            // an empty table. The source name {1} is backquoted, but the new name {0} is not.
            string sql = string.Format(@"CREATE TABLE IF NOT EXISTS {2}.{0} LIKE {3}.`{1}`;TRUNCATE {2}.{0};", newDatatableName, fromDatatableName, newDatabaseName, fromDatabaseName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public ModelAPPVar GetAppVar(string codeName, string databaseName = "")
        {
            // Appending the dot lets one format string cover both cases. With a database name "x",
            // the query reads x.`appvar`. Without a name, it reads plain `appvar` from the
            // connection's current database.
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName = databaseName + ".";
            }
            ModelAPPVar res = null;
            string sql = string.Format("SELECT * FROM {1}`appvar` where KeyName='{0}'", EscapeValue(codeName), databaseName);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Only the first matching row is turned into a model. When no KeyName matches, the
                // method returns null rather than throwing.
                if (reader.Read())
                {
                    res = new ModelAPPVar(reader);
                }
            }
            return res;
        }

        public bool AppVarAddOrUpdate(ModelAPPVar item, DbTransaction trans = null, string databaseName = "")
        {
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName = databaseName + ".";
            }
            // The insert becomes an update of Value only when a unique or primary key on appvar
            // collides with the new KeyName. The escaped value is formatted twice, once for the
            // insert and once for the update.
            string strSql = string.Format(@"INSERT INTO {2}`appvar` 
(`KeyName`, `Value`) 
VALUES ('{0}', '{1}') ON DUPLICATE KEY UPDATE  `Value`='{1}'", EscapeValue(item.KeyName), EscapeValue(item.Value), databaseName);
            // Without a transaction, the helper runs the statement on its own. With one, the
            // statement runs on the transaction's connection and commits or rolls back together
            // with the caller's other work.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql) > 0;
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql) > 0;
        }

        public List<string> DeleteSchoolData_DataState_VaildTip(string dwdm, string schoolDataDatabaseName)
        {
            // Runs nothing itself. It returns one DELETE per table for the exact dwdm, each ending
            // in ';', so the caller decides how and in which transaction to execute them.
            List<string> sqls = new List<string>();
            // The same sixteen school tables are listed again in the other school delete methods.
            // A table added here must be added there too, or one delete path will leave its rows
            // behind.
            string[] tables = { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1",
                                            "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4"
                                        };
            foreach (string table in tables)
            {
                sqls.Add(string.Format(@"DELETE FROM {0}.`{1}` WHERE dwdm='{2}';", schoolDataDatabaseName, table, EscapeValue(dwdm)));
            }
            return sqls;
        }

        /// <summary>
        /// 删除学校机构数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="schoolDataDatabaseName">学校采集数据数据库</param>
        /// <param name="schoolOriginDatabaseName">学校字典数据数据库</param>
        /// <param name="schoolOriginDatatableName">学校字典数据数据表</param>
        /// <returns></returns>
        public bool DeleteSchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolOriginDatabaseName, string schoolOriginDatatableName)
        {
            // Each DELETE removes the rows whose dwdm is one of the xxdm values that the origin
            // table lists under the dqdm prefix. For example, the prefix "1101" matches dqdm
            // values "110101" and "110199", but not "1102".
            string[] tables = { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1",
                                            "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4"
                                        };
            bool res = false;
            // Pop supplies a ConnectionBase that the using block disposes once the transaction has
            // finished.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                // The check lets a connection that is already open be used as it is, since calling
                // Open on an open connection throws.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format(@"DELETE FROM {0}.`{3}` WHERE dwdm IN (SELECT xxdm FROM {1}.`{2}` where dqdm like '{4}%')", schoolDataDatabaseName, schoolOriginDatabaseName, schoolOriginDatatableName, table, EscapeValue(dqdm));
                            // Every DELETE is bound to trans, so all sixteen deletes are committed
                            // together or none are.
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        res = true;
                    }
                    catch (Exception)
                    {
                        // The exception is not rethrown. After the rollback, the caller learns of
                        // the failure only through the false result.
                        trans.Rollback();
                    }
                }
            }
            return res;
        }

        public bool DeleteRegionData_DataState_VaildTip(string dqdm, string regionDataDatabaseName, string regionOriginDatabaseName, string regionOriginDatatableName)
        {
            // The region counterpart works on six region tables. Here the subquery matches dwdm
            // against the dqdm values of the origin table instead of school xxdm values.
            string[] tables = { "jtable_data_state", "validtip", "j3", "j4", "j5", "jb" };
            bool res = false;
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            // A region row is deleted when its dwdm equals a dqdm from the origin
                            // table that starts with the prefix. Region codes that are absent from
                            // the origin table are kept.
                            string sql = string.Format(@"DELETE FROM {0}.`{3}` WHERE dwdm IN (SELECT dqdm FROM {1}.`{2}` where dqdm like '{4}%')", regionDataDatabaseName, regionOriginDatabaseName, regionOriginDatatableName, table, EscapeValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        res = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 删除学校机构数据,科室信息
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="schoolDataDatabaseName">学校采集数据数据库</param>
        /// <returns></returns>
        public bool DeleteSchoolData_DataState_VaildTip_Ksxx(string dwdm, string schoolDataDatabaseName)
        {
            bool res = false;
            // Same statements as the list-returning overload above, but executed here inside one
            // transaction, returning true only when all sixteen deletes commit.
            string[] tables = { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1",
                                            "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4"
                                        };
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format(@"DELETE FROM {0}.`{1}` WHERE dwdm='{2}';", schoolDataDatabaseName, table, EscapeValue(dwdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        res = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return res;
        }

        public bool DeleteRegionData_DataState_VaildTip_Ksxx(string dqdm, string regionDataDatabaseName)
        {
            // Unlike the other region delete, no origin table is consulted. Rows go whenever their
            // dwdm starts with the prefix, so "11" clears "110101", "1102" and any other dwdm
            // beginning with 11.
            string[] tables = { "jtable_data_state", "validtip", "j3", "j4", "j5", "jb" };
            bool res = false;
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format(@"DELETE FROM {0}.`{1}` WHERE dwdm like '{2}%'", regionDataDatabaseName, table, EscapeValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        res = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return res;
        }


        public List<string> UpdateSchoolData_DataState_VaildTip(string dwdm, string dqdm, short lsgxdm, short xxlbdm, short cxfldm, string schoolDataDatabaseName)
        {
            // Returns the statements in run order without executing them. The state row comes
            // first, then the fourteen data tables, then validtip.
            List<string> sqls = new List<string>();
            // Rows whose State is 3 are left untouched, including their DQDM. Every other state
            // row for the unit gets the new DQDM, State 1 and DataValid 0.
            string sql1 = string.Format(@"UPDATE {0}.`jtable_data_state` SET `DQDM` = '{2}',`State` = 1,`DataValid`=0 WHERE State<>3 and `DWDM` = '{1}' ", schoolDataDatabaseName, EscapeValue(dwdm), EscapeValue(dqdm));
            sqls.Add(sql1);
            // jtable_data_state and validtip are handled by their own statements and receive only
            // DQDM. These fourteen tables also take the three short codes.
            string[] tables = { "j1_1", "j1_2", "j1_2f1",
                                   "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            foreach (string table in tables)
            {
                // The short values are formatted as bare numbers without quotes, while dwdm and
                // dqdm are escaped and quoted.
                sqls.Add(string.Format(@"UPDATE {0}.`{1}` SET `dqdm` = '{3}',`lsgxdm` = {4},`xxlbdm` ={5},`cxfldm` ={6} WHERE dwdm='{2}';", schoolDataDatabaseName, table, EscapeValue(dwdm), EscapeValue(dqdm), lsgxdm, xxlbdm, cxfldm));
            }
            string sql2 = string.Format(@"UPDATE {0}.`validtip` SET `DQDM` = '{2}' WHERE `DWDM` = '{1}'", schoolDataDatabaseName, EscapeValue(dwdm), EscapeValue(dqdm));
            sqls.Add(sql2);
            return sqls;
        }

        public ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode(string dqdm)
        {
            // Collects accounts from up to four SELECTs joined by UNION. UNION drops identical
            // rows, so an account found by several branches is returned once.
            ObservableCollection<ModelAccountInfo> accounts = new ObservableCollection<ModelAccountInfo>();
            StringBuilder sql = new StringBuilder();
            // dqdm must not be null, since Trim is called on it. When it trims to "00", the branch
            // that lists accounts outside the prefix is left out.
            if (dqdm.Trim() != "00")
            {
                // Lists accounts whose dqdm does not start with the given prefix. This overload
                // fixes the account year at 2016 in every branch.
                sql.AppendFormat("SELECT a.* FROM {0}.accountinfo  a JOIN {0}.accountinfodbs adbs ON a.AccountID=adbs.AccountID  WHERE dqdm NOT LIKE '{1}%' AND adbs.Year=2016", SqlHelper.DBAccountName, EscapeValue(dqdm)); 
                sql.Append(" UNION "); 
            }
            // The remaining three branches add: type 1 accounts whose DWDM appears in
            // regionoriginalhas; type 0 accounts whose DWDM appears in schooloriginalhas; and type
            // 0 accounts whose school appears in schoolimport under a different dqdm. These code
            // tables are read from DBCodeName, the accounts from DBAccountName.
            sql.AppendFormat(@"SELECT a.* FROM {0}.accountinfo a JOIN {0}.accountinfodbs adbs ON a.AccountID=adbs.AccountID  JOIN {1}.regionoriginalhas r ON a.DWDM=r.dqdm WHERE a.type=1 AND adbs.Year=2016
UNION 
SELECT a.* FROM {0}.accountinfo a JOIN {0}.accountinfodbs adbs ON a.AccountID=adbs.AccountID   JOIN {1}.schooloriginalhas s ON a.DWDM=s.xxdm WHERE a.type=0  AND adbs.Year=2016
UNION 
SELECT a.* FROM {0}.accountinfo a JOIN {0}.accountinfodbs adbs  ON a.AccountID=adbs.AccountID   JOIN {1}.schoolimport i ON a.DWDM=i.xxdm WHERE a.type=0 AND a.dqdm<>i.dqdm AND adbs.Year=2016", SqlHelper.DBAccountName, SqlHelper.DBCodeName);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql.ToString()))
            {
                // Each row is mapped by the ModelAccountInfo reader constructor while the reader
                // is still open.
                while (reader.Read())
                {
                    accounts.Add(new ModelAccountInfo(reader));
                }
            }
            return accounts;
        }
        /// <summary>
        /// GetDeleteAccountsFromCode for the accounts linked to the given year (the 2018 code import).
        /// </summary>
        public ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode(string dqdm, int year)
        {
            ObservableCollection<ModelAccountInfo> accounts = new ObservableCollection<ModelAccountInfo>();
            StringBuilder sql = new StringBuilder();
            // Same query shape as the overload above, but the prefix and the year travel as
            // parameters. CONCAT builds the LIKE pattern on the server, so dqdm needs no escaping
            // here.
            if (dqdm.Trim() != "00")
            {
                sql.AppendFormat("SELECT a.* FROM {0}.accountinfo  a JOIN {0}.accountinfodbs adbs ON a.AccountID=adbs.AccountID  WHERE dqdm NOT LIKE CONCAT(@dqdm, '%') AND adbs.Year=@year", SqlHelper.DBAccountName);
                sql.Append(" UNION ");
            }
            sql.AppendFormat(@"SELECT a.* FROM {0}.accountinfo a JOIN {0}.accountinfodbs adbs ON a.AccountID=adbs.AccountID  JOIN {1}.regionoriginalhas r ON a.DWDM=r.dqdm WHERE a.type=1 AND adbs.Year=@year
UNION 
SELECT a.* FROM {0}.accountinfo a JOIN {0}.accountinfodbs adbs ON a.AccountID=adbs.AccountID   JOIN {1}.schooloriginalhas s ON a.DWDM=s.xxdm WHERE a.type=0  AND adbs.Year=@year
UNION 
SELECT a.* FROM {0}.accountinfo a JOIN {0}.accountinfodbs adbs  ON a.AccountID=adbs.AccountID   JOIN {1}.schoolimport i ON a.DWDM=i.xxdm WHERE a.type=0 AND a.dqdm<>i.dqdm AND adbs.Year=@year", SqlHelper.DBAccountName, SqlHelper.DBCodeName);
            // A single @year parameter serves all four branches, so every branch filters on the
            // same year.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql.ToString(), SqlHelper.DataBaseHelper.CreateParameter("@dqdm", dqdm), SqlHelper.DataBaseHelper.CreateParameter("@year", year)))
            {
                while (reader.Read())
                {
                    accounts.Add(new ModelAccountInfo(reader));
                }
            }
            return accounts;
        }
        public void CreateRegionOriginalNotHave(string compareRegionOriginalHave, string regionInfo, string importRegionDatatableName, string targetDatabase)
        {
            // Copies into table {0} every regionInfo row whose dqdm is absent from the import
            // table, that is, the region codes the import dropped. Because INSERT takes SELECT *
            // by position, {0} must have the same column order. If the import table holds a NULL
            // dqdm, NOT IN matches nothing and no rows are copied.
            string sql = string.Format(@"INSERT INTO {3}.{0} (SELECT * FROM {3}.`{1}` WHERE dqdm NOT IN (SELECT dqdm FROM {3}.`{2}`))", compareRegionOriginalHave, regionInfo, importRegionDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateSchoolOriginalNotHave(string compareSchoolOriginalHave, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // The school counterpart, comparing on xxdm. It follows the same column-order and NULL
            // rules.
            string sql = string.Format(@"INSERT INTO {3}.{0} (SELECT * FROM {3}.`{1}` WHERE xxdm NOT IN (SELECT xxdm FROM {3}.`{2}`))", compareSchoolOriginalHave, schoolInfo, importSchoolDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateSchoolDifferent(string compareSchoolDifference, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // Plain CREATE TABLE fails if the table exists, so the caller has to drop it
            // beforehand. Existing (o_) and imported (i_) rows are paired on xxdm and kept when
            // Ver or any of EDUC, PROV, CITY or COUN differ. A NULL on either side makes that
            // comparison unknown, so such a difference alone does not keep the row.
            string sql = string.Format(@"CREATE TABLE  {3}.{0} (SELECT 
o.`SchoolID` AS o_SchoolID,o.`XXDM` AS o_XXDM,o.`XXMC` AS o_XXMC,
o.`XXMCSZM` AS o_XXMCSZM,o.`DQDM` AS o_DQDM,o.`DQDMAll` AS o_DQDMAll,
o.`LSGXDM` AS o_LSGXDM,o.`XXLBDM` AS o_XXLBDM,o.`CXFLDM` AS o_CXFLDM,
o.`JGS` AS o_JGS,o.`JGSSYTJ` AS o_JGSSYTJ,o.`SFZDY` AS o_SFZDY,
o.`XXLBDMSFKXG` AS o_XXLBDMSFKXG,o.`GXSXDM` AS o_GXSXDM,o.`SYQK` AS o_SYQK,
o.`ZXXXXDM` AS o_ZXXXXDM,o.`ZXXLB` AS o_ZXXLB,o.`Ver` AS o_Ver,
o.`Updater` AS o_Updater,o.`UpdateTime` AS o_UpdateTime,o.`Tel` AS o_Tel,
o.EDUC AS o_EDUC,o.PROV AS o_PROV,o.CITY AS o_CITY,o.COUN AS o_COUN,

i.`SchoolID` AS i_SchoolID,i.`XXDM` AS i_XXDM,i.`XXMC` AS i_XXMC,
i.`XXMCSZM` AS i_XXMCSZM,i.`DQDM` AS i_DQDM,i.`DQDMAll` AS i_DQDMAll,
i.`LSGXDM` AS i_LSGXDM,i.`XXLBDM` AS i_XXLBDM,i.`CXFLDM` AS i_CXFLDM,
i.`JGS` AS i_JGS,i.`JGSSYTJ` AS i_JGSSYTJ,i.`SFZDY` AS i_SFZDY,
i.`XXLBDMSFKXG` AS i_XXLBDMSFKXG,i.`GXSXDM` AS i_GXSXDM,i.`SYQK` AS i_SYQK,
i.`ZXXXXDM` AS i_ZXXXXDM,i.`ZXXLB` AS i_ZXXLB,i.`Ver` AS i_Ver,
i.`Updater` AS i_Updater,i.`UpdateTime` AS i_UpdateTime,i.`Tel` AS i_Tel,
i.EDUC AS i_EDUC,i.PROV AS i_PROV,i.CITY AS i_CITY,i.COUN AS i_COUN
FROM {3}.`{1}` o JOIN {3}.`{2}` i ON o.xxdm=i.xxdm WHERE o.ver<>i.ver or o.EDUC<>i.EDUC or o.PROV<>i.PROV or o.CITY<>i.CITY or o.COUN<>i.COUN)
",  compareSchoolDifference, schoolInfo, importSchoolDatatableName, targetDatabase);
            // GetCodeChangedDifferent, CountSchooldifferent and GetCodeUpdateCompareDifferent read
            // this table by its o_ and i_ aliases, so a renamed alias here breaks those queries.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateSchoolZXX(string targetDatabase, string schoolInfo, string schoolzxxTableName)
        {
            // For each school that is its own ZXXXXDM with ZXXLB 1, collects the xxdm of the ZXXLB
            // 2 schools pointing at it. For example, parent A with children B and C gives one row
            // (A, A's DQDM, "B,C"), in an unspecified order. Parents without children produce no
            // row because of the inner join. Long lists are cut at group_concat_max_len.
            string sql = string.Format(@"CREATE TABLE {0}.{2} SELECT s1.`XXDM`,s1.`DQDM`,GROUP_CONCAT( s2.xxdm) AS ChildXXDM FROM {0}.`{1}` s1 JOIN {0}.`{1}` s2 ON s1.`XXDM`=s2.`ZXXXXDM` WHERE s1.`ZXXXXDM`=s1.`XXDM` AND s1.`ZXXLB`=1 AND s2.`ZXXLB`=2 GROUP BY s1.`XXDM`", targetDatabase, schoolInfo, schoolzxxTableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateRegionFeiTongJi(string dqdm, string targetDatabase, string regionDataFromTable)
        {
            // Rebuilds regionfeitongji from scratch and trims the source table, all sent as one
            // ExecuteTransaction batch. MySQL commits DROP and CREATE implicitly, so those two are
            // not undone if a later statement fails.
            List<string> sql = new List<string>();
            sql.Add(string.Format(@"drop table if exists {0}.regionfeitongji;",targetDatabase));
            sql.Add(string.Format(@"CREATE TABLE IF NOT EXISTS {0}.regionfeitongji LIKE {0}.regioninfo;", targetDatabase));
            // SUBSTRING is 1-based. For "110100000", positions 5 to 9 are "00000", so the row is
            // copied. "110101001" is copied only when its length is 6.
            sql.Add(string.Format(@"INSERT INTO {0}.`regionfeitongji` SELECT * FROM {0}.`{1}` WHERE SUBSTRING(dqdm,5,5)='00000' OR LENGTH(dqdm)=6", targetDatabase, regionDataFromTable));
            sql.Add(string.Format(@"INSERT INTO {0}.`regionfeitongji` (`DQDM`,`DQMC`,`DQMCSZM`,`XZQH`,`JJSX`,`GMLQ`,`BJSX`,`SXMZ`,`LPTK`,`ZYSQ`,`SFZDY`,`levelNum`,`Ver`,`Updater`,`UpdateTime`,`Tel`)VALUES ('999999999','外埠省','WBS','','','','','','','',0,0,0,'',NOW(),'');", targetDatabase));
            // The comparison ignores case. For "00", no prefix trimming takes place.
            if (string.Compare(dqdm, "00", true) != 0)
            {
                // This deletes from the source table, not from regionfeitongji. It runs after the
                // copy, so the copied rows remain in regionfeitongji.
                sql.Add(string.Format(@"delete from {0}.{1} where dqdm not like '{2}%'", targetDatabase, regionDataFromTable, EscapeValue(dqdm)));
            }
            // Clears the 999999999 code from the source table, so it exists only as the row added
            // to regionfeitongji above.
            sql.Add(string.Format(@"delete from {0}.{1} where dqdm='999999999'", targetDatabase, regionDataFromTable));
            SqlHelper.DataBaseHelper.ExecuteTransaction(sql);
        }

        /// <summary>
        /// 删除区域机构没有的数据
        /// </summary>
        /// <param name="targetDatabase"></param>
        /// <param name="regionDataFromTable"></param>
        public void DeleteRegionHasAny(string targetDatabase, string regionDataFromTable = "schoolinfo", string regionTable = "regioninfo")
        {
            List<string> sqls = new List<string>();
            sqls.Add(string.Format("DROP TABLE IF EXISTS {0}.schoolregion;", targetDatabase));
            // schoolregion collects every dqdm used by the school table, plus its first 6, 4 and 2
            // characters, plus "00". For example, "110105001" adds "110105001", "110105", "1101"
            // and "11". NULL and empty values are removed before the primary key is added, since a
            // key column cannot hold NULL and NOT IN below would match nothing if NULL stayed.
            string sql1 = string.Format(@"CREATE TABLE {0}.schoolregion
SELECT DISTINCT(dqdm) FROM (
SELECT DISTINCT(dqdm) AS dqdm FROM {0}.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,6)) AS dqdm FROM {0}.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,4)) AS dqdm FROM {0}.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,2)) AS dqdm FROM {0}.{1} 
UNION
SELECT '00' AS dqdm ) AS dt;DELETE FROM {0}.schoolregion WHERE dqdm IS NULL OR dqdm='';Alter table {0}.schoolregion add primary key(dqdm);", targetDatabase, regionDataFromTable);
            sqls.Add(sql1);
            // Deletes the region rows that have no school at or below them. Rows with "000" in
            // positions 7 to 9 are kept, and so are codes ending in 99A, 99B or 99C. So
            // "110105002" goes when no school uses it, while "110105000" always stays.
            string sql2 = string.Format(@"DELETE FROM {0}.{1} WHERE SUBSTRING(dqdm,7,3)<>'000' AND dqdm NOT LIKE '%99C' AND dqdm NOT LIKE '%99B' AND dqdm NOT LIKE '%99A' AND dqdm NOT IN (SELECT dqdm FROM {0}.schoolregion);", targetDatabase, regionTable);
            sqls.Add(sql2);
            SqlHelper.DataBaseHelper.ExecuteTransaction(sqls);
        }

        /// <summary>
        /// One entry per selectable code table: Code is the key GetCodeTable matches, and SqlQuery
        /// is the statement it then runs.
        /// </summary>
        struct DMDetailClass
        {
            public string Code { get; set; }
            public string SqlQuery { get; set; }
            public string TableName { get; set; }
        }

        public DataTable GetCodeTable(string TableCode, string DQDM)
        {
            // All five entries are built on every call, but only the query whose Code equals
            // TableCode exactly, including case, is run. An unknown code makes First throw
            // InvalidOperationException.
            List<DMDetailClass> dMDetails = new List<DMDetailClass>();
            DMDetailClass aa = new DMDetailClass()
            {
                Code = "XXDM",
                SqlQuery = string.Format("select * from schoolinfo {0}", DQDM == "00" ? "" : " where dqdm like '" + EscapeValue(DQDM) + "%' order by DQDM ASC"),
                TableName = "schoolinfo"
            };
            dMDetails.Add(aa);
            aa = new DMDetailClass()
            {
                Code = "DQDM",
                SqlQuery = string.Format("select * from regioninfo {0}", DQDM == "00" ? "" : " where dqdm like '" + EscapeValue(DQDM) + "%'"),
                TableName = "regioninfo"
            };
            dMDetails.Add(aa);
            dMDetails.Add(new DMDetailClass()
            {
                Code = "LSGXDM",
                SqlQuery = "select * from " + SqlHelper.DBMainName + ".lsgxdminfo",
                TableName = "lsgxdminfo"
            });
            dMDetails.Add(new DMDetailClass()
            {
                Code = "XXLBDM",
                SqlQuery = "select * from " + SqlHelper.DBMainName + ".xxlbdminfo order by substring(xxlbdm,1)",
                TableName = "xxlbdminfo"
            });
            dMDetails.Add(new DMDetailClass()
            {
                Code = "DMPPGXB",
                SqlQuery = "select * from " + SqlHelper.DBMainName + ".codematching",
                TableName = "codematching"
            });
            DMDetailClass dm = dMDetails.Where(t => t.Code == TableCode).First();
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, dm.SqlQuery);
        }

        public bool DeleteZXXLB2SchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolinfoDatabaseName, string schoolinfoDatatableName)
        {
            // Like the school prefix delete, but the subquery keeps only schools with ZXXLB 2.
            // Parent rows under the same prefix stay in all sixteen tables.
            string[] tables = { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1",
                                            "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4"
                                        };
            bool res = false;
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format(@"DELETE FROM {0}.`{1}` WHERE dwdm IN (SELECT xxdm FROM {2}.`{3}` where dqdm like '{4}%' and ZXXLB=2 )", schoolDataDatabaseName, table, schoolinfoDatabaseName, schoolinfoDatatableName, EscapeValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        res = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return res;
        }

        public DataTable GetCodeChangedDeleted(string targetDatabase, string compareSchoolOriginalHave)
        {
            // Joins the given table with the region and the three code-name tables from the
            // current database. The joins are inner joins, so a row whose code is missing from any
            // lookup table is left out.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format("select s.*,r.dqmc,lsgxmc,xxlbmc,cxflmc,ls.lsgxmc,xx.xxlbmc,cx.cxflmc from {0}.{1} s join regioninfo r on s.dqdm=r.dqdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join cxfldminfo cx on s.cxfldm=cx.cxfldm", targetDatabase, compareSchoolOriginalHave));
        }

        public DataTable GetCodeChangedNew(string targetDatabase, string compareSchoolOriginalHave)
        {
            // Lists the schoolimport rows whose xxdm is absent from targetDatabase.schoolinfo,
            // that is, the newly added schools, with the same name lookups.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format("select s.*,r.dqmc,lsgxmc,xxlbmc,cxflmc,ls.lsgxmc,xx.xxlbmc,cx.cxflmc from {0}.schoolimport s join regioninfo r on s.dqdm=r.dqdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join cxfldminfo cx on s.cxfldm=cx.cxfldm WHERE xxdm NOT IN (SELECT xxdm FROM {0}.schoolinfo)", targetDatabase, compareSchoolOriginalHave));
        }

        public DataTable GetCodeChangedDifferent(string targetDatabase, string compareSchoolDifference)
        {
            // Looks up names twice, once for the o_ codes and once for the i_ codes of the
            // difference table built by CreateSchoolDifferent. A row drops out when either side
            // has a code unknown to a lookup table.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format(@"SELECT s.*,ro.DQMC AS o_DQMC,lso.LSGXMC AS o_LSGXMC,xxo.XXLBMC AS o_XXLBMC,cxo.CXFLMC,ri.DQMC AS i_DQMC,lsi.LSGXMC AS i_LSGXMC,xxi.XXLBMC AS i_XXLBMC,cxi.CXFLMC AS i_CXFLMC FROM  {0}.{1} s JOIN regioninfo ro ON s.o_dqdm=ro.dqdm JOIN lsgxdminfo lso ON s.o_lsgxdm=lso.lsgxdm JOIN xxlbdminfo xxo ON s.o_xxlbdm=xxo.xxlbdm JOIN cxfldminfo cxo ON s.o_cxfldm=cxo.cxfldm JOIN regioninfo ri ON s.i_dqdm=ri.dqdm JOIN lsgxdminfo lsi ON s.i_lsgxdm=lsi.lsgxdm 
JOIN xxlbdminfo xxi ON s.i_xxlbdm=xxi.xxlbdm JOIN cxfldminfo cxi ON s.i_cxfldm=cxi.cxfldm ", targetDatabase, compareSchoolDifference));
        }
        public DataTable GetCodeUpdateCompareDifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM)
        {
            // Returns every difference row in one call, filtered on the o_dqdm prefix, which is
            // the region the school had before the import.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.{1} where o_dqdm like '{2}%'", targetDatabase, compareSchoolDifference, EscapeValue(targetDQDM)));
        }
        /// <summary>
        /// The number of differing schools under the region, as the paged GetCodeUpdateCompareDifferent counts them.
        /// </summary>
        public int CountSchooldifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM)
        {
            // A null targetDQDM is sent as an empty string, which makes the pattern just "%".
            // ExecuteScalar's count is converted to int.
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, string.Format("select count(*) from {0}.{1} where o_dqdm like CONCAT(@dqdm, '%')", targetDatabase, compareSchoolDifference),
                SqlHelper.DataBaseHelper.CreateParameter("@dqdm", targetDQDM ?? string.Empty)));
        }
        /// <summary>
        /// One page (limit rows from row start, in school-code order) of the differing schools under the region.
        /// </summary>
        public DataTable GetCodeUpdateCompareDifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM, int start, int limit)
        {
            // Ordering by o_xxdm keeps the pages stable, so consecutive calls neither repeat nor
            // skip rows. For example, start 40 with limit 20 returns rows 41 to 60 of that order.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, string.Format("select * from {0}.{1} where o_dqdm like CONCAT(@dqdm, '%') order by o_xxdm limit @start, @limit", targetDatabase, compareSchoolDifference),
                SqlHelper.DataBaseHelper.CreateParameter("@dqdm", targetDQDM ?? string.Empty), SqlHelper.DataBaseHelper.CreateParameter("@start", start), SqlHelper.DataBaseHelper.CreateParameter("@limit", limit));
        }
        /// <summary>
        /// The schooldifferent procedure is made only on SQL Server 2000 (CodeImportProcesser pages through the
        /// differences with GetCodeUpdateCompareDifferent on every other engine).
        /// </summary>
        public void Createschooldifferent_proc(string targetDatabase)
        {
            // Every call throws, so callers on MySQL must use the paged reader above instead.
            throw new NotSupportedException("schooldifferent_proc is made on SQL Server 2000 only.");
        }
        public DataTable GetCodeUpdateSchoolZXX(string targetDatabase, string schoolzxxTableName, string targetDQDM)
        {
            // Reads the table built by CreateSchoolZXX, filtered on the parent school's dqdm
            // prefix.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.{1} where dqdm like '{2}%'", targetDatabase, schoolzxxTableName, EscapeValue(targetDQDM)));
        }

        /// <summary>
        /// Leaves one of each identical row in a region table that batches were written into (the import
        /// table of a code package), on the connection given (which is on the import database).
        /// </summary>
        public void DeleteDuplicateRegionRecord(string datatableName, DbConnection conn)
        {
            // The name is backquoted with any inner backquote doubled, so it always stays one
            // identifier. For example, a`b becomes `a``b`.
            string table = "`" + datatableName.Replace("`", "``") + "`";
            // The connection is opened if needed but never closed here; it remains the caller's to
            // dispose.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            using (DbCommand cmd = conn.CreateCommand())
            {
                // A temporary table exists only on the connection that created it, so all four
                // statements go through this one command. For example, rows R, R, S become R, S:
                // the distinct copy holds R and S, the table is emptied, and the copy is inserted
                // back.
                cmd.CommandText = string.Format("CREATE TEMPORARY TABLE tmp_region_distinct AS SELECT DISTINCT * FROM {0}; DELETE FROM {0}; INSERT INTO {0} SELECT * FROM tmp_region_distinct; DROP TEMPORARY TABLE tmp_region_distinct;", table);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
