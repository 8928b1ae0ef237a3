/*
 * Reads and writes rows of the jtable_data_state table on SQLite, keyed in every statement by the
 * DWDM code, through the static SqlHelper.DataBaseHelper. Select maps matching rows to models, and
 * AddOrUpdate uses REPLACE INTO inside the caller's transaction to write a whole model. The
 * UpdateVaildInfo overloads and Delete change rows by DWDM, optionally in a schema named by
 * dataDBName. Null values are bound as empty strings by CreateParameter, and each write returns
 * true only when a row was affected.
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
    /// sqlite数据访问
    /// </summary>
    public class SqliteDALJTableDataState : IDALJTableDataState
    {
        #region IDALJTableDataState 成员


        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            // The collection stays empty when no row matches. Because a null dwdm is bound as an
            // empty string, it matches rows whose DWDM is empty.
            ObservableCollection<ModelJTableDataState> retModels = new ObservableCollection<ModelJTableDataState>();

            // Backticks quote the identifiers, a MySQL style of quoting that SQLite also accepts.
            string StrSql = "SELECT * FROM `jtable_data_state` where `DWDM`=@DWDM";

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
            // When the new row would break a unique or primary key constraint, REPLACE deletes the
            // existing row and inserts this one. Every listed column is rewritten from the item,
            // and any column not listed here falls back to its default.
            string strSql =
@"REPLACE INTO `jtable_data_state` 
(`DWDM`, `DWOption`, `State`, `DataValid`, `NullDescription`, `ZXXCFMode`, `ZXXCFExtend`, `TBR`, `FZR`, `TEL`, `UpdateTime`,`DQDM`) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM) ";
            // UpdateTime is bound as text without fractional seconds, so 14:05:09.750 is stored as
            // 14:05:09.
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
            // Runs on the caller's trans, so the replace is committed or rolled back together with
            // the caller's other work.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// 更新有效性信息
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
           
            // A non-empty name gains a dot and selects that schema, for example an attached
            // database. A null or empty name uses the table of the default schema.
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            // The schema name is placed into the SQL text, not bound as a parameter. Only State,
            // DataValid and UpdateTime change, with the time taken from the local clock.
            var strSql = string.Format(
@"UPDATE {0}`jtable_data_state` SET `State` = @State,`DataValid` = @DataValid, `UpdateTime` = @UpdateTime WHERE `DWDM` = @DWDM",
dataDBName    //附加数据库名
);
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@DWDM", dwdm),
                CreateParameter("@State", State),
                CreateParameter("@DataValid", DataValid),
                CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))//系统时间
            };

            // Runs without a transaction. It returns false when no row has this DWDM.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            // A dot is appended to any non-empty name that lacks one, so "aux" becomes "aux.`jtable_data_state`".
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            var StrSql = string.Format("delete from {0}`jtable_data_state` where  `DWDM` = @DWDM", dataDBName);

            // With no trans the delete runs by itself. Otherwise it becomes part of trans and is
            // reverted if the caller rolls back.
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
            // A null or empty array returns true straight away, and no statement is sent.
            if (dwdms == null || dwdms.Length == 0) { return true; }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            string[] names = new string[dwdms.Length];
            List<DbParameter> parameters = new List<DbParameter>();
            // Names are indexed by position, so ["a","b","c"] gives @DWDM0,@DWDM1,@DWDM2, and each
            // one is bound to its code.
            for (int i = 0; i < dwdms.Length; i++) { names[i] = "@DWDM" + i; parameters.Add(CreateParameter(names[i], dwdms[i])); }
            parameters.Add(CreateParameter("@State", State));
            parameters.Add(CreateParameter("@DataValid", DataValid));
            parameters.Add(CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));//系统时间

            // Unlike the other statements here, this one leaves the identifiers unquoted. {0} is
            // filled by the parameter list and {1} by the schema prefix.
            var strSql = string.Format(
@"UPDATE {1}jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM in ({0})",
string.Join(",", names),
dataDBName    //附加数据库名
);

            // Returns true as soon as one listed row was updated. Codes without a row do not make
            // the result false.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters.ToArray()) > 0;
        }
    #endregion

        /// <summary>
        /// Every value bound by this class passes through here. A null is replaced by an empty
        /// string, so null model fields end up as empty text and not as NULL.
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            return SqlHelper.DataBaseHelper.CreateParameter(name, value ?? string.Empty);
        }
        
    }
}
