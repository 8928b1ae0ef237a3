/*
 * Reads one table written by DataTableStreamWriter from a seekable stream that may hold more
 * tables. Parse reads the '@name@' header and the column-definition line and builds the columns;
 * each Next call then turns data lines into rows. Every line comes from ParseNext, which reads
 * 1024-byte chunks up to the next newline and seeks back so the rest stays unread. ReadToEnd turns
 * true at the stream's end or just before the next table's '@'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Pellania.DataTableExtend
{
    public class DataTableStreamReader
    {
        private Stream _Stream;
        private int _Position;
        private byte[] _lastBuffer;
        /// <summary>
        /// Both are ASCII, so each is one UTF-8 byte, and a byte search cannot hit part of a
        /// multi-byte character.
        /// </summary>
        private byte _newlineByte, _tableSplitByte;
        /// <summary>
        /// Parse adds the columns to it; Next fills it unless asked for a clone.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Group 1 is one field without its closing comma: any quoted segments, which may hold
        /// commas and doubled quotes, followed by characters up to the next comma.
        /// </summary>
        private Regex lineInnerItemRegex = new Regex("((\"[^\"]*(\"{2})*[^\"]*\")*[^,]*),");
        public DataTableStreamReader()
        {
            _lastBuffer = new byte[1024];
            _newlineByte = Encoding.UTF8.GetBytes(new char[] { '\n' })[0];
            _tableSplitByte = Encoding.UTF8.GetBytes(new char[] { '@' })[0];
            table = new DataTable();
        }
        public DataTable Parse(Stream stream)
        {
            _Stream = stream;
            string buf = ParseNext();
            table.TableName = buf.Trim(new char[] { '\n' }).Trim(new char[] { '@' });
            buf = ParseNext();
            string[] defines = buf.Trim(new[] { '\n' }).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in defines)
            {
                // Each definition is '[name|type|...]' with 13 '|'-separated values in the
                // writer's ColumnDefine order; index 10 is written but not read here.
                string lineText = item.TrimStart(new char[] { '[' }).TrimEnd(new char[] { ']' });
                string[] rowData = lineText.Split(new char[] { '|' });
                DataColumn col = new DataColumn(rowData[0], Type.GetType(rowData[1]));
                col.AllowDBNull = bool.Parse(rowData[2]);
                col.AutoIncrement = bool.Parse(rowData[3]);
                col.AutoIncrementSeed = long.Parse(rowData[4]);
                col.AutoIncrementStep = long.Parse(rowData[5]);
                col.Caption = rowData[6];
                col.ColumnMapping = (MappingType)Enum.Parse(typeof(MappingType), rowData[7]);
                col.DateTimeMode = (DataSetDateTime)Enum.Parse(typeof(DataSetDateTime), rowData[8]);
                // An empty value means no default was written, since a DBNull default is written
                // as empty text.
                if (!string.IsNullOrEmpty(rowData[9]))
                {
                    col.DefaultValue = rowData[9];
                }
                col.ReadOnly = bool.Parse(rowData[11]);
                col.Unique = bool.Parse(rowData[12]);
                table.Columns.Add(col);
            }
            return table;
        }

        /// <summary>
        /// Reads rowSize lines into rows of the Parse table or, with newTable, of a returned empty
        /// copy of its schema; when no line is left, the empty result throws a FormatException.
        /// </summary>
        public DataTable Next(int rowSize = 1, bool newTable = false)
        {
            DataTable result = null;
            if (newTable)
            {
                result = table.Clone();
            }
            else
            {
                result = table;
            }
            for (int i = 0; i < rowSize; i++)
            {
                string definedLineText = ParseNext();
                if (string.IsNullOrEmpty(definedLineText))
                {
                    throw new FormatException("数据行为空");
                }
                definedLineText = definedLineText.Trim(new char[] { '\n' });
                // The added comma lets the regex, which needs a comma after each field, match the
                // last field too; e.g. 'a,"x,y"' yields the fields 'a' and 'x,y'.
                definedLineText = definedLineText + ",";
                List<string> rowDatas = new List<string>();
                MatchCollection items = lineInnerItemRegex.Matches(definedLineText);
                string itemVal = string.Empty;
                foreach (Match item in items)
                {

                    itemVal = item.Groups[1].Value;
                    if (itemVal.StartsWith("\"") && itemVal.EndsWith("\""))
                    {
                        // The outer quotes are removed and the quotes the writer doubled and the
                        // line breaks it escaped are undone.
                        itemVal = itemVal.Substring(1, itemVal.Length - 2).Replace("\"\"", "\"").Replace("\\\r", "\r").Replace("\\\n", "\n");
                    }
                    rowDatas.Add(itemVal);
                }
                if (rowDatas.Count < result.Columns.Count)
                {
                    throw new FormatException("数据行与定义行不匹配");
                }

                DataRow row = result.NewRow();
                for (int l = 0; l < result.Columns.Count; l++)
                {
                    string rowItem = rowDatas[l];
                    // Empty fields get the column type's placeholder as text, e.g. '0' for an
                    // Int32 column and '' for a String column.
                    if (string.IsNullOrEmpty(rowItem))
                    {
                        rowItem = Convert.ToString(TypeConverter.Converter(result.Columns[l].DataType));
                    }
                    row[result.Columns[l]] = rowItem;
                }
                result.Rows.Add(row);
            }
            return result;
        }
        public bool ReadToEnd { get; private set; }
        /// <summary>
        /// Returns the next line with its newline, or what remains at the end. A new decoder per
        /// call suffices because every call stops just past a newline or at an '@', both character
        /// boundaries.
        /// </summary>
        private string ParseNext()
        {
            StringBuilder sb=new StringBuilder();
            Decoder decoder = Encoding.UTF8.GetDecoder();
            byte[] buf = new byte[1024];
            string bufStr = string.Empty;
            int _newlineIndex = 0;
            int _tableSplitIndex = 0;
            while (true)
            {
                int readSize = _Stream.Read(buf,0,buf.Length);
                if (readSize == 0)//文件读到末尾,退出解析方法
                {
                    sb.Append(DecodeChunk(decoder, buf, 0, true));
                    ReadToEnd = true;
                    break;
                }

                // Indexes are searched across the whole 1024-byte buffer (the '@' from past the
                // first newline on), so bytes left from an earlier, longer read past readSize can
                // still match.
                _newlineIndex = Array.IndexOf<byte>(buf, _newlineByte);
                _tableSplitIndex = Array.IndexOf<byte>(buf, _tableSplitByte, _newlineIndex + 1);
                if (_newlineIndex >= 0 || _tableSplitIndex >= 0)
                {

                    if (_newlineIndex >= 0)
                    {
                        _newlineIndex = _newlineIndex + 1;
                        bufStr = DecodeChunk(decoder, buf, _newlineIndex, true);
                        sb.Append(bufStr);
                        // Seeking back un-reads the bytes after the newline: with readSize 100 and
                        // the newline at index 9, ten bytes are kept and the position moves back
                        // 90.
                        _Stream.Position -= (readSize - _newlineIndex);
                        // A line break the writer escaped inside a quoted value (an odd count of
                        // quotes so far) does not end the line.
                        if (sb.Length > 1 && sb[sb.Length - 2] == '\\' && sb.ToString().Split('"').Length % 2 == 0)
                        {
                            continue;
                        }
                        if (_Stream.Position == _Stream.Length)//读取到末行了
                        {
                            ReadToEnd = true;
                            break;
                        }
                        else if (_newlineIndex == _tableSplitIndex)//换行符后就是分割符，不需要在请求读取流了
                        {
                            // The '@' directly after the newline starts the next table; it stays
                            // unread so the next reader's Parse sees that header.
                            ReadToEnd = true;
                            break;
                        }
                        break;
                    }
                    else
                    {

                        // With no newline, the '@' ends this table: the bytes before it are
                        // returned and the stream is left at the '@'.
                        bufStr = DecodeChunk(decoder, buf, _tableSplitIndex, true);
                        sb.Append(bufStr);
                        _Stream.Position -= (readSize - _tableSplitIndex);
                        ReadToEnd = true;
                        break;
                    }
                }
                else
                {
                    // No separator in this chunk, so it is kept whole and reading continues; a
                    // multi-byte UTF-8 character split across chunks is completed by the decoder
                    // on the next chunk.
                    bufStr = DecodeChunk(decoder, buf, readSize, false);
                    sb.Append(bufStr);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// GetCharCount with the same flush flag sizes the array to exactly the characters GetChars
        /// then writes.
        /// </summary>
        private static string DecodeChunk(Decoder decoder, byte[] bytes, int count, bool flush)
        {
            char[] chars = new char[decoder.GetCharCount(bytes, 0, count, flush)];
            decoder.GetChars(bytes, 0, count, chars, 0, flush);
            return new string(chars);
        }
    }
}
