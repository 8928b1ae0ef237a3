/*
 * Holds database settings as static properties shared by the whole process and builds SQL text.
 * The name properties are plain static strings: the account and code database names have defaults,
 * while the main and data names start empty until a caller assigns them. Any change is seen
 * everywhere at once. The DAL classes go through DataBaseHelper for readers and tables.
 * DataRowToInsertSql turns one DataRow into a single INSERT statement and formats date columns
 * with ConvertDateTimeToMysqlDate.
 */
using System;
using System.Data;
using System.Data.Common;
using Beldevo.Year_2017_Rep.DataAccess.DataHelper;
using System.Text;
using System.Linq;
using MySql.Data.MySqlClient;

namespace Beldevo.Year_2017_Rep.DataAccess
{
    public class SqlHelper
    {
        static string _DBAccountName = @"jyjf2account";
        public static string DBAccountName
        {
            set
            {
                _DBAccountName = value;
            }
            get
            {
                return _DBAccountName;
            }
        }

        static string _DBMainName = string.Empty;
        public static string DBMainName
        {
            set
            {
                _DBMainName = value;
            }
            get
            {
                return _DBMainName;
            }
        }

        static string _DBCodeName = @"jyjf2code_2016";
        public static string DBCodeName
        {
            set { _DBCodeName = value; }
            get { return _DBCodeName; }
        }

        static string _DBDataName = string.Empty;
        public static string DBDataName
        {
            set
            {
                _DBDataName = value;
            }
            get
            {
                return _DBDataName;
            }
        }

        /// <summary>
        /// Resolved on first read: DALResolver picks the engine-specific IDataBaseHelper, and its
        /// Manager is bound to the shared ConnectionManager. Assigning null through the setter
        /// makes the next read resolve a fresh one.
        /// </summary>
        static IDataBaseHelper _DataBaseHelper = null;

        public static IDataBaseHelper DataBaseHelper
        {
            get
            {
                if (_DataBaseHelper == null)
                {
                    _DataBaseHelper = DALResolver.Instance.Resolve<IDataBaseHelper>();
                    _DataBaseHelper.Manager = ConnectionManager.Instance;
                }
                return _DataBaseHelper;
            }
            set
            {
                _DataBaseHelper = value;
            }
        }

        /// <summary>
        /// 把给定的数据行转化为Insert语句
        /// ingoreColumns 不写入的列名
        /// </summary>
        public static string DataRowToInsertSql(DataRow row, string datatableName, string[] ingoreColumns = null)
        {
            StringBuilder sbs = new StringBuilder();
            sbs.AppendFormat("INSERT INTO {0} (", datatableName);

            for (int i = 0; i < row.Table.Columns.Count; i++)
            {
                // Columns named in ingoreColumns are skipped, matched case-insensitively. The
                // value loop repeats exactly the same test, so names and values stay aligned.
                if (ingoreColumns == null ||
                    ingoreColumns.Length == 0 ||
                    !ingoreColumns.Contains(row.Table.Columns[i].ColumnName, StringComparer.OrdinalIgnoreCase))
                {
                    sbs.AppendFormat("{0},", row.Table.Columns[i].ColumnName);
                }
            }
            // Drops the trailing comma left by the last column name.
            sbs.Length -= 1;
            sbs.Append(") VALUES (");
            for (int i = 0; i < row.Table.Columns.Count; i++)
            {
                if (ingoreColumns == null ||
                    ingoreColumns.Length == 0 ||
                    !ingoreColumns.Contains(row.Table.Columns[i].ColumnName, StringComparer.OrdinalIgnoreCase))
                {

                    var rowValue = row[i];
                    // The formatting is chosen by the column's DataType name. Example: columns Id
                    // (Int32, value 5) and Name (String, value O'Neil) in table t give INSERT INTO
                    // t (Id,Name) VALUES (5,'O''Neil' );
                    switch (row.Table.Columns[i].DataType.ToString())
                    {
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Double":
                        case "System.Decimal":
                        case "System.UInt16":
                        case "System.UInt32":
                        case "System.UInt64":
                        case "System.Byte":
                        case "System.SByte":
                            // Numbers are written unquoted through ToString, and a null or DBNull
                            // number becomes 0.
                            if (rowValue != null && rowValue != DBNull.Value)
                            {
                                sbs.AppendFormat("{0},", rowValue.ToString());
                            }
                            else
                            {
                                sbs.Append("0,");
                            }
                            break;
                        case "System.DateTime":
                            if (rowValue != null && rowValue != DBNull.Value)
                            {
                                sbs.AppendFormat("'{0}',", ConvertDateTimeToMysqlDate(rowValue));
                            }
                            else
                            {
                                // A missing date is not written as NULL;
                                // ConvertDateTimeToMysqlDate substitutes the current time.
                                sbs.AppendFormat("'{0}',", ConvertDateTimeToMysqlDate(null));
                            }
                            break;
                        case "System.Boolean":
                            // Booleans become 1 or 0, with null or DBNull counted as 0.
                            sbs.Append(rowValue != null && rowValue != DBNull.Value && (bool)rowValue ? "1," : "0,");
                            break;
                        // Every other type, including String, Single and Guid, is quoted with
                        // embedded single quotes doubled, and null or DBNull becomes an empty
                        // string literal.
                        default:
                            if (rowValue != null && rowValue != DBNull.Value)
                            {
                                sbs.AppendFormat("'{0}',", rowValue.ToString().Replace("'", "''"));
                            }
                            else
                            {
                                sbs.Append("'',");
                            }
                            break;
                    }
                }
            }
            // Drops the trailing comma left by the last value.
            sbs.Length -= 1;
            sbs.Append(" );");
            return sbs.ToString();
        }

        /// <summary>
        /// Returns the value as yyyy-MM-dd HH:mm:ss text. The value is turned into a string and
        /// reparsed with DateTime.TryParse, so it has to round-trip through the current culture's
        /// format. Null, DBNull and unparsable input all yield the current local time.
        /// </summary>
        public static string ConvertDateTimeToMysqlDate(object dateVal)
        {
            System.DateTime result = DateTime.Now;
            if (dateVal != null && dateVal != DBNull.Value)
            {
                if (!DateTime.TryParse(dateVal.ToString(), out result))
                {
                    result = DateTime.Now;
                }
            }
            return result.ToString("yyyy-MM-dd HH:mm:ss");

        }
    }
}
