/*
 * Reads affiliation codes from the lsgxdminfo table, with the table name quoted in backticks,
 * which SQLite accepts for identifiers. Select() builds a ModelLsgxdmInfo from each row, and
 * Select(short) returns the first row matching the code, or null. SelectAll() returns code and
 * name as a DataTable under Chinese column headers. Each reader is disposed by its using block.
 */
using System.Data.Common;
using System.Data;
using IxvoLia.Unity;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Model;

namespace Beldevo.DataAccess.Lsgxdm
{
    /// <summary>
    /// 隶属关系服务(Sqlite)
    /// </summary>
    public class SqliteDALLsgxdm : IDALLsgxdm
    {
        #region IDALLsgxdm 成员

        /// <summary>
        /// 检索隶属关系服务
        /// </summary>
        /// <returns>隶属关系集合</returns>
        public System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelLsgxdmInfo> Select()
        {
            System.Collections.ObjectModel.ObservableCollection<ModelLsgxdmInfo> modelList = new System.Collections.ObjectModel.ObservableCollection<ModelLsgxdmInfo>();
            string sqlSelect = string.Format(@"SELECT * FROM `lsgxdminfo`");
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlSelect))
            {
                while (dr.Read())
                {
                    // Rows are added in the order the reader returns them, and since no ORDER BY
                    // is given, that order is not fixed.
                    modelList.Add(new ModelLsgxdmInfo(dr));
                }
            }

            return modelList;
        }

        /// <summary>
        /// 隶属关系查询服务
        /// </summary>
        /// <param name="LSGXDM">隶属关系代码</param>
        /// <returns>隶属关系实体</returns>
        public ModelLsgxdmInfo Select(short LSGXDM)
        {
            ModelLsgxdmInfo model = null;
            // The short is written as a quoted literal, so code 12 becomes LSGXDM='12', and only
            // the first row read is kept.
            string sqlSelect = string.Format(@"SELECT * FROM `lsgxdminfo` where LSGXDM='{0}'",LSGXDM);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlSelect))
            {
                if (dr.Read())
                {
                   model=new ModelLsgxdmInfo(dr);
                }
            }
            return model;
        }

        /// <summary>
        /// 设置用的表,设置查看隶属关系服务
        /// </summary>
        /// <returns>查询到的数据表</returns>
        public System.Data.DataTable SelectAll()
        {
            string sqlSelect = string.Format(@"SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM `lsgxdminfo`");
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlSelect);
        }
        #endregion
    }
}
