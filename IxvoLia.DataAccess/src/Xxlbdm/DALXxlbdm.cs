/*
 * Reads the school category code table for three database kinds. MySqlDALXxlbdm holds all the
 * queries, and the SQLite and SQL Server classes only override TableName, which every query
 * concatenates into its SQL. Select() returns every row as a model ordered by xxlbdm.
 * Select(short) looks up one code through a parameter. SelectAll returns a DataTable of code and
 * name.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Beldevo.Model._2015;

namespace IxvoLia.DataAccess.Xxlbdm
{
    /// <summary>
    /// School category codes (xxlbdminfo), as the 2015 edition reads them (its ModelXxlbdmInfo, 021).
    /// </summary>
    public interface IDALXxlbdm
    {
        ObservableCollection<ModelXxlbdmInfo> Select();
        ModelXxlbdmInfo Select(short XXLBDM);
        DataTable SelectAll();
    }

    public class MySqlDALXxlbdm : IDALXxlbdm
    {
        protected virtual string TableName
        {
            // A main database name "main" gives "main.xxlbdminfo"; a null or empty name gives the
            // bare table name.
            get { return string.IsNullOrEmpty(SqlHelper.DBMainName) ? "xxlbdminfo" : SqlHelper.DBMainName + ".xxlbdminfo"; }
        }

        public ObservableCollection<ModelXxlbdmInfo> Select()
        {
            ObservableCollection<ModelXxlbdmInfo> list = new ObservableCollection<ModelXxlbdmInfo>();
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, "SELECT * FROM " + TableName + " order by xxlbdm"))
            {
                while (dr.Read())
                {
                    list.Add(new ModelXxlbdmInfo(dr));
                }
            }
            return list;
        }

        public ModelXxlbdmInfo Select(short XXLBDM)
        {
            ModelXxlbdmInfo model = null;
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, "SELECT * FROM " + TableName + " where XXLBDM=@XXLBDM",
                SqlHelper.DataBaseHelper.CreateParameter("@XXLBDM", XXLBDM)))
            {
                // Only the first matching row is read; when no row matches, the method returns
                // null.
                if (dr.Read())
                {
                    model = new ModelXxlbdmInfo(dr);
                }
            }
            return model;
        }

        public DataTable SelectAll()
        {
            // The two columns are aliased to Chinese headings, so any code reading this DataTable
            // must use those names rather than xxlbdm and xxlbmc.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT xxlbdm as 学校类别代码,xxlbmc as 学校类别名称 FROM " + TableName + " order by xxlbdm");
        }
    }

    public class SqliteDALXxlbdm : MySqlDALXxlbdm
    {
        protected override string TableName
        {
            // SQLite ignores DBMainName and always uses the bare table name.
            get { return "xxlbdminfo"; }
        }
    }

    public class SqlServerDALXxlbdm : MySqlDALXxlbdm
    {
        protected override string TableName
        {
            // Builds a three-part name, database.dbo.table, from DBMainName.
            get { return SqlHelper.DBMainName + ".dbo.xxlbdminfo"; }
        }
    }
}
