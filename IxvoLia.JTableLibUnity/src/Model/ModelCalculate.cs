/*
 * Holds one calculation read from or written to XML: the value-to-table and value-to-cell
 * attributes as plain strings, plus a nested rule element carrying a formula and its parameters.
 */
using System;
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    [Serializable]
    [XmlInclude(typeof(ModelRule))]
    public class ModelCalculate
    {
        private string _ValueToTable;
        [XmlAttribute("value-to-table")]
        public string ValueToTable
        {
            get { return _ValueToTable; }
            set { _ValueToTable = value; }
        }

        private string _ValueToCell;
        [XmlAttribute("value-to-cell")]
        public string ValueToCell
        {
            get { return _ValueToCell; }
            set { _ValueToCell = value; }
        }

        /// <summary>
        /// Null when the XML has no rule element; nothing here creates one.
        /// </summary>
        private ModelRule _Rule;
        [XmlElement("rule")]
        public ModelRule Rule
        {
            get { return _Rule; }
            set { _Rule = value; }
        }
    }
}
