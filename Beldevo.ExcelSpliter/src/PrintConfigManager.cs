/*
 * Keeps two process-wide printer settings, "horizontal" and "vertical", and stores them as XML in
 * printconfig.ini under the application base directory. The static constructor reads that file if
 * it exists, then Init fills in defaults for any setting still null, so both properties are set
 * before first use. Save writes both settings back and replaces the file. The file also defines
 * ExcelAfterSplitItem, the record ExcelSpliter returns for each saved workbook.
 */
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System.IO;
using System.Printing;
using System.Xml;

namespace Beldevo.ExcelSpliter
{
    public class PrintConfigManager
    {
        private static string path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "printconfig.ini");

        static PrintConfigManager()
        {
            // Without the file both settings stay null here, and Init supplies them.
            if (File.Exists(path)) {
                ReadXml(path);
            }
            Init();
        }

        private static PrinterConfig _HorizontalPrintConfig;
        private static PrinterConfig _VerticalPrintConfig;

        public static PrinterConfig HorizontalPrintConfig
        {
            get { return PrintConfigManager._HorizontalPrintConfig; }
            set { PrintConfigManager._HorizontalPrintConfig = value; }
        }

        public static PrinterConfig VerticalPrintConfig
        {
            get { return PrintConfigManager._VerticalPrintConfig; }
            set { PrintConfigManager._VerticalPrintConfig = value; }
        }



        private static void ReadXml(string file)
        {
            XmlDocument xmldoc = new XmlDocument();
            // A null resolver stops external DTDs and entities from being fetched while loading.
            xmldoc.XmlResolver = null;
            xmldoc.Load(file);
            // Takes the first node as the root. Each child element is matched by its Name
            // attribute, other names are ignored, and a later duplicate overwrites an earlier one.
            var root = xmldoc.FirstChild;

            foreach (var itor in root.ChildNodes)
            {
                var element = itor as XmlElement;

                if (element != null) {
                    var name = element.GetAttribute("Name");
                    if (name == "horizontal")
                    {
                        HorizontalPrintConfig = XmlElementToPrinterConfig(element);
                    }
                    else if (name == "vertical") {
                        VerticalPrintConfig = XmlElementToPrinterConfig(element);  
                    }
                }
            }
        }

        public static void Save()
        {
          SaveToXml(path);
        }

        private static void SaveToXml(string file)
        {
            XmlDocument xmldoc = new XmlDocument();
            var root = xmldoc.CreateElement("Root");
            xmldoc.AppendChild(root);

            var xe= PrinterConfigToXmlElement(xmldoc, HorizontalPrintConfig, "horizontal");
            root.AppendChild(xe);

            xe = PrinterConfigToXmlElement(xmldoc, VerticalPrintConfig, "vertical");
            root.AppendChild(xe);
            xmldoc.Save(file);      
        }

        private static PrinterConfig XmlElementToPrinterConfig(XmlElement xmlElement)
        {
            var config = new PrinterConfig();
            // A missing attribute comes back as an empty string, and these parses reject it with a
            // FormatException; raised inside the static constructor, that makes the class fail to
            // initialize.
            config.FitWorksheetWidthToPages = bool.Parse(xmlElement.GetAttribute("FitWorksheetWidthToPages"));
            config.FitWorksheetHeightToPages = bool.Parse(xmlElement.GetAttribute("FitWorksheetHeightToPages"));
            config.Landscape = bool.Parse(xmlElement.GetAttribute("Landscape"));

            var printScale = int.Parse(xmlElement.GetAttribute("PrintScale"));
            // Any negative scale means "no fixed scale" and maps to null; SaveToXml writes null as
            // -1.
            if (printScale < 0)
            {
                config.PrintScale = null;
            }
            else {
                config.PrintScale = printScale;
            }


            // Parsing and the ToString calls in PrinterConfigToXmlElement both use the current
            // culture, so the margins read back correctly only under the culture that wrote them.
            config.LeftMargin = double.Parse(xmlElement.GetAttribute("LeftMargin"));
            config.RightMargin = double.Parse(xmlElement.GetAttribute("RightMargin"));
            config.TopMargin = double.Parse(xmlElement.GetAttribute("TopMargin"));
            config.BottomMargin = double.Parse(xmlElement.GetAttribute("BottomMargin"));
            config.IsKongBiaoPrint = bool.Parse(xmlElement.GetAttribute("IsKongBiaoPrint"));

            return config;
        }

        private static XmlElement PrinterConfigToXmlElement(XmlDocument xmldoc,PrinterConfig printerConfig,string name)
        {
            var xe = xmldoc.CreateElement("PrinterConfig");
            xe.SetAttribute("Name", name);
            xe.SetAttribute("FitWorksheetWidthToPages", printerConfig.FitWorksheetWidthToPages.ToString());
            xe.SetAttribute("FitWorksheetHeightToPages", printerConfig.FitWorksheetHeightToPages.ToString());
            xe.SetAttribute("Landscape", printerConfig.Landscape.ToString());
            xe.SetAttribute("LeftMargin", printerConfig.LeftMargin.ToString());
            xe.SetAttribute("RightMargin", printerConfig.RightMargin.ToString());
            xe.SetAttribute("TopMargin", printerConfig.TopMargin.ToString());

            var printScale = printerConfig.PrintScale;
            if (printScale != null)
            {
                xe.SetAttribute("PrintScale", printerConfig.PrintScale.Value.ToString());
            }
            else {
                xe.SetAttribute("PrintScale", "-1");
            }

            xe.SetAttribute("BottomMargin", printerConfig.BottomMargin.ToString());
            xe.SetAttribute("IsKongBiaoPrint", printerConfig.IsKongBiaoPrint.ToString());

            return xe;
        }

        /// <summary>
        /// Fills only the settings that are still null, so values loaded from the file are kept.
        /// The horizontal default is landscape and the vertical default is portrait, and both are
        /// A4 and fit to one page.
        /// </summary>
        private static void Init()
        {
            if (HorizontalPrintConfig == null)
            {
                HorizontalPrintConfig = new PrinterConfig()
                {
                    PaperType = PaperType.A4,
                    FitWorksheetHeightToPages = true,
                    FitWorksheetWidthToPages = true,
                    Landscape = true,
                    LeftMargin = 0.2,
                    RightMargin = 0.3,
                    PrintScale = null,
                    TopMargin = 0.2,
                    BottomMargin = 0.2,
                    IsKongBiaoPrint = true
                
                };         
            }

            if (VerticalPrintConfig == null) {
                VerticalPrintConfig = new PrinterConfig()
                {
                    PaperType = PaperType.A4,
                    FitWorksheetHeightToPages = true,
                    FitWorksheetWidthToPages = true,
                    Landscape = false,
                    LeftMargin = 0.2,
                    RightMargin = 0.2,
                    PrintScale = null,
                    TopMargin = 0.3,
                    BottomMargin = 0.2,
                    IsKongBiaoPrint = true
                };
            }
        }

    }

    /// <summary>
    /// One saved workbook from ExcelSpliter. Name holds the sign, FileName is the base name without
    /// extension, and FilePath is the full path ending in .xlsx.
    /// </summary>
    public class ExcelAfterSplitItem
    {
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }


        private string _FileName;
        private string _FilePath;

        public string ChineseName
        {
            get { return _ChineseName; }
            set { _ChineseName = value; }
        }

        private string _ChineseName;
    }
}
