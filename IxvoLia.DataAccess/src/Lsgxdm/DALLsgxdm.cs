/*
 * Reads the affiliation code table through SqlHelper.DataBaseHelper. The MySQL class holds the
 * queries, and the SQLite and SQL Server classes reuse them by overriding only TableName. Select
 * returns all rows or the row with one code, and SelectAll returns a table with Chinese column
 * captions.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;

namespace IxvoLia.DataAccess.Lsgxdm
{
    /// <summary>
    /// Lookup of affiliation codes (lsgxdminfo), bound by DALResolver for each DataBaseOptions.
    /// </summary>
    public interface IDALLsgxdm
    {
        ObservableCollection<ModelLsgxdmInfo> Select();
        ModelLsgxdmInfo Select(short LSGXDM);
        DataTable SelectAll();
    }

    /// <summary>
    /// 隶属关系服务(MySql); the table is read from DBMainName when one is set.
    /// </summary>
    public class MySqlDALLsgxdm : IDALLsgxdm
    {
        protected virtual string TableName
        {
            // Qualifies the table with DBMainName only when it is set, e.g. db1 gives
            // db1.lsgxdminfo.
            get { return string.IsNullOrEmpty(SqlHelper.DBMainName) ? "lsgxdminfo" : SqlHelper.DBMainName + ".lsgxdminfo"; }
        }

        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            ObservableCollection<ModelLsgxdmInfo> modelList = new ObservableCollection<ModelLsgxdmInfo>();
            // Each row becomes a ModelLsgxdmInfo built from the open reader, which is disposed
            // when the loop ends.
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
        /// Returns null when no row has the code; only the first matching row is read.
        /// </summary>
        public ModelLsgxdmInfo Select(short LSGXDM)
        {
            ModelLsgxdmInfo model = null;
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, "SELECT * FROM " + TableName + " where LSGXDM=@LSGXDM",
                SqlHelper.DataBaseHelper.CreateParameter("@LSGXDM", LSGXDM)))
            {
                if (dr.Read())
                {
                    model = new ModelLsgxdmInfo(dr);
                }
            }
            return model;
        }

        public DataTable SelectAll()
        {
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM " + TableName);
        }
    }

    /// <summary>
    /// 隶属关系服务(Sqlite): the one file holds the table.
    /// </summary>
    public class SqliteDALLsgxdm : MySqlDALLsgxdm
    {
        protected override string TableName
        {
            // The name is never qualified, whatever DBMainName holds.
            get { return "lsgxdminfo"; }
        }
    }

    /// <summary>
    /// 隶属关系服务(SqlServer)
    /// </summary>
    public class SqlServerDALLsgxdm : MySqlDALLsgxdm
    {
        protected override string TableName
        {
            // Always qualifies the name as DBMainName.dbo.lsgxdminfo, the database.schema.table
            // form used by SQL Server.
            get { return SqlHelper.DBMainName + ".dbo.lsgxdminfo"; }
        }
    }
}
