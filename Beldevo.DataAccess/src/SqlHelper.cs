/*
 * Keeps process-wide database names and a shared database helper that later data-access code
 * reads, and turns a DataRow into the text of an INSERT statement. The name properties are plain
 * static fields, so a value set once is seen by every later caller. The helper is created on first
 * read unless a caller has already set one. DataRowToInsertSql writes each value according to its
 * column type and calls ConvertDateTimeToMysqlDate for date columns.
 */
using System;
using System.Linq;
using System.Text;
using Beldevo.DataAccess.DataHelper;
using Beldevo.Common;
using Beldevo.Model._2015;
using System.Data;
using System.Data.SQLite;

namespace Beldevo.DataAccess
{
    public class SqlHelper
    {
        #region 数据库配置
        /// <summary>
        /// Default name for the account database; the main and data-source names below start empty
        /// and must be set before any code relies on them.
        /// </summary>
        private static string _DBAccountName = "jyjf2account";
        /// <summary>
        /// 数据库账号数据库名
        /// </summary>
        public static string DBAccountName
        {
            get { return _DBAccountName; }
            set { _DBAccountName = value; }
        }


        private static string _DBMainName = string.Empty;
        /// <summary>
        /// 数据库主数据库名
        /// </summary>
        public static string DBMainName
        {
            get { return _DBMainName; }
            set { _DBMainName = value; }
        }

        private static string _DBCodeName = "jyjf2code";
        /// <summary>
        /// 数据库字典数据库名
        /// </summary>
        public static string DBCodeName
        {
            get { return _DBCodeName; }
            set { _DBCodeName = value; }
        }

        private static string _DBDataName = string.Empty;
        /// <summary>
        /// 校验数据源数据库名
        /// </summary>
        public static string DBDataName
        {
            get { return _DBDataName; }
            set { _DBDataName = value; }
        }
        #endregion

        private static IDataBaseHelper _DataBaseHelper;
        public static IDataBaseHelper DataBaseHelper
        {
            // The first read resolves an IDataBaseHelper from DALResolver and attaches
            // ConnectionManager.Instance; a helper given through the setter is returned as is and
            // never gets that manager here.
            get 
            {
                if (_DataBaseHelper == null)
                {
                    _DataBaseHelper = DALResolver.Instance.Resolve<IDataBaseHelper>();
                    _DataBaseHelper.Manager = ConnectionManager.Instance;
                }
                return _DataBaseHelper; 
            }
            set { _DataBaseHelper = value; }
        }


        /// <summary>
        /// Builds one INSERT for the row's table, using every column in order and quoting names
        /// with backticks (inner backticks doubled). For example, table t with Id (Int32) = 5 and
        /// Name (String) = O'Neil gives INSERT INTO `t` (`Id`,`Name`) VALUES (5,'O''Neil' );
        /// </summary>
        public static string DataRowToInsertSql(DataRow row, string datatableName)
        {
            var strSql = new StringBuilder();
            strSql.AppendFormat("INSERT INTO `{0}` (", datatableName.Replace("`", "``"));
            for (int i = 0; i < row.Table.Columns.Count; i++)
            {
                strSql.AppendFormat("`{0}`,", row.Table.Columns[i].ColumnName.Replace("`", "``"));
            }
            // Removes the comma after the last column name.
            strSql.Length -= 1;
            strSql.Append(") VALUES (");
            for (int i = 0; i < row.Table.Columns.Count; i++)
            {
                var value = row[i];
                // Matches on the column type's full name, so each listed numeric type shares one
                // branch and any other type falls to default.
                switch (row.Table.Columns[i].DataType.ToString())
                {
                    case "System.Int16":	//整型 
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Double":
                    case "System.Decimal"://浮点型
                    case "System.UInt16":	//整型 
                    case "System.UInt32":
                    case "System.UInt64":
                    case "System.Byte":
                    case "System.SByte":
                        {
                            // Numbers are written unquoted through ToString; a null or DBNull
                            // number becomes 0, not SQL NULL.
                            if (value != null && value != DBNull.Value)
                                strSql.AppendFormat("{0},", value.ToString());
                            else
                                strSql.Append("0,");
                        }
                        break;
                    case "System.DateTime"://日期类型 
                        {
                            // A null or DBNull date is still written, as the current time, because
                            // ConvertDateTimeToMysqlDate(null) returns DateTime.Now.
                            if (value != null && value != DBNull.Value)
                                strSql.AppendFormat("'{0}',", ConvertDateTimeToMysqlDate(value));
                            else
                                strSql.AppendFormat("'{0}',", ConvertDateTimeToMysqlDate(null));
                        }
                        break;
                    case "System.Boolean":
                        // Null or DBNull reads as false and is written as 0.
                        strSql.Append(value != null && value != DBNull.Value && (bool)value ? "1," : "0,");
                        break;
                    default:
                        {
                            // Other types are quoted text: backslashes are doubled first, then
                            // single quotes, so a\'b becomes 'a\\''b'; null or DBNull becomes ''.
                            if (value != null && value != DBNull.Value)
                                strSql.AppendFormat("'{0}',", value.ToString().Replace("\\", "\\\\").Replace("'", "''"));
                            else
                                strSql.Append("'',");
                        }
                        break;
                }
            }
            // Removes the comma after the last value.
            strSql.Length -= 1;
            strSql.Append(" );");
            return strSql.ToString();
        }

        /// <summary>
        /// Returns the value formatted as yyyy-MM-dd HH:mm:ss. A null, DBNull or text that does not
        /// parse (for example "abc") yields the current local time.
        /// </summary>
        public static string ConvertDateTimeToMysqlDate(object dateVal)
        {
            DateTime res = DateTime.Now;
            // TryParse works on the value's ToString in the current culture and sets res to
            // DateTime.MinValue when it fails, so res is reset to now on the next line.
            if (dateVal != null && dateVal != DBNull.Value && !DateTime.TryParse(dateVal.ToString(), out res))
            {
                res = DateTime.Now;
            }
            return res.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
