/*
 * Reads the lsgxdminfo code table through SqlHelper.DataBaseHelper, either as ModelLsgxdmInfo
 * objects (all rows, or one row by code) or as a DataTable. Each reader is disposed before its
 * result is returned.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.DataAccess.Lsgxdm
{
    public class SqlServerDALLsgxdm : IDALLsgxdm
    {
        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            ObservableCollection<ModelLsgxdmInfo> datas = new ObservableCollection<ModelLsgxdmInfo>();
            string strSql = @"SELECT * FROM lsgxdminfo";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, null))
            {
                while (reader.Read())
                {
                    datas.Add(new ModelLsgxdmInfo(reader));
                }
            }

            return datas;
        }

        public ModelLsgxdmInfo Select(Int16 LSGXDM)
        {
            ModelLsgxdmInfo data = null;
            // The short is formatted into a quoted literal, so code 12 gives LSGXDM='12'.
            string strSql = string.Format(@"SELECT * FROM lsgxdminfo where LSGXDM='{0}'", LSGXDM);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, null))
            {
                // Only the first matching row is read; with no match the method returns null.
                if (reader.Read())
                {
                    data = new ModelLsgxdmInfo(reader);
                }
            }

            return data;
        }

        public System.Data.DataTable SelectAll()
        {
            // Only these two columns are returned, renamed to Chinese headings for display.
            string strSql = @"SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM lsgxdminfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }
    }
}
