/*
 * Reads the lsgxdminfo table through the shared SqlHelper.DataBaseHelper in three forms: a
 * collection of model objects built from each row, a single model looked up by its LSGXDM value,
 * or a DataTable with renamed columns.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.Lsgxdm
{
    public class SqliteDALLsgxdm : ILsgxdmDataAccess
    {
        /// <summary>
        /// Builds one ModelLsgxdmInfo per reader row; an empty table gives an empty collection, not
        /// null.
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            ObservableCollection<ModelLsgxdmInfo> temp = new ObservableCollection<ModelLsgxdmInfo>();
            string sql = string.Format("SELECT * FROM `lsgxdminfo`");
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    temp.Add(new ModelLsgxdmInfo(reader));
                }
            }

            return temp;
        }

        public ModelLsgxdmInfo Select(Int16 LSGXDM)
        {
            ModelLsgxdmInfo temp = null;
            // The Int16 value is formatted inside quotes, e.g. 5 becomes LSGXDM='5'.
            string sql = string.Format("SELECT * FROM `lsgxdminfo` where LSGXDM='{0}'", LSGXDM);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                // Only the first matching row is read; the method returns null when no row
                // matches.
                if (reader.Read())
                {
                    temp = new ModelLsgxdmInfo(reader);
                }
            }
            return temp;
        }

        public DataTable SelectAll()
        {
            // Only lsgxdm and lsgxmc are selected, and the aliases become the DataTable's column
            // names.
            string querysql = "SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM `lsgxdminfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, querysql);
        }
    }
}
