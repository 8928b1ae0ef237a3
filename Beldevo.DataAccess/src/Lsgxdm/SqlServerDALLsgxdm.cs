/*
 * Reads affiliation codes from the lsgxdminfo table of the current database, with no database
 * prefix on the table name. Select() makes a ModelLsgxdmInfo from every row. Select(short) returns
 * the first matching row or null. SelectAll() returns code and name as a DataTable under Chinese
 * column headers.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.DataAccess.Lsgxdm
{
    /// <summary>
    /// 数据访问接口实现类
    /// </summary>
    public class SqlServerDALLsgxdm : IDALLsgxdm
    {
        /// <summary>
        /// 获取主键集合
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            var list = new ObservableCollection<ModelLsgxdmInfo>();
            string sql = "SELECT * FROM lsgxdminfo";//查询数据库的SQL语句

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                //遍历数据源集合
                while (reader.Read())
                {
                    list.Add(new ModelLsgxdmInfo(reader));//添加到列表集合中
                }
            }

            return list;
        }

        /// <summary>
        /// 获取主键集合
        /// </summary>
        public ModelLsgxdmInfo Select(short LSGXDM)
        {
            ModelLsgxdmInfo model = null;
            // The short code is written into the text as a quoted literal, so 3 gives LSGXDM='3'.
            // If no row matches, model stays null.
            string sql = string.Format("SELECT * FROM lsgxdminfo where LSGXDM='{0}'", LSGXDM);//查询数据库的SQL语句

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                //遍历数据源集合
                if (reader.Read())
                {
                    model = new ModelLsgxdmInfo(reader);//添加到列表集合中
                }
            }

            return model;
        }

        #region 代码名称显示树

        public DataTable SelectAll()
        {
            // These aliases become the DataTable's column names.
            string sql = "SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM lsgxdminfo";//查询数据库的SQL语句

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }
        #endregion

    }
}
