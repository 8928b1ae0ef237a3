using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Beldevo.Model._2015;

namespace Beldevo.JTableLibUnity
{
    /// <summary>
    /// Reads the region and school lists of a code package (regioninfo.xml, schoolinfo.xml): one
    /// record per "region" or "school" element (matched ignoring case), each child element setting
    /// the record's property of the same name. The layout is the one IxvoLia.JTableLibUnity's
    /// CodeXMLReader reads for the IxvoLia edition.
    /// </summary>
    public class CodeXMLReader
    {
        public static List<ModelRegionInfo> ReadRegion(Stream stream)
        {
            return Read<ModelRegionInfo>(stream, "region");
        }

        public static List<ModelSchoolInfo> ReadSchool(Stream stream)
        {
            return Read<ModelSchoolInfo>(stream, "school");
        }

        /// <summary>
        /// A record is added on its closing tag; child elements the record has no property for,
        /// and empty ones, are skipped. A value that does not convert to the property's type
        /// throws, and the whole read fails.
        /// </summary>
        private static List<T> Read<T>(Stream stream, string sign) where T : new()
        {
            List<T> items = new List<T>();
            XmlReader reader = XmlReader.Create(stream);
            T info = default(T);
            bool open = false;
            string current = string.Empty;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (string.Compare(reader.LocalName, sign, true) == 0)
                        {
                            info = new T();
                            open = true;
                            current = string.Empty;
                        }
                        else
                        {
                            current = open ? reader.LocalName : string.Empty;
                        }
                        break;
                    case XmlNodeType.Text:
                        if (!open || string.IsNullOrEmpty(current) || string.IsNullOrEmpty(reader.Value))
                            break;
                        PropertyInfo property = typeof(T).GetProperty(current);
                        if (property == null || !property.CanWrite)
                            break;
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        object value = type == typeof(bool) && (reader.Value == "0" || reader.Value == "1")
                            ? reader.Value == "1"
                            : Convert.ChangeType(reader.Value, type, CultureInfo.CurrentCulture);
                        property.SetValue(info, value, null);
                        break;
                    case XmlNodeType.EndElement:
                        if (string.Compare(reader.LocalName, sign, true) == 0 && open)
                        {
                            items.Add(info);
                            open = false;
                        }
                        current = string.Empty;
                        break;
                }
            }
            return items;
        }
    }
}
