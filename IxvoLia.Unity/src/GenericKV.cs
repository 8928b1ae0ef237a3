/*
 * A nine-slot generic record for XML serialization: each instance is written as an item element
 * whose values appear as the attributes key1 to key9.
 */
using System.Xml.Serialization;

namespace IxvoLia.Unity
{
    /// <summary>
    /// XmlAttribute mapping needs each type argument to be a simple type that can be written as
    /// attribute text; otherwise XmlSerializer throws InvalidOperationException when it is built
    /// for this type.
    /// </summary>
    [XmlRoot("item")]
    [System.Serializable]
    public class GenericKV<TP1, TP2, TP3, TP4, TP5, TP6, TP7, TP8, TP9>
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances on read; it
        /// leaves every slot at its type's default.
        /// </summary>
        public GenericKV()
        { }

        /// <summary>
        /// Assigns through the properties, pairing t1 with Key1 and so on up to t9 with Key9.
        /// </summary>
        public GenericKV(TP1 t1, TP2 t2, TP3 t3, TP4 t4, TP5 t5, TP6 t6, TP7 t7, TP8 t8, TP9 t9)
        {
            Key1 = t1;
            Key2 = t2;
            Key3 = t3;
            Key4 = t4;
            Key5 = t5;
            Key6 = t6;
            Key7 = t7;
            Key8 = t8;
            Key9 = t9;
        }

        /// <summary>
        /// XmlSerializer reads and writes only the public properties, so the XML uses the attribute
        /// names on them, never these field names.
        /// </summary>
        private TP1 _tp1;
        private TP2 _tp2;
        private TP3 _tp3;
        private TP4 _tp4;
        private TP5 _tp5;
        private TP6 _tp6;
        private TP7 _tp7;
        private TP8 _tp8;
        private TP9 _tp9;
        [XmlAttribute("key1")]
        public TP1 Key1
        {
            get { return _tp1; }
            set { _tp1 = value; }
        }
        [XmlAttribute("key2")]
        public TP2 Key2
        {
            get { return _tp2; }
            set { _tp2 = value; }
        }
        [XmlAttribute("key3")]
        public TP3 Key3
        {
            get { return _tp3; }
            set { _tp3 = value; }
        }
        [XmlAttribute("key4")]
        public TP4 Key4
        {
            get { return _tp4; }
            set { _tp4 = value; }
        }
        [XmlAttribute("key5")]
        public TP5 Key5
        {
            get { return _tp5; }
            set { _tp5 = value; }
        }
        [XmlAttribute("key6")]
        public TP6 Key6
        {
            get { return _tp6; }
            set { _tp6 = value; }
        }
        [XmlAttribute("key7")]
        public TP7 Key7
        {
            get { return _tp7; }
            set { _tp7 = value; }
        }
        [XmlAttribute("key8")]
        public TP8 Key8
        {
            get { return _tp8; }
            set { _tp8 = value; }
        }
        [XmlAttribute("key9")]
        public TP9 Key9
        {
            get { return _tp9; }
            set { _tp9 = value; }
        }
    }
}
