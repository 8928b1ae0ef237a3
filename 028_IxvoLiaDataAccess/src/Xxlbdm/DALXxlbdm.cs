using System.Data;

namespace IxvoLia.DataAccess.Xxlbdm
{
    /// <summary>
    /// School category codes (xxlbdminfo). Only SelectAll is here: the category model that the
    /// other lookups return (ModelXxlbdmInfo) stands in no part of this edition.
    /// </summary>
    public interface IDALXxlbdm
    {
        DataTable SelectAll();
    }

    public class MySqlDALXxlbdm : IDALXxlbdm
    {
        protected virtual string TableName
        {
            get { return string.IsNullOrEmpty(SqlHelper.DBMainName) ? "xxlbdminfo" : SqlHelper.DBMainName + ".xxlbdminfo"; }
        }

        public DataTable SelectAll()
        {
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT xxlbdm as 学校类别代码,xxlbmc as 学校类别名称 FROM " + TableName + " order by xxlbdm");
        }
    }

    public class SqliteDALXxlbdm : MySqlDALXxlbdm
    {
        protected override string TableName
        {
            get { return "xxlbdminfo"; }
        }
    }

    public class SqlServerDALXxlbdm : MySqlDALXxlbdm
    {
        protected override string TableName
        {
            get { return SqlHelper.DBMainName + ".dbo.xxlbdminfo"; }
        }
    }
}
