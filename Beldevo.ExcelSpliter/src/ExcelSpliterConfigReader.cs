/*
 * Reads Reports/{year}/spliter.xml under the application base directory and deserializes it into a
 * ModelSpliterConfig.
 */
using Beldevo.ExcelSpliter.Model;
using IxvoLia.Unity;
using System;

namespace Beldevo.ExcelSpliter
{
    public class ExcelSpliterConfigReader
    {
        public static string ConfigXMLPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Reports/{0}/spliter.xml");
        /// <summary>
        /// The same pattern locates the template workbooks for ExcelSpliter; {0} takes the year.
        /// </summary>
        public static string ConfigXMLFolder = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Reports/{0}/");

        public static ModelSpliterConfig ReadReport(int year)
        {
            var xmlString = System.IO.File.ReadAllText(string.Format(ConfigXMLPath, year));
            var config= IxvoLia.Unity.XmlSerializerHelper.XmlToObject<ModelSpliterConfig>(xmlString);

            return config;
        }
    }
}
