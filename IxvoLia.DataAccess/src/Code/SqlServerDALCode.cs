/*
 * Builds T-SQL text for a code-import workflow and runs it through SqlHelper.DataBaseHelper
 * against SQL Server. The workflow copies table shapes, reads and upserts appvar keys, and
 * compares imported school and region tables with the current ones. It also deletes or re-points
 * per-unit rows in jtable_data_state, validtip and the j1/j2/j3 series tables. Database and table
 * names are spliced into the text as given, while values are escaped by EscapeSqlValue or passed
 * as parameters. Some methods only return statements for the caller to run; others run a batch in
 * one transaction. Tables made by CreateSchoolDifferent and CreateSchoolZXX are what the
 * GetCodeChanged and GetCodeUpdate readers and the generated schooldifferent_proc later read.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.Model.Account;
using IxvoLia.Unity.DMClass;
using Beldevo.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace IxvoLia.DataAccess.Code
{
    /// <summary>
    /// Holds no fields, so every call works only from its arguments and from the database names
    /// that SqlHelper exposes.
    /// </summary>
    public class SqlServerDALCode : IDALCode
    {
        /// <summary>
        /// 创建与From结构一样的new表
        /// </summary>
        /// <param name="newDatatableName"></param>
        /// <param name="newDatabaseName"></param>
        /// <param name="fromDatatableName"></param>
        /// <param name="fromDatabaseName"></param>
        public void CreateFrom(string newDatatableName, string newDatabaseName, string fromDatatableName, string fromDatabaseName)
        {
            // The key column follows the source table: schoolinfo gives schoolid, regioninfo gives
            // regionid, and the two classification tables give DQDM. Any other name leaves pk
            // empty.
            string pk = string.Empty;
            if (fromDatatableName == "schoolinfo")
            {
                pk = "schoolid";
            }
            else if (fromDatatableName == "regioninfo")
            {
                pk = "regionid";
            }
            else if (fromDatatableName == "schoolclassificationinfo" || fromDatatableName == "regionclassificationinfo")
            {
                pk = "DQDM";
            }

            // Runs only when no user table ('U' in SysObjects) of that name exists in the target
            // database, so a second call leaves the existing table alone. SELECT INTO with WHERE
            // 1=2 copies the columns but no rows. The key is added afterwards under a GUID-based
            // name with the dashes removed, so repeated copies do not clash on constraint names.
            string sql = string.Format("if not exists(select * from {2}.dbo.[SysObjects] where [type]='U' and name='{0}')  \r\nbegin select * into {2}.dbo.{0} FROM {3}.dbo.{1} WHERE 1=2;" +
                "alter table {2}.dbo.{0} add constraint pk_{5} primary key ({4}); end",
                newDatatableName, fromDatatableName, newDatabaseName, fromDatabaseName, pk, Guid.NewGuid().ToString().Replace("-", ""));

            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public ModelAPPVar GetAppVar(string codeName, string databaseName = "")
        {
            // Appending the dot turns a name such as Main into the prefix "Main.dbo.appvar". An
            // empty name leaves "dbo.appvar", which resolves in the connection's current database.
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName += ".";
            }

            ModelAPPVar obj = null;
            string sql = string.Format("SELECT * FROM {1}dbo.appvar where KeyName='{0}'", EscapeSqlValue(codeName), databaseName);

            using (DbDataReader sdr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Only the first row read is mapped; when KeyName matches nothing, the method
                // returns null.
                if (sdr.Read()) { obj = new ModelAPPVar(sdr); }
            }

            return obj;

        }

        public bool AppVarAddOrUpdate(ModelAPPVar item, DbTransaction trans = null, string databaseName = "")
        {
            if (!string.IsNullOrEmpty(databaseName))
            {
                databaseName += ".";
            }

            // One IF EXISTS batch either updates Value or inserts the pair, so the caller needs no
            // prior lookup. Both KeyName and Value are quote-escaped before formatting.
            string sql = string.Format("IF EXISTS(SELECT * FROM {2}dbo.appvar where KeyName='{0}') update {2}dbo.appvar set Value='{1}' where KeyName='{0}' else INSERT INTO {2}dbo.appvar \r\n(KeyName, Value) VALUES ('{0}', '{1}')",
                        EscapeSqlValue(item.KeyName), EscapeSqlValue(item.Value), databaseName);

            // Given a transaction, the statement joins the caller's unit of work, so committing or
            // rolling back is left to the caller. The result is whether the affected-row count is
            // above zero.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql) > 0;
            }
        }

        /// <summary>
        /// Nothing is executed here. The list holds 16 DELETE statements, one per table in array
        /// order, all keyed on dwdm, so the caller can batch them with other statements.
        /// </summary>
        public List<string> DeleteSchoolData_DataState_VaildTip(string dwdm, string schoolDataDatabaseName)
        {
            List<string> data = new List<string>();
            string[] tables = new string[] { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            foreach (string table in tables)
            {
                data.Add(string.Format("DELETE FROM {0}.dbo.{1} WHERE dwdm='{2}';", schoolDataDatabaseName, table, EscapeSqlValue(dwdm)));
            }

            return data;
        }

        /// <summary>
        /// Clears the data of every school whose dqdm in the origin table starts with the given
        /// prefix. For example, a prefix of 3201 matches 320100000 and 320102000, and their xxdm
        /// values are then used as dwdm in each of the 16 tables.
        /// </summary>
        public bool DeleteSchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolOriginDatabaseName, string schoolOriginDatatableName)
        {
            bool result = false;
            string[] tables = new string[] { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            // The connection comes from ConnectionManager and is disposed at the end of the using
            // block. Each DELETE runs inside one transaction, so a failure in any table rolls back
            // all earlier deletes and rethrows, and true is returned only after a commit.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format("DELETE FROM {0}.dbo.{3} WHERE dwdm IN (SELECT xxdm FROM {1}.dbo.{2} where dqdm like '{4}%')", schoolDataDatabaseName, schoolOriginDatabaseName, schoolOriginDatatableName, table, EscapeSqlValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The region counterpart: dwdm is matched against dqdm values, not xxdm, and only the six
        /// region tables are touched. Commit and rollback follow the school version.
        /// </summary>
        public bool DeleteRegionData_DataState_VaildTip(string dqdm, string regionDataDatabaseName, string regionOriginDatabaseName, string regionOriginDatatableName)
        {
            bool result = false;
            string[] tables = new string[] { "jtable_data_state", "validtip", "j3", "j4", "j5", "jb" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format("DELETE FROM {0}.dbo.{3} WHERE dwdm IN (SELECT dqdm FROM {1}.dbo.{2} where dqdm like '{4}%')", regionDataDatabaseName, regionOriginDatabaseName, regionOriginDatatableName, table, EscapeSqlValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the same 16 tables as the list-returning overload, but runs them at once in a
        /// single transaction and rethrows after rolling back.
        /// </summary>
        public bool DeleteSchoolData_DataState_VaildTip_Ksxx(string dwdm, string schoolDataDatabaseName)
        {
            bool result = false;
            string[] tables = new string[] { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format("DELETE FROM {0}.dbo.{1} WHERE dwdm='{2}';", schoolDataDatabaseName, table, EscapeSqlValue(dwdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// No origin table is consulted: each region data row whose dwdm starts with dqdm is
        /// removed. For example, a dqdm of 32 clears all rows under 32 in the six tables.
        /// </summary>
        public bool DeleteRegionData_DataState_VaildTip_Ksxx(string dqdm, string regionDataDatabaseName)
        {
            bool result = false;
            string[] tables = new string[] { "jtable_data_state", "validtip", "j3", "j4", "j5", "jb" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            string sql = string.Format("DELETE FROM {0}.dbo.{1} WHERE dwdm like '{2}%'", regionDataDatabaseName, table, EscapeSqlValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns 16 UPDATE statements without running them: one for jtable_data_state, one for
        /// each of the 14 j tables, and then validtip, all keyed on dwdm.
        /// </summary>
        public List<string> UpdateSchoolData_DataState_VaildTip(string dwdm, string dqdm, short lsgxdm, short xxlbdm, short cxfldm, string schoolDataDatabaseName)
        {
            List<string> data = new List<string>();
            // Rows at State 3 are left untouched. Every other state row for the school moves to
            // the new DQDM and is reset to State 1 with DataValid 0.
            string sql_jtable_data_state = string.Format("UPDATE {0}.dbo.jtable_data_state SET DQDM = '{2}',State = 1,DataValid=0 WHERE State<>3 and DWDM = '{1}' ",
                        schoolDataDatabaseName, EscapeSqlValue(dwdm), EscapeSqlValue(dqdm));
            data.Add(sql_jtable_data_state);

            string[] tables = new string[] { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            foreach (string table in tables)
            {
                // The three short codes are formatted as bare numbers, so only dwdm and dqdm need
                // quoting and escaping.
                data.Add(string.Format("UPDATE {0}.dbo.{1} SET dqdm = '{3}',lsgxdm = {4},xxlbdm ={5},cxfldm ={6} WHERE dwdm='{2}';",
                        schoolDataDatabaseName, table, EscapeSqlValue(dwdm), EscapeSqlValue(dqdm), lsgxdm, xxlbdm, cxfldm));
            }

            data.Add(string.Format("UPDATE {0}.dbo.validtip SET DQDM = '{2}' WHERE DWDM = '{1}'",
                        schoolDataDatabaseName, EscapeSqlValue(dwdm), EscapeSqlValue(dqdm)));

            return data;
        }

        public ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode(string dqdm)
        {
            ObservableCollection<ModelAccountInfo> result = new ObservableCollection<ModelAccountInfo>();

            StringBuilder sql = new StringBuilder();

            // A null dqdm throws here. The value "00", even with spaces around it, skips the
            // out-of-prefix branch, so accounts are not excluded by region.
            if (dqdm.Trim() != "00")
            {
                sql.AppendFormat("SELECT a.* FROM {0}.dbo.accountinfo  a JOIN {0}.dbo.accountinfodbs adbs ON a.AccountID=adbs.AccountID  WHERE dqdm NOT LIKE '{1}%' AND adbs.Year=2016", SqlHelper.DBAccountName, EscapeSqlValue(dqdm));
                sql.Append(" UNION ");
            }

            // UNION removes duplicate rows, so an account matched by several branches is returned
            // once. The branches return: type 1 accounts whose DWDM is in regionoriginalhas; type
            // 0 accounts whose DWDM is in schooloriginalhas; and type 0 accounts whose dqdm
            // differs from the one in schoolimport.
            sql.AppendFormat("SELECT a.* FROM {0}.dbo.accountinfo a JOIN {0}.dbo.accountinfodbs adbs ON a.AccountID=adbs.AccountID  JOIN {1}.dbo.regionoriginalhas r ON a.DWDM=r.dqdm WHERE a.type=1 AND adbs.Year=2016\r\nUNION \r\nSELECT a.* FROM {0}.dbo.accountinfo a JOIN {0}.dbo.accountinfodbs adbs ON a.AccountID=adbs.AccountID   JOIN {1}.dbo.schooloriginalhas s ON a.DWDM=s.xxdm WHERE a.type=0  AND adbs.Year=2016\r\nUNION \r\nSELECT a.* FROM {0}.dbo.accountinfo a JOIN {0}.dbo.accountinfodbs adbs  ON a.AccountID=adbs.AccountID   JOIN {1}.dbo.schoolimport i ON a.DWDM=i.xxdm WHERE a.type=0 AND a.dqdm<>i.dqdm AND adbs.Year=2016", SqlHelper.DBAccountName, SqlHelper.DBCodeName);

            using (DbDataReader sdr = SqlHelper.DataBaseHelper.ExecuteReader(sql.ToString()))
            {
                while (sdr.Read())
                {
                    result.Add(new ModelAccountInfo(sdr));
                }
            }

            return result;
        }

        /// <summary>
        /// GetDeleteAccountsFromCode for the accounts linked to the given year (the 2018 code import).
        /// </summary>
        public ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode(string dqdm, int year)
        {
            ObservableCollection<ModelAccountInfo> result = new ObservableCollection<ModelAccountInfo>();
            StringBuilder sql = new StringBuilder();
            if (dqdm.Trim() != "00")
            {
                // The LIKE pattern is built on the server from @dqdm, so quotes in dqdm need no
                // escaping. One @year parameter serves every UNION branch.
                sql.AppendFormat("SELECT a.* FROM {0}.dbo.accountinfo  a JOIN {0}.dbo.accountinfodbs adbs ON a.AccountID=adbs.AccountID  WHERE dqdm NOT LIKE @dqdm + '%' AND adbs.Year=@year", SqlHelper.DBAccountName);
                sql.Append(" UNION ");
            }
            sql.AppendFormat("SELECT a.* FROM {0}.dbo.accountinfo a JOIN {0}.dbo.accountinfodbs adbs ON a.AccountID=adbs.AccountID  JOIN {1}.dbo.regionoriginalhas r ON a.DWDM=r.dqdm WHERE a.type=1 AND adbs.Year=@year\r\nUNION \r\nSELECT a.* FROM {0}.dbo.accountinfo a JOIN {0}.dbo.accountinfodbs adbs ON a.AccountID=adbs.AccountID   JOIN {1}.dbo.schooloriginalhas s ON a.DWDM=s.xxdm WHERE a.type=0  AND adbs.Year=@year\r\nUNION \r\nSELECT a.* FROM {0}.dbo.accountinfo a JOIN {0}.dbo.accountinfodbs adbs  ON a.AccountID=adbs.AccountID   JOIN {1}.dbo.schoolimport i ON a.DWDM=i.xxdm WHERE a.type=0 AND a.dqdm<>i.dqdm AND adbs.Year=@year", SqlHelper.DBAccountName, SqlHelper.DBCodeName);
            using (DbDataReader sdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql.ToString(), SqlHelper.DataBaseHelper.CreateParameter("@dqdm", dqdm), SqlHelper.DataBaseHelper.CreateParameter("@year", year)))
            {
                while (sdr.Read())
                {
                    result.Add(new ModelAccountInfo(sdr));
                }
            }
            return result;
        }

        public void CreateRegionOriginalNotHave(string compareRegionOriginalHave, string regionInfo, string importRegionDatatableName, string targetDatabase)
        {
            // Copies into compareRegionOriginalHave the regions in regionInfo whose dqdm is absent
            // from the import table, that is, regions that exist now but not in the import. The 16
            // columns are named in the same order on both sides. The target table must already
            // exist.
            string sql = string.Format("INSERT INTO {3}.dbo.{0}([DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel]) SELECT [DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel] FROM {3}.dbo.{1} WHERE dqdm NOT IN (SELECT dqdm FROM {3}.dbo.{2});",
                compareRegionOriginalHave, regionInfo, importRegionDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateSchoolOriginalNotHave(string compareSchoolOriginalHave, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // The school form of the same step: 20 named columns, matched on xxdm, inserted into a
            // table that must already exist (for example, one made by CreateFrom).
            string sql = string.Format("INSERT INTO {3}.dbo.{0}([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel]) SELECT [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel] FROM {3}.dbo.{1} WHERE xxdm NOT IN (SELECT xxdm FROM {3}.dbo.{2});",
                compareSchoolOriginalHave, schoolInfo, importSchoolDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateSchoolDifferent(string compareSchoolDifference, string schoolInfo, string importSchoolDatatableName, string targetDatabase)
        {
            // SELECT INTO creates compareSchoolDifference, so it fails if that table already
            // exists. Each row pairs the current (o_) and imported (i_) school with the same xxdm
            // where Ver, EDUC, PROV, CITY or COUN differ. A NULL on one side does not make <>
            // true.
            string sql = string.Format(@"SELECT 
o.SchoolID AS o_SchoolID,o.XXDM AS o_XXDM,o.XXMC AS o_XXMC,
o.XXMCSZM AS o_XXMCSZM,o.DQDM AS o_DQDM,o.DQDMAll AS o_DQDMAll,
o.LSGXDM AS o_LSGXDM,o.XXLBDM AS o_XXLBDM,o.CXFLDM AS o_CXFLDM,
o.JGS AS o_JGS,o.JGSSYTJ AS o_JGSSYTJ,o.SFZDY AS o_SFZDY,
o.XXLBDMSFKXG AS o_XXLBDMSFKXG,o.GXSXDM AS o_GXSXDM,o.SYQK AS o_SYQK,
o.ZXXXXDM AS o_ZXXXXDM,o.ZXXLB AS o_ZXXLB,o.Ver AS o_Ver,
o.Updater AS o_Updater,o.UpdateTime AS o_UpdateTime,o.Tel AS o_Tel,
o.EDUC AS o_EDUC,o.PROV AS o_PROV,o.CITY AS o_CITY,o.COUN AS o_COUN,

i.SchoolID AS i_SchoolID,i.XXDM AS i_XXDM,i.XXMC AS i_XXMC,
i.XXMCSZM AS i_XXMCSZM,i.DQDM AS i_DQDM,i.DQDMAll AS i_DQDMAll,
i.LSGXDM AS i_LSGXDM,i.XXLBDM AS i_XXLBDM,i.CXFLDM AS i_CXFLDM,
i.JGS AS i_JGS,i.JGSSYTJ AS i_JGSSYTJ,i.SFZDY AS i_SFZDY,
i.XXLBDMSFKXG AS i_XXLBDMSFKXG,i.GXSXDM AS i_GXSXDM,i.SYQK AS i_SYQK,
i.ZXXXXDM AS i_ZXXXXDM,i.ZXXLB AS i_ZXXLB,i.Ver AS i_Ver,
i.Updater AS i_Updater,i.UpdateTime AS i_UpdateTime,i.Tel AS i_Tel,
i.EDUC AS i_EDUC,i.PROV AS i_PROV,i.CITY AS i_CITY,i.COUN AS i_COUN into {3}.dbo.{0}
FROM {3}.dbo.{1} o JOIN {3}.dbo.{2} i ON o.xxdm=i.xxdm WHERE o.ver<>i.ver or o.EDUC<>i.EDUC or o.PROV<>i.PROV or o.CITY<>i.CITY or o.COUN<>i.COUN "
                , compareSchoolDifference, schoolInfo, importSchoolDatatableName, targetDatabase);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateSchoolZXX(string targetDatabase, string schoolInfo, string schoolzxxTableName)
        {
            // For each school with ZXXLB=1, ChildXXDM collects the xxdm of the rows with ZXXLB=2
            // that point to it through ZXXXXDM. FOR XML PATH('') yields ",a,b", and STUFF drops
            // the first comma to give "a,b". A school with no children gets NULL.
            string sql = string.Format("SELECT XXDM, DQDM, STUFF(( SELECT ',' +  CAST(s1.XXDM AS VARCHAR(MAX)) FROM {0}.dbo.{1} s1 WHERE (s1.ZXXXXDM = s.xxdm AND s1.ZXXLB=2) FOR XML PATH ('')) ,1,1,'') AS ChildXXDM INTO {0}.dbo.{2} FROM {0}.dbo.{1} s WHERE s.ZXXLB=1", targetDatabase, schoolInfo, schoolzxxTableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void CreateRegionFeiTongJi(string dqdm, string targetDatabase, string regionDataFromTable)
        {
            List<string> commands = new List<string>();
            // All statements below run in one transaction via ExecuteTransaction. regionfeitongji
            // is dropped and recreated as an empty copy of regioninfo with regionid as its key.
            commands.Add(string.Format("if exists(select * from {0}.dbo.[SysObjects] where [type]='U' and name='{1}') DROP TABLE {0}.dbo.{1};", targetDatabase, "regionfeitongji"));
            commands.Add(string.Format("select * into {0}.dbo.regionfeitongji FROM {0}.dbo.regioninfo WHERE 1=2;alter table {0}.dbo.regionfeitongji add constraint pk_{1} primary key (regionid);",
                    targetDatabase, Guid.NewGuid().ToString().Replace("-", "")));
            // Keeps rows whose characters 5 to 9 are '00000', or whose code is 6 characters long.
            // For example, 320100000 is kept and 320102000 is not. The insert runs before the
            // prefix delete below, so it reads the whole source table.
            commands.Add(string.Format("INSERT INTO {0}.dbo.regionfeitongji ([DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel]) SELECT [DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel] FROM {0}.dbo.{1} WHERE SUBSTRING(dqdm,5,5)='00000' OR LEN(dqdm)=6;",
                targetDatabase, regionDataFromTable));
            // Adds one fixed row with code 999999999 to regionfeitongji after the copied rows.
            commands.Add(string.Format("INSERT INTO {0}.dbo.regionfeitongji (DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ,LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel)VALUES ('999999999','外埠省','WBS','','','','','','','',0,0,0,'',GETDATE(),'');",
                targetDatabase));
            // The comparison ignores case. For "00" no prefix filter is applied; otherwise rows in
            // the source table outside the prefix are deleted.
            if (string.Compare(dqdm, "00", true) != 0)
            {
                commands.Add(string.Format("delete from {0}.dbo.{1} where dqdm not like '{2}%'",
targetDatabase, regionDataFromTable, EscapeSqlValue(dqdm)));
            }
            // Any 999999999 row is always removed from the source table, whatever dqdm is, so that
            // code exists only in regionfeitongji.
            commands.Add(string.Format("delete from {0}.dbo.{1} where dqdm='999999999'",
targetDatabase, regionDataFromTable));
            SqlHelper.DataBaseHelper.ExecuteTransaction(commands);
        }

        public void DeleteRegionHasAny(string targetDatabase, string regionDataFromTable = "schoolinfo", string regionTable = "regioninfo")
        {
            List<string> commands = new List<string>();
            commands.Add(string.Format("if exists(select * from {0}.dbo.[SysObjects] where [type]='U' and name='{1}') DROP TABLE {0}.dbo.{1};", targetDatabase, "schoolregion"));
            // schoolregion holds each distinct school dqdm plus its 6-, 4- and 2-character
            // prefixes and '00'. For example, 320102001 adds 320102, 3201, 32 and 00, so a
            // school's whole chain of parent regions is present. NULLs are deleted and the column
            // is made NOT NULL before it becomes the key.
            commands.Add(string.Format(@"
SELECT * INTO {0}.dbo.schoolregion FROM
(
SELECT DISTINCT(dqdm) FROM {0}.dbo.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,6)) FROM {0}.dbo.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,4)) FROM {0}.dbo.{1} 
UNION 
SELECT DISTINCT(SUBSTRING(dqdm,1,2)) FROM {0}.dbo.{1} 
UNION
SELECT '00') AS dt; delete from {0}.dbo.schoolregion where dqdm is null; alter table {0}.dbo.schoolregion alter column  dqdm NVARCHAR(9) not null;alter table {0}.dbo.schoolregion add constraint pk_{2} primary key (dqdm);",
 targetDatabase, regionDataFromTable, Guid.NewGuid().ToString().Replace("-", "")));
            // Removes regions that no school uses. This spares codes ending in 000, in 99A, 99B or
            // 99C, and any code listed in schoolregion. It must run after schoolregion is built,
            // which the command order and the shared transaction ensure.
            commands.Add(string.Format("DELETE FROM {0}.dbo.{1} WHERE SUBSTRING(dqdm,7,3)<>'000' AND dqdm NOT LIKE '%99C' AND dqdm NOT LIKE '%99B' AND dqdm NOT LIKE '%99A' AND dqdm NOT IN (SELECT dqdm FROM {0}.dbo.schoolregion);",
targetDatabase, regionTable));
            SqlHelper.DataBaseHelper.ExecuteTransaction(commands);
        }

        public DataTable GetCodeTable(string TableCode, string DQDM)
        {
            List<DMDetailClass> DMDetail = new List<DMDetailClass>();

            DMDetailClass XXDM_DM = new DMDetailClass();
            XXDM_DM.Code = "XXDM";
            // schoolinfo and regioninfo carry no database prefix, so they read from the
            // connection's current database, unlike the three lookup tables from DBMainName. For
            // "00" no filter or ORDER BY is added.
            XXDM_DM.SqlQuery = string.Format("select * from {0} {1}", "schoolinfo", DQDM == "00" ? "" : " where dqdm like '" + EscapeSqlValue(DQDM) + "%' order by DQDM ASC");
            XXDM_DM.TableName = "schoolinfo";

            DMDetailClass DQDM_DM = new DMDetailClass();
            DQDM_DM.Code = "DQDM";
            DQDM_DM.SqlQuery = string.Format("select * from {0} {1}", "regioninfo", DQDM == "00" ? "" : " where dqdm like '" + EscapeSqlValue(DQDM) + "%'");
            DQDM_DM.TableName = "regioninfo";

            DMDetailClass LSGXDM_DM = new DMDetailClass();
            LSGXDM_DM.Code = "LSGXDM";
            LSGXDM_DM.SqlQuery = "select * from " + SqlHelper.DBMainName + ".dbo.lsgxdminfo";
            LSGXDM_DM.TableName = "lsgxdminfo";

            DMDetailClass XXLBDM_DM = new DMDetailClass();
            XXLBDM_DM.Code = "XXLBDM";
            // Sorts only by the first digit of XXLBDM, so codes that share that digit come back in
            // no set order.
            XXLBDM_DM.SqlQuery = "select * from " + SqlHelper.DBMainName + ".dbo.xxlbdminfo order by substring(CONVERT(NVARCHAR,XXLBDM),1,1)";
            XXLBDM_DM.TableName = "xxlbdminfo";

            DMDetailClass DMPPGXB_DM = new DMDetailClass();
            DMPPGXB_DM.Code = "DMPPGXB";
            DMPPGXB_DM.SqlQuery = "select * from " + SqlHelper.DBMainName + ".dbo.codematching";
            DMPPGXB_DM.TableName = "codematching";

            DMDetail.Add(XXDM_DM);
            DMDetail.Add(DQDM_DM);
            DMDetail.Add(LSGXDM_DM);
            DMDetail.Add(XXLBDM_DM);
            DMDetail.Add(DMPPGXB_DM);

            // First throws InvalidOperationException when TableCode matches none of the five
            // codes.
            DMDetailClass result = DMDetail.Where(t => t.Code == TableCode).First();

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, result.SqlQuery);
        }

        public bool DeleteZXXLB2SchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolinfoDatabaseName, string schoolinfoDatatableName)
        {
            bool result = false;
            string[] tables = new string[] { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in tables)
                        {
                            // Like the school delete by region prefix, but only schools with
                            // ZXXLB=2 in the given schoolinfo table lose their data.
                            string sql = string.Format("DELETE FROM {0}.dbo.{1} WHERE dwdm IN (SELECT xxdm FROM {2}.dbo.{3} where dqdm like '{4}%' and ZXXLB=2 )", schoolDataDatabaseName, table, schoolinfoDatabaseName, schoolinfoDatatableName, EscapeSqlValue(dqdm));
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception)
                    {
                        // On failure the deletes are rolled back and the method returns false
                        // instead of throwing, so the caller must check the result.
                        trans.Rollback();
                    }
                }
            }

            return result;
        }
        //获取标签无效代码行
        public DataTable GetCodeChangedDeleted(string targetDatabase, string compareSchoolOriginalHave)
        {
            // Inner joins keep only rows whose dqdm, lsgxdm, xxlbdm and cxfldm all have a match in
            // the unprefixed name tables of the current database.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format(@"select s.*,r.dqmc,lsgxmc,xxlbmc,cxflmc,ls.lsgxmc,xx.xxlbmc,cx.cxflmc from {0}.dbo.{1} s join regioninfo r on s.dqdm=r.dqdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join cxfldminfo cx on s.cxfldm=cx.cxfldm", targetDatabase, compareSchoolOriginalHave)
            );
        }
        //获取新学校代码行
        public DataTable GetCodeChangedNew(string targetDatabase, string compareSchoolOriginalHave)
        {
            // Returns imported schools whose xxdm is not yet in schoolinfo, with names resolved
            // through the same inner joins.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format(@"select s.*,r.dqmc,lsgxmc,xxlbmc,cxflmc,ls.lsgxmc,xx.xxlbmc,cx.cxflmc from {0}.dbo.schoolimport s join regioninfo r on s.dqdm=r.dqdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join cxfldminfo cx on s.cxfldm=cx.cxfldm WHERE xxdm NOT IN (SELECT xxdm FROM {0}.dbo.schoolinfo)", targetDatabase, compareSchoolOriginalHave)
            );
        }
        //获取修改学校代码行
        public DataTable GetCodeChangedDifferent(string targetDatabase, string compareSchoolDifference)
        {
            // Each difference row is resolved twice, once through its o_ codes and once through
            // its i_ codes, so old and new names sit side by side. A code that is missing on
            // either side drops the row.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format(@"SELECT s.*,ro.DQMC AS o_DQMC,lso.LSGXMC AS o_LSGXMC,xxo.XXLBMC AS o_XXLBMC,cxo.CXFLMC,ri.DQMC AS i_DQMC,lsi.LSGXMC AS i_LSGXMC,xxi.XXLBMC AS i_XXLBMC,cxi.CXFLMC AS i_CXFLMC FROM  {0}.dbo.{1} s JOIN regioninfo ro ON s.o_dqdm=ro.dqdm JOIN lsgxdminfo lso ON s.o_lsgxdm=lso.lsgxdm JOIN xxlbdminfo xxo ON s.o_xxlbdm=xxo.xxlbdm JOIN cxfldminfo cxo ON s.o_cxfldm=cxo.cxfldm JOIN regioninfo ri ON s.i_dqdm=ri.dqdm JOIN lsgxdminfo lsi ON s.i_lsgxdm=lsi.lsgxdm 
JOIN xxlbdminfo xxi ON s.i_xxlbdm=xxi.xxlbdm JOIN cxfldminfo cxi ON s.i_cxfldm=cxi.cxfldm ", targetDatabase, compareSchoolDifference)
            );
        }
        //获取区县修改学校代码行
        public DataTable GetCodeUpdateCompareDifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM)
        {
            // The unpaged form: every difference row whose old dqdm starts with targetDQDM.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.dbo.{1} where o_dqdm like '{2}%'",
    targetDatabase, compareSchoolDifference, EscapeSqlValue(targetDQDM)));
        }

        /// <summary>
        /// The number of differing schools under the region, as the paged GetCodeUpdateCompareDifferent counts them.
        /// </summary>
        public int CountSchooldifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM)
        {
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, string.Format("select count(*) from {0}.dbo.{1} where o_dqdm like @dqdm + '%'", targetDatabase, compareSchoolDifference),
                SqlHelper.DataBaseHelper.CreateParameter("@dqdm", targetDQDM ?? string.Empty)));
        }

        /// <summary>
        /// One page (limit rows from row start, in school-code order) of the differing schools under the region.
        /// </summary>
        public DataTable GetCodeUpdateCompareDifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM, int start, int limit)
        {
            // ROW_NUMBER starts at 1, so start=20 and limit=10 return rows 21 to 30 in o_xxdm
            // order.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, string.Format("select * from (select ROW_NUMBER() OVER(ORDER BY o_xxdm) AS num,* from {0}.dbo.{1} where o_dqdm like @dqdm + '%') d where num > @start and num <= @start + @limit", targetDatabase, compareSchoolDifference),
                SqlHelper.DataBaseHelper.CreateParameter("@dqdm", targetDQDM ?? string.Empty), SqlHelper.DataBaseHelper.CreateParameter("@start", start), SqlHelper.DataBaseHelper.CreateParameter("@limit", limit));
        }

        /// <summary>
        /// On SQL Server 2000 (no ROW_NUMBER paging) the per-school diff runs inside the server: this (re)creates
        /// targetDatabase.dbo.schooldifferent_proc @dqdm, which does what CodeImportProcesser.CompareToChangeData and
        /// UpdateSchoolData_DataState_VaildTip/DeleteSchoolData_DataState_VaildTip do for each row of schooldifferent
        /// under @dqdm: a school whose type moves between the "1" group and the others (or from/to 412, 414, 415),
        /// that becomes a village school (ZXXLB 0/1 to 2) or moves to another central school loses its data; a school
        /// whose codes, version or village-school list (schoolzxx/schoolimportzxx) changed gets the new codes.
        /// </summary>
        public void Createschooldifferent_proc(string targetDatabase)
        {
            // The 16 tables lose rows for schools in #deleted. The 14 j tables, plus
            // jtable_data_state and validtip, get new codes for schools in #updated.
            string[] deleteTables = { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
            string[] updateTables = { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
            StringBuilder body = new StringBuilder();
            // The text uses bare dbo names because it is compiled inside targetDatabase. A school
            // picked for #deleted is kept out of #updated. The village-school check compares the
            // comma counts of the two ChildXXDM lists and then looks for any schoolinfo code
            // present only in the old list. For example, "a,b" against "a,c" has the same count,
            // but b is missing from the new list, so the school is updated.
            body.Append(@"CREATE PROCEDURE dbo.schooldifferent_proc @dqdm NVARCHAR(9) AS
SET NOCOUNT ON
SELECT o_XXDM AS XXDM INTO #deleted FROM dbo.schooldifferent WHERE o_DQDM LIKE @dqdm + '%' AND (
 (o_XXLBDM <> i_XXLBDM AND ((CASE WHEN LEFT(CAST(o_XXLBDM AS VARCHAR(6)),1)='1' THEN 1 ELSE 2 END) <> (CASE WHEN LEFT(CAST(i_XXLBDM AS VARCHAR(6)),1)='1' THEN 1 ELSE 2 END) OR o_XXLBDM IN (412,414,415) OR i_XXLBDM IN (412,414,415)))
 OR (o_ZXXLB IN (0,1) AND i_ZXXLB = 2)
 OR (ISNULL(o_ZXXXXDM,'') <> '' AND o_ZXXXXDM <> ISNULL(i_ZXXXXDM,'')))
SELECT d.i_XXDM AS XXDM, d.i_DQDMAll AS DQDM, d.i_LSGXDM AS LSGXDM, d.i_XXLBDM AS XXLBDM, d.i_CXFLDM AS CXFLDM INTO #updated FROM dbo.schooldifferent d
 LEFT JOIN dbo.schoolzxx z ON z.XXDM = d.o_XXDM LEFT JOIN dbo.schoolimportzxx iz ON iz.XXDM = d.o_XXDM
 WHERE d.o_DQDM LIKE @dqdm + '%' AND d.o_XXDM NOT IN (SELECT XXDM FROM #deleted) AND (d.o_CXFLDM <> d.i_CXFLDM OR d.o_LSGXDM <> d.i_LSGXDM OR d.o_DQDM <> d.i_DQDM
 OR ISNULL(d.o_DQDMAll,'') <> ISNULL(d.i_DQDMAll,'') OR d.o_JGS <> d.i_JGS OR d.o_XXLBDM <> d.i_XXLBDM OR d.o_Ver <> d.i_Ver
 OR (ISNULL(d.o_ZXXXXDM,'') <> '' AND d.o_ZXXXXDM = d.i_ZXXXXDM AND (z.XXDM IS NULL OR iz.XXDM IS NULL
  OR LEN(z.ChildXXDM) - LEN(REPLACE(z.ChildXXDM, ',', '')) <> LEN(iz.ChildXXDM) - LEN(REPLACE(iz.ChildXXDM, ',', ''))
  OR EXISTS (SELECT 1 FROM dbo.schoolinfo c WHERE ',' + z.ChildXXDM + ',' LIKE '%,' + c.XXDM + ',%' AND ',' + iz.ChildXXDM + ',' NOT LIKE '%,' + c.XXDM + ',%'))))
BEGIN TRAN
");
            foreach (string table in deleteTables)
            {
                body.AppendFormat("DELETE FROM dbo.{0} WHERE dwdm IN (SELECT XXDM FROM #deleted)\r\n", table);
            }
            // As in UpdateSchoolData_DataState_VaildTip, state rows at State 3 keep their values,
            // and the others are reset to State 1 and DataValid 0.
            body.Append("UPDATE t SET DQDM = u.DQDM, State = 1, DataValid = 0 FROM dbo.jtable_data_state t JOIN #updated u ON t.DWDM = u.XXDM WHERE t.State <> 3\r\n");
            foreach (string table in updateTables)
            {
                body.AppendFormat("UPDATE t SET dqdm = u.DQDM, lsgxdm = u.LSGXDM, xxlbdm = u.XXLBDM, cxfldm = u.CXFLDM FROM dbo.{0} t JOIN #updated u ON t.dwdm = u.XXDM\r\n", table);
            }
            // All deletes and updates sit between BEGIN TRAN and COMMIT inside the procedure, so
            // one EXEC of it applies them together.
            body.Append("UPDATE t SET DQDM = u.DQDM FROM dbo.validtip t JOIN #updated u ON t.DWDM = u.XXDM\r\nCOMMIT TRAN");
            // Calling sp_executesql through targetDatabase runs the batch in that database. The
            // old procedure is dropped first, because CREATE PROCEDURE fails on an existing name
            // and must be the only statement in its batch.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("EXEC {0}.dbo.sp_executesql N'IF OBJECT_ID(''dbo.schooldifferent_proc'') IS NOT NULL DROP PROCEDURE dbo.schooldifferent_proc'", targetDatabase));
            // The procedure text travels as the @body parameter, so its quotes need no doubling.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, string.Format("EXEC {0}.dbo.sp_executesql @body", targetDatabase), SqlHelper.DataBaseHelper.CreateParameter("@body", body.ToString()));
        }

        //自学校导入
        public DataTable GetCodeUpdateSchoolZXX(string targetDatabase, string schoolzxxTableName, string targetDQDM)
        {
            // Returns the rows of the table built by CreateSchoolZXX for parent schools under the
            // dqdm prefix.
            return SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.dbo.{1} where dqdm like '{2}%'", targetDatabase, schoolzxxTableName, EscapeSqlValue(targetDQDM)));
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubling each quote keeps a value inside its SQL literal, so O'Neil becomes O''Neil.
            // A null stays null, which string.Format writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Pairs a TableCode with the query GetCodeTable runs for it.
        /// </summary>
        private struct DMDetailClass
        {
            public string Code { get; set; }

            public string SqlQuery { get; set; }

            public string TableName { get; set; }
        }


        /// <summary>
        /// Leaves one row per region code in a region table that batches were written into (the import
        /// table of a code package), on the connection given (which is on the import database).
        /// </summary>
        public void DeleteDuplicateRegionRecord(string datatableName, DbConnection conn)
        {
            // The connection is opened if needed but never closed here, so the caller keeps owning
            // it.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            using (DbCommand cmd = conn.CreateCommand())
            {
                // Numbers rows within each DQDM and deletes through the CTE every row after the
                // first. For example, three rows for 3201 get rn 1, 2 and 3, and two of them are
                // removed. The surviving row is arbitrary, since the order is the partition key
                // itself. Doubling ] keeps the table name a single bracketed identifier.
                cmd.CommandText = string.Format("WITH d AS (SELECT ROW_NUMBER() OVER (PARTITION BY DQDM ORDER BY DQDM) AS rn FROM [{0}]) DELETE FROM d WHERE rn > 1", datatableName.Replace("]", "]]"));
                cmd.ExecuteNonQuery();
            }
        }
    }
}
