/*
 * XML-serializable description of one split target Excel file. Name is written as the "name"
 * attribute and ExcelPath as the "excelpath" element. The data copies form a "datacopies" array
 * whose entries are "datacopy" elements, so further copy kinds can be added without changing this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Beldevo.ExcelSpliter.Model
{
    /// <summary>
    /// 拆分目标Excel的数据模型
    /// 可有多个：可对应每个课堂，也可对应课堂的不同语言
    /// </summary>
    [Serializable]
    public class ModelSpliterTarget
    {
        private string _Name;
        private string _ExcelPath;
        /// <summary>
        /// Stays null until assigned, so code that reads DataCopies must handle a null list.
        /// </summary>
        private List<ModelSpliterDataCopy> _DataCopies = null;

        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        [XmlElement("excelpath")]
        public string ExcelPath
        {
            get
            {
                return _ExcelPath;
            }
            set
            {
                _ExcelPath = value;
            }
        }

        /// <summary>
        /// 数据copy各项：不要写死数据结构，以后有增减，不会更改该类
        /// </summary>
        [XmlArray("datacopies")]
        [XmlArrayItem("datacopy")]
        public List<ModelSpliterDataCopy> DataCopies
        {
            get
            {
                return _DataCopies;
            }
            set
            {
                _DataCopies = value;
            }
        }
    }
}
