namespace Beldevo.Year_2017_Rep.Model._2015
{
    /// <summary>
    /// 上年/本年数据对比的一个指标列：本年表与上年表中的列，以及显示名称。
    /// The comparison SQL (IDALSjdb) joins the current table as t1 and last year's as t2.
    /// </summary>
    public class ModelDBInfo
    {
        /// <summary>本年表名</summary>
        public string currentTable { get; set; }
        /// <summary>上年表名</summary>
        public string lastTable { get; set; }
        /// <summary>本年表中的列名</summary>
        public string currentColumn { get; set; }
        /// <summary>上年表中的列名</summary>
        public string lastColumn { get; set; }
        /// <summary>显示名称</summary>
        public string displayName { get; set; }

        public string getCurrentSqlString()
        {
            return currentTable + "." + currentColumn;
        }

        public string getLastSqlString(string lastDB)
        {
            return lastDB + "." + lastTable + "." + lastColumn;
        }

        /// <summary>
        /// 本年值与上年值不同（t1 本年，t2 上年）
        /// </summary>
        public string getCompareSqlString(string lastDB)
        {
            return string.Format("t1.{0} <> t2.{1}", currentColumn, lastColumn);
        }

        /// <summary>
        /// 上年值、本年值两列，以显示名称加“上年”“本年”为列名
        /// </summary>
        public string getDisplaySql()
        {
            return string.Format("t2.{1} AS '{2}上年', t1.{0} AS '{2}本年'", currentColumn, lastColumn, displayName);
        }
    }
}
