/*
 * Holds the current and previous account IDs and the last database name. XmlSerializer writes each
 * property as an attribute of the element rather than as a child element, using the names given in
 * XmlAttribute. Every property is a plain get/set with no validation.
 */
using System;
using System.Xml.Serialization;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// 最近访问帐套项设置
    /// </summary>
    [Serializable()]
    public class ModelCompareSetting
    {
        private int _CurrentAccountID;
        /// <summary>
        /// 当前访问帐套编码ID
        /// </summary>
        [XmlAttribute("CurrentAccountID")]
        public int CurrentAccountID
        {
            get { return _CurrentAccountID; }
            set { _CurrentAccountID = value; }
        }


        private int _LastAccountID;
        /// <summary>
        /// 上一次帐套编码ID
        /// </summary>
        [XmlAttribute("LastAccountID")]
        public int LastAccountID
        {
            get { return _LastAccountID; }
            set { _LastAccountID = value; }
        }

        private string _LastDataBase;
        /// <summary>
        /// 上次所在数据库
        /// </summary>
        [XmlAttribute("LastDataBase")]
        public string LastDataBase
        {
            get { return _LastDataBase; }
            set { _LastDataBase = value; }
        }
    }
}
