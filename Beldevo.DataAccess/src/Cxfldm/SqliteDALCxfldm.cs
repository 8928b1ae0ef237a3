/*
 * Reads the cxfldminfo table through the shared SqlHelper.DataBaseHelper, building each
 * ModelCxfldmInfo directly from the current row of the open reader.
 */
using System.Collections.ObjectModel;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.Common;

namespace Beldevo.DataAccess.Cxfldm
{
    public class SqliteDALCxfldm : IDALCxfldm
    {
        public ObservableCollection<ModelCxfldmInfo> Select()
        {
            ObservableCollection<ModelCxfldmInfo> lst = new ObservableCollection<ModelCxfldmInfo>();
            string sql = "SELECT * FROM `cxfldminfo`";

            // The using block disposes the reader once every row has been copied into the
            // collection; an empty table yields an empty collection.
            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                while (rdr.Read())
                {
                    lst.Add(new ModelCxfldmInfo(rdr));
                }
            }
            return lst;
        }

        public ModelCxfldmInfo Select(short CXFLDM)
        {
            ModelCxfldmInfo model = null;
            // The short is written as a quoted literal, e.g. 3 gives CXFLDM='3'.
            string sql = string.Format("SELECT * FROM `cxfldminfo` where CXFLDM='{0}'", CXFLDM);

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Only the first row is read; with no match the method returns null.
                if (rdr.Read())
                {
                    model = new ModelCxfldmInfo(rdr);
                }
            }
            return model;
        }
    }
}
