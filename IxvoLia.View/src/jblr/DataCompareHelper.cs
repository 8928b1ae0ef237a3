/*
 * Keeps per-account comparison settings in comparesetting.ini, in the application's base
 * directory, as an XML-serialized list of ModelCompareSetting. ReadSetting loads the whole list
 * and SaveSetting overwrites it. GetCurrentAccountSetting filters that list down to the signed-in
 * account. The class also builds a connection string, cached on first use, for a fixed database
 * name from a format constant.
 */
using IxvoLia.Configuration;
using IxvoLia.JTableLib.Common;
using IxvoLia.Model;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace IxvoLia.View.jblr
{
    public class DataCompareHelper
    {
        static string configFileName = "comparesetting.ini";
        static string _MainDatabase2015;
        public static string MainDatabase2015
        {
            get
            {
                // Built on the first read by filling the format's database placeholder, then
                // reused for the rest of the process.
                if (string.IsNullOrEmpty(_MainDatabase2015))
                {
                    _MainDatabase2015 = string.Format(Conn2015Format, "jyjf2account");
                }
                return _MainDatabase2015;
            }
        }
        public const string Conn2015Format = "Database='{0}';Data Source='localhost';password='';Port='3408';User Id='root';charset='utf8';pooling=true;max pool size=1000;connection timeout=3600";
        public static ModelCompareSetting GetCurrentAccountSetting()
        {
            // Find returns the first entry whose CurrentAccountID matches the signed-in account,
            // or null when none match, including when the file does not exist.
            return DataCompareHelper.ReadSetting().Find(itor => itor.CurrentAccountID == IxvoLia.Configuration.UserContext.Instance.Account.AccountID);
        }

        public static List<ModelCompareSetting> ReadSetting()
        {
            string configFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            //如果没这个文件，直接返回空集合
            if (!File.Exists(configFilePath)) return new List<ModelCompareSetting>();
            string contentConfig = File.ReadAllText(configFilePath);
            // The file content must be the XML form written by SaveSetting; it is parsed back into
            // the list as a whole.
            return XmlSerializerHelper.XmlToObject<List<ModelCompareSetting>>(contentConfig);
        }

        public static void SaveSetting(List<ModelCompareSetting> settings)
        {
            string configFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            string contentConfig = XmlSerializerHelper.ObjectToXml(settings);
            // Replaces the whole file, so callers must pass the complete list; any entry left out
            // is lost.
            File.WriteAllText(configFilePath, contentConfig);
        }
    }
}
