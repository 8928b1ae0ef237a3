using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;
using MySql.Data.MySqlClient;

namespace Beldevo.DataAccess.Lsgxdm
{
    /// <summary>
    /// 隶属关系服务(MySql): the code table is read from DBMainName when one is set, as the other
    /// code tables of this edition are (MySqlDALXxlbdm). Written from the IxvoLia edition's class.
    /// </summary>
    public class MySqlDALLsgxdm : IDALLsgxdm
    {
        private static string TableName
        {
            get { return string.IsNullOrEmpty(SqlHelper.DBMainName) ? "lsgxdminfo" : SqlHelper.DBMainName + ".lsgxdminfo"; }
        }

        /// <summary>
        /// 检索隶属关系服务
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            ObservableCollection<ModelLsgxdmInfo> modelList = new ObservableCollection<ModelLsgxdmInfo>();
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, "SELECT * FROM " + TableName))
            {
                while (dr.Read())
                {
                    modelList.Add(new ModelLsgxdmInfo(dr));
                }
            }
            return modelList;
        }

        /// <summary>
        /// 隶属关系查询服务; an unknown code gives null.
        /// </summary>
        public ModelLsgxdmInfo Select(short LSGXDM)
        {
            ModelLsgxdmInfo model = null;
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, "SELECT * FROM " + TableName + " where LSGXDM=@LSGXDM", new MySqlParameter("@LSGXDM", LSGXDM)))
            {
                if (dr.Read())
                {
                    model = new ModelLsgxdmInfo(dr);
                }
            }
            return model;
        }

        /// <summary>
        /// 设置用的表: the Chinese aliases are the column headers the callers bind to.
        /// </summary>
        public DataTable SelectAll()
        {
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM " + TableName);
        }
    }
}
