using System.IO;
using System.Xml.Serialization;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Reads the program's XML settings files (reporter configs, table mappings) into their model classes.
    /// </summary>
    public static class XmlSerializerHelper
    {
        /// <summary>
        /// Deserializes the XML text into a T through XmlSerializer.
        /// </summary>
        public static T XmlToObject<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Deserializes the XML read from the stream (an entry of a code package) into a T.
        /// </summary>
        public static T XmlToObject<T>(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(stream);
        }

        /// <summary>
        /// Serializes the object (its own type) into XML text through XmlSerializer; XmlToObject reads it back.
        /// </summary>
        public static string ObjectToXml(this object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Writes the object to the file as XML whose root element is named rootName (a list of schools as
        /// &lt;schools&gt;).
        /// </summary>
        public static void SaveToXml<T>(string filePath, T obj, string rootName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(rootName));
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, obj);
            }
        }
    }
}
