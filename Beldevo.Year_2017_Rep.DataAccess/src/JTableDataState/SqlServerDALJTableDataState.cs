/*
 * Reads and writes rows of the jtable_data_state table in SQL Server, keyed by DWDM, through the
 * shared SqlHelper.DataBaseHelper. Select maps rows to model objects, and AddOrUpdate upserts a
 * full row inside the caller's transaction. The UpdateVaildInfo overloads set State, DataValid and
 * UpdateTime for one or many DWDM values, and Delete removes a row. Write methods return true when
 * at least one row was affected.
 */
using System.Data.Common;
using System.Data.SqlClient;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Common;
using System.Collections.ObjectModel;
using System;
namespace Beldevo.Year_2017_Rep.DataAccess.JTableDataState
{
    public class SqlServerDALJTableDataState : IDALJTableDataState
    {
        /// <summary>
        /// Returns an empty collection, not null, when no row matches; the using block disposes the
        /// reader after the loop.
        /// </summary>
        public ObservableCollection<IxvoLia.Model.ModelJTableDataState> Select(string dwdm)
        {
            ObservableCollection<IxvoLia.Model.ModelJTableDataState> collection = new ObservableCollection<ModelJTableDataState>();

            var strSql = "SELECT * FROM jtable_data_state where DWDM=@DWDM";
            DbParameter[] parameters = { CreateParameter("@DWDM", dwdm) };

            using (var dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql, parameters))
            {
                while (dr.Read())
                {
                    collection.Add(new ModelJTableDataState(dr));
                }
            }

            return collection;
        }


        public bool AddOrUpdate(System.Data.Common.DbTransaction trans, IxvoLia.Model.ModelJTableDataState item)
        {
            string strsql="";
            // One batch picks update or insert by checking for an existing DWDM row, so callers
            // need not know which applies.
            strsql = @"if exists(select * from jtable_data_state where DWDM=@DWDM)
update jtable_data_state set DWOption = @DWOption, State = @State, DataValid =@DataValid, NullDescription = @NullDescription, ZXXCFMode = @ZXXCFMode, ZXXCFExtend = @ZXXCFExtend, TBR = @TBR, FZR = @FZR, TEL = @TEL, UpdateTime = @UpdateTime , DQDM=@DQDM  , Version=@Version where DWDM=@DWDM
else
INSERT INTO jtable_data_state (DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM,Version) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM,@Version)";
            // Model fields are cast to short before binding, and UpdateTime is sent as yyyy-MM-dd
            // HH:mm:ss text with a 24-hour clock.
            DbParameter[] parameters =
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
                CreateParameter("@DQDM", item.DQDM),
                CreateParameter("@Version", item.Version)
            };
            // The transaction is neither committed nor rolled back here; that stays with the
            // caller.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, strsql, parameters) > 0;
        }

        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "")
        {
            // A database name such as Other becomes Other., so the table is
            // Other.dbo.jtable_data_state; an empty name leaves dbo.jtable_data_state in the
            // current database.
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }

            var strSql = string.Format("UPDATE {0}dbo.jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM = @DWDM", dataDBName);
            DbParameter[] parameters =
            {
                CreateParameter("@State", State),
                CreateParameter("@DataValid", DataValid),
                CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                CreateParameter("@DWDM", dwdm)
            };

            // Runs outside any transaction and returns false when no row has this DWDM.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters) > 0;
        }

        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            var strSql = string.Format("delete from {0}dbo.jtable_data_state where  DWDM = @DWDM", dataDBName);
            DbParameter[] parameters = { CreateParameter("@DWDM", dwdm) };

            // A null transaction runs the delete on its own; otherwise it joins the caller's
            // transaction, which the caller must commit.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, strSql, parameters) > 0;
            }
        }


        public bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // A null or empty array counts as success without touching the database.
            if (dwdms == null || dwdms.Length == 0)
            {
                return true;
            }
            // The DWDM parameters fill the first slots, and State, DataValid and UpdateTime take
            // the last three. For three codes the array has 6 entries and the IN list becomes
            // (@DWDM0,@DWDM1,@DWDM2).
            DbParameter[] parameters = new DbParameter[dwdms.Length + 3];
            string[] names = new string[dwdms.Length];
            for (int i = 0; i < dwdms.Length; i++)
            {
                names[i] = "@DWDM" + i;
                parameters[i] = CreateParameter(names[i], dwdms[i]);
            }
            parameters[dwdms.Length] = CreateParameter("@State", State);
            parameters[dwdms.Length + 1] = CreateParameter("@DataValid", DataValid);
            parameters[dwdms.Length + 2] = CreateParameter("@UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // An empty array would yield "IN ()", which SQL Server rejects, so a null or empty
            // array returns early above.
            var strSql = string.Format("UPDATE {1}dbo.jtable_data_state SET State = @State,DataValid = @DataValid, UpdateTime = @UpdateTime WHERE DWDM in ({0})", string.Join(",", names), dataDBName);

            // Returns true if any listed row was updated, even when other codes matched nothing.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, strSql, parameters) > 0;
        }

        private static DbParameter CreateParameter(string name, object value)
        {
            // A null value is bound as an empty string, so null model fields are stored as empty
            // text rather than SQL NULL.
            return new SqlParameter(name, value ?? string.Empty);
        }
    }
}
