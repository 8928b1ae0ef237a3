using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxvoLia.Module.nfsjbgl
{
    public class AssemblyInfo
    {
        [XmlAttribute("Year")]
        public int Year { get; set; }
        [XmlAttribute("StartupTypeName")]
        public string StartupTypeName { get; set; }
        [XmlArray("Assemblies")]
        [XmlArrayItem("Name")]
        public List<string> Assemblies { get; set; }
    }
}
