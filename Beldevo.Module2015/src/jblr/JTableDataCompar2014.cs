/*
 * Loads one unit's previous-year (2014) figures from a MySQL database so that cells of the current
 * tables can be compared with last year's values. The constructor builds two maps: a fixed table
 * map in js (2014 table, table type, extra filter) and a column map in items, read from an Excel
 * sheet. Load stores the setting and table names. Reload then starts a background task that builds
 * one SELECT per mapped table, runs them as one batch, and renames the result tables by table
 * type. CompareCell reads from that cached DataSet and returns null until the load has finished,
 * when no match is found, or on any error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using System.IO;
using Beldevo.DataAccess;
using log4net;
using System.Data.SqlClient;
using System.Data;
using System.Threading.Tasks;

namespace Beldevo.Module2015.jblr
{
    public class JTableDataCompar2014 : IJTableDataComparable
    {
        private static JTableDataCompar2014 _Instance;
        /// <summary>
        /// Created on first access. The constructor is public, so other instances can also be made,
        /// and each one reads the Excel file.
        /// </summary>
        public static JTableDataCompar2014 Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new JTableDataCompar2014();
                }
                return _Instance;
            }
        }

        private static ILog log = LogManager.GetLogger(typeof(JTableDataCompar2014));
        public event Action<object, JTableSetting, string> OnLoadProgressChangedHandler;

        /// <summary>
        /// 数据缓存配置
        /// </summary>
        private List<GenericKV<string, string, string>> js = new List<GenericKV<string, string, string>>();

        /// <summary>
        /// The Excel path field is declared further down, but field initializers run before this
        /// body, so compareSettingFile is already set here.
        /// </summary>
        public JTableDataCompar2014()
        {
            #region 数据配置缓存

            #region jlbr
            // Key1 is the 2014 table, Key2 the table type and Key3 an extra filter. For j1_2 this
            // gives "from j1_2_2014 where xxdm=@xxdm  and  gjcf<=1 ;".
            js.Add(new GenericKV<string, string, string>("j1_1_2014", "j1_1", ""));
            js.Add(new GenericKV<string, string, string>("j1_2_2014", "j1_2", " gjcf<=1 "));
            js.Add(new GenericKV<string, string, string>("j1_2f1_2014", "j1_2f1", ""));
            js.Add(new GenericKV<string, string, string>("j1_3_2014", "j1_3", " gjcf<=1 "));
            js.Add(new GenericKV<string, string, string>("j1_3f1_2014", "j1_3f1", ""));
            js.Add(new GenericKV<string, string, string>("j1_4_2014", "j1_4", ""));

            js.Add(new GenericKV<string, string, string>("j2_1_2014", "j2_1", ""));
            js.Add(new GenericKV<string, string, string>("j2_2_2014", "j2_2", " gjcf<=1 "));
            js.Add(new GenericKV<string, string, string>("j2_3_2014", "j2_3", " gjcf<=1 "));
            js.Add(new GenericKV<string, string, string>("j2_4_2014", "j2_4", ""));

            js.Add(new GenericKV<string, string, string>("j3_2014", "j3", ""));

            js.Add(new GenericKV<string, string, string>("j4_2014", "j4", ""));

            js.Add(new GenericKV<string, string, string>("j5_2014", "j5", ""));

            js.Add(new GenericKV<string, string, string>("jb1_2014", "jb", ""));
            #endregion
            #endregion

            // 加载对比配置文件
            items = new List<GenericKV<string, string, string, string>>();
            // Reads sheet 0 of the file under the application base directory. Its columns
            // table2014, table2015, column2014 and column2015 fill Key1 to Key4.
            DataTable dt = IxvoLia.Unity.GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, compareSettingFile), 0);
            for (var i = 0; i < dt.Rows.Count; i++)
            {
                var row = dt.Rows[i];
                GenericKV<string, string, string, string> item = new GenericKV<string, string, string, string>();
                item.Key1 = row.Get<string>("table2014");
                item.Key2 = row.Get<string>("table2015");
                item.Key3 = row.Get<string>("column2014");
                item.Key4 = row.Get<string>("column2015");
                // Rows without a current column name are dropped. Rows without a 2014 column are
                // kept and later select a constant 0.
                if (!string.IsNullOrEmpty(item.Key4))
                {
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Reload clears the cached data at once, so comparisons return null until the new load
        /// finishes.
        /// </summary>
        public void Load(JTableSetting setting, string[] tableNames)
        {
            Setting = setting;
            this.tableNames = tableNames;
            Reload();
        }

        /// <summary>
        /// 数据对比配置
        /// </summary>
        private string compareSettingFile = "jtable/2015/setting.xlsx";
        /// <summary>
        /// 数据对比配置
        /// </summary>
        private List<GenericKV<string, string, string, string>> items;
        private DataSet currentSettingDS;

        private ModelCompareSetting CurrentAccountSetting;

        private JTableSetting Setting;
        private string[] tableNames;
        /// <summary>
        /// 配置加载
        /// </summary>
        private Task workTask;
        private void Reload()
        {
            currentSettingDS = null;
            // With no account setting the method returns, currentSettingDS stays null and every
            // CompareCell returns null.
            CurrentAccountSetting = DataCompareHelper.GetCurrentAccountSetting();

            if (CurrentAccountSetting == null) return;

            // The task runs on the thread pool after Start below. Exceptions inside it are logged,
            // not rethrown.
            workTask = new Task(() =>
            {
                try
                {
                    string dwdm2014 = Setting.DWDM;
                    StringBuilder sbsql = new StringBuilder();
                    List<string> tableNameArr = new List<string>();

                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        string tableName = tableNames[i];
                        // Exact, case-sensitive match on the table type. Unmapped tables produce
                        // no SELECT and no result table.
                        GenericKV<string, string, string> kv = js.Find((itor) =>
                        {
                            return itor.Key2 == tableName;
                        });

                        if (kv != null)
                        {
                            // Only mapped names are recorded, in query order, so result table i
                            // belongs to the i-th name here.
                            tableNameArr.Add(tableName);//执行sql的数据量没有表类型多，最后映射赋值表名

                            // Column rows are matched to the table type without regard to case.
                            var kvs = items.FindAll((itor) =>
                            {
                                return string.Compare(itor.Key2, kv.Key2, true) == 0;//按照key2匹配
                            });

                            string year2014TableName = kv.Key1;

                            string withCondition = kv.Key3;
                            List<string> s1 = new List<string>();
                            for (int j = 0; j < kvs.Count; j++)
                            {
                                var item = kvs[j];
                                if (!string.IsNullOrEmpty(item.Key4))
                                {
                                    if (string.IsNullOrEmpty(item.Key3))
                                    {
                                        // With no 2014 source column the current column is filled
                                        // with the constant 0.
                                        s1.Add(string.Format("{0} as `{1}`", 0, item.Key4));
                                    }
                                    else
                                    {
                                        // Example: column2014 "a" and column2015 "b" give
                                        // "IFNULL(a,0) as `b`", so NULL reads as 0.
                                        s1.Add(string.Format("IFNULL({0},0) as `{1}`", item.Key3, item.Key4));
                                    }
                                }
                            }


                            StringBuilder sbsqlbulider = new StringBuilder();
                            // Only "jb" tables fill reserved from lsgxdm; CompareCell uses
                            // Reserved to pick a row in those tables. Other tables select 0.
                            if (tableName.Contains("jb"))
                            {
                                // STRCMP compares text forms. gjcf equal to 1 becomes 0; zxxcf
                                // equal to 1 is replaced by xxlbdm, otherwise zxxcf is kept.
                                sbsqlbulider.Append(" select `xxdm` as `dwdm`,`originaldqdm` as `dqdm`,IF(STRCMP(`gjcf`,1)=0,0,`gjcf`) as `gjcf`, IF(STRCMP(`zxxcf`,1)=0,`xxlbdm`,`zxxcf`) as `zxxcfxxlb`,lsgxdm as `reserved`,`lsgxdm` as `lsgxdm`,`xxlbdm` as `xxlbdm`,`dqdm` as `sourcedqdm`,`sourcelsgxdm` as `sourcelsgxdm`,'' as `tbr`,'' as `fzr`,'' as `lxfs`,'2015-10-10 10:10:10' as `tbrq`,");
                            }
                            else
                            {
                                sbsqlbulider.Append(" select `xxdm` as `dwdm`,`originaldqdm` as `dqdm`,IF(STRCMP(`gjcf`,1)=0,0,`gjcf`) as `gjcf`, IF(STRCMP(`zxxcf`,1)=0,`xxlbdm`,`zxxcf`) as `zxxcfxxlb`,0 as `reserved`,`lsgxdm` as `lsgxdm`,`xxlbdm` as `xxlbdm`,`dqdm` as `sourcedqdm`,`sourcelsgxdm` as `sourcelsgxdm`,'' as `tbr`,'' as `fzr`,'' as `lxfs`,'2015-10-10 10:10:10' as `tbrq`,");
                            }

                            sbsqlbulider.Append(string.Join(",", s1));
                            // The unit code is bound as @xxdm, not spliced into the text; the
                            // optional filter is joined with "and".
                            sbsqlbulider.AppendFormat(" from {0} where xxdm=@xxdm {1};", year2014TableName, string.IsNullOrEmpty(withCondition) ? "" : string.Format(" and {0}", withCondition));
                            sbsql.Append(sbsqlbulider.ToString());
                        }
                    }

                    // The database name LastDataBase is formatted into the 2014 connection string.
                    // All statements run in one batch, and each SELECT yields one result table.
                    currentSettingDS = MySql.Data.MySqlClient.MySqlHelper.ExecuteDataset(string.Format(DataCompareHelper.Conn2014Format,
                        CurrentAccountSetting.LastDataBase), sbsql.ToString()
                        , new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@xxdm", dwdm2014) });
                    if (currentSettingDS != null && currentSettingDS.Tables.Count > 0)
                    {
                        for (var i = 0; i < tableNameArr.Count; i++)
                        {
                            // Replaces the default result names so CompareCell can find tables by
                            // type.
                            currentSettingDS.Tables[i].TableName = tableNameArr[i];
                        }
                    }
                }
                catch (Exception e)
                {
                    // After an error, currentSettingDS stays null unless the failure came after
                    // the query returned.
                    log.Error("连接上年数据库出现错误，请确认是否2014年版本已安装，并数据库服务已启动", e);
                }
            });
            workTask.Start();
        }

        /// <summary>
        /// The table is looked up by settingItem.Sign and the column by item.DataColumnName. The
        /// data is filled by the background task, so early calls return null.
        /// </summary>
        public ModelJTableCompareData CompareCell(JTableSettingItem settingItem, ModelJTableMappingItem item, object value, object token = null)
        {

            try
            {
                if (currentSettingDS != null)
                {
                    if (currentSettingDS.Tables.Contains(settingItem.Sign))
                    {
                        var t = currentSettingDS.Tables[settingItem.Sign];
                        if (t != null && t.Columns.Contains(item.DataColumnName))
                        {
                            // Row 0 is the default. A nonzero Reserved selects the first row with
                            // an equal Reserved value; if no row matches, the index stays at 0.
                            var index = 0;
                            if (settingItem.Reserved != 0)
                            {
                                for (var i = 0; i < t.Rows.Count; i++)
                                {
                                    if (settingItem.Reserved == t.Achieve<int>(i, "Reserved"))
                                    {
                                        index = i;
                                        break;
                                    }
                                }
                            }

                            long v = t.Achieve<long>(index, item.DataColumnName);
                            ModelJTableCompareData data = new ModelJTableCompareData();
                            long currentV = 0;
                            if (value != null && value != DBNull.Value)
                            {
                                // Text that cannot be parsed leaves currentV at 0, since TryParse
                                // sets it to 0 on failure.
                                long.TryParse(value.ToString(), out currentV);
                            }
                            data.CurrentYearValue = currentV;

                            long jV = v;
                            // Only positive values are scaled, and long division truncates: v=25,
                            // Rate=10 gives 2. Zero or negative values pass through unchanged.
                            if (item.Rate != 0 && v > 0)
                            {
                                jV = v / item.Rate;
                            }

                            data.LastYearValue = jV;
                            data.Token = token;
                            return data;
                        }
                    }
                }
                // Reached when the data is not loaded or the table or column is absent.
                return null;
            }
            catch (Exception e)
            {
                // Any exception is logged and treated like a missing value.
                log.Error("没有找到指定单元格的上年数据", e);
                return null;
            }
        }
    }
}
