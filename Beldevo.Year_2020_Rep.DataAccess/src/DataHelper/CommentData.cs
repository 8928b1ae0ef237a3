/*
 * Writes a DataTable to a delimited text file. The first line is the table name, then an optional
 * header line of column names, then one line per row. Dates are written as yyyy-MM-dd, nulls as
 * empty fields, and any other value passes through EscapeCsvField. CommandTimeout is a public
 * static value of one day in seconds (86400).
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Beldevo.Year_2020_Rep.DataAccess.DataHelper
{
    /// <summary>
    /// 数据备份类
    /// </summary>
    public class CommentData
    {
        /// <summary>
        /// SQL command 执行超时时间，暂定一天
        /// </summary>
        public static int CommandTimeout = 24 * 3600;

        /// <summary>
        /// 创建CSV文件
        /// </summary>
        /// <param name="filePath">保存CSV的路径</param>
        /// <param name="table">要保存的表</param>
        /// <param name="fristLineHeader">第一行中是否每列的名称</param>
        /// <param name="fieldTerminator">列分隔符</param>
        public static void CreateCSVfile(string filePath, DataTable table, bool fristLineHeader = true, string fieldTerminator = ",")
        {
            // The false argument overwrites an existing file instead of appending to it.
            using (StreamWriter fs = new StreamWriter(filePath, false))
            {
                int columnNamesCount = table.Columns.Count;
                //写表名
                fs.WriteLine(table.TableName);
                StringBuilder defaultStringBuilder = new StringBuilder();
                if (fristLineHeader)
                {
                    //写标题
                    for (int i = 0; i < columnNamesCount; i++)
                    {
                        defaultStringBuilder.AppendFormat("{0}{1}",
                                                          table.Columns[i].ColumnName,
                                                          fieldTerminator);
                    }
                    // Removes the terminator left after the last column name. At least one column
                    // is needed, because with none the length would go negative and throw.
                    defaultStringBuilder.Length -= fieldTerminator.Length;
                    fs.WriteLine(defaultStringBuilder.ToString());
                }

                //写内容
                foreach (DataRow row in table.Rows)
                {
                    // The builder is reused for every row, so setting Length to zero clears the
                    // previous line.
                    defaultStringBuilder.Length = 0;
                    for (int i = 0; i < columnNamesCount; i++)
                    {
                        // A null cell appends only the terminator, which keeps the columns
                        // aligned: a row (1, null, "a") is written as "1,,a".
                        if (!Convert.IsDBNull(row[i]))
                        {
                            //如果是日期类型，特殊处理
                            if (table.Columns[i].DataType == typeof(DateTime))
                            {
                                // Only the date part is kept, so any time of day is dropped.
                                defaultStringBuilder.AppendFormat("{0}{1}",
                                                                  Convert.ToDateTime(row[i]).ToString("yyyy-MM-dd"),
                                                                  fieldTerminator);
                            }
                            else
                            {
                                defaultStringBuilder.AppendFormat("{0}{1}",
                                                                  EscapeCsvField(Convert.ToString(row[i]), fieldTerminator),
                                                                  fieldTerminator);
                            }
                        }
                        else
                        {
                            //空值也保留列分隔符
                            defaultStringBuilder.Append(fieldTerminator);
                        }
                    }
                    // Each column appended exactly one terminator, so removing the last one leaves
                    // n-1 separators for n columns.
                    defaultStringBuilder.Length -= fieldTerminator.Length;
                    fs.WriteLine(defaultStringBuilder.ToString());
                }
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// 含分隔符、引号或换行的值加引号输出
        /// </summary>
        private static string EscapeCsvField(string value, string fieldTerminator)
        {
            // The length check is needed because Contains("") is true for every string. Without
            // it, an empty terminator would quote every value.
            if ((fieldTerminator.Length > 0 && value.Contains(fieldTerminator)) || value.IndexOfAny(new[] { '\r', '\n', '"' }) >= 0)
            {
                // Inner quotes are doubled, so a"b is written as "a""b".
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
