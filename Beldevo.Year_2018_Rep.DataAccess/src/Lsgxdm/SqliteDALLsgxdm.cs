/*
 * Reads the lsgxdminfo table through the shared DataBaseHelper in three forms: every row as
 * ModelLsgxdmInfo objects, one row matched by code, or every row as a DataTable. Only the
 * single-row lookup binds a parameter.
 */
using IxvoLia.Model;
using IxvoLia.DataAccess.Lsgxdm;
using static IxvoLia.DataAccess.SqlHelper;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
namespace Beldevo.Year_2018_Rep.DataAccess.Lsgxdm
{
    public class SqliteDALLsgxdm : IDALLsgxdm
    {
        public ObservableCollection<ModelLsgxdmInfo> Select()
        { 
            ObservableCollection<ModelLsgxdmInfo> resTable = new ObservableCollection<ModelLsgxdmInfo>();
            string sqlQuery = "SELECT * FROM `lsgxdminfo`";
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(CommandType.Text, sqlQuery, null))
            {

                while (reader.Read())
                {
                    // Each model is built from the reader's current row, so it must be created
                    // before the next Read call.
                    resTable.Add(new ModelLsgxdmInfo(reader));
                }
            }
            return resTable;
        }

        public ModelLsgxdmInfo Select(Int16 LSGXDM)
        {
            ModelLsgxdmInfo Lsgxdm = null;
            // The Int16 code is bound as text, so 7 is sent as "7".
            DbParameter[] parameter = { new System.Data.SQLite.SQLiteParameter("@LSGXDM", DbType.String) { Value = LSGXDM.ToString() } };
            string sqlQuery = "SELECT * FROM `lsgxdminfo` where LSGXDM=@LSGXDM";
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(CommandType.Text, sqlQuery, parameter))
            {
                // Only the first matching row is read; no match returns null.
                if (reader.Read())
                {
                    Lsgxdm = new ModelLsgxdmInfo(reader);
                }
            }
            return Lsgxdm;
        }


        public DataTable SelectAll()
        {

            // The aliases become the DataTable's column names.
            string sqlQuery = "SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM `lsgxdminfo`";
            return DataBaseHelper.GetDataTable(CommandType.Text, sqlQuery, null);
        }
    }
}
