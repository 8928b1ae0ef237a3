/*
 * Reads the 上年 (prior-year) columns from an Excel workbook of 44 named analysis sheets and writes
 * them, one region per row, into database tables whose names end in _lastyear. The constructor
 * fills the lookup tables that every other method reads. ImportSheet loads one sheet through
 * ExcelToDataTable_14, picks the columns to keep, resolves each row's region code and packs the
 * results into one flat string list. It hands that list to SaveFXB_14, which batch-inserts regions
 * not yet stored and issues one UPDATE per region already present. Rows whose region cannot be
 * resolved go to the static dtNotMatch table, which all instances share and every constructor call
 * empties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.DataAccess.Fxbinfor;
using System.IO;
using log4net;
using IxvoLia.Unity;

namespace IxvoLia.View.FxbReport
{
    /// <summary>
    /// Holds per-sheet configuration built once in the constructor. ImportSheet is the public entry
    /// point; it is called once per sheet name and returns false on any failure instead of
    /// throwing.
    /// </summary>
    public class LastYearTableImporter
    {
        /// <summary>
        /// Optional progress callback, invoked with a status message after each region row is
        /// accepted; it is skipped when null.
        /// </summary>
        public Action<string> UpdateTip;
        private ILog log = LogManager.GetLogger(typeof(LastYearTableImporter));
        /// <summary>
        /// Keyed by table prefix (such as "f5"). Each value lists the 1-based ordinals of 上年
        /// columns that ImportSheet must skip.
        /// </summary>
        private Dictionary<string, FXBCorre15_16> Correspondence16;
        /// <summary>
        /// Maps sheets that share one table (the 5-x, 7-x and 9-x groups) to the schooldif value
        /// that tells their rows apart inside that table.
        /// </summary>
        private Dictionary<string, string> sheetschooldif;
        /// <summary>
        /// Static, so unmatched-region rows from every instance collect in one table until the next
        /// constructor call clears it.
        /// </summary>
        public static DataTable dtNotMatch = new DataTable();
        /// <summary>
        /// Worksheet position passed to GemBoxExcelHelper for each sheet name; a sheet missing here
        /// makes ExcelToDataTable_14 return null.
        /// </summary>
        public Dictionary<string, int> sheetnamepos_16;
        public List<string> sheetname_16;
        /// <summary>
        /// Sheet name to table prefix; SaveFXB_14 appends "_lastyear" to build the target table
        /// name.
        /// </summary>
        public Dictionary<string, string> sheetnameanddb_16;
        private FileStream Filestreamopen;
        /// <summary>
        /// Count of the fixed fields that open each region record in the flat list: name, region
        /// code, level and lsjbdm. Values follow them, so one record spans Nnum plus the number of
        /// kept columns.
        /// </summary>
        private int Nnum = 4;

        public LastYearTableImporter()
        {
            #region 表间对应关系

            // All 44 sheet names in workbook order. The two dictionaries below use the same keys.
            sheetname_16 = new List<string>();
            sheetname_16.Add("教财分析1表");
            sheetname_16.Add("教财分析1续1表");
            sheetname_16.Add("教财分析1续2表");
            sheetname_16.Add("教财分析2-1表");
            sheetname_16.Add("教财分析2-2表");
            sheetname_16.Add("教财分析3-1表");
            sheetname_16.Add("教财分析3-2表");
            sheetname_16.Add("教财分析4表");
            sheetname_16.Add("教财分析5-1表");
            sheetname_16.Add("教财分析5-2表");
            sheetname_16.Add("教财分析5-3表");
            sheetname_16.Add("教财分析5-4表");
            sheetname_16.Add("教财分析5-5表");
            sheetname_16.Add("教财分析5-6表");
            sheetname_16.Add("教财分析5-7表");
            sheetname_16.Add("教财分析5-8表");
            sheetname_16.Add("教财分析5-9表");
            sheetname_16.Add("教财分析5-10表");
            sheetname_16.Add("教财分析5-11表");
            sheetname_16.Add("教财分析5-12表");
            sheetname_16.Add("教财分析5-13表");
            sheetname_16.Add("教财分析5-14表");
            sheetname_16.Add("教财分析6-1表");
            sheetname_16.Add("教财分析6-2表");
            sheetname_16.Add("教财分析7-1表");
            sheetname_16.Add("教财分析7-2表");
            sheetname_16.Add("教财分析7-3表");
            sheetname_16.Add("教财分析7-4表");
            sheetname_16.Add("教财分析7-5表");
            sheetname_16.Add("教财分析7-6表");
            sheetname_16.Add("教财分析7-7表");
            sheetname_16.Add("教财分析7-8表");
            sheetname_16.Add("教财分析7-9表");
            sheetname_16.Add("教财分析7-10表");
            sheetname_16.Add("教财分析7-11表");
            sheetname_16.Add("教财分析7-12表");
            sheetname_16.Add("教财分析7-13表");
            sheetname_16.Add("教财分析7-14表");
            sheetname_16.Add("教财分析8-1表");
            sheetname_16.Add("教财分析8-2表");
            sheetname_16.Add("教财分析9-1表");
            sheetname_16.Add("教财分析9-2表");
            sheetname_16.Add("教财分析9-3表");
            sheetname_16.Add("教财分析10表");

            // Positions are not contiguous. For example, 2-1 is read from worksheet 3 and 2-2 from
            // worksheet 5, so this class never reads the worksheets in between.
            sheetnamepos_16 = new Dictionary<string, int>();
            sheetnamepos_16.Add("教财分析1表", 0);
            sheetnamepos_16.Add("教财分析1续1表", 1);
            sheetnamepos_16.Add("教财分析1续2表", 2);
            sheetnamepos_16.Add("教财分析2-1表", 3);
            sheetnamepos_16.Add("教财分析2-2表", 5);
            sheetnamepos_16.Add("教财分析3-1表", 7);
            sheetnamepos_16.Add("教财分析3-2表", 9);
            sheetnamepos_16.Add("教财分析4表", 11);
            sheetnamepos_16.Add("教财分析5-1表", 13);
            sheetnamepos_16.Add("教财分析5-2表", 14);
            sheetnamepos_16.Add("教财分析5-3表", 15);
            sheetnamepos_16.Add("教财分析5-4表", 16);
            sheetnamepos_16.Add("教财分析5-5表", 17);
            sheetnamepos_16.Add("教财分析5-6表", 18);
            sheetnamepos_16.Add("教财分析5-7表", 19);
            sheetnamepos_16.Add("教财分析5-8表", 20);
            sheetnamepos_16.Add("教财分析5-9表", 21);
            sheetnamepos_16.Add("教财分析5-10表", 22);
            sheetnamepos_16.Add("教财分析5-11表", 23);
            sheetnamepos_16.Add("教财分析5-12表", 24);
            sheetnamepos_16.Add("教财分析5-13表", 25);
            sheetnamepos_16.Add("教财分析5-14表", 26);
            sheetnamepos_16.Add("教财分析6-1表", 41);
            sheetnamepos_16.Add("教财分析6-2表", 43);
            sheetnamepos_16.Add("教财分析7-1表", 45);
            sheetnamepos_16.Add("教财分析7-2表", 46);
            sheetnamepos_16.Add("教财分析7-3表", 47);
            sheetnamepos_16.Add("教财分析7-4表", 48);
            sheetnamepos_16.Add("教财分析7-5表", 49);
            sheetnamepos_16.Add("教财分析7-6表", 50);
            sheetnamepos_16.Add("教财分析7-7表", 51);
            sheetnamepos_16.Add("教财分析7-8表", 52);
            sheetnamepos_16.Add("教财分析7-9表", 53);
            sheetnamepos_16.Add("教财分析7-10表", 54);
            sheetnamepos_16.Add("教财分析7-11表", 55);
            sheetnamepos_16.Add("教财分析7-12表", 56);
            sheetnamepos_16.Add("教财分析7-13表", 57);
            sheetnamepos_16.Add("教财分析7-14表", 58);
            sheetnamepos_16.Add("教财分析8-1表", 73);
            sheetnamepos_16.Add("教财分析8-2表", 75);
            sheetnamepos_16.Add("教财分析9-1表", 77);
            sheetnamepos_16.Add("教财分析9-2表", 78);
            sheetnamepos_16.Add("教财分析9-3表", 79);
            sheetnamepos_16.Add("教财分析10表", 83);
            
            // Several sheets map to one prefix: fourteen sheets go to f5, fourteen to f7 and three
            // to f9. Their rows are told apart only by the sheetschooldif value.
            sheetnameanddb_16 = new Dictionary<string, string>();
            sheetnameanddb_16.Add("教财分析1表", "f1");
            sheetnameanddb_16.Add("教财分析1续1表", "f1x1");
            sheetnameanddb_16.Add("教财分析1续2表", "f1x2");
            sheetnameanddb_16.Add("教财分析2-1表", "f2_1");
            sheetnameanddb_16.Add("教财分析2-2表", "f2_2");
            sheetnameanddb_16.Add("教财分析3-1表", "f3_1");
            sheetnameanddb_16.Add("教财分析3-2表", "f3_2");
            sheetnameanddb_16.Add("教财分析4表", "f4");
            sheetnameanddb_16.Add("教财分析5-1表", "f5");
            sheetnameanddb_16.Add("教财分析5-2表", "f5");
            sheetnameanddb_16.Add("教财分析5-3表", "f5");
            sheetnameanddb_16.Add("教财分析5-4表", "f5");
            sheetnameanddb_16.Add("教财分析5-5表", "f5");
            sheetnameanddb_16.Add("教财分析5-6表", "f5");
            sheetnameanddb_16.Add("教财分析5-7表", "f5");
            sheetnameanddb_16.Add("教财分析5-8表", "f5");
            sheetnameanddb_16.Add("教财分析5-9表", "f5");
            sheetnameanddb_16.Add("教财分析5-10表", "f5");
            sheetnameanddb_16.Add("教财分析5-11表", "f5");
            sheetnameanddb_16.Add("教财分析5-12表", "f5");
            sheetnameanddb_16.Add("教财分析5-13表", "f5");
            sheetnameanddb_16.Add("教财分析5-14表", "f5");
            sheetnameanddb_16.Add("教财分析6-1表", "f6_1");
            sheetnameanddb_16.Add("教财分析6-2表", "f6_2");
            sheetnameanddb_16.Add("教财分析7-1表", "f7");
            sheetnameanddb_16.Add("教财分析7-2表", "f7");
            sheetnameanddb_16.Add("教财分析7-3表", "f7");
            sheetnameanddb_16.Add("教财分析7-4表", "f7");
            sheetnameanddb_16.Add("教财分析7-5表", "f7");
            sheetnameanddb_16.Add("教财分析7-6表", "f7");
            sheetnameanddb_16.Add("教财分析7-7表", "f7");
            sheetnameanddb_16.Add("教财分析7-8表", "f7");
            sheetnameanddb_16.Add("教财分析7-9表", "f7");
            sheetnameanddb_16.Add("教财分析7-10表", "f7");
            sheetnameanddb_16.Add("教财分析7-11表", "f7");
            sheetnameanddb_16.Add("教财分析7-12表", "f7");
            sheetnameanddb_16.Add("教财分析7-13表", "f7");
            sheetnameanddb_16.Add("教财分析7-14表", "f7");
            sheetnameanddb_16.Add("教财分析8-1表", "f8_1");
            sheetnameanddb_16.Add("教财分析8-2表", "f8_2");
            sheetnameanddb_16.Add("教财分析9-1表", "f9");
            sheetnameanddb_16.Add("教财分析9-2表", "f9");
            sheetnameanddb_16.Add("教财分析9-3表", "f9");
            sheetnameanddb_16.Add("教财分析10表", "f10");

            // Only the prefixes f4, f5, f6_1, f6_2, f7, f8_1, f8_2, f9 and f10 get an entry.
            // Sheets for f1, f1x1, f1x2, f2_x and f3_x keep every 上年 column.
            Correspondence16 = new Dictionary<string, FXBCorre15_16>();
            FXBCorre15_16 fcd_4 = new FXBCorre15_16();
            fcd_4.FXBName = "f4";
            // Ordinals must be ascending. ImportSheet compares only the first remaining entry with
            // the running count and removes it on a hit. With {2,4,...,12}, the 1st, 3rd, 5th and
            // other odd occurrences of 上年 are kept.
            fcd_4.DeleteData = new List<int>();
            fcd_4.DeleteData.Add(2);
            fcd_4.DeleteData.Add(4);
            fcd_4.DeleteData.Add(6);
            fcd_4.DeleteData.Add(8);
            fcd_4.DeleteData.Add(10);
            fcd_4.DeleteData.Add(12);
            Correspondence16.Add(fcd_4.FXBName, fcd_4);

            FXBCorre15_16 fcd_5 = new FXBCorre15_16();
            fcd_5.FXBName = "f5";
            fcd_5.DeleteData = new List<int>();
            fcd_5.DeleteData.Add(2);
            fcd_5.DeleteData.Add(4);
            fcd_5.DeleteData.Add(6);
            fcd_5.DeleteData.Add(8);
            fcd_5.DeleteData.Add(10);
            fcd_5.DeleteData.Add(12);
            fcd_5.DeleteData.Add(14);
            fcd_5.DeleteData.Add(16);
            fcd_5.DeleteData.Add(18);
            fcd_5.DeleteData.Add(20);
            fcd_5.DeleteData.Add(22);
            fcd_5.DeleteData.Add(24);
            fcd_5.DeleteData.Add(26);
            fcd_5.DeleteData.Add(28);
            fcd_5.DeleteData.Add(30);
            Correspondence16.Add(fcd_5.FXBName, fcd_5);

            FXBCorre15_16 fcd_6_1 = new FXBCorre15_16();
            fcd_6_1.FXBName = "f6_1";
            fcd_6_1.DeleteData = new List<int>();
            fcd_6_1.DeleteData.Add(2);
            fcd_6_1.DeleteData.Add(4);
            fcd_6_1.DeleteData.Add(6);
            fcd_6_1.DeleteData.Add(8);
            fcd_6_1.DeleteData.Add(10);
            fcd_6_1.DeleteData.Add(12);
            fcd_6_1.DeleteData.Add(14);
            fcd_6_1.DeleteData.Add(16);
            fcd_6_1.DeleteData.Add(18);
            fcd_6_1.DeleteData.Add(20);
            fcd_6_1.DeleteData.Add(22);
            fcd_6_1.DeleteData.Add(24);
            fcd_6_1.DeleteData.Add(26);
            fcd_6_1.DeleteData.Add(28);
            Correspondence16.Add(fcd_6_1.FXBName, fcd_6_1);

            FXBCorre15_16 fcd_6_2 = new FXBCorre15_16();
            fcd_6_2.FXBName = "f6_2";
            fcd_6_2.DeleteData = new List<int>();
            fcd_6_2.DeleteData.Add(2);
            fcd_6_2.DeleteData.Add(4);
            fcd_6_2.DeleteData.Add(6);
            fcd_6_2.DeleteData.Add(8);
            fcd_6_2.DeleteData.Add(10);
            fcd_6_2.DeleteData.Add(12);
            fcd_6_2.DeleteData.Add(14);
            fcd_6_2.DeleteData.Add(16);
            fcd_6_2.DeleteData.Add(18);
            fcd_6_2.DeleteData.Add(20);
            fcd_6_2.DeleteData.Add(22);
            fcd_6_2.DeleteData.Add(24);
            fcd_6_2.DeleteData.Add(26);
            fcd_6_2.DeleteData.Add(28);
            Correspondence16.Add(fcd_6_2.FXBName, fcd_6_2);

            FXBCorre15_16 fcd_7 = new FXBCorre15_16();
            fcd_7.FXBName = "f7";
            fcd_7.DeleteData = new List<int>();
            fcd_7.DeleteData.Add(2);
            fcd_7.DeleteData.Add(4);
            fcd_7.DeleteData.Add(6);
            fcd_7.DeleteData.Add(8);
            fcd_7.DeleteData.Add(10);
            fcd_7.DeleteData.Add(12);
            fcd_7.DeleteData.Add(14);
            fcd_7.DeleteData.Add(16);
            fcd_7.DeleteData.Add(18);
            fcd_7.DeleteData.Add(20);
            fcd_7.DeleteData.Add(22);
            fcd_7.DeleteData.Add(24);
            fcd_7.DeleteData.Add(26);
            fcd_7.DeleteData.Add(28);
            fcd_7.DeleteData.Add(30);
            Correspondence16.Add(fcd_7.FXBName, fcd_7);

            FXBCorre15_16 fcd_8_1 = new FXBCorre15_16();
            fcd_8_1.FXBName = "f8_1";
            fcd_8_1.DeleteData = new List<int>();
            fcd_8_1.DeleteData.Add(2);
            fcd_8_1.DeleteData.Add(4);
            fcd_8_1.DeleteData.Add(6);
            fcd_8_1.DeleteData.Add(8);
            fcd_8_1.DeleteData.Add(10);
            fcd_8_1.DeleteData.Add(12);
            fcd_8_1.DeleteData.Add(14);
            fcd_8_1.DeleteData.Add(16);
            fcd_8_1.DeleteData.Add(18);
            fcd_8_1.DeleteData.Add(20);
            fcd_8_1.DeleteData.Add(22);
            fcd_8_1.DeleteData.Add(24);
            fcd_8_1.DeleteData.Add(26);
            fcd_8_1.DeleteData.Add(28);
            Correspondence16.Add(fcd_8_1.FXBName, fcd_8_1);

            FXBCorre15_16 fcd_8_2 = new FXBCorre15_16();
            fcd_8_2.FXBName = "f8_2";
            fcd_8_2.DeleteData = new List<int>();
            fcd_8_2.DeleteData.Add(2);
            fcd_8_2.DeleteData.Add(4);
            fcd_8_2.DeleteData.Add(6);
            fcd_8_2.DeleteData.Add(8);
            fcd_8_2.DeleteData.Add(10);
            fcd_8_2.DeleteData.Add(12);
            fcd_8_2.DeleteData.Add(14);
            fcd_8_2.DeleteData.Add(16);
            fcd_8_2.DeleteData.Add(18);
            fcd_8_2.DeleteData.Add(20);
            fcd_8_2.DeleteData.Add(22);
            fcd_8_2.DeleteData.Add(24);
            fcd_8_2.DeleteData.Add(26);
            fcd_8_2.DeleteData.Add(28);
            Correspondence16.Add(fcd_8_2.FXBName, fcd_8_2);

            FXBCorre15_16 fcd_9 = new FXBCorre15_16();
            fcd_9.FXBName = "f9";
            fcd_9.DeleteData = new List<int>();
            fcd_9.DeleteData.Add(2);
            fcd_9.DeleteData.Add(4);
            fcd_9.DeleteData.Add(6);
            fcd_9.DeleteData.Add(8);
            fcd_9.DeleteData.Add(10);
            fcd_9.DeleteData.Add(12);
            Correspondence16.Add(fcd_9.FXBName, fcd_9);

            FXBCorre15_16 fcd_10 = new FXBCorre15_16();
            fcd_10.FXBName = "f10";
            fcd_10.DeleteData = new List<int>();
            fcd_10.DeleteData.Add(2);
            fcd_10.DeleteData.Add(4);
            fcd_10.DeleteData.Add(6);
            fcd_10.DeleteData.Add(8);
            fcd_10.DeleteData.Add(10);
            fcd_10.DeleteData.Add(12);
            fcd_10.DeleteData.Add(14);
            fcd_10.DeleteData.Add(16);
            fcd_10.DeleteData.Add(18);
            fcd_10.DeleteData.Add(20);
            fcd_10.DeleteData.Add(22);
            fcd_10.DeleteData.Add(24);
            fcd_10.DeleteData.Add(26);
            fcd_10.DeleteData.Add(28);
            Correspondence16.Add(fcd_10.FXBName, fcd_10);

            // Sheets missing from this map keep strschooldif at "-1" in SaveFXB_14. Their
            // existence check and WHERE clause then use only dqdm and lsjbdm.
            sheetschooldif = new Dictionary<string, string>();
            sheetschooldif.Add("教财分析5-1表", "5_1");
            sheetschooldif.Add("教财分析5-2表", "5_2");
            sheetschooldif.Add("教财分析5-3表", "5_3");
            sheetschooldif.Add("教财分析5-4表", "5_4");
            sheetschooldif.Add("教财分析5-5表", "5_5");
            sheetschooldif.Add("教财分析5-6表", "5_6");
            sheetschooldif.Add("教财分析5-7表", "5_7");
            sheetschooldif.Add("教财分析5-8表", "5_8");
            sheetschooldif.Add("教财分析5-9表", "5_9");
            sheetschooldif.Add("教财分析5-10表", "5_10");
            sheetschooldif.Add("教财分析5-11表", "5_11");
            sheetschooldif.Add("教财分析5-12表", "5_12");
            sheetschooldif.Add("教财分析5-13表", "5_13");
            sheetschooldif.Add("教财分析5-14表", "5_14");

            sheetschooldif.Add("教财分析7-1表", "7_1");
            sheetschooldif.Add("教财分析7-2表", "7_2");
            sheetschooldif.Add("教财分析7-3表", "7_3");
            sheetschooldif.Add("教财分析7-4表", "7_4");
            sheetschooldif.Add("教财分析7-5表", "7_5");
            sheetschooldif.Add("教财分析7-6表", "7_6");
            sheetschooldif.Add("教财分析7-7表", "7_7");
            sheetschooldif.Add("教财分析7-8表", "7_8");
            sheetschooldif.Add("教财分析7-9表", "7_9");
            sheetschooldif.Add("教财分析7-10表", "7_10");
            sheetschooldif.Add("教财分析7-11表", "7_11");
            sheetschooldif.Add("教财分析7-12表", "7_12");
            sheetschooldif.Add("教财分析7-13表", "7_13");
            sheetschooldif.Add("教财分析7-14表", "7_14");

            sheetschooldif.Add("教财分析9-1表", "9_1");
            sheetschooldif.Add("教财分析9-2表", "9_2");
            sheetschooldif.Add("教财分析9-3表", "9_3");

            // Clearing the rows and rebuilding the columns makes repeated construction leave a
            // fresh three-column table: sheet, region name, message.
            dtNotMatch.Clear();
            dtNotMatch.Columns.Clear();
            dtNotMatch.Columns.Add("sheet", typeof(string));
            dtNotMatch.Columns.Add("strdqmc", typeof(string));
            dtNotMatch.Columns.Add("information", typeof(string));
            #endregion
        }

        /// <summary>
        /// 将表转换为DataTable;
        /// </summary>
        /// <param name="strExcelFileName">文件地址</param>
        /// <param name="strSheetName">表名</param>
        /// <returns>DataTable对象</returns>
        private DataTable ExcelToDataTable_14(string strExcelFileName, string strSheetName)
        {
            // Every failure path returns null instead of throwing, and ImportSheet turns a null
            // into false.
            try
            {
                // Sheet names without a configured worksheet position yield null without opening
                // the file.
                if (sheetnamepos_16.ContainsKey(strSheetName))
                {
                    return GemBoxExcelHelper.ExportToDatatable(strExcelFileName, sheetnamepos_16[strSheetName]);
                }
                else
                {
                    return null;
                }
            }
            catch (FileNotFoundException excep)
            {
                // This catch must come before the IOException one, because FileNotFoundException
                // derives from IOException and would otherwise get the "file in use" message.
                MessageBox.Show("文件未找到！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件未找到", excep);
                if (Filestreamopen != null) { Filestreamopen.Close(); }
                return null;
            }
            catch (IOException ex)
            {
                // Any other IOException, such as a file locked by another program, is reported as
                // "in use".
                MessageBox.Show("文件正在使用中！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件正在使用中", ex);
                return null;
            }
            catch (Exception exp)
            {
                // Any remaining error is shown to the user and logged with the sheet-conversion
                // context.
                MessageBox.Show("导入上年分析表出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                if (Filestreamopen != null) { Filestreamopen.Close(); }
                log.Error("分析表：导入上年分析表将excel转化成datatable出错！", exp);
                return null;
            }
        }

        /// <summary>
        /// 导入分析表的数据
        /// </summary>
        /// <param name="InFilePath">分析表的路径</param>
        /// <param name="sheet">分析表的表单名</param>
        /// <returns>true成功将分析表的数据导入到数据库中；false失败</returns>
        public bool ImportSheet(string InFilePath, string sheet, string Dqdm2)
        {
            try
            {
                #region 定义变量
                // An unknown sheet name fails before the file is read.
                if (!sheetnameanddb_16.ContainsKey(sheet))
                {
                    return false;
                }
                string FXBTableName = sheetnameanddb_16[sheet];
                List<int> deletedata = null;
                // The DeleteData list is copied because the scan below removes entries from it
                // with RemoveAt. Working on the shared list would make a second import of a table
                // with the same prefix skip the wrong columns.
                if (Correspondence16.ContainsKey(FXBTableName))
                {
                    deletedata = new List<int>();
                    for (int i = 0; i < Correspondence16[FXBTableName].DeleteData.Count; i++)
                    {
                        deletedata.Add(Correspondence16[FXBTableName].DeleteData[i]);
                    }
                }
                // Null here covers an unknown sheet position and any read error, already reported
                // by ExcelToDataTable_14.
                DataTable readDatatableExcel = ExcelToDataTable_14(InFilePath, sheet);
                if (readDatatableExcel == null)
                {
                    return false;
                }

                // strdqdm carries the most recent region code whose level is 0 or 1. It is passed
                // to SelectDQDM as context for the rows that follow.
                string str = string.Empty, strdqdm = string.Empty;


                // Flat result list: re[0] is the sheet name and re[1] the kept-column count,
                // followed by one record per matched row, as laid out by Nnum.
                List<string> re = new List<string>();

                re.Add(sheet);

                int rowreadexcelfun = 0; //开始读取数据的行
                List<int> datalist = new List<int>();
                int sumyear = 0;
                bool foundYearRow = false;
                // Finds the first row holding any 上年 cell. The flag is checked only at the top of
                // the outer loop, so every 上年 cell in that row is processed before the loop stops.
                for (int i = 0; i < readDatatableExcel.Rows.Count; i++)
                {
                    if (foundYearRow)
                    {
                        break;
                    }
                    for (int j = 0; j < readDatatableExcel.Columns.Count; j++)
                    {
                        str = readDatatableExcel.Rows[i][j].ToString();
                        // With skip ordinals present, sumyear counts the 上年 cells seen so far.
                        // When the next ordinal equals sumyear+1, that column is dropped and the
                        // ordinal consumed. For example, with {2,4}, the 1st cell is kept, the 2nd
                        // dropped, the 3rd kept and the 4th dropped.
                        if (str == "上年")
                        {
                            // Once the copied list is exhausted, every later 上年 column is kept.
                            if (deletedata == null || deletedata.Count == 0)
                            {
                                datalist.Add(j);
                            }
                            else if (deletedata[0] != (sumyear + 1))
                            {
                                datalist.Add(j);
                                sumyear = sumyear + 1;
                            }
                            else
                            {
                                // Removing the matched ordinal exposes the next one for comparison
                                // with the following 上年 cell.
                                deletedata.RemoveAt(0);
                                sumyear = sumyear + 1;
                            }
                            foundYearRow = true;
                        }
                    }
                }

                // Data rows start just after the row whose first cell is 甲. If no such row exists,
                // rowreadexcelfun stays 0 and scanning starts at the first row.
                for (int i = 0; i < readDatatableExcel.Rows.Count; i++)
                {
                    str = readDatatableExcel.Rows[i][0].ToString();
                    if (str == "甲")
                    {
                        rowreadexcelfun = i + 1;
                        break;
                    }
                }
                // A sheet with no kept 上年 column imports nothing and reports failure.
                if (datalist.Count == 0)
                {
                    return false;
                }
                // SaveFXB_14 parses this count to learn each record's length and the number of
                // value columns to update.
                re.Add(datalist.Count.ToString());
                string tempDqdm = string.Empty;
                string strtemp = string.Empty;
                string TmpLevelSecStr = "-1";
                #endregion

                // Each data row is matched by the region name in its first column. Rows with an
                // empty first cell are skipped silently and are not logged as unmatched.
                for (int i = rowreadexcelfun; i < readDatatableExcel.Rows.Count; i++)
                {
                    str = readDatatableExcel.Rows[i][0].ToString();
                    strtemp = str;
                    if (str != null && str.Trim().Length > 0)
                    {
                        IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
                        if (region != null)
                        {
                            // The three aggregate rows 中央, 地方合计 and 合计 all get code "00" without a
                            // lookup. 全国 is not in this list and goes through SelectDQDM.
                            if (string.CompareOrdinal(str.Trim(), "中央") == 0 || string.CompareOrdinal(str.Trim(), "地方合计") == 0 || string.CompareOrdinal(str.Trim(), "合计") == 0)
                                tempDqdm = "00";
                            else
                            {
                                // A filter of "00" accepts whatever SelectDQDM returns.
                                if (Dqdm2 == "00")
                                    tempDqdm = region.SelectDQDM(str.Trim(),strdqdm, Dqdm2);
                                else
                                {
                                    // With any other filter, a code is accepted only if it starts
                                    // with Dqdm2. Otherwise tempDqdm keeps its earlier value,
                                    // which after an accepted row is null, so the row counts as
                                    // unmatched.
                                    string dataDqm = region.SelectDQDM(str.Trim(),strdqdm, Dqdm2);
                                    if (dataDqm.ToString().StartsWith(Dqdm2))
                                    {
                                        tempDqdm = dataDqm;
                                    }
                                }
                            }
                        }
                        // Null, empty or blank codes send the row to dtNotMatch instead of the
                        // result list.
                        if (tempDqdm != null && tempDqdm != string.Empty && tempDqdm.Trim().Length > 0)
                        {
                            re.Add(str);
                            re.Add(tempDqdm);

                            // The level is stored in the record. A level of "1" or "0" also makes
                            // this code the context passed to SelectDQDM for later rows.
                            TmpLevelSecStr = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(tempDqdm).ToString();
                            if (TmpLevelSecStr == "1" || TmpLevelSecStr == "0")
                            {
                                strdqdm = tempDqdm;
                            }

                            re.Add(TmpLevelSecStr);

                            // lsjbdm is derived from the raw, untrimmed cell text; DqmcToLsjbdm
                            // trims it itself.
                            re.Add(DqmcToLsjbdm(strtemp));
                            for (int j = 0; j < datalist.Count; j++)
                            {
                                str = readDatatableExcel.Rows[i][datalist[j]].ToString();
                                // Empty cells become "-1", so every record has exactly
                                // datalist.Count values and the fixed stride used by SaveFXB_14
                                // holds.
                                if (str == null || str.Trim().Length == 0)
                                {
                                    str = "-1";
                                }
                                // Thousands separators are removed so "1,234.5" is stored as
                                // "1234.5".
                                str = str.Replace(",", "");
                                re.Add(str);
                            }

                            if (UpdateTip != null)
                                UpdateTip(sheet + "—地区名称—" + strtemp + "导入成功");

                            // Resetting the code keeps an accepted value from carrying into the
                            // next row when that row's lookup is rejected.
                            tempDqdm = null;
                        }
                        else
                        {
                            // The trimmed name is logged so the user can see which region failed.
                            dtNotMatch.Rows.Add(new object[] { sheet, str.Trim(), "地区名称不匹配" });

                        }
                    }
                }
                // Nothing is written until every row has been read, so a read error caught below
                // leaves the database untouched for this sheet.
                if (!SaveFXB_14(re, sheet))
                {
                    return false;
                }
                re.Clear();
                return true;
            }
            catch (Exception e)
            {
                log.Error("导入分析表出错！", e);
                return false;
            }
        }

        /// <summary>
        /// 导入分析表的数据库操作
        /// </summary>
        /// <param name="re"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        private bool SaveFXB_14(List<string> re, string sheet)
        {
            try
            {
                string fxbName = string.Empty;
                string strschooldif = "-1";
                // For example, sheet 5-3 maps to table "f5_lastyear" and schooldif "5_3".
                if (sheetnameanddb_16.ContainsKey(sheet))
                {
                    fxbName = sheetnameanddb_16[sheet] + "_lastyear";
                }
                else
                {
                    return false;
                }
                // A list holding only the two header entries, meaning no row matched, skips all
                // database work and still returns true.
                if (re.Count > 5)
                {
                    // all is the kept-column count from re[1]. Each record is all + Nnum entries
                    // long.
                    int all = int.Parse(re[1]);
                    // Index 3 is the region code of the first record: re[2] is its name, re[4] its
                    // level, re[5] its lsjbdm and values start at re[6].
                    int readexcelnum = 3;
                    List<string> update = new List<string>();
                    List<string> insertalllastyear = new List<string>();
                    string nstr = string.Empty;
                    // j stays 0, so update columns are numbered from f01 and InsertAllLastYear
                    // receives an offset of 0.
                    int j = 0;

                    // True when a row for this region already exists; it decides between update
                    // and insert. The flag is not reset between records.
                    bool bSelect = false;
                    ///循环插入每一行数据
                    for (int i = readexcelnum; i < re.Count; i = i + all + Nnum)
                    {
                        // In the loop above, i steps one record at a time. With all = 3 the stride
                        // is 7, so i visits 3, 10, 17 and so on, always pointing at a region code.
                        IDALFxb FXB = DALResolver.Instance.Resolve<IDALFxb>();
                        if (FXB != null)
                        {
                            // Shared tables also match on schooldif, so the same region can hold
                            // one row per sheet of a group.
                            if (sheetschooldif.ContainsKey(sheet))
                            {
                                strschooldif = sheetschooldif[sheet];
                                bSelect = FXB.CountDqdmAndSchooldifAndLsjbdm(fxbName, re[i], strschooldif, re[i + 2]);
                            }
                            else
                            {
                                bSelect = FXB.CountDQDMAndLsjbdm(fxbName, re[i], re[i + 2]);
                            }
                        }
                        ///0表示没有数据记录,进行插入
                        if (!bSelect)
                        {
                            // Copies the whole record, starting at its name at re[i-1]. The values
                            // go unchanged into the batch, so only updates pass through the
                            // numeric check below.
                            for (int k = 0; k < all + Nnum; k++)
                            {
                                insertalllastyear.Add(re[i - 1 + k]);
                            }
                        }
                        //>0表示有数据进行更新
                        else
                        {
                            // Builds one SQL UPDATE per existing region, setting f01 through
                            // f{all} from the record's values in order.
                            nstr = string.Format("UPDATE {0} SET ", fxbName);
                            string lastfx = string.Empty;
                            for (int k = 1; k <= all; k++)
                            {
                                // Column names are zero-padded to two digits, so k = 3 gives f03
                                // and k = 12 gives f12.
                                if (j + k < 10)
                                {
                                    lastfx = "f0" + (j + k).ToString();
                                }
                                else
                                {
                                    lastfx = "f" + (j + k).ToString();
                                }
                                // Offset k + Nnum - 2 reaches the k-th value. With i = 3 and k = 1
                                // it reads re[6], the first value after the four fixed fields.
                                string cellValue = re[i + k + Nnum - 2];
                                decimal number;
                                // Values that do not parse as invariant-culture decimals are
                                // written as -1, so non-numeric text never reaches the SQL.
                                if (!decimal.TryParse(cellValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                                {
                                    cellValue = "-1";
                                }
                                nstr += string.Format(" {0} = {1} ", lastfx, cellValue);

                                if (k < all)
                                {
                                    nstr += ",";
                                }
                            }
                            // "-1" means the sheet has no schooldif, so only the region code is
                            // matched.
                            if (strschooldif == "-1")
                            {
                                nstr += string.Format("where dqdm='{0}'", re[i]);
                            }
                            else
                            {
                                nstr += string.Format("where dqdm='{0}' and schooldif='{1}'", re[i], strschooldif);
                            }
                            // lsjbdm is appended unquoted as a number, from re[i+2].
                            nstr += string.Format(" and lsjbdm = {0}", re[i + 2]);
                            if (nstr != string.Empty)
                            {
                                update.Add(nstr);
                            }
                        }
                    }
                    // All new regions for this sheet go to the database in one call, with the
                    // record stride given by Nnum and all.
                    if (insertalllastyear.Count != 0)
                    {
                        IDALFxb FXB = DALResolver.Instance.Resolve<IDALFxb>();
                        if (FXB != null)
                        {
                            FXB.InsertAllLastYear(fxbName, insertalllastyear, Nnum, all, strschooldif, j);
                        }
                    }
                    // Updates run one statement at a time, in row order.
                    if (update.Count != 0)
                    {
                        IDALFxb FXB = DALResolver.Instance.Resolve<IDALFxb>();
                        if (FXB != null)
                        {
                            for (int i = 0; i < update.Count; i++)
                            {
                                nstr = update[i];
                                FXB.Update(nstr);
                            }
                        }
                    }
                }
                // True is returned even when a resolved data-access object is null and nothing was
                // written.
                return true;
            }
            catch (Exception e)
            {
                log.Error("文件选择错误！", e);
                return false;
            }
        }

        /// <summary>
        /// 地区名转换为标识
        /// </summary>
        /// <param name="dqmc">地区名</param>
        /// <returns>地区名标识</returns>
        public static string DqmcToLsjbdm(string dqmc)
        {
            // Matching is on trimmed, exact text. Any name that is not one of these four
            // aggregates maps to "3".
            switch (dqmc.Trim())
            {
                // 全国 is the only name mapped to "0".
                case "全国":
                    return "0";
                case "中央":
                    return "1";
                case "地方合计":
                    return "2";
                // 地方合计 and 合计 share code "2", just as they share region code "00" in ImportSheet.
                case "合计":
                    return "2";
                default:
                    return "3";
            }
        }
    }
}
