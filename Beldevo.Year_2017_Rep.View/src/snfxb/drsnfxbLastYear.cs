/*
 * Imports a workbook of prior-year analysis sheets into database tables whose names are a sheet's
 * table code plus "_lastyear". The constructor builds the lookup tables that every later step
 * reads: workbook position, table code, which "本年" columns to skip, and school-category code.
 * GetTable_15 reads one sheet, picks its value columns, matches each row's region name to a region
 * code, and remaps the values through a settings workbook. It flattens the result into a string
 * list, which SaveFXB_15 splits back into records to insert or update. Rows whose region cannot be
 * matched are collected in the static dtNotMatch, which every new instance empties.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.DataTransService;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using log4net;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.snfxb
{
    /// <summary>
    /// One instance can import many sheets: after the constructor, the lookup tables are only read
    /// (skip lists are copied before use), and the mapping table is loaded on the first GetTable_15
    /// call and kept.
    /// </summary>
    public class drsnfxbLastYear
    {
        /// <summary>
        /// log4net日志组件
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(drsnfxbCurrentYear));

        /// <summary>
        /// Optional progress callback; when set, GetTable_15 calls it once for each row whose
        /// region was matched, passing the sheet and region name.
        /// </summary>
        public System.Action<string> UpdateTip;
		
        /// <summary>
        /// Count of fixed fields before the values in each flattened record: region name, region
        /// code, level and region type. SaveFXB_15 walks the list in strides of this plus the value
        /// count.
        /// </summary>
        private int Nnum = 4;

        /// <summary>
        /// Keyed by table code; each DeleteData lists, in ascending order, the 1-based ordinals of
        /// "本年" header cells whose columns are dropped. A table with no entry keeps every such
        /// column.
        /// </summary>
        private Dictionary<string, FXBCorreLastYear_CurrentYear> Correspondence15;//FXBCorrespondence表内容

        /// <summary>
        /// Sheets listed here store a school-category code with each row, which SaveFXB_15 adds to
        /// its existence check and update filter; other sheets keep schooldif at -1.
        /// </summary>
        private Dictionary<string, string> sheetschooldif_15;//sheet名和学校分类的对照

        /// <summary>
        /// Zero-based sheet index inside the workbook; only positions listed here are ever read, so
        /// the gaps between them are skipped sheets.
        /// </summary>
        public Dictionary<string, int> sheetnamepos_15;//sheet名和在excel中的位置对应

        public List<string> sheetname_15;//要进行导入的表的名称

        /// <summary>
        /// Sheet name to table code. Several sheets share one code (every 5-x sheet maps to f5),
        /// and the code selects both the target table and the rows of the mapping workbook.
        /// </summary>
        public Dictionary<string, string> sheetnameanddb_15;

        /// <summary>
        /// The sheet-keyed dictionaries must agree on names, because GetTable_15 and
        /// ExcelToDataTable_14 each return failure for a sheet missing from the one they check.
        /// </summary>
        public drsnfxbLastYear()
        {
			sheetname_15 = new List<string>() { "教财分析1表", "教财分析1续1表", "教财分析1续2表", "教财分析2-1表", "教财分析2-2表",
                "教财分析3-1表", "教财分析3-2表", "教财分析4表", "教财分析5-1表", "教财分析5-2表", "教财分析5-3表", "教财分析5-4表", 
                "教财分析5-5表", "教财分析5-6表", "教财分析5-7表", "教财分析5-8表", "教财分析5-9表", "教财分析5-10表", "教财分析5-11表", 
                "教财分析5-12表", "教财分析5-13表", "教财分析5-14表", "教财分析6-1表", "教财分析6-2表", "教财分析7-1表", "教财分析7-2表", 
                "教财分析7-3表", "教财分析7-4表", "教财分析7-5表", "教财分析7-6表", "教财分析7-7表", "教财分析7-8表", "教财分析7-9表", 
                "教财分析7-10表", "教财分析7-11表", "教财分析7-12表", "教财分析7-13表", "教财分析7-14表", "教财分析8-1表", "教财分析8-2表", 
                "教财分析9-1表", "教财分析9-2表", "教财分析9-3表", "教财分析10表" };

            sheetnamepos_15 = new Dictionary<string, int>() { { "教财分析1表", 0 }, { "教财分析1续1表", 1 }, { "教财分析1续2表", 2 }, { "教财分析2-1表", 3 }, { "教财分析2-2表", 5 }, 
                { "教财分析3-1表", 7 }, { "教财分析3-2表", 9 }, { "教财分析4表", 11 }, { "教财分析5-1表", 13 }, { "教财分析5-2表", 14 }, { "教财分析5-3表", 15 }, { "教财分析5-4表", 16 }, 
                { "教财分析5-5表", 17 }, { "教财分析5-6表", 18 }, { "教财分析5-7表", 19 }, { "教财分析5-8表", 20 }, { "教财分析5-9表", 21 }, { "教财分析5-10表", 22 }, { "教财分析5-11表", 23 }, 
                { "教财分析5-12表", 24 }, { "教财分析5-13表", 25 }, { "教财分析5-14表", 26 }, { "教财分析6-1表", 41 }, { "教财分析6-2表", 43 }, { "教财分析7-1表", 45 }, { "教财分析7-2表", 46 }, 
                { "教财分析7-3表", 47 }, { "教财分析7-4表", 48 }, { "教财分析7-5表", 49 }, { "教财分析7-6表", 50 }, { "教财分析7-7表", 51 }, { "教财分析7-8表", 52 }, { "教财分析7-9表", 53 }, 
                { "教财分析7-10表", 54 }, { "教财分析7-11表", 55 }, { "教财分析7-12表", 56 }, { "教财分析7-13表", 57 }, { "教财分析7-14表", 58 }, { "教财分析8-1表", 73 }, { "教财分析8-2表", 75 }, 
                { "教财分析9-1表", 77 }, { "教财分析9-2表", 78 }, { "教财分析9-3表", 79 }, { "教财分析10表", 83 } };

            sheetnameanddb_15 = new Dictionary<string, string>() { { "教财分析1表", "f1" }, { "教财分析1续1表", "f1x1" }, { "教财分析1续2表", "f1x2" }, { "教财分析2-1表", "f2_1" }, { "教财分析2-2表", "f2_2" }, 
                { "教财分析3-1表", "f3_1" }, { "教财分析3-2表", "f3_2" }, { "教财分析4表", "f4" }, { "教财分析5-1表", "f5" }, { "教财分析5-2表", "f5" }, { "教财分析5-3表", "f5" }, { "教财分析5-4表", "f5" }, 
                { "教财分析5-5表", "f5" }, { "教财分析5-6表", "f5" }, { "教财分析5-7表", "f5" }, { "教财分析5-8表", "f5" }, { "教财分析5-9表", "f5" }, { "教财分析5-10表", "f5" }, { "教财分析5-11表", "f5" }, 
                { "教财分析5-12表", "f5" }, { "教财分析5-13表", "f5" }, { "教财分析5-14表", "f5" }, { "教财分析6-1表", "f6_1" }, { "教财分析6-2表", "f6_2" }, { "教财分析7-1表", "f7" }, { "教财分析7-2表", "f7" }, 
                { "教财分析7-3表", "f7" }, { "教财分析7-4表", "f7" }, { "教财分析7-5表", "f7" }, { "教财分析7-6表", "f7" }, { "教财分析7-7表", "f7" }, { "教财分析7-8表", "f7" }, { "教财分析7-9表", "f7" }, 
                { "教财分析7-10表", "f7" }, { "教财分析7-11表", "f7" }, { "教财分析7-12表", "f7" }, { "教财分析7-13表", "f7" }, { "教财分析7-14表", "f7" }, { "教财分析8-1表", "f8_1" }, { "教财分析8-2表", "f8_2" }, 
                { "教财分析9-1表", "f9" }, { "教财分析9-2表", "f9" }, { "教财分析9-3表", "f9" }, { "教财分析10表", "f10" } };

            // Entries differ only in table code and skip list. A list of 2, 4, 6, ... drops the
            // second, fourth, sixth "本年" column and so keeps every other one.
            Correspondence15 = new Dictionary<string, FXBCorreLastYear_CurrentYear>();
            FXBCorreLastYear_CurrentYear item0 = new FXBCorreLastYear_CurrentYear();//4
            item0.FXBName = "f4";
            item0.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12 };
            Correspondence15.Add(item0.FXBName, item0);
            FXBCorreLastYear_CurrentYear item1 = new FXBCorreLastYear_CurrentYear();//5
            item1.FXBName = "f5";
            item1.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30 };
            Correspondence15.Add(item1.FXBName, item1);
            FXBCorreLastYear_CurrentYear item2 = new FXBCorreLastYear_CurrentYear();//6-1
            item2.FXBName = "f6_1";
            item2.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28 };
            Correspondence15.Add(item2.FXBName, item2);
            FXBCorreLastYear_CurrentYear item3 = new FXBCorreLastYear_CurrentYear();//6-2
            item3.FXBName = "f6_2";
            item3.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28 };
            Correspondence15.Add(item3.FXBName, item3);
            FXBCorreLastYear_CurrentYear item4 = new FXBCorreLastYear_CurrentYear();//7
            item4.FXBName = "f7";
            item4.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30 };
            Correspondence15.Add(item4.FXBName, item4);
            FXBCorreLastYear_CurrentYear item5 = new FXBCorreLastYear_CurrentYear();//8-1
            item5.FXBName = "f8_1";
            item5.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28 };
            Correspondence15.Add(item5.FXBName, item5);
            FXBCorreLastYear_CurrentYear item6 = new FXBCorreLastYear_CurrentYear();//8-2
            item6.FXBName = "f8_2";
            item6.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28 };
            Correspondence15.Add(item6.FXBName, item6);
            FXBCorreLastYear_CurrentYear item7 = new FXBCorreLastYear_CurrentYear();//9
            item7.FXBName = "f9";
            item7.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12 };
            Correspondence15.Add(item7.FXBName, item7);
            FXBCorreLastYear_CurrentYear item8 = new FXBCorreLastYear_CurrentYear();//10
            item8.FXBName = "f10";
            item8.DeleteData = new List<int>() { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28 };
            Correspondence15.Add(item8.FXBName, item8);

            sheetschooldif_15 = new Dictionary<string, string> { 
            { "教财分析5-1表", "5_1"}, {"教财分析5-2表", "5_2"}, {"教财分析5-3表", "5_3"},{"教财分析5-4表", "5_4"},{"教财分析5-5表", "5_5"}, {"教财分析5-6表", "5_6"}, 
            { "教财分析5-7表", "5_7" }, { "教财分析5-8表", "5_8" }, { "教财分析5-9表", "5_9" }, { "教财分析5-10表", "5_10" }, { "教财分析5-11表", "5_11" }, { "教财分析5-12表", "5_12" }, 
            { "教财分析5-13表", "5_13" }, { "教财分析5-14表", "5_14" }, { "教财分析7-1表", "7_1" }, { "教财分析7-2表", "7_2" }, { "教财分析7-3表", "7_3" }, { "教财分析7-4表", "7_4" }, 
            { "教财分析7-5表", "7_5" }, { "教财分析7-6表", "7_6" }, { "教财分析7-7表", "7_7" }, { "教财分析7-8表", "7_8" }, { "教财分析7-9表", "7_9" }, { "教财分析7-10表", "7_10" }, 
            { "教财分析7-11表", "7_11" }, { "教财分析7-12表", "7_12" }, { "教财分析7-13表", "7_13" }, { "教财分析7-14表", "7_14" },{ "教财分析9-1表", "9_1" }, { "教财分析9-2表", "9_2" }, { "教财分析9-3表", "9_3" } };

           // dtNotMatch is static, so building any instance discards the rows gathered by earlier
           // instances; rows are cleared before the columns are rebuilt as sheet, unmatched region
           // text and message.
           dtNotMatch.Clear();
           dtNotMatch.Columns.Clear();
           dtNotMatch.Columns.Add("sheet",typeof(string));
           dtNotMatch.Columns.Add("strdqmc",typeof(string));
           dtNotMatch.Columns.Add("information",typeof(string));
        }

        private  System.IO.FileStream Filestreamopen;//将本年的分析表文件打开流

        /// <summary>
        /// 将Excel分析表根据sheet名转化为datatable
        /// </summary>
        /// <param name="strExcelFileName">Excel的路径和文件名</param>
        /// <param name="strSheetName">Excel的表名</param>
        /// <returns>返回datatable</returns>
        private DataTable ExcelToDataTable_14(string strExcelFileName, string strSheetName)
        {
            // Returns null for a sheet with no known position or for any read failure, after a
            // message box; GetTable_15 treats null as failure for that sheet.
            try
            {
                if( !sheetnamepos_15.ContainsKey(strSheetName) ){
                    return null;
                }

                return GemBoxExcelHelper.ExportToDatatable(strExcelFileName, sheetnamepos_15[strSheetName]);
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException derives from IOException, so this handler has to stay
                // ahead of the IOException one to keep its own message.
                MessageBox.Show("文件未找到！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件未找到", ex);
                if (Filestreamopen != null)
                {
                    Filestreamopen.Close();
                }
                return null;
            }
            catch (IOException ex)
            {
                // Any other I/O failure is reported as the file being in use; unlike the other two
                // handlers this one does not touch Filestreamopen.
                MessageBox.Show("文件正在使用中！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件正在使用中", ex);
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("导入上年分析表出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                if (Filestreamopen != null)
                {
                    Filestreamopen.Close();
                }
                log.Error("分析表：导入上年分析表将excel转化成datatable出错！", ex);
                return null;
            }
        }

        /// <summary>
        /// 读描述Excel文件的DataTable
        /// </summary>
        private DataTable mappingRules = null;

        /// <summary>
        /// 根据FXBCorrespondence表内容解析excel上年分析表数据
        /// </summary>
        /// <param name="excelFilePath">解析的excel路径</param>
        /// <param name="sheet">要解析的数据表名</param>
        /// <returns>解析成功还是失败的状态</returns>
        public bool GetTable_15(string excelFilePath, string sheet, string Dqdm2)
        {
            try
            {
                // Loaded once per instance from the first sheet of the current year's settings
                // workbook and reused for every later sheet; a failure here is caught below and
                // makes the call return false.
                if(mappingRules == null){
                    mappingRules = IxvoLia.Unity.GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                        string.Format("FileData/{0}/Fxb/setting_fxbdb.xls", UserContext.Instance.CurrentYear)),0);
                }

                IDALRegion idalRegion = DALResolver.Instance.Resolve<IDALRegion>();

                if( !sheetnameanddb_15.ContainsKey(sheet) ){
                    return false;
                }

                if(idalRegion == null){
                    return false;
                }

                string tablename = sheetnameanddb_15[sheet];

                // del is a copy because the header scan consumes it with RemoveAt; working on
                // DeleteData itself would leave the shared list empty after the first import of
                // that table.
                List<int> del = null;
                int i = 0;
                if( Correspondence15.ContainsKey(tablename) ){
                    del = new List<int>();
                    for( i = 0;i < Correspondence15[tablename].DeleteData.Count;i++ ){
                        del.Add(Correspondence15[tablename].DeleteData[i]);
                    }
                }

                DataTable dt = this.ExcelToDataTable_14(excelFilePath, sheet);

                if (dt == null)
                {
                    return false;
                }

                string data = string.Empty;
                //获得csv文件数据在excel中的起始行（列）数
                int head = 0;

                List<int> datapos = new List<int>();
                bool isnotfind = false;
                // cnt is the 1-based ordinal of the next "本年" cell, compared with the head of del
                // to decide whether that column is dropped.
                int cnt = 1;

                var rows_count = dt.Rows.Count;
                var columns_count = dt.Columns.Count;
                // Only the first row containing any "本年" cell is used: isnotfind is checked only
                // when a new row starts, so every "本年" in that row is handled. Example with del 2,
                // 4 and cells in columns 3, 5, 7, 9: ordinal 1 kept, 2 dropped, 3 kept, 4 dropped,
                // so datapos becomes 3, 7.
                for (var row_index = 0; row_index < rows_count; row_index++)
                {
                    if (isnotfind)
                    {
                        break;
                    }
                    for (var column_index = 0; column_index < columns_count; column_index++)
                    {
                        data = dt.Rows[row_index][column_index].ToString();

                        if (data == "本年")
                        {
                            if ( del == null || del.Count == 0 )
                            {
                                datapos.Add(column_index);
                            }
                            else {
                                if (del[0] != cnt) {
                                    datapos.Add(column_index);
                                } else {
                                    del.RemoveAt(0);
                                }
                                ++cnt;
                            }

                            isnotfind = true;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                // Data starts on the row after the first one whose first cell is "甲"; with no such
                // row head stays 0 and header rows go through the region lookup like data rows.
                for (var row_index = 0; row_index < rows_count; row_index++) { 
                    data = dt.Rows[row_index][0].ToString();
                    if (data == "甲")
                    {
                        head = row_index + 1;
                        break;
                    }
                }

                // A sheet with no usable "本年" column is rejected before anything is saved.
                if (datapos.Count == 0)
                {
                    return false;
                }

                // Layout read by SaveFXB_15: sheet name, value count, then for every matched
                // region its name, code, level, region type and that many values.
                List<string> arr = new List<string>();
                arr.Add(sheet);//将分析表应用到的csv文件名添加到数组中

                // Mapping rows for this table code that name a last-year column; the table code is
                // written straight into the DataTable.Select filter text.
                var tupleLastYear = mappingRules.Select(string.Format("fxb_table2016 = '{0}'", sheetnameanddb_15[sheet])).Where(item => {
                    return !string.IsNullOrWhiteSpace(item["fxb_lastyear(2017)"].ToString());
                }).ToArray();

                Tuple<int, int>[] tpLastYearInfo = new Tuple<int, int>[tupleLastYear.Length];

                int idx = 0;
                foreach (var tupleLastYearItem in tupleLastYear)
                {
                    // The column texts carry a one-letter prefix, so Substring(1) of f05 gives 5;
                    // a non-numeric remainder throws and the whole call returns false.
                    int lastYearColmnNumber = Int32.Parse(tupleLastYearItem["fxb_lastyear(2017)"].ToString().Substring(1));
                    string currentYearRes = tupleLastYearItem["fxb_2016"].ToString();
                    int currentYearColumn = -1;
                    // -999999.00 or blank means no source column, giving -1 and later the value
                    // -999999. Otherwise source numbers 2, 5, 8, ... map to kept columns 1, 2, 3:
                    // f05 gives (5+1)/3 = 2. A number off that pattern is only logged and still
                    // divided, so f04 also gives 1.
                    if (string.CompareOrdinal(currentYearRes, "-999999.00") != 0 && !string.IsNullOrEmpty(currentYearRes.Trim()))
                    {
                        if ((Int32.Parse(currentYearRes.Substring(1)) + 1) % 3 != 0)
                        {
                            log.Error("导入上年分析表, 配置文件错误");
                        }
                        currentYearColumn = (Int32.Parse(currentYearRes.Substring(1)) + 1) / 3;
                    }

                    // Item1 is the 1-based target position in the stored record, Item2 the 1-based
                    // index into datapos, or -1.
                    tpLastYearInfo[idx] = Tuple.Create(lastYearColmnNumber, currentYearColumn);
                    idx++;
                }

                // The value count written into the header is the number of mapping rows, not the
                // number of kept columns.
                arr.Add( tpLastYearInfo.Length.ToString() );
                string[] str = new string[datapos.Count];
                // strNull is reused for every region; a target number above the mapping count, or
                // a source index above datapos.Count, throws and the call returns false.
                string[] strNull = new string[tpLastYearInfo.Length];
                var service = DALResolver.Instance.Resolve
                            <IDALZb>();
                // Passed with each name to SelectDQDM and replaced whenever a matched region has
                // level 0 or 1, so later lookups get the most recent such code.
                string lastRegion = string.Empty;
                for (var row_index = head; row_index < rows_count; row_index++)
                {
                    data = dt.Rows[row_index][0].ToString();
                    // Rows with a blank first cell and the footnote row are skipped without being
                    // reported as unmatched.
                    if (!string.IsNullOrEmpty(data) && !string.IsNullOrWhiteSpace(data) &&
                        !data.Trim().StartsWith("注：学生资助不含减免资金"))
                    {
                        string nameGet = data;
                        string cde = string.Empty;
                        // With Dqdm2 "00" any returned code is accepted; otherwise only codes
                        // beginning with Dqdm2, so regions outside that prefix fall through to the
                        // unmatched list.
                        if (Dqdm2 == "00")
                        {
                            cde = idalRegion.SelectDQDM(data.Trim(), lastRegion,Dqdm2);
                        }
                        else {
                            var res = idalRegion.SelectDQDM(data.Trim(), lastRegion, Dqdm2);
                            if (res.StartsWith(Dqdm2))
                            {
                                cde = res;
                            }
                            else {
                                cde = string.Empty;
                            }
                        }

                        //遇到2个地区名称相同的特殊处理
                        if (nameGet.Trim() == "全国" || nameGet.Trim() == "合计" || nameGet.Trim() == "中央" || nameGet.Trim() == "地方合计")
                        {
                            // These totals always get code 00, so they are never reported as
                            // unmatched; the region type added below tells them apart, though 合计
                            // and 地方合计 both get 2.
                            cde = "00";
                        }
                        if (!string.IsNullOrEmpty(cde) && !string.IsNullOrWhiteSpace(cde))
                        {
                            arr.Add(data);

                            arr.Add(cde);

                            // A level of 1 or 0 also becomes the lookup context for the rows that
                            // follow.
                            var level = service.GetLevelNum(cde).ToString();
                            if(level == "1" || level == "0"){
                                lastRegion = cde;
                            }
                            //地区类型（0：全国；1：省；2：市；3：县）
                            arr.Add(level);

                            //更新地区类型
                            if (string.CompareOrdinal(data.Trim(), "全国") == 0)
                            {
                                arr.Add("0");
                            }
                            else if (string.CompareOrdinal(data.Trim(), "中央") == 0)
                            {
                                arr.Add("1");
                            }
                            else if (string.CompareOrdinal(data.Trim(), "地方合计") == 0 || string.CompareOrdinal(data.Trim(), "合计") == 0)
                            {
                                arr.Add("2");
                            }
                            else
                            {
                                arr.Add("3");
                            }

                            // A kept cell that is not a number, or is zero or negative, becomes
                            // -999999, so "12.5" stays 12.5 while "0", "-" and blanks all read as
                            // missing.
                            for (var j = 0; j < datapos.Count; j++)
                            {
                                data = dt.Rows[row_index][datapos[j]].ToString();
                                double test = -999999.0;
                                if( !double.TryParse(data, out test) || test <= 0 ){
                                    test = -999999;
                                }
                                data = test.ToString();
                                str[j] = data;
                            }

                            foreach (var item in tpLastYearInfo)
                            {
                                // Places kept value Item2 at slot Item1: tuple (3, 2) stores the
                                // second kept column as the third value, and (4, -1) stores
                                // -999999.
                                strNull[item.Item1 - 1] = item.Item2 == -1 ? (-999999d).ToString() : str[item.Item2-1];
                            }

                            // AddRange copies the current contents, so reusing strNull for the
                            // next row does not change what was already added.
                            arr.AddRange(strNull);

                            if (UpdateTip != null)
                            {
                                UpdateTip(sheet + "—地区名称—" + nameGet + "导入成功");
                            }
                        }
                        else {
                            // Unmatched rows are only recorded; they add nothing to arr and do not
                            // fail the sheet.
                            dtNotMatch.Rows.Add(sheet, data.Trim(), "地区名称不匹配");
                        }
                    }
                }

                // Saving happens once per sheet after all rows; if no region matched, arr holds
                // only the header and SaveFXB_15 still returns true.
                if (!SaveFXB_15(arr, sheet))//存入数据库
                {
                    return false;
                }
                arr.Clear();
                return true;

            }
            catch (Exception ex)
            {
                // Any exception in parsing or saving is logged and reported to the caller only as
                // false.
                log.Error("导入分析表出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 把解析好的数据转存入上年分析表中
        /// </summary>
        /// <param name="re">解析好的数据</param>
        /// <param name="sheet">数据表名</param>
        /// <returns>操作成功还是失败的状态</returns>
        private bool SaveFXB_15(List<string> re, string sheet)
        {
            // A missing table code, a missing data service or any exception returns false to
            // GetTable_15.
            try
            {
                IDALFxb fxb = DALResolver.Instance.Resolve
                            <IDALFxb>();
                
                if( !sheetnameanddb_15.ContainsKey(sheet) ){
                    return false;
                }

                if(fxb == null){
                    return false;
                }

                // The target is the table code plus "_lastyear", so sheet 教财分析2-1表 writes to
                // f2_1_lastyear.
                string tablename = string.Format("{0}_lastyear", sheetnameanddb_15[sheet]);
                
                string schooldif = "-1";
                // Fewer than six entries means no record follows the two header entries, and
                // nothing is written.
                if (re.Count > 5)
                {
                    // Every record spans this value count plus Nnum entries.
                    int getname = int.Parse(re[1]);//得到列数
                    int offset = 0;
                    List<string> sqlList = new List<string>();
                    List<string> insertList = new List<string>();
                    // i always points at a record's region code: name at i-1, level at i+1, region
                    // type at i+2, first value at i+3. With 5 values the next code is at i+9.
                    for (int i = 3; i < re.Count; )
                    {
                        //根据地区代码、Lsjbdm更新冗余字段
                        bool isQueryOK = false;
                        // Existence is checked by region code and region type, plus school
                        // category for listed sheets; the region type is what the lsjbdm filter
                        // compares against.
                        if( sheetschooldif_15.ContainsKey(sheet) ){
                            schooldif = sheetschooldif_15[sheet];
                            isQueryOK = fxb.CountDqdmAndSchooldifAndLsjbdm(tablename, re[i], schooldif, re[i + 2]);
                        }
                        else {
                            isQueryOK = fxb.CountDQDMAndLsjbdm(tablename, re[i], re[i + 2]);
                        }
                        
                        if (!isQueryOK)
                        {
                            // A new row copies the whole record, name through last value, into the
                            // flat list for the batch insert.
                            for (int h = 0; h < getname + Nnum; h++)
                            {
                                insertList.Add(re[i - 1 + h]);
                            }
                        }
                        else
                        {
                            // Values fill columns f01, f02, ... in order, since offset is 0: for j
                            // = 1 the value is re[i+3], written unquoted as a number.
                            string sentence = string.Format("UPDATE {0} SET ", tablename);
                            string colname = string.Empty;
                            for (int j = 1; j <= getname; j++)
                            {
                                colname = string.Format("f{0:D2}", offset + j);
                                sentence += string.Format(" {0} = {1} ", colname, re[i + j + Nnum - 2]);
                                if (j < getname)
                                {
                                    sentence += ",";
                                }
                            }

                            // For sheets with a school category, the filter narrows to that
                            // category as well as the region code.
                            if (schooldif == "-1")
                            {
                                sentence += string.Format("where dqdm='{0}'", re[i]);
                            }
                            else
                            {
                                sentence += string.Format("where dqdm='{0}' and schooldif='{1}'", re[i], schooldif);
                            }
                            sentence += string.Format(" and lsjbdm = {0}", re[i + 2]);

                            if (sentence != string.Empty)
                            {
                                sqlList.Add(sentence);
                            }
                        }
                        i = i + getname + Nnum;
                    }

                    //批量插入
                    if (insertList.Count != 0)
                    {
                        // Inserts run before updates, in one call that gets the flat field list
                        // plus the record layout (Nnum fixed fields, getname values) to split it.
                        fxb.InsertAllLastYear(tablename, insertList, Nnum, getname, schooldif, offset);
                    }

                    if (sqlList.Count != 0)//如果更新语句不为0
                    {
                        // Each update statement is sent on its own, in the order the records
                        // appeared in the sheet.
                        for (int k = 0; k < sqlList.Count; k++)
                        {
                            string sentence = sqlList[k];
                            fxb.Update(sentence);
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
        /// Shared by all instances and reset by each constructor; GetTable_15 adds one row per
        /// region name that could not be matched, so the list can be shown after importing.
        /// </summary>
        public static DataTable dtNotMatch = new DataTable();
    }
}
