/*
 * Writes one DataTable as text lines to a stream. Parse writes the '@name@' header and the
 * column-definition line, and each ParseNext call writes one data row until the rows counted at
 * Parse are used up. Rows are comma-separated, and values holding commas, quotes or line breaks
 * are quoted in the form DataTableStreamReader undoes. All text is UTF-8 without a byte order
 * mark.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Pellania.DataTableExtend
{
    public class DataTableStreamWriter
    {
        private Stream _Stream;
        private DataTable _Table;
        private int _RowIndex;
        /// <summary>
        /// Row count taken at Parse; rows added afterwards are not written.
        /// </summary>
        private int _RowSize;
        public DataTableStreamWriter()
        { }

        public void Parse(Stream stream, DataTable table)
        {
            _Stream = stream;
            _Table = table;
            _RowIndex = 0;
            _RowSize = table.Rows.Count;
            byte[] writeBuffer = Encoding.UTF8.GetBytes('@' + table.TableName + "@\n");
            _Stream.Write(writeBuffer, 0, writeBuffer.Length);
            string definitionLine = WriteDefine();
            byte[] definitionBuf = Encoding.UTF8.GetBytes(definitionLine);
            _Stream.Write(definitionBuf, 0, definitionBuf.Length);
        }

        /// <summary>
        /// Returns false, writing nothing, once every row has been written; Parse must have run
        /// first.
        /// </summary>
        public bool ParseNext()
        {
            if (_RowIndex < _RowSize)
            {
                string str = WriteRow();
                System.Diagnostics.Trace.WriteLine("写入前:" + str + " 结束");
                byte[] buf = Encoding.UTF8.GetBytes(str);
                System.Diagnostics.Trace.WriteLine("写入后:" + Encoding.UTF8.GetString(buf) + " 结束");
                _Stream.Write(buf, 0, buf.Length);

                _RowIndex++;
                return true;
            }
            return false;
        }

        private string WriteDefine()
        {
            StringBuilder sb = new StringBuilder();
            DataColumn col = null;
            for (int i = 0; i < _Table.Columns.Count; i++)
            {
                col = _Table.Columns[i];
                sb.AppendFormat("{0},", ColumnDefine(col));
            }
            // Drops the comma after the last definition; with no columns the line is just a
            // newline.
            if (sb.Length > 0)
                sb.Length -= 1;
            sb.Append("\n");
            return sb.ToString();
        }

        private string WriteRow()
        {
            List<string> list = new List<string>();
            DataColumn col = null;
            for (int i = 0; i < _Table.Columns.Count; i++)
            {
                col = _Table.Columns[i];
                object val = _Table.Rows[_RowIndex][col.ColumnName];
                // Nulls become the column type's placeholder, e.g. '0' for an Int32 column, so
                // they read back as that value rather than as null.
                if (val == null || val == DBNull.Value)
                {
                    val = string.Empty;
                }
                string item = val.ToString();
                if (string.IsNullOrEmpty(item))
                {
                    item = Convert.ToString(TypeConverter.Converter(_Table.Columns[i].DataType));
                }
                else if (item.Contains(',') || item.Contains('"') || item.Contains('\r') || item.Contains('\n'))//item里面的特殊字符识别标识
                {
                    // E.g. say "hi", x becomes "say ""hi"", x"; a line break gets a backslash
                    // before it, which the reader treats as lying inside the value.
                    item = item.Replace("\"", "\"\"");
                    item = item.Replace("\r", "\\\r");
                    item = item.Replace("\n", "\\\n");
                    item = string.Format("\"{0}\"", item);
                }
                list.Add(item);
            }
            if (list.Count != _Table.Columns.Count)
            {
                throw new Exception("写入数据表出现错误");
            }
            return string.Join(",", list) + "\n";
        }

        private string ColumnDefine(DataColumn column)
        {
            // The 13 values keep a fixed order that the reader indexes by position; bools and
            // enums are written by name and a DBNull default as empty text.
            List<object> list = new List<object>();
            list.Add(column.ColumnName);//0
            list.Add(column.DataType.FullName);//1
            list.Add(column.AllowDBNull);//2
            list.Add(column.AutoIncrement);//3
            list.Add(column.AutoIncrementSeed);//4
            list.Add(column.AutoIncrementStep);//5
            list.Add(column.Caption);//6
            list.Add(column.ColumnMapping);//7
            list.Add(column.DateTimeMode);//8
            list.Add(column.DefaultValue);//9
            list.Add(column.DesignMode);//10
            list.Add(column.ReadOnly);//11
            list.Add(column.Unique);//12
            return "[" + string.Join("|", list.ToArray()) + "]";
        }
    }
}
