/*
 * Holds the account set IDs for the current and previous year and the database name of the
 * comparison account set, which XmlSerializer writes as attributes of the element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace IxvoLia.View.jblr
{
    /// <summary>
    /// 对比设置
    /// </summary>
    [Serializable]
    public class ModelCompareSetting
    {
        private int _CurrentAccountID;
        /// <summary>
        /// 本年数据账套ID
        /// </summary>
        [XmlAttribute("CurrentAccountID")]
        public int CurrentAccountID 
        {
            get { return _CurrentAccountID; }
            set { _CurrentAccountID = value; }
        }

        private int _LastAccountID;
        /// <summary>
        /// 上年数据账套ID
        /// </summary>
        [XmlAttribute("LastAccountID")]
        public int LastAccountID 
        {
            get { return _LastAccountID; }
            set { _LastAccountID = value; }
        }

        /// <summary>
        /// With no name given, the attribute is written under the property name LastDataBase, and a
        /// null value is left out of the XML.
        /// </summary>
        private string _LastDataBase;
        /// <summary>
        /// 对比账套的数据库
        /// </summary>
        [XmlAttribute()]
        public string LastDataBase
        {
            get {return _LastDataBase ;}
            set {_LastDataBase = value ;}
        }

    }
}
