/*
 * Reads and writes each unit's rows in the jtable_data_state table through
 * SqlHelper.DataBaseHelper, building every statement as text with string.Format. String values
 * pass through EscapeText, which doubles single quotes so they stay inside quoted SQL literals.
 * Select returns the rows for one DWDM code, and AddOrUpdate writes a full row inside a
 * transaction the caller supplies. The UpdateVaildInfo overloads stamp State, DataValid and the
 * current time for one or many codes, and Delete removes a code's rows with or without a
 * transaction. The boolean results report whether at least one row was affected.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;

using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.Model.Enums;
using IxvoLia.Model;

namespace Beldevo.Year_2020_Rep.DataAccess.JTableDataState
{
    public class SqliteDALJTableDataState : IDALJTableDataState
    {
        /// <summary>
        /// 查找当前单位jtable_data_state数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            // When no row matches, an empty collection is returned, not null.
            ObservableCollection<ModelJTableDataState> states = new ObservableCollection<ModelJTableDataState>();
            // The code is escaped and quoted, so O'Neil is sent as 'O''Neil'.
            string commandText = string.Format("SELECT * FROM `jtable_data_state` " +
                                               "where `DWDM`='{0}'", EscapeText(dwdm));
            // The reader is disposed once the loop ends, even if building a model throws.
            using (DbDataReader dataReader =
                DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (dataReader.Read())
                {
                    states.Add(new ModelJTableDataState(dataReader));
                }
            }
            return states;
        }

        /// <summary>
        /// 增加或 更新单位的数据表状态
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
            // REPLACE INTO inserts the row, or overwrites one that clashes with a unique
            // constraint on the table. DWDM is placeholder {10} although it is the first column.
            // The numeric fields are left unquoted, and UpdateTime is written as yyyy-MM-dd
            // HH:mm:ss text.
            string commandText = string.Format("REPLACE INTO `jtable_data_state` " +
                "(`DWDM`, `DWOption`, `State`, `DataValid`, `NullDescription`, `ZXXCFMode`, " +
                "`ZXXCFExtend`, `TBR`, `FZR`, `TEL`, `UpdateTime`,`DQDM`,'Version') " +
                "VALUES ('{10}', {0}, {1}, {2}, '{3}', {4}, '{5}', '{6}', '{7}', '{8}', '{9}','{11}','{12}') ",
                item.DWOption, item.State, item.DataValid, EscapeText(item.NullDescription), item.ZXXCFMode,
                EscapeText(item.ZXXCFExtend), EscapeText(item.TBR), EscapeText(item.FZR), EscapeText(item.TEL), item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"), EscapeText(item.DWDM), EscapeText(item.DQDM), EscapeText(item.Version));
            // The statement runs on the caller's transaction, so committing or rolling back is up
            // to the caller; true means at least one row was written.
            return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, commandText) > 0;
        }

        /// <summary>
        /// 更新单位的数据状态
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        /// <param name="State">数据状态</param>
        /// <param name="DataValid">数据验证状态</param>
        /// <param name="dataDBName">数据库名</param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
            // The database name becomes a qualifier. For example, "data" becomes "data." and
            // yields data.`jtable_data_state`. A name that already ends in a dot is kept as is,
            // and an empty name leaves the table unqualified.
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName = dataDBName + ".";
            }
            // UpdateTime is taken from the local clock when the call is made.
            string commandText = string.Format("UPDATE {4}`jtable_data_state` SET `State` = {1}," +
                                        "`DataValid` = {2}, `UpdateTime` = '{3}' WHERE `DWDM` = '{0}'",
                                        EscapeText(dwdm), State, DataValid,
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),dataDBName);
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandText) > 0;
        }

        /// <summary>
        /// 移除单位数据表的状态信息
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            // Here a dot is appended to any non-empty name, so "data" gives
            // data.`jtable_data_state` and "data." would give "data..".
            if (!string.IsNullOrEmpty(dataDBName))
            {
                dataDBName = dataDBName + ".";
            }
            string commandText = string.Format("delete from {1}`jtable_data_state` where  `DWDM` = '{0}'", EscapeText(dwdm), dataDBName);
            // A null transaction runs the delete on its own; otherwise the delete joins the
            // caller's transaction.
            if (trans == null)
            {
                return DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandText) > 0;
            }
            else
            {
                return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, commandText) > 0;

            }
        }

        /// <summary>
        /// 更新单位的数据状态
        /// </summary>
        /// <param name="dwdms">单位代码</param>
        /// <param name="State">数据状态</param>
        /// <param name="DataValid">数据验证状态</param>
        /// <param name="dataDBName">数据库名</param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "")
        {
            // A null or empty array reports success without touching the database.
            if (dwdms == null || dwdms.Length == 0)
                return true;
            if (!string.IsNullOrEmpty(dataDBName))
            {
                if (!dataDBName.EndsWith("."))
                {
                    dataDBName = dataDBName + ".";
                }
            }
            //多个的单位拼接起来
            for (int i = 0; i < dwdms.Length; i++)
                dwdms[i] = string.Format("'{0}'", EscapeText(dwdms[i]));
            // The loop above overwrites the caller's array in place with quoted, escaped codes, so
            // {A, B} is joined into 'A','B' for the IN list.
            string commandText = string.Format("UPDATE {4}jtable_data_state SET State = {1}," +
                                        "DataValid = {2}, UpdateTime = '{3}' WHERE DWDM in ({0})",
                                        string.Join(",", dwdms), State, DataValid,
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), dataDBName);
            // True when any listed code matched at least one row.
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandText) > 0;
        }

        /// <summary>
        /// 更改表f1-f8,js的DataValid和State
        /// </summary>
        public void UpdateJTableDataState(bool existsCustomFormulas, bool existsShangNianZhangTao)
        {
        }

        /// <summary>
        /// 当本次没有会计科目数据时，根据以前数据的重复情况,更改表jtable_data_state的DataValid和State
        /// </summary>
        /// <returns></returns>
        public bool UpdateJTableDataStateIfJTableDataRepeated()
        {
            return false;
        }

        /// <summary>
        /// 当本次没有f表数据时，根据以前数据的缺失情况,更改表jtable_data_state的DataValid和State
        /// </summary>
        public bool UpdateJTableDataStateIfFuBiaoMissing()
        {
            return false;
        }

        /// <summary>
        /// 当一张主表都没有时，判断主表表状态
        /// </summary>
        public bool UpdateJTableDataStateIfZhuBiaoMissing()
        {
            return false;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeText(object value)
        {
            // Convert.ToString turns null into an empty string, so a null field is written as ''
            // rather than failing.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
