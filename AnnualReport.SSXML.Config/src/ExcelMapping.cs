/*
 * Holds an Excel-to-database mapping configuration that XmlSerializer reads and writes as a "map"
 * element: the table name, a create-SQL text, and a list of "mapping" entries. Each entry ties a
 * database column (name, type, length) to a label to search for and to cell positions in the
 * report and the original sheet. Every entry setter raises PropertyChanged, so bound views see
 * edits.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;


namespace AnnualReport.SSXML.Config
{
    [Serializable]
    [XmlRoot("mapping")]
    public class ExcelOrgDBNameMapping : INotifyPropertyChanged
    {
        private string _DBName = null;
        /// <summary>
        /// db中的栏位名
        /// </summary>
        [XmlAttribute("dbname")]
        public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; Notify("DBName"); }
        }

        private string _Name { get; set; }
        /// <summary>
        /// 要查找的栏位名字
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return _Name; }
            // Removes ASCII and full-width colons, so "Total：" is stored as "Total". A null or
            // empty value leaves the old name in place, yet the change notice is still raised.
            set
            {
                if (!string.IsNullOrEmpty(value))
                    _Name = value.Replace(":", "").Replace("：", "");
                Notify("Name");
            }
        }

        private string[] _ExcelRange = null;
        /// <summary>
        /// 在报表中的位置
        /// </summary>
        [XmlArray("excel")]
        [XmlArrayItem("i")]
        public string[] ExcelRange
        {
            get { return _ExcelRange; }
            set { _ExcelRange = value; Notify("ExcelRange"); }
        }

        private string[] _OrgRange = null;
        /// <summary>
        /// 1. [overlap] 说明这个位置与报告相同, 有重叠
        /// 2. 数字, X:Y 报告的合并栏位 
        /// </summary>
        [XmlArrayItem("i")]
        [XmlArray("org")]
        public string[] OrgRange
        {
            get { return _OrgRange; }
            set { _OrgRange = value; Notify("OrgRange"); }
        }

        private string _DBType = null;

        private int _DBLength = 0;


        [XmlAttribute("dbtype")]
        public string DBType
        {
            get { return _DBType; }
            set { _DBType = value; Notify("DBType"); }
        }
        [XmlAttribute("dblen")]
        public int DBLength
        {
            get { return _DBLength; }
            set { _DBLength = value; Notify("DBLength"); }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. The property name passed in must match
        /// the property for bindings to refresh.
        /// </summary>
        public void Notify(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

    [Serializable]
    [XmlRoot("map")]
    [XmlInclude(typeof(ExcelOrgDBNameMapping))]
    public class ExcelMapping
    {
        [XmlElement("createsql")]
        public string CreateSqlContent
        {
            get;
            set;
        }

        [XmlElement("tablename")]
        public string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// Each list item is written as a "mapping" element inside "mappings". The list stays null
        /// on a new instance until it is assigned or filled by deserialization.
        /// </summary>
        [XmlArray("mappings")]
        [XmlArrayItem("mapping")]
        public List<ExcelOrgDBNameMapping> Mappings
        {
            get;
            set;
        }
    }
}
