/*
 * Holds compare settings: the current and previous account IDs, the previous database name,
 * connection string and data-file path. Each setter raises PropertyChanged with its property name.
 * All but LastConnectionString are marked as XML attributes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace IxvoLia.Model
{
    [Serializable]
    public class ModelComparedSetting : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Both account IDs start at 0 until assigned.
        /// </summary>
        private int _CurrentAccountID = 0;
        /// <summary>
        /// 当前AccountId
        /// </summary>
        [XmlAttribute("CurrentAccountID")]
        public int CurrentAccountID
        {
            get { return _CurrentAccountID; }
            set { _CurrentAccountID = value; Notify("CurrentAccountID"); }
        }

        private int _LastAccountID = 0;
        /// <summary>
        /// 上一次AccountId
        /// </summary>
        [XmlAttribute("LastAccountID")]
        public int LastAccountID
        {
            get { return _LastAccountID; }
            set { _LastAccountID = value; Notify("LastAccountID"); }
        }

        private string _LastDataBase;
        /// <summary>
        /// 上一次数据库
        /// </summary>
        [XmlAttribute("LastDataBase")]
        public string LastDataBase
        {
            get { return _LastDataBase; }
            set { _LastDataBase = value; Notify("LastDataBase"); }
        }

        private string _LastConnectionString;
        /// <summary>
        /// Has no XmlAttribute, so XmlSerializer writes it as a child element rather than an
        /// attribute.
        /// </summary>
        public string LastConnectionString
        {
            get { return _LastConnectionString; }
            set { _LastConnectionString = value; Notify("LastConnectionString"); }
        }

        private string _LastDataFile;
        /// <summary>
        /// 上年数据文件：the last-year package file chosen on SQLite (the path the compare settings window shows).
        /// </summary>
        [XmlAttribute("LastDataFile")]
        public string LastDataFile
        {
            get { return _LastDataFile; }
            set { _LastDataFile = value; Notify("LastDataFile"); }
        }

        /// <summary>
        /// Setters call this even when the new value equals the old one.
        /// </summary>
        private void Notify(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
