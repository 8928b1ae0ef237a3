/*
 * One mapped cell read from XML: names, text positions, a read/write option and a database type.
 * The setters for the position strings and for the option/type pair compute XmlIgnore'd properties
 * as each value is assigned, so those values exist once deserialization has filled the element.
 * Each setter recomputes from whatever the other member holds at that moment.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    [XmlRoot("item")]
    public class ModelJTableMappingItem
    {
        private string _Sign;
        [XmlElement("sign")]
        public string Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }
        /// <summary>
        /// The dbname element feeds DataColumnName; the property name differs from the XML name.
        /// </summary>
        private string _DBName;
        [XmlElement("dbname")]
        public string DataColumnName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }

        private string _Title;
        [XmlElement("title")]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _OrgPos;
        [XmlElement("orgpos")]
        public string OrgPos
        {
            get { return _OrgPos; }
            set
            {
                _OrgPos = value;
                // A null or empty value keeps the previous OrgPosition, which stays null if never
                // set.
                if (string.IsNullOrEmpty(value))
                    return;
                // E.g. "3,7" gives OrgPosition {3, 7}, and "3,,7" gives the same because empty
                // entries are dropped; a non-integer entry makes int.Parse throw, leaving a new
                // array filled only up to that entry.
                string[] ores = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                OrgPosition = new int[ores.Length];
                for (int x = 0; x < ores.Length; x++)
                {
                    OrgPosition[x] = int.Parse(ores[x]);
                }
            }
        }

        private string _Tooltip;
        [XmlElement("tooltip")]
        public string Tooltip
        {
            get { return _Tooltip; }
            set { _Tooltip = value; }
        }

        private string _ExcelPos;
        [XmlElement("excelpos")]
        public string ExcelPos
        {
            get { return _ExcelPos; }
            set
            {
                _ExcelPos = value;
                if (string.IsNullOrEmpty(value))
                    return;
                // Parsed the same way as OrgPos: "2,5" yields ExcelPosition {2, 5}.
                string[] ePoses = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                ExcelPosition = new int[ePoses.Length];
                for (int x = 0; x < ePoses.Length; x++)
                {
                    ExcelPosition[x] = int.Parse(ePoses[x]);
                }
            }
        }

        /// <summary>
        /// Defaults to Disable, so an element without rw never gets IsDataCell set.
        /// </summary>
        private ReadWriteOptions _DataOption = ReadWriteOptions.Disable;
        [XmlElement("rw")]
        public ReadWriteOptions DataOption
        {
            get { return _DataOption; }
            set
            {
                _DataOption = value;
                SetDataType();
            }
        }
        private string _DBType;
        [XmlElement("dbtype")]
        public string DBType
        {
            get { return _DBType; }
            set
            {
                _DBType = value;
                SetDataType();
            }
        }
        private string _DBFDB;
        [XmlElement("dbfdb")]
        public string DBFDB
        {
            get { return _DBFDB; }
            set { _DBFDB = value; }
        }

        private string _DBFColumn;
        [XmlElement("dbfcolumn")]
        public string DBFColumn
        {
            get { return _DBFColumn; }
            set { _DBFColumn = value; }
        }

        private int _Rate;
        [XmlElement("rate")]
        public int Rate
        {
            get { return _Rate; }
            set { _Rate = value; }
        }

        [XmlIgnore]
        public int[] OrgPosition { get; private set; }

        [XmlIgnore]
        public int[] ExcelPosition { get; private set; }

        [XmlIgnore]
        public bool IsDataCell { get; private set; }

        /// <summary>
        /// Leaves IsDataCell as it is (false unless an earlier call set it) while the option is
        /// Disable or DBType is null. Otherwise it is true only when DBType contains bigint in any
        /// letter case and the option is ReadWrite, ReadOnly or UNVisiable; e.g. "BIGINT" with
        /// ReadOnly gives true, while "int" or Formula gives false.
        /// </summary>
        private void SetDataType()
        {
            if (DataOption == ReadWriteOptions.Disable)
                return;
            if (DBType == null)
                return;
            IsDataCell = DBType.ToLower().Contains("bigint") && (DataOption == ReadWriteOptions.ReadWrite || DataOption == ReadWriteOptions.ReadOnly || DataOption == ReadWriteOptions.UNVisiable);
        }
    }
}
