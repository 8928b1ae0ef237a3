/*
 * Builds T-SQL text for a SQL Server code database and runs it through SqlHelper.DataBaseHelper.
 * The work covers app variables, the clearing and recoding of collected school and region data,
 * and derived comparison and range tables. Table and database names are spliced into the text as
 * given, while quoted string values pass through EscapeSql first. Some methods only return
 * statement lists for the caller to run. Others run their statements in one transaction on a
 * connection popped from ConnectionManager.Instance and report success as a bool, and the table
 * builders hand an ordered list to ExecuteTransaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Beldevo.Model;
using IxvoLia.Model.Account;
using Beldevo.Common;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.Model._2015;

namespace Beldevo.DataAccess.Code
{
    /// <summary>
    /// Holds no fields, so each call builds its own SQL text and calls in this class do not depend
    /// on one another.
    /// </summary>
    public class SqlServerDALCode : IDALCode
    {
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value inside its SQL string literal, e.g. a'b
            // becomes a''b. Null stays null, and string.Format then writes it as an empty string,
            // giving ''. Only quotes are changed, and identifiers never pass through here.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Creates an empty keyed copy of fromDatabaseName.dbo.fromDatatableName as
        /// newDatabaseName.dbo.newDatatableName, and leaves an existing user table of that name
        /// untouched. The key column follows the source name: schoolid for schoolinfo, regionid for
        /// regioninfo.
        /// </summary>
        public void CreateFrom(string newDatatableName, string newDatabaseName, string fromDatatableName, string fromDatabaseName)
        {
            string primaryKeyStr = string.Empty;
            if (fromDatatableName == "schoolinfo")
            {
                primaryKeyStr = "schoolid";
            }
            if (fromDatatableName == "regioninfo")
            {
                primaryKeyStr = "regionid";
            }

            // WHERE 1=2 copies the columns with no rows. The ALTER runs only when the IF creates
            // the table, and the key constraint is named after that table.
            string sql = string.Format("if not exists(select * from {2}.dbo.[SysObjects] where [type]='U' and name='{0}') \r\nbegin select * into {2}.dbo.{0} FROM {3}.dbo.{1} WHERE 1=2;alter table {2}.dbo.{0} add constraint pk_{0} primary key ({4}); end",
                newDatatableName, fromDatatableName, newDatabaseName, fromDatabaseName, primaryKeyStr);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="codeName"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public ModelAPPVar GetAppVar(string codeName, string databaseName = "")
        {
            // A non-empty databaseName becomes a three-part prefix, e.g. codedb gives
            // codedb.dbo.appvar. An empty one leaves dbo.appvar, which resolves in the
            // connection's current database.
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName += ".";
            }
            ModelAPPVar appvar = null;
            string sql = string.Format("SELECT * FROM {1}dbo.appvar where KeyName='{0}'", EscapeSql(codeName), databaseName);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Only the first matching row is read, and null is returned when KeyName has no
                // row.
                if (dr.Read())
                {
                    appvar = new ModelAPPVar(dr);
                }
            }
            return appvar;
        }

        public bool AppVarAddOrUpdate(ModelAPPVar item, DbTransaction trans = null, string databaseName = "")
        {
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName += ".";
            }
            // One batch updates Value when KeyName exists and inserts a new pair otherwise, so
            // saving the same key twice overwrites rather than adding a second row.
            string sql = string.Format("IF EXISTS(SELECT * FROM {2}dbo.appvar where KeyName='{0}') update {2}dbo.appvar set Value='{1}' where KeyName='{0}' else INSERT INTO {2}dbo.appvar \r\n" +
                      "(KeyName, Value) VALUES ('{0}', '{1}')", EscapeSql(item.KeyName), EscapeSql(item.Value), databaseName);
            // Without trans the statement runs on its own; with it, the statement joins the
            // caller's transaction, which the caller commits or rolls back. The result is true
            // when the reported affected count is above zero.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql) > 0;
        }


        /// <summary>
        /// 根据单点，删除采集数据库里的对应学校数据，返回执行的SQL数组
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="schoolDataDatabaseName"></param>
        /// <returns></returns>
        public List<string> DeleteSchoolData_DataState_VaildTip(string dwdm, string schoolDataDatabaseName)
        {
            // Only builds one DELETE per table for rows whose dwdm equals the given code. Nothing
            // runs here, so the caller executes the returned list and picks the transaction.
            List<string> sqlList = new List<string>();
            const string DATA_STATE = "jtable_data_state";
            const string VALID_TIP = "validtip";
            // The same sixteen names are repeated in the two other school delete methods, so a
            // table added to one list is not cleared by the others.
            string[] tableNames = { DATA_STATE, VALID_TIP, "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4"
                                          , "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            foreach (var tableName in tableNames)
            {
                string sql = string.Format("DELETE FROM {0}.dbo.{1} WHERE dwdm='{2}';", schoolDataDatabaseName, tableName, EscapeSql(dwdm));//此语法更快                
                sqlList.Add(sql);
            }
            return sqlList;
        }

        /// <summary>
        /// Clears all schools under a region prefix with one DELETE per table. dwdm is matched
        /// against the xxdm of origin rows whose dqdm starts with dqdm, e.g. 1201 covers schools
        /// under 120101 and 120102.
        /// </summary>
        public bool DeleteSchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolOriginDatabaseName, string schoolOriginDatatableName)
        {
            bool isSucc = false;
            const string DATA_STATE = "jtable_data_state";
            const string VALID_TIP = "validtip";
            string[] tableNames = { DATA_STATE, VALID_TIP, "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4"
                                          , "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                // The popped connection may already be open, so it is opened only when needed,
                // because BeginTransaction needs an open connection.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // All deletes share tran, so either every table is cleared or, after a
                        // failure, the rollback undoes the ones already run.
                        foreach (var tableName in tableNames)
                        {
                            //逻辑修改为使用xxdm批量删除，这样效率更高，而且只需要采集数据库内的连接，一次提交完成即可
                            string sql = string.Format("DELETE FROM {0}.dbo.{3} WHERE dwdm IN (SELECT xxdm FROM {1}.dbo.{2} where dqdm like '{4}%')", schoolDataDatabaseName, schoolOriginDatabaseName, schoolOriginDatatableName, tableName, EscapeSql(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, sql);
                        }
                        tran.Commit();
                        isSucc = true;
                    }
                    catch (System.Exception)
                    {
                        // The exception is swallowed after the rollback; the caller sees only
                        // false and gets no error detail.
                        tran.Rollback();
                    }
                }
            }

            return isSucc;
        }

        /// <summary>
        /// Same transaction pattern over six region tables, but dwdm is matched against dqdm values
        /// of the region origin table that start with dqdm, not against school codes.
        /// </summary>
        public bool DeleteRegionData_DataState_VaildTip(string dqdm, string regionDataDatabaseName, string regionOriginDatabaseName, string regionOriginDatatableName)
        {
            bool isSucc = false;
            const string DATA_STATE = "jtable_data_state";
            const string VALID_TIP = "validtip";
            string[] tableNames = { DATA_STATE, VALID_TIP, "j3", "j4", "j5", "jb" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var tableName in tableNames)
                        {
                            string sql = string.Format("DELETE FROM {0}.dbo.{3} WHERE dwdm IN (SELECT dqdm FROM {1}.dbo.{2} where dqdm like '{4}%')", regionDataDatabaseName, regionOriginDatabaseName, regionOriginDatatableName, tableName, EscapeSql(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, sql);
                        }
                        tran.Commit();
                        isSucc = true;
                    }
                    catch (System.Exception)
                    {
                        tran.Rollback();
                    }
                }
            }

            return isSucc;
        }

        /// <summary>
        /// 根据单点，删除采集数据库里的对应学校数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="schoolDataDatabaseName"></param>
        public bool DeleteSchoolData_DataState_VaildTip_Ksxx(string dwdm, string schoolDataDatabaseName)
        {
            // Runs the same per-school deletes that the list-returning overload only builds,
            // executing them itself in one transaction and returning whether it committed.
            bool isSucc = false;
            const string DATA_STATE = "jtable_data_state";
            const string VALID_TIP = "validtip";
            string[] tableNames = { DATA_STATE, VALID_TIP, "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4"
                                          , "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction tran = conn.BeginTransaction())
                {

                    try
                    {
                        foreach (var tableName in tableNames)
                        {
                            string sql = string.Format("DELETE FROM {0}.dbo.{1} WHERE dwdm='{2}';", schoolDataDatabaseName, tableName, EscapeSql(dwdm));//此语法更快                
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, sql);
                        }
                        tran.Commit();
                        isSucc = true;
                    }
                    catch (System.Exception)
                    {
                        tran.Rollback();
                    }
                }
            }
            return isSucc;
        }

        /// <summary>
        /// 根据单点，删除采集数据库里的对应单位数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="regionDataDatabaseName"></param>
        public bool DeleteRegionData_DataState_VaildTip_Ksxx(string dqdm, string regionDataDatabaseName)
        {
            // No origin table is consulted here, so only the data database name is needed, and the
            // match is made on dwdm itself.
            bool isSucc = false;
            const string DATA_STATE = "jtable_data_state";
            const string VALID_TIP = "validtip";
            string[] tableNames = { DATA_STATE, VALID_TIP, "j3", "j4", "j5", "jb" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction tran = conn.BeginTransaction())
                {

                    try
                    {
                        foreach (var tableName in tableNames)
                        {
                            // Rows whose dwdm starts with the region code are deleted, as in the MySQL twin.
                            string sql = string.Format("DELETE FROM {0}.dbo.{1} WHERE dwdm like '{2}%'", regionDataDatabaseName, tableName, EscapeSql(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, sql);
                        }
                        tran.Commit();
                        isSucc = true;
                    }
                    catch (System.Exception)
                    {
                        tran.Rollback();
                    }
                }
            }
            return isSucc;
        }

        /// <summary>
        /// 根据单点，修改学校审核、数据统计等中的已生成的数据的单位代码标记等为关联后的正确内容
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="cxfldm"></param>
        /// <param name="schoolDataDatabaseName"></param>
        /// <returns></returns>
        public List<string> UpdateSchoolData_DataState_VaildTip(string dwdm, string dqdm, Int16 lsgxdm, Int16 xxlbdm, Int16 cxfldm, string schoolDataDatabaseName)
        {
            // Builds, without running, the statements that move one school to a new region and
            // category. Its state row is reset to State 1 and DataValid 0 unless State is 3, each
            // data table gets the new codes, and validtip gets the new dqdm.
            List<string> sqlList = new List<string>();
            string sqlUpdate = string.Format("UPDATE {0}.dbo.jtable_data_state SET DQDM = '{2}',State = 1,DataValid=0 WHERE State<>3 and DWDM = '{1}' ", schoolDataDatabaseName, EscapeSql(dwdm), EscapeSql(dqdm));//增加对state=3的判断
            sqlList.Add(sqlUpdate);
            // The state and validtip tables are left out of this list because each takes its own
            // statement with different columns.
            string[] tableNames = { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4"
                                          , "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
            foreach (var tableName in tableNames)
            {
                // The three Int16 codes are written unquoted as numbers, e.g. lsgxdm 3 gives
                // lsgxdm = 3, and only the two string codes are escaped and quoted.
                string sql = string.Format("UPDATE {0}.dbo.{1} SET dqdm = '{3}',lsgxdm = {4},xxlbdm ={5},cxfldm ={6} WHERE dwdm='{2}';",
                    schoolDataDatabaseName, tableName, EscapeSql(dwdm), EscapeSql(dqdm), lsgxdm, xxlbdm, cxfldm);
                sqlList.Add(sql);
            }
            sqlUpdate = string.Format("UPDATE {0}.dbo.validtip SET DQDM = '{2}' WHERE DWDM = '{1}'", schoolDataDatabaseName, EscapeSql(dwdm), EscapeSql(dqdm));
            sqlList.Add(sqlUpdate);
            return sqlList;
        }

        /// <summary>
        /// /查询需要删除的用户账号 0：学校用户 1：地市用户
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode()
        {
            ObservableCollection<ModelAccountInfo> list = new ObservableCollection<ModelAccountInfo>();
            // Collects type 1 accounts whose DWDM is in regionoriginalhas and type 0 accounts
            // whose DWDM is in schooloriginalhas. It also takes type 0 accounts whose schoolimport
            // row carries a different dqdm. UNION drops an account matched by more than one
            // branch, so each row comes back once.
            string sql = string.Format(@"SELECT a.* FROM {0}.dbo.accountinfo a JOIN {1}.dbo.regionoriginalhas r ON a.DWDM=r.dqdm WHERE a.type=1
UNION 
SELECT a.* FROM {0}.dbo.accountinfo a JOIN {1}.dbo.schooloriginalhas s ON a.DWDM=s.xxdm WHERE a.type=0 
UNION 
SELECT a.* FROM {0}.dbo.accountinfo a JOIN {1}.dbo.schoolimport i ON a.DWDM=i.xxdm WHERE a.type=0 AND a.dqdm<>i.dqdm", SqlHelper.DBAccountName, SqlHelper.DBCodeName);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // No matches give an empty collection, not null.
                while (dr.Read())
                {
                    list.Add(new ModelAccountInfo(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 创建地市级原始表和导入原始表的差异表
        /// </summary>
        /// <param name="compareRegionOriginalHave"></param>
        /// <param name="regionInfo"></param>
        /// <param name="importRegionDatatableName"></param>
        public void CreateRegionOriginalNotHave(string compareRegionOriginalHave, string regionInfo, string importRegionDatatableName, string targetDatabase)
        {
            // Appends to table {0} every regionInfo row whose dqdm is missing from the import
            // table. SELECT * is inserted by position, so the target must already exist with the
            // same column layout. If the import table holds a NULL dqdm, NOT IN matches nothing
            // and no rows are added.
            string sql = string.Format(@"INSERT INTO {3}.dbo.{0} (SELECT * FROM {3}.dbo.{1} WHERE dqdm NOT IN (SELECT dqdm FROM {3}.dbo.{2}))", compareRegionOriginalHave, regionInfo, importRegionDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 创建学校级别基础表和导入学校基础表的差异表
        /// </summary>
        /// <param name="compareSchoolOriginalHave"></param>
        /// <param name="schoolInfo"></param>
        /// <param name="importSchoolDatatableName"></param>
        public void CreateSchoolOriginalNotHave(string compareSchoolOriginalHave, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // Same as CreateRegionOriginalNotHave, keyed on xxdm over the school tables.
            string sql = string.Format(@"INSERT INTO {3}.dbo.{0} (SELECT * FROM {3}.dbo.{1} WHERE xxdm NOT IN (SELECT xxdm FROM {3}.dbo.{2}))", compareSchoolOriginalHave, schoolInfo, importSchoolDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 创建学校级别基础表和导入学校基础表的差异表
        /// </summary>
        /// <param name="compareSchoolDifference"></param>
        /// <param name="schoolInfo"></param>
        /// <param name="importSchoolDatatableName"></param>
        public void CreateSchoolDifferent(string compareSchoolDifference, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // SELECT INTO creates compareSchoolDifference, so it must not exist yet. Rows are
            // paired by xxdm and kept only when ver differs, with o_ columns from schoolInfo and
            // i_ columns from the import table. A school present on one side only is not included.
            string sql = string.Format
                     (@"SELECT 
o.[SchoolID] AS o_SchoolID,o.[XXDM] AS o_XXDM,o.[XXMC] AS o_XXMC,
o.[XXMCSZM] AS o_XXMCSZM,o.[DQDM] AS o_DQDM,o.[DQDMAll] AS o_DQDMAll,
o.[LSGXDM] AS o_LSGXDM,o.[XXLBDM] AS o_XXLBDM,o.[CXFLDM] AS o_CXFLDM,
o.[JGS] AS o_JGS,o.[JGSSYTJ] AS o_JGSSYTJ,o.[SFZDY] AS o_SFZDY,
o.[XXLBDMSFKXG] AS o_XXLBDMSFKXG,o.[GXSXDM] AS o_GXSXDM,o.[SYQK] AS o_SYQK,
o.[ZXXXXDM] AS o_ZXXXXDM,o.[ZXXLB] AS o_ZXXLB,o.[Ver] AS o_Ver,
o.[Updater] AS o_Updater,o.[UpdateTime] AS o_UpdateTime,o.[Tel] AS o_Tel,
i.[SchoolID] AS i_SchoolID,i.[XXDM] AS i_XXDM,i.[XXMC] AS i_XXMC,
i.[XXMCSZM] AS i_XXMCSZM,i.[DQDM] AS i_DQDM,i.[DQDMAll] AS i_DQDMAll,
i.[LSGXDM] AS i_LSGXDM,i.[XXLBDM] AS i_XXLBDM,i.[CXFLDM] AS i_CXFLDM,
i.[JGS] AS i_JGS,i.[JGSSYTJ] AS i_JGSSYTJ,i.[SFZDY] AS i_SFZDY,
i.[XXLBDMSFKXG] AS i_XXLBDMSFKXG,i.[GXSXDM] AS i_GXSXDM,i.[SYQK] AS i_SYQK,
i.[ZXXXXDM] AS i_ZXXXXDM,i.[ZXXLB] AS i_ZXXLB,i.[Ver] AS i_Ver,
i.[Updater] AS i_Updater,i.[UpdateTime] AS i_UpdateTime,i.[Tel] AS i_Tel into {3}.dbo.{0}
FROM {3}.dbo.{1} o JOIN {3}.dbo.{2} i ON o.xxdm=i.xxdm WHERE o.ver<>i.ver
", compareSchoolDifference, schoolInfo, importSchoolDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 创建本级直属学校表
        /// </summary>
        public void CreateSchoolZXX(string targetDatabase, string schoolInfo, string schoolzxxTableName)
        {
            // For each school with ZXXLB 1, ChildXXDM lists the XXDM of schools with ZXXLB 2 whose
            // ZXXXXDM points at it. FOR XML PATH('') yields ,A,B and STUFF strips the first
            // character, giving A,B. A school with no such children gets NULL. The SELECT INTO
            // creates the target, so it must not exist yet.
            string sql = string.Format(@"SELECT 
XXDM, DQDM,
STUFF((
SELECT ',' +  CAST(s1.XXDM AS VARCHAR(MAX))
FROM {0}.dbo.{1} s1
WHERE (s1.ZXXXXDM = s.xxdm AND s1.ZXXLB=2)
FOR XML PATH ('')
) ,1,1,'') AS ChildXXDM into {0}.dbo.{2}
FROM {0}.dbo.{1} s WHERE s.ZXXLB=1", targetDatabase, schoolInfo, schoolzxxTableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 创建费统计数据
        /// </summary>
        public void CreateRegionFeiTongJi(string dqdm, string targetDatabase, string regionDataFromTable)
        {
            // The list keeps its order: regionfeitongji is dropped, rebuilt and filled before
            // regionDataFromTable is narrowed, so it keeps the whole range while the source is cut
            // down. In the filter, 120100000 passes the SUBSTRING test, 120101000 fails it, and a
            // six-character 120101 passes by length.
            List<string> sqlList = new List<string>();
            sqlList.Add(string.Format("if exists(select * from {0}.dbo.[SysObjects] where [type]='U' and name='{1}') DROP TABLE {0}.dbo.{1};",
              targetDatabase, "regionfeitongji"));//创建新的，先删除旧的

            // The empty copy takes its columns from regioninfo, yet rows arrive from
            // regionDataFromTable through SELECT *, so both need the same column layout.
            sqlList.Add(string.Format("select * into {0}.dbo.regionfeitongji FROM {0}.dbo.regioninfo WHERE 1=2;alter table {0}.dbo.regionfeitongji add constraint pk_s primary key (regionid);", targetDatabase));

            // SUBSTRING is 1-based here, so it checks characters 5 to 9. Six-character codes are
            // kept as well.
            sqlList.Add(string.Format("INSERT INTO {0}.dbo.regionfeitongji SELECT * FROM {0}.dbo.{1} WHERE SUBSTRING(dqdm,5,5)='00000' OR LEN(dqdm)=6;", targetDatabase, regionDataFromTable));
            //添加未派遣省
            sqlList.Add(string.Format("INSERT INTO {0}.dbo.regionfeitongji (DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ,LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel)VALUES ('999999999','外埠省','WBS','','','','','','','',0,0,0,'',GETDATE(),'');", targetDatabase));//添加全部未派遣省自动生成一个单点，用于给1级用户查询是的统计范围

            //否则需要将范围缩小到当前下级
            if (string.Compare(dqdm, "00", true) != 0)
            {
                //证明，的确是选择一个非00(全省)的范围，这里filter获取统计数据时范围必须缩小
                sqlList.Add(string.Format("delete from {0}.dbo.{1} where dqdm not like '{2}%'", targetDatabase, regionDataFromTable, EscapeSql(dqdm)));//统计时范围，regionfeitongji 没有限制范围 regioninfo有(限制范围，是regionDataFromTable的一个范围)
            }

            // The 999999999 row is removed from the source table on both branches of the earlier
            // dqdm compare, leaving it only in regionfeitongji. That compare ignores case and
            // narrows the source only when dqdm is not 00.
            sqlList.Add(string.Format("delete from {0}.dbo.{1} where dqdm='999999999'", targetDatabase, regionDataFromTable));
            SqlHelper.DataBaseHelper.ExecuteTransaction(sqlList, null);
        }

        /// <summary>
        /// 搜索，只要统计库中存在任意数据，就记录进范围表，用于范围选择
        /// </summary>
        public void DeleteRegionHasAny(string targetDatabase, string regionDataFromTable = "schoolinfo", string regionTable = "regioninfo")
        {
            // Rebuilds schoolregion from regionDataFromTable and then prunes regionTable to it.
            // With the defaults it reads schoolinfo and prunes regioninfo.
            List<string> sqlList = new List<string>();
            sqlList.Add(string.Format("if exists(select * from {0}.dbo.[SysObjects] where [type]='U' and name='{1}') DROP TABLE {0}.dbo.{1};;", targetDatabase, "schoolregion"));

            // The set holds every dqdm present, its 6-, 4- and 2-character prefixes for codes
            // whose characters 5 to 9 are not all zeros, and the fixed 00. E.g. 120101001 adds
            // 120101001, 120101, 1201 and 12. UNION removes duplicates, which the primary key
            // added afterwards needs.
            sqlList.Add(string.Format(@"
SELECT * INTO {0}.dbo.schoolregion FROM
(
SELECT DISTINCT(dqdm) FROM {0}.dbo.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,6)) FROM {0}.dbo.{1} WHERE SUBSTRING(dqdm,5,5)<>'00000'
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,4)) FROM {0}.dbo.{1} WHERE SUBSTRING(dqdm,5,5)<>'00000'
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,2)) FROM {0}.dbo.{1} WHERE SUBSTRING(dqdm,5,5)<>'00000'
UNION
SELECT '00') AS dt;alter table {0}.dbo.schoolregion add constraint pk_schoolregion primary key (dqdm);", targetDatabase, regionDataFromTable));

            // Rows of regionTable whose dqdm is not in the set just built are removed for
            // good.
            sqlList.Add(string.Format("DELETE FROM {0}.dbo.{1} WHERE dqdm NOT IN (SELECT dqdm FROM {0}.dbo.schoolregion);", targetDatabase, regionTable));
            SqlHelper.DataBaseHelper.ExecuteTransaction(sqlList, null);
        }

    }
}
