/*
 * Reads and writes region rows in SQLite through SqlHelper.DataBaseHelper, for the IDALRegion
 * interface. Most queries are assembled as text: a base SELECT, then optional filters on a DQDM
 * prefix, a code or name key, first letters in DQMCSZM and a levelNum bound, each appended as
 * WHERE or AND depending on what is already there, then an optional ORDER BY and SQLite "limit
 * offset,count" paging. Codes and search keys travel as SQLite parameters, while table names,
 * levels and paging numbers are formatted into the text. Sort columns pass through QuoteIdentifier
 * and NormalizeSortOrder. When global is true, some methods read the table under the
 * SqlHelper.DBMainName prefix, and in most code filters the code "00" means no code filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Beldevo.Model._2015;
using IxvoLia.Unity;

namespace Beldevo.DataAccess.Region
{
    public class SqliteDALRegion : IDALRegion
    {
        /// <summary>
        /// These are the prefix lengths at which SelectRegionNamesStartWith cuts a code into itself
        /// and the codes above it. Only lengths no longer than the given code are used.
        /// </summary>
        private int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside, so a"b becomes "a""b". A
        /// null name gives "".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// A trimmed value that starts with DESC in any case gives DESC, so " desc" and
        /// "DESCENDING" both do. Null or anything else gives ASC.
        /// </summary>
        private static string NormalizeSortOrder(string order)
        {
            return order != null && order.Trim().StartsWith("DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// Runs a count query and returns the first cell of the first row as an int. A null table,
        /// no rows or a NULL cell give 0.
        /// </summary>
        private static int ExecuteCount(string sql, List<DbParameter> parameters)
        {
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            if (table != null && table.Rows.Count > 0)
            {
                object value = table.Rows[0][0];
                if (value != null && value != DBNull.Value)
                {
                    return Convert.ToInt32(value);
                }
            }
            return 0;
        }

        /// <summary>
        /// Counts region rows, optionally under a DQDM prefix and with a level bound. An empty code
        /// or "00" drops the prefix filter, and a negative levelnum drops the level filter. For
        /// example, dqdm "44" with levelnum 2 gives WHERE DQDM like '44%' AND levelNum&lt;=2.
        /// </summary>
        public int Count(string dqdm, bool @global, int levelnum = -1)
        {
            string sql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            if (@global)
            {
                sql = "select count(1) from  " + SqlHelper.DBMainName + ".RegionInfo";
            }
            else
            {
                sql = "select count(1) from  RegionInfo";
            }

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += " WHERE DQDM like @dqdm || '%'";
                parameters.Add(new SQLiteParameter("@dqdm", dqdm));
            }

            // The level bound is appended as WHERE when no prefix filter was added, and as AND
            // otherwise.
            if (levelnum >= 0)
            {
                sql += sql.Contains("WHERE") ? string.Format(" AND levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }

            return ExecuteCount(sql, parameters);
        }

        /// <summary>
        /// Counts rows of tableName for a search. With no key, it counts rows under defaultDQDM.
        /// With a key, it counts rows whose code starts with the key or whose name contains it,
        /// narrowed to defaultDQDM by its leading characters. First letters and a level bound
        /// narrow further.
        /// </summary>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool @global, string tableName = "RegionInfo", int levelnum = -1)
        {
            string sql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            sql = "select count(1) from  " + tableName;

            // Key empty and defaultDQDM "4401" gives DQDM like '4401%'. A null defaultDQDM binds
            // '', which matches every non-null code. defaultDQDM "00" with no key adds no WHERE.
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                sql += " WHERE DQDM like @defaultDQDM || '%'";
                parameters.Add(new SQLiteParameter("@defaultDQDM", defaultDQDM ?? string.Empty));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))
            {
                sql += " WHERE (DQDM like @key || '%' OR DQMC like '%' || @key || '%')";
                parameters.Add(new SQLiteParameter("@key", dqdmOrdqmc));
                // Key "01" with defaultDQDM "4401" adds substr(DQDM,1,4)=@defaultDQDM, which keeps
                // only codes beginning with 4401.
                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    int length = defaultDQDM.Length;
                    sql += string.Format(" and substr(DQDM,1,{0})=@defaultDQDM", length);
                    parameters.Add(new SQLiteParameter("@defaultDQDM", defaultDQDM));
                }
            }

            if (!string.IsNullOrEmpty(firstChar))
            {
                // The first letters narrow the count, as they narrow the list.
                sql += sql.Contains("WHERE") ? " and DQMCSZM like '%' || @firstChar || '%'" : " WHERE DQMCSZM like '%' || @firstChar || '%'";
                parameters.Add(new SQLiteParameter("@firstChar", firstChar));
            }

            if (levelnum > -1)
            {
                sql += sql.Contains("WHERE") ? string.Format(" and levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }

            return ExecuteCount(sql, parameters);
        }

        /// <summary>
        /// Returns all region columns under display aliases as a DataTable, optionally limited to a
        /// DQDM prefix. An empty code or "00" returns every row.
        /// </summary>
        public DataTable SelectAllDataTable(string dqdm, bool @global)
        {
            DataTable table = null;
            string sql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            if (@global)
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBMainName + ".RegionInfo";
            }
            else
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";
            }

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += " WHERE DQDM like @dqdm || '%'";
                parameters.Add(new SQLiteParameter("@dqdm", dqdm));
            }

            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            return table;
        }

        /// <summary>
        /// Returns all columns of RegionInfo with levelNum between the two bounds inclusive. For
        /// example, start 2 and end 3 keep levels 2 and 3, while a start greater than the end gives
        /// no rows.
        /// </summary>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            string sql = "SELECT *   FROM RegionInfo";
            List<DbParameter> parameters = new List<DbParameter>();
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Both level bounds apply, here with the code filter and below, for an empty or
                // "00" code, without it.
                sql += string.Format(" WHERE DQDM like @dqdm || '%' AND levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
                parameters.Add(new SQLiteParameter("@dqdm", dqdm));
            }
            else
            {
                sql += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
        }

        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool @global)
        {
            DataTable table = null;
            string sql = string.Empty;
            if (@global)
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBMainName + ".RegionInfo WHERE (DQDM like @key || '%' or DQMC like @key || '%' ) or (@firstChar <> '' and DQMCSZM like '%' || @firstChar || '%') ";
            }
            else
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like @key || '%' or DQMC like @key || '%') or (@firstChar <> '' and DQMCSZM like '%' || @firstChar || '%') ";
            }

            DbParameter[] parameters = new DbParameter[]
            {
                new SQLiteParameter("@key", strDqdmOrDqmc ?? string.Empty),
                new SQLiteParameter("@firstChar", strDqmcFirstChar ?? string.Empty)
            };

            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            return table;
        }

        /// <summary>
        /// Paged search that returns models. It matches codes starting with the key or names
        /// containing it, optionally ANDed with a first-letter match, a defaultDQDM prefix and a
        /// level bound, then sorts and pages. tableName is read only when global is true; otherwise
        /// RegionInfo is read.
        /// </summary>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool @global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> regions = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            if (@global)
            {
                // With no key, the condition matches all rows.
                sql = string.Format("SELECT * FROM  {0} WHERE (DQDM LIKE @key || '%' or DQMC LIKE '%' || @key || '%' ", tableName);
            }
            else
            {
                sql = "SELECT * FROM RegionInfo WHERE (DQDM LIKE @key || '%' or DQMC LIKE '%' || @key || '%' ";
            }
            parameters.Add(new SQLiteParameter("@key", dqdmOrdqmc ?? string.Empty));

            // The key condition's opening parenthesis is closed either here, before the
            // first-letter condition opens its own, or by the ")" below. Both shapes stay
            // balanced: "(key) and (letters)" or "(key)".
            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                sql += ") and (DQMCSZM like '%' || @firstChar || '%'";
                parameters.Add(new SQLiteParameter("@firstChar", dqmcFirstChar));
            }
            sql += ")";

            // Filters by leading characters: defaultDQDM "4401" adds substr(DQDM,1,4)='4401'.
            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                int defaultLength = defaultDQDM.Length;
                sql += string.Format(" and substr(DQDM,1,{0})=@defaultDQDM", defaultLength);
                parameters.Add(new SQLiteParameter("@defaultDQDM", defaultDQDM));
            }

            if (levelnum > -1)
            {
                sql += string.Format(" and levelNum<={0}", levelnum);
            }

            // Sorting needs both a column and a direction. If either is empty, no ORDER BY is
            // added.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                sql += string.Format(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), NormalizeSortOrder(order));
            }

            // SQLite reads "limit a,b" as offset a and count b, so index 20 with length 20 returns
            // rows 21 to 40. A length of 0 returns no rows, while a negative index or length drops
            // paging and returns all matches.
            if (index >= 0 && length >= 0)
            {
                sql += string.Format(" limit {0},{1}", index, length);
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters.ToArray()))
            {
                while (reader.Read())
                {
                    regions.Add(new ModelRegionInfo(reader));
                }
            }
            return regions;
        }

        /// <summary>
        /// Returns models from tableName under a DQDM prefix, and rows coded '999999999' are kept
        /// alongside any prefix. The level bound and sort work as in the search above, but paging
        /// needs a length above 0, so length 0 returns every match.
        /// </summary>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool @global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> regions = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            sql = string.Format("SELECT * FROM  {0}", tableName);

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += " WHERE (DQDM like @dqdm || '%' OR DQDM ='999999999')";
                parameters.Add(new SQLiteParameter("@dqdm", dqdm));
            }

            if (levelnum > -1)
            {
                sql += sql.Contains("WHERE") ? string.Format(" and levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }

            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                sql += string.Format(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), NormalizeSortOrder(order));
            }

            if (length > 0)
            {
                sql += string.Format(" limit {0},{1}", index, length);
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters.ToArray()))
            {
                while (reader.Read())
                {
                    regions.Add(new ModelRegionInfo(reader));
                }
            }
            return regions;
        }

        /// <summary>
        /// Looks up the code and name of the given code and of each code above it. For example,
        /// "110105001" is cut at 2, 4, 6 and 9 characters, giving exact matches on "11", "1101",
        /// "110105" and "110105001", while "1101" gives only two. The prefix is trimmed first. Null
        /// or empty returns null, and a prefix shorter than 2 characters returns an empty list
        /// without a query.
        /// </summary>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool @global = false)
        {
            if (string.IsNullOrEmpty(dqdmPex))
            {
                return null;
            }

            List<GenericKV<string, string>> names = new List<GenericKV<string, string>>();
            dqdmPex = dqdmPex.Trim();
            // FindAll keeps the array's order, so the sub-queries are built shortest code first.
            int[] lengths = Array.FindAll(RegionNamesLength, length => length <= dqdmPex.Length);
            StringBuilder sql = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();

            for (int i = 0; i < lengths.Length; i++)
            {
                // Each sub-query gets its own parameter name (@dqdm0, @dqdm1 and so on), so one
                // command can bind every cut code.
                string parameterName = "@dqdm" + i;
                if (@global)
                {
                    sql.AppendFormat("SELECT `DQDM`,`DQMC` FROM " + SqlHelper.DBMainName + ".`regioninfo` WHERE dqdm={0}  UNION ALL ", parameterName);
                }
                else
                {
                    sql.AppendFormat("SELECT `DQDM`,`DQMC` FROM `regioninfo` WHERE dqdm={0}  UNION ALL ", parameterName);
                }
                parameters.Add(new SQLiteParameter(parameterName, dqdmPex.Substring(0, lengths[i])));
            }

            if (sql.Length > 0)
            {
                // Each sub-query ends in "UNION ALL " (10 characters including its trailing
                // space). Cutting 10 characters removes that from the last one and leaves a
                // complete statement.
                sql.Length -= 10;
            }
            else
            {
                return names;
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    // GetString expects both columns to hold text. A cut code with no matching row
                    // adds nothing.
                    names.Add(new GenericKV<string, string>(reader.GetString(0), reader.GetString(1)));
                }
            }
            return names;
        }

        /// <summary>
        /// Reads the first row of tablename with exactly this code into a model, or returns null
        /// when none matches. A null code is bound as ''.
        /// </summary>
        public ModelRegionInfo Select(string dqdm, bool @global = false, string tablename = "regioninfo", string datasetName = "")
        {
            ModelRegionInfo region = null;
            string sql = string.Format("SELECT * FROM {0} WHERE DQDM=@dqdm", tablename);
            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dqdm", dqdm ?? string.Empty) };

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                if (reader.Read())
                {
                    region = new ModelRegionInfo(reader);
                }
            }
            return region;
        }

        /// <summary>
        /// Returns code, name and level for all regions, or for those under a prefix, ordered by
        /// code so that a code sorts before any longer code that starts with it.
        /// </summary>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool @global = false)
        {
            DataTable table = null;
            string sql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            if (@global)
            {
                sql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBMainName + ".regioninfo";
            }
            else
            {
                sql = "select DQDM, DQMC, levelNum from regioninfo";
            }

            // A whitespace-only code drops the filter, and any other code is used untrimmed.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += " where DQDM like @dqdm || '%'";
                parameters.Add(new SQLiteParameter("@dqdm", dqdm));
            }

            sql += " order by dqdm";
            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            return table;
        }

        /// <summary>
        /// Returns -2 for a null, empty or blank code and -1 for "00". Otherwise it returns the
        /// stored levelNum when exactly one row matches, and -2 when none or several do.
        /// </summary>
        public int GetLevelNum(string dqdm, bool @global = false)
        {
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
            {
                return -2;
            }

            if (dqdm == "00")
            {
                return -1;
            }

            int levelNum = -2;
            string sql = string.Empty;
            if (@global)
            {
                sql = "select levelNum from " + SqlHelper.DBMainName + ".regioninfo where dqdm=@dqdm";
            }
            else
            {
                sql = "select levelNum from regioninfo where dqdm=@dqdm";
            }

            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dqdm", dqdm) };
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            if (table != null && table.Rows.Count == 1)
            {
                levelNum = int.Parse(table.Rows[0]["levelNum"].ToString());
            }
            return levelNum;
        }

        /// <summary>
        /// Returns the name of the first row with this code, or '' when there is none. The name is
        /// read from the first table of the DataSet that holds the result. If the result has no
        /// DataSet, '' comes back, and a null result gives null.
        /// </summary>
        public string SelectDQMC(string dqdm)
        {
            string dqmc = string.Empty;
            string sql = "select DQMC from  RegionInfo where DQDM=@dqdm LIMIT 0,1";
            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dqdm", dqdm ?? string.Empty) };
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            if (table == null)
            {
                return null;
            }

            DataSet dataSet = table.DataSet;
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                DataTable firstTable = dataSet.Tables[0];
                if (firstTable.Rows.Count > 0)
                {
                    dqmc = firstTable.Rows[0]["DQMC"].ToString();
                }
            }
            return dqmc;
        }

        /// <summary>
        /// Finds a code by exact name, and dqmc must not be null since it is trimmed. A single
        /// match is returned at once. With several matches and a non-blank ShiJidqdm, the first
        /// code starting with ShiJidqdm wins, else the first starting with its first two
        /// characters; a blank ShiJidqdm returns ''. Example: matches "440105" and "450105" with
        /// ShiJidqdm "4502" have no full-prefix match, so the first starting with "45" gives
        /// "450105".
        /// </summary>
        public string SelectDQDM(string dqmc, string ShiJidqdm)
        {
            string dqdm = string.Empty;
            dqmc = dqmc.Trim();
            string sql = "select DQDM from RegionInfo where DQMC=@dqmc";
            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dqmc", dqmc) };
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            bool found = false;
            if (table != null)
            {
                if (table.Rows.Count == 1)
                {
                    dqdm = table.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        if (table.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            found = true;
                            dqdm = table.Rows[i]["DQDM"].ToString();
                            break;
                        }
                    }

                    if (!found)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            if (table.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                found = true;
                                dqdm = table.Rows[i]["DQDM"].ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            return dqdm;
        }

        /// <summary>
        /// Inserts one model row into datatableName, qualified by datasetName when given, and
        /// returns true when at least one row was affected. With a null trans the command runs on
        /// its own; otherwise it runs inside that transaction, whose commit or rollback stays with
        /// the caller.
        /// </summary>
        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            // datasetName "db2" becomes "db2." so the target reads db2.regioninfo. An empty
            // datasetName leaves the bare table name.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }

            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("insert into {0}{1} (", datasetName, datatableName);
            sql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            sql.Append(") values (");
            sql.Append("@LPTK,@ZYSQ,@SFZDY,@levelNum,@Ver,@Updater,@UpdateTime,@Tel,@DQDM,@DQMC,@DQMCSZM,@XZQH,@JJSX,@GMLQ,@BJSX,@SXMZ");
            sql.Append(") ");

            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@LPTK", DbType.String, 20),
                new SQLiteParameter("@ZYSQ", DbType.String, 20),
                new SQLiteParameter("@SFZDY", DbType.String, 1),
                new SQLiteParameter("@levelNum", DbType.SByte, 6),
                new SQLiteParameter("@Ver", DbType.Int64, 20),
                new SQLiteParameter("@Updater", DbType.String, 20),
                new SQLiteParameter("@UpdateTime", DbType.DateTime),
                new SQLiteParameter("@Tel", DbType.String, 13),
                new SQLiteParameter("@DQDM", DbType.String, 9),
                new SQLiteParameter("@DQMC", DbType.String, 100),
                new SQLiteParameter("@DQMCSZM", DbType.String, 50),
                new SQLiteParameter("@XZQH", DbType.String, 20),
                new SQLiteParameter("@JJSX", DbType.String, 20),
                new SQLiteParameter("@GMLQ", DbType.String, 20),
                new SQLiteParameter("@BJSX", DbType.String, 20),
                new SQLiteParameter("@SXMZ", DbType.String, 20)
            };
            // Values are assigned by position, so this order must match the parameter array above
            // and the column list. Moving one entry without the others puts values into the wrong
            // columns.
            parameters[0].Value = model.LPTK;
            parameters[1].Value = model.ZYSQ;
            parameters[2].Value = model.SFZDY;
            parameters[3].Value = model.levelNum;
            parameters[4].Value = model.Ver;
            parameters[5].Value = model.Updater;
            parameters[6].Value = model.UpdateTime;
            parameters[7].Value = model.Tel;
            parameters[8].Value = model.DQDM;
            parameters[9].Value = model.DQMC;
            parameters[10].Value = model.DQMCSZM;
            parameters[11].Value = model.XZQH;
            parameters[12].Value = model.JJSX;
            parameters[13].Value = model.GMLQ;
            parameters[14].Value = model.BJSX;
            parameters[15].Value = model.SXMZ;

            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql.ToString(), parameters) > 0;
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Maps each region name under a code prefix to its code. A null code binds '' and so
        /// covers every row, and a null result gives null.
        /// </summary>
        public Dictionary<string, string> FuzzyQueryDQMC(string dqdm)
        {
            Dictionary<string, string> regions = new Dictionary<string, string>();
            string dqmc = string.Empty;
            string code = string.Empty;
            string sql = "select DQMC,DQDM from  RegionInfo where DQDM LIKE @dqdm || '%'";
            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dqdm", dqdm ?? string.Empty) };
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            if (table == null)
            {
                return null;
            }

            for (int i = 0; i < table.Rows.Count; i++)
            {
                code = table.Rows[i]["DQDM"].ToString();
                dqmc = table.Rows[i]["DQMC"].ToString();
                // Keyed by name: of two regions with the same name the first is kept.
                if (!regions.ContainsKey(dqmc))
                    regions.Add(dqmc, code);
            }
            return regions;
        }

        /// <summary>
        /// Finds a code by exact name among rows under the given parent prefix with levelNum below
        /// 3. It returns the first row found, or '' when there is none.
        /// </summary>
        public string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc)
        {
            string dqdm = string.Empty;
            string sql = "select DQDM from  RegionInfo where DQMC=@dqmc and DQDM in(SELECT DQDM from RegionInfo where DQDM LIKE @parentDqdm || '%' and levelNum<3 )";
            DbParameter[] parameters = new DbParameter[]
            {
                new SQLiteParameter("@dqmc", dqmc ?? string.Empty),
                new SQLiteParameter("@parentDqdm", ShengOrShiDQDM ?? string.Empty)
            };
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            if (table != null && table.Rows.Count > 0)
            {
                dqdm = table.Rows[0]["DQDM"].ToString();
            }
            return dqdm;
        }

        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            return null;
        }

        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            return null;
        }

        /// <summary>
        /// Loads the whole regioninfo table into models. A null result or no rows give an empty
        /// list.
        /// </summary>
        public List<ModelRegionInfo> SelectAll()
        {
            List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
            string sql = "select * from regioninfo ";
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (table == null || table.Rows.Count == 0)
            {
                return regions;
            }

            regions = ModelRegionInfo.DataTableToList(table);
            return regions;
        }

        /// <summary>
        /// Works the same as SelectAll, but reads regionfeitongji.
        /// </summary>
        public List<ModelRegionInfo> SelectAllFeiTongJi()
        {
            List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
            string sql = "select * from regionfeitongji ";
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (table == null || table.Rows.Count == 0)
            {
                return regions;
            }

            regions = ModelRegionInfo.DataTableToList(table);
            return regions;
        }

        /// <summary>
        /// Copies the region rows into the same table of another attached database, as the MySql
        /// class does: a code that is empty or starts with "00" copies all rows, any other its
        /// province (first two characters) and the rows coded '999999999'.
        /// </summary>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {
            string quotedTable = QuoteIdentifier(regionTableName);
            // The copy selects * with no column list, so both tables must have the same columns in
            // the same order. The target database, the table and the source database
            // SqlHelper.DBCodeName are each double-quoted.
            string sql = String.Format("insert into {0}.{1} select * from {2}.{1}", QuoteIdentifier(TargetDBName), quotedTable, QuoteIdentifier(SqlHelper.DBCodeName));
            var parameters = new List<DbParameter>();
            if (!String.IsNullOrEmpty(dqdm) && !dqdm.StartsWith("00"))
            {
                sql += " where dqdm like @dqdm || '%' or dqdm='999999999'";
                // Only the first two characters are bound, so dqdm "4401" copies rows starting
                // with "44" plus rows coded '999999999'. A one-character code is bound as it is.
                parameters.Add(new SQLiteParameter("@dqdm", dqdm.Length > 2 ? dqdm.Substring(0, 2) : dqdm));
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// The regions under a code at exactly the given level, in code order.
        /// </summary>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            // levelNum is compared for equality here, not used as an upper bound as in the other
            // queries.
            ObservableCollection<ModelRegionInfo> list = new ObservableCollection<ModelRegionInfo>();
            const string sql = "SELECT * FROM RegionInfo WHERE DQDM LIKE @dqdm || '%' and levelNum=@levelnum order by dqdm";
            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new SQLiteParameter("@dqdm", dqdm), new SQLiteParameter("@levelnum", levelnum)))
            {
                while (rdr.Read())
                    list.Add(new ModelRegionInfo(rdr));
            }
            return list;
        }
    }
}
