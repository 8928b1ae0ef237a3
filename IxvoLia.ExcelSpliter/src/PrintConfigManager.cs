/*
 * Holds two process-wide print settings, named "horizontal" and "vertical", and stores them as XML
 * in printconfig.ini beside the executable. The static constructor reads the file when it exists
 * and then fills in defaults for any setting the file lacked. Save writes both settings back. Each
 * PrinterConfig is turned to and from one PrinterConfig element, whose Name attribute tells which
 * setting it is.
 */
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System;
using System.IO;
using System.Xml;

namespace IxvoLia.ExcelSpliter
{
    public class PrintConfigManager
    {
        private static string path;


        /// <summary>
        /// A parse failure in the file surfaces on first use of the class as a
        /// TypeInitializationException. Init runs after ReadXml, so defaults replace only what the
        /// file did not provide.
        /// </summary>
        static PrintConfigManager()
        {
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printconfig.ini");
            if (File.Exists(path))
            {
                ReadXml(path);
            }
            Init();
        }

        private static PrinterConfig _HorizontalPrintConfig;
        public static PrinterConfig HorizontalPrintConfig
        {
            get { return _HorizontalPrintConfig; }
            set { _HorizontalPrintConfig = value; }
        }

        private static PrinterConfig _VerticalPrintConfig;
        public static PrinterConfig VerticalPrintConfig
        {
            get { return _VerticalPrintConfig; }
            set { _VerticalPrintConfig = value; }
        }

        /// <summary>
        /// Reads the child elements of the document's first node. Elements whose Name is neither
        /// "horizontal" nor "vertical" are ignored, and a repeated name keeps the last one.
        /// XmlResolver is null, so external resources the file references are not fetched.
        /// </summary>
        private static void ReadXml(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (var obj in doc.FirstChild.ChildNodes)
            {
                var xmlElement = obj as XmlElement;
                if (xmlElement != null)
                {
                    var name = xmlElement.GetAttribute("Name");
                    if (name == "horizontal")
                    {
                        HorizontalPrintConfig = XmlElementToPrinterConfig(xmlElement);
                    }
                    else if (name == "vertical")
                    {
                        VerticalPrintConfig = XmlElementToPrinterConfig(xmlElement);
                    }
                }
            }

        }

        public static void Save()
        {
            SaveToXml(path);
        }

        /// <summary>
        /// Rebuilds the whole file from scratch, with a Root element holding both settings, and
        /// replaces what was there.
        /// </summary>
        private static void SaveToXml(string file)
        {
            XmlDocument doc = new XmlDocument();
            var root = doc.CreateElement("Root");
            doc.AppendChild(root);
            var t = PrinterConfigToXmlElement(doc, HorizontalPrintConfig, "horizontal");
            root.AppendChild(t);
            t = PrinterConfigToXmlElement(doc, VerticalPrintConfig, "vertical");
            root.AppendChild(t);

            doc.Save(file);
        }

        /// <summary>
        /// PrinterName and PaperType may be absent, and an absent or empty PrinterName keeps the
        /// constructor default, the system default printer name. The other attributes are required:
        /// a missing one reads as an empty string and its Parse call throws.
        /// </summary>
        private static PrinterConfig XmlElementToPrinterConfig(XmlElement xmlElement)
        {
            PrinterConfig printerConfig = new PrinterConfig();
            if (xmlElement.HasAttribute("PrinterName"))//兼容老版本
            {
                var temp = xmlElement.GetAttribute("PrinterName");
                if (!string.IsNullOrEmpty(temp))
                {
                    printerConfig.PrinterName = temp;
                }
            }
           
            printerConfig.FitWorksheetWidthToPages = bool.Parse(xmlElement.GetAttribute("FitWorksheetWidthToPages"));
            printerConfig.FitWorksheetHeightToPages = bool.Parse(xmlElement.GetAttribute("FitWorksheetHeightToPages"));
            printerConfig.Landscape = bool.Parse(xmlElement.GetAttribute("Landscape"));
            // A negative scale means fit-to-page mode and maps to null; "-1" is what the writer
            // stores for null, while 75 stays 75.
            var scale = int.Parse(xmlElement.GetAttribute("PrintScale"));
            if (scale < 0)
            {
                printerConfig.PrintScale = null;
            }
            else
            {
                printerConfig.PrintScale = scale;
            }
            // double.Parse here and ToString in the writer both use the current culture's decimal
            // separator.
            printerConfig.LeftMargin = double.Parse(xmlElement.GetAttribute("LeftMargin"));
            printerConfig.TopMargin = double.Parse(xmlElement.GetAttribute("TopMargin"));
            printerConfig.RightMargin = double.Parse(xmlElement.GetAttribute("RightMargin"));
            printerConfig.BottomMargin = double.Parse(xmlElement.GetAttribute("BottomMargin"));
            if (xmlElement.HasAttribute("PaperType"))//兼容老版本
            {
                printerConfig.PaperType =(PaperType)int.Parse(xmlElement.GetAttribute("PaperType"));
            }
            return printerConfig;
        }

        /// <summary>
        /// Writes a null PrintScale as "-1" and PaperType as its integer value. PrintDate,
        /// PrintPageNumber and IsKongBiaoPrint are not stored, so a config read back from the file
        /// has them false.
        /// </summary>
        private static XmlElement PrinterConfigToXmlElement(XmlDocument xmldoc, PrinterConfig printerConfig, string name)
        {
            XmlElement element = xmldoc.CreateElement("PrinterConfig");
            element.SetAttribute("Name", name);
            element.SetAttribute("PrinterName", printerConfig.PrinterName);
            element.SetAttribute("FitWorksheetWidthToPages", printerConfig.FitWorksheetWidthToPages.ToString());
            element.SetAttribute("FitWorksheetHeightToPages", printerConfig.FitWorksheetHeightToPages.ToString());
            element.SetAttribute("Landscape", printerConfig.Landscape.ToString());
            element.SetAttribute("LeftMargin", printerConfig.LeftMargin.ToString());
            element.SetAttribute("TopMargin", printerConfig.TopMargin.ToString());
            element.SetAttribute("RightMargin", printerConfig.RightMargin.ToString());
            element.SetAttribute("BottomMargin", printerConfig.BottomMargin.ToString());
            element.SetAttribute("PaperType", ((int)printerConfig.PaperType).ToString());
            if (printerConfig.PrintScale.HasValue)
            {
                element.SetAttribute("PrintScale", printerConfig.PrintScale.Value.ToString());
            }
            else
            {
                element.SetAttribute("PrintScale", "-1");
            }
            return element;
        }

        /// <summary>
        /// Defaults for whatever the file did not supply: both use A4 with fit-to-page and differ
        /// in Landscape and in the right margin.
        /// </summary>
        private static void Init()
        {
            if (HorizontalPrintConfig == null)
            {
                HorizontalPrintConfig = new PrinterConfig()
                {
                    PaperType=PaperType.A4,
                    FitWorksheetHeightToPages = true,
                    FitWorksheetWidthToPages = true,
                    Landscape = true,
                    LeftMargin = 0.5,
                    RightMargin = 0.3,
                    PrintScale = null,
                    TopMargin = 0.5,
                    BottomMargin = 0.2,
                    IsKongBiaoPrint = true
                };
            }
            if (VerticalPrintConfig == null)
            {
                VerticalPrintConfig = new PrinterConfig()
                {
                    PaperType = PaperType.A4,
                    FitWorksheetHeightToPages = true,
                    FitWorksheetWidthToPages = true,
                    Landscape = false,
                    LeftMargin = 0.5,
                    RightMargin = 0.2,
                    PrintScale = null,
                    TopMargin = 0.5,
                    BottomMargin = 0.2,
                    IsKongBiaoPrint = true
                };
            }

        }
    }
}
