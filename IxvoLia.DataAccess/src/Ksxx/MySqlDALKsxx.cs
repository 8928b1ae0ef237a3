/*
 * Runs read-only queries against an entry table whose name the caller passes in, joined with
 * schoolinfo and regioninfo, and returns each result as a DataTable. Table and column names go
 * through the virtual QuoteIdentifier, which a subclass can override for another quoting style.
 * Every value is bound through AddParameter, which appends to the one list kept for that
 * statement, so the names placed in the SQL text match the array passed to GetDataTable. The
 * optional filters are a dqdm prefix and any-of lists of affiliation and category codes.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IxvoLia.DataAccess.Ksxx
{
    /// <summary>
    /// 快速查询(MySql), as the 2015 and 2017 editions query it; values go as parameters.
    /// </summary>
    public class MySqlDALKsxx : IDALKsxx
    {
        public DataTable SelectFeiXueXiao(string tableName, string dqdm)
        {
            // An empty or null table name returns null, not an empty table.
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            List<DbParameter> parameters = new List<DbParameter>();
            string sql = string.Format("select j.*,r.dqmc,r.dqmc as dwmc from {0} j join regioninfo r on r.dqdm=j.dwdm ", QuoteIdentifier(tableName));
            // Both an empty code and "00" mean no region filter. Any other value matches every
            // dqdm that begins with it, so "3201" also matches "320102".
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // AddParameter returns the name it created, which is "@p0" here because the list
                // is still empty, and that name is spliced into the text.
                sql += string.Format(" where j.dqdm like concat({0}, '%')", AddParameter(parameters, dqdm));
            }
            sql += " order by j.dqdm asc,j.dwdm asc ";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
        }

        public DataTable SelectXueXiao(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, string[] jtableColumns)
        {
            // A null column list also returns null.
            if (string.IsNullOrEmpty(tableName) || jtableColumns == null)
            {
                return null;
            }
            List<DbParameter> parameters = new List<DbParameter>();
            List<string> columns = new List<string>();
            foreach (string column in jtableColumns)
            {
                // Each requested column is quoted and given the j alias, so "abc" becomes j.`abc`
                // in this class.
                columns.Add("j." + QuoteIdentifier(column));
            }
            // A split row (zxxcfxxlb not 0) is shown only under the school's own category.
            string sql = string.Format("select {1},s.xxmc as dwmc,s.lsgxdm as lsgx,s.xxlbdm as xxlb, r.dqmc from {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm where (j.zxxcfxxlb=0 or s.xxlbdm=j.zxxcfxxlb) ",
                QuoteIdentifier(tableName), string.Join(",", columns));
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like concat({0}, '%')", AddParameter(parameters, dqdm));
            }
            // If a dqdm parameter was added it holds @p0, so the first affiliation code becomes
            // @p1. A null or empty array adds no condition.
            sql += AnyOf("s.lsgxdm", lsgxdmArray, parameters);
            sql += AnyOf("s.xxlbdm", xxlbdmArray, parameters);
            sql += " order by j.dqdm asc, j.xxlbdm asc,j.dwdm asc ";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
        }

        public DataTable SelectZXXCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian = false)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            List<DbParameter> parameters = new List<DbParameter>();
            // Before the split the rows of the split category itself; after it the rows moved to another category.
            string sql = string.Format("select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and {1}) ",
                QuoteIdentifier(tableName), IsChaiFenQian ? "j.xxlbdm=j.zxxcfxxlb" : "s.xxlbdm<>j.zxxcfxxlb");
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like concat({0}, '%')", AddParameter(parameters, dqdm));
            }
            // These filters test the entry table's own lsgxdm and xxlbdm, where SelectXueXiao
            // tests the schoolinfo columns.
            sql += AnyOf("j.lsgxdm", lsgxdmArray, parameters);
            sql += AnyOf("j.xxlbdm", xxlbdmArray, parameters);
            sql += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// " and (column=@p0 or column=@p1 ...)" for the given values; empty when there are none.
        /// </summary>
        private static string AnyOf(string column, string[] values, List<DbParameter> parameters)
        {
            if (values == null || values.Length == 0)
            {
                return string.Empty;
            }
            List<string> conditions = new List<string>();
            foreach (string value in values)
            {
                // With column s.xxlbdm, values "a" and "b", and one parameter already in the list,
                // this builds " and (s.xxlbdm=@p1 or s.xxlbdm=@p2)".
                conditions.Add(string.Format("{0}={1}", column, AddParameter(parameters, value)));
            }
            return string.Format(" and ({0})", string.Join(" or ", conditions));
        }

        private static string AddParameter(List<DbParameter> parameters, object value)
        {
            // Names come from the list's current count, so they stay distinct only while every
            // parameter for one statement is added through this same list.
            string name = "@p" + parameters.Count;
            // A null value is bound as an empty string.
            parameters.Add(SqlHelper.DataBaseHelper.CreateParameter(name, value ?? string.Empty));
            return name;
        }

        /// <summary>
        /// Quotes each part of a "database.table" name: a.b gives `a`.`b`.
        /// </summary>
        protected virtual string QuoteIdentifier(string name)
        {
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                // A backtick inside a part is doubled, so a`b becomes `a``b` and stays one quoted
                // identifier.
                parts[i] = "`" + parts[i].Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }
    }
}
