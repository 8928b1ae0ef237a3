/*
 * Reads and writes the jtable_data_state table in SQLite through SqlHelper.DataBaseHelper: it
 * loads the rows for one DWDM, inserts or replaces a whole row, sets State, DataValid and
 * UpdateTime for one or several DWDM values, and deletes by DWDM. Every value is bound as a named
 * parameter, and null strings are stored as empty strings. Only the optional dataDBName is pasted
 * into the SQL text, as a database-name prefix on the table. AddOrUpdate must be given a
 * transaction, Delete may be given one, and both UpdateVaildInfo overloads run without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using IxvoLia.Model;
using System.Data;
using System.Data.SQLite;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.DataAccess.JTableDataState
{
    /// <summary>
    /// jtable_data_state 状态表，DAL层：数据库访问层 类型：Sqlite
    /// </summary>
    public class SqliteDALJTableDataState : IDALJTableDataState
    {
        /// <summary>
        ///  查询 数据状态表 实体集( 只返回 状态表中dwdm为指定值的项)
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJTableDataState> Select(
            string dwdm 
            )
        {
            // When no row matches, the method returns an empty collection, never null.
            ObservableCollection<ModelJTableDataState> list = new ObservableCollection<ModelJTableDataState>();

            string sql = "SELECT * FROM `jtable_data_state` where `DWDM`=@dwdm";
            // A null dwdm is bound as an empty string, so it matches rows whose DWDM is empty
            // text.
            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dwdm", dwdm ?? string.Empty) };

              // Each row is passed to the ModelJTableDataState constructor, which reads its own
              // columns from the reader. The using block disposes the reader once the loop ends.
              using (DbDataReader DBReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters))
              {
                  while (DBReader.Read())
                  {
                      list.Add(new ModelJTableDataState(DBReader));
                  }
              }

            return list;
        }

        /// <summary>
        /// 增加或修改一条数据(如果主键在已有记录存在，则更新记录，否则为插入)
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddOrUpdate(
            DbTransaction trans,
            ModelJTableDataState item
            )
        {
            // REPLACE INTO deletes any existing row that conflicts with the new one on a unique or
            // primary key and then inserts the new row. Because of this, columns left out of the
            // list take their defaults instead of keeping their old values.
            string sql = "REPLACE INTO `jtable_data_state` \r\n"+
                                "(`DWDM`, `DWOption`, `State`, `DataValid`, `NullDescription`, `ZXXCFMode`, `ZXXCFExtend`, `TBR`, `FZR`, `TEL`, `UpdateTime`,`DQDM`,'Version') \r\n"+
                                "VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime, @DQDM, @Version) ";

            // Parameters are bound by name, so their order here does not matter. String-like
            // fields go through Text and become empty strings when null, while DWOption, State,
            // DataValid and ZXXCFMode are bound as they are.
            DbParameter[] parameters = new DbParameter[]
            {
                new SQLiteParameter("@DWOption", item.DWOption),
                new SQLiteParameter("@State", item.State),
                new SQLiteParameter("@DataValid", item.DataValid),
                new SQLiteParameter("@NullDescription", Text(item.NullDescription)),
                new SQLiteParameter("@ZXXCFMode", item.ZXXCFMode),
                new SQLiteParameter("@ZXXCFExtend", Text(item.ZXXCFExtend)),
                new SQLiteParameter("@TBR", Text(item.TBR)),
                new SQLiteParameter("@FZR", Text(item.FZR)),
                new SQLiteParameter("@TEL", Text(item.TEL)),
                new SQLiteParameter("@UpdateTime", item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@DWDM", Text(item.DWDM)),
                new SQLiteParameter("@DQDM", Text(item.DQDM)),
                new SQLiteParameter("@Version", Text(item.Version))
            };

            // Returns true when the statement reports at least one affected row.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parameters) > 0;
        }

        /// <summary>
        /// 修改 State ，DataValid，TimeStamp 所有项
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="State"></param>
        /// <param name="DataValid"></param>
        /// <param name="dataDBName"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(
            string dwdm,
            Int16 State,
            Int16 DataValid,
            string dataDBName=""
            )
        {
            // Turns "main" into "main." so the SQL reads main.`jtable_data_state`. A name that
            // already ends with a dot is left as it is, and an empty name leaves the table
            // unqualified.
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
                dataDBName += ".";
            string sql = string.Format("UPDATE {0}`jtable_data_state` SET `State` = @State,`DataValid` = @DataValid, `UpdateTime` = @UpdateTime WHERE `DWDM` = @dwdm", dataDBName);

            // UpdateTime comes from the local clock at the time of the call. It uses the same
            // format as AddOrUpdate, so the stored strings sort in time order.
            DbParameter[] parameters = new DbParameter[]
            {
                new SQLiteParameter("@dwdm", dwdm ?? string.Empty),
                new SQLiteParameter("@State", State),
                new SQLiteParameter("@DataValid", DataValid),
                new SQLiteParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
            };

            // Returns false when no row has this DWDM.
            return  SqlHelper.DataBaseHelper.ExecuteNonQuery( CommandType.Text, sql, parameters) > 0;
        }


        /// <summary>
        /// 删除指定的单位
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="dwdm"></param>
        /// <param name="dataDBName"></param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            // Adds a dot to any non-empty name, for example "main" becomes
            // main.`jtable_data_state`.
            if (!string.IsNullOrEmpty(dataDBName))
                dataDBName += ".";
            string sql = string.Format("delete from {0}`jtable_data_state` where  `DWDM` = @dwdm", dataDBName);
            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dwdm", dwdm ?? string.Empty) };

            // With a null transaction the delete runs on its own. Otherwise it runs inside the
            // caller's transaction and commits or rolls back with the caller's other work.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parameters) > 0;
            } 
        }

        /// <summary>
        /// 修改 State ，DataValid，TimeStamp 所有项
        /// </summary>
        /// <param name="dwdms"></param>
        /// <param name="State"></param>
        /// <param name="DataValid"></param>
        /// <param name="dataDBName"></param>
        /// <returns></returns>
        public bool UpdateVaildInfo(
            string[] dwdms,
            Int16 State,
            Int16 DataValid,
            string dataDBName = ""
            )
        {
            // A null or empty list counts as success and the database is not touched.
            if (dwdms == null || dwdms.Length == 0)
                return true;

            if (!string.IsNullOrEmpty(dataDBName)&&!dataDBName.EndsWith("."))
                dataDBName += ".";

            string[] names = new string[dwdms.Length];
            List<DbParameter> parameters = new List<DbParameter>();
            // Creates one named parameter per code. For example, three codes give @dwdm0, @dwdm1
            // and @dwdm2, which later form IN (@dwdm0,@dwdm1,@dwdm2), and a null code is bound as
            // an empty string.
            for (int i = 0; i < dwdms.Length; i++)
			{
                names[i] = "@dwdm" + i;
                parameters.Add(new SQLiteParameter(names[i], dwdms[i] ?? string.Empty));
			}
            parameters.Add(new SQLiteParameter("@State", State));
            parameters.Add(new SQLiteParameter("@DataValid", DataValid));
            parameters.Add(new SQLiteParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));

            // Index {1} is the database prefix and {0} is the parameter list. The method returns
            // true if any listed row was updated, even when other codes matched nothing.
            string sql = string.Format("UPDATE {1}jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM in ({0})",
                                        string.Join(",", names), dataDBName);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray()) > 0;
        }

        /// <summary>
        /// Returns the value's ToString text, or an empty string for null, so the string columns
        /// never receive null.
        /// </summary>
        private static string Text(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

    }//end class
}
