using System.Xml.Serialization;

namespace Beldevo.Unity
{
    /// <summary>
    /// A plain pair of typed values, each written as an XML attribute on an item element (the
    /// two-value form of IxvoLia.Unity's GenericKV).
    /// </summary>
    [XmlRoot("item")]
    [System.Serializable]
    public class GenericKV<TP1, TP2>
    {
        public GenericKV()
        { }

        public GenericKV(TP1 t1, TP2 t2)
        {
            Key1 = t1;
            Key2 = t2;
        }

        [XmlAttribute("key1")]
        public TP1 Key1 { get; set; }

        [XmlAttribute("key2")]
        public TP2 Key2 { get; set; }
    }
}
