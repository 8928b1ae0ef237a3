using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using IxvoLia.Model;

namespace Beldevo.DataAccess.JTableDataState
{
    /// <summary>
    /// Sqlite 数据库访问类：单位（学校或地区）业务数据统计情况(业务单位状态数据). Written from the IxvoLia
    /// edition's class; jtable_data_state is keyed by DWDM.
    /// </summary>
    public class SqliteDALJTableDataState : IDALJTableDataState
    {
        /// <summary>
        /// 查询数据; an empty collection, never null, when no row has this DWDM.
        /// </summary>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            ObservableCollection<ModelJTableDataState> retModels = new ObservableCollection<ModelJTableDataState>();
            string strSql = "SELECT * FROM `jtable_data_state` where `DWDM`=@DWDM";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, CreateParameter("@DWDM", dwdm)))
            {
                while (reader.Read())
                {
                    retModels.Add(new ModelJTableDataState(reader));
                }
            }
            return retModels;
        }

        /// <summary>
        /// 添加或修改: REPLACE INTO drops the row of the same DWDM and writes this one whole.
        /// </summary>
        public bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
            string strSql =
@"REPLACE INTO `jtable_data_state` 
(`DWDM`, `DWOption`, `State`, `DataValid`, `NullDescription`, `ZXXCFMode`, `ZXXCFExtend`, `TBR`, `FZR`, `TEL`, `UpdateTime`,`DQDM`) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM) ";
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
            // Runs on the caller's transaction; the caller commits or rolls back.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, parameters) > 0;
        }

        /// <summary>
        /// 更新有效性信息; true only when a row with this DWDM was updated.
        /// </summary>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            string strSql = string.Format("UPDATE {0}`jtable_data_state` SET `State` = @State,`DataValid` = @DataValid, `UpdateTime` = @UpdateTime WHERE `DWDM` = @DWDM", dataDBName);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql,
                CreateParameter("@DWDM", dwdm),
                CreateParameter("@State", State),
                CreateParameter("@DataValid", DataValid),
                CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))) > 0;
        }

        /// <summary>
        /// 删除数据; a null transaction runs the delete on its own.
        /// </summary>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            string strSql = string.Format("delete from {0}`jtable_data_state` where  `DWDM` = @DWDM", dataDBName);
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, CreateParameter("@DWDM", dwdm)) > 0;
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, CreateParameter("@DWDM", dwdm)) > 0;
        }

        /// <summary>
        /// A null value is written as an empty string, so text columns hold '' rather than NULL.
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            return new SQLiteParameter(name, value ?? string.Empty);
        }
    }
}
