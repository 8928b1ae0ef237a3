/*
 * A formula string together with the list of table/cell parameter elements that accompany it, used
 * as the rule element of both ModelCalculate and ModelTrigger.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxvoLia.JTableLibUnity.Model
{
    [Serializable]
    [XmlInclude(typeof(ModelRuleParameter))]
    public class ModelRule
    {
        /// <summary>
        /// Null when the parameters element is missing.
        /// </summary>
        private List<ModelRuleParameter> _Parameters;
        [XmlArray("parameters")]
        [XmlArrayItem("parameter")]
        public List<ModelRuleParameter> Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }

        private string _Formula;
        [XmlElement("formula")]
        public string Formula
        {
            get { return _Formula; }
            set { _Formula = value; }
        }
    }
}
