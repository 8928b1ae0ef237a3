/*
 * Compares a unit's base-table figures with last year's. The constructor fills three lookups: js
 * (current tables that have a prior-year counterpart), items (setting.xlsx rows mapping a table
 * and column across years, with a grid position) and NCDataYZ. Load stores a setting and table
 * names, and Reload fetches last year's rows on a background task into currentSettingDS, which
 * CompareCell and SelectLastYearData read. Separately, LoadData(sign) fills the current and prior
 * tables and rows that ComparTable turns into grid cells. dbColumnName must be set before
 * ComparTable, because it picks the items rows and decides the fen columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model.Enums;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLib.Common;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Windows;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;


namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// 2016年对比域
    /// (the 2017 views' copy of IxvoLia.View's, under the names the 2017 callers give its codes: XXDM, DWDM, LSGXDM,
    /// ZXXCFXXLB, NCDataYZ)
    /// </summary>
    public class JTableDataCompar2014 : IJTableDataComparable
    {
        /// <summary>
        /// 构建
        /// </summary>
        public JTableDataCompar2014()
        {
            // Key2 is the current table name that Reload matches against tableNames. Key3 holds a
            // filter text such as gjcf<=1, which this class does not read.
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

            items = new List<GenericKV<string, string, string, string, string, string, string, string, string>>();
            // For each kept row, Key3 and Key7 (table2016, column2016) name the current table and
            // column, Key2 and Key6 the prior-year ones, and Key9 a "row,column" grid position
            // read by ComparTable.
            var dt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"jtable/2016/setting.xlsx"), 0);
            for (var i = 0; i < dt.Rows.Count; i++)
            {
                var row = dt.Rows[i];
                var item = new GenericKV<string, string, string, string, string, string, string, string, string>();
                item.Key1 = row.Get<string>("table2014");
                item.Key2 = row.Get<string>("table2015");
                item.Key3 = row.Get<string>("table2016");
                item.Key4 = row.Get<string>("name");
                item.Key5 = row.Get<string>("column2014");
                item.Key6 = row.Get<string>("column2015");
                item.Key7 = row.Get<string>("column2016");
                item.Key8 = row.Get<string>("tooltip");
                item.Key9 = row.Get<string>("position");
                // Rows without a name are skipped, so a blank row in the sheet adds nothing.
                if (!string.IsNullOrEmpty(item.Key4))
                {
                    items.Add(item);
                }
            }

            // Each key joins a table name and a column with a comma, and each value is another
            // column of that table; this class itself does not read the dictionary.
            NCDataYZ = new Dictionary<string, string>();
            NCDataYZ.Add("j1_1,j_sl_nczzjzg", "j_sl_nmzzjzg");
            NCDataYZ.Add("j1_1,j_sl_nc_jxry", "j_sl_nm_jxry");
            NCDataYZ.Add("j1_1,j_sl_nc_kyry", "j_sl_nm_kyry");
            NCDataYZ.Add("j1_1,j_sl_nc_xzry", "j_sl_nm_xzry");
            NCDataYZ.Add("j1_1,j_sl_nc_hqry", "j_sl_nm_hqry");
            NCDataYZ.Add("j1_1,j_sl_ncxss", "j_sl_nmxss");
            NCDataYZ.Add("j1_1,j_sl_nc_bss", "j_sl_nm_bss");
            NCDataYZ.Add("j1_1,j_sl_nc_sss", "j_sl_nm_sss");
            NCDataYZ.Add("j1_1,j_sl_nc_ptbks", "j_sl_nm_ptbks");
            NCDataYZ.Add("j1_1,j_sl_nc_ptgzgzs", "j_sl_nm_ptgzgzs");
            NCDataYZ.Add("j1_1,j_sl_nc_hsyds", "j_sl_nm_hsyds");
            NCDataYZ.Add("j1_1,j_sl_nc_lhlxs", "j_sl_nm_lhlxs");
            NCDataYZ.Add("j2_1,j_sl_nczzjzg", "j_sl_nmzzjzg");
            NCDataYZ.Add("j2_1,j_sl_ncjxry", "j_sl_nmjxry");
            NCDataYZ.Add("j2_1,j_sl_ncxss", "j_sl_nmxss");
            NCDataYZ.Add("j2_1,j_sl_ncgz", "j_sl_nmgz");
            NCDataYZ.Add("j2_1,j_sl_nccz", "j_sl_nmcz");
            NCDataYZ.Add("j2_1,j_sl_ncxx", "j_sl_nmxx");
            NCDataYZ.Add("j2_1,j_sl_ncsbjd", "j_sl_nmsbjd");
            NCDataYZ.Add("j2_1,j_sl_ncgzsbjd", "j_sl_nmgzsbjd");
            NCDataYZ.Add("j2_1,j_sl_ncczsbjd", "j_sl_nmczsbjd");
            NCDataYZ.Add("j2_2,j_sl_ncxxsbjd", "j_sl_nmxxsbjd");
        }

        /// <summary>
        /// 对比配置
        /// </summary>
        public IxvoLia.Model.ModelComparedSetting comparSetting;
        private static JTableDataCompar2014 _Instance;
        /// <summary>
        /// 实例化自身
        /// </summary>
        public static JTableDataCompar2014 Instance
        {
            get
            {
                // The first access builds the instance and so reads setting.xlsx. Every later
                // caller shares it, including comparSetting and the loaded tables.
                if (_Instance == null)
                {
                    _Instance = new JTableDataCompar2014();
                }
                return _Instance;
            }
        }
        public event Action<object,JTableSetting,string> OnLoadProgressChangedHandler;
        public string XXDM { get ; set ; }
        public string DWDM { get; set; }
        private string _dbColumnName;
        private string _path;
        public string dbColumnName
        {
            get { return _dbColumnName; }
            set
            {
                // A non-empty name also points path at JTable/2016/<name>.ssxml under the base
                // directory; null or empty leaves path unchanged. ComparTable strips "db_" from it
                // to get the table, e.g. db_j1_1 gives j1_1.
                if (!string.IsNullOrEmpty(value))
                {
                    _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("JTable/2016/{0}.ssxml", value));
                }
                _dbColumnName = value;
            }
        }
        public string LSGXDM { get; set; }
        public string ZXXCFXXLB { get; set; }
        public string path
        {
            get { return _path; }
            set { _path = value; }
        }
        private List<GenericKV<string, string, string>> js = new List<GenericKV<string, string, string>>();
        private DataSet currentSettingDS;
        private JTableSetting Setting;
        private string[] tableNames;
        private Task workTask;
        private DataTable currentYearDT;
        private DataTable laseYearDT;
        public Dictionary<string, string> NCDataYZ = new Dictionary<string, string>();
        /// <summary>
        /// Row indexes into currentYearDT and laseYearDT chosen by LoadData; -1 means no matching
        /// row, and the value then reads as "0". cColumn counts output columns inside ComparTable
        /// and is reset to -1 at its end.
        /// </summary>
        private int currentRow=-1;
        private int lastRow = -1;
        private int cColumn = -1;

        public void Load(JTableSetting setting, string[] tableNames)
        {
            Setting = setting;
            this.tableNames = tableNames;
            // The fetch runs on a task, so prior-year data is not ready when Load returns.
            Reload();
        }

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        private static string EscapeSqlValue(string value, bool escapeBackslash)
        {
            if (value == null)
            {
                return null;
            }
            // Doubles single quotes so the value stays inside a '...' literal, e.g. O'B becomes
            // O''B. With escapeBackslash, backslashes are doubled as well, because MySQL treats a
            // backslash as an escape inside string literals. Null stays null, which string.Format
            // prints as empty.
            if (escapeBackslash)
            {
                value = value.Replace("\\", "\\\\");
            }
            return value.Replace("'", "''");
        }

        private void Reload()
        {
            // Cleared first, so readers see no prior-year data until the new task has stored its
            // result. With neither a prior database name nor a connection string configured, it
            // stays null, and SelectLastYearData then answers 无账套.
            currentSettingDS = null;
            if (comparSetting == null || (string.IsNullOrEmpty(comparSetting.LastDataBase) && string.IsNullOrEmpty(comparSetting.LastConnectionString)))
            {
                return;
            }
            workTask = new Task(() =>
            {
                try
                {
                   

                    var sb = new StringBuilder();
                    var lstTable = new List<string>();

                    // SQLite opens the prior-year file through LastConnectionString and queries
                    // bare table names. It takes the unit code from JTableContext rather than from
                    // the setting passed to Load. The other engines qualify each table with
                    // LastDataBase.
                    if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.Sqlite)
                    {
                        #region 轻量库
                        for (var i = 0; i < tableNames.Length;i++ )
                        {
                        // Only tables with an entry in js are queried, and lstTable records them
                        // in the same order as the statements.
                        var result = js.Find(itor => itor.Key2 == tableNames[i]);
                        if (result != null)
                        {
                            lstTable.Add(tableNames[i]);
                            sb.Append(string.Format("SELECT * FROM {0} WHERE dwdm='{1}';",
                                tableNames[i], EscapeSqlValue(JTableContext.Instance.Setting.DWDM, false)));
                        }
                        #endregion
                    }
                    currentSettingDS = new Beldevo.Year_2017_Rep.DataAccess.DataHelper.SqliteHelper().GetDataSet(new System.Data.SQLite.SQLiteConnection(comparSetting.LastConnectionString), System.Data.CommandType.Text,
                        sb.ToString());
                    }
                    else
                    {
                        //对应的数据对比列表
                        for (var i = 0; i < tableNames.Length;i++ )
                        {
                            var result = js.Find(itor => itor.Key2 == tableNames[i]);
                        if (result != null)
                        {
                            lstTable.Add(tableNames[i]);
                            // MySQL quotes the table with backticks and also escapes backslashes;
                            // SQL Server goes through the dbo schema. Any other engine appends
                            // nothing, so its batch can be empty.
                            switch (DataBaseHelper.Manager.DataBaseOption)
                            {
                                case DataBaseOptions.MySql:
                                    sb.Append(string.Format("SELECT * FROM {0}.`{1}` WHERE dwdm='{2}';",
                                        comparSetting.LastDataBase,
                                        tableNames[i], EscapeSqlValue(Setting.DWDM, true)));
                                    break;
                                case DataBaseOptions.SqlServer:
                                    sb.Append(string.Format("SELECT * FROM {0}.dbo.{1} WHERE dwdm='{2}';",
                                        comparSetting.LastDataBase,
                                        tableNames[i], EscapeSqlValue(Setting.DWDM, false)));
                                    break;
                                default:
                                    break;

                            }
                        }
                    }
                    currentSettingDS = DataBaseHelper.GetDataSet(sb.ToString());
                }

                    // Result tables are renamed by position from lstTable so readers can find them
                    // by sign. Example: tableNames {j1_1, j1_2f2, j1_3} gives statements for j1_1
                    // and j1_3 only, because j1_2f2 has no js entry; Tables[0] becomes j1_1 and
                    // Tables[1] becomes j1_3.
                    if (currentSettingDS != null&&currentSettingDS.Tables.Count>0)
                    {
                        for (var i = 0; i < lstTable.Count; i++)
                        {
                            currentSettingDS.Tables[i].TableName = lstTable[i];
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged and not rethrown, so a failed fetch shows up only as
                    // prior-year tables missing under their signs.
                    log.Error("请设置账套",e);
                }
               
            });
            workTask.Start();
        }

        private DataSet ds;
     
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(JTableDataCompar2014));


        private List<GenericKV<string, string, string, string, string, string, string, string, string>> items;
        private DataTable dataTable;
        private ModelJTableCompareData data;

        /// <summary>
        /// Parses the current value as a double, using 0 for null, DBNull or non-numeric text. It
        /// then reads last year's value from the prior table named by settingItem.Sign: items maps
        /// the sign and current column (Key3, Key7) to the prior column Key6. Any exception is
        /// logged and null is returned.
        /// </summary>
        public ModelJTableCompareData CompareCell(JTableSettingItem settingItem, ModelJTableMappingItem item,
            object value, object token = null)
        {
            try
            {
                if (currentSettingDS != null && currentSettingDS.Tables.Contains(settingItem.Sign))
                {
                    data = new ModelJTableCompareData();
                    double currentValue = 0;
                    if (value != null && value != DBNull.Value)
                    {
                        double.TryParse(value.ToString(), out currentValue);
                    }
                    data.CurrentYearValue = currentValue;
                    DataTable dt = currentSettingDS.Tables[settingItem.Sign];
                    var comItem = items.Find(itor => itor.Key3 == settingItem.Sign && itor.Key7 == item.DataColumnName);
                    if (dt != null && dt.Columns.Contains(comItem.Key6))
                    {
                        int row = 0;
                        // With Reserved non-zero, the first row whose Reserved column matches is
                        // used; with Reserved 0, or no match, row 0 is used.
                        if (settingItem.Reserved != 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (settingItem.Reserved == dt.Achieve<int>(i, "Reserved"))
                                {
                                    row = i;
                                    break;
                                }
                            }
                        }
                        // The prior value is read as a whole number. A positive value is divided
                        // by item.Rate when Rate is non-zero, e.g. 12000 with Rate 100 gives 120;
                        // zero and negative values stay as they are.
                        double value2 = dt.Achieve<long>(row, comItem.Key6);
                        double final = value2;
                        if (item.Rate != 0 && value2 > 0)
                        {
                            final = value2/item.Rate;
                        }
                        data.LastYearValue = final;
                        data.Token = token;
                        return data;
                    }
                }
                return data;
            }
            catch (Exception e)
            {
                log.Error("没有找到指定单元格的上年数据", e);
            }
            return null;
        }

        public string SelectLastYearData(JTableSettingItem settingItem, ModelJTableMappingItem item)
        {

            // currentSettingDS is also null while Reload's task is still running, so this message
            // can appear right after Load.
            if (currentSettingDS == null)
            {
                MessageBox.Show("需要设置去年的账套！");
                return "无账套";
            }
            // Returns empty when the sign has no prior table, items has no mapping row, or the
            // prior table lacks the mapped column.
            if (currentSettingDS != null && currentSettingDS.Tables.Contains(settingItem.Sign))
            {
                var table = currentSettingDS.Tables[settingItem.Sign];
                var comItem = items.Find(itor => itor.Key3 == settingItem.Sign && itor.Key7 == item.DataColumnName);
                if (comItem == null)
                {
                    return "";
                }
              
                if (table != null && table.Columns.Contains(comItem.Key6))
                {
                    int row = 0;
                    if (settingItem.Reserved != 0)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            if (settingItem.Reserved == table.Achieve<int>(i, "Reserved"))
                            {
                                row = i;
                                break;
                            }
                        }
                    }
                    double value = table.Achieve<long>(row, comItem.Key6);
                    double final = value;
                    if (item.Rate != 0 && value > 0)
                    {
                        final = value / item.Rate;
                    }
                    return final.ToString();
                }
            }
            return "";
        }
        /// <summary>
        /// Same lookup as the overload above, but keyed by a column name, with no message box and
        /// no division by Rate.
        /// </summary>
        public string SelectLastYearData(JTableSettingItem settingItem, string dataColumnName)
        {
            if (currentSettingDS == null)
            {
                return "无账套";
            }
            if (currentSettingDS != null && currentSettingDS.Tables.Contains(settingItem.Sign))
            {
                var table = currentSettingDS.Tables[settingItem.Sign];
                var comItem = items.Find(itor => itor.Key3 == settingItem.Sign && itor.Key7 == dataColumnName);
                if (comItem == null)
                {
                    return "";
                }
               
                if (table != null && table.Columns.Contains(comItem.Key6))
                {
                    int row = 0;
                    if (settingItem.Reserved != 0)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            if (settingItem.Reserved == table.Achieve<int>(i, "Reserved"))
                            {
                                row = i;
                                break;
                            }
                        }
                    }
                    double value = table.Achieve<long>(row, comItem.Key6); 
                    return value.ToString();
                }
            }
            return "";
        }
        public void LoadData(string sign)
        {
            // Uses the first items row of table sign: Key3 names the current table and Key2 the
            // prior one. XXDM is the unit code when set, else DWDM.
            var comItem = items.FirstOrDefault(i => i.Key3 == sign);
            if (comItem != null)
            {
                var jTableDao = DALResolver.Instance.Resolve<IDALJTable>();
                var dwdm = string.IsNullOrEmpty(XXDM) ? DWDM : XXDM;
                // Reset so a unit with no matching row reads "0" instead of an earlier unit's
                // values.
                lastRow = -1;
                currentRow = -1;
                ds = jTableDao.Select(new string[] { comItem.Key3 }, dwdm);
                // If no table named sign comes back, currentYearDT keeps whatever an earlier call
                // left in it.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].TableName == comItem.Key3)
                {
                    currentYearDT = ds.Tables[0];
                }
                //根据专项分析类别查询

                for (var i = 0; i < currentYearDT.Rows.Count; i++)
                {
                    // Compares the text of zxxcfxxlb and lsgxdm with ZXXCFXXLB and LSGXDM. The
                    // loop does not stop at the first match, so when several rows match the last
                    // one wins.
                    if (currentYearDT.Rows[i]["zxxcfxxlb"].ToString() == ZXXCFXXLB && currentYearDT.Rows[i]["lsgxdm"].ToString() == LSGXDM)
                    {
                        currentRow = i;
                    }
                }

                ///历史库
                dataTable = jTableDao.SelectTableInfoWhereDWDM(comparSetting.LastDataBase, comItem.Key2, dwdm);
                // The prior-year table counts only if its name matches the expected table.
                // Otherwise, or when last year's database is not there (null), it is null, no
                // row is found and last year's values show as 0.
                laseYearDT = dataTable != null && dataTable.TableName == comItem.Key2 ? dataTable : null;


                // Same row search in the prior year; the null check in the loop condition skips it
                // when there is no prior table.
                for (var i = 0; laseYearDT != null && i < laseYearDT.Rows.Count; i++)
                {
                    if (laseYearDT.Rows[i]["zxxcfxxlb"].ToString() == ZXXCFXXLB && laseYearDT.Rows[i]["lsgxdm"].ToString() == LSGXDM)
                    {
                        lastRow = i;
                    }

                }
            }
        }

        private string SelectLastYearValue(string columnName)
        {
            // "0" stands for no data: no prior table, no column name, no matching row, or an index
            // past the rows. ComparLastAndCurrent checks for exactly this text.
            if ((laseYearDT != null) && !string.IsNullOrEmpty(columnName))
            {
                if (lastRow != -1)
                {
                    if (laseYearDT.Rows.Count > lastRow)
                    {
                        // Last year's account set keeps fen columns in hundredths too, so they are
                        // shown divided by 100 like the current value.
                        if (IxvoLia.JTableLibUnity.FenColumnConfigHelper.IsFenColumn(columnName, dbColumnName))
                        {
                            return (double.Parse(laseYearDT.Rows[lastRow][columnName].ToString())/100.00).ToString();
                        }
                        return laseYearDT.Rows[lastRow][columnName].ToString();
                    }
                }
            }
            return "0";
        }

        private string SelectCurrentYearValue(string columnName)
        {
            // Mirrors SelectLastYearValue on the current-year table, including the division by 100
            // for fen columns.
            if ((currentYearDT != null) && !string.IsNullOrEmpty(columnName))
            {
                if (currentRow != -1)
                {
                    if (currentYearDT.Rows.Count>currentRow)
                    {
                        if (IxvoLia.JTableLibUnity.FenColumnConfigHelper.IsFenColumn(columnName, dbColumnName))
                        {
                            return (double.Parse(currentYearDT.Rows[currentRow][columnName].ToString())/100.00).ToString();
                        }
                        else
                        {
                            return currentYearDT.Rows[currentRow][columnName].ToString();
                        }
                      
                    }
                }
            }
            return "0";
        }

        /// <summary>
        /// 对比两个数据，得出计算 后的字符串
        /// </summary>
        /// <param name="last"></param>
        /// <param name="current"></param>
        /// <returns></returns>
        private string ComparLastAndCurrent(string last, string current)
        {
            // Either side exactly "0" gives "0.00%". Otherwise the percent change is relative to
            // last year, with no % sign. Example: last 80, current 100 gives (100-80)*100/80 = 25,
            // shown as "25.00". Last 100, current 95 gives "-05.00", because the format pads to
            // two integer digits.
            if (last == "0" || current == "0")
            {
                return "0.00%";
            }
            else
            {
                return ((double.Parse(current) - double.Parse(last)) * 100 / (double.Parse(last))).ToString("00.00");
            }
        }

        public List<SetValueModel> ComparTable()
        {
            List<SetValueModel> list = new List<SetValueModel>();
            int row = 0, column = 0;
            // For each items row of the current table, three cells go on one grid row: last year's
            // value at column, this year's at column+1 and the change at column+2. Call LoadData
            // for that table first, or the values read "0".
            foreach (var item in items.Where(i => dbColumnName.Replace("db_", "")  == i.Key3))
            {
                if (!string.IsNullOrEmpty(item.Key9))
                {
                    // Key9 must be "row,column" in integers. A row with a position moves row and
                    // column there; a row without one stays in the same column, one row down.
                    row = int.Parse(item.Key9.Split(',')[0]);
                    column = int.Parse(item.Key9.Split(',')[1]);
                    // cColumn starts at the first position's column and grows by one for each
                    // later positioned row; every cell gets currentColumn = cColumn+1. Example:
                    // positions 3,2 then 4,2 give cColumn 2 then 3, so currentColumn is 3 then 4.
                    if (cColumn == -1)
                    {
                        cColumn = column;
                    }
                    else
                    {
                        cColumn = cColumn+1;
                    }
                }
                var lastValue = SelectLastYearValue(item.Key6);
                var currentValue = SelectCurrentYearValue(item.Key7);

                list.Add(new SetValueModel { row = row, column = column, value = lastValue,currentColumn = cColumn+1});
                list.Add(new SetValueModel { row = row, column = column + 1, value = currentValue ,currentColumn = cColumn+1});
                list.Add(new SetValueModel
                {
                    row = row,
                    column = column + 2,
                    value = ComparLastAndCurrent(lastValue, currentValue),
                    currentColumn = cColumn+1
                });
                row++;
              
            }
            // Reset so the next call numbers its columns from scratch.
            cColumn = -1;
            return list;
        }
    }
}
