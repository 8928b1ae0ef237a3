/*
 * Root of an XML document listing reporter entries; each reporter element under reporters becomes
 * a ModelReporter, and the list is null when reporters is absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    [XmlRoot("root")]
    [XmlInclude(typeof(ModelReporter))]
    public class ModelReporterConfig
    {
        private List<ModelReporter> _Reporters;
        [XmlArray("reporters")]
        [XmlArrayItem("reporter")]
        public List<ModelReporter> Reporters
        {
            get { return _Reporters; }
            set { _Reporters = value; }
        }
    }
}
