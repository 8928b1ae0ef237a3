/*
 * Describes one year's setup for XmlSerializer. The root <year> element carries a year attribute
 * and holds an <externalassemblies> list of <externalassembly> strings. It also holds a
 * <moduledirects> list of <moduledirect> entries. Each entry has a name attribute plus
 * <externalassembly> and <class> child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Beldevo.Configuration.model
{
    [XmlInclude(typeof(ModelYearModuleDirect))]
    [XmlRoot("year")]
    [System.Serializable]
    public class ModelYearModule
    {
        private int _Year;
        [XmlAttribute("year")]
        /// <summary>
        /// 年份
        /// </summary>
        public int Year
        {
            get { return _Year; }
            set { _Year = value; }
        }

        /// <summary>
        /// No initializer, so after deserializing a document that lacks &lt;externalassemblies&gt;
        /// this stays null.
        /// </summary>
        private List<string> _ExternalAssemblies;
        [XmlArray("externalassemblies")]
        [XmlArrayItem("externalassembly")]
        public List<string> ExternalAssemblies
        {
            get { return _ExternalAssemblies; }
            set { _ExternalAssemblies = value; }
        }



        /// <summary>
        /// Also null when &lt;moduledirects&gt; is absent. An empty element gives an empty list
        /// instead.
        /// </summary>
        private List<ModelYearModuleDirect> _ModuleDirect;
        [XmlArray("moduledirects")]
        [XmlArrayItem("moduledirect")]
        public List<ModelYearModuleDirect> ModuleDirect
        {
            get { return _ModuleDirect; }
            set { _ModuleDirect = value; }
        }
    }


    [System.Serializable]
    public class ModelYearModuleDirect
    {
        /// <summary>
        /// Serialized as the name attribute of each &lt;moduledirect&gt; element.
        /// </summary>
        private string _Name;

        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        /// <summary>
        /// 外部独立的DLL
        /// </summary>
        [XmlElement("externalassembly")]
        public string ExternalAssembly { get; set; }


        /// <summary>
        /// 对应的类源代码
        /// </summary>
        [XmlElement("class")]
        public string ClassPath { get; set; }

    }


}
