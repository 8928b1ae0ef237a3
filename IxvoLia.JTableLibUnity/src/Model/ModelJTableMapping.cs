/*
 * Describes one table's layout as read from an XML root element: identifying attributes (sign,
 * name, data table name), a template path, row and column ranges to hide or freeze, an explicit
 * list of hidden rows, and the per-cell items that tie spreadsheet positions to data columns.
 * Every member is a plain get/set pair with no validation, so whether the begin, end and count
 * values agree with each other depends entirely on the XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    /// <summary>
    /// Serialized with XmlSerializer; the root element is named root, as ModelReporterConfig's is,
    /// so the element name alone does not tell the two documents apart.
    /// </summary>
    [XmlRoot("root")]
    public class ModelJTableMapping
    {
        private string _Sign;
        [XmlAttribute("sign")]
        public string Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }
        private string _Name;
        [XmlAttribute("name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _DataTableName;
        [XmlAttribute("datatablename")]
        public string DataTableName
        {
            get { return _DataTableName; }
            set { _DataTableName = value; }
        }

        private string _TemplatePath;
        [XmlElement("temppath")]
        public string TemplatePath
        {
            get { return _TemplatePath; }
            set { _TemplatePath = value; }
        }

        /// <summary>
        /// Int attributes missing from the XML stay 0, so a missing begin index cannot be told
        /// apart from an explicit 0.
        /// </summary>
        private int _HiddenRowBeginIndex;
        [XmlAttribute("HiddenRowBeginIndex")]
        public int HiddenRowBeginIndex
        {
            get { return _HiddenRowBeginIndex; }
            set { _HiddenRowBeginIndex = value; }
        }

        private int _HiddenRowEndIndex;
        [XmlAttribute("HiddenRowEndIndex")]
        public int HiddenRowEndIndex
        {
            get { return _HiddenRowEndIndex; }
            set { _HiddenRowEndIndex = value; }
        }

        private int _FrozenRowBeginIndex;
        [XmlAttribute("FrozenRowBeginIndex")]
        public int FrozenRowBeginIndex
        {
            get { return _FrozenRowBeginIndex; }
            set { _FrozenRowBeginIndex = value; }
        }

        private int _FrozenRowCount;
        [XmlAttribute("FrozenRowCount")]
        public int FrozenRowCount
        {
            get { return _FrozenRowCount; }
            set { _FrozenRowCount = value; }
        }

        private int _HiddenColumnBeginIndex;
        [XmlAttribute("HiddenColumnBeginIndex")]
        public int HiddenColumnBeginIndex
        {
            get { return _HiddenColumnBeginIndex; }
            set { _HiddenColumnBeginIndex = value; }
        }

        private int _HiddenColumnEndIndex;
        [XmlAttribute("HiddenColumnEndIndex")]
        public int HiddenColumnEndIndex
        {
            get { return _HiddenColumnEndIndex; }
            set { _HiddenColumnEndIndex = value; }
        }

        private int _FrozenColumnBeginIndex;
        [XmlAttribute("FrozenColumnBeginIndex")]
        public int FrozenColumnBeginIndex
        {
            get { return _FrozenColumnBeginIndex; }
            set { _FrozenColumnBeginIndex = value; }
        }

        private int _FrozenColumnCount;
        [XmlAttribute("FrozenColumnCount")]
        public int FrozenColumnCount
        {
            get { return _FrozenColumnCount; }
            set { _FrozenColumnCount = value; }
        }

        /// <summary>
        /// Serialized as hiddenrows with one i element per row number; the list stays null when the
        /// element is missing rather than becoming empty.
        /// </summary>
        private List<int> _HiddenRows;
        [XmlArray("hiddenrows")]
        [XmlArrayItem("i")]
        public List<int> HiddenRows
        {
            get { return _HiddenRows; }
            set { _HiddenRows = value; }
        }

        /// <summary>
        /// Each item element becomes a ModelJTableMappingItem whose setters parse positions during
        /// deserialization; null when items is absent.
        /// </summary>
        private List<ModelJTableMappingItem> _Items;
        [XmlArray("items")]
        [XmlArrayItem("item")]
        public List<ModelJTableMappingItem> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        /// <summary>
        /// Kept here as a child element, while ModelReporterItem carries a same-named value as an
        /// attribute.
        /// </summary>
        private string _JGSCell;
        [XmlElement("jgscell")]
        public string JGSCell
        {
            get { return _JGSCell; }
            set { _JGSCell = value; }
        }
    }
}
