/*
 * Imports a prior-year set of education finance analysis sheets from an Excel workbook into
 * database tables whose names end in "_lastyear". The constructor builds several lookup tables:
 * sheet name to workbook position, sheet name to database table, per-table lists of "本年" column
 * ordinals to drop, and sheet name to a schooldif code for sheets that share one table.
 * ImportSheet reads one sheet through ExcelToDataTable_14, picks the value columns, resolves each
 * region name to a region code and level, and flattens the result into one string list. SaveFXB_14
 * splits that list back into per-region records, inserts regions that are not yet stored and
 * updates the ones that are. ToSqlNumber and EscapeSqlText shape the values placed into the
 * generated UPDATE text.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataTransService;
using Beldevo.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Messaging;
using GemBox.Spreadsheet;
using log4net;
using log4net.Config;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using IxvoLia.BusinessRelatedControl;
using System.IO;
namespace Beldevo.Module2015.Analysis
{
    /// <summary>
    /// Each instance holds the lookup tables built in its constructor. The dictionaries and the
    /// sheet list are public and mutable, so a caller that edits them changes what later imports
    /// read.
    /// </summary>
    public class AnalysisImporter
    {
        /// <summary>
        /// Optional progress callback. ImportSheet calls it once for each region row that resolved
        /// to a code, passing the sheet and region name, before anything is written to the
        /// database.
        /// </summary>
        public Action<string> UpdateTip;
        /// <summary>
        /// Static, so every instance shares it. ImportSheet sets it only when a region name cannot
        /// be matched and never clears it, so a message from an earlier failure is still there
        /// after a later success.
        /// </summary>
        public static string strMes = string.Empty;
        /// <summary>
        /// Keyed by database table name, not sheet name. ImportSheet copies a list before consuming
        /// it, so these stored lists stay intact across imports.
        /// </summary>
        private Dictionary<string, FXBCorre14_15> Correspondence14 = null;//14表与15表对应关系
        private Dictionary<string, string> sheetschooldif = null;//表名与学校类别代码的对应关系
        /// <summary>
        /// Each value is passed as the sheet position argument to
        /// GemBoxExcelHelper.ExportToDatatable. The gaps in the numbering (3 then 5, 22 then 37)
        /// skip workbook sheets that are not imported. A name missing here makes
        /// ExcelToDataTable_14 return null.
        /// </summary>
        public Dictionary<string, int> SheetPositions = null;//14表名与位置对应关系
        /// <summary>
        /// Holds the same 42 names as the keys of SheetPositions and SheetTableNames, in workbook
        /// order.
        /// </summary>
        public List<string> SheetNames = null;//表名的一个列表
        /// <summary>
        /// All fourteen 4-x sheets map to f4, all fourteen 6-x sheets to f6 and the three 8-x
        /// sheets to f8. Because those sheets share a table, sheetschooldif is needed to tell their
        /// rows apart.
        /// </summary>
        public Dictionary<string, string> SheetTableNames = null;//分析表表名与分析表数据库表名的关系
        public string str_readdqdm = string.Empty;
        /// <summary>
        /// Also used as the stride offset in SaveFXB_14: each region record is Nnum fixed fields
        /// followed by the per-sheet value count.
        /// </summary>
        private int Nnum = 3;//分析表中行政区划代码和名称以及等级,这三个是不变的列，
        private FileStream Filestreamopen;//导出文件时打开，如果异常，将打开文件关闭
        private ILog log = LogManager.GetLogger(typeof(AnalysisImporter));
        /// <summary>
        /// Populates every lookup table. The dictionaries are filled with Add, so a repeated key
        /// here would throw when the importer is constructed.
        /// </summary>
        public AnalysisImporter()
        {
            SheetNames = new List<string>();
            SheetNames.Add("教财分析1表");
            SheetNames.Add("教财分析1续1表");
            SheetNames.Add("教财分析1续2表");
            SheetNames.Add("教财分析2-1表");
            SheetNames.Add("教财分析2-2表");
            SheetNames.Add("教财分析3表");
            SheetNames.Add("教财分析4-1表");
            SheetNames.Add("教财分析4-2表");
            SheetNames.Add("教财分析4-3表");
            SheetNames.Add("教财分析4-4表");
            SheetNames.Add("教财分析4-5表");
            SheetNames.Add("教财分析4-6表");
            SheetNames.Add("教财分析4-7表");
            SheetNames.Add("教财分析4-8表");
            SheetNames.Add("教财分析4-9表");
            SheetNames.Add("教财分析4-10表");
            SheetNames.Add("教财分析4-11表");
            SheetNames.Add("教财分析4-12表");
            SheetNames.Add("教财分析4-13表");
            SheetNames.Add("教财分析4-14表");
            SheetNames.Add("教财分析5-1表");
            SheetNames.Add("教财分析5-2表");
            SheetNames.Add("教财分析6-1表");
            SheetNames.Add("教财分析6-2表");
            SheetNames.Add("教财分析6-3表");
            SheetNames.Add("教财分析6-4表");
            SheetNames.Add("教财分析6-5表");
            SheetNames.Add("教财分析6-6表");
            SheetNames.Add("教财分析6-7表");
            SheetNames.Add("教财分析6-8表");
            SheetNames.Add("教财分析6-9表");
            SheetNames.Add("教财分析6-10表");
            SheetNames.Add("教财分析6-11表");
            SheetNames.Add("教财分析6-12表");
            SheetNames.Add("教财分析6-13表");
            SheetNames.Add("教财分析6-14表");
            SheetNames.Add("教财分析7-1表");
            SheetNames.Add("教财分析7-2表");
            SheetNames.Add("教财分析8-1表");
            SheetNames.Add("教财分析8-2表");
            SheetNames.Add("教财分析8-3表");
            SheetNames.Add("教财分析9表");

            SheetPositions = new Dictionary<string, int>();
            SheetPositions.Add("教财分析1表", 0);
            SheetPositions.Add("教财分析1续1表", 1);
            SheetPositions.Add("教财分析1续2表", 2);
            SheetPositions.Add("教财分析2-1表", 3);
            SheetPositions.Add("教财分析2-2表", 5);
            SheetPositions.Add("教财分析3表", 7);
            SheetPositions.Add("教财分析4-1表", 9);
            SheetPositions.Add("教财分析4-2表", 10);
            SheetPositions.Add("教财分析4-3表", 11);
            SheetPositions.Add("教财分析4-4表", 12);
            SheetPositions.Add("教财分析4-5表", 13);
            SheetPositions.Add("教财分析4-6表", 14);
            SheetPositions.Add("教财分析4-7表", 15);
            SheetPositions.Add("教财分析4-8表", 16);
            SheetPositions.Add("教财分析4-9表", 17);
            SheetPositions.Add("教财分析4-10表", 18);
            SheetPositions.Add("教财分析4-11表", 19);
            SheetPositions.Add("教财分析4-12表", 20);
            SheetPositions.Add("教财分析4-13表", 21);
            SheetPositions.Add("教财分析4-14表", 22);
            SheetPositions.Add("教财分析5-1表", 37);
            SheetPositions.Add("教财分析5-2表", 39);
            SheetPositions.Add("教财分析6-1表", 41);
            SheetPositions.Add("教财分析6-2表", 42);
            SheetPositions.Add("教财分析6-3表", 43);
            SheetPositions.Add("教财分析6-4表", 44);
            SheetPositions.Add("教财分析6-5表", 45);
            SheetPositions.Add("教财分析6-6表", 46);
            SheetPositions.Add("教财分析6-7表", 47);
            SheetPositions.Add("教财分析6-8表", 48);
            SheetPositions.Add("教财分析6-9表", 49);
            SheetPositions.Add("教财分析6-10表", 50);
            SheetPositions.Add("教财分析6-11表", 51);
            SheetPositions.Add("教财分析6-12表", 52);
            SheetPositions.Add("教财分析6-13表", 53);
            SheetPositions.Add("教财分析6-14表", 54);
            SheetPositions.Add("教财分析7-1表", 69);
            SheetPositions.Add("教财分析7-2表", 71);
            SheetPositions.Add("教财分析8-1表", 73);
            SheetPositions.Add("教财分析8-2表", 74);
            SheetPositions.Add("教财分析8-3表", 75);
            SheetPositions.Add("教财分析9表", 79);

            //分析表表名与分析表数据库表名的关系
            SheetTableNames = new Dictionary<string, string>();
            SheetTableNames.Add("教财分析1表", "f1");
            SheetTableNames.Add("教财分析1续1表", "f1x1");
            SheetTableNames.Add("教财分析1续2表", "f1x2");
            SheetTableNames.Add("教财分析2-1表", "f2_1");
            SheetTableNames.Add("教财分析2-2表", "f2_2");
            SheetTableNames.Add("教财分析3表", "f3");
            SheetTableNames.Add("教财分析4-1表", "f4");
            SheetTableNames.Add("教财分析4-2表", "f4");
            SheetTableNames.Add("教财分析4-3表", "f4");
            SheetTableNames.Add("教财分析4-4表", "f4");
            SheetTableNames.Add("教财分析4-5表", "f4");
            SheetTableNames.Add("教财分析4-6表", "f4");
            SheetTableNames.Add("教财分析4-7表", "f4");
            SheetTableNames.Add("教财分析4-8表", "f4");
            SheetTableNames.Add("教财分析4-9表", "f4");
            SheetTableNames.Add("教财分析4-10表", "f4");
            SheetTableNames.Add("教财分析4-11表", "f4");
            SheetTableNames.Add("教财分析4-12表", "f4");
            SheetTableNames.Add("教财分析4-13表", "f4");
            SheetTableNames.Add("教财分析4-14表", "f4");
            SheetTableNames.Add("教财分析5-1表", "f5_1");
            SheetTableNames.Add("教财分析5-2表", "f5_2");
            SheetTableNames.Add("教财分析6-1表", "f6");
            SheetTableNames.Add("教财分析6-2表", "f6");
            SheetTableNames.Add("教财分析6-3表", "f6");
            SheetTableNames.Add("教财分析6-4表", "f6");
            SheetTableNames.Add("教财分析6-5表", "f6");
            SheetTableNames.Add("教财分析6-6表", "f6");
            SheetTableNames.Add("教财分析6-7表", "f6");
            SheetTableNames.Add("教财分析6-8表", "f6");
            SheetTableNames.Add("教财分析6-9表", "f6");
            SheetTableNames.Add("教财分析6-10表", "f6");
            SheetTableNames.Add("教财分析6-11表", "f6");
            SheetTableNames.Add("教财分析6-12表", "f6");
            SheetTableNames.Add("教财分析6-13表", "f6");
            SheetTableNames.Add("教财分析6-14表", "f6");
            SheetTableNames.Add("教财分析7-1表", "f7_1");
            SheetTableNames.Add("教财分析7-2表", "f7_2");
            SheetTableNames.Add("教财分析8-1表", "f8");
            SheetTableNames.Add("教财分析8-2表", "f8");
            SheetTableNames.Add("教财分析8-3表", "f8");
            SheetTableNames.Add("教财分析9表", "f9");

            // Tables f1, f1x1, f1x2, f2_1 and f2_2 get no entry, so ImportSheet keeps every "本年"
            // column for them.
            Correspondence14 = new Dictionary<string, FXBCorre14_15>();
            FXBCorre14_15 fxbcorre3 = new FXBCorre14_15();
            // Entries are 1-based ordinals of "本年" header cells counted left to right, not column
            // indexes. For this list ImportSheet keeps occurrences 1, 3, 5, 7, 9 and 11, and every
            // occurrence from 13 on.
            fxbcorre3.FXBName = "f3";          fxbcorre3.DeleteData = new List<int>();            //不需要的数据的位置
            fxbcorre3.DeleteData.Add(2);            fxbcorre3.DeleteData.Add(4);            fxbcorre3.DeleteData.Add(6);            fxbcorre3.DeleteData.Add(8);            fxbcorre3.DeleteData.Add(10);            fxbcorre3.DeleteData.Add(12);
            Correspondence14.Add(fxbcorre3.FXBName, fxbcorre3);


            FXBCorre14_15 fxbcorre4 = new FXBCorre14_15();
            fxbcorre4.FXBName = "f4";
            fxbcorre4.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre4.DeleteData.Add(2);
            fxbcorre4.DeleteData.Add(4);
            fxbcorre4.DeleteData.Add(6);
            fxbcorre4.DeleteData.Add(8);
            fxbcorre4.DeleteData.Add(10);
            fxbcorre4.DeleteData.Add(12);
            fxbcorre4.DeleteData.Add(14);
            fxbcorre4.DeleteData.Add(16);
            fxbcorre4.DeleteData.Add(18);
            fxbcorre4.DeleteData.Add(20);
            fxbcorre4.DeleteData.Add(22);
            fxbcorre4.DeleteData.Add(24);
            Correspondence14.Add(fxbcorre4.FXBName, fxbcorre4);

            FXBCorre14_15 fxbcorre5_1 = new FXBCorre14_15();
            fxbcorre5_1.FXBName = "f5_1";
            fxbcorre5_1.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre5_1.DeleteData.Add(2);
            fxbcorre5_1.DeleteData.Add(4);
            fxbcorre5_1.DeleteData.Add(6);
            fxbcorre5_1.DeleteData.Add(8);
            fxbcorre5_1.DeleteData.Add(10);
            fxbcorre5_1.DeleteData.Add(12);
            fxbcorre5_1.DeleteData.Add(14);
            fxbcorre5_1.DeleteData.Add(16);
            fxbcorre5_1.DeleteData.Add(18);
            fxbcorre5_1.DeleteData.Add(20);
            fxbcorre5_1.DeleteData.Add(22);
            fxbcorre5_1.DeleteData.Add(24);
            fxbcorre5_1.DeleteData.Add(26);
            fxbcorre5_1.DeleteData.Add(28);
            Correspondence14.Add(fxbcorre5_1.FXBName, fxbcorre5_1);

            FXBCorre14_15 fxbcorre5_2 = new FXBCorre14_15();
            fxbcorre5_2.FXBName = "f5_2";
            fxbcorre5_2.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre5_2.DeleteData.Add(2);
            fxbcorre5_2.DeleteData.Add(4);
            fxbcorre5_2.DeleteData.Add(6);
            fxbcorre5_2.DeleteData.Add(8);
            fxbcorre5_2.DeleteData.Add(10);
            fxbcorre5_2.DeleteData.Add(12);
            fxbcorre5_2.DeleteData.Add(14);
            fxbcorre5_2.DeleteData.Add(16);
            fxbcorre5_2.DeleteData.Add(18);
            fxbcorre5_2.DeleteData.Add(20);
            fxbcorre5_2.DeleteData.Add(22);
            fxbcorre5_2.DeleteData.Add(24);
            fxbcorre5_2.DeleteData.Add(26);
            fxbcorre5_2.DeleteData.Add(28);
            Correspondence14.Add(fxbcorre5_2.FXBName, fxbcorre5_2);

            FXBCorre14_15 fxbcorre6 = new FXBCorre14_15();
            fxbcorre6.FXBName = "f6";
            fxbcorre6.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre6.DeleteData.Add(2);
            fxbcorre6.DeleteData.Add(4);
            fxbcorre6.DeleteData.Add(6);
            fxbcorre6.DeleteData.Add(8);
            fxbcorre6.DeleteData.Add(10);
            fxbcorre6.DeleteData.Add(12);
            fxbcorre6.DeleteData.Add(14);
            fxbcorre6.DeleteData.Add(16);
            fxbcorre6.DeleteData.Add(18);
            fxbcorre6.DeleteData.Add(20);
            fxbcorre6.DeleteData.Add(22);
            fxbcorre6.DeleteData.Add(24);
            Correspondence14.Add(fxbcorre6.FXBName, fxbcorre6);

            FXBCorre14_15 fxbcorre7_1 = new FXBCorre14_15();
            fxbcorre7_1.FXBName = "f7_1";
            fxbcorre7_1.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre7_1.DeleteData.Add(2);
            fxbcorre7_1.DeleteData.Add(4);
            fxbcorre7_1.DeleteData.Add(6);
            fxbcorre7_1.DeleteData.Add(8);
            fxbcorre7_1.DeleteData.Add(10);
            fxbcorre7_1.DeleteData.Add(12);
            fxbcorre7_1.DeleteData.Add(14);
            fxbcorre7_1.DeleteData.Add(16);
            fxbcorre7_1.DeleteData.Add(18);
            fxbcorre7_1.DeleteData.Add(20);
            fxbcorre7_1.DeleteData.Add(22);
            fxbcorre7_1.DeleteData.Add(24);
            fxbcorre7_1.DeleteData.Add(26);
            fxbcorre7_1.DeleteData.Add(28);
            Correspondence14.Add(fxbcorre7_1.FXBName, fxbcorre7_1);

            FXBCorre14_15 fxbcorre7_2 = new FXBCorre14_15();
            fxbcorre7_2.FXBName = "f7_2";
            fxbcorre7_2.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre7_2.DeleteData.Add(2);
            fxbcorre7_2.DeleteData.Add(4);
            fxbcorre7_2.DeleteData.Add(6);
            fxbcorre7_2.DeleteData.Add(8);
            fxbcorre7_2.DeleteData.Add(10);
            fxbcorre7_2.DeleteData.Add(12);
            fxbcorre7_2.DeleteData.Add(14);
            fxbcorre7_2.DeleteData.Add(16);
            fxbcorre7_2.DeleteData.Add(18);
            fxbcorre7_2.DeleteData.Add(20);
            fxbcorre7_2.DeleteData.Add(22);
            fxbcorre7_2.DeleteData.Add(24);
            fxbcorre7_2.DeleteData.Add(26);
            fxbcorre7_2.DeleteData.Add(28);
            Correspondence14.Add(fxbcorre7_2.FXBName, fxbcorre7_2);

            FXBCorre14_15 fxbcorre8 = new FXBCorre14_15();
            fxbcorre8.FXBName = "f8";
            fxbcorre8.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre8.DeleteData.Add(2);
            fxbcorre8.DeleteData.Add(4);
            fxbcorre8.DeleteData.Add(6);
            fxbcorre8.DeleteData.Add(8);
            fxbcorre8.DeleteData.Add(10);
            fxbcorre8.DeleteData.Add(12);
            Correspondence14.Add(fxbcorre8.FXBName, fxbcorre8);

            FXBCorre14_15 fxbcorre9 = new FXBCorre14_15();
            fxbcorre9.FXBName = "f9";
            fxbcorre9.DeleteData = new List<int>();
            //不需要的数据的位置
            fxbcorre9.DeleteData.Add(2);
            fxbcorre9.DeleteData.Add(4);
            fxbcorre9.DeleteData.Add(6);
            fxbcorre9.DeleteData.Add(8);
            fxbcorre9.DeleteData.Add(10);
            fxbcorre9.DeleteData.Add(12);
            fxbcorre9.DeleteData.Add(14);
            fxbcorre9.DeleteData.Add(16);
            fxbcorre9.DeleteData.Add(18);
            fxbcorre9.DeleteData.Add(20);
            fxbcorre9.DeleteData.Add(22);
            fxbcorre9.DeleteData.Add(24);
            fxbcorre9.DeleteData.Add(26);
            fxbcorre9.DeleteData.Add(28);
            Correspondence14.Add(fxbcorre9.FXBName, fxbcorre9);

            //4相关支出
            sheetschooldif = new Dictionary<string, string>();
            // Only sheets that share a table (4-x, 6-x, 8-x) have a code. SaveFXB_14 uses it to
            // find and update just that sheet's rows and passes it to InsertAll.
            sheetschooldif.Add("教财分析4-1表", "4_1");//4普通小学教师基本情况表
            sheetschooldif.Add("教财分析4-2表", "4_2");//4普通小学本专科教育情况表
            sheetschooldif.Add("教财分析4-3表", "4_3");//4普通小学生均公用经费基本支出统计表
            sheetschooldif.Add("教财分析4-4表", "4_4");//4普通小学生均公用经费项目支出统计表
            sheetschooldif.Add("教财分析4-5表", "4_5");//4普通小学杂费征收标准情况表
            sheetschooldif.Add("教财分析4-6表", "4_6");//4普通初中教师基本情况表
            sheetschooldif.Add("教财分析4-7表", "4_7");//4普通初中本专科教育情况表
            sheetschooldif.Add("教财分析4-8表", "4_8");//4普通初中生均公用经费基本支出统计表
            sheetschooldif.Add("教财分析4-9表", "4_9");//4普通初中生均公用经费项目支出统计表
            sheetschooldif.Add("教财分析4-10表", "4_10");//4普通初中杂费征收情况表
            sheetschooldif.Add("教财分析4-11表", "4_11");//4高中生均公用经费基本支出情况
            sheetschooldif.Add("教财分析4-12表", "4_12");//4高中生均公用经费项目支出情况
            sheetschooldif.Add("教财分析4-13表", "4_13");//4中等职业学校生均公用经费情况
            sheetschooldif.Add("教财分析4-14表", "4_14");//4中等职业学校杂费征收情况
            //6补充表
            sheetschooldif.Add("教财分析6-1表", "6_1");//6总体预算内外承包运输校车情况统计表
            sheetschooldif.Add("教财分析6-2表", "6_2");//6预算内承包运输校车情况表
            sheetschooldif.Add("教财分析6-3表", "6_3");//6预算外承包运输校车情况表
            sheetschooldif.Add("教财分析6-4表", "6_4");//6普通小学校舍情况表
            sheetschooldif.Add("教财分析6-5表", "6_5");//6普通小学校舍质量情况表
            sheetschooldif.Add("教财分析6-6表", "6_6");//6普通小学教学和辅助用房情况表
            sheetschooldif.Add("教财分析6-7表", "6_7");//6普通小学校舍安全情况表
            sheetschooldif.Add("教财分析6-8表", "6_8");//6普通初中校舍情况表
            sheetschooldif.Add("教财分析6-9表", "6_9");//6普通初中校舍质量情况表
            sheetschooldif.Add("教财分析6-10表", "6_10");//6普通初中教学和辅助用房情况表
            sheetschooldif.Add("教财分析6-11表", "6_11");//6普通初中校舍安全情况表
            sheetschooldif.Add("教财分析6-12表", "6_12");//6普通高中校舍情况表
            sheetschooldif.Add("教财分析6-13表", "6_13");//6中等职业学校校舍情况表
            sheetschooldif.Add("教财分析6-14表", "6_14");//6中等职业学校校舍安全情况表
            //8增减因素
            sheetschooldif.Add("教财分析8-1表", "8_1");//8预算内生均支出增加因素分析表一
            sheetschooldif.Add("教财分析8-2表", "8_2");//8预算内生均支出增加因素分析表二
            sheetschooldif.Add("教财分析8-3表", "8_3");//8预算外生均收入减少因素分析表
        }
        #region 导入14年的xls
        /// <summary>
        /// Returns null for a sheet name not in SheetPositions and for any read failure; for a
        /// failure it first shows a message box. ImportSheet treats null as a failed import.
        /// FileNotFoundException must be caught before IOException because it derives from it.
        /// </summary>
        private DataTable ExcelToDataTable_14(string strExcelFileName, string strSheetName)
        {
            try
            {
                if (!SheetPositions.ContainsKey(strSheetName))
                {
                    return null;
                }
                return GemBoxExcelHelper.ExportToDatatable(strExcelFileName, SheetPositions[strSheetName]);
            }
            catch (FileNotFoundException ex)
            {
                // MessageBox.Show waits for the user to close the box before the method goes on to
                // log and return null.
                MessageBox.Show("文件未找到！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件未找到", ex);
                if (this.Filestreamopen != null)
                {
                    this.Filestreamopen.Close();
                }
                return null;
            }
            catch (IOException ex2)
            {
                // Other I/O failures, such as the workbook being in use, are logged and return
                // null without touching Filestreamopen.
                MessageBox.Show("文件正在使用中！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("文件正在使用中", ex2);
                return null;
            }
            catch (Exception ex3)
            {
                MessageBox.Show("导入上年分析表出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                if (this.Filestreamopen != null)
                {
                    this.Filestreamopen.Close();
                }
                log.Error("分析表：导入上年分析表将excel转化成datatable出错！", ex3);
                return null;
            }
        }

        /// <summary>
        /// Returns false in any of these cases: the sheet is unknown or unreadable, it has no kept
        /// "本年" columns, a region name cannot be matched (strMes is set), or saving or any other
        /// step fails. Dqdm2 "00" accepts any resolved code; any other value keeps only codes that
        /// start with it. resultList ends up as sheet, value count, then name, code, level and
        /// values for each region.
        /// </summary>
        public bool ImportSheet(string InFilePath, string sheet, string Dqdm2)
        {
            try
            {
                if (!this.SheetTableNames.ContainsKey(sheet))
                {
                    return false;
                }
                string str = this.SheetTableNames[sheet];
                // Copied rather than referenced because the header scan below consumes it with
                // RemoveAt. Working on the stored list would empty it for every later import of
                // any sheet mapped to the same table.
                List<int> list = null;
                if (this.Correspondence14.ContainsKey(str))
                {
                    list = new List<int>();
                    for (int i = 0; i < this.Correspondence14[str].DeleteData.Count; i++)
                    {
                        list.Add(this.Correspondence14[str].DeleteData[i]);
                    }
                }
                DataTable dt = this.ExcelToDataTable_14(InFilePath, sheet);
                if (dt == null)
                {
                    return false;
                }
                string item = string.Empty;
                string s_JYSF_14 = string.Empty;
                int index = 0;
                List<int> list2 = new List<int>();
                bool flag = false;
                // num2 is the 1-based ordinal of the next "本年" cell that the skip list can still
                // match. It advances only while the skip list is non-empty.
                int num2 = 1;
                // Scans rows until one contains a "本年" cell. Every column of that row is examined,
                // and the outer loop stops at the next row, so only the first header row
                // containing "本年" selects the columns.
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (flag)
                    {
                        break;
                    }
                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        item = dt.Rows[j][k].ToString();
                        if (item == "本年")
                        {
                            // Example with f3's list 2, 4, ..., 12: occurrence 1 is kept,
                            // occurrence 2 matches the head and is removed, occurrence 3 is kept,
                            // and so on. Once 12 is removed the list is empty, and every later
                            // occurrence is kept.
                            if ((list == null) || (list.Count == 0))
                            {
                                list2.Add(k);
                            }
                            else if (list[0] != num2)
                            {
                                list2.Add(k);
                                num2++;
                            }
                            else
                            {
                                list.RemoveAt(0);
                                num2++;
                            }
                            flag = true;
                        }
                    }
                }
                // Data rows start just after the first row whose first column reads "甲". If no row
                // has it, index stays 0 and every row, header rows included, is treated as data,
                // so any non-blank first cell there must still resolve to a region.
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    item = dt.Rows[m][0].ToString();
                    if (item == "甲")
                    {
                        index = m + 1;
                        break;
                    }
                }
                // No kept column means the sheet has no usable "本年" header, or every one was
                // dropped, so the import fails.
                if (list2.Count == 0)
                {
                    return false;
                }
                List<string> resultList = new List<string>();
                resultList.Add(sheet);
                // The second entry is the per-region value count that SaveFXB_14 uses as the
                // record stride. For f2_x and f4/f6 it is fixed because the loop below reshapes
                // their values, so it matches only when 15 (f2_x) or 9 (f4/f6) columns are kept.
                if ((str == "f2_1") || (str == "f2_2"))
                {
                    resultList.Add("16");
                }
                else if ((str == "f4") || (str == "f6"))
                {
                    resultList.Add("12");
                }
                else
                {
                    resultList.Add(list2.Count.ToString());
                }
                string dqdm1 = string.Empty;
                string dqdm = string.Empty;
                //地区等级
                string djmc = "-1";
                string s_dqmc14 = string.Empty;
                // Rows with a blank first column are skipped silently. Any other row must resolve
                // to a region code, or the whole sheet is abandoned before anything is saved.
                for (int n = index; n < dt.Rows.Count; n++)
                {
                    item = dt.Rows[n][0].ToString();
                    s_dqmc14 = item;
                    if ((item != null) && (item.Trim().Length > 0))
                    {
                        // At this point dqdm is empty or null. If the resolver yields nothing, no
                        // code is found and the row is reported as a mismatch.
                        IDALRegion dal_RegionByName = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dal_RegionByName != null)
                        {
                            if (Dqdm2 == "00")
                            {
                                // dqdm1 is passed with the name as context for the lookup. It
                                // starts empty and is set below from earlier rows.
                                dqdm = dal_RegionByName.SelectDQDM(item.Trim(), dqdm1, Dqdm2);
                            }
                            else
                            {
                                string Dqdm_Jt = dal_RegionByName.SelectDQDM(item.Trim(), dqdm1, Dqdm2);
                                // A code outside the Dqdm2 prefix leaves dqdm empty, so the row is
                                // reported as a mismatch. For example, with Dqdm2 "12", "1201" is
                                // accepted and "3401" is not.
                                if (Dqdm_Jt.ToString().StartsWith(Dqdm2))
                                {
                                    dqdm = Dqdm_Jt;
                                }
                            }
                        }
                        if ((dqdm != null) && (dqdm != string.Empty) && (dqdm.Trim().Length > 0))
                        {
                            resultList.Add(item);
                            resultList.Add(dqdm);
                            IDALZb dal_ZB2003 = DALResolver.Instance.Resolve<IDALZb>();
                            djmc = dal_ZB2003.GetLevelNum(dqdm).ToString();
                            // Only levels 1 and 0 become the context dqdm1 for later rows; deeper
                            // levels leave it unchanged.
                            if ((djmc == "1") || (djmc == "0"))
                            {
                                dqdm1 = dqdm;
                            }
                            resultList.Add(djmc);
                            for (int i2 = 0; i2 < list2.Count; i2++)
                            {
                                item = dt.Rows[n][list2[i2]].ToString();
                                // Blank cells become "-1", the placeholder used for empty values
                                // throughout the saved data.
                                if ((item == null) || (item.Trim().Length == 0))
                                {
                                    item = "-1";
                                }
                                if ((str == "f2_1") || (str == "f2_2"))
                                {
                                    //先保存    f2_1小学生均用款 各个地区的值
                                    //然后保存  f2_1小学生均用款 各个地区的乡村学校的值（多点一行）
                                    //最后保存  f2_2初中生均用款 各个地区的值
                                    //然后保存  f2_2初中生均用款 各个地区的乡村学校的值（多点一列）
                                    if ((i2 >= 0) && (i2 < 4))
                                    {
                                        resultList.Add(item);
                                    }
                                    else if (i2 == 4)
                                    {
                                        s_JYSF_14 = item;
                                    }
                                    else if (i2 == 5)
                                    {
                                        resultList.Add(item);
                                    }
                                    else if (i2 == 6)
                                    {
                                        resultList.Add(item);
                                        resultList.Add(s_JYSF_14);
                                        resultList.Add("-1");
                                    }
                                    else if (i2 >= 7)
                                    {
                                        resultList.Add(item);
                                    }
                                }
                                else if ((str == "f4") || (str == "f6"))
                                {
                                    // For f4/f6 the value at position 4 is dropped and replaced by
                                    // four "-1" fillers, so nine kept columns give 4 + 4 + 4 = 12
                                    // values.
                                    if ((i2 >= 0) && (i2 < 4))
                                    {
                                        resultList.Add(item);
                                    }
                                    else if (i2 == 4)
                                    {
                                        resultList.Add("-1");
                                        resultList.Add("-1");
                                        resultList.Add("-1");
                                        resultList.Add("-1");
                                    }
                                    else if (i2 >= 5)
                                    {
                                        resultList.Add(item);
                                    }
                                }
                                else
                                {
                                    // Only this branch strips thousands separators, so "1,234.5"
                                    // becomes "1234.5". In the other branches a comma stays, and
                                    // ToSqlNumber turns such a value into -1 when it is used in an
                                    // update.
                                    item = item.Replace(",", "");
                                    resultList.Add(item);
                                }
                            }
                            if (UpdateTip != null)
                            {
                                UpdateTip(sheet + "—地区名称—" + s_dqmc14 + "导入成功");
                            }
                            // Reset so the next row starts with no code. Without it, a failed
                            // lookup on the next row would reuse this region's code.
                            dqdm = null;
                        }
                        else
                        {
                            // The message is left in strMes for the caller. Nothing from earlier
                            // rows has been saved at this point.
                            strMes = sheet + "的" + item.Trim() + "地区名称不匹配，请确认后重新导入！";
                            return false;
                        }
                    }
                }
                // Saving happens once for the whole sheet, after every row has been resolved.
                if (!SaveFXB_14(resultList, sheet))
                {
                    return false;
                }
                resultList.Clear();
                return true;
            }
            catch (Exception exception)
            {
                // Any other exception is logged and reported as false; strMes is not set on this
                // path.
                log.Error("导入分析表出错！", exception);
                return false;
            }
        }
        /// <summary>
        /// 教财分析数据从excel中读取到DataTable,然后转换为List<string>存入数据库
        /// </summary>
        /// <param name="re">List<string>中的第一个是表名，第二个是指标项数目</param>
        /// <param name="sheet">表名</param>
        private bool SaveFXB_14(List<string> re, string sheet)
        {
            try
            {
                string updatetablename = string.Empty;
                string schooldifstr = "-1";
                if (this.SheetTableNames.ContainsKey(sheet))
                {
                    // All sheets that share a base table write to the same "_lastyear" table; for
                    // example, every 4-x sheet writes to f4_lastyear.
                    updatetablename = this.SheetTableNames[sheet] + "_lastyear";
                }
                else
                {
                    return false;
                }
                // ImportSheet always adds at least one value per region, so with the two header
                // entries a list of five or fewer holds no region record. Nothing is written and
                // the result is success.
                if (re.Count <= 5)
                {
                    return true;
                }
                // num is the number of values per region. num2 = 3 is the index of the first
                // region code, because each record is name, code, level, then values.
                int num = int.Parse(re[1]);
                int num2 = 3;
                List<string> comList = new List<string>();
                List<string> inserList = new List<string>();
                string str2 = string.Empty;
                int num3 = 0;
                bool flag = false;
                // i steps from one region code to the next; with num 12 the codes sit at 3, 18, 33
                // and so on.
                for (int i = num2; i < re.Count; i += (num + Nnum))
                {
                    // If the resolver returns null, flag keeps its value from the previous region
                    // (false for the first), so the insert-or-update choice is not refreshed.
                    IDALFxb _updateWaitData = DALResolver.Instance.Resolve<IDALFxb>();
                    if (_updateWaitData != null)
                    {
                        // Sheets with a schooldif code check existence by region and code
                        // together, because several sheets share the table; other sheets check by
                        // region only. schooldifstr keeps the last code set here and also selects
                        // the WHERE form and the InsertAll argument below.
                        if (this.sheetschooldif.ContainsKey(sheet))
                        {
                            schooldifstr = this.sheetschooldif[sheet];
                            flag = _updateWaitData.CountDqdmAndSchooldif(updatetablename, re[i], schooldifstr);
                        }
                        else
                        {
                            flag = _updateWaitData.CountDQDM(updatetablename, re[i]);
                        }
                    }
                    if (!flag)
                    {
                        // Copies the whole record starting at the name (i - 1), num + 3 entries,
                        // so inserList is a flat run of records that InsertAll splits using Nnum
                        // and num.
                        for (int j = 0; j < (num + Nnum); j++)
                        {
                            inserList.Add(re[(i - 1) + j]);
                        }
                    }
                    else
                    {
                        // Column names are f plus a two-digit ordinal offset by num3, which stays
                        // 0 here, so num 12 gives f01 through f12. Values come from re[i + k + 1]
                        // because re[i + 1] is the level.
                        str2 = string.Format("UPDATE {0} SET ", updatetablename);
                        string item = string.Empty;
                        for (int k = 1; k <= num; k++)
                        {
                            if ((num3 + k) < 10)
                            {
                                item = "f0" + (num3 + k);
                            }
                            else
                            {
                                item = "f" + (num3 + k);
                            }
                            // Each value passes through ToSqlNumber, so only a number or -1 goes
                            // into the statement unquoted.
                            str2 = str2 + string.Format(" {0} = {1} ", item, ToSqlNumber(re[(i + k) + 1]));
                            if (k < num)
                            {
                                str2 = str2 + ",";
                            }
                        }
                        if (schooldifstr == "-1")
                        {
                            // The region code is placed in double quotes, with any embedded quotes
                            // doubled by EscapeSqlText.
                            str2 = str2 + string.Format("where dqdm=\"{0}\"", EscapeSqlText(re[i]));
                        }
                        else
                        {
                            str2 = str2 + string.Format("where dqdm=\"{0}\" and schooldif=\"{1}\"", EscapeSqlText(re[i]), EscapeSqlText(schooldifstr));
                        }
                        if (str2 != string.Empty)
                        {
                            comList.Add(str2);
                        }
                    }
                }
                // All new records go in one InsertAll call, which runs before any update. An
                // exception in either step is caught below and reported as false, after any
                // earlier calls have already run.
                if (inserList.Count != 0)
                {
                    IDALFxb idalFxb = DALResolver.Instance.Resolve<IDALFxb>();
                    if (idalFxb != null)
                    {
                        idalFxb.InsertAll(updatetablename, inserList, Nnum, num, schooldifstr, num3);
                    }
                }
                if (comList.Count != 0)
                {
                    IDALFxb idalFxb = DALResolver.Instance.Resolve<IDALFxb>();
                    if (idalFxb != null)
                    {
                        // Updates are sent one statement at a time, in region order.
                        for (int i = 0; i < comList.Count; i++)
                        {
                            str2 = comList[i];
                            idalFxb.Update(str2);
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

        //非数字的单元格值按空值(-1)处理
        private static string ToSqlNumber(string value)
        {
            // Returns the value trimmed, not reformatted, when double.TryParse reads it with
            // NumberStyles.Float under the invariant culture. For example, " 12.5 " gives "12.5",
            // while "1,234" gives "-1" because Float allows no thousands separator.
            double parsed;
            if (value != null && double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
            {
                return value.Trim();
            }
            return "-1";
        }

        /// <summary>
        /// Doubles each double quote so the text stays inside the double-quoted literal it is
        /// placed in; ab"c becomes ab""c. Null becomes an empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("\"", "\"\"");
        }
        #endregion
    }
}
