namespace IxvoLia.JTableLibUnity
{
    using IxvoLia.JTableLibUnity.Model;
    using IxvoLia.Unity;
    using System;
    using System.Collections.Generic;
    using System.Data;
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
        private static Regex dbTypeRegex = new Regex(@"([a-z0-9]+)(\((\d+)\))?");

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
                    // The pattern takes the lowercase type name and an optional length, for
                    // example "varchar(50)" gives "varchar"; uppercase letters do not match the
                    // first group.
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
                        // An unrecognised type name leaves dataType null, and DataColumn then
                        // treats the column as string. A duplicate column name throws.
                        table.Columns.Add(new DataColumn(item.DataColumnName, dataType));
                    }
                }
            }
            return table;
        }
    }
}
