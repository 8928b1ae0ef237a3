/*
 * Holds one analysis report file. The reader constructor walks the current row's columns, skips
 * nulls and maps each lower-cased column name to the region code, file name, format, content, size
 * or input time. Unknown columns are ignored.
 */
using System;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.Model._2015
{
    /// <summary>
    /// 分析报告文件（report 表的一行）
    /// </summary>
    public class ModelfxbgInfo
    {
        public ModelfxbgInfo()
        {
        }

        /// <summary>
        /// 从DataReader的当前行读取；列名不区分大小写，空值保留默认值
        /// </summary>
        public ModelfxbgInfo(DbDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // A null column keeps its default: null content, size 0, or DateTime.MinValue for
                // the time.
                if (reader.IsDBNull(i)) continue;
                object value = reader.GetValue(i);
                switch (reader.GetName(i).ToLower())
                {
                    case "dqdm": DQDM = Convert.ToString(value); break;
                    case "filename": FileName = Convert.ToString(value); break;
                    case "fileformat": FileFormat = Convert.ToString(value); break;
                    // The content must come back as a byte array; unlike the Convert calls, this
                    // cast throws for any other type.
                    case "filecontent": FileContent = (byte[])value; break;
                    // A stored size above int.MaxValue makes Convert.ToInt32 throw
                    // OverflowException.
                    case "filesize": FileSize = Convert.ToInt32(value); break;
                    case "inputtime": InputTime = Convert.ToDateTime(value); break;
                }
            }
        }

        public string DQDM { get; set; }
        public string FileName { get; set; }
        public string FileFormat { get; set; }
        public byte[] FileContent { get; set; }
        public int FileSize { get; set; }
        public DateTime InputTime { get; set; }
    }
}
