/*
 * Buffers DataTable rows as delimited text in a StringBuilder and writes them to a UTF-8 file
 * through one StreamWriter. The first table passed to Cache also adds a header: the table name on
 * one line, then its column names. That table's column count, and whether any of its columns is
 * DateTime, decide how every later row is formatted. Write flushes after each table, while
 * WriteAuto and WriteCVSString flush only once the buffer passes a size read from configuration,
 * and Close writes what remains. Dispose, and the finalizer, close the writer and then delete the
 * file, so the output must be used before disposal.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    public class FileDataWriter : IDisposable
    {
        #region SBCACHELEN

        /// <summary>
        ///     内存缓存大小，单位byte
        /// </summary>
        private static int sbCacheLen;

        #endregion

        /// <summary>
        /// The threshold is the CSVMemoryCacheLength setting times 1024*512, with 2 used when the
        /// setting is missing or is not an integer. For example, a setting of 4 gives 4*524288 =
        /// 2097152, and the fallback of 2 gives 1048576.
        /// </summary>
        static FileDataWriter()
        {
            sbCacheLen = 2621440;
            var strSBLen = ConfigurationManager.AppSettings.Get("CSVMemoryCacheLength");
            if (!String.IsNullOrEmpty(strSBLen))
            {
                if (!int.TryParse(strSBLen, out sbCacheLen))
                    sbCacheLen = 2;
            }
            else sbCacheLen = 2;
            sbCacheLen = sbCacheLen*1024*512;
        }


        /// <summary>
        ///     析构函数
        /// </summary>
        ~FileDataWriter()
        {
            // Finalization also deletes the file of a writer that was never closed or disposed.
            Dispose();
        }

        /// <summary>
        ///     初始化FileDataWriter类的新实例
        /// </summary>
        public FileDataWriter()
            : this(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SampleVendor",
                    String.Format("{0}.csv", Guid.NewGuid()))) {}

        /// <summary>
        ///     初始化FileDataWriter类的新实例
        /// </summary>
        /// <param name="filePath">csv文件路径</param>
        public FileDataWriter(String filePath)
            : this(filePath, ",") {}

        /// <summary>
        /// Overwritten by the constructor; the shorter constructors pass "," down.
        /// </summary>
        private String fieldTerminator = ",";

        /// <summary>
        /// Creates the target directory if needed and opens the file with append set to false, so
        /// an existing file at that path is truncated.
        /// </summary>
        public FileDataWriter(String filePath, String fieldTerminator)
        {
            this.fieldTerminator = fieldTerminator;

            FilePath = filePath;
            var path = Path.GetDirectoryName(FilePath);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            sw = new StreamWriter(filePath, false, Encoding.UTF8);
            sb = new StringBuilder(1024);


            RecordCount = 0;
        }


        #region DESCRIPTIONWROTE

        #region RECORDCOUNT

        private int _RecordCount;

        public int RecordCount
        {
            get { return _RecordCount; }
            private set { _RecordCount = value; }
        }

        #endregion

        #region FILEPATH

        private String _FilePath;

        public String FilePath
        {
            get { return _FilePath; }
            private set { _FilePath = value; }
        }

        #endregion

        private StreamWriter sw;
        private StringBuilder sb;

        /// <summary>
        /// Set by the first Cache call; columnCount and columnHasDatetimeType are taken from that
        /// first table only and never refreshed.
        /// </summary>
        private bool descriptionWrote = false;
        private bool columnHasDatetimeType;
        private int columnCount;

        #endregion

        /// <summary>
        ///     将DataTable写入内存缓存
        /// </summary>
        /// <param name="dt">要缓存的DataTable</param>
        /// <returns>成功返回true失败返回false</returns>
        public bool Cache(DataTable dt)
        {
            // The header is written once per writer, so later tables add rows only.
            if (!descriptionWrote)
            {
                if (String.IsNullOrEmpty(dt.TableName))
                    throw new ArgumentException("DataTable.TableName is null");

                columnCount = dt.Columns.Count;
                sb.AppendLine(dt.TableName);
                for (int i = 0; i < columnCount; i++)
                {
                    if (dt.Columns[i].DataType == typeof(DateTime))
                        columnHasDatetimeType = true;
                    sb.AppendFormat("{0}{1}", dt.Columns[i].ColumnName, fieldTerminator);
                }
                // Removes the terminator left after the last column name, so "Id,Name," becomes
                // "Id,Name".
                sb.Length -= fieldTerminator.Length;
                sb.Append(sw.NewLine);

                descriptionWrote = true;
            }


            // Dates are written as yyyy-MM-dd only on this path; the other path joins the escaped
            // values, where DBNull becomes an empty field.
            if (columnHasDatetimeType)
            {
                int i;
                // Later tables are read by index up to the first table's column count, so they are
                // expected to share its layout.
                foreach (DataRow dr in dt.Rows)
                {
                    for (i = 0; i < columnCount; i++)
                    {
                        // A DBNull value still gets its terminator, leaving an empty field so the
                        // columns stay aligned.
                        if (!Convert.IsDBNull(dr[i]))
                        {
                            if (dt.Columns[i].DataType == typeof(DateTime))
                                sb.Append(Convert.ToDateTime(dr[i]).ToString("yyyy-MM-dd"));
                            else
                                sb.Append(Escape(dr[i]));
                        }
                        sb.Append(fieldTerminator);
                    }
                    sb.Length -= fieldTerminator.Length;
                    sb.Append(sw.NewLine);
                }

            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append(String.Join(fieldTerminator, dr.ItemArray.Select(Escape)));
                    sb.Append(sw.NewLine);
                }
            }


            // Counts rows from every cached table, including rows not yet flushed; lines added
            // through WriteCVSString are not counted.
            Interlocked.Add(ref _RecordCount, dt.Rows.Count);
            return true;
        }

        /// <summary>
        ///     值中的反斜杠、分隔符和换行前加反斜杠转义（MySQL批量导入按此读取，FileDataReader.SplitLine还原），一行数据只占一行、字段不错位
        /// </summary>
        private String Escape(object value)
        {
            // Backslashes are doubled first so that the backslashes added before terminators and
            // line breaks are not doubled again. With "," as the terminator, a,b\c becomes
            // a\,b\\c, and a line break becomes the two characters \n.
            return Convert.ToString(value).Replace("\\", "\\\\").Replace(fieldTerminator, "\\" + fieldTerminator).Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        ///     将DataTable写入csv文件
        /// </summary>
        /// <param name="dt">要追加的DataTable</param>
        /// <returns>成功返回true失败返回false</returns>
        public bool Write(DataTable dt)
        {
            // Flushes after every table, so each call reaches the file at once.
            Cache(dt);
            Flush();
            return true;
        }

        /// <summary>
        ///     将DataTable写入内存缓存如果缓存超过指定范围，则自动刷新到csv文件
        /// </summary>
        /// <param name="dt">要追加的DataTable</param>
        /// <returns>成功返回true失败返回false</returns>
        public bool WriteAuto(DataTable dt)
        {
            Cache(dt);
            // Smaller batches stay in memory until a later call, Flush or Close writes them.
            if (sb.Length > sbCacheLen)
            {
                Flush();
            }
            return true;
        }

        /// <summary>
        ///     刷新csv文件缓存
        /// </summary>
        /// <returns>成功返回true失败返回false</returns>
        public bool Flush()
        {
            sw.Write(sb.ToString());
            sw.Flush();
            // Clearing the buffer after the write keeps the same text from being written twice.
            sb.Length = 0;
            return true;
        }

        public void Close()
        {
            // Any exception from flushing or closing is swallowed, so a failed final write is not
            // reported to the caller.
            try
            {
                try
                {
                    if (sb.Length > 0)
                        Flush();
                }
                finally
                {
                    sw.Close();
                    // Runs even when the flush fails, so the finalizer will not later delete the
                    // file of a writer that reached Close.
                    GC.SuppressFinalize(this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     释放资源
        /// </summary>
        public void Dispose()
        {
            // Close runs first so buffered text is written and the file handle is released before
            // the file is deleted.
            Close();
            try
            {
                // The file is deleted whenever the writer is disposed or finalized unclosed, so callers
                // must read or copy it before releasing this object.
                if (File.Exists(FilePath))
                    SecurePath.SecureFileDelete(FilePath);
                sw.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 追加cvs string
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool WriteCVSString(String s)
        {
            // Appends the text as one line with no escaping, header or row counting, so the caller
            // must supply an already formatted line.
            sb.AppendLine(s);

            if (sb.Length > sbCacheLen)
            {
                Flush();
            }
            return true;
        }
    }
}
