/*
 * Reads and writes a line-based text format: the first line is a table name, the second the column
 * names, and each further line one row of fields split by a terminator string. FileDataWriter
 * buffers DataTables as text in a StringBuilder and writes the two description lines only with the
 * first table. The buffer goes to a UTF-8 file on Flush or Write, or from WriteAuto and
 * WriteCVSString once it passes a size read from the application configuration. Values are
 * backslash-escaped by Escape, and FileDataReader splits lines only at unescaped terminators and
 * undoes those escapes. Dispose on the writer closes and deletes its file, while Close keeps it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace IxvoLia.DataAccess.DataHelper
{
    /// <summary>
    /// The constructor reads the table-name line and the header line; later lines are read one at a
    /// time through GetLineValue, which returns null once the stream is exhausted.
    /// </summary>
    internal class FileDataReader : IDisposable
    {
        private string filePath;
        protected StreamReader reader;
        protected string[] separator;
        protected string[] currentLineValues;
        #region 属性
        private string _TableName;
        /// <summary>
        /// 对应表名
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
            private set { _TableName = value; }
        }
        private string[] _Header;
        /// <summary>
        /// 表头
        /// </summary>
        public string[] Header
        {
            get { return _Header; }
            private set { _Header = value; }
        }
        private string _FieldTerminator;
        /// <summary>
        /// 属性之间的分隔符
        /// </summary>
        public string FieldTerminator
        {
            get { return _FieldTerminator; }
            private set { _FieldTerminator = value; }
        }
        #endregion
        public FileDataReader(string filePath, string fieldTerminator = ",")
        {
            this.filePath = filePath;
            this.FieldTerminator = fieldTerminator;
            this.separator = new string[] { fieldTerminator };
            // The reader stays open for the object's lifetime and is released only by Close or
            // Dispose.
            this.reader = new StreamReader(filePath, Encoding.UTF8);
            // On an empty file TableName stays null, and Header is then null too because
            // GetLineValue finds the stream already at its end.
            if (!reader.EndOfStream)
            {
                TableName = reader.ReadLine();
            }
            this.Header = this.GetLineValue();
        }
        /// <summary>
        /// 读取下一行。
        /// </summary>
        /// <returns></returns>
        protected string[] GetLineValue()
        {
            // For example, with terminator ',' the line a\,b,c\\,d yields a,b then c\ then d. A
            // comma splits only when an even number of backslashes precedes it; \r and \n turn
            // back into line breaks, and any other escaped character stands for itself.
            string[] result = null;
            if (!reader.EndOfStream)
            {
                // A backslash, the terminator and line breaks in a value come escaped with a
                // backslash (as FileDataWriter writes them), so the line is split only at unescaped
                // terminators and the escapes are then undone. Empty fields are kept, so a null value
                // written as an empty field still keeps its column.
                result = Regex.Split(reader.ReadLine(), @"(?<=(?<!\\)(?:\\\\)*)" + Regex.Escape(FieldTerminator))
                    .Select(field => Regex.Replace(field, @"\\(.)", m => m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value)).ToArray();
            }
            return result;
        }
        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
    /// <summary>
    /// CSV文件写入。
    /// </summary>
    public class FileDataWriter : IDisposable
    {
        #region In App.config
        /// <summary>
        /// The static constructor always overwrites this initial value. A missing or non-numeric
        /// CSVMemoryCacheLength setting becomes 2, and the setting counts units of 512K characters,
        /// so the default is 2 × 1024 × 512 = 1,048,576 characters and a setting of 4 gives
        /// 2,097,152.
        /// </summary>
        private static int sbCacheLen = 1024 * 512 * 5;
        static FileDataWriter()
        {
            string len = System.Configuration.ConfigurationManager.AppSettings.Get("CSVMemoryCacheLength");
            if (!string.IsNullOrEmpty(len))
            {
                if (!int.TryParse(len, out sbCacheLen))
                {
                    sbCacheLen = 2;
                }
            }
            else
            {
                sbCacheLen = 2;
            }
            sbCacheLen = sbCacheLen * 1024 * 512;
        }
        #endregion
        StreamWriter sw;
        StringBuilder sb;
        /// <summary>
        /// Set by the first Cache call, so the table-name and column-name lines are written once
        /// per file, not once per table.
        /// </summary>
        bool descriptionWrote = false;
        /// <summary>
        /// Decided from the first table's columns only and kept for every later table; it selects
        /// the per-cell formatting path in Cache, and columnCount below likewise fixes the field
        /// count per row.
        /// </summary>
        bool columnHasDatetimeType = false;
        int columnCount;
        #region Property
        private string _FilePath;
        public string FilePath
        {
            get { return _FilePath; }
            private set { _FilePath = value; }
        }
        private int _RecordCount;
        public int RecordCount
        {
            get { return _RecordCount; }
            private set { _RecordCount = value; }
        }
        #endregion
        /// <summary>
        /// If the writer is never closed, finalization runs Dispose and so deletes the file; Close
        /// suppresses this.
        /// </summary>
        ~FileDataWriter()
        {
            this.Dispose();
        }
        /// <summary>
        /// 创建UUID.CSV文件。
        /// </summary>
        public FileDataWriter()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Beldevo", string.Format("{0}.csv", Guid.NewGuid().ToString())))
        {
            //创建UUID.CSV文件。
        }
        /// <summary>
        /// 创建新的文件。
        /// </summary>
        /// <param name="filePath">文件路径</param>
        public FileDataWriter(string filePath)
            : this(filePath, ",")
        {
        }
        private string fieldTerminator = ",";
        /// <summary>
        /// 创建新的文件。
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="fieldTerminator">指定数据之间的间隔符，默认为英文逗号。</param>
        public FileDataWriter(string filePath, string fieldTerminator)
        {
            this.fieldTerminator = fieldTerminator;
            this.FilePath = filePath;
            // A missing folder is created first so the StreamWriter below can open the file, which
            // replaces any existing file at that path.
            var dir = Path.GetDirectoryName(FilePath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            sw = new StreamWriter(filePath, false, Encoding.UTF8);
            sb = new StringBuilder(1024);
            this.RecordCount = 0;
        }
        /// <summary>
        /// 写入内存缓存。
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool Cache(DataTable dt)
        {
            if (!descriptionWrote)
            {
                if (string.IsNullOrEmpty(dt.TableName))
                {
                    // Thrown before anything is buffered, so a rejected table leaves the writer
                    // unchanged.
                    throw new ArgumentException("DataTable.TableName is null");
                }
                columnCount = dt.Columns.Count;
                //写描述行：表名+列名。
                sb.AppendLine(dt.TableName);
                for (int i = 0; i < columnCount; i++)
                {
                    if (dt.Columns[i].DataType == typeof(DateTime))
                    {
                        this.columnHasDatetimeType = true;
                    }
                    sb.AppendFormat("{0}{1}", dt.Columns[i].ColumnName, fieldTerminator);

                }
                sb.Length -= fieldTerminator.Length;//去掉结尾的分隔符。
                sb.Append(sw.NewLine);//写头部行。
                descriptionWrote = true;
            }
            // When any DateTime column exists, rows are built cell by cell so those columns print
            // as yyyy-MM-dd with the time of day dropped; other cells go through Escape, and
            // DBNull leaves the field empty.
            if (this.columnHasDatetimeType)
            {
                foreach (DataRow row in dt.Rows)
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (!Convert.IsDBNull(row[i]))
                        {
                            //特殊类型是DateTime，使用"yyyy-MM-dd"格式输出
                            if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                sb.Append(Convert.ToDateTime(row[i]).ToString("yyyy-MM-dd"));
                            }
                            else
                            {
                                sb.Append(Escape(row[i]));
                            }
                        }
                        sb.Append(fieldTerminator);//末尾添加“分隔符”
                    }
                    sb.Length -= fieldTerminator.Length;//去掉结尾的分隔符。
                    sb.Append(sw.NewLine);

                }
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    // In this fast path a DBNull field is written as empty text by Escape, so it
                    // lines up with the per-cell path.
                    sb.Append(string.Join(fieldTerminator, row.ItemArray.Select(Escape)));
                    sb.Append(sw.NewLine);
                }
            }
            // RecordCount includes rows still waiting in the buffer; lines added through
            // WriteCVSString are not counted.
            System.Threading.Interlocked.Add(ref _RecordCount, dt.Rows.Count);
            return true;
        }
        /// <summary>
        /// A backslash, the field terminator and line breaks in a value are escaped with a backslash,
        /// as MySQL's bulk load reads them and FileDataReader undoes them, so a row stays one line
        /// and its fields stay apart.
        /// </summary>
        private string Escape(object value)
        {
            // Backslashes are doubled first so the backslashes added for the terminator and line
            // breaks are not doubled again; for example, with ',' the value a\b,c becomes a\\b\,c.
            // Null and DBNull convert to an empty string.
            return Convert.ToString(value).Replace("\\", "\\\\").Replace(fieldTerminator, "\\" + fieldTerminator).Replace("\r", "\\r").Replace("\n", "\\n");
        }
        public bool Write(DataTable dt)
        {
            Cache(dt);
            Flush();
            return true;
        }
        /// <summary>
        /// Flushes only when more than sbCacheLen characters are buffered. Close does not write the
        /// buffer, so a final Flush is needed before Close to keep the remaining rows.
        /// </summary>
        public bool WriteAuto(DataTable dt)
        {
            Cache(dt);
            if (sb.Length > sbCacheLen)
            {
                Flush();
            }
            return true;
        }
        /// <summary>
        /// 冲刷缓存。
        /// </summary>
        public bool Flush()
        {
            sw.Write(sb.ToString());
            sw.Flush();
            sb.Length = 0;
            return true;
        }
        /// <summary>
        /// Exceptions from closing are swallowed; once closed, the finalizer no longer runs, so the
        /// file is kept.
        /// </summary>
        public void Close()
        {
            try
            {
                sw.Close();
                GC.SuppressFinalize(this);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 关闭文件并删除。
        /// </summary>
        public void Dispose()
        {
            // Dispose discards the output: it closes the writer and deletes the file, so a using
            // block around this writer leaves no file behind.
            Close();
            try
            {
                if (File.Exists(this.FilePath))
                {
                    File.Delete(this.FilePath);
                }
                sw.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The string is buffered as one raw line with no escaping, header handling or record
        /// counting, and is flushed under the same size rule as WriteAuto.
        /// </summary>
        public bool WriteCVSString(string s)
        {
            sb.AppendLine(s);
            if (sb.Length > sbCacheLen)
            {
                Flush();
            }
            return true;
        }
    }
}
