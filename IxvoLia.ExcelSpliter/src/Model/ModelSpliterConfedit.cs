/*
 * Holds the splitting configuration that XmlSerializer reads: a root with items, each item with
 * targets, and each target with an Excel path and a list of data copies. The From, To and Name
 * setters parse their text as soon as it is assigned. FromRange, ToRange and Names are therefore
 * ready when deserialization finishes, and a non-numeric range number throws while the XML is
 * being read. FromRange and ToRange are XmlIgnore, so only their range strings are serialized.
 */
namespace IxvoLia.ExcelSpliter.Model
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Matches a document shaped as root/items/item, where each item nests targets/target and each
    /// target nests datacopies/datacopy.
    /// </summary>
    [XmlRoot("root")]
    public class ModelSpliterConfig
    {
        [XmlArray("items")]
        [XmlArrayItem("item")]
        public List<ModelSpliterItem> Items { set; get; }
    }

    /// <summary>
    /// The XmlEnum names are the exact texts accepted in a datacopy's option attribute, for example
    /// option="rows".
    /// </summary>
    [Serializable]
    public enum SpliterDataCopyOption
    {
        [XmlEnum("cell")]
        Cell = 1,
        [XmlEnum("range")]
        Range = 2,
        [XmlEnum("rows")]
        Rows = 3,
    }

    /// <summary>
    /// Read from the merge attribute. NoMerge is 0, so a datacopy without that attribute gets
    /// NoMerge.
    /// </summary>
    public enum SpliterDataCopyRowsMergeOption
    {
        [XmlEnum("no")]
        NoMerge = 0,
        [XmlEnum("has")]
        HasMerge = 1,
    }

    /// <summary>
    /// Read from an item's option attribute as rowsnotfixed or rowsfixed.
    /// </summary>
    public enum SpliterItemOption
    {
        /// <summary>
        /// 行数不固定，即行只复制一次。可以理解为：模板行-不循环复制，数据列-Rows
        /// </summary>
        [XmlEnum("rowsnotfixed")]
        RowsNotFixed = 1,
        /// <summary>
        /// 行数固定，即行循环复制。可以理解为：模板行-循环复制，数据列-Cell
        /// </summary>
        [XmlEnum("rowsfixed")]
        RowsFixed = 2,
    }

    [Serializable]
    public class ModelSpliterDataCopy
    {
        [XmlAttribute("option")]
        public SpliterDataCopyOption Option { set; get; }

        #region (From)

        private string _From;
        [XmlAttribute("from-range")]
        public string From
        {
            // Parses on every assignment, so FromRange is replaced whenever From changes. A null
            // or empty value gives a range with indices 0 and counts 1.
            set
            {
                this._From = value;
                FromRange = new ModelSpliterRange(_From);
            }
            get
            {
                return this._From;
            }
        }

        /// <summary>
        /// Not serialized. A value assigned directly is overwritten the next time From is set.
        /// </summary>
        private ModelSpliterRange _FromRange;
        [XmlIgnore]
        public ModelSpliterRange FromRange
        {
            set
            {
                this._FromRange = value;
            }
            get
            {
                return this._FromRange;
            }
        }

        #endregion

        #region (To)

        private string _To;
        [XmlAttribute("to-range")]
        public string To
        {
            // Parses the same way as From, so ToRange follows each assignment of To.
            set
            {
                this._To = value;
                ToRange = new ModelSpliterRange(To);
            }
            get
            {
                return this._To;
            }
        }

        private ModelSpliterRange _ToRange;
        [XmlIgnore]
        public ModelSpliterRange ToRange
        {
            set
            {
                this._ToRange = value;
            }
            get
            {
                return this._ToRange;
            }
        }

        #endregion

        /// <summary>
        /// Read from row-count and kept apart from the counts inside FromRange and ToRange. It is 0
        /// when the attribute is absent.
        /// </summary>
        private int _RowCount;
        [XmlAttribute("row-count")]
        public int RowCount
        {
            set
            {
                this._RowCount = value;
            }
            get
            {
                return this._RowCount;
            }
        }

        private int _ColumnCount;
        [XmlAttribute("column-count")]
        public int ColumnCount
        {
            set
            {
                this._ColumnCount = value;
            }
            get
            {
                return this._ColumnCount;
            }
        }

        private SpliterDataCopyRowsMergeOption _RowsMergeOption;
        [XmlAttribute("merge")]
        public SpliterDataCopyRowsMergeOption RowsMergeOption
        {
            set
            {
                this._RowsMergeOption = value;
            }
            get
            {
                return this._RowsMergeOption;
            }
        }

    }

    [Serializable]
    public class ModelSpliterItem
    {
        #region (Name)

        private string _Name;
        [XmlAttribute("name")]
        public string Name
        {
            // Splits on ASCII and full-width commas, semicolons and colons and on spaces, dropping
            // empty pieces, so "a，b; c" gives a, b and c. A null or empty value leaves Names as it
            // was.
            set
            {
                this._Name = value;
                if (string.IsNullOrEmpty(value) == false)
                {
                    Names = value.Split(new char[] { ',', '，', ';', '；', ':', '：', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
            get
            {
                return this._Name;
            }
        }


        /// <summary>
        /// Set only by the Name setter in this file, and null until a non-empty Name is assigned.
        /// </summary>
        private string[] _Names;
        public string[] Names
        {
            set
            {
                this._Names = value;
            }
            get
            {
                return this._Names;
            }
        }

        #endregion

        private SpliterItemOption _Option;
        [XmlAttribute("option")]
        public SpliterItemOption Option
        {
            set
            {
                this._Option = value;
            }
            get
            {
                return this._Option;
            }
        }

        private List<ModelSpliterTarget> _Targets;
        [XmlArray("targets")]
        [XmlArrayItem("target")]
        public List<ModelSpliterTarget> Targets
        {
            set
            {
                this._Targets = value;
            }
            get
            {
                return this._Targets;
            }
        }
    }

    [Serializable]
    public class ModelSpliterRange
    {
        /// <summary>
        /// Keeps the defaults of indices 0 and counts 1, the same result as an empty range string.
        /// </summary>
        public ModelSpliterRange()
        {

        }

        /// <summary>
        /// Accepts either two numbers (row, column) or four numbers (row, row count, column, column
        /// count), split on commas, colons or spaces. "3,2" gives row 3 and column 2 with both
        /// counts 1, and "3,5,2,4" gives row 3 for 5 rows and column 2 for 4 columns. Any other
        /// count of pieces keeps the defaults, and a piece that is not an integer makes int.Parse
        /// throw FormatException.
        /// </summary>
        public ModelSpliterRange(string range)
        {
            if (string.IsNullOrEmpty(range))
            {
                return;
            }
            var xx = range.Split(new char[] { ',', '，', ' ', ' ', ':', '：' }, StringSplitOptions.RemoveEmptyEntries);
            if (xx.Length == 2)
            {
                this.RowIndex = int.Parse(xx[0]);
                this.ColumnIndex = int.Parse(xx[1]);
            }
            else if (xx.Length == 4)
            {
                this.RowIndex = int.Parse(xx[0]);
                this.RowCount = int.Parse(xx[1]);
                this.ColumnIndex = int.Parse(xx[2]);
                this.ColumnCount = int.Parse(xx[3]);
            }
        }

        private int _RowIndex;
        public int RowIndex
        {
            set
            {
                this._RowIndex = value;
            }
            get
            {
                return this._RowIndex;
            }
        }

        /// <summary>
        /// Defaults to 1 so that a two-number range covers exactly one cell.
        /// </summary>
        private int _RowCount = 1;
        public int RowCount
        {
            set
            {
                this._RowCount = value;
            }
            get
            {
                return this._RowCount;
            }
        }

        private int _ColumnIndex;
        public int ColumnIndex
        {
            set
            {
                this._ColumnIndex = value;
            }
            get
            {
                return this._ColumnIndex;
            }
        }

        private int _ColumnCount = 1;
        public int ColumnCount
        {
            set
            {
                this._ColumnCount = value;
            }
            get
            {
                return this._ColumnCount;
            }
        }
    }

    [Serializable]
    public class ModelSpliterTarget
    {
        #region (Name)

        private string _Name;
        /// <summary>
        /// 行名称，用于标识
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            set
            {
                this._Name = value;
            }
            get
            {
                return this._Name;
            }
        }

        #endregion

        /// <summary>
        /// Stored as an excelpath child element rather than an attribute, unlike the target's name.
        /// </summary>
        private string _ExcelPath;
        /// <summary>
        /// 目标文件路径
        /// </summary>
        [XmlElement("excelpath")]
        public string ExcelPath
        {
            set
            {
                this._ExcelPath = value;
            }
            get
            {
                return this._ExcelPath;
            }
        }

        private List<ModelSpliterDataCopy> _DataCopies;
        [XmlArray("datacopies")]
        [XmlArrayItem("datacopy")]
        public List<ModelSpliterDataCopy> DataCopies
        {
            set
            {
                this._DataCopies = value;
            }
            get
            {
                return this._DataCopies;
            }
        }
    }
}
