/*
 * Builds per-year paths under the application base directory, where {0} takes the year. ReadReport
 * deserializes Reports/{year}/spliter.xml into a ModelSpliterConfig, and ExcelSpliter resolves
 * template files against ConfigXMLFolder.
 */
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Unity;
using System;
using System.IO;

namespace IxvoLia.ExcelSpliter
{
    public class ExcelSpliterConfigReader
    {
        public static string ConfigXMLPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Reports/{0}/spliter.xml");
        public static string ConfigXMLFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports/{0}/");

        public static ModelSpliterConfig ReadReport(int year)
        {
      
            return XmlSerializerHelper.XmlToObject<ModelSpliterConfig>(File.ReadAllText(string.Format(ConfigXMLPath,year)));
        }
    }
}
