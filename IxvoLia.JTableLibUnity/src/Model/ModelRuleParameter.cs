/*
 * One rule parameter that names a table and a cell through two string attributes, both stored as
 * given with no checks.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    [Serializable]
    public class ModelRuleParameter
    {
        private string _Table;
        [XmlAttribute("table")]
        public string Table
        {
            get { return _Table; }
            set { _Table = value; }
        }
        private string _Cell;
        [XmlAttribute("cell")]
        public string Cell
        {
            get { return _Cell; }
            set { _Cell = value; }
        }
    }
}
