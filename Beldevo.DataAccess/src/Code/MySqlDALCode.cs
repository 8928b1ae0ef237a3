/*
 * Builds MySQL statements by filling string.Format templates, with string values passed through
 * EscapeValue and database and table names inserted exactly as given. Some methods run their SQL
 * at once through SqlHelper.DataBaseHelper, and two return lists of statements for the caller to
 * run. The deletes that return bool take a connection from ConnectionManager.Instance.Pop() and
 * run one DELETE per table inside a single transaction. They commit and return true, or roll back
 * and return false if any statement throws. The comparison and rebuild methods fill or recreate
 * working tables in a target database from an original table and an imported table.
 */
namespace Beldevo.DataAccess.Code{
    using Beldevo.Model;
    using IxvoLia.Model.Account;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    
    /// <summary>
    /// 数据代码库
    /// </summary>
    public class MySqlDALCode:IDALCode
    {
        /// <summary>
        /// 转义拼入SQL语句的字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeValue(string value)
        {
            // Null comes back as null, and string.Format renders a null argument as empty text, so
            // a null code ends up as '' inside the quoted SQL literal.
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        #region 数据库部分操作（创建表）

        /// <summary>
        /// 创建数据表
        /// </summary>
        /// <param name="newDatatableName">新表名</param>
        /// <param name="newDatabaseName">新表所用库名</param>
        /// <param name="fromDatatableName">数据源表名</param>
        /// <param name="fromDatabaseName">数据源表所用库名</param>
        public void CreateFrom(string newDatatableName, string newDatabaseName, string fromDatatableName, string fromDatabaseName)
        {
            ///sql语句
            string sql = string.Format("CREATE TABLE IF NOT EXISTS {2}.{0} LIKE {3}.`{1}`;TRUNCATE {2}.{0};", newDatatableName, fromDatatableName, newDatabaseName, fromDatabaseName);

            // LIKE copies only the source table's structure, and TRUNCATE then empties the new
            // table, so an existing target is left with no rows. Both statements go out as one
            // command text. The source table name is backquoted but the new table name is not.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        #endregion


        #region 代码数据库部分
         #region AppVar表
        /// <summary>
        /// 获取键值对表内容
        /// </summary>
        /// <param name="codeName"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public ModelAPPVar GetAppVar(string codeName, string databaseName = "")
        {
            // Appending the dot turns a name such as "code" into the prefix "code.`appvar`". An
            // empty name leaves the table unqualified, so the connection's default database is
            // used.
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName = databaseName + ".";
            }
            ///本地数据项
            ModelAPPVar item = null;
            // Only the key value is escaped. The database prefix is inserted as given.
            string sql = string.Format("SELECT * FROM {1}`appvar` where KeyName='{0}'", EscapeValue(codeName), databaseName);
            using (DbDataReader dbReader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Only the first matching row is read. With no match the method returns null, so
                // callers must check for null before using the result.
                if (dbReader.Read())
                {
                    item = new ModelAPPVar(dbReader);
                }
            }
            return item;
           
        }

        /// <summary>
        /// 增加或修改键值对表
        /// </summary>
        /// <param name="item"></param>
        /// <param name="trans">事务对象</param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public bool AppVarAddOrUpdate(ModelAPPVar item, DbTransaction trans = null, string databaseName = "")
        {
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName = databaseName + ".";
            }
            // When the insert hits an existing primary or unique key, ON DUPLICATE KEY UPDATE
            // overwrites Value instead of failing. The escaped Value is used in both the VALUES
            // list and the UPDATE clause.
            string sql = string.Format(@"INSERT INTO {2}`appvar` 
(`KeyName`, `Value`) 
VALUES ('{0}', '{1}') ON DUPLICATE KEY UPDATE  `Value`='{1}'", EscapeValue(item.KeyName), EscapeValue(item.Value), databaseName);
            // With no transaction the statement runs on its own. With one, it runs on the caller's
            // transaction and is committed or rolled back together with the caller's other
            // statements. Either way the result is true only when the statement reports at least
            // one affected row.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql) > 0;
            }
        }
        #endregion

        /// <summary>
        /// 删除学校数据库中的校验结果和审核状态数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="schoolDataDatabaseName"></param>
        public List<string> DeleteSchoolData_DataState_VaildTip(string dwdm,string schoolDataDatabaseName)
        {
            // Nothing is executed here. The method returns one semicolon-terminated DELETE for
            // each of the 16 tables, in array order, each matching dwdm exactly, and the caller
            // decides how to run them.
            List<string> sqlList = new List<string>();

            string[] tableNames ={ "jtable_data_state","validtip","j1_1","j1_2","j1_2f1","j1_2f2","j1_3","j1_3f1","j1_3f2","j1_4","j2_1","j2_2","j2_2f","j2_3","j2_3f","j2_4"};
            foreach (var tableName in tableNames)
            {
                sqlList.Add(string.Format(@"DELETE FROM {0}.`{1}` WHERE dwdm='{2}';"
                    , schoolDataDatabaseName, tableName, EscapeValue(dwdm)));
            }
            return sqlList;
        }

        /// <summary>
        /// 删除学校数据库中的校验结果和审核状态数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="schoolDataDatabaseName"></param>
        public bool DeleteSchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolOriginDatabaseName, string schoolOriginDatatableName)
        {
            // Rows are matched by prefix through the origin table. dwdm must equal an xxdm whose
            // origin row has a dqdm starting with the given dqdm, so "1101" reaches every school
            // listed under "110105…". An empty dqdm becomes LIKE '%' and matches every origin row
            // with a non-null dqdm.
            bool returnb = false;
            string[] tableNames ={ "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            // The pooled connection is opened only when it is not already open, and the using
            // block disposes it when the method ends.
            using (var couserver = ConnectionManager.Instance.Pop())
            {
                if (couserver.State != ConnectionState.Open)
                {
                    couserver.Open();
                }
                using (DbTransaction trans=couserver.BeginTransaction())
                {
                    try
                    {
                        // All 16 deletes share one transaction, so a failure on any table rolls
                        // back the earlier ones too. Either every table is cleared or none is. The
                        // exception is swallowed and the caller sees only false.
                        foreach (var tableName in tableNames)
                        {
                            string sql = string.Format("DELETE FROM {0}.`{3}` WHERE dwdm IN (SELECT xxdm FROM {1}.`{2}` where dqdm like '{4}%')", schoolDataDatabaseName, schoolOriginDatabaseName, schoolOriginDatatableName, tableName, EscapeValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        returnb = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return returnb;
             
        }


        /// <summary>
        /// 删除区域数据库中的校验结果和审核状态数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="regionDataDatabaseName"></param>
        public bool DeleteRegionData_DataState_VaildTip(string dqdm, string regionDataDatabaseName, string regionOriginDatabaseName, string regionOriginDatatableName)
        {
            // This region variant covers six tables and compares dwdm against dqdm values in the
            // origin table instead of xxdm. It keeps the same all-or-nothing transaction and the
            // same prefix rule, including that an empty dqdm matches all.
            bool returnb = false;
            string[] tableNames ={ "jtable_data_state","validtip","j3","j4","j5"
                ,"jb"
            };
            using (var couserver = ConnectionManager.Instance.Pop())
            {
                if (couserver.State != ConnectionState.Open)
                {
                    couserver.Open();
                }
                using (DbTransaction trans=couserver.BeginTransaction())
                {
                    try
                    {
                        foreach (var tableName in tableNames)
                        {
                            string sql = string.Format("DELETE FROM {0}.`{3}` WHERE dwdm IN (SELECT dqdm FROM {1}.`{2}` where dqdm like '{4}%')", regionDataDatabaseName, regionOriginDatabaseName, regionOriginDatatableName,tableName, EscapeValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        returnb = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return returnb;
             
        }


        /// <summary>
        /// 新生报名-删除学校数据库中的校验结果和审核状态数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="schoolDataDatabaseName"></param>
        public bool DeleteSchoolData_DataState_VaildTip_Ksxx(string dwdm, string schoolDataDatabaseName)
        {
            // Uses the same 16 tables and exact dwdm match as the list-returning overload, but
            // runs the deletes itself inside one transaction and returns false after a rollback.
            bool returnb = false;
            string[] tableNames ={ "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
            using (var couserver = ConnectionManager.Instance.Pop())
            {
                if (couserver.State != ConnectionState.Open)
                {
                    couserver.Open();
                }
                using (DbTransaction trans=couserver.BeginTransaction())
                {
                    try
                    {
                        foreach (var tableName in tableNames)
                        {
                            string sql = string.Format(@"DELETE FROM {0}.`{1}` WHERE dwdm='{2}';"
                    , schoolDataDatabaseName, tableName, EscapeValue(dwdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        returnb = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return returnb;
        }

        /// <summary>
        /// 新生报名-删除区域数据库中的校验结果和审核状态数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="regionDataDatabaseName"></param>
        public bool DeleteRegionData_DataState_VaildTip_Ksxx(string dqdm, string regionDataDatabaseName)
        {
            // No origin table is consulted here. dwdm itself is matched by prefix, so a dqdm of
            // "11" removes rows for "1101" and "110105" as well as "11".
            bool returnb = false;
            string[] tableNames ={ "jtable_data_state", "validtip", "j3", "j4", "j5"
                ,"jb"
            };
            using (var couserver = ConnectionManager.Instance.Pop())
            {
                if (couserver.State != ConnectionState.Open)
                {
                    couserver.Open();
                }
                using (DbTransaction trans=couserver.BeginTransaction())
                {
                    try
                    {
                        foreach (var tableName in tableNames)
                        {
                            string sql = string.Format("DELETE FROM {0}.`{1}` WHERE dwdm like '{2}%'", regionDataDatabaseName,tableName, EscapeValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }
                        trans.Commit();
                        returnb = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return returnb;
             
        }


        /// <summary>
        /// 更新学校数据库中在迁移后需要同步的字段内容
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="cxfldm"></param>
        /// <param name="schoolDataDatabaseName"></param>
        public List<string> UpdateSchoolData_DataState_VaildTip(string dwdm, string dqdm, short lsgxdm, short xxlbdm, short cxfldm, string schoolDataDatabaseName)
        {
            // The returned list has 16 statements in a fixed order: the state table first, then
            // the 14 data tables, then validtip. It only builds the SQL and runs nothing.
            List<string> sqlList = new List<string>();

            ///更新校验状态表
            string sqlJtable_data_state = string.Format(@"UPDATE {0}.`jtable_data_state` SET `DQDM` = '{2}',`State` = 1,`DataValid`=0 WHERE State<>3 and `DWDM` = '{1}' ", schoolDataDatabaseName, EscapeValue(dwdm), EscapeValue(dqdm));
            // Rows already at State 3 are left alone. Every other row for this dwdm takes the new
            // DQDM and is reset to State 1 with DataValid 0.
            sqlList.Add(sqlJtable_data_state);

            ///更新学科竞赛表
            string[] tableNames ={  "j1_1","j1_2","j1_2f1","j1_2f2","j1_3","j1_3f1","j1_3f2","j1_4",
                                        "j2_1",              "j2_2","j2_2f",          "j2_3","j2_3f","j2_4"                
                                }; ;
            // The three short codes are formatted unquoted as numbers, while dwdm and dqdm are
            // escaped and quoted. Each data table gets all four columns rewritten for the matching
            // dwdm.
            foreach (var tableName in tableNames)
            {
                sqlList.Add(string.Format(@"UPDATE {0}.`{1}` SET `dqdm` = '{3}',`lsgxdm` = {4},`xxlbdm` ={5},`cxfldm` ={6} WHERE dwdm='{2}';"
                    , schoolDataDatabaseName, tableName, EscapeValue(dwdm), EscapeValue(dqdm), lsgxdm, xxlbdm, cxfldm));
            }

            ///更新校验表
            string sqlvalidtip = string.Format(@"UPDATE {0}.`validtip` SET `DQDM` = '{2}' WHERE `DWDM` = '{1}'", schoolDataDatabaseName, EscapeValue(dwdm), EscapeValue(dqdm));
            // validtip only takes the new DQDM. Its rows keep their other columns.
            sqlList.Add(sqlvalidtip);
            return sqlList;
        }
        #endregion

        #region 帐号数据库部分
        /// <summary>
        /// 取得需要删除的帐号
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode()
        {
            // The UNION joins three sets: type 1 accounts whose DWDM appears in regionoriginalhas,
            // type 0 accounts whose DWDM appears in schooloriginalhas, and type 0 accounts found
            // in schoolimport whose dqdm differs there. UNION drops duplicate rows, so an account
            // matching several branches appears once.
            ObservableCollection<ModelAccountInfo> deleteAccountList = new ObservableCollection<ModelAccountInfo>();

            string sql = string.Format(@"SELECT a.* FROM {0}.accountinfo a JOIN {1}.regionoriginalhas r ON a.DWDM=r.dqdm WHERE a.type=1
UNION 
SELECT a.* FROM {0}.accountinfo a JOIN {1}.schooloriginalhas s ON a.DWDM=s.xxdm WHERE a.type=0 
UNION 
SELECT a.* FROM {0}.accountinfo a JOIN {1}.schoolimport i ON a.DWDM=i.xxdm WHERE a.type=0 AND a.dqdm<>i.dqdm", SqlHelper.DBAccountName, SqlHelper.DBCodeName);

            // Each row read becomes a ModelAccountInfo. With no matches the method returns an
            // empty collection, not null.
            using (DbDataReader dbReader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                while (dbReader.Read())
                {
                    deleteAccountList.Add(new ModelAccountInfo(dbReader));
                }
            }
            return deleteAccountList;
        }
        #endregion

        #region 数据库代码库部分

        #region 数据比对
        /// <summary>
        /// 创建数据库的原有区域比对表
        /// </summary>
        /// <param name="compareRegionOriginalHave"></param>
        /// <param name="regionInfo"></param>
        /// <param name="importRegionDatatableName"></param>
        /// <param name="targetDatabase"></param>
        public void CreateRegionOriginalNotHave(string compareRegionOriginalHave, string regionInfo, string importRegionDatatableName, string targetDatabase)
        {
            // The comparison table must already exist with columns in the same order as
            // regionInfo, because SELECT * is inserted positionally. If the import table holds a
            // NULL dqdm, NOT IN matches nothing and no rows are inserted.
            string sql = string.Format(@"INSERT INTO {3}.{0} (SELECT * FROM {3}.`{1}` WHERE dqdm NOT IN (SELECT dqdm FROM {3}.`{2}`))", compareRegionOriginalHave,
                                    regionInfo, importRegionDatatableName, targetDatabase);

            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 创建数据库的原有学校比对表
        /// </summary>
        /// <param name="compareSchoolOriginalHave"></param>
        /// <param name="schoolInfo"></param>
        /// <param name="importSchoolDatatableName"></param>
        /// <param name="targetDatabase"></param>
        public void CreateSchoolOriginalNotHave(string compareSchoolOriginalHave, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // Works like the region version but keys on xxdm. Schools in schoolInfo that are
            // absent from the import table are appended to the comparison table, which must
            // already exist.
            string sql = string.Format(@"INSERT INTO {3}.{0} (SELECT * FROM {3}.`{1}` WHERE xxdm NOT IN (SELECT xxdm FROM {3}.`{2}`))", compareSchoolOriginalHave,
                        schoolInfo, importSchoolDatatableName, targetDatabase);

            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 创建数据库的原有学校比对不同的学校
        /// </summary>
        /// <param name="compareSchoolDifference"></param>
        /// <param name="schoolInfo"></param>
        /// <param name="importSchoolDatatableName"></param>
        /// <param name="targetDatabase"></param>
        public void CreateSchoolDifferent(string compareSchoolDifference, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // There is no IF NOT EXISTS, so this fails when the table already exists. Schools are
            // paired by xxdm and kept only when ver differs. Every column appears twice, prefixed
            // o_ for the original and i_ for the import, so both versions sit in one row. Schools
            // found in only one table are not included.
            string sql = string.Format(@"CREATE TABLE  {3}.{0} (SELECT 
o.`SchoolID` AS o_SchoolID,o.`XXDM` AS o_XXDM,o.`XXMC` AS o_XXMC,
o.`XXMCSZM` AS o_XXMCSZM,o.`DQDM` AS o_DQDM,o.`DQDMAll` AS o_DQDMAll,
o.`LSGXDM` AS o_LSGXDM,o.`XXLBDM` AS o_XXLBDM,o.`CXFLDM` AS o_CXFLDM,
o.`JGS` AS o_JGS,o.`JGSSYTJ` AS o_JGSSYTJ,o.`SFZDY` AS o_SFZDY,
o.`XXLBDMSFKXG` AS o_XXLBDMSFKXG,o.`GXSXDM` AS o_GXSXDM,o.`SYQK` AS o_SYQK,
o.`ZXXXXDM` AS o_ZXXXXDM,o.`ZXXLB` AS o_ZXXLB,o.`Ver` AS o_Ver,
o.`Updater` AS o_Updater,o.`UpdateTime` AS o_UpdateTime,o.`Tel` AS o_Tel,
i.`SchoolID` AS i_SchoolID,i.`XXDM` AS i_XXDM,i.`XXMC` AS i_XXMC,
i.`XXMCSZM` AS i_XXMCSZM,i.`DQDM` AS i_DQDM,i.`DQDMAll` AS i_DQDMAll,
i.`LSGXDM` AS i_LSGXDM,i.`XXLBDM` AS i_XXLBDM,i.`CXFLDM` AS i_CXFLDM,
i.`JGS` AS i_JGS,i.`JGSSYTJ` AS i_JGSSYTJ,i.`SFZDY` AS i_SFZDY,
i.`XXLBDMSFKXG` AS i_XXLBDMSFKXG,i.`GXSXDM` AS i_GXSXDM,i.`SYQK` AS i_SYQK,
i.`ZXXXXDM` AS i_ZXXXXDM,i.`ZXXLB` AS i_ZXXLB,i.`Ver` AS i_Ver,
i.`Updater` AS i_Updater,i.`UpdateTime` AS i_UpdateTime,i.`Tel` AS i_Tel 
FROM {3}.`{1}` o JOIN {3}.`{2}` i ON o.xxdm=i.xxdm WHERE o.ver<>i.ver)
", compareSchoolDifference, schoolInfo, importSchoolDatatableName, targetDatabase);

            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        #endregion

        /// <summary>
        /// 创建学校总学校表用于计算学校的数量
        /// </summary>
        /// <param name="targetDatabase"></param>
        public void CreateSchoolZXX(string targetDatabase,string schoolInfo,string schoolzxxTableName)
        {
            // Each parent row has ZXXXXDM equal to its own XXDM and ZXXLB 1. Its children have
            // ZXXLB 2 and point to it through ZXXXXDM. For example, parent A with children B and C
            // gives one row A, its DQDM and "B,C". Because of the inner join, a parent with no
            // children produces no row.
            string sql = string.Format(@"CREATE TABLE {0}.{2} SELECT s1.`XXDM`,s1.`DQDM`,GROUP_CONCAT( s2.xxdm) AS ChildXXDM FROM {0}.`{1}` s1 JOIN {0}.`{1}` s2 ON s1.`XXDM`=s2.`ZXXXXDM` WHERE s1.`ZXXXXDM`=s1.`XXDM` AND s1.`ZXXLB`=1 AND s2.`ZXXLB`=2 GROUP BY s1.`XXDM`", targetDatabase, schoolInfo, schoolzxxTableName);

            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 创建学校区域非统计表
        /// </summary>
        /// <param name="targetDatabase">目标库</param>
        /// <param name="dqdm">当前行政区划代码</param>
        /// <param name="regionDataFromTable">数据来源表</param>
        public void CreateRegionFeiTongJi(string dqdm, string targetDatabase, string regionDataFromTable)
        {
            // The statements are passed to ExecuteTransaction. In MySQL, DROP TABLE and CREATE
            // TABLE commit implicitly, so rebuilding regionfeitongji is not undone if a later
            // delete fails.
            List<string> sqlList = new List<string>();

            //首先恢复原样
            sqlList.Add(string.Format(@"drop table if exists {0}.regionfeitongji;", targetDatabase));
            sqlList.Add(string.Format(@"CREATE TABLE IF NOT EXISTS {0}.regionfeitongji LIKE {0}.regioninfo;", targetDatabase));
            // SUBSTRING(dqdm,5,5) reads characters 5 to 9. For example, "110000000" is copied
            // because those characters are '00000', while "110105000" is copied only if its length
            // were 6.
            sqlList.Add(string.Format(@"INSERT INTO {0}.`regionfeitongji` SELECT * FROM {0}.`{1}` WHERE SUBSTRING(dqdm,5,5)='00000' OR LENGTH(dqdm)=6",
               targetDatabase, regionDataFromTable));
            // Adds one fixed row with DQDM '999999999', filling the other text columns with empty
            // strings and the numeric ones with 0.
            sqlList.Add(string.Format(@"INSERT INTO {0}.`regionfeitongji` (`DQDM`,`DQMC`,`DQMCSZM`,`XZQH`,`JJSX`,`GMLQ`,`BJSX`,`SXMZ`,`LPTK`,`ZYSQ`,`SFZDY`,`levelNum`,`Ver`,`Updater`,`UpdateTime`,`Tel`)VALUES ('999999999','外埠省','WBS','','','','','','','',0,0,0,'',NOW(),'');", targetDatabase));

            ///删除region无关项
            
            if (string.Compare(dqdm,"00",true)!=0)
            {                
                // Runs only when dqdm is not "00", compared case-insensitively. It deletes from
                // the source table itself, after the copy above, every row whose dqdm does not
                // start with the given code.
                sqlList.Add(string.Format(@"delete from {0}.{1} where dqdm not like '{2}%'", targetDatabase, regionDataFromTable, EscapeValue(dqdm)));
            }
            // Any '999999999' row is removed from the source table whatever dqdm was passed, so
            // that code stays only in regionfeitongji.
            sqlList.Add(string.Format(@"delete from {0}.{1} where dqdm='999999999'", targetDatabase, regionDataFromTable));

            SqlHelper.DataBaseHelper.ExecuteTransaction(sqlList, null);
        }


        /// <summary>
        /// 删除比对过程中schoolinfo中区域表中不存在的区域代码
        /// </summary>
        /// <param name="targetDatabase"></param>
        /// <param name="regionDataFromTable"></param>
        /// <param name="regionTable"></param>
        public void DeleteRegionHasAny(string targetDatabase, string regionDataFromTable = "schoolinfo", string regionTable = "regioninfo")
        {
            // Rebuilds schoolregion to hold every code that schools use, plus their 6-, 4- and
            // 2-character prefixes, plus '00'. For example, "110105003" contributes "110105003",
            // "110105", "1101" and "11". Codes with '00000' in characters 5 to 9 contribute only
            // themselves.
            List<string> sqlList = new List<string>();

            //首先恢复原样
            sqlList.Add(string.Format(@"DROP TABLE IF EXISTS {0}.schoolregion;", targetDatabase));
            // DISTINCT and UNION remove repeats, which lets the ALTER in the same command text add
            // a primary key on dqdm without a duplicate-key error.
            sqlList.Add(string.Format(@"CREATE TABLE {0}.schoolregion
SELECT DISTINCT(dqdm) FROM (
SELECT DISTINCT(dqdm) AS dqdm FROM {0}.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,6)) AS dqdm FROM {0}.{1} WHERE SUBSTRING(dqdm,5,5)<>'00000'
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,4)) AS dqdm FROM {0}.{1} WHERE SUBSTRING(dqdm,5,5)<>'00000'
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,2)) AS dqdm FROM {0}.{1} WHERE SUBSTRING(dqdm,5,5)<>'00000'
UNION
SELECT '00' AS dqdm ) AS dt;Alter table {0}.schoolregion add primary key(dqdm);",
               targetDatabase, regionDataFromTable));

            // After this, regionTable keeps only codes that some school uses, their listed
            // prefixes, and '00'. With the defaults, schoolinfo supplies the codes and regioninfo
            // is pruned.
            sqlList.Add(string.Format(@"DELETE FROM {0}.{1} WHERE dqdm NOT IN (SELECT dqdm FROM {0}.schoolregion);", targetDatabase, regionTable));


            // As in the region rebuild, the DROP and CREATE statements commit implicitly in MySQL,
            // so only the DELETE depends on this transaction.
            SqlHelper.DataBaseHelper.ExecuteTransaction(sqlList, null);
        }
        #endregion
    }
}
