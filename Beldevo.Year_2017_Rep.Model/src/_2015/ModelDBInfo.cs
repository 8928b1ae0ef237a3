using System.Linq;

namespace Beldevo.Year_2017_Rep.Model._2015
{
    /// <summary>
    /// 上年/本年数据对比的一对表：本年表与上年表，以及参与对比的列（currentColumns、lastColumns、
    /// displayNames 按位置一一对应）。
    /// The comparison SQL (IDALSjdb) joins the current table as t1 and last year's as t2; the
    /// comparison screens show one pair of columns (上年, 本年) per column of currentColumns.
    /// </summary>
    public class ModelDBInfo
    {
        /// <summary>本年表名</summary>
        public string currentTable { get; set; }
        /// <summary>上年表名</summary>
        public string lastTable { get; set; }
        /// <summary>本年表中的列名</summary>
        public string[] currentColumns { get; set; }
        /// <summary>上年表中的列名</summary>
        public string[] lastColumns { get; set; }
        /// <summary>显示名称</summary>
        public string[] displayNames { get; set; }

        public string getCurrentSqlString()
        {
            return string.Join(",", currentColumns.Select(column => currentTable + "." + column));
        }

        public string getLastSqlString(string lastDB)
        {
            return string.Join(",", lastColumns.Select(column => lastDB + "." + lastTable + "." + column));
        }

        /// <summary>
        /// 任一列本年值与上年值不同（t1 本年，t2 上年）
        /// </summary>
        public string getCompareSqlString(string lastDB)
        {
            return string.Join(" OR ", currentColumns.Select((column, i) => string.Format("t1.{0} <> t2.{1}", column, lastColumns[i])));
        }

        /// <summary>
        /// 每列上年值、本年值两列，以显示名称加“上年”“本年”为列名
        /// </summary>
        public string getDisplaySql()
        {
            return string.Join(", ", currentColumns.Select((column, i) => string.Format("t2.{1} AS '{2}上年', t1.{0} AS '{2}本年'", column, lastColumns[i], displayNames[i])));
        }
    }
}
