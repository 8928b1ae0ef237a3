/*
 * Reads the cxfldminfo table through SqlHelper.DataBaseHelper and returns it in three shapes:
 * every row as ModelCxfldmInfo objects, one row looked up by its CXFLDM code, or a DataTable of
 * code and name columns with Chinese aliases for display. Each reader is disposed by its using
 * block before the result is returned.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;

using System.Data.Common;

using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.DataAccess.Cxfldm
{
    /// <summary>
    /// 城乡分类代码数据访问-SQL Server
    /// </summary>
    public class SqlServerDALCxfldm : IDALCxfldm
    {
        /// <summary>
        /// 查询城乡分类代码
        /// </summary>
        public ObservableCollection<ModelCxfldmInfo> Select()
        {
            ObservableCollection<ModelCxfldmInfo> modelCxfldmInfo = new ObservableCollection<ModelCxfldmInfo>();
            string queryString = "SELECT * FROM cxfldminfo";
            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(queryString))
            {
                while (rs.Read())
                {
                    // Each row becomes a new model built from the reader, so the collection keeps
                    // the query's row order, and an empty table gives an empty collection rather
                    // than null.
                    modelCxfldmInfo.Add(new ModelCxfldmInfo(rs));
                }
            }
            return modelCxfldmInfo;
        }

        /// <summary>
        /// 按城乡分类代码查询
        /// </summary>
        public ModelCxfldmInfo Select(Int16 CXFLDM)
        {
            // Stays null when no row matches the code, so callers must check for null.
            ModelCxfldmInfo modelCxfldmInfo = null;
            string queryString = string.Format("SELECT * FROM cxfldminfo where CXFLDM='{0}'", CXFLDM);
            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(queryString))
            {
                // Only the first matching row is read, and any further rows are ignored.
                if (rs.Read())
                {
                    modelCxfldmInfo = new ModelCxfldmInfo(rs);
                }
            }
            return modelCxfldmInfo;
        }

        /// <summary>
        /// 查询城乡分类代码列表
        /// </summary>
        public DataTable SelectAll()
        {
            string queryFormat = "SELECT cxfldm as 城乡分类代码,cxflmc as 城乡分类名称 FROM cxfldminfo";

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, queryFormat, null);
        }
    }
}
