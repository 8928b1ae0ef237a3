/*
 * Pairs an action attribute, kept as a raw string, with a rule element holding a formula and
 * parameters; each stays null when absent from the XML.
 */
using System;
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    [Serializable]
    [XmlInclude(typeof(ModelRule))]
    public class ModelTrigger
    {
        private string _Action;
        [XmlAttribute("action")]
        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private ModelRule _Rule;
        [XmlElement("rule")]
        public ModelRule Rule
        {
            get { return _Rule; }
            set { _Rule = value; }
        }
    }
}
