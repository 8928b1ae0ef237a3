/*
 * Holders of two to six typed values. XmlSerializer writes each as an element named item whose
 * values are the attributes key1, key2 and so on, in the order of the type parameters. Every class
 * follows the same pattern, so a change to one is usually needed in all of them.
 */
using System.Xml.Serialization;

namespace IxvoLia.Unity
{
    /// <summary>
    /// A plain holder of two typed values, written as XML attributes like the nine-value GenericKV.
    /// </summary>
    [XmlRoot("item")]
    [System.Serializable]
    public class GenericKV<TP1, TP2>
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when it
        /// reads XML, and then sets Key1 and Key2 from the attributes. Without it, deserialization
        /// fails.
        /// </summary>
        public GenericKV()
        { }

        /// <summary>
        /// The values are positional: t1 becomes Key1 and t2 becomes Key2.
        /// </summary>
        public GenericKV(TP1 t1, TP2 t2)
        {
            Key1 = t1;
            Key2 = t2;
        }

        /// <summary>
        /// The attribute names form the stored XML. If one is renamed, existing XML no longer fills
        /// the property, and it keeps its default value. Only simple types such as strings, numbers
        /// and enums can be attributes, so a class-typed TP makes XmlSerializer throw when it is
        /// created.
        /// </summary>
        [XmlAttribute("key1")]
        public TP1 Key1 { get; set; }
        [XmlAttribute("key2")]
        public TP2 Key2 { get; set; }
    }

    /// <summary>
    /// A plain holder of three typed values, written as XML attributes like the nine-value GenericKV.
    /// </summary>
    [XmlRoot("item")]
    [System.Serializable]
    public class GenericKV<TP1, TP2, TP3>
    {
        public GenericKV()
        { }

        public GenericKV(TP1 t1, TP2 t2, TP3 t3)
        {
            Key1 = t1;
            Key2 = t2;
            Key3 = t3;
        }

        [XmlAttribute("key1")]
        public TP1 Key1 { get; set; }
        [XmlAttribute("key2")]
        public TP2 Key2 { get; set; }
        [XmlAttribute("key3")]
        public TP3 Key3 { get; set; }
    }

    /// <summary>
    /// A holder of four values, with the same XML form and constructors.
    /// </summary>
    [XmlRoot("item")]
    [System.Serializable]
    public class GenericKV<TP1, TP2, TP3, TP4>
    {
        public GenericKV()
        { }

        public GenericKV(TP1 t1, TP2 t2, TP3 t3, TP4 t4)
        {
            Key1 = t1;
            Key2 = t2;
            Key3 = t3;
            Key4 = t4;
        }

        [XmlAttribute("key1")]
        public TP1 Key1 { get; set; }
        [XmlAttribute("key2")]
        public TP2 Key2 { get; set; }
        [XmlAttribute("key3")]
        public TP3 Key3 { get; set; }
        [XmlAttribute("key4")]
        public TP4 Key4 { get; set; }
    }

    /// <summary>
    /// A holder of five values, written as attributes key1 to key5.
    /// </summary>
    [XmlRoot("item")]
    [System.Serializable]
    public class GenericKV<TP1, TP2, TP3, TP4, TP5>
    {
        public GenericKV()
        { }

        public GenericKV(TP1 t1, TP2 t2, TP3 t3, TP4 t4, TP5 t5)
        {
            Key1 = t1;
            Key2 = t2;
            Key3 = t3;
            Key4 = t4;
            Key5 = t5;
        }

        [XmlAttribute("key1")]
        public TP1 Key1 { get; set; }
        [XmlAttribute("key2")]
        public TP2 Key2 { get; set; }
        [XmlAttribute("key3")]
        public TP3 Key3 { get; set; }
        [XmlAttribute("key4")]
        public TP4 Key4 { get; set; }
        [XmlAttribute("key5")]
        public TP5 Key5 { get; set; }
    }

    /// <summary>
    /// A holder of six values, written as attributes key1 to key6.
    /// </summary>
    [XmlRoot("item")]
    [System.Serializable]
    public class GenericKV<TP1, TP2, TP3, TP4, TP5, TP6>
    {
        public GenericKV()
        { }

        public GenericKV(TP1 t1, TP2 t2, TP3 t3, TP4 t4, TP5 t5, TP6 t6)
        {
            Key1 = t1;
            Key2 = t2;
            Key3 = t3;
            Key4 = t4;
            Key5 = t5;
            Key6 = t6;
        }

        [XmlAttribute("key1")]
        public TP1 Key1 { get; set; }
        [XmlAttribute("key2")]
        public TP2 Key2 { get; set; }
        [XmlAttribute("key3")]
        public TP3 Key3 { get; set; }
        [XmlAttribute("key4")]
        public TP4 Key4 { get; set; }
        [XmlAttribute("key5")]
        public TP5 Key5 { get; set; }
        [XmlAttribute("key6")]
        public TP6 Key6 { get; set; }
    }
}
