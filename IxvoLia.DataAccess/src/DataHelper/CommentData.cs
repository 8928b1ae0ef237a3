/*
 * Writes a DataTable to a text file in one pass: a table-name line, an optional column-name line,
 * then one line per row with fields joined by a terminator. DateTime cells are written as
 * yyyy-MM-dd and DBNull as an empty field. Other values pass through EscapeCsvField, which wraps
 * them in double quotes when needed rather than using backslash escapes.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using System.IO;

namespace IxvoLia.DataAccess.DataHelper
{
    /// <summary>
    /// 数据库操作公共类
    /// </summary>
    public class CommentData
    {
        /// <summary>
        /// CommandTimeout默认值
        /// </summary>
        public static int CommandTimeout = 24 * 60 * 60;
        
        /// <summary>
        /// 由DataTable创建CSV文件。
        /// </summary>
        /// <param name="filePath">指定路径，用于创建.CSV文件。</param>
        /// <param name="table">指定数据表。</param>
        /// <param name="fristLineHeader">创建的第一行是否为各列的标头，默认创建。</param>
        /// <param name="fieldTerminator">指定数据之间的间隔符，默认为英文逗号。</param>
        public static void CreateCSVfile(string filePath, DataTable table, bool fristLineHeader = true, string fieldTerminator = ",")
        {
            // The file at filePath is overwritten, not appended to.
            using (StreamWriter sw = new StreamWriter(filePath, false))
            {
                int columnCount = table.Columns.Count;
                // The table-name line is written even when fristLineHeader is false.
                sw.WriteLine(table.TableName);//表名
                StringBuilder sb = new StringBuilder();
                if (fristLineHeader)
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        sb.AppendFormat("{0}{1}", table.Columns[i].ColumnName, fieldTerminator);
                    }
                    sb.Length -= fieldTerminator.Length;//去掉结尾的分隔符。
                    sw.WriteLine(sb.ToString());//写头部行。
                }
                foreach (DataRow row in table.Rows)
                {
                    // The builder is reused across rows, so it is cleared before each one.
                    sb.Length = 0;
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (!Convert.IsDBNull(row[i]))
                        {
                            //特殊类型是DateTime，使用"yyyy-MM-dd"格式输出
                            if (table.Columns[i].DataType == typeof(DateTime))
                            {
                                sb.Append(Convert.ToDateTime(row[i]).ToString("yyyy-MM-dd"));
                            }
                            else
                            {
                                sb.Append(EscapeCsvField(Convert.ToString(row[i]), fieldTerminator));
                            }
                        }
                        sb.Append(fieldTerminator);//末尾添加分隔符
                    }
                    sb.Length -= fieldTerminator.Length;//去掉结尾的分隔符。
                    sw.WriteLine(sb.ToString());
                }
                sw.Close();
                sw.Dispose();
            }
        }

        /// <summary>
        /// 含分隔符、引号或换行的值加引号输出
        /// </summary>
        private static string EscapeCsvField(string value, string fieldTerminator)
        {
            // The length check matters: with an empty terminator Contains would be true for every
            // value. For example, the value say "hi" becomes "say ""hi""", quoted with its inner
            // quotes doubled.
            if ((fieldTerminator.Length > 0 && value.Contains(fieldTerminator)) || value.IndexOfAny(new[] { '\r', '\n', '"' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
