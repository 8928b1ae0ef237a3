/*
 * Reads and writes rows of the jtable_data_state table on SQL Server, keyed in every statement by
 * the DWDM code, through the static SqlHelper.DataBaseHelper. Select fills models from matching
 * rows, and AddOrUpdate runs an exists-check batch in the caller's transaction that updates or
 * inserts one row. The UpdateVaildInfo overloads and Delete can target another database through
 * dataDBName, which is followed by the dbo schema. Nulls are bound as empty strings by
 * CreateParameter, and each write reports success only when a row was affected.
 */
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Collections.ObjectModel;

namespace IxvoLia.DataAccess.JTableDataState
{
    /// <summary>
    /// sqlserver数据访问
    /// </summary>
    public class SqlServerDALJTableDataState : IDALJTableDataState
    {
        #region IDALJTableDataState 成员

        /// <summary>
        /// Builds one model per matching row, and returns an empty collection when none match. The
        /// reader is disposed when the using block ends.
        /// </summary>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            ObservableCollection<ModelJTableDataState> retModels = new ObservableCollection<ModelJTableDataState>();

            string StrSql = "SELECT * FROM jtable_data_state where DWDM=@DWDM";

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, StrSql, new DbParameter[] { CreateParameter("@DWDM", dwdm) }))
            {
                while (reader.Read())
                {
                    retModels.Add(new ModelJTableDataState(reader));
                }
            }

            return retModels;
        }

        /// <summary>
        /// 添加或修改
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
            // The batch first checks whether a row with this DWDM exists. It then either updates
            // every other column in place or inserts a new row, so one call serves both creating
            // and editing.
            string strSql =
@"if exists(select * from jtable_data_state where DWDM=@DWDM)
update jtable_data_state set DWOption = @DWOption, State = @State, DataValid =@DataValid, NullDescription = @NullDescription, ZXXCFMode = @ZXXCFMode, ZXXCFExtend = @ZXXCFExtend, TBR = @TBR, FZR = @FZR, TEL = @TEL, UpdateTime = @UpdateTime , DQDM=@DQDM where DWDM=@DWDM
else
INSERT INTO jtable_data_state (DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM)";
            // DWOption, State, DataValid and ZXXCFMode are cast to short before binding, so these
            // four are sent as small integers. UpdateTime is sent as text without fractional
            // seconds.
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
                CreateParameter("@UpdateTime", item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss")),
                CreateParameter("@DWDM", item.DWDM),
                CreateParameter("@DQDM", item.DQDM)
            };
            // The batch runs on trans and shares its commit or rollback. It returns true when the
            // update or the insert touched a row.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// 更新有效性信息
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
            // A non-empty name gains a dot, so "archive" turns the target into the three-part name
            // archive.dbo.jtable_data_state. An empty name leaves dbo.jtable_data_state in the
            // current database.
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            // The database name is written into the SQL text and is not bound as a parameter. Only
            // State, DataValid and UpdateTime change, and the time is read from the local clock.
            var strSql = string.Format(
@"UPDATE {0}dbo.jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM = @DWDM",
dataDBName    //附加数据库名
);
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@DWDM", dwdm),
                CreateParameter("@State", State),
                CreateParameter("@DataValid", DataValid),
                CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))//系统时间
            };

            // Runs outside any transaction and returns false if no row carries this DWDM.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }

            var StrSql = string.Format("delete from {0}dbo.jtable_data_state where  DWDM = @DWDM", dataDBName);

            // A null trans makes the delete run independently. A supplied trans enlists it, so a
            // rollback by the caller restores the row.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, StrSql, new DbParameter[] { CreateParameter("@DWDM", dwdm) }) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, StrSql, new DbParameter[] { CreateParameter("@DWDM", dwdm) }) > 0;
            }
        }


        /// <summary>
        /// 批量更新有效性信息
        /// </summary>
        /// <param name="dwdms"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "")
        {
            // Nothing to update: a null or empty array returns true before any SQL is built.
            if (dwdms == null || dwdms.Length == 0) { return true; }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            string[] names = new string[dwdms.Length];
            List<DbParameter> parameters = new List<DbParameter>();
            // Parameters are numbered by position, so two codes yield @DWDM0 and @DWDM1, and the
            // IN list becomes (@DWDM0,@DWDM1).
            for (int i = 0; i < dwdms.Length; i++) { names[i] = "@DWDM" + i; parameters.Add(CreateParameter(names[i], dwdms[i])); }
            parameters.Add(CreateParameter("@State", State));
            parameters.Add(CreateParameter("@DataValid", DataValid));
            parameters.Add(CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));//系统时间

            // {0} takes the joined parameter names and {1} takes the database prefix placed ahead
            // of dbo.
            var strSql = string.Format(
@"UPDATE {1}dbo.jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM in ({0})",
string.Join(",", names),
dataDBName    //附加数据库名
);

            // True means at least one listed row changed, not that every listed code was found.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters.ToArray()) > 0;
        }
        #endregion

        /// <summary>
        /// Every value bound by this class comes through here. A null value becomes an empty
        /// string, so null fields are stored as empty text and not as NULL.
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            return SqlHelper.DataBaseHelper.CreateParameter(name, value ?? string.Empty);
        }
    }
}
