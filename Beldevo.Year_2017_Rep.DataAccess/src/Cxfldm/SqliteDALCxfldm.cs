/*
 * Gives the same three reads of the cxfldminfo table as the MySQL class, with the table name in
 * backquotes, through whichever helper SqlHelper.DataBaseHelper returns.
 */
using System.Collections.ObjectModel;
using IxvoLia.Model;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess.Cxfldm
{
    public class SqliteDALCxfldm : IDALCxfldm
    {
        public ObservableCollection<ModelCxfldmInfo> Select()
        {
            ObservableCollection<ModelCxfldmInfo> lst = new ObservableCollection<ModelCxfldmInfo>();
            string sql = "SELECT * FROM `cxfldminfo`";

            // Disposing the reader releases the connection the helper opened for it, so every row
            // is copied into a model before the block ends.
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
            string sql = string.Format("SELECT * FROM `cxfldminfo` where CXFLDM='{0}'", CXFLDM);

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Returns null when no row has this CXFLDM. Any further matches are ignored.
                if (rdr.Read())
                {
                    model = new ModelCxfldmInfo(rdr);
                }
            }
            return model;
        }

        public System.Data.DataTable SelectAll()
        {
            //城乡分类代码（列名为界面上显示的列名）
            string sql = "SELECT cxfldm as 城乡分类代码,cxflmc as 城乡分类名称 FROM `cxfldminfo`";
            // No parameters are passed. The aliases in the text become the DataTable's column
            // names.
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sql, null);
        }
    }
}
