/*
 * Rebuilds the "_lastyear" analysis tables in the current database from last year's database, one
 * target table per entry of NameToLastYearTable. CommandInOKHandler drives the whole run: it loads
 * the selected regions and any region-code change workbooks, then, for each table, calls
 * DeleteData, copies rows through a select list built from the cached mapping sheet, seeds
 * national rows, shifts schooldif prefixes and inserts the result. f3_1 and f3_2 are instead
 * computed region by region from last year's z3 and z4 family tables by GetFXbLastData3_1/3_2 and
 * their row fillers. After each copy, the region loop inserts re-keyed rows for changed codes, and
 * AginPublicMethod, Get5_5 and Get7_5 overwrite the derived fields of f2_1, f2_2, f5 and f7. The
 * helpers rely on schemaName, which the handler assigns before any of them runs.
 */
using System;
using System.Data;
using System.Text;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Collections.Generic;
using IxvoLia.Unity;
using IxvoLia.Module;
using System.IO;
using System.Windows.Forms;
using IxvoLia.Model;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.Fxbinfor;
using System.Data.OleDb;
using Aspose.Cells;
using GemBox.Spreadsheet;
using IxvoLia.Model.Enums;
using IxvoLia.View.jblr;
using MySql.Data.MySqlClient;

namespace IxvoLia.View.FxbReport
{
    /// <summary>
    /// 生成上年的应用分析表
    /// </summary>
    public class scsnfxbViewModel : ViewModelBase
    {
        #region 成员变量
        /// <summary>
        /// Every catch block in this class writes its exception here at Error level. The 3_1/3_2
        /// builders, Get5_5, Get7_5 and the two Getdata helpers show nothing to the user, so a
        /// failure inside them is visible only in this log and, for the bool methods, in a false
        /// return value.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(scsnfxbViewModel));

        /// <summary>
        /// 新建账套数据库信息配置
        /// </summary>
        public ModelComparedSetting LastYearDatabaseInfo;

        /// <summary>
        /// 数据库设置
        /// </summary>
        public Dictionary<string, string> NameToLastYearTable;

        /// <summary>
        /// Keyed by current-year table name, like NameToLastYearTable, but holding only f4, f6 and
        /// f8; its values repeat the matching NameToLastYearTable targets. The handler tests
        /// membership with ContainsKey(nowyear_15) to decide whether schooldif is selected and
        /// whether the prefix shift runs.
        /// </summary>
        public Dictionary<string, string> SchoolDiffTables;

        /// <summary>
        /// 上年分析表的数据操作
        /// </summary>
        protected IDALFxb fxbData = DataAccess.DALResolver.Instance.Resolve<IDALFxb>();

        /// <summary>
        /// Mapping rows from the cached sheet, rebuilt by each instance's constructor. Key1 is
        /// matched against the current table name, Key3 names the target column and Key4 is the
        /// source expression placed in the select text; Key2 is read from the sheet alongside them.
        /// </summary>
        List<GenericKV<string, string, string, string>> items;

        /// <summary>
        /// Holds the (old code, new code) pairs of one change file, with Key1 the code last year's
        /// data is stored under and Key2 the current code compared with each region. Because it is
        /// a field, after the loop it still holds whichever file was parsed last.
        /// </summary>
        List<GenericKV<string, string>> itemsDifDqdm;

        List<GenericKV<string, string, string>> js = new List<GenericKV<string, string, string>>();

        /// <summary>
        /// Every query against last year's tables is prefixed with this value plus a dot. It is
        /// null until CommandInOKHandler runs its database switch, so calling any helper before
        /// that would produce names like ".z1" with no schema.
        /// </summary>
        string schemaName;

        /// <summary>
        /// The mapping workbook is cached in a static field, so it is read once per process and
        /// every later instance reuses it. Edits to the workbook take effect only after the
        /// application restarts.
        /// </summary>
        static DataTable table;
        #endregion

        #region 构造函数
        /// <summary>
        /// The constructor fills both fixed dictionaries and turns the shared mapping sheet into
        /// this instance's items list. The sheet file is read only when the static table is still
        /// null; every instance still walks all of its rows to build its own list.
        /// </summary>
        public scsnfxbViewModel()
        {

            // Each key must name a table that exists in last year's database, because the handler
            // selects from schemaName plus the key; each value is the target name passed to
            // DeleteData, InsertLastyear and UpdateLastyear.
            NameToLastYearTable = new Dictionary<string, string>();
            // The key is the current-year table and the value is the last-year analysis table it
            // fills. From f3 onward the target number is one higher; for example, f3 fills
            // f4_lastyear and f9 fills f10_lastyear.
            NameToLastYearTable.Add("f1", "f1_lastyear");
            NameToLastYearTable.Add("f1x1", "f1x1_lastyear");
            NameToLastYearTable.Add("f1x2", "f1x2_lastyear");
            NameToLastYearTable.Add("f2_1", "f2_1_lastyear");
            NameToLastYearTable.Add("f2_2", "f2_2_lastyear");
            NameToLastYearTable.Add("f3_1", "f3_1_lastyear");
            NameToLastYearTable.Add("f3_2", "f3_2_lastyear");
            NameToLastYearTable.Add("f3", "f4_lastyear");
            NameToLastYearTable.Add("f4", "f5_lastyear");
            NameToLastYearTable.Add("f5_1", "f6_1_lastyear");
            NameToLastYearTable.Add("f5_2", "f6_2_lastyear");
            NameToLastYearTable.Add("f6", "f7_lastyear");
            NameToLastYearTable.Add("f7_1", "f8_1_lastyear");
            NameToLastYearTable.Add("f7_2", "f8_2_lastyear");
            NameToLastYearTable.Add("f8", "f9_lastyear");
            NameToLastYearTable.Add("f9", "f10_lastyear");

            // These keys are the tables whose rows carry a schooldif value. The dictionary is also
            // passed to every InsertLastyear call.
            SchoolDiffTables = new Dictionary<string, string>();
            // Because these keys are current-year names, schooldif is selected from last year's
            // f4, f6 and f8 and the rows land in f5_lastyear, f7_lastyear and f9_lastyear. For
            // example, a last-year f4 row with schooldif "4_2" is stored in f5_lastyear as "5_2".
            SchoolDiffTables.Add("f4", "f5_lastyear");
            SchoolDiffTables.Add("f6", "f7_lastyear");
            SchoolDiffTables.Add("f8", "f9_lastyear");



            // items is rebuilt for each instance even though the sheet table is shared, so two
            // instances hold separate lists built from the same rows.
            items = new List<GenericKV<string, string, string, string>>();
            //生成上年分析表配置文件
            if (table == null)
            {
                // The path is resolved under the application base directory, and only the first
                // sheet is read.
                table = GemBoxExcelHelper.ExportToDatatable(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"bbdb/setting_fxbdb.xls"), 0);
            }


            // Each row is read by its column header, so the first sheet has to carry the four
            // headers used below with exactly these spellings.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                var item = new GenericKV<string, string, string, string>();
                // Key1 is later compared with the current-year table names without regard to case,
                // so "F3_1" in the sheet matches "f3_1".
                item.Key1 = row.Get<string>("fxb_table2015");
                item.Key2 = row.Get<string>("table2016");
                item.Key3 = row.Get<string>("fxb_lastyear(2016)");
                // Key4 is placed verbatim into the SQL text as the source side of "Key4 as Key3",
                // so it can be a plain column name or any expression valid in last year's table.
                item.Key4 = row.Get<string>("fxb_2015");
                // Mapping rows with an empty fxb_2015 column are dropped, so they never reach any
                // select list.
                if (!string.IsNullOrEmpty(item.Key4))
                {
                    items.Add(item);
                }
            }
        }
        #endregion

        #region 命令方法和附属方法
        /// <summary>
        /// 上年分析表OK处理事件0,3,6,7,8,9
        /// </summary>
        public void CommandInOKHandler(string strDQDM, int GLlevel, DataCompareConfigrueViewModel DataViewModel, List<string> List_InFilePath)
        {
            // This outer try catches what escapes the inner one, which is mainly the region lookup
            // that runs before the inner try begins; anything thrown later reaches the inner catch
            // first.
            try
            {
                // count starts at 0 for the run and is shared by all tables; it is raised only
                // after the user answers Yes to the continue prompt.
                int count = 0;
                // This local table hides the static mapping field of the same name. From here on
                // it means the selected regions, one row per region, read through its DQDM and
                // levelNum columns.
                DataTable table = null;
                //获取地区主键ID
                var region = DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
                if (region != null)
                {
                    // The regions returned for strDQDM and GLlevel drive both the f3_1/f3_2
                    // builders and the per-region loop that runs for every table after its copy.
                    table = region.SelectBydqdmlevel(strDQDM, GLlevel);
                }
                // The inner try spans everything from the database switch to the success message;
                // an exception anywhere in it shows the import hint, logs the exception and ends
                // the run.
                try
                {
                    #region

                    #region 获取当前的数据库名称
                    // schemaName prefixes every query against last year's database: the bare database
                    // name (MySQL names another database's table as database.table).
                    switch (DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption)
                    {
                        // All three supported options take the same value; the switch only
                        // separates them from unsupported options, which end the run in the
                        // default branch.
                        case DataBaseOptions.MySql:
                            schemaName = LastYearDatabaseInfo.LastDataBase;
                            break;
                        case DataBaseOptions.Access:
                            schemaName = LastYearDatabaseInfo.LastDataBase;
                            break;
                        case DataBaseOptions.OleDb:
                            schemaName = LastYearDatabaseInfo.LastDataBase;
                            break;
                        default:
                            // Other database options stop the run here. The inner catch shows the
                            // import message and logs the exception.
                            throw new Exception("出现了未被处理的数据库类型");
                    }
                    #endregion

                    #region 读取地区代码变更文件

                    // InFileData stays null when no paths are given, and a null array switches off
                    // the whole code-change step inside the region loop.
                    DataTable[] InFileData = null;
                    try
                    {
                        // All change files are parsed before any table is touched, so a bad file
                        // aborts the run with nothing deleted.
                        if (List_InFilePath != null)
                        {
                            // InFileData[i] lines up with List_InFilePath[i]; the later empty-file
                            // and bad-file messages rely on that index to name the file.
                            InFileData = new DataTable[List_InFilePath.Count];
                            for (int i = 0; i != List_InFilePath.Count; i++)
                            {
                                // Only the first sheet of each change file is read, the same sheet
                                // index used for the mapping workbook.
                                InFileData[i] = GemBoxExcelHelper.ExportToDatatable(List_InFilePath[i], 0);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message shows the parser's text. Returning here leaves every table
                        // untouched.
                        System.Windows.MessageBox.Show("在解析地区代码变更文件时出错:\n" + ex.Message);
                        return;
                    }
                    #endregion

                    #region 读取excel数据到数据表

                    // Each iteration handles one target table from start to finish: delete, build
                    // and run the copy select, seed and insert, then the per-region code changes
                    // and recalculation. A return inside the loop leaves every later table
                    // untouched.
                    foreach (var kv in NameToLastYearTable)
                    {
                        // tablename names the target in the current database. Selects never use
                        // it; they read nowyear_15 under schemaName from last year's database.
                        string tablename = kv.Value;

                        // nowyear_15 is at once the source table name in last year's schema, the
                        // key matched against items, and the key looked up in SchoolDiffTables.
                        string nowyear_15 = kv.Key;

                        // Mapping rows are matched to the current table key without regard to
                        // case. Rows with an empty Key3 are then left out of the select list.
                        var result = items.FindAll(itor => string.Compare(itor.Key1, nowyear_15, true) == 0);

                        // insertsuccess collects the "source as target" fragments in mapping-sheet
                        // order, and that order becomes the column order of the select after the
                        // key columns.
                        List<string> insertsuccess = new List<string>();

                        //根据表名先清空表内容
                        fxbData.DeleteData(tablename);

                        for (int i = 0; i < result.Count; i++)
                        {
                            GenericKV<string, string, string, string> row = result[i];
                            if (!string.IsNullOrEmpty(row.Key3)) //如果第三字段为空，则去掉重算
                            {
                                // Each selected column is written as "source expression as target
                                // column". For example, Key4 "z02" with Key3 "f01" gives "z02 as
                                // f01".
                                insertsuccess.Add(string.Format("{0} as {1}", row.Key4, row.Key3));
                            }
                        }

                        // allfilterfield receives only one select per table and is created fresh
                        // each iteration, so its text always equals filterfield's.
                        StringBuilder allfilterfield = new StringBuilder();

                        // Both builders receive the same column list, so rows fetched later for a
                        // changed code have the same columns in the same order as the bulk copy.
                        // That is what lets column index 2 mean schooldif in both shift loops.
                        StringBuilder filterfield = new StringBuilder();
                        StringBuilder filterfieldnolsjbdm = new StringBuilder();
                        // dqdm and levelnum are always columns 0 and 1 of the copied rows, ahead
                        // of schooldif and the mapped fields.
                        filterfield.Append(" select dqdm,levelnum,");
                        filterfieldnolsjbdm.Append(" select dqdm,levelnum,");
                        // schooldif is added only for the three tables in SchoolDiffTables, so
                        // that it lands at column index 2. The shift steps rely on that position.
                        if (SchoolDiffTables.ContainsKey(nowyear_15))
                        {
                            // The trailing comma joins schooldif to the mapped fragments appended
                            // next.
                            filterfield.Append("schooldif,");
                            filterfieldnolsjbdm.Append("schooldif,");
                        }
                        // For example, on f4 with fragments "z02 as f01" and "z03 as f02" the list
                        // reads " select dqdm,levelnum,schooldif,z02 as f01,z03 as f02".
                        filterfield.Append(string.Join(",", insertsuccess));
                        filterfieldnolsjbdm.Append(string.Join(",", insertsuccess));

                        // This select carries no where clause on purpose. The code-change step
                        // appends "where dqdm='…'" to fetch one old region without the level
                        // filter.
                        filterfieldnolsjbdm.AppendFormat(" from {1}.{0}", nowyear_15, schemaName);

                        // For "00" every region up to GLlevel is copied. Otherwise a prefix match
                        // keeps only the chosen region and its subregions; for example, "41"
                        // matches "41", "4101" and so on.
                        if (strDQDM == "00")
                        {
                            // For example, with strDQDM "00" and GLlevel 2 on f1 this appends "
                            // from <schema>.f1 where levelnum <= 2;" with no dqdm condition, so
                            // every region at or above that level is copied.
                            filterfield.AppendFormat(" from {2}.{0} where levelnum <= {1};", nowyear_15, GLlevel, schemaName);
                        }
                        else
                        {
                            // The region code is escaped, and GLlevel is an int, so only
                            // schemaName and the table key enter the SQL unescaped.
                            filterfield.AppendFormat(" from {3}.{0} where dqdm like '{1}%' and levelnum <= {2};", nowyear_15, EscapeSql(strDQDM), GLlevel, schemaName);
                        }

                        allfilterfield.Append(filterfield.ToString());

                        // check stays null for f3_1 and f3_2, and is null or empty for other
                        // tables when last year holds no rows in range; both situations enter the
                        // branch below.
                        DataTable check = null;

                        // f3_1 and f3_2 are never copied from last year's analysis table. check
                        // stays null, so they always take the recomputation branch from z3/z4 data
                        // below.
                        if (nowyear_15.ToLower() != "f3_1" && nowyear_15.ToLower() != "f3_2")
                        {
                            // The query reaches last year's data only through the schema prefix
                            // written into its text.
                            check = DataAccess.SqlHelper.DataBaseHelper.GetDataTable(allfilterfield.ToString());
                        }
                        // An empty non-f3 table is only announced. The f3_1/f3_2 tables are
                        // rebuilt region by region from the regions selected at the start.
                        if (check == null || check.Rows.Count < 1)
                        {
                            //如果是非地区g表，且没有上年分析表，直接跳过已有的代码
                            if (nowyear_15.ToLower() != "f3_1" && nowyear_15.ToLower() != "f3_2")
                            {
                                // count makes the continue prompt appear at most once per run,
                                // even if several tables come back empty.
                                if (count < 1)
                                {
                                    // Answering No returns before this table's region loop, so
                                    // this table keeps whatever DeleteData left and the tables
                                    // after it are not touched.
                                    if (System.Windows.MessageBox.Show("去年账套未生成上年分析表或者" + strDQDM + "地区代码已更改,是否继续！", "提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.No)
                                    {
                                        return;
                                    }
                                    // After one Yes, later tables that also come back empty
                                    // continue without any prompt.
                                    count++;
                                }
                            }
                            else
                            {
                                // tablename here can only be f3_1_lastyear or f3_2_lastyear, since
                                // those are the only tables that reach this else.
                                if (tablename.ToLower() == "f3_1_lastyear")
                                {
                                    // Each selected region gets its own build and insert. For
                                    // regions "00" at level -1, "41" and "4101", three calls are
                                    // made: the first inserts three rows (lsjbdm 2, 0 and 1) and
                                    // the others one row each.
                                    for (int j = 0; j < table.Rows.Count; j++)
                                    {
                                        // DQDM and levelNum are read from the region rows by
                                        // column name, the same columns the region loop further
                                        // down uses.
                                        string DQDM = table.Rows[j]["DQDM"].ToString();
                                        // Convert.ToInt32 throws on a DBNull level, which ends the
                                        // run through the inner catch.
                                        int LevelNumber = Convert.ToInt32(table.Rows[j]["levelNum"]);
                                        // Each selected region is computed and inserted
                                        // separately. A false result from the helper is not
                                        // checked here.
                                        GetFXbLastData3_1(tablename, DQDM, LevelNumber: LevelNumber);
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < table.Rows.Count; j++)
                                    {
                                        string DQDM = table.Rows[j]["DQDM"].ToString();
                                        int LevelNumber = Convert.ToInt32(table.Rows[j]["levelNum"]);
                                        GetFXbLastData3_2(tablename, DQDM, LevelNumber: LevelNumber);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // lsjbdm is not in the source select. It is set to 2 for the "00" row
                            // and 3 for every other region, the same values GetFXbLastData3_1
                            // assigns.
                            check.Columns.Add("lsjbdm", typeof(int));
                            // Every copied row gets lsjbdm from its dqdm alone, whatever its
                            // levelnum.
                            foreach (DataRow checkrow in check.Rows)
                            {
                                if (checkrow["dqdm"].ToString() == "00")
                                {
                                    // For example, a copied row with dqdm "41" gets 3 and the
                                    // copied "00" row gets 2, while the seeded national rows added
                                    // below carry 0 and 1.
                                    checkrow["lsjbdm"] = 2;
                                }
                                else
                                {
                                    checkrow["lsjbdm"] = 3;
                                }
                            }

                            #region 增加全国 省 市

                            // Tables starting with f4, f7 or f8 get no extra national rows. f5 and
                            // f9 get per-schooldif pairs; all others get one pair with lsjbdm 0
                            // and 1. The prefix test is on the last-year name, so "f10_lastyear"
                            // falls into the single-pair branch.
                            if (!tablename.StartsWith("f4")
                                && !tablename.StartsWith("f7")
                                && !tablename.StartsWith("f8")
                                )
                            {
                                // "f5" matches f5_lastyear, whose rows come from last year's f4,
                                // and "f9" matches f9_lastyear, from last year's f8.
                                if (tablename.StartsWith("f5"))
                                {
                                    // Fourteen pairs of national rows are seeded, with lsjbdm 0
                                    // and 1 and schooldif "4_1" through "4_14". Because
                                    // f5_lastyear is in SchoolDiffTables, the shift step below
                                    // turns them into "5_1" through "5_14". Those keys are the
                                    // ones AginPublicMethod later updates.
                                    for (int k = 1; k < 15; k++)
                                    {
                                        // Seeded rows set only key columns and schooldif; every
                                        // mapped value column in them stays DBNull when they are
                                        // inserted.
                                        var newRow = check.NewRow();
                                        newRow["dqdm"] = "00";
                                        // levelnum -1 is the same level the f3_1 builder treats as
                                        // the national summary level.
                                        newRow["levelnum"] = -1;
                                        newRow["lsjbdm"] = 0;
                                        newRow["schooldif"] = "4_" + k;
                                        check.Rows.Add(newRow);

                                        DataRow newRow1 = check.NewRow();
                                        newRow1["dqdm"] = "00";
                                        newRow1["levelnum"] = -1;
                                        newRow1["schooldif"] = "4_" + k;
                                        newRow1["lsjbdm"] = 1;
                                        check.Rows.Add(newRow1);
                                    }
                                }
                                else if (tablename.StartsWith("f9"))
                                {
                                    // Three pairs of national rows are seeded with schooldif "8_1"
                                    // through "8_3". The shift step below turns them into "9_1"
                                    // through "9_3".
                                    for (int k = 1; k < 4; k++)
                                    {
                                        var newRow = check.NewRow();
                                        newRow["dqdm"] = "00";
                                        newRow["levelnum"] = -1;
                                        newRow["lsjbdm"] = 0;
                                        newRow["schooldif"] = "8_" + k;
                                        check.Rows.Add(newRow);

                                        DataRow newRow1 = check.NewRow();
                                        newRow1["dqdm"] = "00";
                                        newRow1["levelnum"] = -1;
                                        newRow1["schooldif"] = "8_" + k;
                                        newRow1["lsjbdm"] = 1;
                                        check.Rows.Add(newRow1);
                                    }
                                }
                                else
                                {
                                    // Tables without schooldif get one plain pair; for example
                                    // f1_lastyear receives rows ("00", -1, lsjbdm 0) and ("00",
                                    // -1, lsjbdm 1).
                                    var newRow = check.NewRow();
                                    newRow["dqdm"] = "00";
                                    newRow["levelnum"] = -1;
                                    newRow["lsjbdm"] = 0;
                                    check.Rows.Add(newRow);

                                    DataRow newRow1 = check.NewRow();
                                    newRow1["dqdm"] = "00";
                                    newRow1["levelnum"] = -1;
                                    newRow1["lsjbdm"] = 1;
                                    check.Rows.Add(newRow1);
                                }
                            }
                            #endregion

                            #region 对学生区分经费来源进行特殊处理

                            // The shift covers copied and seeded rows alike, because the seeds
                            // were added to check before this loop; each row must pass through it
                            // exactly once, or "4_3" would move on to "6_3".
                            if (SchoolDiffTables.ContainsKey(nowyear_15))
                            {
                                for (int i = 0; i < check.Rows.Count; i++)
                                {
                                    // Column 2 is schooldif only because the select list puts
                                    // dqdm, levelnum and schooldif first for these tables. The
                                    // leading number is raised by one; for example, "4_3" becomes
                                    // "5_3". A value without "_" makes sl[1] throw, which the
                                    // outer catch reports.
                                    if (!string.IsNullOrWhiteSpace(check.Rows[i][2].ToString()))
                                    {
                                        var sl = check.Rows[i][2].ToString().Split('_');
                                        // Convert.ToInt32 throws on a non-numeric prefix, which
                                        // the inner catch reports with the import hint.
                                        sl[0] = (Convert.ToInt32(sl[0]) + 1).ToString();
                                        check.Rows[i][2] = sl[0] + "_" + sl[1];
                                    }
                                }
                            }
                            #endregion
                            // InsertLastyear receives the copied rows together with the seeded
                            // national rows.
                            fxbData.InsertLastyear(tablename, check, SchoolDiffTables);
                        }

                        #region 根据配置文件生成数据  修改DQDM

                        // For every selected region, code changes are applied first and then the
                        // recalculated fields are written. The recalculation has to come after
                        // InsertLastyear, because UpdateLastyear changes rows that must already
                        // exist.
                        for (int i = 0; i < table.Rows.Count; i++)//地区
                        {
                            // This loop runs for every table, including f3_1, f3_2 and tables
                            // whose copy came back empty.
                            string DQDM = table.Rows[i]["DQDM"].ToString();

                            // LevelNumber is the region's current level; re-keyed rows take it in
                            // place of the level stored last year.
                            int LevelNumber = Convert.ToInt32(table.Rows[i]["levelNum"]);

                            // DQDMOrSmall changes only when a change entry's old code exists in
                            // last year's regioninfo; the recalculation below reads last year's
                            // detail tables under this code.
                            string DQDMOrSmall = DQDM;

                            if (InFileData != null)//读取特殊处理地区代码文件
                            {
                                // Files are applied in list order. When several entries map to the
                                // same new code, each one inserts its own re-keyed rows, and
                                // DQDMOrSmall ends with the old code of the last match found.
                                for (int k = 0; k != InFileData.Length; k++)
                                {
                                    DataTable tableInFileData = InFileData[k];
                                    // This try covers one file for one region; an exception inside
                                    // it ends the whole run rather than skipping the file.
                                    try
                                    {
                                        // The change list is rebuilt from each file for every
                                        // table and region, so a file is re-read many times in one
                                        // run. Rows with an empty new code are dropped.
                                        itemsDifDqdm = new List<GenericKV<string, string>>();

                                        for (int itor = 0; itor < tableInFileData.Rows.Count; itor++)
                                        {
                                            DataRow row = tableInFileData.Rows[itor];
                                            var item = new GenericKV<string, string>();
                                            // Key1 is the code last year's data is stored under;
                                            // Key2 is the current code compared with DQDM below.
                                            item.Key1 = row.Get<string>("2015年地区代码");
                                            item.Key2 = row.Get<string>("2016年地区代码");
                                            if (!string.IsNullOrEmpty(item.Key2))
                                            {
                                                itemsDifDqdm.Add(item);
                                            }
                                        }

                                        // The empty and malformed-file checks run inside the
                                        // region loop. When they fail, the whole run stops with
                                        // earlier tables already rewritten.
                                        if (tableInFileData.Rows.Count == 0)
                                        {
                                            System.Windows.MessageBox.Show("导入【" + List_InFilePath[k] + "】文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            return;
                                        }

                                        // A file with rows but no filled new-code column gets this
                                        // message, which differs from the empty-file one above.
                                        if (itemsDifDqdm.Count == 0)
                                        {
                                            System.Windows.MessageBox.Show("导入【" + List_InFilePath[k] + "】文件填写不正确！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            return;
                                        }

                                        // Every entry of the file is scanned for each region, so
                                        // one region can match several entries.
                                        for (int itor = 0; itor < itemsDifDqdm.Count; itor++)
                                        {
                                            // A change entry applies when its new code equals the
                                            // current region. The old code is then looked up in
                                            // last year's regioninfo. If the old code is not
                                            // found, nothing is carried over and DQDMOrSmall keeps
                                            // the current code.
                                            if (itemsDifDqdm[itor].Key2 == DQDM)
                                            {
                                                // regioninfo in last year's schema confirms that the
                                                // old code existed and supplies its level; the old
                                                // code is escaped before being quoted.
                                                string sql = string.Format(@"select * from {1}.regioninfo where DQDM='{0}'",
                                                    EscapeSql(itemsDifDqdm[itor].Key1), schemaName);

                                                DataTable tableLevel = DataAccess.SqlHelper.DataBaseHelper.GetDataTable(sql);

                                                // An old code absent from regioninfo is passed over
                                                // without any message.
                                                if (tableLevel.Rows.Count > 0)
                                                {
                                                    // From here on, recalculation for this region reads
                                                    // under the old code, because last year's data is
                                                    // stored under it, and writes to the re-keyed row.
                                                    DQDMOrSmall = itemsDifDqdm[itor].Key1;

                                                    int difLevelNumber = Convert.ToInt32(tableLevel.Rows[0]["levelNum"]);
                                                    string selectsql = string.Empty;
                                                    // This fetches the old region's row from last year's
                                                    // table without the level filter, so the old
                                                    // region's level does not matter.
                                                    selectsql = filterfieldnolsjbdm.ToString() + string.Format(" where dqdm='{0}'",
                                                        EscapeSql(itemsDifDqdm[itor].Key1));
                                                    // tableSource holds every row of last year's table
                                                    // under the old code at any level; for f5-type
                                                    // tables that means one row per schooldif value.
                                                    DataTable tableSource = DataAccess.SqlHelper.DataBaseHelper.GetDataTable(selectsql);

                                                    #region 增加全国 省 市
                                                    // Here lsjbdm is created as Int16, while the bulk
                                                    // copy uses int. Both go through the same
                                                    // InsertLastyear call.
                                                    tableSource.Columns.Add("lsjbdm", typeof(System.Int16));
                                                    foreach (DataRow rownewby in tableSource.Rows)
                                                    {
                                                        // CompareOrdinal returns 0 only on an exact match,
                                                        // so this is the same test as the == used for the
                                                        // bulk copy.
                                                        if (string.CompareOrdinal(rownewby["dqdm"].ToString(), "00") == 0)
                                                        {
                                                            rownewby["lsjbdm"] = 2;
                                                        }
                                                        else
                                                        {
                                                            rownewby["lsjbdm"] = 3;
                                                        }
                                                    }
                                                    #endregion
                                                    // An old code that has no row in this table is
                                                    // skipped, so nothing is inserted for it.
                                                    if (tableSource.Rows.Count == 0)
                                                    {
                                                        // continue moves to the next change entry; the
                                                        // lsjbdm column just added is discarded together
                                                        // with tableSource.
                                                        continue;
                                                    }
                                                    // Every row (f5, f7 and f9 hold one per schooldif) is
                                                    // re-keyed to the new code and the current level.
                                                    foreach (DataRow drsource in tableSource.Rows)
                                                    {
                                                        // BeginEdit and EndEdit wrap both assignments as one
                                                        // edit. For example, old rows under "4190" re-keyed
                                                        // to new code "4191" at current level 3 leave with
                                                        // dqdm "4191" and levelnum 3.
                                                        drsource.BeginEdit();
                                                        drsource["dqdm"] = itemsDifDqdm[itor].Key2;
                                                        drsource["levelnum"] = LevelNumber;
                                                        drsource.EndEdit();
                                                    }

                                                    if (fxbData != null)
                                                    {
                                                        #region 对学生区分经费来源进行特殊处理

                                                        if (SchoolDiffTables.ContainsKey(nowyear_15))
                                                        {
                                                            // The re-keyed rows come straight from last year's
                                                            // table and still carry last year's prefix, so they
                                                            // need their own shift; for example "6_2" becomes
                                                            // "7_2".
                                                            for (int im = 0; im < tableSource.Rows.Count; im++)
                                                            {
                                                                if (!string.IsNullOrWhiteSpace(tableSource.Rows[im][2].ToString()))
                                                                {
                                                                    var sl = tableSource.Rows[im][2].ToString().Split('_');
                                                                    sl[0] = (Convert.ToInt32(sl[0]) + 1).ToString();
                                                                    tableSource.Rows[im][2] = sl[0] + "_" + sl[1];
                                                                }
                                                            }
                                                        }
                                                        #endregion
                                                        // The re-keyed row goes through the same schooldif
                                                        // shift and insert as the bulk copy.
                                                        fxbData.InsertLastyear(tablename, tableSource, SchoolDiffTables);
                                                    }

                                                    // Clear only empties the rows; each matched entry
                                                    // fetches a fresh tableSource anyway.
                                                    tableSource.Clear();

                                                }
                                            }
                                        }
                                    }
                                    catch (Exception sx)
                                    {
                                        // The logged exception keeps the detail, while the user
                                        // sees only a hint to check the template.
                                        log.Error("变更DQDM特殊处理有错！", sx);
                                        System.Windows.MessageBox.Show("处理变更地区代码出错，请查看变更地区代码模板填写是否正确！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                                        // Returning here skips both the success message and the
                                        // inner catch.
                                        return;
                                    }
                                }
                            }

                            // Only f2_1, f2_2, f5 and f7 are recalculated after the copy. Their
                            // f05 or f09/f11/f12 fields are overwritten from last year's detail
                            // tables.
                            if (fxbData != null)
                            {
                                //===修改DQDM
                                string Table = kv.Value;
                                // For the national code the three summed variants (remark 0, 1 and
                                // 2) are written. Other regions get remark 3, which reads unsummed
                                // z03.
                                if (Table == "f2_1_lastyear")
                                {
                                    // The test uses DQDMOrSmall, so the national variants run only
                                    // when last year's data is also read under "00"; a region
                                    // mapped from another old code takes the remark 3 path.
                                    if (DQDMOrSmall == "00")
                                    {
                                        AginPublicMethod(Table, DQDMOrSmall, 0, DQDM);
                                        AginPublicMethod(Table, DQDMOrSmall, 1, DQDM);
                                        AginPublicMethod(Table, DQDMOrSmall, 2, DQDM);
                                    }
                                    else
                                    {
                                        AginPublicMethod(Table, DQDMOrSmall, 3, DQDM);
                                    }

                                }
                                else if (Table == "f2_2_lastyear")
                                {
                                    if (DQDMOrSmall == "00")
                                    {
                                        AginPublicMethod(Table, DQDMOrSmall, 0, DQDM);
                                        AginPublicMethod(Table, DQDMOrSmall, 1, DQDM);
                                        AginPublicMethod(Table, DQDMOrSmall, 2, DQDM);
                                    }
                                    else
                                    {
                                        AginPublicMethod(Table, DQDMOrSmall, 3, DQDM);
                                    }

                                }
                                else if (Table == "f5_lastyear")
                                {
                                    // Each of these national calls walks all fourteen schooldif
                                    // keys of the f5 dictionary, so one region issues three full
                                    // passes.
                                    if (DQDMOrSmall == "00")
                                    {
                                        AginPublicMethod(Table, DQDMOrSmall, 0, DQDM);
                                        AginPublicMethod(Table, DQDMOrSmall, 1, DQDM);
                                        AginPublicMethod(Table, DQDMOrSmall, 2, DQDM);
                                    }
                                    else
                                    {
                                        AginPublicMethod(Table, DQDMOrSmall, 3, DQDM);
                                    }
                                }
                                else if (Table == "f7_lastyear")
                                {
                                    if (DQDMOrSmall == "00")
                                    {
                                        // f7_lastyear at national level is recalculated only for
                                        // remark 2.
                                        AginPublicMethod(Table, DQDMOrSmall, 2, DQDM);
                                    }
                                    else
                                    {
                                        AginPublicMethod(Table, DQDMOrSmall, 3, DQDM);
                                    }

                                }
                            }
                        }
                        #endregion

                    }
                    #endregion

                    #endregion

                    // The success message is shown once the loops finish. Helper methods that
                    // return false or only log their errors do not stop it.
                    System.Windows.MessageBox.Show("生成上年分析表成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);


                }
                catch (Exception ex)
                {
                    // Any exception in the main body ends the run here. Tables processed before
                    // the failure keep what was written to them.
                    System.Windows.MessageBox.Show("请查看2015数据是否导入");
                    // The message only suggests checking last year's import; the exception itself
                    // goes to the log.
                    log.Error("请查看2015数据是否导入", ex);
                }

            }
            catch (Exception ex)
            {
                // This outer catch only logs; no message is shown to the user.
                log.Error("生成上年分析表的确定按钮出错", ex);
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Single quotes are doubled so a value can sit inside a quoted SQL literal. For
            // example, O'x becomes O''x. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 3_2 5_5 7_5
        /// </summary>
        /// <param name="tableName"></param>
        private void AginPublicMethod(string tableName, string DQDM, int remark, string newDqdm)
        {
            // remark picks the source column: 0 → z01, 1 → z02, 2 → z03, each summed. 3 → z03 for
            // the region's own row. remark is also passed as text to UpdateLastyear. DQDM is the
            // code last year's data is read under, newDqdm the code of the row that is updated.
            if (tableName == "f2_1_lastyear")
            {
                // This table is a local, unrelated to the static mapping field and to the
                // handler's region table.
                DataTable table = null;
                // The values are passed as strings; each returned row is matched against them by
                // its xuhao text in the switch below.
                List<string> xuhao = new List<string>() { "5", "8", "9" };
                if (remark == 0)
                {
                    // The remark 0, 1 and 2 queries differ only in which z column is summed; the
                    // alias keeps the source name so the parsing below can read the column by that
                    // name.
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                        "xuhao,sum(z01) as z01", DQDM, xuhao);
                }
                else if (remark == 1)
                {
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                       "xuhao,sum(z02) as z02", DQDM, xuhao);
                }
                else if (remark == 2)
                {
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                       "xuhao,sum(z03) as z03", DQDM, xuhao);
                }
                else
                {
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                      "xuhao,z03", DQDM, xuhao);
                }
                // z10 holds the value of the current row; z5, z8 and z9 stay 0 when their xuhao is
                // missing from the result.
                double z5 = 0, z8 = 0, z9 = 0, z10 = 0;
                if (table != null && table.Rows.Count != 0)
                {
                    // Rows are matched by xuhao text, so the order they come back in does not
                    // matter; a repeated xuhao keeps the last value read.
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        string str = table.Rows[i]["xuhao"].ToString();
                        if (remark == 0)
                        {
                            // An empty value, including DBNull's text, counts as 0. Any other
                            // non-numeric text makes double.Parse throw, which this method does
                            // not catch, so the handler's inner catch ends the run.
                            z10 = table.Rows[i]["z01"].ToString().Trim() == "" ? 0 : double.Parse(table.Rows[i]["z01"].ToString().Trim());
                        }
                        else if (remark == 1)
                        {
                            z10 = table.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table.Rows[i]["z02"].ToString().Trim());
                        }
                        else
                        {
                            // remark 2 and remark 3 both land here, because both queries return a
                            // z03 column.
                            z10 = table.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(table.Rows[i]["z03"].ToString().Trim());
                        }
                        // Only xuhao 5, 8 and 9 are kept in this branch. A row with xuhao 1 is
                        // ignored because it was not requested.
                        switch (str)
                        {
                            case "1":
                                break;
                            case "5":
                                z5 = z10;
                                break;
                            case "8":
                                z8 = z10;
                                break;
                            case "9":
                                z9 = z10;
                                break;
                            default:
                                break;
                        }
                    }
                }
                double dbb = 0;
                // f05 is the sum of xuhao 5, 8 and 9 in thousands. For example, 1200 + 300 + 500 =
                // 2000 gives 2.00. A xuhao absent from the result counts as 0.
                dbb = Math.Round((z5 + z8 + z9) / 1000, 2);
                if (dbb == 0 || double.IsNaN(dbb)) dbb = 0;
                string StrSql = string.Empty;
                StrSql = "f05=" + dbb;
                // null is passed as the schooldif key because f2_1 and f2_2 are not in
                // SchoolDiffTables and their rows carry no schooldif; remark.ToString() gives "0"
                // through "3".
                fxbData.UpdateLastyear(tableName, StrSql, newDqdm, null, remark.ToString());
            }
            else if (tableName == "f2_2_lastyear")
            {
                // xuhao 1 is added here because it is the divisor of the percentage computed
                // below.
                DataTable table = null;
                List<string> xuhao = new List<string>() { "1", "5", "8", "9" };
                if (remark == 0)
                {
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                       "xuhao,sum(z01) as z01", DQDM, xuhao);
                }
                else if (remark == 1)
                {
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                      "xuhao,sum(z02) as z02", DQDM, xuhao);
                }
                else if (remark == 2)
                {
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                      "xuhao,sum(z03) as z03", DQDM, xuhao);
                }
                else
                {
                    table = fxbData.SelectDataMulLine(schemaName + ".z1",
                     "xuhao,z03", DQDM, xuhao);
                }
                double z1 = 0, z5 = 0, z8 = 0, z9 = 0, z10 = 0;
                if (table != null && table.Rows.Count != 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        string str = table.Rows[i]["xuhao"].ToString();
                        if (remark == 0)
                        {
                            z10 = table.Rows[i]["z01"].ToString().Trim() == "" ? 0 : double.Parse(table.Rows[i]["z01"].ToString().Trim());
                        }
                        else if (remark == 1)
                        {
                            z10 = table.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table.Rows[i]["z02"].ToString().Trim());
                        }
                        else
                        {
                            z10 = table.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(table.Rows[i]["z03"].ToString().Trim());
                        }
                        switch (str)
                        {
                            case "1":
                                // z1 is the divisor of the percentage; without a xuhao 1 row it
                                // stays 0.
                                z1 = z10;
                                break;
                            case "5":
                                z5 = z10;
                                break;
                            case "8":
                                z8 = z10;
                                break;
                            case "9":
                                z9 = z10;
                                break;
                            default:
                                break;
                        }
                    }
                }
                double z10zxf = 0;
                // f05 is the share of xuhao 5, 8 and 9 in xuhao 1, as a percentage. For example,
                // (1200 + 300 + 500) / 4000 × 100 = 50.00. A NaN result from 0/0 is stored as 0.
                z10zxf = Math.Round((100 * (z5 + z8 + z9) / z1), 2);
                if (z10zxf == 0 || double.IsNaN(z10zxf)) z10zxf = 0;
                string StrSql = string.Empty;
                StrSql = "f05=" + z10zxf;
                fxbData.UpdateLastyear(tableName, StrSql, newDqdm, null, remark.ToString());
            }
            else if (tableName == "f5_lastyear")
            {
                // The four result tables are reused for every dictionary entry and overwritten on
                // each pass.
                DataTable table35 = null;
                DataTable table95 = null;
                DataTable table25 = null;
                DataTable table55 = null;
                string StrSql = "";
                // Each key is the schooldif value of the target row, and each value is the xuhao
                // read from the source tables. Every key must match a schooldif that
                // InsertLastyear stored. For example, the "5_k" rows come from the "4_k" seeds
                // after the +1 shift.
                Dictionary<string, int> dic = new Dictionary<string, int>()
                {
                { "5_1",3},
                { "5_2",4},
                {"5_3",5},
                { "5_4",8},
                { "5_5",-1},//特殊处理。通过第一国第三列求平均值求解
                {"5_6",10 },
                {"5_7" ,16 },
                {"5_8",17 },
                {"5_9",18 },
                {"5_10",19 },
                {"5_11",22 },
                {"5_12",23 },
                {"5_13",28 },
                {"5_14",29 }
                };

                // Each entry other than 5_5 issues four queries and at most one update; 5_5 adds
                // twelve queries through Get5_5, so one call makes sixty-four queries in all.
                foreach (var item in dic)
                {
                    #region

                    // The -1 entry is routed to Get5_5, which writes a weighted average over xuhao
                    // 9, 10 and 12 instead of a single-xuhao ratio. The 0 check below skips an
                    // entry, but no entry in the dictionary currently holds 0.
                    if (item.Value == -1)
                    {
                        // Get5_5's bool result is discarded; when it fails, the 5_5 row keeps its
                        // copied values.
                        Get5_5(tableName, DQDM, item.Key, remark, newDqdm);
                        continue;
                    }
                    if (item.Value == 0)
                    {
                        continue;
                    }
                    // Each query asks for exactly one xuhao, the dictionary value; for key "5_4"
                    // that is xuhao 8.
                    List<string> xuhao = new List<string>()
                    {
                      item.Value.ToString()
                    };
                    // The national code reads summed rows; any other code reads its own row. Both
                    // pass remark, so the same xuhao is filtered per remark.
                    if (DQDM == "00")
                    {
                        table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_1",
                        "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhao, remark);

                        table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_1", "xuhao,sum(z02) as z02", DQDM, xuhao, remark);

                        table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_1",
                        "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhao, remark);

                        table55 = fxbData.SelectDataMulLine(schemaName + ".z5_1",
                        "xuhao,sum(z19) as z19,sum(z20) as z20", DQDM, xuhao, remark);

                    }
                    else
                    {
                        table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_1",
                      "xuhao,z02,z05,z06", DQDM, xuhao, remark);

                        table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_1",
                           "xuhao,z02", DQDM, xuhao, remark);

                        table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_1",
                        "xuhao, z02,z05,z06,z09", DQDM, xuhao, remark);

                        table55 = fxbData.SelectDataMulLine(schemaName + ".z5_1",
                        "xuhao,z19,z20", DQDM, xuhao, remark);
                    }


                    // Without a z5_1 row for this xuhao, nothing is written for the entry and its
                    // f09, f11 and f12 keep the copied values.
                    if (table55 != null && table55.Rows.Count > 0)
                    {
                        // Only the first returned row is read from each table.
                        double Z13 = table55.Rows[0]["z19"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z19"].ToString().Trim());
                        double Z14 = table55.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z20"].ToString().Trim());
                        double Z6 = 0;
                        double Z7 = 0;
                        double Z8 = 0;
                        double Z11 = 0;
                        double Z12 = 0;
                        double Z16 = 0;
                        double Z17 = 0;
                        double Z18 = 0;
                        double Z19 = 0;
                        // Z20 is the divisor for the f09/f11/f12 per-unit figures. For example,
                        // Z13=100 and Z14=30 give Z20 = 100 − 10 = 90. When Z20 is 0, all three
                        // fields are written as 0.
                        double Z20 = Z13 - Z14 / 3;
                        if (Z20 != 0)
                        {
                            // Each source table is optional: a missing row leaves its inputs at 0
                            // and the formulas still run with them.
                            if (table25 != null && table25.Rows.Count > 0)
                            {
                                Z6 = table25.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table25.Rows[0]["z02"].ToString().Trim());
                            }
                            if (table95 != null && table95.Rows.Count > 0)
                            {
                                Z7 = table95.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z02"].ToString().Trim());
                                Z8 = table95.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z05"].ToString().Trim());
                                Z11 = table95.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z06"].ToString().Trim());
                                Z12 = table95.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z09"].ToString().Trim());
                            }
                            if (table35 != null && table35.Rows.Count > 0)
                            {
                                Z16 = table35.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z02"].ToString().Trim());
                                Z17 = table35.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z05"].ToString().Trim());
                                Z18 = table35.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z06"].ToString().Trim());
                            }
                            // Z6 is reused to hold the result. For example, Z6=40, Z12=50 and
                            // Z20=90 give (40 + 50) / 90 = 1.00.
                            Z6 = Math.Round((Z6 + Z12) / Z20, 2);
                            // The (int) cast truncates, so any result whose magnitude is below 1
                            // is reset to 0 along with exact zeros and NaN. For example, 0.75
                            // becomes 0, while 1.25 is kept.
                            if ((int)Z6 == 0 || double.IsNaN(Z6)) Z6 = 0;
                            // f11 subtracts z4ja_1's z02 from z4j_1's z02; for example (500 − 140)
                            // / 90 = 4.00.
                            Z7 = Math.Round((Z7 - Z16) / Z20, 2);
                            if ((int)Z7 == 0 || double.IsNaN(Z7)) Z7 = 0;
                            // f12 nets z4j_1's z05 and z06 against z4ja_1's; for example (300 +
                            // 120 − (60 + 90)) / 90 = 3.00.
                            Z8 = Math.Round((Z8 + Z11 - (Z17 + Z18)) / Z20, 2);
                            if ((int)Z8 == 0 || double.IsNaN(Z8)) Z8 = 0;
                        }
                        // This update runs whenever table55 returned a row, including when Z20 was
                        // 0. In that case the three fields are overwritten with 0.
                        StrSql = "f09=" + Z6 + ",f11=" + Z7 + ",f12=" + Z8;
                        fxbData.UpdateLastyear(tableName, StrSql, newDqdm, item.Key, remark.ToString());
                        StrSql = "";
                    }
                    #endregion
                }
            }
            else if (tableName == "f7_lastyear")
            {
                // This branch repeats the f5 logic over the _2 tables; only the dictionary keys
                // and the remark handling of the queries differ.
                DataTable table35 = null;
                DataTable table95 = null;
                DataTable table25 = null;
                DataTable table55 = null;
                string StrSql = "";
                // Keys "7_1" to "7_14" must match the schooldif values stored for f7_lastyear,
                // which come from last year's f6 rows "6_k" after the +1 shift.
                Dictionary<string, int> dic = new Dictionary<string, int>()
                {
                { "7_1",3},
                { "7_2",4},
                {"7_3",5},
                { "7_4",8},
                { "7_5",-1},//特殊处理。通过第一国第三列求平均值求解
                {"7_6",10 },
                {"7_7" ,16 },
                {"7_8",17 },
                {"7_9",18 },
                {"7_10",19 },
                {"7_11",22 },
                {"7_12",23 },
                {"7_13",28 },
                {"7_14",29 }
                };

                // The handler calls this branch with remark 2 for "00" and remark 3 for other
                // regions only, so these updates target those variants.
                foreach (var item in dic)
                {
                    #region

                    if (item.Value == -1)
                    {
                        Get7_5(tableName, DQDM, item.Key, remark, newDqdm);
                        continue;
                    }
                    if (item.Value == 0)
                    {
                        continue;
                    }
                    List<string> xuhao = new List<string>()
                    {
                      item.Value.ToString()
                    };
                    // In the f7 branch remark is not passed to the queries. It is still passed to
                    // UpdateLastyear to pick the target row.
                    if (DQDM == "00")
                    {
                        table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_2",
                        "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhao);

                        table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_2", "xuhao,sum(z02) as z02", DQDM, xuhao);

                        table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_2",
                        "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhao);

                        table55 = fxbData.SelectDataMulLine(schemaName + ".z5_2",
                        "xuhao,sum(z19) as z19,sum(z20) as z20", DQDM, xuhao);

                    }
                    else
                    {
                        table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_2",
                      "xuhao,z02,z05,z06", DQDM, xuhao);

                        table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_2",
                           "xuhao,z02", DQDM, xuhao);

                        table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_2",
                        "xuhao, z02,z05,z06,z09", DQDM, xuhao);

                        table55 = fxbData.SelectDataMulLine(schemaName + ".z5_2",
                        "xuhao,z19,z20", DQDM, xuhao);
                    }


                    if (table55 != null && table55.Rows.Count > 0)
                    {
                        double Z13 = table55.Rows[0]["z19"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z19"].ToString().Trim());
                        double Z14 = table55.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z20"].ToString().Trim());
                        double Z6 = 0;
                        double Z7 = 0;
                        double Z8 = 0;
                        double Z11 = 0;
                        double Z12 = 0;
                        double Z16 = 0;
                        double Z17 = 0;
                        double Z18 = 0;
                        double Z19 = 0;
                        // Z20 uses the same weighting as in the f5 branch; for example Z13=60 and
                        // Z14=0 give 60.
                        double Z20 = Z13 - Z14 / 3;
                        if (Z20 != 0)
                        {
                            if (table25 != null && table25.Rows.Count > 0)
                            {
                                Z6 = table25.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table25.Rows[0]["z02"].ToString().Trim());
                            }
                            if (table95 != null && table95.Rows.Count > 0)
                            {
                                Z7 = table95.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z02"].ToString().Trim());
                                Z8 = table95.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z05"].ToString().Trim());
                                Z11 = table95.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z06"].ToString().Trim());
                                Z12 = table95.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z09"].ToString().Trim());
                            }
                            if (table35 != null && table35.Rows.Count > 0)
                            {
                                Z16 = table35.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z02"].ToString().Trim());
                                Z17 = table35.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z05"].ToString().Trim());
                                Z18 = table35.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z06"].ToString().Trim());
                            }
                            Z6 = Math.Round((Z6 + Z12) / Z20, 2);
                            if ((int)Z6 == 0 || double.IsNaN(Z6)) Z6 = 0;
                            Z7 = Math.Round((Z7 - Z16) / Z20, 2);
                            if ((int)Z7 == 0 || double.IsNaN(Z7)) Z7 = 0;
                            Z8 = Math.Round((Z8 + Z11 - (Z17 + Z18)) / Z20, 2);
                            if ((int)Z8 == 0 || double.IsNaN(Z8)) Z8 = 0;
                        }
                        // When Z20 is 0 the update still runs and writes zeros, as in the f5
                        // branch.
                        StrSql = "f09=" + Z6 + ",f11=" + Z7 + ",f12=" + Z8;
                        fxbData.UpdateLastyear(tableName, StrSql, newDqdm, item.Key, remark.ToString());
                        StrSql = "";
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// 查询（用于（二)培训费预算表生成上年分析表的查询）
        /// </summary>
        /// <param name="xuhao">序号集合</param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string conn, string tablename, string sql, string dqdm, List<string> xuhao)
        {
            // This builds SQL text and runs it through MySqlHelper on the given connection string.
            // Only dqdm is escaped; sql, tablename and the xuhao values are inserted as given.
            string FixedSql = string.Empty;
            // safeDqdm is used wherever dqdm is quoted; the "00" branches put nothing from dqdm
            // into the text, so there the raw value is only compared.
            string safeDqdm = EscapeSql(dqdm);
            // A null list selects the shapes without any xuhao filter, and the grouping clause is
            // not added.
            if (xuhao == null)
            {
                // With no xuhao list, jb1_2014 is filtered by lsgxdm=22 (prefix-matched on dqdm
                // unless the code is "00"). Other tables return the region's own row.
                if (tablename == "jb1_2014")
                {
                    // For "00" there is no dqdm condition at all, so every region with lsgxdm 22
                    // is returned.
                    if (dqdm == "00")
                    {
                        FixedSql = string.Format("select {0} from {1} where lsgxdm=22", sql, tablename, dqdm);
                    }
                    else
                    {
                        // For "41" this reads "where dqdm like '41%' and lsgxdm=22", so every
                        // subregion is included.
                        FixedSql = string.Format("select {0} from {1} where dqdm like '{2}%' and lsgxdm=22", sql, tablename, safeDqdm);
                    }
                }
                else
                {
                    //根据各地区只得到其本级数据
                    if (dqdm == "00")
                    {
                        // For "00", the query returns the province-level rows: two-character codes
                        // other than "00".
                        FixedSql = string.Format("select {0} from {1} where LENGTH(dqdm)=2 and dqdm<>'00'", sql, tablename);
                    }
                    else
                    {
                        FixedSql = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, safeDqdm);
                    }
                }
            }
            else
            {
                //根据各地区只得到其本级数据
                if (dqdm == "00")
                {
                    FixedSql = string.Format("select {0} from {1} ", sql, tablename);
                    // For "00" with a xuhao list, only levelnum=0 rows are read. The xuhao values
                    // are ORed and grouped.
                    FixedSql += string.Format(" where levelnum=0 and (xuhao={0}", xuhao[0]);
                    // The values are inserted unquoted, so each must be numeric text; for { "1" }
                    // the clause is "(xuhao=1)".
                    for (int i = 1; i < xuhao.Count; i++)
                    {
                        FixedSql += string.Format(" or xuhao={0}", xuhao[i]);
                    }
                }
                else
                {
                    FixedSql = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, safeDqdm);
                    // The list must hold at least one entry, because xuhao[0] is read
                    // unconditionally. For example, { "5", "8" } gives "and (xuhao=5 or xuhao=8)".
                    FixedSql += string.Format(" and (xuhao={0}", xuhao[0]);
                    for (int i = 1; i < xuhao.Count; i++)
                    {
                        FixedSql += string.Format(" or xuhao={0}", xuhao[i]);
                    }
                }
                // The closing parenthesis is shared by both branches, matching the one opened
                // before the first xuhao.
                FixedSql += ")";
                // Grouping by xuhao returns one row per requested xuhao, so callers can match rows
                // by their xuhao text.
                FixedSql += " group by xuhao order by xuhao";
            }
            // MySqlHelper.ExecuteDataset opens its own connection from the conn string; Tables[0]
            // is the result of the single select.
            return MySql.Data.MySqlClient.MySqlHelper.ExecuteDataset(conn, FixedSql).Tables[0];
        }

        /// <summary>
        /// 生成上年分析表，地区代码不变的情况3_1
        /// </summary>
        /// <param name="Tablename"></param>
        /// <param name="DQDM"></param>
        /// <param name="LevelNumber"></param>
        /// <returns></returns>
        private bool GetFXbLastData3_1(string Tablename, string DQDM, int LevelNumber)
        {
            // This builds one f3_1 row per region and inserts it. The national code "00" gets rows
            // with lsjbdm 2, 0 and 1; every other region gets one row with lsjbdm 3. It returns
            // false when a calculation fails or an exception is logged.
            DataTable tableFXB = null;
            try
            {
                // The "$empty" suffix names only the in-memory table. InsertLastyear receives
                // Tablename itself.
                CreateTable(Tablename + "$empty", 36, out tableFXB);
                // newDataRow is the lsjbdm 3 row for ordinary regions and becomes the lsjbdm 2 row
                // for "00".
                DataRow newDataRow = tableFXB.NewRow();
                newDataRow["dqdm"] = DQDM;
                // levelnum comes from the caller's region row, so for "00" it is whatever level
                // the region query returned for that code.
                newDataRow["levelnum"] = LevelNumber;
                newDataRow["lsjbdm"] = 3;
                // The two key rows exist only for "00"; for any other code they stay null.
                DataRow keyDataRow_IsZero = null;
                DataRow keyDataRow_IsOne = null;
                if (DQDM == "00")
                {
                    newDataRow["lsjbdm"] = 2;

                    keyDataRow_IsZero = tableFXB.NewRow();
                    keyDataRow_IsZero["dqdm"] = DQDM;
                    keyDataRow_IsZero["levelnum"] = LevelNumber;
                    keyDataRow_IsZero["lsjbdm"] = 0;

                    keyDataRow_IsOne = tableFXB.NewRow();
                    keyDataRow_IsOne["dqdm"] = DQDM;
                    keyDataRow_IsOne["levelnum"] = LevelNumber;
                    keyDataRow_IsOne["lsjbdm"] = 1;
                }
                // Level -1 fills the three national rows with summed data. Levels 0–2 fill one row
                // from the region's own figures. Any other level inserts a row with only its key
                // columns.
                switch (LevelNumber)
                {
                    case -1:

                        // The key rows are added before their values are computed; a DataRow's
                        // values can still be set after Add, so the order does not change what is
                        // inserted.
                        tableFXB.Rows.Add(keyDataRow_IsZero);
                        tableFXB.Rows.Add(keyDataRow_IsOne);

                        // remark 2, 0 and 1 select which summed variant each row receives. The
                        // lsjbdm 2 row is added last, after the key rows.
                        if (!GetDataJYBandLevel3_1(newDataRow, true, 2, DQDM)) { return false; }
                        // remark 0 and 1 fill the two key rows, the same 0/1/2 numbering the
                        // handler uses for national rows of f2_1, f2_2 and f5.
                        if (!GetDataJYBandLevel3_1(keyDataRow_IsZero, true, 0, DQDM)) { return false; }
                        if (!GetDataJYBandLevel3_1(keyDataRow_IsOne, true, 1, DQDM)) { return false; }

                        break;
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDataJYBandLevel3_1(newDataRow, false, 3, DQDM)) { return false; }
                        break;

                }
                // The main row is added after its values are computed. For level -1 the two key
                // rows were added first.
                tableFXB.Rows.Add(newDataRow);
                //生成第一部分（二和之前部分）
                fxbData.InsertLastyear(Tablename, tableFXB, SchoolDiffTables);

                // true is returned once InsertLastyear returns without throwing.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成上年分析表3_1的GetFXbLastData出错！", ex);
                return false;
            }
        }

        /// <summary>
        ///  根据地区代码更新某一行的数据3_1
        /// </summary>
        /// <param name="row">传入行</param>
        /// <param name="isSum">是否是全国或者省级</param>
        /// <param name="remark">B1 还是 B2 还是 D 0 1 1</param>
        /// <param name="DQDM">地区代码</param>
        /// <returns></returns>
        private bool GetDataJYBandLevel3_1(DataRow row, bool isSum, int remark, string DQDM)
        {
            try
            {
                // Only xuhao 1 is read from each of the five source tables.
                List<string> list = new List<string>();
                list.Add("1");
                DataTable z3 = null;
                DataTable z4 = null;
                DataTable z4a = null;
                DataTable z4b = null;
                DataTable z4c = null;
                // Summed queries are used for level -1 rows, with remark as the variant. Regional
                // rows read their own values with remark 2.
                if (isSum)
                {
                    #region

                    // The three summed branches differ only in the remark argument; their column
                    // lists are the same.
                    if (remark == 0)
                    {
                        z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31)" +
                       " as z31,sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) " +
                      "as z31,sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as" +
                       " z31,sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31" +
                       ",sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31" +
                       ",sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);

                    }
                    else if (remark == 1)
                    {
                        z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                      "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                       "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(" +
                      "z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                    }
                    else
                    {
                        z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                     "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                     "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                      "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(" +
                      "z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                    }
                    #endregion
                }
                else
                {
                    z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                   "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);

                }

                //原先是1，但是1的结果很大，导致差值很大，实际值太太大会导致前台取值的时候精度丢失。
                //因此修正为千元
                double xs = 0.001;
                // B1 is a factor of 1, so each formula reduces to the value times 0.001 rounded to
                // two places; for example z02 = 123456 gives f01 = 123.46.
                double B1 = 1;
                // Three groups of eight hold the z3, z4 and z4a figures; they are declared here,
                // outside the blocks, because f25 to f36 reuse the z4 and z4a values.
                double Z2381 = 0, Z284 = 0, Z1243 = 0, Z2481 = 0, Z3181 = 0, Z7931 = 0, Z8201 = 0, Z711 = 0;
                double Z23481 = 0, Z28482 = 0, Z12472 = 0, Z24481 = 0, Z31858 = 0, Z79385 = 0, Z807 = 0, Z7111 = 0;
                double Z2398 = 0, Z2948 = 0, Z1241 = 0, Z2401 = 0, Z3185 = 0, Z7935 = 0, Z8021 = 0, Z7119 = 0;
                // A missing table, or one without a xuhao 1 row, leaves f01 to f06 unset as
                // DBNull.
                if (z3 != null && z3.Rows.Count != 0)
                {
                    for (int i = 0; i < z3.Rows.Count; i++)
                    {
                        // When several rows carry xuhao 1, the last one read wins.
                        if (z3.Rows[i]["xuhao"].ToString() == "1")
                        {
                            Z2381 = z3.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z02"].ToString().Trim());
                            Z284 = z3.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z03"].ToString().Trim());
                            Z1243 = z3.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z12"].ToString().Trim());
                            Z2481 = z3.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z20"].ToString().Trim());
                            Z3181 = z3.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z31"].ToString().Trim());
                            Z7931 = z3.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z79"].ToString().Trim());
                            Z8201 = z3.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z82"].ToString().Trim());
                            Z711 = z3.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z71"].ToString().Trim());


                            // This loop and switch is equivalent to six sequential assignments.
                            // The default branch is never reached for j from 1 to 6.
                            for (int j = 1; j <= 6; j++)
                            {
                                switch (j)
                                {
                                    case 1:
                                        // Each group of six uses one pattern: a column value; z03
                                        // + z12 − z20; z31; z79 + z82; z71; and z20 alone.
                                        row["f01"] = Math.Round((Z2381 * xs) * B1, 2);
                                        break;
                                    case 2:
                                        // f02 = (z03 + z12 − z20) × 0.001; for example 8000 + 2000
                                        // − 1500 = 8500 gives 8.50.
                                        row["f02"] = Math.Round((Z284 + Z1243 - Z2481) * xs * B1, 2);
                                        break;
                                    case 3:
                                        row["f03"] = Math.Round((Z3181) * xs * B1, 2);
                                        break;
                                    case 4:
                                        // For example, z79 = 700 and z82 = 300 give f04 = 1.00.
                                        row["f04"] = Math.Round((Z7931 + Z8201) * xs * B1, 2);
                                        break;
                                    case 5:
                                        row["f05"] = Math.Round((Z711) * xs * B1, 2);
                                        break;
                                    case 6:
                                        row["f06"] = Math.Round((Z2481) * xs * B1, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                // The z4 block fills f07 to f12 with the same six-column pattern and also sets
                // Z807, which the z4c block and f34 use.
                if (z4 != null && z4.Rows.Count != 0)
                {
                    for (int i = 0; i < z4.Rows.Count; i++)
                    {
                        if (z4.Rows[i]["xuhao"].ToString() == "1")
                        {
                            Z23481 = z4.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z02"].ToString().Trim());
                            Z28482 = z4.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z03"].ToString().Trim());
                            Z12472 = z4.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z12"].ToString().Trim());
                            Z24481 = z4.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z20"].ToString().Trim());
                            Z31858 = z4.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z31"].ToString().Trim());
                            Z79385 = z4.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z79"].ToString().Trim());
                            Z807 = z4.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z82"].ToString().Trim());
                            Z7111 = z4.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z71"].ToString().Trim());
                            for (int k = 7; k <= 12; k++)
                            {
                                switch (k)
                                {
                                    case 7:
                                        row["f07"] = Math.Round((Z23481) * xs * B1, 2);
                                        break;
                                    case 8:
                                        row["f08"] = Math.Round((Z28482 + Z12472 - Z24481) * xs * B1, 2);
                                        break;
                                    case 9:
                                        row["f09"] = Math.Round((Z31858) * xs * B1, 2);
                                        break;
                                    case 10:
                                        row["f10"] = Math.Round((Z79385 + Z807) * xs * B1, 2);
                                        break;
                                    case 11:
                                        row["f11"] = Math.Round((Z7111) * xs * B1, 2);
                                        break;
                                    case 12:
                                        row["f12"] = Math.Round((Z24481) * xs * B1, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                // z4a fills f13 to f18; its values are also subtracted from the z4 values in f31
                // to f36.
                if (z4a != null && z4a.Rows.Count != 0)
                {
                    for (int i = 0; i < z4a.Rows.Count; i++)
                    {
                        if (z4a.Rows[i]["xuhao"].ToString() == "1")
                        {
                            Z2398 = z4a.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z02"].ToString().Trim());
                            Z2948 = z4a.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z03"].ToString().Trim());
                            Z1241 = z4a.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z12"].ToString().Trim());
                            Z2401 = z4a.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z20"].ToString().Trim());
                            Z3185 = z4a.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z31"].ToString().Trim());
                            Z7935 = z4a.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z79"].ToString().Trim());
                            Z8021 = z4a.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z82"].ToString().Trim());
                            Z7119 = z4a.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z71"].ToString().Trim());
                            for (int m = 13; m <= 18; m++)
                            {
                                switch (m)
                                {
                                    case 13:
                                        row["f13"] = Math.Round((Z2398) * xs * B1, 2);
                                        break;
                                    case 14:
                                        row["f14"] = Math.Round((Z2948 + Z1241 - Z2401) * xs * B1, 2);
                                        break;
                                    case 15:
                                        row["f15"] = Math.Round((Z3185) * xs * B1, 2);
                                        break;
                                    case 16:
                                        row["f16"] = Math.Round((Z7935 + Z8021) * xs * B1, 2);
                                        break;
                                    case 17:
                                        row["f17"] = Math.Round((Z7119) * xs * B1, 2);
                                        break;
                                    case 18:
                                        row["f18"] = Math.Round((Z2401) * xs * B1, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                // The z4b values are local to this block, so they feed only f19 to f24.
                if (z4b != null && z4b.Rows.Count != 0)
                {
                    for (int i = 0; i < z4b.Rows.Count; i++)
                    {
                        if (z4b.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double Zb02 = z4b.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z02"].ToString().Trim());
                            double Zb03 = z4b.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z03"].ToString().Trim());
                            double Zb12 = z4b.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z12"].ToString().Trim());
                            double Zb20 = z4b.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z20"].ToString().Trim());
                            double Zb31 = z4b.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z31"].ToString().Trim());
                            double Zb79 = z4b.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z79"].ToString().Trim());
                            double Zb82 = z4b.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z82"].ToString().Trim());
                            double Zb71 = z4b.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z71"].ToString().Trim());
                            for (int n = 19; n <= 24; n++)
                            {
                                switch (n)
                                {
                                    case 19:
                                        row["f19"] = Math.Round((Zb02) * xs * B1, 2);
                                        break;
                                    case 20:
                                        row["f20"] = Math.Round((Zb03 + Zb12 - Zb20) * xs * B1, 2);
                                        break;
                                    case 21:
                                        row["f21"] = Math.Round((Zb31) * xs * B1, 2);
                                        break;
                                    case 22:
                                        row["f22"] = Math.Round((Zb79 + Zb82) * xs * B1, 2);
                                        break;
                                    case 23:
                                        row["f23"] = Math.Round((Zb71) * xs * B1, 2);
                                        break;
                                    case 24:
                                        row["f24"] = Math.Round((Zb20) * xs * B1, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                // z4c fills f25 to f30.
                if (z4c != null && z4c.Rows.Count != 0)
                {
                    for (int i = 0; i < z4c.Rows.Count; i++)
                    {
                        if (z4c.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double Zc02 = z4c.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z02"].ToString().Trim());
                            double Zc03 = z4c.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z03"].ToString().Trim());
                            double Zc12 = z4c.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z12"].ToString().Trim());
                            double Zc20 = z4c.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z20"].ToString().Trim());
                            double Zc31 = z4c.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z31"].ToString().Trim());
                            double Zc79 = z4c.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z79"].ToString().Trim());
                            double Zc82 = z4c.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z82"].ToString().Trim());
                            double Zc71 = z4c.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z71"].ToString().Trim());
                            for (int n = 25; n <= 30; n++)
                            {
                                switch (n)
                                {
                                    case 25:
                                        // f25 and f28 add the z82 value read from z4 (Z807) to z4c
                                        // figures. The z4 block therefore has to be parsed before
                                        // this one; if z4 returned no xuhao=1 row, Z807 stays 0.
                                        row["f25"] = Math.Round((Zc02 + Z807) * xs * B1, 2);
                                        break;
                                    case 26:
                                        row["f26"] = Math.Round((Zc03 + Zc12 - Zc20) * xs * B1, 2);
                                        break;
                                    case 27:
                                        row["f27"] = Math.Round((Zc31) * xs * B1, 2);
                                        break;
                                    case 28:
                                        row["f28"] = Math.Round((Zc79 + Z807) * xs * B1, 2);
                                        break;
                                    case 29:
                                        row["f29"] = Math.Round((Zc71) * xs * B1, 2);
                                        break;
                                    case 30:
                                        row["f30"] = Math.Round((Zc20) * xs * B1, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }

                // f31–f36 are not read from any table. They are the z4 figures minus the z4a
                // figures. For example, Z23481=5000 and Z2398=2000 give f31 = 3000 × 0.001 = 3.00.
                // Both earlier blocks must run first; a missing block contributes 0.
                for (int i = 31; i <= 36; i++)
                {
                    switch (i)
                    {
                        case 31:
                            row["f31"] = Math.Round((Z23481 - Z2398) * xs * B1, 2);
                            break;
                        case 32:
                            // f32 is z4's f08 expression minus z4a's f14 expression; for example
                            // 9000 − 4000 = 5000 gives 5.00.
                            row["f32"] = Math.Round((Z28482 + Z12472 - Z24481 - (Z2948 + Z1241 - Z2401)) * xs * B1, 2);
                            break;
                        case 33:
                            row["f33"] = Math.Round((Z31858 - Z3185) * xs * B1, 2);
                            break;
                        case 34:
                            // f34 sets z4's z79 + z82 against z4a's z79 + z82.
                            row["f34"] = Math.Round((Z79385 + Z807 - (Z7935 + Z8021)) * xs * B1, 2);
                            break;
                        case 35:
                            row["f35"] = Math.Round((Z7111 - Z7119) * xs * B1, 2);
                            break;
                        case 36:
                            row["f36"] = Math.Round((Z24481 - Z2401) * xs * B1, 2);
                            break;
                        default: return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成上年分析表3_1的GetDataJYBandLevel出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 生成上年分析表，地区代码不变的情况3_2
        /// </summary>
        /// <param name="Tablename"></param>
        /// <param name="DQDM"></param>
        /// <param name="LevelNumber"></param>
        /// <returns></returns>
        private bool GetFXbLastData3_2(string Tablename, string DQDM, int LevelNumber)
        {
            DataTable tableFXB = null;
            try
            {
                // This mirrors GetFXbLastData3_1, but fills rows with percentages instead of
                // amounts in thousands.
                CreateTable(Tablename + "$empty", 36, out tableFXB);
                DataRow newDataRow = tableFXB.NewRow();
                newDataRow["dqdm"] = DQDM;
                newDataRow["levelnum"] = LevelNumber;
                newDataRow["lsjbdm"] = 3;
                DataRow keyDataRow_IsZero = null;
                DataRow keyDataRow_IsOne = null;
                // The "00" set-up is the same as in 3_1, so the same lsjbdm 2, 0 and 1 rows are
                // produced.
                if (DQDM == "00")
                {
                    newDataRow["lsjbdm"] = 2;

                    keyDataRow_IsZero = tableFXB.NewRow();
                    keyDataRow_IsZero["dqdm"] = DQDM;
                    keyDataRow_IsZero["levelnum"] = LevelNumber;
                    keyDataRow_IsZero["lsjbdm"] = 0;

                    keyDataRow_IsOne = tableFXB.NewRow();
                    keyDataRow_IsOne["dqdm"] = DQDM;
                    keyDataRow_IsOne["levelnum"] = LevelNumber;
                    keyDataRow_IsOne["lsjbdm"] = 1;
                }
                switch (LevelNumber)
                {
                    case -1:

                        tableFXB.Rows.Add(keyDataRow_IsZero);
                        tableFXB.Rows.Add(keyDataRow_IsOne);

                        // The order matches the 3_1 path: the lsjbdm 2 row is computed first and
                        // added to the table last.
                        if (!GetDataJYBandLevel3_2(newDataRow, true, 2, DQDM)) { return false; }
                        if (!GetDataJYBandLevel3_2(keyDataRow_IsZero, true, 0, DQDM)) { return false; }
                        if (!GetDataJYBandLevel3_2(keyDataRow_IsOne, true, 1, DQDM)) { return false; }

                        break;
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDataJYBandLevel3_2(newDataRow, false, 3, DQDM)) { return false; }
                        break;

                }
                tableFXB.Rows.Add(newDataRow);
                //生成第一部分（二和之前部分）
                fxbData.InsertLastyear(Tablename, tableFXB, SchoolDiffTables);

                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成上年分析表3_2的GetFXbLastData出错！", ex);
                return false;
            }
        }

        /// <summary>
        ///  根据地区代码更新某一行的数据3_2
        /// </summary>
        /// <param name="row">传入行</param>
        /// <param name="isSum">是否是全国或者省级</param>
        /// <param name="remark">B1 还是 B2 还是 D 0 1 1</param>
        /// <param name="DQDM">地区代码</param>
        /// <returns></returns>
        private bool GetDataJYBandLevel3_2(DataRow row, bool isSum, int remark, string DQDM)
        {
            try
            {
                // The five queries match those of the 3_1 filler exactly; only the arithmetic
                // afterward differs.
                List<string> list = new List<string>();
                list.Add("1");
                DataTable z3 = null;
                DataTable z4 = null;
                DataTable z4a = null;
                DataTable z4b = null;
                DataTable z4c = null;
                if (isSum)
                {
                    #region

                    if (remark == 0)
                    {
                        z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31)" +
                       " as z31,sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) " +
                      "as z31,sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as" +
                       " z31,sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31" +
                       ",sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);
                        z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31" +
                       ",sum(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 0);

                    }
                    else if (remark == 1)
                    {
                        z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                      "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                       "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                       "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(" +
                      "z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                        z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 1);
                    }
                    else
                    {
                        z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                     "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                     "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(z79) " +
                      "as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum(" +
                      "z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                        z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                      "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z31) as z31,sum" +
                      "(z79) as z79,sum(z82) as z82,sum(z71) as z71", DQDM, list, 2);
                    }
                    #endregion
                }
                else
                {
                    z3 = fxbData.SelectDataMulLine(schemaName + ".z3",
                   "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4 = fxbData.SelectDataMulLine(schemaName + ".z4",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4a = fxbData.SelectDataMulLine(schemaName + ".z4a",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4b = fxbData.SelectDataMulLine(schemaName + ".z4b",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);
                    z4c = fxbData.SelectDataMulLine(schemaName + ".z4c",
                  "xuhao,z02,z03,z12,z20,z31,z79,z82,z71", DQDM, list, 2);

                }
                // No thousands factor is applied here, because each value is a ratio of two raw
                // figures from the same table.
                double Z2381 = 0, Z284 = 0, Z1243 = 0, Z2481 = 0, Z3181 = 0, Z7931 = 0, Z8201 = 0, Z711 = 0;
                double Z23481 = 0, Z28482 = 0, Z12472 = 0, Z24481 = 0, Z31858 = 0, Z79385 = 0, Z807 = 0, Z7111 = 0;
                double Z2398 = 0, Z2948 = 0, Z1241 = 0, Z2401 = 0, Z3185 = 0, Z7935 = 0, Z8021 = 0, Z7119 = 0;
                if (z3 != null && z3.Rows.Count != 0)
                {
                    for (int i = 0; i < z3.Rows.Count; i++)
                    {
                        if (z3.Rows[i]["xuhao"].ToString() == "1")
                        {
                            Z2381 = z3.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z02"].ToString().Trim());
                            Z284 = z3.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z03"].ToString().Trim());
                            Z1243 = z3.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z12"].ToString().Trim());
                            Z2481 = z3.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z20"].ToString().Trim());
                            Z3181 = z3.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z31"].ToString().Trim());
                            Z7931 = z3.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z79"].ToString().Trim());
                            Z8201 = z3.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z82"].ToString().Trim());
                            Z711 = z3.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z3.Rows[i]["z71"].ToString().Trim());


                            for (int j = 1; j <= 6; j++)
                            {
                                switch (j)
                                {
                                    case 1:
                                        // The 3_2 values are shares of the group's first column
                                        // times 100, rounded to two places. For example,
                                        // Z2381=4000 and Z3181=1000 give f03 = 25.00, and f01 =
                                        // 100.
                                        row["f01"] = Math.Round(Z2381 * 100 / Z2381, 2);
                                        break;
                                    case 2:
                                        // For example, z03=3000, z12=1000 and z20=1000 with
                                        // z02=4000 give f02 = 3000 × 100 / 4000 = 75.00.
                                        row["f02"] = Math.Round((Z284 + Z1243 - Z2481) * 100 / Z2381, 2);
                                        break;
                                    case 3:
                                        row["f03"] = Math.Round((Z3181) * 100 / Z2381, 2);
                                        break;
                                    case 4:
                                        row["f04"] = Math.Round((Z7931 + Z8201) * 100 / Z2381, 2);
                                        break;
                                    case 5:
                                        row["f05"] = Math.Round((Z711) * 100 / Z2381, 2);
                                        break;
                                    case 6:
                                        row["f06"] = Math.Round((Z2481) * 100 / Z2381, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                if (z4 != null && z4.Rows.Count != 0)
                {
                    for (int i = 0; i < z4.Rows.Count; i++)
                    {
                        if (z4.Rows[i]["xuhao"].ToString() == "1")
                        {
                            Z23481 = z4.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z02"].ToString().Trim());
                            Z28482 = z4.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z03"].ToString().Trim());
                            Z12472 = z4.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z12"].ToString().Trim());
                            Z24481 = z4.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z20"].ToString().Trim());
                            Z31858 = z4.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z31"].ToString().Trim());
                            Z79385 = z4.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z79"].ToString().Trim());
                            Z807 = z4.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z82"].ToString().Trim());
                            Z7111 = z4.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4.Rows[i]["z71"].ToString().Trim());
                            for (int k = 7; k <= 12; k++)
                            {
                                switch (k)
                                {
                                    case 7:
                                        // Each group's first column divides by itself, giving 100
                                        // for a non-zero base and NaN for a zero one.
                                        row["f07"] = Math.Round((Z23481) * 100 / Z23481, 2);
                                        break;
                                    case 8:
                                        row["f08"] = Math.Round((Z28482 + Z12472 - Z24481) * 100 / Z23481, 2);
                                        break;
                                    case 9:
                                        row["f09"] = Math.Round((Z31858) * 100 / Z23481, 2);
                                        break;
                                    case 10:
                                        // f10 includes z82 (Z807) in its numerator, and the same
                                        // Z807 is later part of the f25 to f30 base.
                                        row["f10"] = Math.Round((Z79385 + Z807) * 100 / Z23481, 2);
                                        break;
                                    case 11:
                                        row["f11"] = Math.Round((Z7111) * 100 / Z23481, 2);
                                        break;
                                    case 12:
                                        row["f12"] = Math.Round((Z24481) * 100 / Z23481, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                if (z4a != null && z4a.Rows.Count != 0)
                {
                    for (int i = 0; i < z4a.Rows.Count; i++)
                    {
                        if (z4a.Rows[i]["xuhao"].ToString() == "1")
                        {
                            Z2398 = z4a.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z02"].ToString().Trim());
                            Z2948 = z4a.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z03"].ToString().Trim());
                            Z1241 = z4a.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z12"].ToString().Trim());
                            Z2401 = z4a.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z20"].ToString().Trim());
                            Z3185 = z4a.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z31"].ToString().Trim());
                            Z7935 = z4a.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z79"].ToString().Trim());
                            Z8021 = z4a.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z82"].ToString().Trim());
                            Z7119 = z4a.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4a.Rows[i]["z71"].ToString().Trim());
                            for (int m = 13; m <= 18; m++)
                            {
                                switch (m)
                                {
                                    case 13:
                                        row["f13"] = Math.Round((Z2398) * 100 / Z2398, 2);
                                        break;
                                    case 14:
                                        row["f14"] = Math.Round((Z2948 + Z1241 - Z2401) * 100 / Z2398, 2);
                                        break;
                                    case 15:
                                        row["f15"] = Math.Round((Z3185) * 100 / Z2398, 2);
                                        break;
                                    case 16:
                                        row["f16"] = Math.Round((Z7935 + Z8021) * 100 / Z2398, 2);
                                        break;
                                    case 17:
                                        row["f17"] = Math.Round((Z7119) * 100 / Z2398, 2);
                                        break;
                                    case 18:
                                        row["f18"] = Math.Round((Z2401) * 100 / Z2398, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                if (z4b != null && z4b.Rows.Count != 0)
                {
                    for (int i = 0; i < z4b.Rows.Count; i++)
                    {
                        if (z4b.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double Zb02 = z4b.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z02"].ToString().Trim());
                            double Zb03 = z4b.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z03"].ToString().Trim());
                            double Zb12 = z4b.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z12"].ToString().Trim());
                            double Zb20 = z4b.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z20"].ToString().Trim());
                            double Zb31 = z4b.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z31"].ToString().Trim());
                            double Zb79 = z4b.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z79"].ToString().Trim());
                            double Zb82 = z4b.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z82"].ToString().Trim());
                            double Zb71 = z4b.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4b.Rows[i]["z71"].ToString().Trim());
                            for (int n = 19; n <= 24; n++)
                            {
                                switch (n)
                                {
                                    case 19:
                                        row["f19"] = Math.Round((Zb02) * 100 / Zb02, 2);
                                        break;
                                    case 20:
                                        // The z4b group divides by its own z02 (Zb02), which is
                                        // local to this block.
                                        row["f20"] = Math.Round((Zb03 + Zb12 - Zb20) * 100 / Zb02, 2);
                                        break;
                                    case 21:
                                        row["f21"] = Math.Round((Zb31) * 100 / Zb02, 2);
                                        break;
                                    case 22:
                                        row["f22"] = Math.Round((Zb79 + Zb82) * 100 / Zb02, 2);
                                        break;
                                    case 23:
                                        row["f23"] = Math.Round((Zb71) * 100 / Zb02, 2);
                                        break;
                                    case 24:
                                        row["f24"] = Math.Round((Zb20) * 100 / Zb02, 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                if (z4c != null && z4c.Rows.Count != 0)
                {
                    for (int i = 0; i < z4c.Rows.Count; i++)
                    {
                        if (z4c.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double Zc02 = z4c.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z02"].ToString().Trim());
                            double Zc03 = z4c.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z03"].ToString().Trim());
                            double Zc12 = z4c.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z12"].ToString().Trim());
                            double Zc20 = z4c.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z20"].ToString().Trim());
                            double Zc31 = z4c.Rows[i]["z31"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z31"].ToString().Trim());
                            double Zc79 = z4c.Rows[i]["z79"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z79"].ToString().Trim());
                            double Zc82 = z4c.Rows[i]["z82"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z82"].ToString().Trim());
                            double Zc71 = z4c.Rows[i]["z71"].ToString().Trim() == "" ? 0 : double.Parse(z4c.Rows[i]["z71"].ToString().Trim());
                            for (int n = 25; n <= 30; n++)
                            {
                                switch (n)
                                {
                                    case 25:
                                        // In this 3_2 variant each group is expressed as a
                                        // percentage of its first column. Here the base is z4c z02
                                        // plus z4's z82, so f25 is 100 whenever that base is
                                        // non-zero. For example, Zc02=300, Z807=100 and Zc31=80
                                        // give f27 = 8000 / 400 = 20.00.
                                        row["f25"] = Math.Round((Zc02 + Z807) * 100 / (Zc02 + Z807), 2);
                                        break;
                                    case 26:
                                        row["f26"] = Math.Round((Zc03 + Zc12 - Zc20) * 100 / (Zc02 + Z807), 2);
                                        break;
                                    case 27:
                                        row["f27"] = Math.Round((Zc31) * 100 / (Zc02 + Z807), 2);
                                        break;
                                    case 28:
                                        row["f28"] = Math.Round((Zc79 + Z807) * 100 / (Zc02 + Z807), 2);
                                        break;
                                    case 29:
                                        row["f29"] = Math.Round((Zc71) * 100 / (Zc02 + Z807), 2);
                                        break;
                                    case 30:
                                        row["f30"] = Math.Round((Zc20) * 100 / (Zc02 + Z807), 2);
                                        break;
                                    default: return false;
                                }
                            }
                        }
                    }
                }
                for (int i = 31; i <= 36; i++)
                {
                    switch (i)
                    {
                        case 31:
                            // f31–f36 are percentages of the difference Z23481 − Z2398. For
                            // example, a difference of 3000 with Z31858 − Z3185 = 600 gives f33 =
                            // 20.00. The difference is taken from the z4 and z4a values parsed
                            // above.
                            row["f31"] = Math.Round((Z23481 - Z2398) * 100 / (Z23481 - Z2398), 2);
                            break;
                        case 32:
                            // f32 subtracts the z4a f14 numerator from the z4 f08 numerator before
                            // dividing by the same difference as f31.
                            row["f32"] = Math.Round((Z28482 + Z12472 - Z24481 - (Z2948 + Z1241 - Z2401)) * 100 / (Z23481 - Z2398), 2);
                            break;
                        case 33:
                            row["f33"] = Math.Round((Z31858 - Z3185) * 100 / (Z23481 - Z2398), 2);
                            break;
                        case 34:
                            row["f34"] = Math.Round((Z79385 + Z807 - (Z7935 + Z8021)) * 100 / (Z23481 - Z2398), 2);
                            break;
                        case 35:
                            row["f35"] = Math.Round((Z7111 - Z7119) * 100 / (Z23481 - Z2398), 2);
                            break;
                        case 36:
                            row["f36"] = Math.Round((Z24481 - Z2401) * 100 / (Z23481 - Z2398), 2);
                            break;
                        default: return false;
                    }
                }
                // A zero base gives NaN or Infinity; such values get the -999999 marker, which
                // InsertLastyear stores as -1.
                foreach (DataColumn col in row.Table.Columns)
                {
                    // The check runs over every column, including the key columns, but only double
                    // values can match; columns never set hold DBNull and are passed over.
                    if (row[col] is double && (double.IsNaN((double)row[col]) || double.IsInfinity((double)row[col])))
                    {
                        // -999999d is a double, matching the column type that CreateTable gives
                        // the data columns.
                        row[col] = -999999d;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成上年分析表3_2的GetDataJYBandLevel出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 生成空表
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="number">数据列的个数</param>
        /// <param name="fxb">传出的DataTable</param>
        protected void CreateTable(string name, int number, out DataTable fxb)
        {
            // CreateTable creates the key columns dqdm, levelnum and lsjbdm, then number double
            // columns. Names below 10 are zero-padded; for example, number = 36 gives f01 through
            // f36.
            fxb = new DataTable(name);
            fxb.Columns.Add("dqdm", Type.GetType("System.String"));
            fxb.Columns.Add("levelnum", Type.GetType("System.Int32"));
            fxb.Columns.Add("lsjbdm", Type.GetType("System.Int32"));
            // The loop runs from 1 to number inclusive, so number = 0 gives a table with only the
            // three key columns.
            for (int i = 1; i <= number; i++)
            {
                string name1 = string.Empty;
                if (i < 10)
                {
                    // For i = 7 this gives "f07", the same name the fillers assign.
                    name1 = "f0" + i;
                }
                else
                {
                    name1 = "f" + i;
                }
                // Every data column is double, so the 3_2 filler's NaN and Infinity check can find
                // bad ratios by type.
                fxb.Columns.Add(name1, Type.GetType("System.Double"));
            }
        }

        /// <summary>
        /// 5-5
        /// </summary>
        /// <returns></returns>
        private bool Get5_5(string tableName, string dqdm, string key, int remark, string newDqdm)
        {
            try
            {
                // The lists come in pairs per xuhao: 1 and 2 for xuhao 9, 3 and 4 for xuhao 10, 5
                // and 6 for xuhao 12. Odd lists hold numerators and even lists weights.
                List<double> Arg1List = new List<double>();
                List<double> Arg2List = new List<double>();
                List<double> Arg3List = new List<double>();
                List<double> Arg4List = new List<double>();
                List<double> Arg5List = new List<double>();
                List<double> Arg6List = new List<double>();
                // All three calls pass remark, so every figure follows the same variant as the row
                // being updated.
                Getdata5_5(Arg1List, Arg2List, 9, dqdm, remark);
                Getdata5_5(Arg3List, Arg4List, 10, dqdm, remark);
                Getdata5_5(Arg5List, Arg6List, 12, dqdm, remark);
                // Each Getdata5_5 call adds either three entries to both of its lists or none. A
                // count other than 0 or 3, or any mismatch between lists, means a call produced
                // nothing or failed, and nothing is written.
                int count = Arg1List.Count;
                if (Arg2List.Count != count || Arg3List.Count != count || Arg4List.Count != count || Arg5List.Count != count || Arg6List.Count != count)
                {
                    return false;
                }
                List<double> result = new List<double>();
                // Each of the three results is a weighted average. The numerators for xuhao 9, 10
                // and 12 are summed and divided by the summed divisors. For example, numerators
                // 20, 30, 0 with divisors 90, 60, 0 give 50 / 150 = 0.33.
                for (int i = 0; i < count; i++)
                {
                    // num and num2 are reset for each of the three positions, so position 0
                    // averages only the f09 inputs across the three xuhao values.
                    double num = 0;
                    double num2 = 0;
                    if (Arg2List.Count != 0)
                    {
                        num2 += Arg2List[i];
                    }
                    if (Arg4List.Count != 0)
                    {
                        num2 += Arg4List[i];
                    }
                    if (Arg6List.Count != 0)
                    {
                        num2 += Arg6List[i];
                    }
                    if (Arg1List.Count != 0)
                    {
                        num += Arg1List[i];
                    }
                    if (Arg3List.Count != 0)
                    {
                        num += Arg3List[i];
                    }
                    if (Arg5List.Count != 0)
                    {
                        num += Arg5List[i];
                    }
                    // A zero divisor sum yields 0 instead of dividing.
                    if (num2 != 0)
                    {
                        result.Add(Math.Round(num / num2, 2));
                    }
                    else
                    {
                        result.Add(0);
                    }
                }
                // result[0..2] become f09, f11 and f12 for the row whose schooldif is key. When
                // count is 0, the existing values are left unchanged.
                if (count != 0)
                {
                    // The three results enter the SQL text with double's default formatting, in
                    // the order f09, f11, f12.
                    string StrSql = string.Format("f09={0},f11={1},f12={2}", result[0], result[1], result[2]);
                    fxbData.UpdateLastyear(tableName, StrSql, newDqdm, key, remark.ToString());
                }
                // true is also returned when count is 0 and nothing was written.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成上年分析表5的Get5_5方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// This appends three numerator/divisor pairs for one xuhao, in the order f09, f11, f12. A
        /// missing table55 row appends nothing, which makes the caller skip the update.
        /// </summary>
        private void Getdata5_5(List<double> arg1, List<double> arg2, int xuhao, string DQDM, int remark)
        {
            DataTable table35 = null;
            DataTable table95 = null;
            DataTable table25 = null;
            DataTable table55 = null;
            try
            {
                // One xuhao per call; the caller passes 9, 10 or 12.
                List<string> xuhaolist = new List<string>() { xuhao.ToString() };
                // The national code reads summed rows and others read their own row; both are
                // filtered by remark.
                if (DQDM == "00")
                {
                    table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_1",
                    "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist, remark);

                    table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_1", "xuhao,sum(z02) as z02", DQDM, xuhaolist, remark);

                    table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_1",
                    "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhaolist, remark);

                    table55 = fxbData.SelectDataMulLine(schemaName + ".z5_1",
                    "xuhao,sum(z19) as z19,sum(z20) as z20", DQDM, xuhaolist, remark);

                }
                else
                {
                    table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_1",
                  "xuhao,z02,z05,z06", DQDM, xuhaolist, remark);

                    table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_1",
                       "xuhao,z02", DQDM, xuhaolist, remark);

                    table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_1",
                    "xuhao, z02,z05,z06,z09", DQDM, xuhaolist, remark);

                    table55 = fxbData.SelectDataMulLine(schemaName + ".z5_1",
                    "xuhao,z19,z20", DQDM, xuhaolist, remark);
                }


                // Nothing is appended unless z5_1 returns a row, and the caller then finds this
                // pair of lists shorter than the others.
                if (table55 != null && table55.Rows.Count > 0)
                {
                    // z19 and z20 come from the first z5_1 row; an empty value counts as 0.
                    double z19 = table55.Rows[0]["z19"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z19"].ToString().Trim());
                    double z20 = table55.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z20"].ToString().Trim());
                    double a2 = 0;
                    double a3 = 0;
                    double a8 = 0;
                    double b1 = 0;
                    double b2 = 0;
                    double b6 = 0;
                    double b7 = 0;
                    double b8 = 0;
                    double b9 = 0;
                    // abc is z19 − z20/3. For example, z19=100 and z20=30 give 90. It is the
                    // weight used for each item below.
                    double abc = z19 - z20 / 3;
                    if (abc != 0)
                    {
                        // Missing source rows leave their inputs at 0, so a pair can still be
                        // appended with a zero numerator.
                        if (table25 != null && table25.Rows.Count > 0)
                        {
                            a2 = table25.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table25.Rows[0]["z02"].ToString().Trim());
                        }
                        if (table95 != null && table95.Rows.Count > 0)
                        {
                            a3 = table95.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z02"].ToString().Trim());
                            a8 = table95.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z05"].ToString().Trim());
                            b1 = table95.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z06"].ToString().Trim());
                            b2 = table95.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z09"].ToString().Trim());
                        }
                        if (table35 != null && table35.Rows.Count > 0)
                        {
                            b6 = table35.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z02"].ToString().Trim());
                            b7 = table35.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z05"].ToString().Trim());
                            b8 = table35.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z06"].ToString().Trim());
                        }
                        // Only a positive numerator counts. Otherwise both numerator and weight
                        // are 0, so that xuhao drops out of the average instead of pulling it
                        // down.
                        if ((a2 + b2) > 0)
                        {
                            // For example, a2=20 and b2=0 with abc=90 append numerator 20 with
                            // weight 90.
                            arg1.Add((a2 + b2));
                            arg2.Add(abc);
                        }
                        else
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                        // The second pair is the f11 input: z4j_1's z02 minus z4ja_1's z02.
                        if ((a3 - b6) > 0)
                        {
                            arg1.Add((a3 - b6));
                            arg2.Add(abc);
                        }
                        else
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                        // The third pair is the f12 input: z4j_1's z05 + z06 minus z4ja_1's z05 +
                        // z06.
                        if ((a8 + b1 - (b7 + b8)) > 0)
                        {
                            arg1.Add((a8 + b1 - (b7 + b8)));
                            arg2.Add(abc);
                        }
                        else
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    else
                    {
                        // With a zero weight, three zero pairs are still added so that the list
                        // lengths stay aligned with the other xuhao values.
                        for (int i = 0; i < 3; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. Lists left with fewer than three entries cause the count
                // check in the caller to return false.
                log.Error("生成上年分析表5的Getdata方法出错！", ex);
            }
        }

        /// <summary>
        /// 7_5
        /// </summary>
        /// <returns></returns>
        private bool Get7_5(string tableName, string dqdm, string key, int remark, string newDqdm)
        {
            try
            {
                // The list pairing and the averaging are the same as in Get5_5.
                List<double> Arg1List = new List<double>();
                List<double> Arg2List = new List<double>();
                List<double> Arg3List = new List<double>();
                List<double> Arg4List = new List<double>();
                List<double> Arg5List = new List<double>();
                List<double> Arg6List = new List<double>();
                // These are the same three xuhao values as Get5_5, read from the _2 source tables.
                // The result becomes f09, f11 and f12 of the f7 row for key.
                Getdata7_5(Arg1List, Arg2List, 9, dqdm, remark);
                Getdata7_5(Arg3List, Arg4List, 10, dqdm, remark);
                Getdata7_5(Arg5List, Arg6List, 12, dqdm, remark);
                // count is 3 when every xuhao had a z5_2 row and 0 when none did; any mix fails
                // the length check and returns false.
                int count = Arg1List.Count;
                if (Arg2List.Count != count || Arg3List.Count != count || Arg4List.Count != count || Arg5List.Count != count || Arg6List.Count != count)
                {
                    return false;
                }
                List<double> result = new List<double>();
                for (int i = 0; i < count; i++)
                {
                    double num = 0;
                    double num2 = 0;
                    if (Arg2List.Count != 0)
                    {
                        num2 += Arg2List[i];
                    }
                    if (Arg4List.Count != 0)
                    {
                        num2 += Arg4List[i];
                    }
                    if (Arg6List.Count != 0)
                    {
                        num2 += Arg6List[i];
                    }
                    if (Arg1List.Count != 0)
                    {
                        num += Arg1List[i];
                    }
                    if (Arg3List.Count != 0)
                    {
                        num += Arg3List[i];
                    }
                    if (Arg5List.Count != 0)
                    {
                        num += Arg5List[i];
                    }
                    if (num2 != 0)
                    {
                        result.Add(Math.Round(num / num2, 2));
                    }
                    else
                    {
                        result.Add(0);
                    }
                }
                if (count != 0)
                {
                    // The three averages go into the f7 row for key, in the order f09, f11, f12.
                    string StrSql = string.Format("f09={0},f11={1},f12={2}", result[0], result[1], result[2]);
                    fxbData.UpdateLastyear(tableName, StrSql, newDqdm, key, remark.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成上年分析表7的Get7_5方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Appends three numerator/weight pairs for one xuhao from the z4j_2 family and z5_2, in
        /// the order f09, f11, f12, or nothing when z5_2 has no row. Its queries pass no remark,
        /// like the f7 branch of AginPublicMethod.
        /// </summary>
        private void Getdata7_5(List<double> arg1, List<double> arg2, int xuhao, string DQDM, int remark)
        {
            DataTable table35 = null;
            DataTable table95 = null;
            DataTable table25 = null;
            DataTable table55 = null;
            try
            {
                List<string> xuhaolist = new List<string>() { xuhao.ToString() };
                if (DQDM == "00")
                {
                    table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_2",
                    "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist);

                    table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_2", "xuhao,sum(z02) as z02", DQDM, xuhaolist);

                    table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_2",
                    "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhaolist);

                    table55 = fxbData.SelectDataMulLine(schemaName + ".z5_2",
                    "xuhao,sum(z19) as z19,sum(z20) as z20", DQDM, xuhaolist);

                }
                else
                {
                    table35 = fxbData.SelectDataMulLine(schemaName + ".z4ja_2",
                  "xuhao,z02,z05,z06", DQDM, xuhaolist);

                    table25 = fxbData.SelectDataMulLine(schemaName + ".z4jc_2",
                       "xuhao,z02", DQDM, xuhaolist);

                    table95 = fxbData.SelectDataMulLine(schemaName + ".z4j_2",
                    "xuhao, z02,z05,z06,z09", DQDM, xuhaolist);

                    table55 = fxbData.SelectDataMulLine(schemaName + ".z5_2",
                    "xuhao,z19,z20", DQDM, xuhaolist);
                }


                if (table55 != null && table55.Rows.Count > 0)
                {
                    double z19 = table55.Rows[0]["z19"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z19"].ToString().Trim());
                    double z20 = table55.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(table55.Rows[0]["z20"].ToString().Trim());
                    double a2 = 0;
                    double a3 = 0;
                    double a8 = 0;
                    double b1 = 0;
                    double b2 = 0;
                    double b6 = 0;
                    double b7 = 0;
                    double b8 = 0;
                    double b9 = 0;
                    double z6 = 0;
                    double z7 = 0;
                    double z8 = 0;
                    // abc is the same weight as in Getdata5_5, here read from z5_2.
                    double abc = z19 - z20 / 3;
                    if (abc != 0)
                    {
                        if (table25 != null && table25.Rows.Count > 0)
                        {
                            a2 = table25.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table25.Rows[0]["z02"].ToString().Trim());
                        }
                        if (table95 != null && table95.Rows.Count > 0)
                        {
                            a3 = table95.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z02"].ToString().Trim());
                            a8 = table95.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z05"].ToString().Trim());
                            b1 = table95.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z06"].ToString().Trim());
                            b2 = table95.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(table95.Rows[0]["z09"].ToString().Trim());
                        }
                        if (table35 != null && table35.Rows.Count > 0)
                        {
                            b6 = table35.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z02"].ToString().Trim());
                            b7 = table35.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z05"].ToString().Trim());
                            b8 = table35.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(table35.Rows[0]["z06"].ToString().Trim());
                        }
                        z6 = Math.Round((a2 + b2) / abc, 2);
                        if ((int)z6 == 0 || double.IsNaN(z6)) z6 = 0;
                        z7 = Math.Round((a3 - b6) / abc, 2);
                        if ((int)z7 == 0 || double.IsNaN(z7)) z7 = 0;
                        z8 = Math.Round((a8 + b1 - (b7 + b8)) / abc, 2);
                        if ((int)z8 == 0 || double.IsNaN(z8)) z8 = 0;
                        // The same rule as Getdata5_5 applies: a non-positive numerator adds a
                        // zero pair, so the lists always grow by three when table55 has a row.
                        if ((a2 + b2) > 0)
                        {
                            arg1.Add((a2 + b2));
                            arg2.Add(abc);
                        }
                        else
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                        if ((a3 - b6) > 0)
                        {
                            arg1.Add((a3 - b6));
                            arg2.Add(abc);
                        }
                        else
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                        if ((a8 + b1 - (b7 + b8)) > 0)
                        {
                            arg1.Add((a8 + b1 - (b7 + b8)));
                            arg2.Add(abc);
                        }
                        else
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    else
                    {
                        // A zero weight still adds three zero pairs, keeping all six lists the
                        // same length.
                        for (int i = 0; i < 3; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors only reach the log; the caller's length check then decides whether
                // anything is written.
                log.Error("生成上年分析表7的Getdata7_5方法出错！", ex);
            }
        }
        #endregion
    }
}
