/*
 * Builds the 过录表 report workbooks with GemBox from embedded templates and loads them into a
 * GrapeCity spreadsheet control. GenerateGuoLuBiaoSpreadSheet collects one DataTableEx per
 * indicator and hands the list to GenerateGuoLuTables. The indicators come from the data layer, or
 * are prebuilt for names ending in "_xzhz". GenerateGuoLuTables picks a template through
 * GetXslCollection, fills it with GeneretaData and appends supplementary rows. GenerateGuoLuTable
 * passes the workbook through Aspose into the control. The comparison path works the same way and
 * adds earlier-year values from a cached mapping, while the static unit and decimal settings are
 * read during filling, so they must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using GalaSoft.MvvmLight;
using GemBox.Spreadsheet;
using System.IO;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.IO;
using Beldevo.Year_2017_Rep.DataAccess;
using GrapeCity.Windows.SpreadSheet.Core;
using GrapeCity.Windows.SpreadSheet;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.Common;
using DataTableEx = IxvoLia.Common.DataTableEx;
using CellRange = GemBox.Spreadsheet.CellRange;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// Holds only static members; its static fields carry the unit setting, the decimal flag and
    /// two lazily built caches from one generation call to the next.
    /// </summary>
    public class GuoLuTableGenerateHelper
    {
        /// <summary>
        /// 计算单位
        /// </summary>
        public static JiSuanUnit JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
        /// <summary>
        /// Multipliers applied to raw values for the QianYuan, WanYuan and YiYuan units; for
        /// example 1,234,567 × 0.001 = 1,234.567, shown as 1,235 when no decimals are kept. The
        /// selected unit lives in JiSuanUnit_GuoLuBiaoQuery, which starts as Yuan and keeps
        /// whatever the last GenerateGuoLuBiaoSpreadSheet call set.
        /// </summary>
        private static readonly double qianyuan = 0.001;
        /// <summary>
        /// Example: 12,345,678 × 0.0001 = 1,234.5678, shown as 1,235 or, with two decimals kept,
        /// 1,234.57.
        /// </summary>
        private static readonly double wanyuan = 0.0001;
        /// <summary>
        /// Used for YiYuan, which is always written with two decimals: 12,345,678 becomes 0.12.
        /// </summary>
        private static readonly double yiyuan = 0.00000001;

        /// <summary>
        /// 是否保留两位小数
        /// </summary>
        public static bool IsRetainTwoDecimal { get; set; }

        /// <summary>
        /// Lazily filled cache of the mapping rows read from setting_glbdb.xlsx.
        /// GetGuoLuBiaoDuiBiSetting and GetLastYearZongBiaoValue both fill it on first use, and
        /// nothing in the class clears it, so later edits to the file are not seen by a running
        /// process.
        /// </summary>
        private static List<GenericKV<string, string, string, string, string>> columns2016columns2017Items = null;

        /// <summary>
        /// 导出过录表到新的SpreadSheet
        /// </summary>
        /// <param name="spreadSheet">新的SpreadSheet</param>
        /// <param name="datatableList">导出表的数据集合</param>
        /// <param name="buChongZiLiaoDataTable">导出表的补充资料</param>
        /// <param name="buchongziliao"></param>
        internal static void GenerateGuoLuTable(GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spreadSheet,List<DataTableEx> datatableList,
            DataTable buChongZiLiaoDataTable,string[] buchongziliao=null)
        {
            // A null list does nothing; an empty list still produces a sheet that holds only the
            // supplementary block.
            if (datatableList == null)
                return;
            // The GemBox license has to be set before GenerateGuoLuTables creates, loads or saves
            // any ExcelFile.
            SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
            // Single-unit workbook: template lookup, data fill and the supplementary block are all
            // done inside this call.
            ExcelFile ef = GenerateGuoLuTables(datatableList, buChongZiLiaoDataTable, buchongziliao);
            using (MemoryStream ms = new MemoryStream())
            {
                //保存相应的excel文件 到一个内存流中
                ef.Save(ms, SaveOptions.XlsxDefault);

                // Rewinds so Aspose reads the workbook from its first byte.
                ms.Position = 0;
                // 内存流中的Excel文件经Aspose重新保存为xlsx格式

                Aspose.Cells.Workbook book = new Aspose.Cells.Workbook(ms);
                // Position and length are reset together so Aspose's output replaces the GemBox
                // bytes from the start and no leftover tail from the first save remains after it.
                ms.Position = 0;
                ms.SetLength(0);
                // The control is given the xlsx written by Aspose, not the one written by GemBox.
                book.Save(ms, Aspose.Cells.SaveFormat.Xlsx);

                // 将Excel文件导入到spreadsheet中
                ms.Position = 0L;
                // Opening replaces the control's whole workbook, so ActiveSheet below refers to
                // the freshly loaded sheet.
                spreadSheet.OpenExcel(ms);
            }
            
            
            
            
            {
                int columnCount = spreadSheet.ActiveSheet.Columns.Count;
                // Column sizing applies only when there are no indicator tables but supplementary
                // data exists, i.e. the sheet holds just the supplementary block.
                if (datatableList.Count == 0 && buChongZiLiaoDataTable != null && columnCount > 0)
                {
                    // Column 0 holds the indented unit names and is auto-fitted; column 1
                    // (sequence numbers) keeps its width, and columns 2 onward, the z01 to z09
                    // values, get a fixed width of 140.
                    spreadSheet.AutoFitColumn(0);
                    if (columnCount > 2)
                    {
                        for (int i = 2; i < columnCount; i++)
                        {
                            spreadSheet.ActiveSheet.SetColumnWidth(i, SheetArea.Cells, 140);
                        }
                    }
                }
                //取消行号
                spreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
                // Events and automatic refresh are turned back on only after the workbook is
                // loaded and laid out; the first viewport is then scrolled back to column 0.
                spreadSheet.ResumeEvent();
                spreadSheet.AutoRefresh = true;
                spreadSheet.SetViewportLeftColumn(0, 0);
            }

        }
        #region 单位存在对比报表时使用

        /// <summary>
        /// 获取Xsl名称的集合
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetXslCollection()
        {
            // Built on the first call and cached in xslCollection; every later call returns the
            // same dictionary instance, so a caller that changes it changes it for all.
            if (xslCollection != null)
            {
                return xslCollection;
            }

            // Keys are table names ending in "表", matching both generators, which append "表" to
            // TableIndex when it is missing. Each family of six sub-table names shares one
            // template file, and each 附表 family uses the file with "f" before the extension.
            // Dictionary.Add throws on a repeated key, so a new entry must use a name not already
            // listed.
            xslCollection = new Dictionary<string, string>();

            xslCollection.Add("教财综过录1表", "z1.xls");
            xslCollection.Add("教财综过录1附表", "z1f.xls");
            xslCollection.Add("教财综过录2表", "z2.xls");
            xslCollection.Add("教财综过录2-1表", "z2.xls");
            xslCollection.Add("教财综过录2-1-1表", "z2.xls");
            xslCollection.Add("教财综过录2-1-2表", "z2.xls");
            xslCollection.Add("教财综过录2-2表", "z2.xls");
            xslCollection.Add("教财综过录2-3表", "z2.xls");

            xslCollection.Add("教财综过录2附表", "z2f.xls");
            xslCollection.Add("教财综过录2-1附表", "z2f.xls");
            xslCollection.Add("教财综过录2-1-1附表", "z2f.xls");
            xslCollection.Add("教财综过录2-1-2附表", "z2f.xls");
            xslCollection.Add("教财综过录2-2附表", "z2f.xls");
            xslCollection.Add("教财综过录2-3附表", "z2f.xls");

            xslCollection.Add("教财综过录3表", "z3.xls");
            xslCollection.Add("教财综过录3-1表", "z3.xls");
            xslCollection.Add("教财综过录3-1-1表", "z3.xls");
            xslCollection.Add("教财综过录3-1-2表", "z3.xls");
            xslCollection.Add("教财综过录3-2表", "z3.xls");
            xslCollection.Add("教财综过录3-3表", "z3.xls");

            xslCollection.Add("教财综过录3附表", "z3f.xls");
            xslCollection.Add("教财综过录3-1附表", "z3f.xls");
            xslCollection.Add("教财综过录3-1-1附表", "z3f.xls");
            xslCollection.Add("教财综过录3-1-2附表", "z3f.xls");
            xslCollection.Add("教财综过录3-2附表", "z3f.xls");
            xslCollection.Add("教财综过录3-3附表", "z3f.xls");

            xslCollection.Add("教财综过录3简表", "z3j.xls");
            xslCollection.Add("教财综过录3简-1表", "z3j.xls");
            xslCollection.Add("教财综过录3简-1-1表", "z3j.xls");
            xslCollection.Add("教财综过录3简-1-2表", "z3j.xls");
            xslCollection.Add("教财综过录3简-2表", "z3j.xls");
            xslCollection.Add("教财综过录3简-3表", "z3j.xls");

            xslCollection.Add("教财综过录3简附表", "z3jf.xls");
            xslCollection.Add("教财综过录3简-1附表", "z3jf.xls");
            xslCollection.Add("教财综过录3简-1-1附表", "z3jf.xls");
            xslCollection.Add("教财综过录3简-1-2附表", "z3jf.xls");
            xslCollection.Add("教财综过录3简-2附表", "z3jf.xls");
            xslCollection.Add("教财综过录3简-3附表", "z3jf.xls");

            xslCollection.Add("教财综过录4表", "z4.xls");
            xslCollection.Add("教财综过录4-1表", "z4.xls");
            xslCollection.Add("教财综过录4-1-1表", "z4.xls");
            xslCollection.Add("教财综过录4-1-2表", "z4.xls");
            xslCollection.Add("教财综过录4-2表", "z4.xls");
            xslCollection.Add("教财综过录4-3表", "z4.xls");

            xslCollection.Add("教财综过录4附表", "z4f.xls");
            xslCollection.Add("教财综过录4-1附表", "z4f.xls");
            xslCollection.Add("教财综过录4-1-1附表", "z4f.xls");
            xslCollection.Add("教财综过录4-1-2附表", "z4f.xls");
            xslCollection.Add("教财综过录4-2附表", "z4f.xls");
            xslCollection.Add("教财综过录4-3附表", "z4f.xls");

            xslCollection.Add("教财综过录4A表", "z4a.xls");
            xslCollection.Add("教财综过录4A-1表", "z4a.xls");
            xslCollection.Add("教财综过录4A-1-1表", "z4a.xls");
            xslCollection.Add("教财综过录4A-1-2表", "z4a.xls");
            xslCollection.Add("教财综过录4A-2表", "z4a.xls");
            xslCollection.Add("教财综过录4A-3表", "z4a.xls");

            xslCollection.Add("教财综过录4A附表", "z4af.xls");
            xslCollection.Add("教财综过录4A-1附表", "z4af.xls");
            xslCollection.Add("教财综过录4A-1-1附表", "z4af.xls");
            xslCollection.Add("教财综过录4A-1-2附表", "z4af.xls");
            xslCollection.Add("教财综过录4A-2附表", "z4af.xls");
            xslCollection.Add("教财综过录4A-3附表", "z4af.xls");

            xslCollection.Add("教财综过录4B表", "z4b.xls");
            xslCollection.Add("教财综过录4B-1表", "z4b.xls");
            xslCollection.Add("教财综过录4B-1-1表", "z4b.xls");
            xslCollection.Add("教财综过录4B-1-2表", "z4b.xls");
            xslCollection.Add("教财综过录4B-2表", "z4b.xls");
            xslCollection.Add("教财综过录4B-3表", "z4b.xls");

            xslCollection.Add("教财综过录4B附表", "z4bf.xls");
            xslCollection.Add("教财综过录4B-1附表", "z4bf.xls");
            xslCollection.Add("教财综过录4B-1-1附表", "z4bf.xls");
            xslCollection.Add("教财综过录4B-1-2附表", "z4bf.xls");
            xslCollection.Add("教财综过录4B-2附表", "z4bf.xls");
            xslCollection.Add("教财综过录4B-3附表", "z4bf.xls");

            xslCollection.Add("教财综过录4C表", "z4c.xls");
            xslCollection.Add("教财综过录4C-1表", "z4c.xls");
            xslCollection.Add("教财综过录4C-1-1表", "z4c.xls");
            xslCollection.Add("教财综过录4C-1-2表", "z4c.xls");
            xslCollection.Add("教财综过录4C-2表", "z4c.xls");
            xslCollection.Add("教财综过录4C-3表", "z4c.xls");

            xslCollection.Add("教财综过录4C附表", "z4cf.xls");
            xslCollection.Add("教财综过录4C-1附表", "z4cf.xls");
            xslCollection.Add("教财综过录4C-1-1附表", "z4cf.xls");
            xslCollection.Add("教财综过录4C-1-2附表", "z4cf.xls");
            xslCollection.Add("教财综过录4C-2附表", "z4cf.xls");
            xslCollection.Add("教财综过录4C-3附表", "z4cf.xls");

            xslCollection.Add("教财综过录4D表", "z4d.xls");
            xslCollection.Add("教财综过录4D-1表", "z4d.xls");
            xslCollection.Add("教财综过录4D-1-1表", "z4d.xls");
            xslCollection.Add("教财综过录4D-1-2表", "z4d.xls");
            xslCollection.Add("教财综过录4D-2表", "z4d.xls");
            xslCollection.Add("教财综过录4D-3表", "z4d.xls");

            xslCollection.Add("教财综过录4D附表", "z4df.xls");
            xslCollection.Add("教财综过录4D-1附表", "z4df.xls");
            xslCollection.Add("教财综过录4D-1-1附表", "z4df.xls");
            xslCollection.Add("教财综过录4D-1-2附表", "z4df.xls");
            xslCollection.Add("教财综过录4D-2附表", "z4df.xls");
            xslCollection.Add("教财综过录4D-3附表", "z4df.xls");

            xslCollection.Add("教财综过录4简表", "z4j.xls");
            xslCollection.Add("教财综过录4简-1表", "z4j.xls");
            xslCollection.Add("教财综过录4简-1-1表", "z4j.xls");
            xslCollection.Add("教财综过录4简-1-2表", "z4j.xls");
            xslCollection.Add("教财综过录4简-2表", "z4j.xls");
            xslCollection.Add("教财综过录4简-3表", "z4j.xls");

            xslCollection.Add("教财综过录4简附表", "z4jf.xls");
            xslCollection.Add("教财综过录4简-1附表", "z4jf.xls");
            xslCollection.Add("教财综过录4简-1-1附表", "z4jf.xls");
            xslCollection.Add("教财综过录4简-1-2附表", "z4jf.xls");
            xslCollection.Add("教财综过录4简-2附表", "z4jf.xls");
            xslCollection.Add("教财综过录4简-3附表", "z4jf.xls");

            xslCollection.Add("教财综过录4简A表", "z4ja.xls");
            xslCollection.Add("教财综过录4简A-1表", "z4ja.xls");
            xslCollection.Add("教财综过录4简A-1-1表", "z4ja.xls");
            xslCollection.Add("教财综过录4简A-1-2表", "z4ja.xls");
            xslCollection.Add("教财综过录4简A-2表", "z4ja.xls");
            xslCollection.Add("教财综过录4简A-3表", "z4ja.xls");

            xslCollection.Add("教财综过录4简A附表", "z4jaf.xls");
            xslCollection.Add("教财综过录4简A-1附表", "z4jaf.xls");
            xslCollection.Add("教财综过录4简A-1-1附表", "z4jaf.xls");
            xslCollection.Add("教财综过录4简A-1-2附表", "z4jaf.xls");
            xslCollection.Add("教财综过录4简A-2附表", "z4jaf.xls");
            xslCollection.Add("教财综过录4简A-3附表", "z4jaf.xls");

            xslCollection.Add("教财综过录4简B表", "z4jb.xls");
            xslCollection.Add("教财综过录4简B-1表", "z4jb.xls");
            xslCollection.Add("教财综过录4简B-1-1表", "z4jb.xls");
            xslCollection.Add("教财综过录4简B-1-2表", "z4jb.xls");
            xslCollection.Add("教财综过录4简B-2表", "z4jb.xls");
            xslCollection.Add("教财综过录4简B-3表", "z4jb.xls");

            xslCollection.Add("教财综过录4简B附表", "z4jbf.xls");
            xslCollection.Add("教财综过录4简B-1附表", "z4jbf.xls");
            xslCollection.Add("教财综过录4简B-1-1附表", "z4jbf.xls");
            xslCollection.Add("教财综过录4简B-1-2附表", "z4jbf.xls");
            xslCollection.Add("教财综过录4简B-2附表", "z4jbf.xls");
            xslCollection.Add("教财综过录4简B-3附表", "z4jbf.xls");

            xslCollection.Add("教财综过录4简C表", "z4jc.xls");
            xslCollection.Add("教财综过录4简C-1表", "z4jc.xls");
            xslCollection.Add("教财综过录4简C-1-1表", "z4jc.xls");
            xslCollection.Add("教财综过录4简C-1-2表", "z4jc.xls");
            xslCollection.Add("教财综过录4简C-2表", "z4jc.xls");
            xslCollection.Add("教财综过录4简C-3表", "z4jc.xls");

            xslCollection.Add("教财综过录4简C附表", "z4jcf.xls");
            xslCollection.Add("教财综过录4简C-1附表", "z4jcf.xls");
            xslCollection.Add("教财综过录4简C-1-1附表", "z4jcf.xls");
            xslCollection.Add("教财综过录4简C-1-2附表", "z4jcf.xls");
            xslCollection.Add("教财综过录4简C-2附表", "z4jcf.xls");
            xslCollection.Add("教财综过录4简C-3附表", "z4jcf.xls");

            xslCollection.Add("教财综过录4简D表", "z4jd.xls");
            xslCollection.Add("教财综过录4简D-1表", "z4jd.xls");
            xslCollection.Add("教财综过录4简D-1-1表", "z4jd.xls");
            xslCollection.Add("教财综过录4简D-1-2表", "z4jd.xls");
            xslCollection.Add("教财综过录4简D-2表", "z4jd.xls");
            xslCollection.Add("教财综过录4简D-3表", "z4jd.xls");

            xslCollection.Add("教财综过录4简D附表", "z4jdf.xls");
            xslCollection.Add("教财综过录4简D-1附表", "z4jdf.xls");
            xslCollection.Add("教财综过录4简D-1-1附表", "z4jdf.xls");
            xslCollection.Add("教财综过录4简D-1-2附表", "z4jdf.xls");
            xslCollection.Add("教财综过录4简D-2附表", "z4jdf.xls");
            xslCollection.Add("教财综过录4简D-3附表", "z4jdf.xls");

            xslCollection.Add("教财综过录5表", "z5.xls");
            xslCollection.Add("教财综过录5-1表", "z5.xls");
            xslCollection.Add("教财综过录5-1-1表", "z5.xls");
            xslCollection.Add("教财综过录5-1-2表", "z5.xls");
            xslCollection.Add("教财综过录5-2表", "z5.xls");
            xslCollection.Add("教财综过录5-3表", "z5.xls");

            xslCollection.Add("教财综过录5附表", "z5f.xls");
            xslCollection.Add("教财综过录5-1附表", "z5f.xls");
            xslCollection.Add("教财综过录5-1-1附表", "z5f.xls");
            xslCollection.Add("教财综过录5-1-2附表", "z5f.xls");
            xslCollection.Add("教财综过录5-2附表", "z5f.xls");
            xslCollection.Add("教财综过录5-3附表", "z5f.xls");

            xslCollection.Add("教财综过录6表", "z6.xls");
            xslCollection.Add("教财综过录6-1表", "z6.xls");
            xslCollection.Add("教财综过录6-1-1表", "z6.xls");
            xslCollection.Add("教财综过录6-1-2表", "z6.xls");
            xslCollection.Add("教财综过录6-2表", "z6.xls");
            xslCollection.Add("教财综过录6-3表", "z6.xls");

            xslCollection.Add("教财综过录6附表", "z6f.xls");
            xslCollection.Add("教财综过录6-1附表", "z6f.xls");
            xslCollection.Add("教财综过录6-1-1附表", "z6f.xls");
            xslCollection.Add("教财综过录6-1-2附表", "z6f.xls");
            xslCollection.Add("教财综过录6-2附表", "z6f.xls");
            xslCollection.Add("教财综过录6-3附表", "z6f.xls");

            xslCollection.Add("教财综过录11表", "z11.xls");
            xslCollection.Add("教财综过录11-1表", "z11.xls");
            xslCollection.Add("教财综过录11-1-1表", "z11.xls");
            xslCollection.Add("教财综过录11-1-2表", "z11.xls");
            xslCollection.Add("教财综过录11-2表", "z11.xls");
            xslCollection.Add("教财综过录11-3表", "z11.xls");

            xslCollection.Add("教财综过录11附表", "z11f.xls");
            xslCollection.Add("教财综过录11-1附表", "z11f.xls");
            xslCollection.Add("教财综过录11-1-1附表", "z11f.xls");
            xslCollection.Add("教财综过录11-1-2附表", "z11f.xls");
            xslCollection.Add("教财综过录11-2附表", "z11f.xls");
            xslCollection.Add("教财综过录11-3附表", "z11f.xls");

            xslCollection.Add("教财综过录12表", "z12.xls");
            xslCollection.Add("教财综过录12-1表", "z12.xls");
            xslCollection.Add("教财综过录12-1-1表", "z12.xls");
            xslCollection.Add("教财综过录12-1-2表", "z12.xls");
            xslCollection.Add("教财综过录12-2表", "z12.xls");
            xslCollection.Add("教财综过录12-3表", "z12.xls");

            xslCollection.Add("教财综过录12附表", "z12f.xls");
            xslCollection.Add("教财综过录12-1附表", "z12f.xls");
            xslCollection.Add("教财综过录12-1-1附表", "z12f.xls");
            xslCollection.Add("教财综过录12-1-2附表", "z12f.xls");
            xslCollection.Add("教财综过录12-2附表", "z12f.xls");
            xslCollection.Add("教财综过录12-3附表", "z12f.xls");

            // The 13 and 15 families have no 附表 entries, so a 附表 name in those families finds no
            // template and the generators return null.
            xslCollection.Add("教财综过录13表", "z13.xls");
            xslCollection.Add("教财综过录13-1表", "z13.xls");
            xslCollection.Add("教财综过录13-1-1表", "z13.xls");
            xslCollection.Add("教财综过录13-1-2表", "z13.xls");
            xslCollection.Add("教财综过录13-2表", "z13.xls");
            xslCollection.Add("教财综过录13-3表", "z13.xls");

            xslCollection.Add("教财综过录15表", "z15.xls");
            xslCollection.Add("教财综过录15-1表", "z15.xls");
            xslCollection.Add("教财综过录15-1-1表", "z15.xls");
            xslCollection.Add("教财综过录15-1-2表", "z15.xls");
            xslCollection.Add("教财综过录15-2表", "z15.xls");
            xslCollection.Add("教财综过录15-3表", "z15.xls");

            // This table has one entry with no sub-table variants.
            xslCollection.Add("教财综过录补1表", "zb1.xls");
            return xslCollection;
        }

        /// <summary>
        /// Null until GetXslCollection first runs.
        /// </summary>
        private static Dictionary<string, string> xslCollection;

        /// <summary>
        /// 导出过录表到新的SpreadSheet
        /// </summary>
        /// <param name="spreadSheet">新的SpreadSheet</param>
        /// <param name="datatableList">导出表的数据集合</param>
        /// <param name="buchongziliao"></param>
        public static void GenerateGuoLuDuiBiTable(GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spreadSheet,
            List<DataTableEx> datatableList, string[] buchongziliao = null)
        {
            // Same null guard as GenerateGuoLuTable.
            if (datatableList == null)
                return;
            SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
            // The comparison sheet always writes whole numbers. Because this flag is shared, it
            // also stays false for later supplementary blocks until GenerateGuoLuBiaoSpreadSheet
            // sets it again.
            IsRetainTwoDecimal = false;
            // Multi-unit comparison workbook; its template comes from the bbdb/Template folder
            // rather than glbcx/Template.
            ExcelFile ef = GenerateGuoLuDuiBiTables(datatableList, buchongziliao);
            //保存选中sheet
            string activeSheetName = ef.Worksheets.ActiveWorksheet.Name;

            // Same GemBox-to-Aspose-to-control round trip as GenerateGuoLuTable, with the stream
            // rewound and truncated between writers.
            using (MemoryStream ms = new MemoryStream())
            {
                //保存相应的excel文件 到一个内存流中
                ef.Save(ms, SaveOptions.XlsxDefault);

                ms.Position = 0;
                // 内存流中的Excel文件经Aspose重新保存为xlsx格式

                Aspose.Cells.Workbook book = new Aspose.Cells.Workbook(ms);
                ms.Position = 0;
                ms.SetLength(0);
                book.Save(ms, Aspose.Cells.SaveFormat.Xlsx);

                // 将Excel文件导入到spreadsheet中
                ms.Position = 0L;
                spreadSheet.OpenExcel(ms);
            }
            //取消行号
            spreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
            // Unlike the single-unit path there is no column resizing, so the template's widths
            // stay as they are.
            spreadSheet.ResumeEvent();
            spreadSheet.AutoRefresh = true;
            spreadSheet.SetViewportLeftColumn(0, 0);
        }
        /// <summary>
        /// 生成过录表(多单位)
        /// </summary>
        /// <param name="datatableList"></param>
        /// <returns></returns>
        /// <param name="buchongziliao"></param>
        public static ExcelFile GenerateGuoLuDuiBiTables(List<DataTableEx> datatableList, string[] buchongziliao = null)
        {
            // A null list gives a null workbook.
            if (datatableList == null)
                return null;

            // Stays null only when the list is empty, and is then set to the blank sheet added
            // below.
            ExcelWorksheet worksheet = null;
            // Sheet name used when no tables are given; otherwise it is replaced by the template's
            // base name, e.g. "z2" for "z2.xls".
            string name = "过录表";
            ExcelFile excelfile = new ExcelFile();

            //生成新的过录表
            if (datatableList.Count > 0)
            {
                // The pack URI needs the short assembly name, which is the part of FullName before
                // the first comma.
                Assembly asm = Assembly.GetExecutingAssembly();
                string assembly = asm.FullName;
                string projectName = assembly.Split(',')[0];
                string XslName = null;
                Dictionary<string, string> xslDic = GetXslCollection();
                // Only the first table's TableIndex picks the template, so every table in the list
                // is laid out with that one template.
                string biaoname = datatableList[0].TableIndex;
                // Example: TableIndex "教财综过录2-1" becomes "教财综过录2-1表", which maps to "z2.xls"; a
                // name already ending in "表" is used unchanged.
                if (!biaoname.EndsWith("表")) biaoname += "表";
                if (xslDic.ContainsKey(biaoname))
                    XslName = xslDic[biaoname];
                if (XslName == null)
                {
                    // An unmapped table name gives no workbook at all.
                    return null;
                }
                // This base name is also the biaohao passed to the fill step, where it is compared
                // with the table2017 column of the comparison settings.
                name = XslName.Split('.')[0];
                // Comparison templates are xlsx resources named glbdb_ plus the mapped name:
                // "z2.xls" gives ".../bbdb/Template/glbdb_z2.xlsx".
                string url_assembly1 = string.Format("pack://application:,,,/{0};component/bbdb/Template/glbdb_{1}", projectName, XslName.Replace(".xls", ".xlsx"));

                // The template is an embedded application resource, read through WPF's
                // GetResourceStream.
                System.Windows.Resources.StreamResourceInfo info = System.Windows.Application.GetResourceStream(new Uri(url_assembly1, UriKind.Absolute));
                // Loaded with xlsx options to match the renamed extension.
                excelfile = ExcelFile.Load(info.Stream, LoadOptions.XlsxDefault);
                // GemBox has read the whole template by now, so the resource stream can be closed.
                info.Stream.Close();

                // The template's active sheet is the one that gets filled and later shown.
                worksheet = excelfile.Worksheets.ActiveWorksheet;
            }
            //将数据添加到sheet中
            if (datatableList.Count > 0)
            {
                // Writes titles, table number and one data block per table into the template.
                GeneretaGuoLuBiaoDuiBiData(name, worksheet, datatableList);
            }
            else
            {
                //没有过录表时添加空sheet
                excelfile.Worksheets.Add(name);
                // With no tables the workbook holds a single blank sheet named "过录表".
                worksheet = excelfile.Worksheets.ActiveWorksheet;
            }

            return excelfile;
        }
        /// <summary>
        /// 产生过录表数据(多单位)
        /// </summary>
        /// <param name="biaohao">表号</param>
        /// <param name="worksheet">sheet对象</param>
        /// <param name="tables">过录表数据集合</param>
        private static void GeneretaGuoLuBiaoDuiBiData(string biaohao, ExcelWorksheet worksheet, List<DataTableEx> tables)
        {
            // 单位个数
            int danweiCount = tables.Count - 1;

            // 指标栏数
            int zhibielanCount = worksheet.Rows.Count;

            //栏的个数
            int lanCount = worksheet.Columns.Count;

            // The template's row count is taken as the header height, and its column count as the
            // layout width. The first table supplies titles, table number and first indicator.
            // Each table's rows are then appended below the last used row. Between tables the
            // template header rows are copied down, so every later table sits under its own
            // heading block carrying its own indicator.
            DataTableEx tabledEx1 = tables[0];

            // 取得指标栏样式
            ExcelFont zhibielanFont = worksheet.Rows[zhibielanCount - 1].Cells[0].Style.Font;

            // 生成标题
            worksheet.Cells[0, 0].Value = tabledEx1.Theme1;
            // Rows 0 and 1 of column 0 receive Theme1 and Theme2; Theme2 may be null when the
            // source title had no second line.
            worksheet.Cells[1, 0].Value = tabledEx1.Theme2;

            //生成表号、单位
            ExcelCell cell = worksheet.Cells[3, lanCount - 1];
            // The table-number cell sits in row 3 of the last template column and is rewritten
            // only when the template already has text there.
            object bihao = cell.Value;
            string bihao1;
            if (bihao != null)
            {
                //去掉表中最后一个字符串
                bihao1 = tabledEx1.TableIndex.Trim();
                // A trailing "表" is trimmed and added back so it appears once: both "教财综过录2-1表"
                // and "教财综过录2-1" give "表    号：教财综过录2-1表".
                if (bihao1.EndsWith("表"))
                    bihao1 = bihao1.Substring(0, bihao1.Length - 1);
                cell.Value = string.Format("表    号：{0}表", bihao1);
            }

            // 生成指标
            ExcelCell cell2 = worksheet.Cells[4, 0];
            // Row 4, column 0 takes the first table's indicator; later tables get theirs in the
            // copied header blocks.
            cell2.Value = tabledEx1.Indicator;

            // 去第1个地区表,循环建立内容
            for (int z = 1; z <= danweiCount + 1; z++)
            {
                // z runs from 1 to tables.Count, so tables[z - 1] is the current table and
                // tables[z], used after its rows, is the next one.
                DataTableEx tableRecord = tables[z - 1];
                int rowCount = tableRecord.DataTable.Rows.Count;
                // Rows.Count is one past the last used row, so each table's rows start directly
                // below the header block above them.
                int rowStart = worksheet.Rows.Count;
                int record = 0;
                // One sheet row per DataTable row: k indexes the sheet and record indexes the
                // DataTable.
                for (int k = rowStart; k < rowStart + rowCount; k++)
                {
                    ExcelRow row = worksheet.Rows[k];
                    if (k != rowStart)
                    {
                        // Rows after the first take the first data row's height, so the template's
                        // first data row sets the height for the whole block.
                        row.Height = worksheet.Rows[rowStart].Height;
                    }
                    DataRow dr = tableRecord.DataTable.Rows[record];
                    record++;

                    ExcelCell cell3 = null, cell4 = null;
                    CellStyle style3 = null, style4 = null;
                    // colIndex numbers the source columns z01, z02, ... and advances once per
                    // filled column triple.
                    int colIndex = 1;
                    for (int i = 0; i < lanCount; i++)
                    {
                        // From i = 2 on, columns come in triples: last-year value at column i
                        // (cell3), current value at i + 1 (cell5), and percentage change at i + 2
                        // (cell4); columns 0 and 1 (name and sequence) are not shifted. Example: i
                        // = 2 writes z01 into columns 2, 3 and 4; after i += 2 and the loop
                        // increment, i = 5 writes z02 into columns 5, 6 and 7.
                        ExcelCell cell5 = i < 2 ? worksheet.Cells[row.Index, i] :
                            worksheet.Cells[row.Index, i + 1];
                        CellStyle style = cell5.Style;
                        // Every touched cell gets thin black outside borders, centred alignment
                        // and the header font before the column-specific changes below.
                        cell5.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);

                        style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                        style.VerticalAlignment = VerticalAlignmentStyle.Center;
                        style.Font = zhibielanFont;
                        if (i > 1)
                        {
                            cell3 = worksheet.Cells[row.Index, i];
                            style3 = cell3.Style;
                            cell3.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);

                            style3.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            style3.VerticalAlignment = VerticalAlignmentStyle.Center;
                            style3.Font = zhibielanFont;

                            cell4 = worksheet.Cells[row.Index, i + 2];
                            style4 = cell4.Style;
                            cell4.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);

                            style4.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            style4.VerticalAlignment = VerticalAlignmentStyle.Center;
                            style4.Font = zhibielanFont;
                        }
                        if (i == 0)
                        {
                            // Column 0 holds the unit name, indented by level in SetDQMCCellValue;
                            // the row also needs a dqdm column.
                            string columnName = "dqmc";
                            object value = dr[columnName];
                            if (value != null)
                            {
                                SetDQMCCellValue(dr, cell5);
                            }

                            // Names are left-aligned, and their left border is removed so the name
                            // column has no outer left edge.
                            style.HorizontalAlignment = HorizontalAlignmentStyle.Left;
                            style.Borders.SetBorders(MultipleBorders.Left, System.Drawing.Color.Black, LineStyle.None);
                        }
                        else if (i == 1)
                        {
                            // Sequence numbers restart at 1 for each table.
                            cell5.Value = k - rowStart + 1;
                        }
                        else if (i > 1)
                        {
                            style.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                            style3.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                            style4.HorizontalAlignment = HorizontalAlignmentStyle.Right;

                            // When the change column is the sheet's last column its right border
                            // is removed, matching the open left edge of column 0.
                            if (i + 2 == lanCount - 1)
                            {
                                cell4.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                            }
                            // Example: colIndex 3 gives "z03"; a column the table lacks leaves
                            // that triple empty.
                            string columnName = string.Format("z{0:D2}", colIndex);
                            if (tableRecord.DataTable.Columns.Contains(columnName))
                            {

                                object value = dr[columnName];

                                //获取上一年度指标数值
                                double? lastZongBiaoValue;
                                // The lookup reads this row's xuhao and dqdm; a null result means
                                // there is no mapping or no earlier-year value, and then only the
                                // current value is written.
                                lastZongBiaoValue = GetLastYearZongBiaoValue(columnName,biaohao, dr["xuhao"].ToString(), dr["dqdm"].ToString(), tableRecord);

                                if (value != null)
                                {
                                    double doubleValue;
                                    // Text that does not parse leaves doubleValue at 0.
                                    double.TryParse(value.ToString(), out doubleValue);
                                    // Casting to long drops the fraction toward zero, so 1234.9
                                    // becomes 1234 and -1234.9 becomes -1234; the unit and decimal
                                    // settings play no part here.
                                    cell5.Value = (long)(doubleValue);
                                    style.NumberFormat = "#,##0";

                                    //添加比较字段 数值 百分比
                                    if (lastZongBiaoValue.HasValue)//上一年数值不为null时
                                    {
                                        // The earlier-year value is truncated the same way.
                                        cell3.Value = (long)(lastZongBiaoValue.Value);
                                        cell3.Style.NumberFormat = "#,##0";

                                        if (lastZongBiaoValue.GetValueOrDefault() != 0 || !lastZongBiaoValue.HasValue)//不为0时计算
                                        {
                                            // Change against last year in percent, from the
                                            // untruncated current value; it is written only when
                                            // last year's value is not 0. Example: current 1200,
                                            // last year 1000 gives (1200 − 1000) / 1000 × 100 =
                                            // 20, shown as "20.00".
                                            cell4.Value = ((doubleValue - lastZongBiaoValue) / lastZongBiaoValue) * 100;
                                            cell4.Style.NumberFormat = "0.00";
                                        }
                                    }
                                    colIndex++;
                                    // Steps over the two columns just filled, so the next pass
                                    // starts at the next triple.
                                    i += 2;
                                }
                            }
                        }
                    }
                }
                // Runs after every table but the last: z < danweiCount + 1 is the same as z <
                // tables.Count.
                if (tables.Count > 1 && z < danweiCount + 1)
                {
                    // Copies each template header row to the bottom with InsertCopy. For the first
                    // header row the target index is one past the last used row; for the others it
                    // is the current last row.
                    for (int i = 0; i < zhibielanCount; i++)
                    {
                        ExcelRow row1 = worksheet.Rows[i];
                        ExcelRow row2 = worksheet.Rows[i == 0 ? worksheet.Rows.Count : worksheet.Rows.Count - 1];

                        // Row-level style and hidden state are copied onto the target before the
                        // insert.
                        row2.Style = row1.Style;
                        row2.Hidden = row1.Hidden;

                        row2.InsertCopy(1, row1);
                    }
                    // index1 is the row offset between the template header and its copied block;
                    // below, styles are copied cell by cell and every merged range in the header
                    // is merged again at the same columns, shifted down by index1.
                    int index1 = worksheet.Rows.Count - zhibielanCount - 1;
                    for (int i = 0; i < zhibielanCount; i++)
                    {
                        ExcelRow row1 = worksheet.Rows[i];
                        ExcelRow row2 = worksheet.Rows[worksheet.Rows.Count - zhibielanCount - 1 + i];

                        for (int k = 0; k < lanCount; k++)
                        {
                            row2.Cells[k].Style = row1.Cells[k].Style;
                            CellRange cellRange = row1.Cells[k].MergedRange;
                            if (cellRange != null)
                            {
                                int firRowIndex = cellRange.FirstRowIndex + index1;
                                int lastRowIndex = cellRange.LastRowIndex + index1;
                                // Example: a header range over rows 0 to 1 becomes rows index1 to
                                // index1 + 1.
                                worksheet.Cells.GetSubrangeAbsolute(firRowIndex, cellRange.FirstColumnIndex, lastRowIndex, cellRange.LastColumnIndex).Merged = true;
                            }
                        }
                    }

                    // Row index1 + 4 in the copied block matches template row 4, where the first
                    // indicator went; it now takes the next table's indicator.
                    ExcelCell cell1a = worksheet.Cells[worksheet.Rows.Count - 1 - zhibielanCount + 4, 0];
                    cell1a.Value = tables[z].Indicator;

                }
            }
        }


        /// <summary>
        /// 获取2016和2017的对应的指标
        /// </summary>
        /// <returns></returns>
        public static List<GenericKV<string, string, string, string, string>> GetGuoLuBiaoDuiBiSetting()
        {
            // The first call reads the settings workbook and fills the shared cache; later calls
            // return the same list without reading the file again.
            if (columns2016columns2017Items == null)
            {
                columns2016columns2017Items = new List<GenericKV<string, string, string, string, string>>();

                // The path is taken from the application base directory and the first sheet (index
                // 0) is read; its rows need the columns table2017, xuhao_2016, xuhao_2017,
                // lie_2016 and lie_2017.
                var settingDt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData/2017/Glb/setting_glbdb.xlsx"), 0);

                for (int i = 0; i < settingDt.Rows.Count; i++)
                {
                    DataRow row = settingDt.Rows[i];
                    var item =
                        new GenericKV
                            <
                            string //2017表号
                            , string //2016序号

                            , string //2017序号
                            , string //2016列名
                            , string //2017列名
                            >();

                    // Key1, Key3 and Key5 are matched against the current template base name,
                    // xuhao and column; Key2 and Key4 locate the earlier-year row and column.
                    item.Key1 = row.Get<string>("table2017");
                    item.Key2 = row.Get<string>("xuhao_2016");
                    item.Key3 = row.Get<string>("xuhao_2017");

                    item.Key4 = row.Get<string>("lie_2016");
                    item.Key5 = row.Get<string>("lie_2017");


                    // Rows keep their file order, and lookups take the first match, so an earlier
                    // row wins over a later one with the same keys.
                    columns2016columns2017Items.Add(item);

                }
            }
            return columns2016columns2017Items;
        }

        /// <summary>
        /// 获取上一年度汇总表的数值
        /// </summary>
        /// <param name="currentYearColumnName">当前年度的字段名</param>
        /// <param name="currentTableName">当前表号</param>
        /// <param name="currentXuhao">当前指标序号</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="tableEx">当前年度的表myTableEx</param>
        /// <returns></returns>
        static double? GetLastYearZongBiaoValue(string currentYearColumnName, string currentTableName, string currentXuhao, string dqdm, DataTableEx tableEx)
        {
            // Without an earlier-year table there is nothing to compare, so null is returned and
            // the cache is not loaded.
            if (tableEx == null || tableEx.SecondDataTable == null)
                return null;
            // Fills the same shared cache as GetGuoLuBiaoDuiBiSetting when it is still empty, so
            // either method may run first.
            if (columns2016columns2017Items == null)
            {
                columns2016columns2017Items = new List<GenericKV<string, string, string, string, string>>();

                var settingDt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData/2017/Glb/setting_glbdb.xlsx"), 0);

                for (int i = 0; i < settingDt.Rows.Count; i++)
                {
                    DataRow row = settingDt.Rows[i];
                    var item =
                        new GenericKV
                            <
                            string //2017表号
                            , string //2016序号

                            , string //2017序号
                            , string //2016列名
                            , string //2017列名
                            >();

                    item.Key1 = row.Get<string>("table2017");
                    item.Key2 = row.Get<string>("xuhao_2016");
                    item.Key3 = row.Get<string>("xuhao_2017");

                    item.Key4 = row.Get<string>("lie_2016");
                    item.Key5 = row.Get<string>("lie_2017");


                    columns2016columns2017Items.Add(item);

                }
            }

            // Exact, case-sensitive matching. Example: in table "z2" at xuhao "3", column "z04"
            // finds the row whose table2017 is "z2", xuhao_2017 is "3" and lie_2017 is "z04".
            GenericKV<string
                    , string

                    , string
                    , string
                    , string
                    > s = columns2016columns2017Items.FirstOrDefault(i =>
                        i.Key1 == currentTableName && i.Key3 == currentXuhao &&
                        i.Key5 == currentYearColumnName);

            if (s == null)
            {
                return null;
            }

            // An empty earlier-year xuhao, or an earlier-year column the second table lacks, means
            // the indicator has no counterpart and gives null.
            if (string.IsNullOrEmpty(s.Key2) || !tableEx.SecondDataTable.Columns.Contains(s.Key4))
                return null;
            // Single quotes are doubled because dqdm goes inside a quoted literal of a
            // DataTable.Select filter expression.
            string safeDqdm = dqdm == null ? null : dqdm.Replace("'", "''");
            // Key2 is inserted without quotes, so it is compared with xuhao as a number: Key2 "5"
            // and dqdm "A01" give "xuhao=5 and dqdm='A01'".
            var rows = tableEx.SecondDataTable.Select("xuhao=" + s.Key2 + " and dqdm='" + safeDqdm + "'");
            // Only the first matching row is used; no row or a DBNull cell gives null, so the
            // comparison cells stay blank instead of showing 0.
            if (rows == null || rows.Length == 0 || rows[0][s.Key4] == null || rows[0][s.Key4] == DBNull.Value)
                return null;
            else
                return Convert.ToDouble(rows[0][s.Key4]);
        }

        #endregion
        /// <summary>
        /// 生成过录表(单一单位)
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="guoLuBiaoTableName"></param>
        /// <param name="glbIndicatorList"></param>
        /// <param name="guoLuJiCi"></param>
        /// <param name="quShuLeiXing"></param>
        /// <param name="danWei"></param>
        /// <param name="IsEmptySheet"></param>
        /// <param name="isRetainTwoDecimal"></param>
        /// <returns></returns>
        public static ExcelFile GenerateGuoLuBiaoSpreadSheet(string dqdm, string guoLuBiaoTableName,
            System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelGLBIndicator> glbIndicatorList,
            GuoLuJiBie guoLuJiCi, QuShuLeiXing quShuLeiXing, JiSuanUnit danWei, ref bool IsEmptySheet, bool isRetainTwoDecimal = false)
        {
            // Builds the single-unit workbook and reports through IsEmptySheet whether it has any
            // positive value; null is returned when the data access, the table info or the
            // indicator list is missing.
            List<IxvoLia.Common.DataTableEx> dataTableList = new List<IxvoLia.Common.DataTableEx>();

            // These shared statics are read later by GeneretaData and GenerateBuChongZiLiao, so
            // they are set before any generation and stay in effect for later calls.
            JiSuanUnit_GuoLuBiaoQuery = danWei;
            IsRetainTwoDecimal = isRetainTwoDecimal;
            DataTable buChongZiLiaoDataTable = null;
            // Names ending in "_xzhz", in any case, skip the data layer because their indicators
            // already carry their tables.
            if (guoLuBiaoTableName.ToLower().EndsWith("_xzhz"))
            {
                ProcessGuoLuBiaoSpreadSheet_XZHZ(dataTableList, out buChongZiLiaoDataTable, glbIndicatorList);
            }
            else
            {
                // Other names need the data-access object resolved from DALResolver; without it no
                // workbook is built.
                var dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
                if (dalGlb == null)
                    return null;

                // Table metadata (the ZBBH number and the titles) is looked up by the lower-cased
                // name.
                IxvoLia.Model.ModelGLBInfo modelGlbInfo =
                     dalGlb.GetGlbInfo(guoLuBiaoTableName.ToLower().Replace("_xzhz", ""));
                if (modelGlbInfo == null)
                    return null;

                bool hasBuChong = false;
                IxvoLia.Common.DataTableEx dataTableEx = null;

                string guoLuBiaoName = guoLuBiaoTableName.ToLower();

                // An empty indicator list returns null here, before any query; in the "_xzhz"
                // branch it yields a blank sheet with IsEmptySheet true instead.
                if (glbIndicatorList == null || glbIndicatorList.Count == 0)
                    return null;

                DataTable dataTable;
                foreach (IxvoLia.Model.ModelGLBIndicator glbIndicator in glbIndicatorList)
                {
                    //序号为0时表示补充资料
                    if (glbIndicator.xuhao == 0)
                    {
                        // Indicators with xuhao 0 are not queried as tables; they only turn on the
                        // supplementary query after the loop.
                        hasBuChong = true;

                        continue;
                    }

                    // One query per indicator, with the level and data-type enum values passed as
                    // ints; null results are dropped, so the list can be shorter than the
                    // indicator list.
                    dataTable = dalGlb.SelectDataTable(guoLuBiaoName, dqdm, (int)glbIndicator.xuhao, (int)guoLuJiCi, (int)quShuLeiXing);
                    if (dataTable != null)
                    {
                        dataTableEx = new IxvoLia.Common.DataTableEx();
                        dataTableEx.Indicator = glbIndicator.zhibiao;
                        dataTableEx.DataTable = dataTable;
                        // TableIndex comes from ZBBH and later picks the template through
                        // GetXslCollection.
                        dataTableEx.TableIndex = modelGlbInfo.ZBBH;
                        dataTableEx.Theme1 = modelGlbInfo.biaoti1;
                        if (!string.IsNullOrEmpty(modelGlbInfo.biaoti2))
                        {
                            // The subtitle's data-type words are swapped to the selected type:
                            // HeJi turns both "地方" and "中央" into "合计", ZhongYang turns the others
                            // into "中央", DiFang into "地方". Other values, and an empty biaoti2,
                            // leave Theme2 unset.
                            switch (quShuLeiXing)
                            {
                                case QuShuLeiXing.HeJi:
                                    dataTableEx.Theme2 = modelGlbInfo.biaoti2.Replace("地方", "合计");
                                    dataTableEx.Theme2 = dataTableEx.Theme2.Replace("中央", "合计");
                                    break;
                                case QuShuLeiXing.ZhongYang:
                                    dataTableEx.Theme2 = modelGlbInfo.biaoti2.Replace("地方", "中央");
                                    dataTableEx.Theme2 = dataTableEx.Theme2.Replace("合计", "中央");
                                    break;
                                case QuShuLeiXing.DiFang:
                                    dataTableEx.Theme2 = modelGlbInfo.biaoti2.Replace("合计", "地方");
                                    dataTableEx.Theme2 = dataTableEx.Theme2.Replace("中央", "地方");
                                    break;
                                default:
                                    break;
                            }
                        }
                        dataTableList.Add(dataTableEx);
                    }
                }


                // 如果有补充资料
                buChongZiLiaoDataTable = hasBuChong ? dalGlb.GetBuChongZiLiao(guoLuBiaoName, dqdm, (int)guoLuJiCi, (int)quShuLeiXing) : null;
            }

            // Starts as true when no table has any rows.
            IsEmptySheet = !dataTableList.Exists(item => item.DataTable.Rows.Count > 0);
            if (!IsEmptySheet)
            {
                // When some table has rows, non-null tables are checked in order and the first one
                // holding a positive z value ends the check with false. Example: a list of [all
                // zero, one value 5] sets true, then false, and stops.
                for (int i = 0; i < dataTableList.Count; i++)
                {
                    var item = dataTableList[i];
                    if (item != null)
                    {
                        if (!DataTableAllZero(item.DataTable))
                        {
                            IsEmptySheet = false;
                            break;
                        }
                        IsEmptySheet = true;
                    }
                }
            }
            // A sheet still empty after the main tables counts as non-empty when the supplementary
            // data holds a positive z value.
            if (buChongZiLiaoDataTable != null)
            {
                if (IsEmptySheet)
                    IsEmptySheet = DataTableAllZero(buChongZiLiaoDataTable);
            }
            // The workbook is built whatever IsEmptySheet says; the flag only reports back to the
            // caller.
            return GenerateGuoLuTables(dataTableList, buChongZiLiaoDataTable);
        }

        /// <summary>
        /// 自定义国录表汇总(生成是为空的null)
        /// </summary>
        /// <param name="dataTableList"></param>
        /// <param name="buChongZiLiaoDataTable"></param>
        /// <param name="glbIndicatorList"></param>
        private static void ProcessGuoLuBiaoSpreadSheet_XZHZ(List<DataTableEx> dataTableList, out DataTable buChongZiLiaoDataTable, System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelGLBIndicator> glbIndicatorList)
        {
            // The out parameter is set first so every exit, including the early return, leaves it
            // defined.
            buChongZiLiaoDataTable = null;
            if (glbIndicatorList == null || glbIndicatorList.Count == 0)
                return;
            DataTableEx dataTableEx;
            foreach (ModelGLBIndicator glbIndicator in glbIndicatorList)
            {
                //序号为0时表示补充资料
                dataTableEx = glbIndicator.DataTableEx as DataTableEx;
                // Indicators whose DataTableEx is null, or not a DataTableEx, are skipped
                // entirely.
                if(dataTableEx == null)
                    continue;
                // An xuhao-0 entry supplies the supplementary table, and a later one replaces an
                // earlier one; other entries are added in indicator order with their prebuilt
                // titles and TableIndex.
                if (glbIndicator.xuhao == 0 && glbIndicator.DataTableEx != null)
                {
                    buChongZiLiaoDataTable = dataTableEx.DataTable;
                }
                else
                {
                    dataTableList.Add(dataTableEx);
                }
            }
        }

        /// <summary>
        /// 判断表是否全为0
        /// </summary>
        /// <param name="table"></param>
        /// <returns>为0返回空</returns>
        static bool DataTableAllZero(DataTable table)
        {
            // True for a null or row-less table, and when no column whose name starts with "z"
            // holds a value above 0. Negative values count like zero: a row with z01 = -5 and
            // every other z column 0 still counts as all zero. DBNull cells are skipped; other z
            // values must convert to double.
            bool isEmpty = true;
            if (table == null || table.Rows.Count == 0)
                return isEmpty;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                if (row == null)
                    continue;
                // The inner break only ends the scan of the current row; later rows are still
                // visited but cannot turn the result back to true.
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    DataColumn column = table.Columns[j];
                    if(!column.ColumnName.StartsWith("z"))
                        continue;
                    if (!Convert.IsDBNull(row[column.ColumnName]) && Convert.ToDouble(row[column.ColumnName]) > 0)
                    {
                        isEmpty = false;
                        break;
                    }
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// 生成过录表(单一单位)
        /// </summary>
        /// <param name="datatableList"></param>
        /// <param name="buChongZiLiaoDataTable"></param>
        /// <param name="buchongziliao"></param>
        /// <returns></returns>
        internal static ExcelFile GenerateGuoLuTables(List<DataTableEx> datatableList, DataTable buChongZiLiaoDataTable, string[] buchongziliao = null)
        {
            // A null list gives a null workbook.
            if (datatableList == null)
                return null;

            ExcelWorksheet worksheet = null;
            string name = "过录表";
            ExcelFile excelfile = new ExcelFile();

            //生成新的过录表
            if (datatableList.Count > 0)
            {
                // Template selection mirrors the comparison generator, but these templates are the
                // .xls files under glbcx/Template and are loaded with XlsDefault.
                Assembly asm = Assembly.GetExecutingAssembly();
                string assembly = asm.FullName;
                string projectName = assembly.Split(',')[0];
                string XslName = null;
                Dictionary<string, string> xslDic = GetXslCollection();
                string biaoname = datatableList[0].TableIndex;
                if (!biaoname.EndsWith("表")) biaoname += "表";
                if (xslDic.ContainsKey(biaoname))
                    XslName = xslDic[biaoname];
               
                if (XslName == null)
                {
                    return null;
                }
                name = XslName.Split('.')[0];
                string url_assembly1 = string.Format("pack://application:,,,/{0};component/glbcx/Template/{1}", projectName, XslName);

                System.Windows.Resources.StreamResourceInfo info = System.Windows.Application.GetResourceStream(new Uri(url_assembly1, UriKind.Absolute));
                excelfile = ExcelFile.Load(info.Stream, LoadOptions.XlsDefault);
                info.Stream.Close();

                worksheet = excelfile.Worksheets.ActiveWorksheet;
            }
            //将数据添加到sheet中
            if (datatableList.Count > 0)
            {
                // The template base name ("z5", "z6", ...) passed here switches on the z5 and z6
                // special cases in GeneretaData.
                GeneretaData(name, worksheet, datatableList);
            }
            else
            {
                //没有过录表时生成 生成补充资料
                excelfile.Worksheets.Add(name);
                // With no tables a blank "过录表" sheet is added. The supplementary block is written
                // next on either path, below whatever the sheet already holds, so it has to follow
                // the data fill.
                worksheet = excelfile.Worksheets.ActiveWorksheet;
            }
            //生成补充资料
            GenerateBuChongZiLiao(worksheet, buChongZiLiaoDataTable);
            return excelfile;
        }
        #region 生成过录表需要的方法

        /// <summary>
        /// Writes a unit name with leading spaces by level so the name column reads as a tree. The
        /// row needs dqmc and dqdm columns; levelnum is optional, and without it the name is
        /// written unindented.
        /// </summary>
        private static void SetDQMCCellValue(DataRow row, ExcelCell curCell)
        {
            if (row == null || curCell == null)
                return;
            string dqmc = row["dqmc"].ToString();
            string dqdm = row["dqdm"].ToString();

            // 地区名称为空时不处理
            if (string.IsNullOrEmpty(dqmc))
                return;
            // A row without a code is written only when its name is "合计"; other code-less rows,
            // and rows with an empty name, leave the cell untouched.
            if (string.IsNullOrEmpty(dqdm) && dqmc != "合计")
                return;
            if (row.Table.Columns.Contains("levelnum"))
            {
                string levelNum = row["levelnum"].ToString();
                // Level "0" gets one space, "1" two, "2" two when the code ends in "0000000" and
                // three otherwise, "4" five; any other level value gets none.
                switch (levelNum)
                {
                    case "0":
                        dqmc = dqmc.Insert(0, " ");
                        break;
                    case "1":
                        dqmc = dqmc.Insert(0, "  ");
                        break;
                    case "2":
                        if (dqdm.EndsWith("0000000"))
                            dqmc = dqmc.Insert(0, "  ");
                        else if (dqdm.EndsWith("00000"))
                            dqmc = dqmc.Insert(0, "   ");
                        else
                            dqmc = dqmc.Insert(0, "   ");
                        break;
                    case "3":
                        // Longer suffixes are tested first because a code ending in "000099A" also
                        // ends in "0099A" and "99A"; letter case is ignored. Example at level 3:
                        // "12000099B" gets two spaces, "1230099B" three, "12345699C" four, and
                        // every other code four.
                        if (dqdm.EndsWith("000099A", StringComparison.CurrentCultureIgnoreCase) ||
                            dqdm.EndsWith("000099B", StringComparison.CurrentCultureIgnoreCase) ||
                            dqdm.EndsWith("000099C", StringComparison.CurrentCultureIgnoreCase))
                            dqmc = dqmc.Insert(0, "  ");
                        else if (dqdm.EndsWith("0099A", StringComparison.CurrentCultureIgnoreCase) ||
                            dqdm.EndsWith("0099B", StringComparison.CurrentCultureIgnoreCase) ||
                            dqdm.EndsWith("0099C", StringComparison.CurrentCultureIgnoreCase))
                            dqmc = dqmc.Insert(0, "   ");
                        else if (dqdm.EndsWith("99A", StringComparison.CurrentCultureIgnoreCase) ||
                            dqdm.EndsWith("99B", StringComparison.CurrentCultureIgnoreCase) ||
                            dqdm.EndsWith("99C", StringComparison.CurrentCultureIgnoreCase))
                            dqmc = dqmc.Insert(0, "    ");
                        else if (dqdm.EndsWith("000"))
                            dqmc = dqmc.Insert(0, "    ");
                        else
                            dqmc = dqmc.Insert(0, "    ");
                        break;
                    case "4":
                        dqmc = dqmc.Insert(0, "     ");
                        break;
                    default:
                        break;
                }

            }
            // The indented name becomes the cell value; with levelnum absent or unmatched it is
            // written as read.
            curCell.Value = dqmc;
        }

        /// <summary>
        /// 生成补充资料
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="buChongZiLiaoDataTable"></param>
        private static void GenerateBuChongZiLiao(ExcelWorksheet sheet, DataTable buChongZiLiaoDataTable)
        {
            // A null sheet, a null table or a table without rows writes nothing.
            if (sheet == null || buChongZiLiaoDataTable == null || buChongZiLiaoDataTable.Rows.Count == 0)
                return;
            int rowsCount = sheet.Rows.Count;
            // The block uses the font of the first cell in the sheet's last used row, or of cell
            // A1 when the sheet has no rows.
            ExcelFont font = rowsCount == 0 ? sheet.Cells[0, 0].Style.Font : sheet.Rows[rowsCount - 1].Cells[0].Style.Font;
            // 输出补充资料标题 
            ExcelCell bcTitle = sheet.Cells[rowsCount + 1, 0];
            // The title goes at rowsCount + 1, leaving one blank row under the existing content;
            // writing it grows Rows.Count, so the header row below lands right under the title.
            bcTitle.Value = "补充资料：";
            bcTitle.Style.Font = font;
            #region 输出表头
            // 输出表头
            int thRowIndex = sheet.Rows.Count;
            // The header row holds "单位名称" in column 0, "序号" in column 1 and "01" to "09" in
            // columns 2 to 10.
            var titleCell = sheet.Cells[thRowIndex, 0];
            // 输出表头001
            titleCell.Value = "单位名称";
            titleCell.Style.Font = font;
            titleCell.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
            titleCell.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);
            // As in the data blocks, column 0 has no left border.
            titleCell.SetBorders(MultipleBorders.Left, System.Drawing.Color.Black, LineStyle.None);

            // 输出表头002
            ExcelCell cell0002 = sheet.Cells[thRowIndex, 1];
            cell0002.Value = "序号";
            cell0002.Style.Font = font;
            cell0002.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
            cell0002.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);
            // 输出列序号
            for (int i = 1; i <= 9; i++)
            {
                // i from 1 to 9 puts the headers in columns 2 to 10, matching z01 to z09 below.
                var zCell = sheet.Cells[thRowIndex, i + 1];
                if (zCell != null)
                {
                    zCell.Value = string.Format("{0:D2}", i);
                    zCell.Style.Font = font;
                    zCell.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                    zCell.Style.Borders.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);
                    if (i == 11)
                    {
                        zCell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Transparent, LineStyle.None);
                    }
                }
            }
            #endregion

            #region 输出单位数
            // One sheet row per supplementary row, appended at the current Rows.Count; the
            // sequence number is the DataTable index plus 1, so a skipped null row still uses up a
            // number.
            for (int i = 0; i < buChongZiLiaoDataTable.Rows.Count; i++)
            {
                DataRow row = buChongZiLiaoDataTable.Rows[i];
                if (row == null) continue;
                int dataStartRowIndex = sheet.Rows.Count;
                var cell2 = sheet.Cells[dataStartRowIndex, 1];
                cell2.Value = i + 1;
                cell2.Style.Font = font;
                cell2.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                cell2.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);

                var cell1 = sheet.Cells[dataStartRowIndex, 0];
                // Same level-based name indentation as the main data blocks.
                SetDQMCCellValue(row, cell1);//name

                cell1.Style.Font = font;
                cell1.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);
                cell1.SetBorders(MultipleBorders.Left, System.Drawing.Color.Black, LineStyle.None);
                //生成数据
                for (int zIndex = 1; zIndex <= 9; zIndex++)
                {
                    // zIndex 1 to 9 reads z01 to z09 into columns 2 to 10, so the row must have
                    // all nine columns.
                    string columnName = string.Format("z{0:D2}", zIndex);
                    var cell = sheet.Cells[dataStartRowIndex, zIndex + 1];
                    cell.Style.NumberFormat = "#,##0";

                    // The format follows the shared IsRetainTwoDecimal flag; YiYuan below switches
                    // to two decimals regardless.
                    if (IsRetainTwoDecimal)
                    {
                        cell.Style.NumberFormat = "#,##0.00";
                    }
                    else
                    {
                        cell.Style.NumberFormat = "#,##0";
                    }

                    
                    // Each z value has to be convertible to a number.
                    double value = Convert.ToDouble(row[columnName]);
                    // Scaling and rounding follow the shared unit, with halves rounded away from
                    // zero. Example with 12,345,678.5: Yuan gives 12345679, or 12345678.5 with
                    // decimals; WanYuan gives 1235 or 1234.57; YiYuan gives 0.12. With None the
                    // cell gets no value.
                    switch (JiSuanUnit_GuoLuBiaoQuery)
                    {
                        case JiSuanUnit.Yuan:
                            if (!IsRetainTwoDecimal)
                            {
                                // Math.Round with AwayFromZero turns 2.5 into 3 and -2.5 into -3
                                // before the conversion to long.
                                cell.Value = Convert.ToInt64(Math.Round(value, MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                cell.Value = Math.Round(value, 2, MidpointRounding.AwayFromZero);
                            }
                            break;
                        case JiSuanUnit.QianYuan:
                            if (!IsRetainTwoDecimal)
                            {
                                cell.Value = Convert.ToInt64(Math.Round(Convert.ToDouble(value) * qianyuan, MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                cell.Value = Math.Round(Convert.ToDouble(value) * qianyuan, 2, MidpointRounding.AwayFromZero);
                            }

                            break;
                        case JiSuanUnit.WanYuan:
                            if (!IsRetainTwoDecimal)
                            {
                                cell.Value = Convert.ToInt64(Math.Round(value * wanyuan, MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                cell.Value = Math.Round(value * wanyuan, 2, MidpointRounding.AwayFromZero);
                            }
                            break;
                        case JiSuanUnit.YiYuan:
                            cell.Value = Math.Round(value * yiyuan, 2, MidpointRounding.AwayFromZero);
                            cell.Style.NumberFormat = "#,##0.00";
                            break;
                        case JiSuanUnit.None:
                            break;
                        default:
                            break;
                    }
                    // Font and borders are applied to every data cell, whatever the unit.
                    cell.Style.Font = font;
                    cell.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);
                    if (zIndex == 11)
                    {
                        cell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Transparent, LineStyle.None);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 产生过录表数据(单一单位)
        /// </summary>
        /// <param name="biaohao"></param>
        /// <param name="worksheet"></param>
        /// <param name="tables"></param>
        private static void GeneretaData(string biaohao, ExcelWorksheet worksheet, List<DataTableEx> tables)
        {
            // 单位个数
            int danweiCount = tables.Count - 1;

            // 指标栏数
            int zhibielanCount = worksheet.Rows.Count;

            //栏的个数
            int lanCount = worksheet.Columns.Count;

            // 取得指标栏样式
            ExcelFont zhibielanFont = worksheet.Rows[zhibielanCount - 1].Cells[0].Style.Font;

            // Fills the single-unit template: titles and table number from the first table, unit
            // labels from the shared unit, then one block per table with name, sequence number and
            // values. Between tables the header rows are copied as in the comparison fill.
            // Template column i reads source column z(i-1) directly, with no extra comparison
            // columns.
            DataTableEx tabledEx1 = tables[0];

            // 生成标题
            worksheet.Cells[0, 0].Value = tabledEx1.Theme1;
            // Rows 0 and 1 of column 0 receive Theme1 and Theme2.
            worksheet.Cells[1, 0].Value = tabledEx1.Theme2;

           
            // Prefix placed before the unit words in the header: "千", "万" or "亿"; Yuan and None
            // leave it empty.
            string unit = string.Empty;
            switch (JiSuanUnit_GuoLuBiaoQuery)
            {
                case JiSuanUnit.QianYuan:
                    unit = "千";
                    break;
                case JiSuanUnit.WanYuan:
                    unit = "万";
                    break;
                case JiSuanUnit.YiYuan:
                    unit = "亿";
                    break;
                case JiSuanUnit.None:
                    break;
                case JiSuanUnit.Yuan:
                default:
                    break;
            }

            //生成表号、单位
            ExcelCell cell = worksheet.Cells[3, lanCount - 1];
            // Same table-number rewrite as the comparison fill: row 3 of the last column, only
            // when the template has text there.
            object bihao = cell.Value;
            string bihao1;
            if (bihao != null)
            {
                //去掉表中最后一个字符串
                bihao1 = tabledEx1.TableIndex.Trim();
                if (bihao1.EndsWith("表"))
                    bihao1 = bihao1.Substring(0, bihao1.Length - 1);
                cell.Value = string.Format("表    号：{0}表", bihao1);
            }
            // The unit cell is row 4 of the last column; it is rewritten only when its text ends
            // with "元", so WanYuan gives "单    位：万元" and Yuan gives "单    位：元".
            ExcelCell dacell = worksheet.Cells[4, lanCount - 1];
            object danwei = dacell.Value;
            if (danwei != null && danwei.ToString().Trim().EndsWith("元"))
                dacell.Value = string.Format("单    位：{0}元", unit);

            // Replaces every occurrence of the old unit word in a cell with the prefixed word,
            // leaving empty cells and an empty prefix alone. Example: "面积(平方米)" with prefix "万"
            // becomes "面积(万平方米)".
            Action<ExcelCell, string, string> action = (targetCell, oldUnitName, unitName) =>
            {
                if (string.IsNullOrEmpty(unitName))
                    return;
                if (targetCell.Value != null)
                {
                    string value = targetCell.Value.ToString();
                    targetCell.Value = value.Replace(oldUnitName, unitName);
                }
            };
            #region 对单位进行变换
            // For z6 templates particular row-5 headers carry units; these fixed column indices
            // have to match that template's layout.
            if (biaohao.StartsWith("z6", StringComparison.CurrentCultureIgnoreCase))
            {
                action(worksheet.Cells[5, 2], "平方米", string.Format("{0}平方米", unit));
                action(worksheet.Cells[5, 6], "平方米", string.Format("{0}平方米", unit));
                action(worksheet.Cells[5, 8], "平方米", string.Format("{0}平方米", unit));
                action(worksheet.Cells[5, 10], "册", string.Format("{0}册", unit));
                action(worksheet.Cells[5, 11], "元", string.Format("{0}元", unit));
                action(worksheet.Cells[5, 18], "元", string.Format("{0}元", unit));
                action(worksheet.Cells[5, 23], "元", string.Format("{0}元", unit));
                action(worksheet.Cells[5, 24], "元", string.Format("{0}元", unit));
            }
            #endregion
            // 生成指标
            ExcelCell cell1 = worksheet.Cells[4, 0];
            // Row 4, column 0 takes the first table's indicator; later tables get theirs in the
            // copied header blocks.
            cell1.Value = tabledEx1.Indicator;

            // 去第1个地区表,循环建立内容
            for (int z = 1; z <= danweiCount + 1; z++)
            {
                // z runs from 1 to tables.Count; tables[z - 1] is the current table and rows are
                // appended from the current Rows.Count.
                DataTableEx tableRecord = tables[z - 1];
                int rowCount = tableRecord.DataTable.Rows.Count;
                int rowStart = worksheet.Rows.Count;
                int record = 0;
                for (int k = rowStart; k < rowStart + rowCount; k++)
                {
                    ExcelRow row = worksheet.Rows[k];
                    if (k != rowStart)
                    {
                        row.Height = worksheet.Rows[rowStart].Height;
                    }
                    DataRow dr = tableRecord.DataTable.Rows[record];
                    record++;

                    // Each template column maps to the cell in the same column, unlike the
                    // comparison layout.
                    for (int i = 0; i < lanCount; i++)
                    {
                        ExcelCell cell4 = worksheet.Cells[row.Index, i];

                        CellStyle style = cell4.Style;
                        cell4.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);

                        style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                        style.VerticalAlignment = VerticalAlignmentStyle.Center;
                        style.Font = zhibielanFont;

                        if (i == 0)
                        {
                            string columnName = "dqmc";
                            object value = dr[columnName];
                            if (value != null)
                            {
                                SetDQMCCellValue(dr, cell4);
                            }

                            style.HorizontalAlignment = HorizontalAlignmentStyle.Left;
                            style.Borders.SetBorders(MultipleBorders.Left, System.Drawing.Color.Black, LineStyle.None);
                        }
                        else if (i == 1)
                        {
                            // Sequence numbers restart at 1 for each table.
                            cell4.Value = k - rowStart + 1;
                        }
                        else if (i > 1)
                        {
                            cell4.SetBorders(MultipleBorders.Outside, System.Drawing.Color.Black, LineStyle.Thin);
                            style.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                            if (i == danweiCount + 1)
                            {
                                cell4.SetBorders(MultipleBorders.Left, System.Drawing.Color.Black, LineStyle.None);
                            }
                            // The last column loses its right border, matching the open left edge
                            // of the name column.
                            if (i == lanCount - 1)
                            {
                                cell4.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                            }
                            // Example: i = 2 reads z01 and i = 10 reads z09; columns the table
                            // lacks stay empty apart from borders.
                            string columnName = string.Format("z{0:D2}", i - 1);
                            if (tableRecord.DataTable.Columns.Contains(columnName))
                            {
                                object value = dr[columnName];
                                if (value != null)
                                {
                                    double doubleValue;
                                    // Text that does not parse leaves doubleValue at 0.
                                    double.TryParse(value.ToString(), out doubleValue);

                                    //保留两位小数格式化的问题
                                    if (IsRetainTwoDecimal == true && !biaohao.StartsWith("z5", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Two decimals only when requested and the table is not a
                                        // z5 table.
                                        style.NumberFormat = "#,##0.00";
                                    }
                                    else
                                    {
                                        style.NumberFormat = "#,##0";
                                    }

                                    // z5 tables always show whole numbers truncated toward zero
                                    // and skip unit scaling: 1234.9 becomes 1234.
                                    if (biaohao.StartsWith("z5", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        cell4.Value = (long)doubleValue;
                                        continue;
                                    }
                                    // Same scaling as the supplementary block; for example 987,654
                                    // at QianYuan shows 988, or 987.65 with decimals.
                                    switch (JiSuanUnit_GuoLuBiaoQuery)
                                    {
                                        // None leaves the cell without a value.
                                        case JiSuanUnit.None:
                                            break;
                                        case JiSuanUnit.Yuan:
                                            if (IsRetainTwoDecimal == true)
                                            {
                                                cell4.Value = Math.Round(doubleValue, 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                cell4.Value = (long)Math.Round(doubleValue, MidpointRounding.AwayFromZero);
                                            }
                                            break;
                                        case JiSuanUnit.QianYuan:
                                            if (IsRetainTwoDecimal == true)
                                            {
                                                cell4.Value = Math.Round(doubleValue * qianyuan, 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                cell4.Value = (long)Math.Round(doubleValue * qianyuan, MidpointRounding.AwayFromZero);
                                            }
                                            break;
                                        case JiSuanUnit.WanYuan:
                                            if (IsRetainTwoDecimal == true)
                                            {
                                                cell4.Value = Math.Round(doubleValue * wanyuan, 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                cell4.Value = (long)Math.Round(doubleValue * wanyuan, MidpointRounding.AwayFromZero);
                                            }
                                            break;
                                        case JiSuanUnit.YiYuan:
                                            // YiYuan always writes two decimals, whatever
                                            // IsRetainTwoDecimal says.
                                            cell4.Value = Math.Round(doubleValue * yiyuan, 2, MidpointRounding.AwayFromZero);
                                            cell4.Style.NumberFormat = "#,##0.00";
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // After every table but the last, the template header rows are copied below the
                // data, then styles and merged ranges are applied again with the same offset logic
                // as the comparison fill.
                if (tables.Count > 1 && z < danweiCount + 1)
                {
                    for (int i = 0; i < zhibielanCount; i++)
                    {
                        ExcelRow row1 = worksheet.Rows[i];
                        ExcelRow row2 = worksheet.Rows[i == 0 ? worksheet.Rows.Count : worksheet.Rows.Count - 1];

                        row2.Style = row1.Style;
                        row2.Hidden = row1.Hidden;

                        row2.InsertCopy(1, row1);
                    }
                    // index1 is the row offset of the copied header block; merged ranges from the
                    // template header are merged again shifted down by it.
                    int index1 = worksheet.Rows.Count - zhibielanCount - 1;
                    for (int i = 0; i < zhibielanCount; i++)
                    {
                        ExcelRow row1 = worksheet.Rows[i];
                        ExcelRow row2 = worksheet.Rows[worksheet.Rows.Count - zhibielanCount - 1 + i];

                        for (int k = 0; k < lanCount; k++)
                        {
                            row2.Cells[k].Style = row1.Cells[k].Style;
                            CellRange cellRange = row1.Cells[k].MergedRange;
                            if (cellRange != null)
                            {
                                int firRowIndex = cellRange.FirstRowIndex + index1;
                                int lastRowIndex = cellRange.LastRowIndex + index1;
                                worksheet.Cells.GetSubrangeAbsolute(firRowIndex, cellRange.FirstColumnIndex, lastRowIndex, cellRange.LastColumnIndex).Merged = true;
                            }
                        }
                    }

                    // Row index1 + 4 of the copied block matches template row 4 and takes the next
                    // table's indicator, tables[z].
                    ExcelCell cell1a = worksheet.Cells[worksheet.Rows.Count - 1 - zhibielanCount + 4, 0];
                    cell1a.Value = tables[z].Indicator;

                }
            }
        }
        #endregion
    }
}
