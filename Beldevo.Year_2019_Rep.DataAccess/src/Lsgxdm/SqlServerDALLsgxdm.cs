/*
 * Reads the lsgxdminfo table through SqlHelper.DataBaseHelper in three forms: a collection of
 * ModelLsgxdmInfo objects, one object looked up by code, or a two-column DataTable with display
 * headers. Every query is plain text sent with no parameters.
 */
using System.Data;
using System.Data.SqlClient;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;
using System.Data.Common;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2019_Rep.DataAccess.Lsgxdm
{
    /// <summary>
    /// 隶属关系代码
    /// </summary>
    public class SqlServerDALLsgxdm : IDALLsgxdm
    {


        /// <summary>
        /// 获取所有隶属关系信息
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            ObservableCollection<ModelLsgxdmInfo> itemCollection = new ObservableCollection<ModelLsgxdmInfo>();
            string queryString = "SELECT * FROM lsgxdminfo";
            // The using block disposes the reader when the loop ends, even if building a model
            // throws.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, queryString, (DbParameter[])null))
            {
                while (dr.Read())
                {
                    // An empty table yields an empty collection, not null.
                    itemCollection.Add(new ModelLsgxdmInfo(dr));
                }
            }
            return itemCollection;
        }

        /// <summary>
        /// 根据隶属关系代码，获取隶属关系信息
        /// </summary>
        /// <param name="LSGXDM"></param>
        /// <returns></returns>
        public ModelLsgxdmInfo Select(short LSGXDM)
        {
            ModelLsgxdmInfo item = null;
            // The short code is formatted in as a quoted literal, so 12 becomes LSGXDM='12'.
            string queryString = string.Format("SELECT * FROM lsgxdminfo where LSGXDM='{0}'", LSGXDM);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, queryString, (DbParameter[])null))
            {
                // Only the first matching row is read; any further matches are ignored.
                if (dr.Read())
                {
                    item = new ModelLsgxdmInfo(dr);
                }
            }
            // Null when no row matches, so callers must check before use.
            return item;
        }

        /// <summary>
        /// 查询所有隶属关系
        /// </summary>
        /// <returns></returns>
        public DataTable SelectAll()
        {
            // The aliases replace lsgxdm and lsgxmc with header names, so consumers of this table
            // must use the aliased names.
            string queryString = "SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM lsgxdminfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, queryString, (DbParameter[])null);
        }
    }
}
