/*
 * Holds one split item read from the XML configuration: its name, its option, and its "targets"
 * list. Assigning Name also fills Names by splitting the text on separators, so a name list can be
 * given in a single attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Beldevo.ExcelSpliter.Model
{
    /// <summary>
    /// 拆分项
    /// </summary>
    [Serializable]
    public class ModelSpliterItem
    {
        private string _Name;
        private string[] _Names;
        private SpliterItemOption _Option;
        private List<ModelSpliterTarget> _Targets;

        /// <summary>
        /// 拆分项名称
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return _Name; }
            set 
            { 
                // The raw text is kept as given, so Name still returns the unsplit text.
                _Name = value;
                // A null or empty name leaves Names holding whatever it held before; it is not
                // cleared.
                if (!string.IsNullOrEmpty(value))
                {
                    // Commas, semicolons and colons in ASCII and full-width forms, and spaces, all
                    // separate names, and empty pieces are dropped. For example "A，B; C" gives
                    // ["A", "B", "C"].
                    Names = value.Split(new char[] { ',', '，', ';', '；', ':', '：', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
        }

        /// <summary>
        /// 名称组
        /// </summary>
        public string[] Names
        {
            get { return _Names; }
            set { _Names = value; }
        }

        /// <summary>
        /// 选项
        /// </summary>
        [XmlAttribute("option")]
        public SpliterItemOption Option
        {
            get { return _Option; }
            set { _Option = value; }
        }

        /// <summary>
        /// 目标集合
        /// </summary>
        [XmlArray("targets"),XmlArrayItem("target")]
        public List<ModelSpliterTarget> Targets
        {
            get { return _Targets; }
            set { _Targets = value; }
        }
    }
}
