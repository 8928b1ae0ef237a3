/*
 * Builds SQL text for three reads through SqlHelper.DataBaseHelper: one unit's rows from a named
 * attached database, rows summed per mapping across filtered units, and one DBF table's columns
 * per school or per region. The methods share no state. Each one assembles its statement from the
 * arguments and the mapping items, then returns what DataBaseHelper gives back, with result tables
 * renamed after the data tables.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.DataAccess.JTable
{
    /// <summary>
    /// The members of IDALJTable that the base-table export, the DBF export and the data comparison of 041 call,
    /// on SQLite: the MySQL queries (MySqlDALJTable), whose SQL SQLite reads as it stands; a database is an
    /// attached one (pragma database_list) instead of a MySQL schema.
    /// </summary>
    public partial class SqliteDALJTable
    {
        public DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            DataTable databases = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT name FROM pragma_database_list WHERE name=@name", new SQLiteParameter("@name", database));
            if (databases.Rows.Count == 0)
            {
                return null;
            }
            // The identifiers are escaped and backquoted while dwdm goes in as a parameter; the
            // result is renamed so callers can find it by table name.
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, string.Format("SELECT * FROM `{0}`.`{1}` WHERE DWDM=@dwdm", EscapeSqlIdentifier(database), EscapeSqlIdentifier(tableName)), new SQLiteParameter("@dwdm", dwdm));
            table.TableName = tableName;
            return table;
        }

        public DataSet GetJTableByMapping(string[] dqdms,string[] xxdms,short[] xxlbdms,short[] lsgxdms, bool wanzhongleiContains, ModelJTableMapping[] mappings)
        {
            // The alias "j." prefixes every column; with the dot trimmed it names the data table
            // in the FROM clause.
            string tableAlis = "j.";
            string sumKeyWord = "sum";
            StringBuilder sbSQL = new StringBuilder();
            foreach (var mapping in mappings)
            {
                List<ModelJTableMappingItem> items = mapping.Items;
                StringBuilder sbColumns = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    // Data cells are summed over all matching units; other columns take max, and
                    // columns marked UIReadOnly or Disable are left out.
                    if (item.IsDataCell == true)
                    {
                        sbColumns.AppendFormat("{1}({2}{0}) as {0},", item.DataColumnName,sumKeyWord,tableAlis);
                    }
                    else
                    {
                        if (item.DataOption != ReadWriteOptions.UIReadOnly && item.DataOption != ReadWriteOptions.Disable)
                        {
                            sbColumns.AppendFormat("max({1}{0}) as {0},", item.DataColumnName, tableAlis);
                        }
                    }
                }
                // Removes the comma left by the last column, so each mapping must yield at least
                // one selected column.
                sbColumns.Length -= 1;
                sbSQL.Append("select ");
                sbSQL.Append(sbColumns.ToString());
                sbSQL.AppendFormat(" from {0} {1} ", mapping.DataTableName, tableAlis.Trim('.'));
                // The join to jtable_data_state keeps only units that have a row there.
                sbSQL.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                List<string> conditions = new List<string>();
                if (dqdms != null&&dqdms.Length>0)
                {
                    // A region list containing "00" adds no region filter, so every region is
                    // included; otherwise each code matches as a dqdm prefix, e.g. "11" matches
                    // "1101".
                    if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
                    {
                        List<string> list = new List<string>();
                        foreach (string d in dqdms)
                        {
                            list.Add(string.Format(" (j.dqdm like '{0}%') ", EscapeSqlValue(d)));
                        }
                        conditions.Add(string.Format(" ({0}) ", string.Join(" or ", list)));
                    }
                    
                }
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> list = new List<string>();
                    foreach (string x in xxdms)
                    {
                        list.Add(string.Format(" (j.dwdm = '{0}') ", EscapeSqlValue(x)));
                    }
                    conditions.Add(string.Format(" ({0}) ", string.Join(" or ", list)));
                }
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    // The short codes are joined as numbers, so they need no quoting.
                    conditions.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                }

                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    List<string> list = new List<string>();
                    foreach (short x in xxlbdms)
                    {
                        // For codes 411, 413 and 61, wanzhongleiContains also admits rows whose
                        // zxxcfxxlb equals the code; other codes need xxlbdm to match and
                        // zxxcfxxlb to be 0 or equal to xxlbdm.
                        if (x == 411 || x == 413 || x == 61)
                        {
                            if (wanzhongleiContains)
                            {
                                list.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", x));
                            }
                            else
                            {
                                list.Add(string.Format(" (j.xxlbdm={0} )", x));
                            }
                        }
                        else list.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", x));
                    }
                    conditions.Add(string.Format("({0})", string.Join(" or ", list)));
                }
                else
                {
                    // Without a category filter the same zxxcfxxlb rule still applies, so a
                    // condition is always added and the WHERE clause is always written.
                    conditions.Add(string.Format(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) "));
                }
                if (conditions.Count > 0)
                {
                    sbSQL.AppendFormat(" where {0}", string.Join(" and ", conditions));
                }

                // Each mapping contributes one select ended by a semicolon, and all of them run in
                // one GetDataSet call.
                sbSQL.Append(";");//one select
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sbSQL.ToString());
            // Tables are renamed by position, which relies on the data set returning one table per
            // select in mapping order.
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }
            return ds;
        }

        public DataTable GetDBFTable(string dqdm, string dbfTableName, ModelJTableMapping mapping)
        {
            // Region "00" becomes an empty prefix, so like '%' matches every dqdm.
            if (dqdm == "00") dqdm = string.Empty;
            dqdm = EscapeSqlValue(dqdm);
            // Keeps items whose DBFDB has none of the suffixes _a to _f, plus those whose DBFDB
            // equals this table, so a suffixed table gets the shared columns and its own.
            var nodes = mapping.Items.FindAll((node) =>
            {
                return (!node.DBFDB.EndsWith("_a") && !node.DBFDB.EndsWith("_b") && !node.DBFDB.EndsWith("_c") && !node.DBFDB.EndsWith("_d") && !node.DBFDB.EndsWith("_e") && !node.DBFDB.EndsWith("_f")) || node.DBFDB == dbfTableName;
            });
            List<string> columnsText = new List<string>();
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                // UNVisiable, ReadOnly and ReadWrite items are read from the data table and
                // Disable items export the constant 0; any other option adds no column.
                switch (node.DataOption)
                {
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadOnly:
                    case ReadWriteOptions.ReadWrite:
                        // Columns that FenColumnConfigHelper marks are divided by 100.0, e.g. a
                        // stored 1234 is exported as 12.34.
                        if (FenColumnConfigHelper.IsFenColumn(node.DataColumnName, mapping.DataTableName))
                        {
                            
                            columnsText.Add(string.Format(" {2}.{0}/100.0 as {1} ", node.DataColumnName, node.DBFColumn, dbfTableName));
                        }
                        else
                        {
                            columnsText.Add(string.Format(" {2}.{0} as {1} ", node.DataColumnName, node.DBFColumn, dbfTableName));
                        }
                        break;
                    case ReadWriteOptions.Disable:
                        columnsText.Add(string.Format(" 0 as {1} ", node.DataColumnName, node.DBFColumn));
                        break;
                }
            }
            StringBuilder sbSql = new StringBuilder();
            // Signs starting with j1 or j2 take row names from schoolinfo; all others take them
            // from regioninfo.
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                //行是具体学校
                sbSql.Append("select s.xxmc as dwmc,");
                sbSql.Append(string.Join(",", columnsText));
                // Rows are ordered by region, then school code, then affiliation; the prefix
                // filter uses the dqdm escaped above.
                sbSql.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                //行是地区
                sbSql.Append("select s.dqmc as dwmc,");
                sbSql.Append(string.Join(",", columnsText));
                sbSql.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            string sql = sbSql.ToString();
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }
    }
}
