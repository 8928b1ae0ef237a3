using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using IxvoLia.Common;
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using System.Reflection;
using System.Collections.ObjectModel;
using Aspose.Cells;
using CellRange = GemBox.Spreadsheet.CellRange;
using CellStyle = GemBox.Spreadsheet.CellStyle;
using Color = System.Drawing.Color;
using LoadOptions = GemBox.Spreadsheet.LoadOptions;
using SaveOptions = GemBox.Spreadsheet.SaveOptions;
using SaveFormat = Aspose.Cells.SaveFormat;
using Workbook = Aspose.Cells.Workbook;
using GemSpreadSheetHelper = Beldevo.Year_2017_Rep.Common.GemSpreadSheetHelper;

namespace IxvoLia.View.GuoLuTables
{
    /// <summary>
    /// Static helper whose only state is the unit field and two lazily built caches, all shared by
    /// every caller in the process.
    /// </summary>
    public class GuoLuTableGenerateHelper
    {
        /// <summary>
        /// Shared by every call: GenerateGuoLuBiaoSpreadSheet overwrites it, and GeneretaData and
        /// GenerateBuChongZiLiao read it to scale values and label the unit. GenerateGuoLuTable and
        /// GenerateGuoLuTables called directly therefore use whatever unit was stored last, or Yuan
        /// if none was stored.
        /// </summary>
        public static JiSuanUnit JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;// 要过录的表格的计算单位对象
        //单位转化的比率
        static readonly double qianyuan = 0.001;
        /// <summary>
        /// Scaling factors are multiplied into raw values before rounding; 0.0001 turns 125000 into
        /// 12.5, which MidpointRounding.AwayFromZero writes as 13.
        /// </summary>
        static readonly double wanyuan = 0.0001;
        /// <summary>
        /// This is the only factor whose result keeps two decimals: 123456789 times 0.00000001 is
        /// 1.23456789, written as 1.23 with the #,##0.00 format.
        /// </summary>
        static readonly double yiyuan = 0.00000001;
        /// <summary>
        /// Mapping rows are read once from the setting workbook by GetLastYearZongBiaoValue and
        /// kept for the life of the process. Key1 holds the template name, Key3 and Key5 the
        /// current row number and column name, and Key2 and Key4 the row number and column to read
        /// in SecondDataTable.
        /// </summary>
        static List<GenericKV<string, string, string, string, string>> columns2015columns2016Items = null;
        //生成过录表
        internal static void GenerateGuoLuTable(GcSpreadSheet spreadSheet, List<DataTableEx> datatableList, DataTable buChongZiLiaoDataTable, string[] buchongziliao = null)
        {
            // A null list leaves the control untouched. An empty list still produces a workbook: a
            // blank sheet carrying only the supplementary block.
            if (datatableList == null)
            {
                return;
            }
            // The GemBox license is registered before any ExcelFile is created in this call.
            SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
            ExcelFile guoluBiao = GenerateGuoLuTables(datatableList, buChongZiLiaoDataTable, buchongziliao);
            using (MemoryStream ms = new MemoryStream())
            {
                // The GemBox workbook is saved as xlsx into memory, then reopened and saved again
                // by Aspose.Cells into the same stream, so the control only ever opens the bytes
                // of the Aspose save.
                guoluBiao.Save(ms, SaveOptions.XlsxDefault); 
                ms.Position = 0;

                Workbook workbook = new Workbook(ms);
                // Rewinding and truncating before the second save make the Aspose output replace
                // the GemBox bytes; without SetLength(0), a shorter output would leave trailing
                // GemBox bytes in the stream.
                ms.Position = 0;
                ms.SetLength(0);
                workbook.Save(ms, SaveFormat.Xlsx); 
                // The stream is rewound again so OpenExcel reads from the first byte.
                ms.Position = 0;

                spreadSheet.OpenExcel(ms);
            }

            // Column widths are adjusted only for a sheet with no data tables but a supplementary
            // table. Column 0, holding the unit names, is auto-fitted, column 1 keeps its width,
            // and columns from 2 on get a fixed width of 140.
            int columnCount = spreadSheet.ActiveSheet.Columns.Count;
            if (datatableList.Count == 0 && buChongZiLiaoDataTable != null && columnCount > 0)
            {
                spreadSheet.AutoFitColumn(0);
                if (columnCount > 2)
                {
                    for (int column = 2; column < columnCount; column++)
                    {
                        spreadSheet.ActiveSheet.SetColumnWidth(column, SheetArea.Cells, 140d);
                    }
                }
            }
            // Hides the row header, re-enables events and auto refresh once the workbook is loaded
            // and sized, and scrolls the first viewport back to column 0.
            spreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
            spreadSheet.ResumeEvent();
            spreadSheet.AutoRefresh = true;
            spreadSheet.SetViewportLeftColumn(0, 0);
        }

        /// <summary>
        /// Lazily built cache returned by GetXslCollection; both generators use it to turn a
        /// TableIndex into a template file name.
        /// </summary>
        static Dictionary<string, string> xslCollection;
        //表索引作为KEY，文件名作为Value枚举，减少表的判断操作
        public static Dictionary<string, string> GetXslCollection()
        {
            // The map is built on the first call and the same instance is returned afterwards, so
            // any change a caller makes to it affects every later lookup.
            if (xslCollection != null)
            {
                return xslCollection;
            }
            xslCollection = new Dictionary<string, string>();
            // Keys are table indexes ending in 表. Sub-tables such as -1, -1-1 and -2 map to the
            // same file as their main table, and a 附表 key maps to that file name with f added, for
            // example z2.xls and z2f.xls.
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
            // The 简 variants follow the same pattern with j in the file name, so 3简 entries use
            // z3j.xls and z3jf.xls.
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
            // Letter variants A to D add the lowercase letter, giving z4a.xls to z4d.xls and their
            // f files. The 4简 letter variants combine both, as in z4ja.xls.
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
            xslCollection.Add("教财综过录13表", "z13.xls");
            xslCollection.Add("教财综过录13-1表", "z13.xls");
            xslCollection.Add("教财综过录13-1-1表", "z13.xls");
            xslCollection.Add("教财综过录13-1-2表", "z13.xls");
            xslCollection.Add("教财综过录13-2表", "z13.xls");
            xslCollection.Add("教财综过录13-3表", "z13.xls");
            // Tables 13 and 15 have no 附表 keys, so a TableIndex such as 教财综过录13附表 finds no
            // template and both generators return null for it.
            xslCollection.Add("教财综过录15表", "z15.xls");
            xslCollection.Add("教财综过录15-1表", "z15.xls");
            xslCollection.Add("教财综过录15-1-1表", "z15.xls");
            xslCollection.Add("教财综过录15-1-2表", "z15.xls");
            xslCollection.Add("教财综过录15-2表", "z15.xls");
            xslCollection.Add("教财综过录15-3表", "z15.xls");
            // The single 补 entry maps to zb1.xls and has no sub-table or 附表 keys.
            xslCollection.Add("教财综过录补1表", "zb1.xls");

            return xslCollection;
        }
        // 生成过录表对比表
        public static void GenerateGuoLuDuiBiTable(GcSpreadSheet spreadSheet, List<DataTableEx> datatableList, string[] buchongziliao = null)
        {
            // Follows the same steps as GenerateGuoLuTable, but uses the comparison templates and
            // does no supplementary block or column width adjustment.
            if (datatableList == null)
            {
                return;
            }
            // Uses the same GemBox-to-Aspose round trip through one memory stream as
            // GenerateGuoLuTable, so the control opens the Aspose save.
            SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
            ExcelFile guoluBiao = GenerateGuoLuDuiBiTables(datatableList, buchongziliao);
            using (MemoryStream ms = new MemoryStream())
            {
                guoluBiao.Save(ms, SaveOptions.XlsxDefault);
                ms.Position = 0;

                Workbook workbook = new Workbook(ms);
                ms.Position = 0;
                ms.SetLength(0);
                workbook.Save(ms, SaveFormat.Xlsx); 
                ms.Position = 0;

                spreadSheet.OpenExcel(ms);
            }

            spreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
            spreadSheet.ResumeEvent();
            spreadSheet.AutoRefresh = true;
            spreadSheet.SetViewportLeftColumn(0, 0);
        }

        private static ExcelFile GenerateGuoLuDuiBiTables(List<DataTableEx> datatableList, string[] buchongziliao = null)
        {
            // Null input gives null. An empty list gives a workbook with one empty sheet named
            // 过录表.
            if (datatableList == null)
            {
                return null;
            }
            ExcelWorksheet sheet = null;
            string biaohao = "过录表";
            //获取对应表格模板
            ExcelFile excelFile = new ExcelFile();
            if (datatableList.Count > 0)
            {
                // The assembly's simple name, the part of FullName before the first comma, forms
                // the pack URI of the embedded template.
                string asmName = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',')[0];
                string xlsTemplateName = null;//模板文件名
                Dictionary<string, string> xslNameCollection = GetXslCollection();
                // Only the first table's TableIndex chooses the template. A missing trailing 表 is
                // added so the index matches the map's keys, and an unknown index returns null.
                string tableindex = datatableList[0].TableIndex;
                if (!tableindex.EndsWith("表"))
                {
                    tableindex += "表";
                }
                if (xslNameCollection.ContainsKey(tableindex))
                {
                    xlsTemplateName = xslNameCollection[tableindex];
                }
                else
                {
                    return null;
                }
                // biaohao is the file name without its extension, for example z2 for z2.xls. It
                // names the empty sheet and is later matched against the mapping sheet's Key1.
                biaohao = xlsTemplateName.Split('.')[0];
                // Comparison templates live under bbdb/Template with a glbdb_ prefix and an xlsx
                // extension, so z2.xls resolves to glbdb_z2.xlsx and is loaded with the xlsx
                // loader.
                var info = Application.GetResourceStream(new Uri(string.Format("pack://application:,,,/{0};component/bbdb/Template/glbdb_{1}", asmName, xlsTemplateName.Replace(".xls", ".xlsx")), UriKind.Absolute));
                excelFile = ExcelFile.Load(info.Stream, LoadOptions.XlsxDefault);
                info.Stream.Close();
                sheet = excelFile.Worksheets.ActiveWorksheet;
            }

            //生成数据
            if (datatableList.Count > 0)
            {
                GeneretaGuoLuBiaoDuiBiData(biaohao, sheet, datatableList);
            }
            else
            {
                excelFile.Worksheets.Add(biaohao);
                sheet = excelFile.Worksheets.ActiveWorksheet;
            }
            return excelFile;
        }

        //过录表核对表生成数据
        private static void GeneretaGuoLuBiaoDuiBiData(string biaohao, ExcelWorksheet worksheet, List<DataTableEx> tables)
        {
            // Writes the titles into the template header, then appends each table's rows below it.
            // Before every table but the last, the template header rows are copied to the end of
            // the sheet so each table gets its own header block.
            int tableCount = tables.Count - 1;
            // The template's row and column counts are taken before anything is written. They fix
            // the header height copied between tables and the number of loop columns visited per
            // data row.
            int templateRowCount = worksheet.Rows.Count;
            int templateColumnCount = worksheet.Columns.Count;

            DataTableEx templateTable = tables[0];
            // The font of the template's last row, column 0, is applied to every data cell.
            ExcelFont font = worksheet.Rows[templateRowCount - 1].Cells[0].Style.Font;
            worksheet.Cells[0, 0].Value = templateTable.Theme1;
            worksheet.Cells[1, 0].Value = templateTable.Theme2;
            // Row 3 of the last column holds the table number text when the template has one. The
            // trailing 表 is stripped before formatting, so an index ending in 表 does not end in 表表
            // after the format adds its own.
            ExcelCell cell = worksheet.Cells[3, templateColumnCount - 1];
            object oriCellValue = cell.Value;
            if (oriCellValue != null)
            {
                string tableIndex = templateTable.TableIndex.Trim();
                if (tableIndex.EndsWith("表"))
                {
                    tableIndex = tableIndex.Substring(0, tableIndex.Length - 1);
                }

                cell.Value = string.Format("表    号：{0}表", tableIndex);
            }

            // Row 4, column 0 carries the first table's indicator; later tables get theirs in the
            // copied header.
            worksheet.Cells[4, 0].Value = templateTable.Indicator;
            // tableIndex runs from 1 to tables.Count, so tables[tableIndex - 1] is the current
            // table and tables[tableIndex] is the next one.
            for (int tableIndex = 1; tableIndex <= tableCount + 1; tableIndex++)
            {
                IxvoLia.Common.DataTableEx tableEx = tables[tableIndex - 1];

                int rowCount = tableEx.DataTable.Rows.Count;

                // Data rows are appended at the sheet's current row count. On the first table that
                // is the end of the template; afterwards it is the end of the last copied header.
                int templateRowBegin = worksheet.Rows.Count;
                int rowIndex = 0;
                for (int row = templateRowBegin; row < templateRowBegin + rowCount; row++)
                {
                    ExcelRow excelRow = worksheet.Rows[row];
                    if (row != templateRowBegin)
                    {
                        // Every data row after the first takes the first data row's height.
                        excelRow.Height = worksheet.Rows[templateRowBegin].Height;
                    }
                    DataRow dataRow = tableEx.DataTable.Rows[rowIndex];
                    rowIndex++;
                    //列
                    ExcelCell sCell = null;
                    ExcelCell cCell = null;
                    CellStyle sCellStyle = null;
                    CellStyle cCellStyle = null;
                    // ii counts the value fields read from the data table (z01, z02 and so on),
                    // independently of the sheet column.
                    int ii = 1;
                    for (int column = 0; column < templateColumnCount; column++)
                    {
                        // Each value takes three sheet columns. For a loop column c above 1, the
                        // SecondDataTable value goes to c, the current value to c + 1 and the
                        // percentage change to c + 2. Columns 0 and 1 map directly.
                        ExcelCell currentCell = column < 2 ? worksheet.Cells[excelRow.Index, column] : worksheet.Cells[excelRow.Index, column + 1];
                        CellStyle cellStyle = currentCell.Style;
                        currentCell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                        cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                        cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                        cellStyle.Font = font;
                        if (column > 1)
                        {
                            sCell = worksheet.Cells[excelRow.Index, column];
                            sCellStyle = sCell.Style;
                            sCell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                            sCellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            sCellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            sCellStyle.Font = font;

                            cCell = worksheet.Cells[excelRow.Index, column + 2];
                            cCellStyle = cCell.Style;
                            cCell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                            cCellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cCellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            cCellStyle.Font = font;
                        }

                        // An empty name is DBNull rather than null, so SetDQMCCellValue is still
                        // reached and applies its own empty checks.
                        if (column == 0)
                        {
                            string dqmcColumnName = "dqmc";
                            if (dataRow[dqmcColumnName] != null)
                            {
                                SetDQMCCellValue(dataRow, currentCell);
                            }
                            cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Left;
                            cellStyle.Borders.SetBorders(MultipleBorders.Left, Color.Black, LineStyle.None);
                        }
                        else if (column == 1)
                        {
                            // Column 1 gets a 1-based sequence number that restarts for each
                            // table.
                            currentCell.Value = row - templateRowBegin + 1;
                        }
                        else if (column > 1)
                        {
                            cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                            sCellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                            cCellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                            // The right border is removed from the change cell that lands in the
                            // template's last column.
                            if (column + 2 == templateColumnCount - 1)
                            {
                                cCell.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                            }
                            string zColumnName = string.Format("z{0:D2}", ii);//数据表的colname
                            if (tableEx.DataTable.Columns.Contains(zColumnName))
                            {
                                object cellValue = dataRow[zColumnName];
                                // The comparison value is looked up by this template's name, the
                                // row's xuhao and dqdm, and the current zNN name. Null means there
                                // is no mapping or no matching row, and the comparison and change
                                // cells stay empty.
                                double? value = GetLastYearZongBiaoValue(zColumnName, biaohao, dataRow["xuhao"].ToString(), dataRow["dqdm"].ToString(), tableEx);
                                if (cellValue != null)
                                {
                                    // A DBNull or non-numeric value fails TryParse and is written
                                    // as 0. The long cast truncates, so 123.9 shows as 123. No
                                    // unit scaling is applied on this path.
                                    double tempValue;
                                    double.TryParse(cellValue.ToString(), out tempValue);
                                    currentCell.Value = (long)tempValue;
                                    cellStyle.NumberFormat = "#,##0";
                                    if (value != null)
                                    {
                                        sCell.Value = (long)value;
                                        sCell.Style.NumberFormat = "#,##0";
                                        // The change is a percentage of the comparison value:
                                        // current 120 against 100 gives (120 - 100) / 100 * 100 =
                                        // 20.00. A comparison value of zero leaves the change cell
                                        // empty.
                                        if ((value ?? 0) != 0)
                                        {
                                            cCell.Value = ((((double?)tempValue) - value) / value) * 100;
                                            cCell.Style.NumberFormat = "0.00";
                                        }
                                    }
                                    // After a value group is written, ii moves to the next zNN and
                                    // column skips two places, so with the loop's own increment
                                    // the next group starts three columns on: z01 at 2 to 4, z02
                                    // at 5 to 7. When zNN is absent, neither advances and the rest
                                    // of the row is only styled.
                                    ii++;
                                    column= column+2;
                                }
                            }

                        }
                    }
                }

                // Before every table but the last, the template's header rows are duplicated at
                // the end of the sheet so the next table starts under its own header.
                if (tables.Count > 1 && tableIndex < tableCount + 1)
                {
                    // Each template row, in order, is inserted with InsertCopy at the end of the
                    // sheet: the first at the row past the current end, the rest at the current
                    // last row.
                    for (int i = 0; i < templateRowCount; i++)
                    {
                        ExcelRow sourceRow = worksheet.Rows[i];
                        ExcelRow destRow = worksheet.Rows[(i == 0) ? worksheet.Rows.Count : (worksheet.Rows.Count - 1)];
                        destRow.Style = sourceRow.Style;
                        destRow.Hidden = sourceRow.Hidden;
                        destRow.InsertCopy(1, sourceRow);
                    }
                    // rowOffset is where the copied header begins; destination row i is rowOffset
                    // + i. Cell styles are assigned again there, and the template's merged ranges
                    // are merged again at the same offset. With 7 template rows and 30 rows after
                    // copying, the copy spans rows 22 to 28.
                    int rowOffset = worksheet.Rows.Count - templateRowCount - 1;
                    for (int i = 0; i < templateRowCount; i++)
                    {
                        ExcelRow sourceRow = worksheet.Rows[i];
                        ExcelRow destRow = worksheet.Rows[worksheet.Rows.Count - templateRowCount - 1 + i];
                        for (int j = 0; j < templateColumnCount; j++)
                        {
                            destRow.Cells[j].Style = sourceRow.Cells[j].Style;
                            CellRange sourceRange = sourceRow.Cells[j].MergedRange;
                            if (sourceRange != null)
                            {
                                int firstRowIndex = sourceRange.FirstRowIndex + rowOffset;
                                int lastRowIndex = sourceRange.LastRowIndex + rowOffset;
                                worksheet.Cells.GetSubrangeAbsolute(firstRowIndex, sourceRange.FirstColumnIndex, lastRowIndex, sourceRange.LastColumnIndex).Merged = true;
                            }
                        }
                    }
                    // rowOffset + 4 is the copy of row 4, so the next table's indicator lands
                    // where the first table's did.
                    worksheet.Cells[worksheet.Rows.Count - 1 - templateRowCount + 4, 0].Value = tables[tableIndex].Indicator;
                }
            }
        }

        /// <summary>
        /// 获取指定表格，指定序号指标的去年总表对应的值
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="xuhao">序号</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="tableEx">去年对应表格</param>
        /// <returns>指定地区的上年值</returns>
        static double? GetLastYearZongBiaoValue(string currentYearColumnName, string tableName, string xuhao, string dqdm, DataTableEx tableEx)
        {
            // Without a SecondDataTable there is nothing to compare against, so every lookup gives
            // null and the comparison columns stay empty.
            if (tableEx == null || tableEx.SecondDataTable == null)
                return null;
            // The mapping is read on the first call only, from the first worksheet of
            // bbdb/setting_glbdb.xlsx under the application base directory. Later edits to the
            // file are not seen while the process runs.
            if (columns2015columns2016Items == null)
            {
                columns2015columns2016Items = new List<GenericKV<string, string, string, string, string>>();
                DataTable dataTable = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bbdb/setting_glbdb.xlsx"), 0);
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow row = dataTable.Rows[i];
                    var item = new GenericKV<string, string, string, string, string>();
                    item.Key1 = row.Get<string>("table2016");
                    item.Key2 = row.Get<string>("xuhao_2015");
                    item.Key3 = row.Get<string>("xuhao_2016");
                    item.Key4 = row.Get<string>("lie_2015");
                    item.Key5 = row.Get<string>("lie_2016");
                    columns2015columns2016Items.Add(item);
                }
            }
            // The first mapping row matching the template name, the current row number and the
            // current column wins. A match with an empty Key2, or whose Key4 column is absent from
            // SecondDataTable, gives null.
            var model = columns2015columns2016Items.FirstOrDefault(i =>
            {
                return i.Key1 == tableName && i.Key3 == xuhao && i.Key5 == currentYearColumnName;
            });
            if (model == null || string.IsNullOrEmpty(model.Key2) || !tableEx.SecondDataTable.Columns.Contains(model.Key4))
                return null;
            // The filter selects by mapped row number and region code. Single quotes in dqdm are
            // doubled so the value stays one string literal in the DataTable.Select expression.
            // Key2 is inserted unquoted, so it must be numeric text.
            DataRow[] rows = tableEx.SecondDataTable.Select(string.Format("xuhao={0} and dqdm='{1}'", model.Key2, dqdm == null ? null : dqdm.Replace("'", "''")));
            if (rows == null || rows.Length == 0 || rows[0][model.Key4] == null || rows[0][model.Key4] == DBNull.Value)
                return null;
            return Convert.ToDouble(rows[0][model.Key4]);
        }



        //在生成过录表之前判断该表是否可以生成，并获取所有表的数据表格
        public static ExcelFile GenerateGuoLuBiaoSpreadSheet(string dqdm, string guoLuBiaoTableName, ObservableCollection<ModelGLBIndicator> glbIndicatorList, GuoLuJiBie guoLuJiCi, QuShuLeiXing quShuLeiXing, JiSuanUnit danWei, ref bool IsEmptySheet)
        {
            List<DataTableEx> tableExList = new List<DataTableEx>();
            // The unit is stored before the tables are fetched, because GeneretaData and
            // GenerateBuChongZiLiao read it during generation rather than taking it as a
            // parameter.
            JiSuanUnit_GuoLuBiaoQuery = danWei;//全局变量记录计算单位，方便后面调用
            DataTable buChongZiLiaoDataTable = null;
            // Names ending in _xzhz, in any case, take their tables from the indicators
            // themselves; all other names are fetched through IDALGlbInfo.
            if (guoLuBiaoTableName.ToLower().EndsWith("_xzhz"))
            {
                ProcessGuoLuBiaoSpreadSheet_XZHZ(tableExList, ref buChongZiLiaoDataTable, glbIndicatorList);
            }
            else
            {
                // A missing data-access service, unknown table info or an empty indicator list
                // returns null without assigning IsEmptySheet.
                IDALGlbInfo glbOpr = DALResolver.Instance.Resolve<IDALGlbInfo>();
                if (glbOpr == null) return null;
                ModelGLBInfo modelGLBInfo = glbOpr.GetGlbInfo(guoLuBiaoTableName.ToLower().Replace("_xzhz", ""));
                if (modelGLBInfo == null) return null;

                bool hasBuChong = false;
                DataTableEx dataableEx = null;
                string tableName = guoLuBiaoTableName.ToLower();
                if (glbIndicatorList == null || glbIndicatorList.Count == 0)
                {
                    return null;
                }
                foreach (ModelGLBIndicator indicator in glbIndicatorList)
                {
                    // An indicator with xuhao 0 only marks that supplementary data exists and is
                    // not queried as a table. Every other indicator becomes one DataTableEx, in
                    // list order, when its query returns a table.
                    if (indicator.xuhao == 0)
                    {
                        hasBuChong = true;
                    }
                    else
                    {
                        DataTable tableData = glbOpr.SelectDataTable(tableName, dqdm, (int)indicator.xuhao, (int)guoLuJiCi, (int)quShuLeiXing);
                        if (tableData != null)
                        {
                            dataableEx = new DataTableEx();
                            dataableEx.Indicator = indicator.zhibiao;
                            dataableEx.DataTable = tableData;
                            dataableEx.TableIndex = modelGLBInfo.ZBBH;
                            dataableEx.Theme1 = modelGLBInfo.biaoti1;
                            // biaoti2 names one of three scopes, and the two other scope words are
                            // replaced by the chosen one, so with DiFang a title containing 中央
                            // reads 地方. An empty biaoti2, or any other QuShuLeiXing value, leaves
                            // Theme2 unset.
                            if (!string.IsNullOrEmpty(modelGLBInfo.biaoti2))
                            {
                                switch (quShuLeiXing)
                                {
                                    case QuShuLeiXing.HeJi:
                                        dataableEx.Theme2 = modelGLBInfo.biaoti2.Replace("地方", "合计");
                                        dataableEx.Theme2 = dataableEx.Theme2.Replace("中央", "合计");
                                        break;
                                    case QuShuLeiXing.ZhongYang:
                                        dataableEx.Theme2 = modelGLBInfo.biaoti2.Replace("地方", "中央");
                                        dataableEx.Theme2 = dataableEx.Theme2.Replace("合计", "中央");
                                        break;
                                    case QuShuLeiXing.DiFang:
                                        dataableEx.Theme2 = modelGLBInfo.biaoti2.Replace("合计", "地方");
                                        dataableEx.Theme2 = dataableEx.Theme2.Replace("中央", "地方");
                                        break;
                                }
                            }
                            tableExList.Add(dataableEx);
                        }
                    }
                }

                // Supplementary data is queried once per call, and only when some indicator had
                // xuhao 0.
                buChongZiLiaoDataTable = hasBuChong ? glbOpr.GetBuChongZiLiao(tableName, dqdm, (int)guoLuJiCi, (int)quShuLeiXing) : null;
            }
            // IsEmptySheet starts true only when no table has any rows.
            IsEmptySheet = !tableExList.Exists(item => { return item.DataTable.Rows.Count > 0; });
            //判断所有值是否为0
            if (!IsEmptySheet)
            {
            
                // The loop stops at the first table with a positive z value and leaves false.
                // All-zero tables set true before that point, so the result is false when any
                // non-null table has a positive value. Null entries are skipped.
                for (int i = 0; i < tableExList.Count; i++)
                {
                    DataTableEx item = tableExList[i];
                    if (item != null)
                    {
                        if (!DataTableAllZero(item.DataTable)) 
                        {
                            IsEmptySheet = false;
                            break;
                        }
                        else
                        {
                            IsEmptySheet = true;
                        }
                    }                   
                }
               
            }
            // When the tables are empty or all zero, a supplementary table with a positive value
            // still makes the sheet non-empty. The workbook is generated either way.
            if (buChongZiLiaoDataTable != null & IsEmptySheet)
            {
                IsEmptySheet = DataTableAllZero(buChongZiLiaoDataTable);
            }
            //生成过录表
            return GenerateGuoLuTables(tableExList, buChongZiLiaoDataTable);
        }

        static void ProcessGuoLuBiaoSpreadSheet_XZHZ(List<DataTableEx> dataTableList, ref DataTable buChongZiLiaoDataTable, ObservableCollection<ModelGLBIndicator> glbIndicatorList)
        {
            // An empty or null indicator list leaves both outputs unchanged.
            if (glbIndicatorList == null || glbIndicatorList.Count == 0)
            {
                return;
            }
            foreach (var glbIndicator in glbIndicatorList)
            {
                // Indicators whose DataTableEx is not a DataTableEx are skipped. With several
                // xuhao 0 indicators the last one becomes the supplementary table; the rest are
                // appended in indicator order.
                DataTableEx tableEx = glbIndicator.DataTableEx as DataTableEx;
                if (tableEx != null)
                {
                    //过录表 序号为0的为补充资料
                    if (glbIndicator.xuhao == 0 && glbIndicator.DataTableEx != null)
                    {
                        buChongZiLiaoDataTable = tableEx.DataTable;
                    }
                    else
                    {
                        dataTableList.Add(tableEx);
                    }
                }
            }
        }
        /// <summary>
        /// 生成过录表表格数据
        /// </summary>
        internal static ExcelFile GenerateGuoLuTables(List<DataTableEx> datatableList, DataTable buChongZiLiaoDataTable, string[] buchongziliao=null)
        {
            // Null input gives null. An empty list gives a blank sheet named 过录表 that can still
            // carry the supplementary block.
            if (datatableList == null)
            {
                return null;
            }
            ExcelWorksheet sheet = null;
            string biaohao = "过录表";

            //获取对应表格模板
            ExcelFile excelFile = new ExcelFile();
            if (datatableList.Count > 0)
            {
                string asmName = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',')[0];
                string xlsTemplateName = null;//模板文件名
                Dictionary<string, string> xslNameCollection = GetXslCollection();
                // The template is chosen as in GenerateGuoLuDuiBiTables, from the first table's
                // TableIndex with 表 ensured. TryGetValue leaves xlsTemplateName null for an
                // unknown index, which returns null.
                string tableindex = datatableList[0].TableIndex;
                if (!tableindex.EndsWith("表"))
                {
                    tableindex += "表";
                }
                xslNameCollection.TryGetValue(tableindex, out xlsTemplateName);
                if (xlsTemplateName == null)
                {
                    return null;
                }
                biaohao = xlsTemplateName.Split('.')[0];
                // These templates are the plain xls files under glbcx/Template and are loaded with
                // the xls loader.
                StreamResourceInfo info = Application.GetResourceStream(new Uri(string.Format("pack://application:,,,/{0};component/glbcx/Template/{1}", asmName, xlsTemplateName), UriKind.Absolute));
                excelFile = ExcelFile.Load(info.Stream, LoadOptions.XlsDefault);
                info.Stream.Close();
                sheet = excelFile.Worksheets.ActiveWorksheet;
            }

            //生成数据
            if (datatableList.Count > 0)
            {
                // GeneretaData must run before the supplementary block is added, because
                // GenerateBuChongZiLiao appends below the sheet's current last row.
                GeneretaData(biaohao, sheet, datatableList);
            }
            else
            {
                //如果没有选择表格，则生成一张空白表格
                excelFile.Worksheets.Add(biaohao);
                sheet = excelFile.Worksheets.ActiveWorksheet;
            }
            //生成补充资料
            GenerateBuChongZiLiao(sheet, buChongZiLiaoDataTable);
            return excelFile;
        }

        //设置单位名称的值
        private static void SetDQMCCellValue(DataRow row, ExcelCell curCell)
        {
            // Writes the unit name into the cell, indented by hierarchy level.
            if (row == null || curCell == null)
            {
                return;
            }
            string dqmcStr = row["dqmc"].ToString();
            string dqdmStr = row["dqdm"].ToString();
            // A row with no name is skipped, and so is a row with no region code unless its name
            // is 合计. In both cases the cell keeps its previous value.
            if (string.IsNullOrEmpty(dqmcStr))
            {
                return;
            }
            if (string.IsNullOrEmpty(dqdmStr) && dqmcStr != "合计")
            {
                return;
            }
            // levelnum selects a leading indent: 0 gives one space, 1 two, 2 two when dqdm ends in
            // seven zeros and three otherwise, 3 four, and 4 five. Any other value, or a missing
            // levelnum column, leaves the name as it is.
            if (row.Table.Columns.Contains("levelnum"))
            {
                switch (row["levelnum"].ToString()) //levelnum  范围0-4，根据层级生成，不同空格
                {
                    case "0":
                        dqmcStr = dqmcStr.Insert(0, " ");
                        break;
                    case "1":
                        dqmcStr = dqmcStr.Insert(0, "  ");
                        break;
                    case "2":
                        if (dqdmStr.EndsWith("0000000"))
                        {
                            dqmcStr = dqmcStr.Insert(0, "  ");
                        }
                        else if (dqdmStr.EndsWith("00000"))
                        {
                            dqmcStr = dqmcStr.Insert(0, "   ");
                        }
                        else
                        {
                            dqmcStr = dqmcStr.Insert(0, "   ");
                        }
                        break;
                    case "3":
                        if (dqdmStr.EndsWith("000"))
                        {
                            dqmcStr = dqmcStr.Insert(0, "    ");
                        }
                        else
                        {
                            dqmcStr = dqmcStr.Insert(0, "    ");
                        }
                        break;
                    case "4":
                        dqmcStr = dqmcStr.Insert(0, "     ");
                        break;
                    default:
                        break;
                }
            }
            curCell.Value = dqmcStr;
        }
        //生成补充资料
        private static void GenerateBuChongZiLiao(ExcelWorksheet sheet, DataTable buChongZiLiaoDataTable)
        {
            // Nothing is added for a missing sheet or an empty table.
            if (sheet == null || buChongZiLiaoDataTable == null || buChongZiLiaoDataTable.Rows.Count == 0)
            {
                return;
            }
            int rowCount = sheet.Rows.Count;
            // The block uses the font of column 0 in the sheet's last row, or of the first cell on
            // an empty sheet.
            ExcelFont excelFont = rowCount == 0 ? sheet.Cells[0, 0].Style.Font : (sheet.Cells[rowCount - 1, 0].Style.Font);
            //添加补充资料
            ExcelCell cell = sheet.Cells[rowCount + 1, 0];
            cell.Value = "补充资料：";
            cell.Style.Font = excelFont;
            //表头
            int templateRowCount = sheet.Rows.Count;
            ExcelCell cell1 = sheet.Cells[templateRowCount, 0];
            cell1.Value = "单位名称";
            cell1.Style.Font = excelFont;
            cell1.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
            cell1.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
            cell1.SetBorders(MultipleBorders.Left, Color.Black, LineStyle.None);
            ExcelCell cell2 = sheet.Cells[templateRowCount, 1];
            cell2.Value = "序号";
            cell2.Style.Font = excelFont;
            cell2.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
            cell2.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);

            // Eleven value columns, headed 01 to 11 in sheet columns 2 to 12, match the z01 to z11
            // fields read below; the last one loses its right border.
            for (int index = 1; index <= 11; index++)
            {
                ExcelCell cell3 = sheet.Cells[templateRowCount, index + 1];
                if (cell3 != null)
                {
                    cell3.Value = string.Format("{0:D2}", index);
                    cell3.Style.Font = excelFont;
                    cell3.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                    cell3.Style.Borders.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                    if (index == 11)
                    {
                        cell3.SetBorders(MultipleBorders.Right, Color.Transparent, LineStyle.None);
                    }
                }
            }
            //补充资料数据
            for (int row = 0; row < buChongZiLiaoDataTable.Rows.Count; row++)
            {
                DataRow dataRow = buChongZiLiaoDataTable.Rows[row];
                if (dataRow == null)
                {
                    continue;
                }
                // Each data row is appended at the current row count, just below the header or the
                // previous row.
                int index = sheet.Rows.Count;
                ExcelCell cell3 = sheet.Cells[index, 1];
                cell3.Value = row + 1;
                cell3.Style.Font = excelFont;
                cell3.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                cell3.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);

                ExcelCell cell4 = sheet.Cells[index, 0];
                SetDQMCCellValue(dataRow, cell4);
                cell4.Style.Font = excelFont;
                cell4.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                cell4.SetBorders(MultipleBorders.Left, Color.Black, LineStyle.None);
                for (int i = 1; i <= 11; i++)
                {
                    string zColumnName = string.Format("z{0:D2}", i);
                    ExcelCell cell5 = sheet.Cells[index, i + 1];
                    cell5.Style.NumberFormat = "#,##0";
                    double zValue = Convert.ToDouble(dataRow[zColumnName]);
                    // Unlike GeneretaData, the Yuan case uses Convert.ToInt64, which rounds half
                    // to even: 2.5 becomes 2 and 3.5 becomes 4. The scaled units round half away
                    // from zero; for example, 12345 in QianYuan becomes 12. None leaves the cell
                    // without a value.
                    switch (JiSuanUnit_GuoLuBiaoQuery)
                    {
                        case JiSuanUnit.Yuan:
                            cell5.Value = Convert.ToInt64(zValue);
                            break;
                        case JiSuanUnit.QianYuan:
                            cell5.Value = Convert.ToInt64(Math.Round(Convert.ToDouble(zValue) * qianyuan, MidpointRounding.AwayFromZero));
                            break;
                        case JiSuanUnit.WanYuan:
                            cell5.Value = Convert.ToInt64(Math.Round(zValue * wanyuan, MidpointRounding.AwayFromZero));
                            break;
                        case JiSuanUnit.YiYuan:
                            cell5.Value = Math.Round(zValue * yiyuan, 2, MidpointRounding.AwayFromZero);
                            cell5.Style.NumberFormat = "#,##0.00";
                            break;
                        case JiSuanUnit.None:
                            break;
                    }
                    cell5.Style.Font = excelFont;
                    cell5.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                    if (i == 11)
                    {
                        cell5.SetBorders(MultipleBorders.Right, Color.Transparent, LineStyle.None);
                    }
                }
            }
        }
        //生成过录表数据
        static void GeneretaData(string biaohao, ExcelWorksheet worksheet, List<DataTableEx> tables)
        {
            // Uses the same layout as the comparison writer, except that each sheet column from 2
            // on holds one value scaled to the current unit, and the header's unit labels are
            // rewritten.
            int tableCount = tables.Count - 1;
            int templateRowCount = worksheet.Rows.Count;
            int templateColumnCount = worksheet.Columns.Count;
            ExcelFont font = worksheet.Rows[templateRowCount - 1].Cells[0].Style.Font;//表格的字体

            //循环处理每个表格
            DataTableEx datatableex = tables[0];
            worksheet.Cells[0, 0].Value = datatableex.Theme1;
            worksheet.Cells[1, 0].Value = datatableex.Theme2;

            // danWei is the unit prefix for the header texts; Yuan and None keep it empty.
            string danWei = string.Empty;
            switch (JiSuanUnit_GuoLuBiaoQuery)
            {
                case JiSuanUnit.QianYuan:
                    danWei = "千";
                    break;
                case JiSuanUnit.WanYuan:
                    danWei = "万";
                    break;
                case JiSuanUnit.YiYuan:
                    danWei = "亿";
                    break;
                case JiSuanUnit.None:
                    break;
            }

            ExcelCell cell = worksheet.Cells[3, templateColumnCount - 1];
            object oriCellValue = cell.Value;
            if (oriCellValue != null)
            {
                string tableIndex = datatableex.TableIndex.Trim();
                if (tableIndex.EndsWith("表"))
                {
                    tableIndex = tableIndex.Substring(0, tableIndex.Length - 1);
                }
                cell.Value = string.Format("表    号：{0}表", tableIndex);

            }

            // The unit cell in row 4 of the last column is rewritten only when its template text
            // ends in 元. This gives 单    位：万元 for WanYuan and 单    位：元 for Yuan.
            ExcelCell cell2 = worksheet.Cells[4, templateColumnCount - 1];
            object nValue = cell2.Value;
            if (nValue != null && nValue.ToString().Trim().EndsWith("元"))
            {
                cell2.Value = string.Format("单    位：{0}元", danWei);
            }

            // Replaces a unit word inside a header cell with its prefixed form. An empty prefix
            // changes nothing, so Yuan keeps the template text.
            Action<ExcelCell, string, string> ReplaceStrValueChar = (unitCell, oldUnitName, unitName) =>
                                                                    {
                                                                        if (string.IsNullOrEmpty(unitName))
                                                                        {
                                                                            return;
                                                                        }
                                                                        if (unitCell.Value != null)
                                                                        {
                                                                            string unitValue = unitCell.Value.ToString();
                                                                            unitCell.Value = unitValue.Replace(oldUnitName, unitName);
                                                                        }
                                                                    };
            // z6 templates carry units in the row 5 header cells at fixed columns, and each gets
            // the prefix; for example, 平方米 becomes 万平方米 for WanYuan. Replace changes every
            // occurrence in the cell.
            if (biaohao.StartsWith("z6", StringComparison.CurrentCultureIgnoreCase))
            {
                ReplaceStrValueChar(worksheet.Cells[5, 2], "平方米", string.Format("{0}平方米", danWei));
                ReplaceStrValueChar(worksheet.Cells[5, 6], "平方米", string.Format("{0}平方米", danWei));
                ReplaceStrValueChar(worksheet.Cells[5, 8], "平方米", string.Format("{0}平方米", danWei));
                ReplaceStrValueChar(worksheet.Cells[5, 10], "册", string.Format("{0}册", danWei));
                ReplaceStrValueChar(worksheet.Cells[5, 11], "元", string.Format("{0}元", danWei));
                ReplaceStrValueChar(worksheet.Cells[5, 18], "元", string.Format("{0}元", danWei));
                ReplaceStrValueChar(worksheet.Cells[5, 23], "元", string.Format("{0}元", danWei));
                ReplaceStrValueChar(worksheet.Cells[5, 24], "元", string.Format("{0}元", danWei));
            }

            worksheet.Cells[4, 0].Value = datatableex.Indicator;
            for (int tableIndex = 1; tableIndex <= tableCount + 1; tableIndex++)
            {
                IxvoLia.Common.DataTableEx tableEx = tables[tableIndex - 1];

                int rowCount = tableEx.DataTable.Rows.Count;

                int templateRowBegin = worksheet.Rows.Count;
                int rowIndex = 0;
                for (int row = templateRowBegin; row < templateRowBegin + rowCount; row++)
                {
                    ExcelRow excelRow = worksheet.Rows[row];
                    if (row != templateRowBegin)
                    {
                        excelRow.Height = worksheet.Rows[templateRowBegin].Height;
                    }
                    DataRow dataRow = tableEx.DataTable.Rows[rowIndex];
                    rowIndex++;
                    for (int column = 0; column < templateColumnCount; column++)
                    {
                        ExcelCell currentCell = worksheet.Cells[excelRow.Index, column];
                        CellStyle cellStyle = currentCell.Style;
                        currentCell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                        cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                        cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                        cellStyle.Font = font;

                        if (column == 0)
                        {
                            string dqmcColumnName = "dqmc";
                            if (dataRow[dqmcColumnName] != null)
                            {
                                SetDQMCCellValue(dataRow, currentCell);
                            }
                            cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Left;
                            cellStyle.Borders.SetBorders(MultipleBorders.Left, Color.Black, LineStyle.None);
                        }
                        else if (column == 1)
                        {
                            currentCell.Value = row - templateRowBegin + 1;
                        }
                        else if (column > 1)
                        {
                            currentCell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                            cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;//文本为右对齐
                            if (column == tableCount + 1)
                            {
                                currentCell.SetBorders(MultipleBorders.Left, Color.Black, LineStyle.None);
                            }
                            if (column == templateColumnCount - 1)
                            {
                                currentCell.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                            }
                            // Sheet columns map one to one here: column c reads z(c - 1), so
                            // column 2 shows z01 and column 12 shows z11.
                            string zColumnName = string.Format("z{0:D2}", column - 1);
                            if (tableEx.DataTable.Columns.Contains(zColumnName))
                            {
                                object cellValue = dataRow[zColumnName];
                                if (cellValue != null)
                                {
                                    double tempValue;
                                    double.TryParse(cellValue.ToString(), out tempValue);
                                    // As in the comparison writer, DBNull or unparsable text
                                    // becomes 0. z5 templates, picked by biaohao, always get the
                                    // truncated raw value whatever the unit.
                                    cellStyle.NumberFormat = "#,##0";
                                    //此表比较特殊 
                                    if (biaohao.StartsWith("z5", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        currentCell.Value = (long)tempValue;
                                    }
                                    else
                                    {
                                        // Other templates scale by unit. QianYuan turns 12345 into
                                        // 12.345, rounded away from zero to 12; WanYuan turns
                                        // 125000 into 13; YiYuan keeps two decimals. None writes
                                        // no value but keeps the number format.
                                        switch (JiSuanUnit_GuoLuBiaoQuery)
                                        {
                                            case JiSuanUnit.Yuan:
                                                currentCell.Value = (long)tempValue; //直接赋值会成文本型，excel中为左对齐   Convert.ToInt64(tempValue) 会四舍五入
                                                break;
                                            case JiSuanUnit.QianYuan:
                                                currentCell.Value = (long)Math.Round(tempValue * qianyuan, MidpointRounding.AwayFromZero);
                                                break;
                                            case JiSuanUnit.WanYuan:
                                                currentCell.Value = (long)Math.Round(tempValue * wanyuan, MidpointRounding.AwayFromZero);
                                                break;
                                            case JiSuanUnit.YiYuan:
                                                currentCell.Value = Math.Round(tempValue * yiyuan, 2, MidpointRounding.AwayFromZero);
                                                cellStyle.NumberFormat = "#,##0.00"; //亿单位保留两位小数
                                                break;
                                            case JiSuanUnit.None:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Headers are copied between tables by the same steps as in
                // GeneretaGuoLuBiaoDuiBiData, with the next table's indicator placed in the copied
                // row 4.
                if (tables.Count > 1 && tableIndex < tableCount + 1)
                {
                    for (int i = 0; i < templateRowCount; i++)
                    {
                        ExcelRow sourceRow = worksheet.Rows[i];
                        ExcelRow destRow = worksheet.Rows[(i == 0) ? worksheet.Rows.Count : (worksheet.Rows.Count - 1)];
                        destRow.Style = sourceRow.Style;
                        destRow.Hidden = sourceRow.Hidden;
                        destRow.InsertCopy(1, sourceRow);  //行复制
                    }

                    int rowOffset = worksheet.Rows.Count - templateRowCount - 1;
                    for (int i = 0; i < templateRowCount; i++)
                    {
                        ExcelRow sourceRow = worksheet.Rows[i];
                        ExcelRow destRow = worksheet.Rows[worksheet.Rows.Count - templateRowCount - 1 + i];
                        for (int j = 0; j < templateColumnCount; j++)
                        {
                            destRow.Cells[j].Style = sourceRow.Cells[j].Style;
                            CellRange sourceRange = sourceRow.Cells[j].MergedRange;
                            if (sourceRange != null)
                            {
                                int firstRowIndex = sourceRange.FirstRowIndex + rowOffset;
                                int lastRowIndex = sourceRange.LastRowIndex + rowOffset;
                                worksheet.Cells.GetSubrangeAbsolute(firstRowIndex, sourceRange.FirstColumnIndex, lastRowIndex, sourceRange.LastColumnIndex).Merged = true;
                            }
                        }
                    }

                    worksheet.Cells[worksheet.Rows.Count - 1 - templateRowCount + 4, 0].Value = tables[tableIndex].Indicator;
                }
            }
        }

        /// <summary>
        /// 判断每张过录表是否可以生成excel
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        static bool DataTableAllZero(DataTable table)
        {
            // A null or empty table counts as all zero, so it never makes a sheet non-empty.
            bool result = true;
            if (table == null || table.Rows.Count == 0)
            {
                return result;
            }

            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                if (row != null)
                {
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        DataColumn col = table.Columns[j];
                        if (col.ColumnName.StartsWith("z") && !Convert.IsDBNull(row[col.ColumnName]) && Convert.ToDouble(row[col.ColumnName]) > 0)
                        {
                            result = false;
                            // The break only leaves the column loop. The row loop continues, but
                            // result cannot turn true again.
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
