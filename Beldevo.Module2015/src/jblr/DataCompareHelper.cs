/*
 * Static helpers for a data comparison feature. They build MySQL connection strings from the
 * program's current connection and list accounts from the jyjfmain database. They also read and
 * write the comparison settings, kept as XML in comparesetting.ini in the application's base
 * directory. GetCurrentAccountSetting reads the whole list and picks the entry for the logged-in
 * account. SaveSetting overwrites the file with the full list it is given, so an update has to
 * start from the list that ReadSetting returns.
 */
using System.IO;
using Beldevo.Configuration;
using System.Xml.Serialization;
using System.Collections.Generic;
using IxvoLia.Unity;
using System;
using System.Data;
using log4net;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// 得到主数据库
    /// </summary>
    public class DataCompareHelper
    {
        private static string configFileName = "comparesetting.ini";
        private static ILog log = LogManager.GetLogger(typeof(JTableDataCompar2014));
        /// <summary>
        /// 获得数据库的连接字符串: the program's current connection (server, user, password from its
        /// setting), the database named by {0}.
        /// </summary>
        public static string Conn2014Format
        {
            // Setting Database to "{0}" leaves a format placeholder in the built string, which
            // string.Format later fills with a real database name.
            get { return new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(Beldevo.DataAccess.ConnectionManager.Instance.ConnectionString) { Database = "{0}" }.ConnectionString; }
        }
        private static string _MainDatabase2014;

        /// <summary>
        /// 主数据库的连接字符串
        /// </summary>
        public static string MainDatabase2014
        {
            get
            {
                // The string is built on the first read and cached in a static field, so later
                // changes to the current connection are not picked up.
                if (string.IsNullOrEmpty(_MainDatabase2014))
                {
                    _MainDatabase2014 = string.Format(Conn2014Format, "jyjfmain");
                }
                return _MainDatabase2014;
            }
        }

        /// <summary>
        /// 上年帐套 of the comparison setting: 无上年账套 (LastAccountID 2147483646, which 数据下发 asks about),
        /// then the 2014 edition's sets (jyjfmain.accountinfo) when that database answers; it is another
        /// program's, so its failure is only logged.
        /// </summary>
        public static DataTable ReadAccounts2014()
        {
            DataTable accounts = new DataTable();
            accounts.Columns.Add("AccountID", typeof(int));
            accounts.Columns.Add("AccountName");
            accounts.Columns.Add("DQDM");
            // The placeholder row is added before the query, so it always comes first and stays in
            // the table even if the query fails.
            accounts.Rows.Add(2147483646, "无上年账套", string.Empty);
            try
            {
                foreach (DataRow row in MySql.Data.MySqlClient.MySqlHelper.ExecuteDataset(MainDatabase2014, "select  `AccountID`,  `AccountName`,  `DQDM`  from `accountinfo`").Tables[0].Rows)
                {
                    // Values are copied by position, so the select list must keep the same order
                    // as the three columns declared above.
                    accounts.Rows.Add(row.ItemArray);
                }
            }
            catch (Exception ex)
            {
                // On any failure, whether in connecting or querying, the error is logged and the
                // table is returned with only the rows added before the failure.
                log.Error("请查看2014版软件是否安装并已启动数据库服务", ex);
            }
            return accounts;
        }

        /// <summary>
        /// 获得当前账户的配置
        /// </summary>
        /// <returns></returns>
        public static ModelCompareSetting GetCurrentAccountSetting()
        {
            List<ModelCompareSetting> settings = ReadSetting();
            // Returns null when no saved setting matches the current account; if several match,
            // Find returns the first one.
            return settings.Find(itor => itor.CurrentAccountID == UserContext.Instance.Account.AccountID);
        }

        /// <summary>
        /// 读取对比配置
        /// </summary>
        /// <returns></returns>
        public static List<ModelCompareSetting> ReadSetting()
        {
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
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
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            // WriteAllText replaces the whole file, so any setting left out of the list is gone
            // after saving.
            File.WriteAllText(configPath, XmlSerializerHelper.ObjectToXml(settings));
        }

    }
}
