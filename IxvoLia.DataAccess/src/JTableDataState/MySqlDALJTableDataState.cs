/*
 * Reads and writes rows of the jtable_data_state table on MySQL, keyed in every statement by the
 * DWDM code, through the static SqlHelper.DataBaseHelper, which builds parameters and runs
 * statements. Select loads matching rows into models, AddOrUpdate upserts a whole model inside the
 * caller's transaction, and the two UpdateVaildInfo overloads and Delete change rows by DWDM,
 * optionally in another database named by dataDBName. Every value goes through CreateParameter, so
 * a null becomes an empty string. Each write method returns true when at least one row was
 * affected.
 */
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Linq;

namespace IxvoLia.DataAccess.JTableDataState
{
    /// <summary>
    /// mysql数据访问
    /// </summary>
    public class MySqlDALJTableDataState : IDALJTableDataState
    {
        #region IDALJTableDataState 成员


        /// <summary>
        /// Returns one model per matching row, or an empty collection when no row has this DWDM.
        /// The using block disposes the reader after the last row is read. Because nulls become
        /// empty strings, a null dwdm looks for rows whose DWDM is empty.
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
            // When the insert collides on a unique or primary key, ON DUPLICATE KEY UPDATE
            // overwrites every listed column except DWDM from the item instead of failing. One
            // call therefore both creates and edits a row.
            string strSql =
@"INSERT INTO jtable_data_state 
(DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM) ON DUPLICATE KEY UPDATE  
DWOption = @DWOption, State = @State, DataValid =@DataValid, NullDescription = @NullDescription, ZXXCFMode = @ZXXCFMode, ZXXCFExtend = @ZXXCFExtend, TBR = @TBR, FZR = @FZR, TEL = @TEL, UpdateTime = @UpdateTime , DQDM=@DQDM";
            // UpdateTime is sent as text with no fractional seconds, so a time of 14:05:09.750 is
            // stored as 14:05:09.
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@DWOption", item.DWOption),
                CreateParameter("@State", item.State),
                CreateParameter("@DataValid", item.DataValid),
                CreateParameter("@NullDescription", item.NullDescription),
                CreateParameter("@ZXXCFMode", item.ZXXCFMode),
                CreateParameter("@ZXXCFExtend", item.ZXXCFExtend),
                CreateParameter("@TBR", item.TBR),
                CreateParameter("@FZR", item.FZR),
                CreateParameter("@TEL", item.TEL),
                CreateParameter("@UpdateTime", item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss")),
                CreateParameter("@DWDM", item.DWDM),
                CreateParameter("@DQDM", item.DQDM)
            };
            // The statement runs on trans, so it commits or rolls back together with the caller's
            // other work in that transaction.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// 更新有效性信息
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
            // A non-empty name gains a trailing dot, so "archive" qualifies the table as
            // archive.jtable_data_state. A null or empty name leaves the table unqualified in the
            // connection's current database.
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }    //mysql
            // The database name is formatted into the SQL text, not bound as a parameter. Only
            // State, DataValid and UpdateTime change, and the time comes from the local clock
            // rather than from a model.
            var strSql = string.Format(
@"UPDATE {0}jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM = @DWDM",
dataDBName    //附加数据库名
);
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@DWDM", dwdm),
                CreateParameter("@State", State),
                CreateParameter("@DataValid", DataValid),
                CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))//系统时间
            };

            // Runs without a transaction and returns false when no row has this DWDM.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }    //mysql
            var StrSql = string.Format("delete from {0}jtable_data_state where  DWDM = @DWDM", dataDBName);

            // With a null trans the delete runs on its own. Otherwise it joins trans and is undone
            // if the caller rolls back.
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
        /// <param name="State"></param>
        /// <param name="DataValid"></param>
        /// <param name="dataDBName"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "")
        {
            // A null or empty list counts as success without any call to the database, because the
            // IN list below would otherwise be empty.
            if (dwdms == null || dwdms.Length == 0) { return true; }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }    //mysql
            string[] names = new string[dwdms.Length];
            List<DbParameter> parameters = new List<DbParameter>();
            // Each code gets its own numbered parameter, so ["a","b","c"] produces
            // @DWDM0,@DWDM1,@DWDM2 inside the IN list.
            for (int i = 0; i < dwdms.Length; i++) { names[i] = "@DWDM" + i; parameters.Add(CreateParameter(names[i], dwdms[i])); }
            parameters.Add(CreateParameter("@State", State));
            parameters.Add(CreateParameter("@DataValid", DataValid));
            parameters.Add(CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));//系统时间

            // Placeholder {0} receives the parameter list and {1} receives the database prefix,
            // which is the reverse of their order in the text.
            var strSql = string.Format(
@"UPDATE {1}jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM in ({0})",
string.Join(",", names),
dataDBName    //附加数据库名
);

            // Returns true when any listed row was updated, not only when all of them were. Codes
            // that have no row are passed over without notice.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters.ToArray()) > 0;
        }
    #endregion

        /// <summary>
        /// Every parameter in this class passes through here. A null value is replaced by an empty
        /// string, so null model fields are stored as empty text and not as database NULL.
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            return SqlHelper.DataBaseHelper.CreateParameter(name, value ?? string.Empty);
        }
    }
}
