/*
 * Describes a block of cells by start row, start column and how many rows and columns it spans,
 * with counts defaulting to 1 so a bare position means one cell. The string constructor parses
 * either a "row,column" pair or a "row,rowCount,column,columnCount" quadruple. The same file
 * declares the enums that XML configuration values map to.
 */
using System;
using System.Xml.Serialization;

namespace Beldevo.ExcelSpliter.Model
{
    /// <summary>
    /// 拆分范围
    /// </summary>
    [Serializable]
    public class ModelSpliterRange
    {
        /// <summary>
        /// Leaves both indexes at 0 and both counts at 1.
        /// </summary>
        public ModelSpliterRange() { }

        /// <summary>
        /// Parses a range written as separated integers; any other number of parts leaves the
        /// defaults in place.
        /// </summary>
        public ModelSpliterRange(string range)
        {
            // A null or empty string gives the same range as the parameterless constructor.
            if (string.IsNullOrEmpty(range)) return;
            // Commas and colons in ASCII and full-width forms, and spaces, all act as separators,
            // and runs of them count as one.
            string[] rangeGroup = range.Split(new char[] { ',', '，', ' ', ' ', ':', '：' }, StringSplitOptions.RemoveEmptyEntries);
            // Two parts name one cell. For example "2,3" gives RowIndex 2 and ColumnIndex 3, with
            // both counts left at 1.
            if (rangeGroup.Length == 2)
            {
                // int.Parse throws a FormatException if a part is not an integer, so a malformed
                // range fails the whole constructor.
                RowIndex = int.Parse(rangeGroup[0]);
                ColumnIndex = int.Parse(rangeGroup[1]);
            }
            else if (rangeGroup.Length == 4)
            {
                // Four parts put each count right after its index. For example "1:5:2:3" gives
                // RowIndex 1, RowCount 5, ColumnIndex 2 and ColumnCount 3.
                RowIndex = int.Parse(rangeGroup[0]);
                RowCount = int.Parse(rangeGroup[1]);
                ColumnIndex = int.Parse(rangeGroup[2]);
                ColumnCount = int.Parse(rangeGroup[3]);
            }

        }

        private int _RowIndex;
        /// <summary>
        /// Defaults of 1 make a range with no counts cover exactly one row and one column.
        /// </summary>
        private int _RowCount = 1;
        private int _ColumnIndex;
        private int _ColumnCount = 1;

        /// <summary>
        /// 行索引号
        /// </summary>
        public int RowIndex
        {
            get { return _RowIndex; }
            set { _RowIndex = value; }
        }

        

        /// <summary>
        /// 行数
        /// </summary>
        public int RowCount
        {
            get { return _RowCount; }
            set { _RowCount = value; }
        }

        /// <summary>
        /// 列索引号
        /// </summary>
        public int ColumnIndex
        {
            get { return _ColumnIndex; }
            set { _ColumnIndex = value; }
        }
        

        /// <summary>
        /// 列数
        /// </summary>
        public int ColumnCount
        {
            get { return _ColumnCount; }
            set { _ColumnCount = value; }
        }
    }

    /// <summary>
    /// 数据拷贝方式
    /// </summary>
    [Serializable]
    public enum SpliterDataCopyOption
    {
        /// <summary>
        /// 单元格
        /// </summary>
        [XmlEnum("cell")]
        Cell = 1,

        /// <summary>
        /// 范围
        /// </summary>
        [XmlEnum("range")]
        Range,

        /// <summary>
        /// 行
        /// </summary>
        [XmlEnum("rows")]
        Rows
    }
    /// <summary>
    /// 数据拷贝方式合拼方式
    /// </summary>
    public enum SpliterDataCopyRowsMergeOption
    {
        /// <summary>
        /// 不合拼
        /// </summary>
        [XmlEnum("no")]
        NoMerge,

        /// <summary>
        /// 合拼
        /// </summary>
        [XmlEnum("has")]
        HasMerge
    }

    /// <summary>
    /// 拆分选项
    /// </summary>
    public enum SpliterItemOption
    {
        /// <summary>
        /// 行不固定
        /// </summary>
        [XmlEnum("rowsnotfixed")]
        RowsNotFixed = 1,

        /// <summary>
        /// 行固定
        /// </summary>
        [XmlEnum("rowsfixed")]
        RowsFixed
    }

}
