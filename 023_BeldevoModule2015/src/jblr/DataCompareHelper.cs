using System.IO;
using Beldevo.Configuration;
using System.Xml.Serialization;
using System.Collections.Generic;
using IxvoLia.Unity;
using System;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// 得到主数据库
    /// </summary>
    public class DataCompareHelper
    {
        /// <summary>
        /// The file name is resolved against the application's base directory, so every account on
        /// this installation shares one file.
        /// </summary>
        private static string configFileName = "comparesetting.ini";
        /// <summary>
        /// 获得数据库的连接字符串: the program's current connection (server, user, password from its
        /// setting), the database named by {0}.
        /// </summary>
        public static string Conn2014Format
        {
            get { return new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(Beldevo.DataAccess.ConnectionManager.Instance.ConnectionString) { Database = "{0}" }.ConnectionString; }
        }
        private static string _MainDatabase2014;

        /// <summary>
        /// 主数据库的连接字符串
        /// </summary>
        public static string MainDatabase2014
        {
            // The connection string is built once, on first read, and then cached for the life of
            // the process.
            get
            {
                if (string.IsNullOrEmpty(_MainDatabase2014))
                {
                    _MainDatabase2014 = string.Format(Conn2014Format, "jyjfmain");
                }
                return _MainDatabase2014;
            }
        }

        /// <summary>
        /// 获得当前账户的配置
        /// </summary>
        /// <returns></returns>
        public static ModelCompareSetting GetCurrentAccountSetting()
        {
            List<ModelCompareSetting> settings = ReadSetting();
            // Returns null when no stored entry matches the current account ID, which includes a
            // missing settings file.
            return settings.Find(itor => itor.CurrentAccountID == UserContext.Instance.Account.AccountID);
        }

        /// <summary>
        /// 读取对比配置
        /// </summary>
        /// <returns></returns>
        public static List<ModelCompareSetting> ReadSetting()
        {
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            // A missing file is treated as "no settings", not as an error.
            if (!File.Exists(configPath))
            {
                return new List<ModelCompareSetting>();
            }

            return XmlSerializerHelper.XmlToObject<List<ModelCompareSetting>>(File.ReadAllText(configPath));
        }

        /// <summary>
        /// 保存对比配置
        /// </summary>
        public static void SaveSetting(List<ModelCompareSetting> settings)
        {
            // This overwrites the whole file. Callers must pass every account's entries, or the
            // entries they leave out are lost.
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            File.WriteAllText(configPath, XmlSerializerHelper.ObjectToXml(settings));
        }

    }
}
