namespace IxvoLia.JTableLibUnity
{
    using IxvoLia.JTableLibUnity.Model;
    using IxvoLia.Unity;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;

    /// <summary>
    /// Locates and reads the per-year report config and the table mapping XML files under the
    /// application's JTable folder.
    /// </summary>
    public class ReporterConfigratrue
    {
        /// <summary>
        /// {0} is filled with the year, for example 2016 gives JTable/2016/ssxmlmapping.xml under
        /// the base directory.
        /// </summary>
        public static string reporterXMLPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JTable/{0}/ssxmlmapping.xml");
        public static string reporterXMLFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JTable/{0}/");
        private static Regex dbTypeRegex = new Regex(@"([a-z0-9]+)(\((\d+)\))?", RegexOptions.IgnoreCase);

        public static string GetReprotXMLPath(int year)
        {
            return string.Format(reporterXMLPath, year);
        }

        public static string GetReprotXMLFolder(int year)
        {
            return string.Format(reporterXMLFolder, year);
        }

        public static ModelReporterConfig ReadReport(string filePath)
        {
            return XmlSerializerHelper.XmlToObject<ModelReporterConfig>(File.ReadAllText(filePath));
        }

        public static ModelReporter ReadReport(int year, Reporters reporter)
        {
            // Returns null when no reporter has a matching Sign; the whole file is read again on
            // every call.
            return ReadReport(string.Format(reporterXMLPath, year)).Reporters.Find(itor => itor.Sign == reporter);
        }

        public static string JTableXMLFolder(int year)
        {
            return Path.Combine(new string[] { string.Format(reporterXMLFolder, year) });
        }

        public static ModelJTableMapping ReadMapping(string filePath)
        {
            return XmlSerializerHelper.XmlToObject<ModelJTableMapping>(File.ReadAllText(filePath));
        }

        /// <summary>
        /// Returns null rather than throwing when the mapping file for the table does not exist.
        /// </summary>
        public static ModelJTableMapping GetMapping(int year, string jTableName)
        {
            string filepath = Path.Combine(new string[] { GetReprotXMLFolder(year), jTableName + ".xml" });
            if (!File.Exists(filepath))
            {
                return null;
            }
            return ReadMapping(filepath);
        }

        public static List<ModelJTableMapping> ReadAllMapping(int year)
        {
            return ReadAllMapping(GetReprotXMLFolder(year));
        }

        /// <summary>
        /// Returns null when the folder is missing and an empty list when no file matches. Only
        /// files matching j*.xml are read, so ssxmlmapping.xml is left out.
        /// </summary>
        public static List<ModelJTableMapping> ReadAllMapping(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                return null;
            }
            List<ModelJTableMapping> list = new List<ModelJTableMapping>();
            string[] files = Directory.GetFiles(folderPath, "j*.xml");
            for (int i = 0; i < files.Length; i++)
            {
                list.Add(ReadMapping(files[i]));
            }
            return list;
        }

        /// <summary>
        /// Builds an empty DataTable that always starts with an int RecordID column, followed by
        /// one column per visible mapping item.
        /// </summary>
        public static System.Data.DataTable MappingToDatatable(ModelJTableMapping mapping)
        {
            System.Data.DataTable table = new System.Data.DataTable(mapping.DataTableName);
            table.Columns.Add(new DataColumn("RecordID", typeof(int)));
            ModelJTableMappingItem item = null;
            for (int i = 0; i < mapping.Items.Count; i++)
            {
                item = mapping.Items[i];
                // Items with any other DataOption get no column.
                switch (item.DataOption)
                {
                    case ReadWriteOptions.ReadOnly:
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadWrite:
                        break;

                    default:
                        continue;
                }
                if (!string.IsNullOrEmpty(item.DBType))
                {
                    // The pattern takes the type name, in any letter case, and an optional length,
                    // for example "varchar(50)" gives "varchar".
                    Match match = dbTypeRegex.Match(item.DBType);
                    if ((match.Groups[1] != null) && !string.IsNullOrEmpty(match.Groups[1].Value))
                    {
                        string dbType = match.Groups[1].Value;
                        Type dataType = null;
                        switch (dbType.ToLower())
                        {
                            case "char":
                                dataType = typeof(string);
                                break;

                            case "smallint":
                                dataType = typeof(short);
                                break;

                            case "tinyint":
                                dataType = typeof(sbyte);
                                break;

                            case "varchar":
                                dataType = typeof(string);
                                break;

                            case "datetime":
                                dataType = typeof(DateTime);
                                break;

                            case "bigint":
                                dataType = typeof(long);
                                break;

                            case "int":
                                dataType = typeof(int);
                                break;

                            case "string":
                                dataType = typeof(string);
                                break;
                        }
                        // An unrecognised type name leaves dataType null, and the column is then
                        // created as string. A duplicate column name throws.
                        table.Columns.Add(new DataColumn(item.DataColumnName, dataType ?? typeof(string)));
                    }
                }
            }
            return table;
        }
        /// <summary>
        /// Whether an item has a column in the data table: the same options MappingToDatatable gives a column.
        /// </summary>
        private static bool HasDataColumn(ModelJTableMappingItem item)
        {
            switch (item.DataOption)
            {
                case ReadWriteOptions.ReadOnly:
                case ReadWriteOptions.UNVisiable:
                case ReadWriteOptions.ReadWrite:
                    return !string.IsNullOrEmpty(item.DataColumnName);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The statement that creates the data table of a mapping: RecordID, the unit and region codes (DWDM,
        /// DQDM), then one column per item that has one, typed as its DBType (a missing type is bigint).
        /// </summary>
        public static string CreateDataTableSql(ModelJTableMapping mapping, bool ifNotExists)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("CREATE TABLE {0}`{1}` (RecordID int, DWDM varchar(20), DQDM varchar(20)", ifNotExists ? "IF NOT EXISTS " : string.Empty, mapping.DataTableName);
            foreach (ModelJTableMappingItem item in mapping.Items.Where(HasDataColumn))
            {
                string column = item.DataColumnName.ToLower();
                if (column == "recordid" || column == "dwdm" || column == "dqdm")
                {
                    continue;
                }
                sb.AppendFormat(", `{0}` {1}", item.DataColumnName, string.IsNullOrEmpty(item.DBType) ? "bigint" : item.DBType);
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// "select f(a.c1) as c1, f(a.c2) as c2, ... from table a": the unit and region codes and every data column
        /// of the mapping, the table under the alias <paramref name="alias"/>, for the caller to add joins and
        /// conditions. With an aggregate (e.g. "sum") the numeric columns go through it and the codes and text
        /// columns (char, varchar, datetime) through max; without one every column is read as it stands.
        /// </summary>
        public static string CreateSelectSql(ModelJTableMapping mapping, string aggregate, string alias)
        {
            List<string> columns = new List<string>();
            foreach (string code in new[] { "dwdm", "dqdm" })
            {
                columns.Add(string.IsNullOrEmpty(aggregate) ? string.Format("{0}.{1} as {1}", alias, code) : string.Format("max({0}.{1}) as {1}", alias, code));
            }
            foreach (ModelJTableMappingItem item in mapping.Items.Where(HasDataColumn))
            {
                string column = item.DataColumnName.ToLower();
                if (column == "recordid" || column == "dwdm" || column == "dqdm")
                {
                    continue;
                }
                string type = (item.DBType ?? string.Empty).ToLower();
                bool text = type.StartsWith("char") || type.StartsWith("varchar") || type.StartsWith("datetime") || type.StartsWith("string");
                columns.Add(string.IsNullOrEmpty(aggregate)
                    ? string.Format("{0}.{1} as {1}", alias, item.DataColumnName)
                    : string.Format("{0}({1}.{2}) as {2}", text ? "max" : aggregate, alias, item.DataColumnName));
            }
            return string.Format("select {0} from {1} {2}", string.Join(",", columns), mapping.DataTableName, alias);
        }

        /// <summary>
        /// The statements for the DBF files of a mapping, one per DBF table (DBFDB) its items name, each with
        /// the unit code and the items' columns under their DBF names (DBFColumn); the key is the DBF table.
        /// </summary>
        public static List<GenericKV<string, string>> CreateDBFSelectSql(ModelJTableMapping mapping)
        {
            List<GenericKV<string, string>> sqls = new List<GenericKV<string, string>>();
            foreach (var group in mapping.Items.Where(itor => HasDataColumn(itor) && !string.IsNullOrEmpty(itor.DBFDB) && !string.IsNullOrEmpty(itor.DBFColumn)).GroupBy(itor => itor.DBFDB))
            {
                List<string> columns = group.Select(itor => string.Format("{0}.{1} as {2}", group.Key, itor.DataColumnName, itor.DBFColumn)).ToList();
                string sql = string.Format("select {0}.dwdm as dwdm,{1} from {2} as {0} order by {0}.dqdm asc, {0}.dwdm asc", group.Key, string.Join(",", columns), mapping.DataTableName);
                sqls.Add(new GenericKV<string, string>(group.Key, sql));
            }
            return sqls;
        }
    }
}
