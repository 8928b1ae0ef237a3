/*
 * Describes one year's module setup for XML serialization: a root element named year with a year
 * attribute, a list of external assembly names, and module entries. Each entry names a module and
 * points at an assembly and a class path. The Xml attributes fix the element and attribute names
 * XmlSerializer reads and writes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxvoLia.Configuration.model
{
    [Serializable]
    [XmlRootAttribute("year")]
    [XmlInclude(typeof(ModelYearModuleDirect))]
    public class ModelYearModule
    {
        private int _Year;

        [XmlAttribute("year")]
        public int Year
        {
            get { return _Year; }
            set { _Year = value; }
        }

        private List<string> _ExternalAssemblies;
        /// <summary>
        /// Serialized as an externalassemblies element holding one externalassembly element per
        /// name.
        /// </summary>
        [XmlArray("externalassemblies")]
        [XmlArrayItem("externalassembly")]
        public List<string> ExternalAssemblies
        {
            get
            {
                return _ExternalAssemblies;
            }
            set
            {
                _ExternalAssemblies = value;
            }

        }

        private List<ModelYearModuleDirect> _ModuleDirect;
        /// <summary>
        /// Serialized as a moduledirects element holding one moduledirect element per entry.
        /// </summary>
        [XmlArray("moduledirects")]
        [XmlArrayItem("moduledirect")]
        public List<ModelYearModuleDirect> ModuleDirect
        {
            get { return _ModuleDirect; }
            set { _ModuleDirect = value; }
        }
    }

    [Serializable]
    public class ModelYearModuleDirect
    {
        private string _Name;
        /// <summary>
        /// The name is an attribute of moduledirect, while the assembly and class path below are
        /// child elements.
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        private string _ExternalAssembly;
        [XmlElement("externalassembly")]
        public string ExternalAssembly
        {
            get { return _ExternalAssembly; }
            set { _ExternalAssembly = value; }
        }



        private string _ClassPath;
        /// <summary>
        /// Read from a child element named class.
        /// </summary>
        [XmlElement("class")]
        public string ClassPath
        {
            get { return _ClassPath; }
            set { _ClassPath = value; }
        }
    }
}
