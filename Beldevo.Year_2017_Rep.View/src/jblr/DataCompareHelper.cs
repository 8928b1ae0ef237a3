/*
 * Reads and writes a list of compare settings stored as XML in comparesetting.ini in the
 * application base directory, and picks the entry for the signed-in account. It also builds a
 * connection string for a fixed database from a format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IxvoLia.Configuration;

using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class DataCompareHelper
    {
        /// <summary>
        /// {0} is filled with the database name by MainDatabase2015.
        /// </summary>
        public const string Conn2015Format = "Database='{0}';Data Source='localhost';password='';Port='3407';User Id='root';charset='utf8';pooling=true;max pool size=1000;connection timeout=3600";

        static string configFileName = "comparesetting.ini";
        static string _MainDatabase2015;

        public static string MainDatabase2015
        {
            get
            {
                // Built on first read and cached in the static field afterwards.
                if (string.IsNullOrEmpty(_MainDatabase2015))
                {
                    _MainDatabase2015 = string.Format(Conn2015Format, "jyjf2account");
                }
                return _MainDatabase2015;
            }
        }

        public static ModelCompareSetting GetCurrentAccountSetting()
        {
            List<ModelCompareSetting> settings = ReadSetting();
            // Find returns the first entry whose account ID matches the current user, or null when
            // none does.
            return settings.Find((itor) =>
            {
                return  itor.CurrentAccountID == UserContext.Instance.Account.AccountID;
            });
        }

        public static List<ModelCompareSetting> ReadSetting()
        {
            var configFullName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            // A missing file yields an empty list instead of an error, so GetCurrentAccountSetting
            // then returns null.
            if (!File.Exists(configFullName))
            {
                return new List<ModelCompareSetting>();
            }
            return XmlSerializerHelper.XmlToObject<List<ModelCompareSetting>>(File.ReadAllText(configFullName));
        }

        public static void SaveSetting(List<ModelCompareSetting> settings)
        {
            var configFullName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            string xmlContent = XmlSerializerHelper.ObjectToXml(settings);
            // Replaces the whole file, so the list passed in must hold every account's settings,
            // not only the changed one.
            File.WriteAllText(configFullName, xmlContent);
        }
    }
}
