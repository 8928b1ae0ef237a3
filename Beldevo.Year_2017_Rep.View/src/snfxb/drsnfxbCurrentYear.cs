/*
 * Reads the previous-year ("上年") columns from the current year's analysis-table workbook and
 * writes them into the matching "_lastyear" database tables. GetTable_16 handles one sheet at a
 * time. It finds the worksheet position and target table in dictionaries built by the constructor,
 * loads the sheet through ExcelToDataTable, picks the "上年" columns, turns each row's region name
 * into a region code through the region data layer, and packs everything into a flat string list.
 * SaveFXB_14 then walks that list record by record, gathering new records for one bulk insert and
 * building an UPDATE statement for regions that already have a row. Unmatched rows go into the
 * static dtNotMatch table, and progress goes through the optional UpdateTip callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using IxvoLia.Unity;
using System.Data;
using log4net;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.Model;
using GemBox.Spreadsheet;
using System.Windows.Controls;
using System.Data.OleDb;

namespace Beldevo.Year_2017_Rep.View.snfxb
{ 
    /// <summary>
    /// 分析表导入
    /// </summary>
    public class drsnfxbCurrentYear
    {
        /// <summary>
        /// 更新状态栏信息
        /// </summary>
        public Action<String> UpdateTip;

        log4net.ILog log = log4net.LogManager.GetLogger(typeof(drsnfxbCurrentYear));
        
        /// <summary>
        /// 个别的分析表和条件,键值是分析表名和schooldif的属性名，包括普通和研究生
        /// </summary>
        private Dictionary<string, FXBCorreLastYear_CurrentYear> Correspondence16;

        /// <summary>
        /// schooldif的属性名
        /// </summary>
        private Dictionary<string, string> sheetschooldif;

        /// <summary>
        /// sheet下标
        /// </summary>
        public Dictionary<string, int> sheetnamepos_BenNian;

        ///<summary>
        //2016报表是否要导入的文件
        //</summary>
        public List<string> sheetname_16;

        ///<summary>
        //2016报表是否要导入的表名和数据库对应的表名
        //</summary>
        public Dictionary<string, string> sheetnameanddb_BenNian;

        /// <summary>
        /// Closed by ExcelToDataTable's error handlers whenever it is non-null.
        /// </summary>
        private System.IO.FileStream Filestreamopen;

        /// <summary>
        /// Number of fixed fields (region name, region code, level, lsjbdm) before the
        /// previous-year values in each region record built by GetTable_16. SaveFXB_14 steps
        /// through records by resize + Nnum and passes it to InsertAllLastYear so records can be
        /// split the same way.
        /// </summary>
        private int Nnum = 4;

        public drsnfxbCurrentYear()
        {
            #region 本年分析表文件
            sheetname_16 = new List<string>() //2016报表sheet名称
            {  "教财分析1表","教财分析1续1表","教财分析1续2表",  "教财分析2-1表","教财分析2-2表", "教财分析2-3-1表","教财分析2-3-2表","教财分析2-3-3表","教财分析2-3-4表","教财分析2-3-5表",
              "教财分析2-3-6表","教财分析2-3-7表","教财分析2-3-8表","教财分析2-3-9表","教财分析2-3-10表","教财分析2-3-11表","教财分析2-3-12表","教财分析2-3-13表","教财分析2-3-14表",
               "教财分析2-4-1表","教财分析2-4-2表","教财分析2-4-3表","教财分析2-4-4表","教财分析2-4-5表","教财分析2-4-6表","教财分析2-4-7表","教财分析2-4-8表","教财分析2-4-9表","教财分析2-4-10表","教财分析2-4-11表","教财分析2-4-12表","教财分析2-4-13表","教财分析2-4-14表",
              "教财分析3-1表","教财分析3-2表","教财分析4表","教财分析5-1表","教财分析5-2表","教财分析5-3表","教财分析5-4表","教财分析5-5表","教财分析5-6表","教财分析5-7表","教财分析5-8表","教财分析5-9表","教财分析5-10表","教财分析5-11表","教财分析5-12表","教财分析5-13表",
              "教财分析5-14表","教财分析6-1表","教财分析6-2表","教财分析7-1表","教财分析7-2表","教财分析7-3表","教财分析7-4表","教财分析7-5表","教财分析7-6表","教财分析7-7表","教财分析7-8表",
              "教财分析7-9表","教财分析7-10表","教财分析7-11表","教财分析7-12表","教财分析7-13表","教财分析7-14表","教财分析8-1表","教财分析8-2表", "教财分析9-1表","教财分析9-2表","教财分析9-3表","教财分析10表"};
            // Zero-based worksheet position for each sheet, used by ExcelToDataTable. The
            // positions are not consecutive: 2-1 is 3 but 2-2 is 5, and 2-4-1 jumps to 35. A
            // sheet's index therefore has to be looked up here and cannot be counted from its
            // place in the name list.
            sheetnamepos_BenNian = new Dictionary<string, int>()//2016年对应的下标
            {   {"教财分析1表",0},{ "教财分析1续1表",1},{"教财分析1续2表",2},{ "教财分析2-1表",3},{"教财分析2-2表",5},
              {"教财分析2-3-1表",7},{ "教财分析2-3-2表",8},{ "教财分析2-3-3表",9},{  "教财分析2-3-4表",10},{  "教财分析2-3-5表",11},
              { "教财分析2-3-6表",12},{ "教财分析2-3-7表",13},{ "教财分析2-3-8表",14},{ "教财分析2-3-9表",15},{ "教财分析2-3-10表",16},{ "教财分析2-3-11表",17},{ "教财分析2-3-12表",18},{ "教财分析2-3-13表",19},{ "教财分析2-3-14表",20},
              { "教财分析2-4-1表",35},{ "教财分析2-4-2表",36},{ "教财分析2-4-3表",37},{ "教财分析2-4-4表",38},{ "教财分析2-4-5表",39},{ "教财分析2-4-6表",40},{ "教财分析2-4-7表",41},{ "教财分析2-4-8表",42},{ "教财分析2-4-9表",43},{ "教财分析2-4-10表",44},{ "教财分析2-4-11表",45},{ "教财分析2-4-12表",46},{ "教财分析2-4-13表",47},{ "教财分析2-4-14表",48},
              {"教财分析3-1表",63},{ "教财分析3-2表",65},{ "教财分析4表",67},{ "教财分析5-1表",69},{ "教财分析5-2表",70},{ "教财分析5-3表",71},{ "教财分析5-4表",72},{ "教财分析5-5表",73},{ "教财分析5-6表",74},{ "教财分析5-7表",75},{ "教财分析5-8表",76},{ "教财分析5-9表",77},{ "教财分析5-10表",78},{ "教财分析5-11表",79},{ "教财分析5-12表",80},{ "教财分析5-13表",81},
              {"教财分析5-14表",82},{ "教财分析6-1表",97},{ "教财分析6-2表",99},{ "教财分析7-1表",101},{ "教财分析7-2表",102},{ "教财分析7-3表",103},{ "教财分析7-4表",104},{ "教财分析7-5表",105},{ "教财分析7-6表",106},{ "教财分析7-7表",107},{ "教财分析7-8表",108},
              {"教财分析7-9表",109},{ "教财分析7-10表",110},{ "教财分析7-11表",111},{ "教财分析7-12表",112},{ "教财分析7-13表",113},{ "教财分析7-14表",114},{ "教财分析8-1表",129},{ "教财分析8-2表",131},{ "教财分析9-1表",133},{ "教财分析9-2表",134}, {"教财分析9-3表",135}, {"教财分析10表",139}};

            //本年对应数据库表
            sheetnameanddb_BenNian = new Dictionary<string, string>()//2016年文件名对应的数据库表名
            {  { "教财分析1表","f1"},{"教财分析1续1表","f1x1"},{ "教财分析1续2表","f1x2"},{"教财分析2-1表","f2_1" },{ "教财分析2-2表","f2_2"},
              { "教财分析2-3-1表","f2_3"},{ "教财分析2-3-2表","f2_3"},{ "教财分析2-3-3表","f2_3"},{ "教财分析2-3-4表","f2_3"},{ "教财分析2-3-5表","f2_3"},
              { "教财分析2-3-6表","f2_3"},{ "教财分析2-3-7表","f2_3"},{"教财分析2-3-8表","f2_3"},{ "教财分析2-3-9表","f2_3"},{ "教财分析2-3-10表","f2_3"},{ "教财分析2-3-11表","f2_3"},{ "教财分析2-3-12表","f2_3"},{ "教财分析2-3-13表","f2_3"},{ "教财分析2-3-14表","f2_3"},
              { "教财分析2-4-1表","f2_4"},{"教财分析2-4-2表","f2_4"},{  "教财分析2-4-3表","f2_4"},{ "教财分析2-4-4表","f2_4"},{ "教财分析2-4-5表","f2_4"},{ "教财分析2-4-6表","f2_4"},{ "教财分析2-4-7表","f2_4"},{ "教财分析2-4-8表","f2_4"},{ "教财分析2-4-9表","f2_4"},
                { "教财分析2-4-10表","f2_4"},{ "教财分析2-4-11表","f2_4"},{ "教财分析2-4-12表","f2_4"},{ "教财分析2-4-13表","f2_4"},{ "教财分析2-4-14表","f2_4"},
              { "教财分析3-1表","f3_1"},{ "教财分析3-2表","f3_2"},{"教财分析4表","f4"},{ "教财分析5-1表","f5"},{"教财分析5-2表","f5"},{ "教财分析5-3表","f5"},{ "教财分析5-4表","f5"},{"教财分析5-5表","f5"},{ "教财分析5-6表","f5"},{ "教财分析5-7表","f5"},{ "教财分析5-8表","f5"},
              {"教财分析5-9表","f5"},{ "教财分析5-10表","f5"},{ "教财分析5-11表","f5"},{ "教财分析5-12表","f5"},{ "教财分析5-13表","f5"},{ "教财分析5-14表","f5"},
              { "教财分析6-1表","f6_1"},{ "教财分析6-2表","f6_2"},
              { "教财分析7-1表","f7"},{"教财分析7-2表","f7"},{ "教财分析7-3表","f7"},{ "教财分析7-4表","f7"},{ "教财分析7-5表","f7"},{ "教财分析7-6表","f7"},{ "教财分析7-7表","f7"},{ "教财分析7-8表","f7"},
              { "教财分析7-9表","f7"},{"教财分析7-10表","f7"},{ "教财分析7-11表","f7"},{"教财分析7-12表","f7"},{ "教财分析7-13表","f7"},{ "教财分析7-14表","f7"}, 
              { "教财分析8-1表","f8_1"}, {"教财分析8-2表","f8_2"},{"教财分析9-1表","f9" }, { "教财分析9-2表","f9"},{ "教财分析9-3表","f9" },
              { "教财分析10表","f10"  } };
            #endregion
 
            // Keyed by database table name (the value from sheetnameanddb_BenNian), not by sheet
            // name. DeleteData holds 1-based occurrence numbers of "上年" cells that GetTable_16
            // drops. Tables with no entry here keep every "上年" column.
            Correspondence16 = new Dictionary<string, FXBCorreLastYear_CurrentYear>();
            FXBCorreLastYear_CurrentYear f4 = new FXBCorreLastYear_CurrentYear(); f4.FXBName = "f4"; //删除对应上年的元素下标
            // With these six entries, a header row holding twelve "上年" cells keeps occurrences
            // 1,3,5,7,9,11, so six values are stored per region.
            f4.DeleteData = new List<int>() { 2,4,6,8,10,12 };//第1表
            Correspondence16.Add(f4.FXBName, f4);

            FXBCorreLastYear_CurrentYear f5 = new FXBCorreLastYear_CurrentYear(); f5.FXBName = "f5"; //删除对应上年的元素下标 赋值两次
            f5.DeleteData = new List<int>() { 2,4,6,8,10,12,14,16,18,20,22,24,26,28,30,32 };//第2表 8*2
            Correspondence16.Add(f5.FXBName, f5);

            FXBCorreLastYear_CurrentYear f6_1 = new FXBCorreLastYear_CurrentYear(); f6_1.FXBName = "f6_1"; //删除对应上年的元素下标 赋值两次
            f6_1.DeleteData = new List<int>() { 2,4,6,8,10,12,14,16,18,20,22,24,26,28 };//第3本表 7*2
            Correspondence16.Add(f6_1.FXBName, f6_1);

            FXBCorreLastYear_CurrentYear f6_2 = new FXBCorreLastYear_CurrentYear(); f6_2.FXBName = "f6_2"; //删除对应上年的元素下标 赋值两次
            f6_2.DeleteData = new List<int>() { 2,4,6,8,10,12,14,16,18,20,22,24,26,28 };//第3本表续
            Correspondence16.Add(f6_2.FXBName, f6_2);

            FXBCorreLastYear_CurrentYear f7 = new FXBCorreLastYear_CurrentYear(); f7.FXBName = "f7"; //删除对应上年的元素下标 赋值两次
            f7.DeleteData = new List<int>() {2,4,6,8,10,12,14,16,18,20,22,24,26,28,30,32 };//第4本表  8*2
            Correspondence16.Add(f7.FXBName, f7);

            FXBCorreLastYear_CurrentYear f8_1 = new FXBCorreLastYear_CurrentYear(); f8_1.FXBName = "f8_1"; //删除对应上年的元素下标 赋值两次
            f8_1.DeleteData = new List<int>() { 2,4,6,8,10,12,14,16,18,20,22,24,26,28 };//第5表 7*2
            Correspondence16.Add(f8_1.FXBName, f8_1);

            FXBCorreLastYear_CurrentYear f8_2 = new FXBCorreLastYear_CurrentYear(); f8_2.FXBName = "f8_2"; //删除对应上年的元素下标 赋值两次
            f8_2.DeleteData = new List<int>() { 2,4,6,8,10,12,14,16,18,20,22,24,26,28 };//第5表续 7*2
            Correspondence16.Add(f8_2.FXBName, f8_2);

            FXBCorreLastYear_CurrentYear f9 = new FXBCorreLastYear_CurrentYear(); f9.FXBName = "f9"; //删除对应上年的元素下标 赋值两次
            f9.DeleteData = new List<int>() {2,4,6,8,10,12 }; //第6表 4*2
            Correspondence16.Add(f9.FXBName, f9);
             
            FXBCorreLastYear_CurrentYear f10 = new FXBCorreLastYear_CurrentYear();
            f10.FXBName = "f10"; //删除对应上年的元素下标
            f10.DeleteData = new List<int> { 2, 4, 6, 8, 10, 12, 14, 16,18,20,22,24,26,28} ;
            Correspondence16.Add(f10.FXBName, f10);

            // Every sheet listed here shares its database table with sibling sheets; for example
            // all 2-3-x sheets map to f2_3. SaveFXB_14 uses this value as the schooldif key to
            // keep their rows apart in existence checks, updates and inserts. Sheets not listed
            // use "-1".
            sheetschooldif = new Dictionary<string, string>() //要考虑schooldif
            {
              { "教财分析2-3-1表","2_3_1"},{ "教财分析2-3-2表","2_3_2"},{"教财分析2-3-3表","2_3_3"},{ "教财分析2-3-4表","2_3_4"},{ "教财分析2-3-5表","2_3_5"},
              {"教财分析2-3-6表","2_3_6"},{ "教财分析2-3-7表","2_3_7"},{ "教财分析2-3-8表","2_3_8"},{ "教财分析2-3-9表","2_3_9"},{ "教财分析2-3-10表","2_3_10"},{ "教财分析2-3-11表","2_3_11"},{ "教财分析2-3-12表","2_3_12"},{ "教财分析2-3-13表","2_3_13"},{ "教财分析2-3-14表","2_3_14"},
              {"教财分析2-4-1表","2_4_1"},{ "教财分析2-4-2表","2_4_2"},{ "教财分析2-4-3表","2_4_3"},{ "教财分析2-4-4表","2_4_4"},{ "教财分析2-4-5表","2_4_5"},{ "教财分析2-4-6表","2_4_6"},{ "教财分析2-4-7表","2_4_7"},{ "教财分析2-4-8表","2_4_8"},{ "教财分析2-4-9表","2_4_9"},{ "教财分析2-4-10表","2_4_10"},{ "教财分析2-4-11表","2_4_11"},{ "教财分析2-4-12表","2_4_12"},{ "教财分析2-4-13表","2_4_13"},{ "教财分析2-4-14表","2_4_14"},
              {"教财分析5-1表","5_1"},{ "教财分析5-2表","5_2"},{ "教财分析5-3表","5_3"},{ "教财分析5-4表","5_4"},{ "教财分析5-5表","5_5"},{ "教财分析5-6表","5_6"},{ "教财分析5-7表","5_7"},{ "教财分析5-8表","5_8"},{ "教财分析5-9表","5_9"},{ "教财分析5-10表","5_10"},{ "教财分析5-11表","5_11"},{ "教财分析5-12表","5_12"},{ "教财分析5-13表","5_13"},{ "教财分析5-14表","5_14"},
              {"教财分析7-1表","7_1"},{ "教财分析7-2表","7_2"},{ "教财分析7-3表","7_3"},{ "教财分析7-4表","7_4"},{ "教财分析7-5表","7_5"},{ "教财分析7-6表","7_6"},{ "教财分析7-7表","7_7"},{ "教财分析7-8表","7_8"},{ "教财分析7-9表","7_9"},{ "教财分析7-10表","7_10"},{ "教财分析7-11表","7_11"},{ "教财分析7-12表","7_12"},{ "教财分析7-13表","7_13"},{ "教财分析7-14表","7_14"},
              {"教财分析9-1表","9_1"},{ "教财分析9-2表","9_2"},{ "教财分析9-3表","9_3"}//不用删除的
            };

            // dtNotMatch is static, so building a new instance wipes rows gathered by any earlier
            // instance. It then redefines the three columns: sheet name, the unmatched region name
            // and a message.
            dtNotMatch.Clear();
            dtNotMatch.Columns.Clear();
            dtNotMatch.Columns.Add("sheet", typeof(string));
            dtNotMatch.Columns.Add("strdqmc", typeof(string));
            dtNotMatch.Columns.Add("information", typeof(string));
        }

        /// <summary>
        /// excel转Datatable
        /// </summary>
        /// <param name="strExcelFileName"></param>
        /// <param name="strSheetName"></param>
        /// <returns></returns>
        private DataTable ExcelToDataTable(string strExcelFileName, string strSheetName)
        {

            try
            {
                // An unknown sheet returns null with no message, and GetTable_16 treats that as a
                // failure.
                if (!sheetnamepos_BenNian.ContainsKey(strSheetName))
                {
                    return null;
                }
 
                int sheetNum = sheetnamepos_BenNian[strSheetName];
                // The sheet is passed by position, not by name, so the result depends on the
                // workbook keeping the sheet order recorded in sheetnamepos_BenNian.
                return GemBoxExcelHelper.ExportToDatatable(strExcelFileName, sheetNum);
            }
            catch (FileNotFoundException fe)
            {
                // FileNotFoundException derives from IOException, so this handler must stay ahead
                // of the IOException one or it would never be reached.
                System.Windows.MessageBox.Show("文件未找到！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件未找到", fe);
                if (Filestreamopen != null)
                {
                    Filestreamopen.Close();
                }
                return null;
            }
            catch (IOException fe)
            {
                // Any other I/O failure is reported to the user as the file being in use.
                System.Windows.MessageBox.Show("文件正在使用中！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件正在使用中", fe);
                return null;
            }
            catch (Exception e)
            {
                // Every remaining error is shown, logged and turned into null, so the caller only
                // ever sees null on failure.
                System.Windows.MessageBox.Show("导入上年分析表出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                if (Filestreamopen != null)
                {
                    Filestreamopen.Close();
                }
                log.Error("分析表：导入上年分析表将excel转化成datatable出错！", e);
                return null;
            }
        }

        /// <summary>
        /// 验证分析表地区名称、代码
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public bool GetTable_16(string filePath, string sheet,string Dqdm2)
        {
            try
            {               
                // A missing region data layer, or a sheet with no table mapping, ends the import
                // before the workbook is opened.
                IDALRegion idalRegin = DALResolver.Instance.Resolve<IDALRegion>();
                if (!sheetnameanddb_BenNian.ContainsKey(sheet) || idalRegin == null)
                {
                    return false;
                }
                string lastTablename = sheetnameanddb_BenNian[sheet];
                List<int> deleteData = null;
                if (Correspondence16.ContainsKey(lastTablename))
                {
                    // DeleteData is copied because the scan below removes entries as it uses them.
                    // Removing from the shared list instead would leave later imports of the same
                    // table with nothing to skip.
                    deleteData = new List<int>();
                    for (int i = 0; i < Correspondence16[lastTablename].DeleteData.Count; i++)
                    {
                        deleteData.Add(Correspondence16[lastTablename].DeleteData[i]);
                    }
                }
                // Null means the sheet is unknown or reading failed; any reading error has already
                // been shown and logged there.
                DataTable dt = ExcelToDataTable(filePath, sheet);
                if (dt == null)
                {
                    return false;
                }
                string str = string.Empty;
                int start = 0;//"甲"数据行所在下标，开始保存数据的行下标
                List<int> lastcount = new List<int>(); //上年数据所有的列下标

                // Only the first row containing a "上年" cell is used. isDone is set inside the
                // column loop, so every "上年" cell in that row is still collected before the outer
                // loop stops at the next row.
                bool isDone = false;//只寻找第一次出现的
                // count is the 1-based occurrence number of the current "上年" cell and is compared
                // against the head of deleteData.
                int count = 1;//保存的时候在不自动填充的模板中，上次填充的有顺序，例如01，2表则判断是(1,3,5,7)
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (isDone == true)
                    {
                        break;
                    }
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        str = dt.Rows[i][j].ToString(); //找到上年的数据所有的列下标
                        if (str == "上年")
                        {
                            if (deleteData == null || deleteData.Count == 0) //3个表：01_1,
                            {
                                lastcount.Add(j);
                            }
                            else
                            {
                                // Example with {2,4,...}: occurrence 1 is kept against head 2.
                                // Occurrence 2 matches the head, so it is skipped and 2 is
                                // removed. Occurrence 3 is kept against head 4, and so on. Once
                                // the list is empty, the branch above keeps every later cell.
                                if (deleteData[0] != count) //00,01，2，02的命名规则 3\4\10\11\12\13\18\19\20\21\22
                                {
                                    lastcount.Add(j);
                                }
                                else
                                {
                                    deleteData.RemoveAt(0);
                                }
                                count++;
                            }
                            isDone = true;
                        }
                    }
                }
                // Data rows start right after the row whose first cell is "甲". If there is no such
                // row, start stays 0 and the region scan begins at the first row of the sheet.
                for (int i = 0; i < dt.Rows.Count; i++) //找到“甲”的下标
                {
                    str = dt.Rows[i][0].ToString();
                    if (str == "甲")
                    {
                        start = i + 1;
                        break;
                    }
                }
                // With no kept "上年" column there is nothing to store, so the sheet counts as
                // failed.
                if (lastcount.Count == 0)//没有找到“上年”列
                {
                    return false;
                }


                // Layout: sheet name, column count, then for each matched region its name, code,
                // level, lsjbdm and one value per kept column. With 3 columns a region takes 7
                // entries, and SaveFXB_14 depends on this exact order.
                List<string> datalist = new List<string>();//保存到数据库中的数据
                datalist.Add(sheet);
                datalist.Add(lastcount.Count.ToString());
                string pardqdm = string.Empty;//上一级地区代码，smalldqdm会将2个治理的0需要植入
                IDALZb idalzb = DALResolver.Instance.Resolve<IDALZb>();
                for (int i = start; i < dt.Rows.Count; i++)
                {
                    str = dt.Rows[i][0].ToString();
                    // Blank first cells and the footnote row are skipped without being reported as
                    // mismatches.
                    if (!string.IsNullOrEmpty(str) && !string.IsNullOrWhiteSpace(str) && !str.Trim().StartsWith("注：学生资助不含减免资金"))
                    {
                        string oldstr = str;
                        string mydqdm = string.Empty;//自己的代码
                        // These summary rows get the fixed code "00" with no database lookup.
                        if (string.CompareOrdinal(str.Trim(), "中央") == 0 || string.CompareOrdinal(str.Trim(), "地方合计") == 0 || string.CompareOrdinal(str.Trim(), "合计") == 0)
                        {
                            mydqdm = "00";
                        }
                        else
                        {
                            // When Dqdm2 is "00", any code returned is accepted. Otherwise a code
                            // is kept only if it starts with Dqdm2, so regions outside that prefix
                            // count as unmatched. pardqdm passes along the most recent level 0 or
                            // 1 code found above this row.
                            if (Dqdm2 == "00")
                            {
                                mydqdm = idalRegin.SelectDQDM(str.Trim(), pardqdm, Dqdm2);
                            }
                            else
                            {
                                string tomydqdm = idalRegin.SelectDQDM(str.Trim(), pardqdm, Dqdm2);
                                if (tomydqdm.StartsWith(Dqdm2))
                                {
                                    mydqdm = tomydqdm;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(mydqdm) && mydqdm.Trim().Length > 0)
                        {
                            //对应的默认数据保存到数据库中顺序是：sheet名称、应该出现的数量、地区名称、地区代码、地区级别、类属
                            //默认情况下对应上年的列（如果没有填是-999999，如果结构所占的比率，是-888888，平均结构是-777777），如 datalist.Add("-999999")
                            datalist.Add(str);//地区名称
                            datalist.Add(mydqdm);//地区代码

                            // The level is stored as text and also decides whether this row
                            // becomes the parent for the lookups that follow.
                            string dqjb = idalzb.GetLevelNum(mydqdm).ToString();//地区级别
                            // Only level 0 and 1 codes become the parent, so lower-level rows
                            // never replace it.
                            if (dqjb == "1" || dqjb == "0")  //暂未考虑全国的显示
                            {
                                pardqdm = mydqdm;
                            }

                            datalist.Add(dqjb);
                            // lsjbdm comes from the name, not the code: "合计" and "地方合计" both give
                            // 2, "中央" gives 1 and ordinary region names give 3.
                            datalist.Add(DqmcToLsjbdm(str));

                            for (int j = 0; j < lastcount.Count; j++) //由上至下遍历上年的列
                            {
                                str = dt.Rows[i][lastcount[j]].ToString();
                                double t = -999999;
                                // Empty, non-numeric, zero and negative cells are all stored as
                                // -999999. For example, "0" and "abc" both become -999999, while
                                // "12.5" stays 12.5.
                                if (!double.TryParse(str, out t) || t <= 0)
                                {
                                    str = (-999999).ToString();
                                }
                                else
                                {
                                    str = t.ToString();
                                }
                                datalist.Add(str); //上年数据
                            }
                            // Reported once per matched row; with no callback set, no progress is
                            // shown.
                            if (UpdateTip != null)
                            {
                                UpdateTip(sheet + "—地区名称—" + oldstr + "导入成功");
                            }
                        }
                        else
                        {
                            // Unmatched rows are only recorded here. They add nothing to datalist
                            // and do not make the sheet fail.
                            dtNotMatch.Rows.Add(new object[] { sheet, str.Trim(), "地区名称不匹配" }); //将原始名称添加到列表                                
                        }
                    }
                }
                // The whole sheet is written in one call after every row is parsed; a false from
                // the save is the only failure reported after parsing.
                if (!SaveFXB_14(datalist, sheet)) //默认值导入数据库
                {
                    return false;
                }
                datalist.Clear();

                return true;
            }
            catch (Exception ex)
            {
                log.Error("导入分析表出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 验证分析表地区名学校属性上年数、导入数据    
        /// </summary>
        /// <returns></returns>
        private bool SaveFXB_14(List<String> re, string sheet) //验证数据合法性
        {
            try
            {
                // With no Fxb data layer, or a sheet with no table mapping, nothing is written and
                // false is returned.
                IDALFxb itfxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (!sheetnameanddb_BenNian.ContainsKey(sheet) || itfxb == null)
                {
                    return false;
                }
                // All writes go to the mapped table with "_lastyear" added; for example, "教财分析4表"
                // writes to f4_lastyear.
                string tableName = sheetnameanddb_BenNian[sheet] + "_lastyear";
                string schooldifstr = "-1";
                // More than five entries means there is at least one region record after the two
                // header entries. Otherwise nothing is written and the method still returns true.
                if (re.Count > 5)//默认情况下re中有数据第5个开始递增5
                {
                    int resize = int.Parse(re[1]);//上年的所有行数
                    // Index 3 is the region code of the first record, whose name is at index 2.
                    // Within each record, re[i] is the code, re[i+2] the lsjbdm, and re[i+3]
                    // onward the values.
                    int startInsertIndex = 3;//默认数据开始应该插入的位置
                    List<string> updatelist = new List<string>();//保存一个地区的上年数据
                    List<string> insertlist = new List<string>();
                    string str = string.Empty;
                    int delPos = 0;
                    bool haveRow;
                    // Worked example with resize 3: records occupy indices 2–8 and 9–15, so i
                    // visits 3 and then 10.
                    for (int i = startInsertIndex; i < re.Count; i = i + resize + Nnum) //默认情况下数据是按fxbtablename前两个增加resize,后面每次增加resize+4
                    {
                        // Sheets in sheetschooldif are matched on code, schooldif and lsjbdm; all
                        // others only on code and lsjbdm.
                        if (sheetschooldif.ContainsKey(sheet))
                        {
                            schooldifstr = sheetschooldif[sheet];//只有dqdm lsjbdm schooldif的值
                            haveRow = itfxb.CountDqdmAndSchooldifAndLsjbdm(tableName, re[i], schooldifstr, re[i + 2]);
                        }
                        else
                        {
                            haveRow = itfxb.CountDQDMAndLsjbdm(tableName, re[i], re[i + 2]);
                        }

                        if (!haveRow)
                        {
                            // A region with no existing row copies its full record, starting at
                            // its name (re[i-1]), which is resize + 4 entries. This keeps
                            // insertlist on the same stride that InsertAllLastYear is given.
                            for (int j = 0; j < resize + Nnum; j++)
                            {
                                insertlist.Add(re[i - 1 + j]);
                            }
                        }  //验证数据合法性
                        else
                        {
                            str = string.Format("UPDATE {0} SET ", tableName);

                            string fname = string.Empty;
                            for (int j = 1; j <= resize; j++)
                            {
                                // Columns are named f01, f02, … counting from delPos + 1. With
                                // delPos 0 and resize 3, the statement sets f01, f02 and f03 to
                                // re[i+3], re[i+4] and re[i+5].
                                fname = string.Format("f{0:D2}", (delPos + j));
                                // Values go in unquoted because GetTable_16 has already turned
                                // each one into a number or -999999.
                                str += string.Format(" {0} = {1} ", fname, re[i + j + Nnum - 2]);
                                if (j < resize)
                                {
                                    str += ",";
                                }
                            }
                            // The schooldif condition is added only for sheets that share a table,
                            // matching the existence check above.
                            if (schooldifstr == "-1")
                            {
                                str += string.Format("where dqdm='{0}'", re[i]);
                            }
                            else
                            {
                                str += string.Format("where dqdm='{0}' and schooldif='{1}'", re[i], schooldifstr);
                            }
                            str += string.Format(" and lsjbdm = {0}", re[i + 2]);

                            if (str != string.Empty)
                            {
                                updatelist.Add(str);
                            }

                        }
                    }
                    // All new records are sent in one batch call, and then each UPDATE statement
                    // is run one at a time.
                    if (insertlist.Count != 0)
                    {
                        itfxb.InsertAllLastYear(tableName, insertlist, Nnum, resize, schooldifstr, delPos);
                    }
                    if (updatelist.Count != 0)
                    {
                        for (int i = 0; i < updatelist.Count; i++)
                        {
                            str = updatelist[i];
                            itfxb.Update(str);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("文件选择错误！", ex);
                return false;
            }
        }


        /// <summary>
        /// 把地区名称转换成地区级别代码
        /// </summary>
        /// <param name="dqmc"></param>
        /// <returns></returns>
        public static string DqmcToLsjbdm(string dqmc)
        {
            // Matching is exact after trimming, so any name not listed falls to 3.
            switch (dqmc.Trim()) //zbdm不为1 只为0自动填充
            {
                case "全国":
                    return "0";
                case "中央":
                    return "1";
                case "地方合计":
                    return "2";
                case "合计":
                    return "2";
                default:
                    return "3";
            }
        }

        /// <summary>
        /// Public and static, so it gathers unmatched rows across every GetTable_16 call until a
        /// new instance clears it.
        /// </summary>
        public static DataTable dtNotMatch = new DataTable(); //将验证失败的数据，放入其中，以便输出
    }
 

}
