/*
 * Holds one reporter entry's XML attributes (sign, two names, a gjcf flag, a data table name, a
 * child sign and a jgscell value), all stored exactly as read.
 */
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    public class ModelReporterItem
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

        private string _Name2;
        [XmlAttribute("name2")]
        public string Name2
        {
            get { return _Name2; }
            set { _Name2 = value; }
        }

        /// <summary>
        /// XmlSerializer reads this attribute as xs:boolean, so only true, false, 1 or 0 are
        /// accepted; when it is missing, the value stays false.
        /// </summary>
        private bool _IsGJCF;
        [XmlAttribute("gjcf")]
        public bool IsGJCF
        {
            get { return _IsGJCF; }
            set { _IsGJCF = value; }
        }

        private string _DataTableName;
        [XmlAttribute("datatablename")]
        public string DataTableName
        {
            get { return _DataTableName; }
            set { _DataTableName = value; }
        }

        /// <summary>
        /// Kept as a raw string; no lookup or check against other entries happens here.
        /// </summary>
        private string _ChildSign;
        [XmlAttribute("child")]
        public string ChildSign
        {
            get { return _ChildSign; }
            set { _ChildSign = value; }
        }

        /// <summary>
        /// An attribute here, while ModelJTableMapping stores a same-named value as an element.
        /// </summary>
        private string _JGSCell;
        [XmlAttribute("jgscell")]
        public string JGSCell
        {
            get { return _JGSCell; }
            set { _JGSCell = value; }
        }
    }
}
