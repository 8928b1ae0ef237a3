/*
 * Reads one worksheet of an analysis workbook and writes its per-region rows into the matching
 * "_lastyear" database table. GetTable_15 is the entry point: it loads the column-mapping rules
 * once, reads the sheet by fixed position through ExcelToDataTable_14, picks the "本年" columns,
 * resolves each row's region name to a code, remaps the values through the rules and packs
 * everything into one flat string list. SaveFXB_15 then walks that list in fixed-size records,
 * batch-inserting regions that have no row yet and updating the rest one statement at a time.
 * Region names that resolve to no code go into the static dtNotMatch table, which every new
 * instance clears. The constructor builds all the lookup tables that both methods index by sheet
 * name.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.Zbinfor;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GemBox.Spreadsheet;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

namespace IxvoLia.View.FxbReport
{
    /// <summary>
    /// An instance keeps the mapping rules it loads on the first GetTable_15 call, so importing
    /// many sheets through one instance reads the rules workbook once.
    /// </summary>
    public class drsnfxb_15
    {

        /// <summary>
        /// Every error caught in this class is logged here; log4net names the logger after the
        /// LastYearTableImporter type, so entries appear under that name.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(LastYearTableImporter));
       
        /// <summary>
        /// Optional progress callback; GetTable_15 calls it once for each region row it packs,
        /// before anything is saved, and skips it when null.
        /// </summary>
        public System.Action<string> UpdateTip;

        //15年分析表的对应的数据库关系
        private Dictionary<string, FXBCorre15_16> Correspondence15;

        //具有学校差异的工作表
        private Dictionary<string, string> sheetschooldif_15;

        //15年分析表对应的sheet位置
        public Dictionary<string, int> sheetnamepos_15;

        //地区&机构类型工作簿
        public List<string> sheetname_15;

        //字母排列的工作簿与代码简称
        public Dictionary<string, string> sheetnameanddb_15;

        //文件流
        FileStream Filestreamopen = null;

        //位置数
        private int Nnum = 4;

        //映射关系表
        private DataTable mappingRules;

        /// <summary>
        /// Builds the lookup tables keyed by the workbook's sheet names; the keys must match
        /// exactly across them, because GetTable_15, sheetToDBName and SaveFXB_15 all index them
        /// with the same sheet string.
        /// </summary>
        public drsnfxb_15()
        {
            //地区＆机构类型工作簿
            sheetname_15 = new List<string>();
            // Public list of the 42 sheet names in workbook order; a caller can loop over it and
            // call GetTable_15 once for each sheet.
            sheetname_15.Add("教财分析1表");
            sheetname_15.Add("教财分析1续1表");
            sheetname_15.Add("教财分析1续2表");
            sheetname_15.Add("教财分析2-1表");
            sheetname_15.Add("教财分析2-2表");
            sheetname_15.Add("教财分析3表");
            sheetname_15.Add("教财分析4-1表");
            sheetname_15.Add("教财分析4-2表");
            sheetname_15.Add("教财分析4-3表");
            sheetname_15.Add("教财分析4-4表");
            sheetname_15.Add("教财分析4-5表");
            sheetname_15.Add("教财分析4-6表");
            sheetname_15.Add("教财分析4-7表");
            sheetname_15.Add("教财分析4-8表");
            sheetname_15.Add("教财分析4-9表");
            sheetname_15.Add("教财分析4-10表");
            sheetname_15.Add("教财分析4-11表");
            sheetname_15.Add("教财分析4-12表");
            sheetname_15.Add("教财分析4-13表");
            sheetname_15.Add("教财分析4-14表");
            sheetname_15.Add("教财分析5-1表");
            sheetname_15.Add("教财分析5-2表");
            sheetname_15.Add("教财分析6-1表");
            sheetname_15.Add("教财分析6-2表");
            sheetname_15.Add("教财分析6-3表");
            sheetname_15.Add("教财分析6-4表");
            sheetname_15.Add("教财分析6-5表");
            sheetname_15.Add("教财分析6-6表");
            sheetname_15.Add("教财分析6-7表");
            sheetname_15.Add("教财分析6-8表");
            sheetname_15.Add("教财分析6-9表");
            sheetname_15.Add("教财分析6-10表");
            sheetname_15.Add("教财分析6-11表");
            sheetname_15.Add("教财分析6-12表");
            sheetname_15.Add("教财分析6-13表");
            sheetname_15.Add("教财分析6-14表");
            sheetname_15.Add("教财分析7-1表");
            sheetname_15.Add("教财分析7-2表");
            sheetname_15.Add("教财分析8-1表");
            sheetname_15.Add("教财分析8-2表");
            sheetname_15.Add("教财分析8-3表");
            sheetname_15.Add("教财分析9表");

            //地区机构类型对应的数据库
            sheetnamepos_15 = new Dictionary<string, int>();
            // Zero-based worksheet index passed to the Excel reader. The sheet name itself is
            // never checked against the workbook, so "教财分析2-2表" is whatever sheet sits at index 5;
            // indexes left out here (4, 6, 8, 23 to 36 and others) are never read.
            sheetnamepos_15.Add("教财分析1表", 0);
            sheetnamepos_15.Add("教财分析1续1表", 1);
            sheetnamepos_15.Add("教财分析1续2表", 2);
            sheetnamepos_15.Add("教财分析2-1表", 3);
            sheetnamepos_15.Add("教财分析2-2表", 5);
            sheetnamepos_15.Add("教财分析3表", 7);
            sheetnamepos_15.Add("教财分析4-1表", 9);
            sheetnamepos_15.Add("教财分析4-2表", 10);
            sheetnamepos_15.Add("教财分析4-3表", 11);
            sheetnamepos_15.Add("教财分析4-4表", 12);
            sheetnamepos_15.Add("教财分析4-5表", 13);
            sheetnamepos_15.Add("教财分析4-6表", 14);
            sheetnamepos_15.Add("教财分析4-7表", 15);
            sheetnamepos_15.Add("教财分析4-8表", 16);
            sheetnamepos_15.Add("教财分析4-9表", 17);
            sheetnamepos_15.Add("教财分析4-10表", 18);
            sheetnamepos_15.Add("教财分析4-11表", 19);
            sheetnamepos_15.Add("教财分析4-12表", 20);
            sheetnamepos_15.Add("教财分析4-13表", 21);
            sheetnamepos_15.Add("教财分析4-14表", 22);
            sheetnamepos_15.Add("教财分析5-1表", 37);
            sheetnamepos_15.Add("教财分析5-2表", 39);
            sheetnamepos_15.Add("教财分析6-1表", 41);
            sheetnamepos_15.Add("教财分析6-2表", 42);
            sheetnamepos_15.Add("教财分析6-3表", 43);
            sheetnamepos_15.Add("教财分析6-4表", 44);
            sheetnamepos_15.Add("教财分析6-5表", 45);
            sheetnamepos_15.Add("教财分析6-6表", 46);
            sheetnamepos_15.Add("教财分析6-7表", 47);
            sheetnamepos_15.Add("教财分析6-8表", 48);
            sheetnamepos_15.Add("教财分析6-9表", 49);
            sheetnamepos_15.Add("教财分析6-10表", 50);
            sheetnamepos_15.Add("教财分析6-11表", 51);
            sheetnamepos_15.Add("教财分析6-12表", 52);
            sheetnamepos_15.Add("教财分析6-13表", 53);
            sheetnamepos_15.Add("教财分析6-14表", 54);
            sheetnamepos_15.Add("教财分析7-1表", 69);
            sheetnamepos_15.Add("教财分析7-2表", 71);
            sheetnamepos_15.Add("教财分析8-1表", 73);
            sheetnamepos_15.Add("教财分析8-2表", 74);
            sheetnamepos_15.Add("教财分析8-3表", 75);
            sheetnamepos_15.Add("教财分析9表", 79);

            //字母排列的工作簿与代码简称
            sheetnameanddb_15 = new Dictionary<string, string>();
            // Short code for each sheet. It selects the mapping rules (fxb_table2015), the
            // Correspondence15 entry and, through sheetToDBName, the target table. All 4-x sheets
            // share "f4", all 6-x sheets share "f6" and all 8-x sheets share "f8", so those sheets
            // land in one table and are told apart by the schooldif code.
            sheetnameanddb_15.Add("教财分析1表", "f1");
            sheetnameanddb_15.Add("教财分析1续1表", "f1x1");
            sheetnameanddb_15.Add("教财分析1续2表", "f1x2");
            sheetnameanddb_15.Add("教财分析2-1表", "f2_1");
            sheetnameanddb_15.Add("教财分析2-2表", "f2_2");
            sheetnameanddb_15.Add("教财分析3表", "f3");
            sheetnameanddb_15.Add("教财分析4-1表", "f4");
            sheetnameanddb_15.Add("教财分析4-2表", "f4");
            sheetnameanddb_15.Add("教财分析4-3表", "f4");
            sheetnameanddb_15.Add("教财分析4-4表", "f4");
            sheetnameanddb_15.Add("教财分析4-5表", "f4");
            sheetnameanddb_15.Add("教财分析4-6表", "f4");
            sheetnameanddb_15.Add("教财分析4-7表", "f4");
            sheetnameanddb_15.Add("教财分析4-8表", "f4");
            sheetnameanddb_15.Add("教财分析4-9表", "f4");
            sheetnameanddb_15.Add("教财分析4-10表", "f4");
            sheetnameanddb_15.Add("教财分析4-11表", "f4");
            sheetnameanddb_15.Add("教财分析4-12表", "f4");
            sheetnameanddb_15.Add("教财分析4-13表", "f4");
            sheetnameanddb_15.Add("教财分析4-14表", "f4");
            sheetnameanddb_15.Add("教财分析5-1表", "f5_1");
            sheetnameanddb_15.Add("教财分析5-2表", "f5_2");
            sheetnameanddb_15.Add("教财分析6-1表", "f6");
            sheetnameanddb_15.Add("教财分析6-2表", "f6");
            sheetnameanddb_15.Add("教财分析6-3表", "f6");
            sheetnameanddb_15.Add("教财分析6-4表", "f6");
            sheetnameanddb_15.Add("教财分析6-5表", "f6");
            sheetnameanddb_15.Add("教财分析6-6表", "f6");
            sheetnameanddb_15.Add("教财分析6-7表", "f6");
            sheetnameanddb_15.Add("教财分析6-8表", "f6");
            sheetnameanddb_15.Add("教财分析6-9表", "f6");
            sheetnameanddb_15.Add("教财分析6-10表", "f6");
            sheetnameanddb_15.Add("教财分析6-11表", "f6");
            sheetnameanddb_15.Add("教财分析6-12表", "f6");
            sheetnameanddb_15.Add("教财分析6-13表", "f6");
            sheetnameanddb_15.Add("教财分析6-14表", "f6");
            sheetnameanddb_15.Add("教财分析7-1表", "f7_1");
            sheetnameanddb_15.Add("教财分析7-2表", "f7_2");
            sheetnameanddb_15.Add("教财分析8-1表", "f8");
            sheetnameanddb_15.Add("教财分析8-2表", "f8");
            sheetnameanddb_15.Add("教财分析8-3表", "f8");
            sheetnameanddb_15.Add("教财分析9表", "f9");

            //对应的数据库
            Correspondence15 = new Dictionary<string, FXBCorre15_16>();

            //f3
            FXBCorre15_16 fxb3 = new FXBCorre15_16();
            // DeleteData holds the 1-based ordinals of the "本年" header cells to skip. Every list
            // here is even, so only the odd occurrences are kept while the list lasts. Codes with
            // no entry here (f1, f1x1, f1x2, f2_1, f2_2) keep every "本年" column.
            fxb3.FXBName = "f3";
            fxb3.DeleteData = new List<int>();
            fxb3.DeleteData.Add(2); fxb3.DeleteData.Add(4); fxb3.DeleteData.Add(6); fxb3.DeleteData.Add(8); fxb3.DeleteData.Add(10); fxb3.DeleteData.Add(12);  
            Correspondence15.Add(fxb3.FXBName, fxb3);

            //f4
            FXBCorre15_16 fxb4 = new FXBCorre15_16();
            fxb4.FXBName = "f4";
            fxb4.DeleteData = new List<int>();
            // For f4 the ordinals 2 through 24 are skipped, so occurrences 1, 3, … 23 are kept,
            // and every occurrence after 24 is kept as well.
            fxb4.DeleteData.Add(2); fxb4.DeleteData.Add(4); fxb4.DeleteData.Add(6); fxb4.DeleteData.Add(8); fxb4.DeleteData.Add(10); fxb4.DeleteData.Add(12);
            fxb4.DeleteData.Add(14); fxb4.DeleteData.Add(16); fxb4.DeleteData.Add(18); fxb4.DeleteData.Add(20); fxb4.DeleteData.Add(22); fxb4.DeleteData.Add(24);
            Correspondence15.Add(fxb4.FXBName, fxb4);

            //f5_1
            FXBCorre15_16 fxb5_1 = new FXBCorre15_16();
            fxb5_1.FXBName = "f5_1";
            fxb5_1.DeleteData = new List<int>();
            fxb5_1.DeleteData.Add(2); fxb5_1.DeleteData.Add(4); fxb5_1.DeleteData.Add(6); fxb5_1.DeleteData.Add(8); fxb5_1.DeleteData.Add(10); fxb5_1.DeleteData.Add(12);
            fxb5_1.DeleteData.Add(14); fxb5_1.DeleteData.Add(16); fxb5_1.DeleteData.Add(18); fxb5_1.DeleteData.Add(20); fxb5_1.DeleteData.Add(22); fxb5_1.DeleteData.Add(24);
            fxb5_1.DeleteData.Add(26); fxb5_1.DeleteData.Add(28);
            Correspondence15.Add(fxb5_1.FXBName, fxb5_1);

            //f5_2
            FXBCorre15_16 fxb5_2 = new FXBCorre15_16();
            fxb5_2.FXBName = "f5_2";
            fxb5_2.DeleteData = new List<int>();
            fxb5_2.DeleteData.Add(2); fxb5_2.DeleteData.Add(4); fxb5_2.DeleteData.Add(6); fxb5_2.DeleteData.Add(8); fxb5_2.DeleteData.Add(10); fxb5_2.DeleteData.Add(12);
            fxb5_2.DeleteData.Add(14); fxb5_2.DeleteData.Add(16); fxb5_2.DeleteData.Add(18); fxb5_2.DeleteData.Add(20); fxb5_2.DeleteData.Add(22); fxb5_2.DeleteData.Add(24);
            fxb5_2.DeleteData.Add(26); fxb5_2.DeleteData.Add(28);
            Correspondence15.Add(fxb5_2.FXBName, fxb5_2);

            //f6
            FXBCorre15_16 fxb6 = new FXBCorre15_16();
            fxb6.FXBName = "f6";
            fxb6.DeleteData = new List<int>();
            fxb6.DeleteData.Add(2); fxb6.DeleteData.Add(4); fxb6.DeleteData.Add(6); fxb6.DeleteData.Add(8); fxb6.DeleteData.Add(10); fxb6.DeleteData.Add(12);
            fxb6.DeleteData.Add(14); fxb6.DeleteData.Add(16); fxb6.DeleteData.Add(18); fxb6.DeleteData.Add(20); fxb6.DeleteData.Add(22); fxb6.DeleteData.Add(24);
            Correspondence15.Add(fxb6.FXBName, fxb6);

            //f7_1
            FXBCorre15_16 fxb7_1 = new FXBCorre15_16();
            fxb7_1.FXBName = "f7_1";
            fxb7_1.DeleteData = new List<int>();
            fxb7_1.DeleteData.Add(2); fxb7_1.DeleteData.Add(4); fxb7_1.DeleteData.Add(6); fxb7_1.DeleteData.Add(8); fxb7_1.DeleteData.Add(10); fxb7_1.DeleteData.Add(12);
            fxb7_1.DeleteData.Add(14); fxb7_1.DeleteData.Add(16); fxb7_1.DeleteData.Add(18); fxb7_1.DeleteData.Add(20); fxb7_1.DeleteData.Add(22); fxb7_1.DeleteData.Add(24);
            fxb7_1.DeleteData.Add(26); fxb7_1.DeleteData.Add(28);
            Correspondence15.Add(fxb7_1.FXBName, fxb7_1);

            //f7_2
            FXBCorre15_16 fxb7_2 = new FXBCorre15_16();
            fxb7_2.FXBName = "f7_2";
            fxb7_2.DeleteData = new List<int>();
            fxb7_2.DeleteData.Add(2); fxb7_2.DeleteData.Add(4); fxb7_2.DeleteData.Add(6); fxb7_2.DeleteData.Add(8); fxb7_2.DeleteData.Add(10); fxb7_2.DeleteData.Add(12);
            fxb7_2.DeleteData.Add(14); fxb7_2.DeleteData.Add(16); fxb7_2.DeleteData.Add(18); fxb7_2.DeleteData.Add(20); fxb7_2.DeleteData.Add(22); fxb7_2.DeleteData.Add(24);
            fxb7_2.DeleteData.Add(26); fxb7_2.DeleteData.Add(28);
            Correspondence15.Add(fxb7_2.FXBName, fxb7_2);

            //f8
            FXBCorre15_16 fxb8 = new FXBCorre15_16();
            fxb8.FXBName = "f8";
            fxb8.DeleteData = new List<int>();
            fxb8.DeleteData.Add(2); fxb8.DeleteData.Add(4); fxb8.DeleteData.Add(6); fxb8.DeleteData.Add(8); fxb8.DeleteData.Add(10); fxb8.DeleteData.Add(12);
            Correspondence15.Add(fxb8.FXBName, fxb8);

            //f9
            FXBCorre15_16 fxb9 = new FXBCorre15_16();
            fxb9.FXBName = "f9";
            fxb9.DeleteData = new List<int>();
            fxb9.DeleteData.Add(2); fxb9.DeleteData.Add(4); fxb9.DeleteData.Add(6); fxb9.DeleteData.Add(8); fxb9.DeleteData.Add(10); fxb9.DeleteData.Add(12);
            fxb9.DeleteData.Add(14); fxb9.DeleteData.Add(16); fxb9.DeleteData.Add(18); fxb9.DeleteData.Add(20); fxb9.DeleteData.Add(22); fxb9.DeleteData.Add(24);
            fxb9.DeleteData.Add(26); fxb9.DeleteData.Add(28);
            Correspondence15.Add(fxb9.FXBName, fxb9);

            //具有学校差异的工作簿数据库
            sheetschooldif_15 = new Dictionary<string, string>();
            // Only the 4-x, 6-x and 8-x sheets carry a schooldif code. SaveFXB_15 raises its first
            // number by one ("4_1" becomes "5_1"), matching the table renumbering done in
            // sheetToDBName.
            sheetschooldif_15.Add("教财分析4-1表", "4_1");
            sheetschooldif_15.Add("教财分析4-2表", "4_2");
            sheetschooldif_15.Add("教财分析4-3表", "4_3");
            sheetschooldif_15.Add("教财分析4-4表", "4_4");
            sheetschooldif_15.Add("教财分析4-5表", "4_5");
            sheetschooldif_15.Add("教财分析4-6表", "4_6");
            sheetschooldif_15.Add("教财分析4-7表", "4_7");
            sheetschooldif_15.Add("教财分析4-8表", "4_8");
            sheetschooldif_15.Add("教财分析4-9表", "4_9");
            sheetschooldif_15.Add("教财分析4-10表", "4_10");
            sheetschooldif_15.Add("教财分析4-11表", "4_11");
            sheetschooldif_15.Add("教财分析4-12表", "4_12");
            sheetschooldif_15.Add("教财分析4-13表", "4_13");
            sheetschooldif_15.Add("教财分析4-14表", "4_14");
            sheetschooldif_15.Add("教财分析6-1表", "6_1");
            sheetschooldif_15.Add("教财分析6-2表", "6_2");
            sheetschooldif_15.Add("教财分析6-3表", "6_3");
            sheetschooldif_15.Add("教财分析6-4表", "6_4");
            sheetschooldif_15.Add("教财分析6-5表", "6_5");
            sheetschooldif_15.Add("教财分析6-6表", "6_6");
            sheetschooldif_15.Add("教财分析6-7表", "6_7");
            sheetschooldif_15.Add("教财分析6-8表", "6_8");
            sheetschooldif_15.Add("教财分析6-9表", "6_9");
            sheetschooldif_15.Add("教财分析6-10表", "6_10");
            sheetschooldif_15.Add("教财分析6-11表", "6_11");
            sheetschooldif_15.Add("教财分析6-12表", "6_12");
            sheetschooldif_15.Add("教财分析6-13表", "6_13");
            sheetschooldif_15.Add("教财分析6-14表", "6_14");
            sheetschooldif_15.Add("教财分析8-1表", "8_1");
            sheetschooldif_15.Add("教财分析8-2表", "8_2");
            sheetschooldif_15.Add("教财分析8-3表", "8_3");


            // dtNotMatch is static and shared by all instances, so each construction wipes the
            // rows already collected. The column order must match the dtNotMatch.Rows.Add call in
            // GetTable_15.
            dtNotMatch.Clear();
            dtNotMatch.Columns.Clear();
            dtNotMatch.Columns.Add("sheet", typeof(string));
            dtNotMatch.Columns.Add("strdqmc", typeof(string));
            dtNotMatch.Columns.Add("information", typeof(string));
        }

        /// <summary>
        /// 导入分析表数据
        /// </summary>
        /// <param name="strExcelFileName"></param>
        /// <param name="strSheetName"></param>
        /// <returns></returns>
        private DataTable ExcelToDataTable_14(string strExcelFileName, string strSheetName)
        {
            // Returns the sheet as a DataTable, or null on an unknown sheet or any read error;
            // GetTable_15 treats null as a failed import.
            try
            {
                // A sheet without a position cannot be located in the workbook, so nothing is
                // read.
                if (!sheetnamepos_15.ContainsKey(strSheetName))
                {
                    return null;
                }
                // Reads by position only, using the index from sheetnamepos_15.
                return IxvoLia.Unity.GemBoxExcelHelper.ExportToDatatable(strExcelFileName, sheetnamepos_15[strSheetName]);                
            }
            catch (System.IO.FileNotFoundException ioex)
            {
                // FileNotFoundException derives from IOException, so this handler must come before
                // the IOException one to be reached at all.
                System.Windows.MessageBox.Show("文件未找到！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                log.Error("文件未找到", ioex);
                if (Filestreamopen != null) Filestreamopen.Close();
                return null;
            }
            catch (System.IO.IOException ioe)
            {
                // Any other IO failure, such as the workbook being held open by another program,
                // ends up here.
                System.Windows.MessageBox.Show("文件正在使用中！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                log.Error("文件正在使用中", ioe);
                return null;

            }
            catch (Exception ex)
            {
                // Every other error shows a generic message and is logged with its details.
                System.Windows.MessageBox.Show("导入上年分析表出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                if (Filestreamopen != null) Filestreamopen.Close();
                log.Error("分析表：导入上年分析表将excel转化成datatable出错！", ex);
                return null;
            }
        }

        /// <summary>
        /// 从excel文件中读取指定工作簿的数据，并写入对应的上年分析表
        /// </summary>
        /// <param name="InFilePath"></param>
        /// <param name="sheet"></param>
        /// <param name="Dqdm2"></param>
        /// <returns></returns>
        public bool GetTable_15(string InFilePath, string sheet, string Dqdm2)
        {
            // re collects everything as strings: [0] sheet name, [1] the mapped column count N,
            // then one record of N+4 items per region (name, code, level, the "2"/"3" flag later
            // matched as lsjbdm, then N values). SaveFXB_15 relies on exactly this layout.
            List<string> re = null;


            // The rules are loaded lazily from the first sheet of bbdb/setting_fxbdb.xls under the
            // application directory. On an IO or access error false is returned and mappingRules
            // stays null, so the next call tries again. Other exceptions are not caught here and
            // leave the method.
            if (mappingRules == null)
            {
                try
                {
                    mappingRules = IxvoLia.Unity.GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bbdb/setting_fxbdb.xls"), 0);
                }
                catch (System.IO.IOException dirIOEx)
                {
                    return false;
                }
                catch (System.UnauthorizedAccessException dirUnAuthEx)
                {
                    return false;
                }
            }

            try
            {
                // A sheet without a short code cannot be mapped, so it is rejected before any
                // reading.
                if (!sheetnameanddb_15.ContainsKey(sheet)) { return false; }

                string fxb = sheetnameanddb_15[sheet];

                List<int> pos = null;
                // The skip list is copied because the scan below removes items from it; working on
                // the shared list would empty it for the next sheet with the same code, such as
                // every 4-x sheet.
                if (Correspondence15.ContainsKey(fxb))
                {
                    pos = new List<int>();
                    for (int i = 0; i < Correspondence15[fxb].DeleteData.Count; i++)
                    {
                        pos.Add(Correspondence15[fxb].DeleteData[i]);
                    }
                }

                // A null result means the read failed, and the user has already been shown a
                // message.
                DataTable indt = ExcelToDataTable_14(InFilePath, sheet);
                if (indt == null)
                {
                    return false;
                }

                //通用：从'列项名称'前的1~n行获取的用以判断要导入字段的值
                //在分析表内等同'分类字段'栏位值
                string value = string.Empty;

                //通用：获取'列项名称'前行宽度，以便后续判断要导入的字段位置 
                int preRowHeight = 0;  //以上第1行，约定：先声明默认为0，再根据主数据获取
                //以上第2行，记录前序行转化为的表格值记录行
                List<int> nextColNums = new List<int>();

                //通用：按列#号的顺序前序行位置记录
                bool fetch = false; int prePos = 1;
                // Only the first row containing any "本年" cell is used. All of its "本年" cells are
                // handled in column order, and fetch stops the scan at the start of the next row.
                for (int i = 0; i < indt.Rows.Count; i++)
                {
                    if (fetch == true) break;
                    for (int c = 0; c < indt.Columns.Count; c++)
                    {
                        value = indt.Rows[i][c].ToString();
                        if (value == "本年")
                        {
                            // prePos counts the "本年" occurrences from 1. Trace for f3 (skip 2, 4,
                            // …): occurrence 1 is kept, 2 matches pos[0] and is removed, 3 is
                            // kept, and so on. Once the list is empty, every later occurrence is
                            // kept.
                            if (pos == null || pos.Count == 0)
                            {
                                nextColNums.Add(c);
                            }
                            else if (pos[0] != prePos)
                            {
                                nextColNums.Add(c);
                                prePos++;
                            }
                            else
                            {
                                pos.RemoveAt(0);
                                prePos++;
                            }

                            //前序行找到，停止后面对第1行的记录
                            fetch = true;
                        }

                    }
                }

                // Data rows start right after the row whose first cell is "甲". If there is none,
                // preRowHeight stays 0 and the header rows are treated as region rows too.
                for (int i = 0; i < indt.Rows.Count; i++)
                {
                    value = indt.Rows[i][0].ToString();
                    if (value == "甲")
                    {
                        preRowHeight = i + 1; break;
                    }
                }
                // Without any "本年" column there is nothing to import, so false is returned before
                // any region lookup or dtNotMatch entry.
                if (nextColNums.Count == 0) return false;

                re = new List<string>();
                re.Add(sheet);

                //地区名称
                string dqmc = string.Empty;

                //查询地区代码（数据库需要）
                string dq = string.Empty;

                //地区等级代码
                string dqdmlevel = "-1";

                //地区代码
                string dqdm = string.Empty;

                // Keeps only the rules for this sheet's code that name a target column; rules with
                // a blank fxb_lastyear(2016) cell are dropped.
                System.Data.DataRow[] ssFxbtable = mappingRules.Select(string.Format("fxb_table2015 = '{0}'", sheetnameanddb_15[sheet]))
                    .Where(item => !string.IsNullOrWhiteSpace(item["fxb_lastyear(2016)"].ToString())).ToArray();

                //记录列号对应关系
                Tuple<int, int>[] rmcols = new Tuple<int, int>[ssFxbtable.Length];

                //字符
                string tableCell = string.Empty;

                //规则列数
                int ccols;

                //map规则列应该存储的列
                int cmaps;

                //由于excel单元格取得是从1开始，需修改为数组的索引从0开始
                for (int i = 0; i != ssFxbtable.Length; i++)
                {
                    //单元格字符
                    System.Data.DataRow drcols = ssFxbtable[i];
                    //规则列数
                    ccols = Int32.Parse(drcols["fxb_lastyear(2016)"].ToString().Substring(1));

                    //map规则列应该存储的列
                    tableCell = drcols["fxb_2015"].ToString();
                    // Each rule becomes (target position, source position). The target is the
                    // number after the first character of fxb_lastyear(2016), for example "f3"
                    // gives 3. The source stays -1 when fxb_2015 is "-1".
                    cmaps = -1;
                    if (String.CompareOrdinal(tableCell, "-1") != 0)
                    {
                        // The source number is turned into a 1-based index into the kept "本年"
                        // columns by (n+1)/3 with integer division: "f2" gives 1, "f5" gives 2,
                        // "f8" gives 3.
                        cmaps = (((Int32.Parse(tableCell.Substring(1)) + 1) / 3));
                    }
                    rmcols[i] = new Tuple<int, int>(ccols, cmaps);
                }
                // re[1] holds N, the rule count; SaveFXB_15 reads it as the number of values per
                // region record.
                re.Add(rmcols.Length.ToString());

                //导入字段值，指导入数据源中'列项名称'后 
                string[] drc = new string[nextColNums.Count];
                // dre is sized by the rule count, and the same array is reused for every region
                // row.
                string[] dre = new string[rmcols.Length];

                // Column 0 of each data row holds the region name; rows whose name is blank are
                // skipped without a trace.
                for (int i = preRowHeight; i < indt.Rows.Count; i++)
                {
                    value = indt.Rows[i][0].ToString();
                    dqmc = value;
                    if (value != null && value.Trim().Length > 0)
                    {
                        dqdm = null;

                        // The region service is resolved again for each row; if it cannot be
                        // resolved, dqdm stays null and the row goes into dtNotMatch.
                        IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dal != null)
                        {
                            // With account code "00" any code found is accepted. Otherwise the
                            // result must start with the account's code: for "11", "1101" is
                            // accepted and "1201" is rejected, and the row is reported as
                            // unmatched.
                            if (Dqdm2 == "00")
                                dqdm = dal.SelectDQDM(value.Trim(), dq, Dqdm2);
                            else
                            {
                                string dqdmthis = dal.SelectDQDM(value.Trim(), dq, Dqdm2);
                                if (dqdmthis.ToString().StartsWith(Dqdm2))
                                {
                                    dqdm = dqdmthis;

                                }
                            }
                        }
                       


                        //如果爬取的表中地区名称找到代码，那么地区的代码记入表，否则跳过该行
                        if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0)
                        {
                            re.Add(value); re.Add(dqdm);
                            // The level comes from IDALZb and is stored as the third item of the
                            // record.
                            int tmp = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(dqdm);
                            dqdmlevel = tmp.ToString();

                            //后一个代码需要”前一个代码”
                            if (dqdmlevel == "1" || dqdmlevel == "0")
                            {
                                // Level 0 or 1 codes become dq, which is passed into the later
                                // SelectDQDM calls, so each result can depend on the rows above
                                // it.
                                dq = dqdm;
                            }

                            re.Add(dqdmlevel);

                            //“地区代码”为全国的2，其他为3
                            if (String.CompareOrdinal(value.Trim(), "全国") == 0)
                            {
                                re.Add("2");
                            }
                            else
                            {
                                re.Add("3");
                            }

                            //导入字段
                            for (int k = 0; k < nextColNums.Count; k++)
                            {
                                // Values are read only from the kept "本年" columns, in the order
                                // they were found.
                                value = indt.Rows[i][nextColNums[k]].ToString();

                                if (value == null || value.Trim().Length == 0)
                                {
                                    // A blank cell is stored as "-1", the same value used for
                                    // unmapped targets.
                                    value = "-1";
                                    drc[k] = value;
                                }
                                else
                                {
                                    // Thousands separators are dropped, so "1,234.5" becomes
                                    // "1234.5"; ToSqlValue later parses it as a number.
                                    value = value.Replace(",", "");
                                    drc[k] = value;
                                }

                            }

                            // Places each value at its target position. For example, rule (3, 2)
                            // sets dre[2] from drc[1], the second kept "本年" column, and rule (4,
                            // -1) sets dre[3] to "-1".
                            foreach (var item in rmcols)
                            {
                                if (item.Item2 == -1)
                                {
                                    dre[item.Item1 - 1] = "-1";
                                }
                                else
                                {
                                    dre[item.Item1 - 1] = drc[item.Item2 - 1];
                                }
                            }
                            re.AddRange(dre);



                            // Reports the region as packed; it has not been saved yet at this
                            // point.
                            if (UpdateTip != null)
                            {
                                UpdateTip(sheet + "—地区名称—" + dqmc + "导入成功");
                            }

                            // Cleared so that the next row's lookup starts without a code.
                            dqdm = null;
                        }
                        else
                        {
                            //记录是哪一地区代码对比不了
                            dtNotMatch.Rows.Add(sheet, value.Trim(), "地区名称不匹配");
                        }

                    }
                }
                //除4、7、8类表外，补充全国和中央的空数据行
                string xb = sheetToDBName(sheet);
                // Checks the derived table name, not the sheet code. Tracing sheetToDBName, the
                // codes f3, f6, f7_1 and f7_2 give names starting with f4, f7 and f8, so only
                // those sheets skip the padding. Every other sheet gets placeholder records for 全国
                // and 中央.
                if (!xb.StartsWith("f4") && !xb.StartsWith("f7") && !xb.StartsWith("f8"))
                {
                    string[] ad = { "全国", "中央" };
                    foreach (var a in ad)
                    {
                        re.Add(a); re.Add("00"); re.Add("-1");
                        // Each placeholder has code "00", level "-1", a flag from DqmcToLsjbdm and
                        // N values of "-1", so it keeps the N+4 record layout.
                        re.Add(LastYearTableImporter.DqmcToLsjbdm(a));
                        for (int i = 0; i < rmcols.Length; i++)
                        {
                            re.Add("-1");
                        }
                    }

                }

                // A failed save returns false, and the report callback has already run for the
                // rows that were packed.
                if (!SaveFXB_15(re, sheet))
                {
                    return false;
                }
                re.Clear();

                return true;

            }
            catch (Exception e)
            {

                // Any exception during packing or saving is logged and returns false, so a save
                // failure and a read failure look the same to the caller.
                log.Error("导入分析表出错！", e);

                return false;

            }


        }

        /// <summary>
        /// Derives the table name from the short code. A code whose digit is 3 or more moves up by
        /// one and keeps its suffix: "f1x1" gives "f1x1_lastyear", "f3" gives "f4_lastyear", "f5_1"
        /// gives "f6_1_lastyear" and "f9" gives "f10_lastyear".
        /// </summary>
        private string sheetToDBName(string sheet)
        {
            string d = sheetnameanddb_15[sheet];
            // The digit at index 1 decides the shift; every code in sheetnameanddb_15 has a single
            // digit there.
            if (Convert.ToInt32(sheetnameanddb_15[sheet].Substring(1, 1)) >= 3)
            {
                // Substring(2, 2) keeps a two-character suffix such as "_1", which fits the
                // four-character codes f5_1, f5_2, f7_1 and f7_2.
                if (sheetnameanddb_15[sheet].Length > 2)
                    d = "f" + (Convert.ToInt32(sheetnameanddb_15[sheet].Substring(1, 1)) + 1) + sheetnameanddb_15[sheet].Substring(2, 2);
                else
                    d = "f" + (Convert.ToInt32(sheetnameanddb_15[sheet].Substring(1, 1)) + 1);

            }
            return d + "_lastyear";
        }

        /// <summary>
        /// 将单元格值转换为SQL中的值，数字原样写入，其他按字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlValue(string value)
        {
            // Float style with the invariant culture accepts a sign, a decimal point and an
            // exponent but no thousands separators: "1234.50" stays "1234.50", "1e3" becomes
            // "1000" and "1,234" is quoted as text.
            decimal number;
            if (decimal.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Non-numeric text is quoted with its single quotes doubled, so "O'Neil" becomes
            // 'O''Neil'; a null value becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }


        /// <summary>
        /// 写入分析表
        /// </summary>
        /// <param name="re"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        private bool SaveFXB_15(List<string> re, string sheet)
        {
            // Splits re into records and checks each region for an existing row. Missing regions
            // are gathered for one batch insert, and existing regions get one UPDATE statement
            // each.
            try
            {
                string fxbname = string.Empty;
                string schooldif = "-1";
                //将字符串写入分析表数据库，不存在的插入，已存在的更新
                if (sheetnameanddb_15.ContainsKey(sheet))
                {
                    fxbname = sheetToDBName(sheet);
                }
                else
                {
                    return false;
                }

                // With no region records, re holds only the sheet name and the count, so nothing
                // is written and true is returned.
                if (re.Count > 5)
                {
                    // Despite its name, level is N from re[1], the number of values per record.
                    int level = int.Parse(re[1]);

                    //sheet和对应地区对应机构类型是唯一的
                    int curpos = 3;
                    //创建字符串数组
                    List<string> updatecmdtext = new List<string>();
                    List<string> insertcmdtext = new List<string>();
                    string cmdWithCulumn = string.Empty;
                    int begin = 0;
                    bool isexist = false;
                    // i points at each record's code, one item after its name. The stride is N+4:
                    // with N = 3, records start at indexes 2, 9, … and i takes 3, 10, …
                    for (int i = curpos; i < re.Count; i = i + level + Nnum)
                    {
                        IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                        if (dal != null)
                        {
                            if (sheetschooldif_15.ContainsKey(sheet))
                            {
                                // Applies the same shift as the table name: "4_1" becomes "5_1"
                                // and "6_14" becomes "7_14". The shifted value stays in schooldif
                                // for the WHERE clause and the insert call.
                                schooldif = sheetschooldif_15[sheet];
                                string[] difcode = schooldif.Split('_');
                                difcode[0] = (Convert.ToInt32(difcode[0]) + 1).ToString();
                                schooldif = difcode[0] + "_" + difcode[1];
                                isexist = dal.CountDqdmAndSchooldifAndLsjbdm(fxbname, re[i], schooldif, re[i + 2]);

                            }
                            else
                            {
                                // Sheets without a schooldif code are matched on region code and
                                // the lsjbdm flag only.
                                isexist = dal.CountDQDMAndLsjbdm(fxbname, re[i], re[i + 2]);
                            }
                        }
                        // A new region copies its whole record, from its name at i-1 through its N
                        // values, into the flat insert list.
                        if (!isexist)
                        {
                            for (int k = 0; k < level + Nnum; k++)
                            {
                                insertcmdtext.Add(re[i - 1 + k]);
                            }
                        }
                        else
                        {

                            #region 查询 根据数据 建立update语句
                            // Builds one statement per existing region. For example, with N = 3
                            // and code "11": UPDATE f1_lastyear SET  f01 = 10 , f02 = -1 , f03 = 5
                            // where dqdm='11' and lsjbdm = 3.
                            cmdWithCulumn = string.Format("UPDATE {0} SET ", fxbname);
                            begin = 0; //f字母后开始
                            string f = string.Empty;
                            for (int j = 1; j <= level; j++)
                            {
                                // Column names are padded to two digits: j = 1 gives f01 and j =
                                // 12 gives f12. begin is 0, so numbering starts at f01.
                                if (begin + j < 10)
                                {
                                    f = "f0" + (begin + j);
                                }
                                else
                                {
                                    f = "f" + (begin + j);
                                }
                                // The j-th value of the record sits at i+j+2, because i is the
                                // code and the level and flag come before the values.
                                cmdWithCulumn += string.Format(" {0} = {1} ", f, ToSqlValue(re[i + j + Nnum - 2]));
                                if (j < level)
                                {
                                    cmdWithCulumn += ",";
                                }
                            }
                            // schooldif is still "-1" for sheets without a code, so their rows are
                            // matched by region and flag only.
                            if (schooldif == "-1")
                                cmdWithCulumn += string.Format("where dqdm='{0}'", re[i].Replace("'", "''"));
                            else
                                cmdWithCulumn += string.Format("where dqdm='{0}' and schooldif='{1}'", re[i].Replace("'", "''"), schooldif);
                            // The flag is written unquoted, since it is either "2"/"3" or the
                            // value from DqmcToLsjbdm.
                            cmdWithCulumn += string.Format(" and lsjbdm = {0}", re[i + 2]);
                            if (cmdWithCulumn != string.Empty)
                            {
                                updatecmdtext.Add(cmdWithCulumn);
                            }
                            #endregion
                        }

                    }
                    // All new regions are handed over in a single call, together with the record
                    // shape (Nnum leading fields and level values), the schooldif code and the
                    // starting column offset.
                    if (insertcmdtext.Count != 0)
                    {
                        IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                        if (dal != null)
                        {
                            dal.InsertAllLastYear(fxbname, insertcmdtext, Nnum, level, schooldif, begin);
                        }

                    }
                    if (updatecmdtext.Count != 0)
                    {
                        IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                        if (dal != null)
                        {
                            // Updates run one statement at a time, and each goes straight to the
                            // data layer.
                            for (int i = 0; i < updatecmdtext.Count; i++)
                            {
                                cmdWithCulumn = updatecmdtext[i];
                                dal.Update(cmdWithCulumn);
                            }
                        }
                    }

                }
                // true is also returned when the record guard above skipped all writing.
                return true;
            }
            catch (Exception ex)
            {

                // A failure while checking or writing is only logged, and false is handed back to
                // GetTable_15.
                log.Error("文件选择错误！", ex);
                return false;
            }
        }

        /// <summary>
        /// 记录未匹配的地区名称
        /// </summary>
        public static DataTable dtNotMatch = new DataTable();
     
    }
}
