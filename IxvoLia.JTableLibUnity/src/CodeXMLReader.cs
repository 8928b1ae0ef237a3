/*
 * Turns XML streams of code lists into lists of region, school and classification records. Each of
 * the three readers walks its stream forward once with an XmlReader and keeps two locals: the
 * record being filled, which is non-null only between a record element's start and end tags, and
 * the name of the latest child element seen inside it. Text nodes are routed by that name to one
 * field of the record, and the record is appended when its closing tag arrives. The readers share
 * no state, and each reads the stream it is given to the end.
 */
namespace IxvoLia.JTableLibUnity
{
    using IxvoLia.Model;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Reads the region, school and classification code lists from XML streams, one flat record
    /// object per matching element.
    /// </summary>
    public class CodeXMLReader
    {
        private const string SCHOOLSIGN = "school";
        private const string REGIONSIGN = "region";

        /// <summary>
        /// The package entry being read (regioninfo.xml, schoolinfo.xml, ...), set by the 2018 code importers before each read.
        /// </summary>
        public static string path;

        /// <summary>
        /// Builds one ModelRegionInfo per "region" element, matched case-insensitively; child
        /// element names must match the case labels exactly.
        /// </summary>
        public static List<ModelRegionInfo> ReadRegion(Stream stream)
        {
            List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
            // XmlReader.Create with default settings prohibits DTD processing, so a document
            // carrying a DOCTYPE throws an XmlException; attributes are read only on request, so
            // values stored as attributes are never picked up by this loop.
            XmlReader reader = XmlReader.Create(stream);
            ModelRegionInfo info = null;
            string current = string.Empty;
            // Read visits nodes in document order; indentation between elements arrives as
            // Whitespace nodes and CDATA sections as CDATA nodes, so neither reaches the Text case
            // and a value wrapped in CDATA is left unset.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    // A self-closing element such as <region/> arrives here but produces no
                    // EndElement, so its record is never appended and stays open until the next
                    // region start replaces it.
                    case XmlNodeType.Element:
                        if (string.IsNullOrEmpty(reader.LocalName))
                        {
                            break;
                        }
                        // A new "region" start drops any record still open, so nested or unclosed
                        // region elements lose their data.
                        if (string.Compare(reader.LocalName, "region", true) == 0)
                        {
                            info = new ModelRegionInfo();
                        }
                        else if (((info != null) && (reader.NodeType == XmlNodeType.Element)) && !string.IsNullOrEmpty(reader.LocalName))
                        {
                            current = reader.LocalName;
                        }
                        else
                        {
                            // Elements outside a record, such as a wrapping root element, clear
                            // current, so stray text before the first record is not stored.
                            current = string.Empty;
                        }
                        break;

                    case XmlNodeType.Text:
                    {
                        // Text outside a record, under an unknown element, or empty is ignored, so
                        // the fields keep their default values.
                        if (((info == null) || string.IsNullOrEmpty(current)) || ((reader.NodeType != XmlNodeType.Text) || string.IsNullOrEmpty(reader.Value)))
                        {
                            break;
                        }
                        // The text is taken as is: string fields keep surrounding spaces, so
                        // <DQMC> A </DQMC> stores " A ", while the Parse calls accept leading and
                        // trailing white space.
                        switch (current)
                        {
                            case "Tel":
                                // When one element's text is split into several text nodes, for
                                // example ab<!--c-->de, each node overwrites the field and "de" is
                                // kept; a repeated child element likewise overwrites the earlier
                                // value.
                                info.Tel = reader.Value;
                                break;

                            case "DQMC":
                                info.DQMC = reader.Value;
                                break;

                            case "levelNum":
                                // short.Parse and the other Parse calls throw on malformed text,
                                // which aborts the whole read with no partial list returned.
                                info.levelNum = short.Parse(reader.Value);
                                break;

                            case "DQDM":
                                info.DQDM = reader.Value;
                                break;

                            case "DQMCSZM":
                                info.DQMCSZM = reader.Value;
                                break;

                            case "SXMZ":
                                info.SXMZ = reader.Value;
                                break;

                            case "GMLQ":
                                info.GMLQ = reader.Value;
                                break;

                            case "ZYSQ":
                                info.ZYSQ = reader.Value;
                                break;

                            case "SFZDY":
                                info.SFZDY = reader.Value;
                                break;

                            case "Updater":
                                info.Updater = reader.Value;
                                break;

                            case "XZQH":
                                info.XZQH = reader.Value;
                                break;

                            case "JJSX":
                                info.JJSX = reader.Value;
                                break;

                            case "BJSX":
                                info.BJSX = reader.Value;
                                break;

                            case "LPTK":
                                info.LPTK = reader.Value;
                                break;

                            case "Ver":
                                // Ver is parsed as a 64-bit integer, so a value beyond long's
                                // range throws an OverflowException and ends the read.
                                info.Ver = long.Parse(reader.Value);
                                break;

                            case "UpdateTime":
                                // DateTime.Parse uses the current culture, so the same file can
                                // parse differently on machines with different regional settings.
                                info.UpdateTime = DateTime.Parse(reader.Value);
                                break;

                            case "EDUC":
                                info.EDUC = reader.Value;
                                break;

                            case "PROV":
                                info.PROV = reader.Value;
                                break;

                            case "CITY":
                                info.CITY = reader.Value;
                                break;

                            case "COUN":
                                info.COUN = reader.Value;
                                break;
                        }
                        break;
                    }
                    case XmlNodeType.EndElement:
                        // The record is added only on the closing tag, so a file cut off
                        // mid-record drops that record.
                        if (!string.IsNullOrEmpty(reader.LocalName) && (string.Compare(reader.LocalName, "region", true) == 0))
                        {
                            // Nested region elements end twice: the inner end tag appends the
                            // record and clears info, so the outer end tag appends a null entry to
                            // the list.
                            regions.Add(info);
                            info = null;
                            current = string.Empty;
                        }
                        break;
                }
            }
            // A well-formed stream with no region elements yields an empty list rather than null.
            return regions;
        }

        /// <summary>
        /// Same parsing scheme as ReadRegion, applied to "school" elements.
        /// </summary>
        public static List<ModelSchoolInfo> ReadSchool(Stream stream)
        {
            List<ModelSchoolInfo> schools = new List<ModelSchoolInfo>();
            XmlReader reader = XmlReader.Create(stream);
            ModelSchoolInfo info = null;
            string current = string.Empty;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (string.IsNullOrEmpty(reader.LocalName))
                        {
                            break;
                        }
                        // A school element whose children carry no text still produces a record,
                        // with every field at its default, once its end tag is reached.
                        if (string.Compare(reader.LocalName, "school", true) == 0)
                        {
                            info = new ModelSchoolInfo();
                        }
                        else if (((info != null) && (reader.NodeType == XmlNodeType.Element)) && !string.IsNullOrEmpty(reader.LocalName))
                        {
                            current = reader.LocalName;
                        }
                        else
                        {
                            current = string.Empty;
                        }
                        break;

                    case XmlNodeType.Text:
                    {
                        if (((info == null) || string.IsNullOrEmpty(current)) || ((reader.NodeType != XmlNodeType.Text) || string.IsNullOrEmpty(reader.Value)))
                        {
                            break;
                        }
                        switch (current)
                        {
                            case "DQMC":
                                info.DQMC = reader.Value;
                                break;

                            case "XXLBDMSFKXG":
                                // Several school fields are sbyte, so values outside -128 to 127
                                // throw an OverflowException.
                                info.XXLBDMSFKXG = sbyte.Parse(reader.Value);
                                break;

                            case "DQDM":
                                info.DQDM = reader.Value;
                                break;

                            case "ZXXXXDM":
                                info.ZXXXXDM = reader.Value;
                                break;

                            case "GXSXDM":
                                info.GXSXDM = sbyte.Parse(reader.Value);
                                break;

                            case "ZXXLB":
                                // ZXXLB, CXFLDM, LSGXDM, JGSSYTJ, XXLBDM and JGS are parsed as
                                // short, so each must lie in -32768 to 32767, and text such as
                                // "12.0" throws a FormatException because only integer digits are
                                // accepted.
                                info.ZXXLB = short.Parse(reader.Value);
                                break;

                            case "DQDMAll":
                                info.DQDMAll = reader.Value;
                                break;

                            case "SFZDY":
                                info.SFZDY = sbyte.Parse(reader.Value);
                                break;

                            case "Updater":
                                info.Updater = reader.Value;
                                break;

                            case "XXMC":
                                info.XXMC = reader.Value;
                                break;

                            case "SYQK":
                                info.SYQK = sbyte.Parse(reader.Value);
                                break;

                            case "XXDM":
                                info.XXDM = reader.Value;
                                break;

                            case "XXMCSZM":
                                info.XXMCSZM = reader.Value;
                                break;

                            case "Ver":
                                info.Ver = long.Parse(reader.Value);
                                break;

                            case "UpdateTime":
                                info.UpdateTime = DateTime.Parse(reader.Value);
                                break;

                            case "Tel":
                                info.Tel = reader.Value;
                                break;

                            case "CXFLDM":
                                info.CXFLDM = short.Parse(reader.Value);
                                break;

                            case "LSGXDM":
                                info.LSGXDM = short.Parse(reader.Value);
                                break;

                            case "JGSSYTJ":
                                info.JGSSYTJ = short.Parse(reader.Value);
                                break;

                            case "XXLBDM":
                                info.XXLBDM = short.Parse(reader.Value);
                                break;

                            case "JGS":
                                info.JGS = short.Parse(reader.Value);
                                break;

                            case "JSZ":
                                info.JSZ = reader.Value;
                                break;

                            case "PHX":
                                info.PHX = reader.Value;
                                break;

                            case "MZXX":
                                info.MZXX = reader.Value;
                                break;

                            case "EDUC":
                                info.EDUC = reader.Value;
                                break;

                            case "PROV":
                                info.PROV = reader.Value;
                                break;

                            case "CITY":
                                info.CITY = reader.Value;
                                break;

                            case "COUN":
                                info.COUN = reader.Value;
                                break;
                        }
                        break;
                    }
                    case XmlNodeType.EndElement:
                        if ((!string.IsNullOrEmpty(reader.LocalName) && (reader.NodeType == XmlNodeType.EndElement)) && (string.Compare(reader.LocalName, "school", true) == 0))
                        {
                            // Records are appended only here, so they come out in document order,
                            // and a file holding the same school code twice returns both entries.
                            schools.Add(info);
                            info = null;
                            current = string.Empty;
                        }
                        break;
                }
            }
            // Malformed XML makes Read throw instead of returning false, so this point is reached
            // only for a well-formed stream and no partial list is ever returned.
            return schools;
        }

        /// <summary>
        /// Reads ClassificationInfo records whose element name is "school" or "region", chosen by
        /// type; any type other than school reads region elements.
        /// </summary>
        public static List<ClassificationInfo> ReadClassInfo(Stream stream, ReadDataType type)
        {
            // str decides which element name marks a record; the other name is then treated as an
            // ordinary child and, inside an open record, only sets current.
            string str = (type == ReadDataType.school) ? "school" : "region";
            List<ClassificationInfo> classifyList = new List<ClassificationInfo>();
            XmlReader reader = XmlReader.Create(stream);
            ClassificationInfo info = null;
            string current = string.Empty;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (string.IsNullOrEmpty(reader.LocalName))
                        {
                            break;
                        }
                        // With the region name selected, a file that holds only school elements
                        // gives an empty list rather than an error.
                        if (string.Compare(reader.LocalName, str, true) == 0)
                        {
                            info = new ClassificationInfo();
                        }
                        else if (((info != null) && (reader.NodeType == XmlNodeType.Element)) && !string.IsNullOrEmpty(reader.LocalName))
                        {
                            current = reader.LocalName;
                        }
                        else
                        {
                            current = string.Empty;
                        }
                        break;

                    case XmlNodeType.Text:
                    {
                        if (((info == null) || string.IsNullOrEmpty(current)) || ((reader.NodeType != XmlNodeType.Text) || string.IsNullOrEmpty(reader.Value)))
                        {
                            break;
                        }
                        switch (current)
                        {
                            // The tag is upper-case LEVELNUM here, unlike levelNum in ReadRegion,
                            // and the switch is case-sensitive, so a file using the region
                            // spelling leaves LEVELNUM at its default.
                            case "LEVELNUM":
                                info.LEVELNUM = short.Parse(reader.Value);
                                break;

                            case "DQDM":
                                info.DQDM = reader.Value;
                                break;

                            case "CLASSIFICATION":
                                info.CLASSIFICATION = reader.Value;
                                break;

                            case "DQMC":
                                info.DQMC = reader.Value;
                                break;
                        }
                        break;
                    }
                    case XmlNodeType.EndElement:
                        if ((!string.IsNullOrEmpty(reader.LocalName) && (reader.NodeType == XmlNodeType.EndElement)) && (string.Compare(reader.LocalName, str, true) == 0))
                        {
                            // As in the other readers, the record is appended only at its own
                            // closing tag, and a truncated file makes Read throw an XmlException,
                            // discarding the records gathered so far.
                            classifyList.Add(info);
                            info = null;
                            current = string.Empty;
                        }
                        break;
                }
            }
            return classifyList;
        }
    }
}
