/*
 * Reads and writes rows of the jtable_data_state table, keyed in every statement by a DWDM code,
 * through the shared DataBaseHelper with MySQL parameters. Select loads every row for one code
 * into model objects, AddOrUpdate upserts one model inside a caller's transaction, and Delete and
 * the two UpdateVaildInfo overloads change rows by code, optionally in a named database. A null
 * code or null text field is sent as an empty string rather than a database NULL. Each write
 * returns true when the server reports at least one affected row.
 */
using IxvoLia.Model;
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.ObjectModel;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.JTableDataState
{
    public class MySqlDALJTableDataState : IDALJTableDataState
    {

        /// <summary>
        /// Builds one ModelJTableDataState per reader row, so a code with no rows yields an empty
        /// collection, not null; the using block disposes the reader once all rows are read.
        /// </summary>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            ObservableCollection<ModelJTableDataState> list = new ObservableCollection<ModelJTableDataState>();
            string strQurey = @"SELECT * FROM jtable_data_state where DWDM=@DWDM";
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@DWDM", (object)dwdm ?? string.Empty) };
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, strQurey, parameters))
            {
                while (dr.Read())
                {
                    list.Add(new ModelJTableDataState(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// Needs a non-null transaction, since only the transactional ExecuteNonQuery overload is
        /// called; committing or rolling back is left to the caller.
        /// </summary>
        public bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
            // When the insert hits a duplicate key, the existing row is overwritten with every
            // supplied column except DWDM, which is absent from the UPDATE list.
            string strInsert = @"INSERT INTO jtable_data_state 
(DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM,Version) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime, @DQDM, @Version) ON DUPLICATE KEY UPDATE  
DWOption = @DWOption, State = @State, DataValid = @DataValid, NullDescription = @NullDescription, ZXXCFMode = @ZXXCFMode, ZXXCFExtend = @ZXXCFExtend, TBR = @TBR, FZR = @FZR, TEL = @TEL, UpdateTime = @UpdateTime , DQDM = @DQDM, version = @Version";
            // The update time is sent as text formatted to whole seconds, so any fractional
            // seconds in the model are dropped.
            DbParameter[] parameters = new DbParameter[]
            {
                new MySqlParameter("@DWOption", item.DWOption),
                new MySqlParameter("@State", item.State),
                new MySqlParameter("@DataValid", item.DataValid),
                new MySqlParameter("@NullDescription", (object)item.NullDescription ?? string.Empty),
                new MySqlParameter("@ZXXCFMode", item.ZXXCFMode),
                new MySqlParameter("@ZXXCFExtend", (object)item.ZXXCFExtend ?? string.Empty),
                new MySqlParameter("@TBR", (object)item.TBR ?? string.Empty),
                new MySqlParameter("@FZR", (object)item.FZR ?? string.Empty),
                new MySqlParameter("@TEL", (object)item.TEL ?? string.Empty),
                new MySqlParameter("@UpdateTime", item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss")),
                new MySqlParameter("@DWDM", (object)item.DWDM ?? string.Empty),
                new MySqlParameter("@DQDM", (object)item.DQDM ?? string.Empty),
                new MySqlParameter("@Version", (object)item.Version ?? string.Empty)
            };
            return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strInsert, parameters) > 0;
        }


        /// <summary>
        /// Writes the given State and DataValid and stamps UpdateTime with the local clock for
        /// every row matching one code.
        /// </summary>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
            // A database name gets a trailing dot, so "db" makes the target
            // "db.jtable_data_state"; an empty name leaves the table unqualified.
            if (!string.IsNullOrEmpty(dataDBName))
            {
                if (!dataDBName.EndsWith("."))
                {
                    dataDBName += ".";
                }
            }
            // State and DataValid are shorts formatted straight into the SQL text, while the code
            // is passed as a parameter.
            string strSql = string.Format(@"UPDATE {3}jtable_data_state SET State = {0},DataValid = {1}, UpdateTime = '{2}' WHERE DWDM = @DWDM",
                State, DataValid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), dataDBName);
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@DWDM", (object)dwdm ?? string.Empty) };
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters) > 0;
        }

        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName))
            {
                if (!dataDBName.EndsWith("."))
                {
                    dataDBName += ".";
                }
            }
            string strSql = string.Format(@"delete from {0}jtable_data_state where  DWDM = @DWDM", dataDBName);
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@DWDM", (object)dwdm ?? string.Empty) };
            // A null transaction runs the delete on its own through the non-transactional
            // overload.
            if (trans == null)
            {
                return DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters) > 0;
            }
            else
            {
                return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, parameters) > 0;
            }
        }

        /// <summary>
        /// Applies the same State, DataValid and timestamp to many codes in a single UPDATE
        /// statement.
        /// </summary>
        public bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "")
        {
            // A null or empty list returns true without contacting the database.
            if (dwdms == null || dwdms.Length == 0)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(dataDBName))
            {
                if (!dataDBName.EndsWith("."))
                {
                    dataDBName += ".";
                }
            }
            // Gives each code its own numbered parameter; for three codes the clause becomes DWDM
            // in (@DWDM0,@DWDM1,@DWDM2).
            string[] names = new string[dwdms.Length];
            DbParameter[] parameters = new DbParameter[dwdms.Length];
            for (int i = 0; i < dwdms.Length; i++)
            {
                names[i] = "@DWDM" + i;
                parameters[i] = new MySqlParameter(names[i], (object)dwdms[i] ?? string.Empty);

            }
            // Placeholder {4} is the database prefix and {0} the joined parameter names, so the
            // argument order differs from the placeholder order in the text.
            string strSql = string.Format(@"UPDATE {4}jtable_data_state SET State = {1},DataValid = {2}, UpdateTime = '{3}' WHERE DWDM in ({0})",
              string.Join(",", names), State, DataValid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), dataDBName);
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters) > 0;
        }
    }
}
