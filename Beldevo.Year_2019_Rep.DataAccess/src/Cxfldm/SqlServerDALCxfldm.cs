/*
 * Reads the cxfldminfo table through DataBaseHelper in three ways: all rows as ModelCxfldmInfo
 * objects, one row by code, or a DataTable of two renamed columns.
 */
using System.Collections.ObjectModel;
using System.Data.Common;
using IxvoLia.Model;
using IxvoLia.DataAccess.Cxfldm;
using static IxvoLia.DataAccess.SqlHelper;
using System.Data.SqlClient;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using System.Data;

namespace Beldevo.Year_2019_Rep.DataAccess.Cxfldm
{
    public class SqlServerDALCxfldm : IDALCxfldm
    {
        // 查询
        public ObservableCollection<ModelCxfldmInfo> Select()
        {
            ObservableCollection<ModelCxfldmInfo> list = new ObservableCollection<ModelCxfldmInfo>();
            string sql = "SELECT * FROM cxfldminfo";
            // The using block disposes the reader once the loop has copied every row into the
            // list.
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    list.Add(new ModelCxfldmInfo(reader));
                }
            }
            return list;
        }

        // 通过代号查询
        public ModelCxfldmInfo Select(short CXFLDM)
        {
            ModelCxfldmInfo model =null;
            // The short is written into a quoted literal, so 12 gives CXFLDM='12'.
            string sql = string.Format("SELECT * FROM cxfldminfo where CXFLDM='{0}'", CXFLDM);
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(sql))
            {
                // Only the first matching row is read; with no match, null is returned.
                if (reader.Read())
                {
                    model = new ModelCxfldmInfo(reader);
                }
            }
            return model;
        }

        // 查询返回数据表
        public DataTable SelectAll()
        {
            // The column aliases become the DataTable's column names.
            string strSql = "SELECT cxfldm as 城乡分类代码,cxflmc as 城乡分类名称 FROM cxfldminfo";
            // The SQL text is fixed, so no parameters are passed.
            return DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }
    }
}
