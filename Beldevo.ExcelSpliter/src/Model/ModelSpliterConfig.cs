/*
 * Models the root of the XML split configuration, an element named "root" whose "items" array
 * holds one ModelSpliterItem per "item" child element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Beldevo.ExcelSpliter.Model
{
    /// <summary>
    /// 拆分配置
    /// </summary>
    [XmlRoot("root")]
    public class ModelSpliterConfig
    {
        private List<ModelSpliterItem> _Items;

        /// <summary>
        /// 拆分项集合
        /// </summary>
        [XmlArray("items"), XmlArrayItem("item")]
        public List<ModelSpliterItem> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

    }
}
