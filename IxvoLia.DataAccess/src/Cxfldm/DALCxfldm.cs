/*
 * Reads every row of cxfldminfo through the shared SqlHelper.DataBaseHelper into a list of
 * ModelCxfldmInfo.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;

namespace IxvoLia.DataAccess.Cxfldm
{
    /// <summary>
    /// Urban-rural category codes (cxfldminfo); DALResolver binds it for SQLite only.
    /// </summary>
    public interface IDALCxfldm
    {
        ObservableCollection<ModelCxfldmInfo> Select();
    }

    public class SqliteDALCxfldm : IDALCxfldm
    {
        public ObservableCollection<ModelCxfldmInfo> Select()
        {
            ObservableCollection<ModelCxfldmInfo> list = new ObservableCollection<ModelCxfldmInfo>();
            // The using closes the reader even when building a row's model throws. Each
            // ModelCxfldmInfo is built from the reader while it sits on the current row.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, "SELECT * FROM cxfldminfo"))
            {
                while (dr.Read())
                {
                    list.Add(new ModelCxfldmInfo(dr));
                }
            }
            // An empty table gives an empty list, never null.
            return list;
        }
    }
}
