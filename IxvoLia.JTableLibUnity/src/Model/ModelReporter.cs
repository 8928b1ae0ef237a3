/*
 * Describes one report for XmlSerializer: a sign and a zxxcf value as attributes, an ssxmlpath
 * element, and four wrapped lists of table items, copies, calculations and triggers.
 * ReadReport(year, reporter) picks one report out of a configuration's list by its Sign.
 */
namespace IxvoLia.JTableLibUnity.Model
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The root name applies only when a ModelReporter is serialized on its own; inside a
    /// configuration the element names come from the containing type.
    /// </summary>
    [XmlRoot("root"), XmlInclude(typeof(Reporters))]
    public class ModelReporter
    {
        private Reporters _Sign;
        private string _NeedZXXCF;
        private string _SSXMLPath;
        /// <summary>
        /// None of the lists is created here, so each stays null until it is assigned or filled
        /// from its XML element.
        /// </summary>
        private List<ModelReporterItem> _Tables;
        private List<ModelCopy> _Copys;
        private List<ModelCalculate> _Calculates;
        private List<ModelTrigger> _Triggers;

        [XmlArray("calculates"), XmlArrayItem("calculate")]
        public List<ModelCalculate> Calculates
        {
            get
            {
                return this._Calculates;
            }
            set
            {
                this._Calculates = value;
            }
        }

        [XmlArray("copies"), XmlArrayItem("copy")]
        public List<ModelCopy> Copys
        {
            get
            {
                return this._Copys;
            }
            set
            {
                this._Copys = value;
            }
        }

        /// <summary>
        /// Kept as the raw attribute text, and nothing in this class interprets it.
        /// </summary>
        [XmlAttribute("zxxcf")]
        public string NeedZXXCF
        {
            get
            {
                return this._NeedZXXCF;
            }
            set
            {
                this._NeedZXXCF = value;
            }
        }

        [XmlAttribute("sign")]
        public Reporters Sign
        {
            get
            {
                return this._Sign;
            }
            set
            {
                this._Sign = value;
            }
        }

        [XmlElement("ssxmlpath")]
        public string SSXMLPath
        {
            get
            {
                return this._SSXMLPath;
            }
            set
            {
                this._SSXMLPath = value;
            }
        }

        /// <summary>
        /// Named Tables in code but written as &lt;items&gt; with &lt;item&gt; children.
        /// </summary>
        [XmlArray("items"), XmlArrayItem("item")]
        public List<ModelReporterItem> Tables
        {
            get
            {
                return this._Tables;
            }
            set
            {
                this._Tables = value;
            }
        }

        [XmlArray("triggers"), XmlArrayItem("trigger")]
        public List<ModelTrigger> Triggers
        {
            get
            {
                return this._Triggers;
            }
            set
            {
                this._Triggers = value;
            }
        }
    }
}
