/*
 * Fills comparison spreadsheets for the 综 tables. For each data column group it writes the
 * previous-period value, the current value and the percentage change into an xlsx template, then
 * shows the result read-only in a GrapeCity GcSpreadSheet. GenerateZongBiaoDuiBiTable drives the
 * path: GenerateZongBiaoDuiBiTables picks the template through GetXslCollection, and
 * GeneretaZongBiaoDuiBiData writes the cells using GetLastYearZongBiaoValue and MoneyChangeFormat.
 * The workbook then passes through Aspose.Cells before the control opens it. Static fields are
 * shared by every call and hold the template map, the period mapping read once from
 * bbdb/setting_zbdb.xlsx, and the last table name and control that SetBiaoTouVisible works on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows;
using IxvoLia.Common;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.View.bbcx;
using System.Windows.Resources;
using System.Reflection;
using Worksheet = GrapeCity.Windows.SpreadSheet.Data.Worksheet;

namespace IxvoLia.View.dbsc
{
    /// <summary>
    /// All members are static, so every call in the process shares the fields below, and what one
    /// call stores is seen by the next.
    /// </summary>
    public class ZongBiaoTableGenerateHelper
    {
        /// <summary>
        /// Public mutable static setting that starts at JiSuanUnit.Yuan; a caller that changes it
        /// changes it for every later reader in the process.
        /// </summary>
        public static IxvoLia.Model.Enums.JiSuanUnit JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
        /// <summary>
        /// Scale factors for the thousand, ten-thousand and hundred-million units.
        /// MoneyChangeFormat compares a table's MoneyChange against them with exact double
        /// equality, so a factor computed some other way must produce the same double to be matched
        /// at all.
        /// </summary>
        static readonly double qianyuan = 1.0 / 1000;
        static readonly double wanyuan = 1.0 / 10000;
        static readonly double yiyuan = 1.0 / 100000000;
        /// <summary>
        /// Base name of the template last loaded, such as z2 or z7_1. GenerateZongBiaoDuiBiTables
        /// writes it and SetBiaoTouVisible reads it to decide how many title rows to hide.
        /// </summary>
        static string TableName = string.Empty; //记录当前生成表的名称
        /// <summary>
        /// Control most recently filled by GenerateZongBiaoDuiBiTable; SetBiaoTouVisible acts on
        /// its active sheet rather than on a control passed to it.
        /// </summary>
        static GcSpreadSheet _spreadSheet = null; //展示综合表格数据的schreadSheet
        /// <summary>
        /// Built on the first call to GetXslCollection and kept for the rest of the process.
        /// </summary>
        static Dictionary<string, string> xslCollection; //表号与模板名称的对应关系
        /// <summary>
        /// Loaded from bbdb/setting_zbdb.xlsx on the first fill and not reloaded afterwards, so
        /// edits to that file take effect only in a new process.
        /// </summary>
        static List<GenericKV<string, string, string, string, string, string>> columns2015columns2016Items = null; //上期与本期行列的对应关系

        #region 生成综合对比表
        /// <summary>
        /// Entry point that builds the filled workbook and loads it into the given control. Nothing
        /// happens when the list is null or the first table's index has no template, and the
        /// control then keeps whatever it showed before.
        /// </summary>
        public static void GenerateZongBiaoDuiBiTable(GcSpreadSheet spreadSheet, List<ZBDataTableEx> datatableList)
        {
            if (datatableList == null) return;
            // GemBox needs its license call before any workbook is created, so it comes before
            // GenerateZongBiaoDuiBiTables.
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("GEMBOX-LICENSE-KEY");

            GemBox.Spreadsheet.ExcelFile m_sfile = GenerateZongBiaoDuiBiTables(datatableList);
            if (m_sfile == null)
                return;
            //第一句保存为Xlsx格式
            using (MemoryStream stream = new MemoryStream())
            {
                // Saved as xlsx into memory, and the position is rewound so that Aspose.Cells
                // reads from the first byte.
                m_sfile.Save(stream, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                stream.Position = 0;

                #region 修改spreadsheet版本不兼容问题
                //第二句加载到Spreadsheet
                Aspose.Cells.Workbook _Workbook = new Aspose.Cells.Workbook(stream);//通过Aspose.Cells获取excel 转换流
                // The resave overwrites the same stream, emptied first so that no trailing bytes
                // of the first save are left after the new content.
                stream.SetLength(0);
                _Workbook.Save(stream, Aspose.Cells.SaveFormat.Xlsx);//完成excel 保存格式
                // Rewound again after the resave so that OpenExcel reads the rewritten content
                // from its start; OpenExcel runs inside the using block, before the stream is
                // disposed.
                stream.Position = 0;
                spreadSheet.OpenExcel(stream);
                #endregion


                // Row and column headers and the sheet tab strip are hidden, so only the
                // template's own layout is visible.
                spreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;  //隐藏列头
                spreadSheet.ActiveSheet.ColumnHeader.RowCount = 0;  //隐藏行头
                spreadSheet.TabStripVisibility = System.Windows.Visibility.Collapsed; //隐藏sheet栏
                // Workbook and sheet are protected, and dragging, drag fill and formula editing
                // are turned off. Copying to the clipboard stays on, and pasting brings in values
                // only.
                spreadSheet.Protect = true;
                spreadSheet.AutoClipboard = true;
                spreadSheet.ClipBoardOptions = GrapeCity.Windows.SpreadSheet.Data.ClipboardPasteOptions.Values;
                spreadSheet.CanUserDragDrop = false;
                spreadSheet.CanUserDragFill = false;
                spreadSheet.CanUserEditFormula = false;
                spreadSheet.ShowDragDropTip = false;
                spreadSheet.ShowDragFillTip = false; ;
                spreadSheet.TabStripEditable = false;
                spreadSheet.TabStripInsertTab = false;
                spreadSheet.ActiveSheet.Protect = true;
                spreadSheet.ActiveSheet.AutoGenerateColumns = false;
            }
           

            // Events and automatic refresh are turned back on only after all settings are applied,
            // and the leftmost visible column is reset to the first one.
            spreadSheet.ResumeEvent();
            spreadSheet.AutoRefresh = true;
            spreadSheet.SetViewportLeftColumn(0, 0);
            // Must be assigned before SetBiaoTouVisible runs, because that method reads it. For an
            // empty list no template is loaded and TableName keeps the previous name, or stays
            // empty, in which case nothing is hidden.
            _spreadSheet = spreadSheet;
            // Passing false hides the title and unit rows at the top of the sheet that was just
            // opened.
            SetBiaoTouVisible(false);
        }
        /// <summary>
        /// 获取表号对应的xsl模板名称
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetXslCollection()
        {
            // The same dictionary instance is returned on every later call, so a caller that
            // modifies it changes it for all callers.
            if (xslCollection != null)
                return xslCollection;
            //列出所有的综合表模板
            xslCollection = new Dictionary<string, string>();
            //综1表
            xslCollection.Add("综1表", "z1.xlsx");
            // Keys are table numbers as they appear in a table index, each ending in 表; values are
            // template file names under the ZBTemplete resources. Sub-tables -1, -1-1, -1-2, -2
            // and -3 share their parent's template, and each 附表 variant maps to the template whose
            // name ends in f.
            xslCollection.Add("综1附表", "z1f.xlsx");

            //综2表
            xslCollection.Add("综2表", "z2.xlsx");
            // The template base name becomes the table name used later, so every 综2 sub-table goes
            // through the same z2 branch and the same settings lookup as 综2表 itself.
            xslCollection.Add("综2-1表", "z2.xlsx");
            xslCollection.Add("综2-1-1表", "z2.xlsx");
            xslCollection.Add("综2-1-2表", "z2.xlsx");
            xslCollection.Add("综2-2表", "z2.xlsx");
            xslCollection.Add("综2-3表", "z2.xlsx");
            //综2附表
            xslCollection.Add("综2附表", "z2f.xlsx");
            xslCollection.Add("综2-1附表", "z2f.xlsx");
            xslCollection.Add("综2-1-1附表", "z2f.xlsx");
            xslCollection.Add("综2-1-2附表", "z2f.xlsx");
            xslCollection.Add("综2-2附表", "z2f.xlsx");
            xslCollection.Add("综2-3附表", "z2f.xlsx");

            //综3表
            xslCollection.Add("综3表", "z3.xlsx");
            xslCollection.Add("综3-1表", "z3.xlsx");
            xslCollection.Add("综3-1-1表", "z3.xlsx");
            xslCollection.Add("综3-1-2表", "z3.xlsx");
            xslCollection.Add("综3-2表", "z3.xlsx");
            xslCollection.Add("综3-3表", "z3.xlsx");
            //综3附表
            xslCollection.Add("综3附表", "z3f.xlsx");
            xslCollection.Add("综3-1附表", "z3f.xlsx");
            xslCollection.Add("综3-1-1附表", "z3f.xlsx");
            xslCollection.Add("综3-1-2附表", "z3f.xlsx");
            xslCollection.Add("综3-2附表", "z3f.xlsx");
            xslCollection.Add("综3-3附表", "z3f.xlsx");

            //综3简表
            xslCollection.Add("综3简表", "z3j.xlsx");
            xslCollection.Add("综3简-1表", "z3j.xlsx");
            xslCollection.Add("综3简-1-1表", "z3j.xlsx");
            xslCollection.Add("综3简-1-2表", "z3j.xlsx");
            xslCollection.Add("综3简-2表", "z3j.xlsx");
            xslCollection.Add("综3简-3表", "z3j.xlsx");
            //综3简附表
            xslCollection.Add("综3简附表", "z3jf.xlsx");
            xslCollection.Add("综3简-1附表", "z3jf.xlsx");
            xslCollection.Add("综3简-1-1附表", "z3jf.xlsx");
            xslCollection.Add("综3简-1-2附表", "z3jf.xlsx");
            xslCollection.Add("综3简-2附表", "z3jf.xlsx");
            xslCollection.Add("综3简-3附表", "z3jf.xlsx");

            //综4表
            xslCollection.Add("综4表", "z4.xlsx");
            xslCollection.Add("综4-1表", "z4.xlsx");
            xslCollection.Add("综4-1-1表", "z4.xlsx");
            xslCollection.Add("综4-1-2表", "z4.xlsx");
            xslCollection.Add("综4-2表", "z4.xlsx");
            xslCollection.Add("综4-3表", "z4.xlsx");
            //综4附表
            xslCollection.Add("综4附表", "z4f.xlsx");
            xslCollection.Add("综4-1附表", "z4f.xlsx");
            xslCollection.Add("综4-1-1附表", "z4f.xlsx");
            xslCollection.Add("综4-1-2附表", "z4f.xlsx");
            xslCollection.Add("综4-2附表", "z4f.xlsx");
            xslCollection.Add("综4-3附表", "z4f.xlsx");

            //综4A表
            xslCollection.Add("综4A表", "z4A.xlsx");
            xslCollection.Add("综4A-1表", "z4A.xlsx");
            xslCollection.Add("综4A-1-1表", "z4A.xlsx");
            xslCollection.Add("综4A-1-2表", "z4A.xlsx");
            xslCollection.Add("综4A-2表", "z4A.xlsx");
            xslCollection.Add("综4A-3表", "z4A.xlsx");
            //综4A附表
            xslCollection.Add("综4A附表", "z4Af.xlsx");
            xslCollection.Add("综4A-1附表", "z4Af.xlsx");
            xslCollection.Add("综4A-1-1附表", "z4Af.xlsx");
            xslCollection.Add("综4A-1-2附表", "z4Af.xlsx");
            xslCollection.Add("综4A-2附表", "z4Af.xlsx");
            xslCollection.Add("综4A-3附表", "z4Af.xlsx");

            //综4B表
            xslCollection.Add("综4B表", "z4B.xlsx");
            xslCollection.Add("综4B-1表", "z4B.xlsx");
            xslCollection.Add("综4B-1-1表", "z4B.xlsx");
            xslCollection.Add("综4B-1-2表", "z4B.xlsx");
            xslCollection.Add("综4B-2表", "z4B.xlsx");
            xslCollection.Add("综4B-3表", "z4B.xlsx");
            //综4B附表
            xslCollection.Add("综4B附表", "z4Bf.xlsx");
            xslCollection.Add("综4B-1附表", "z4Bf.xlsx");
            xslCollection.Add("综4B-1-1附表", "z4Bf.xlsx");
            xslCollection.Add("综4B-1-2附表", "z4Bf.xlsx");
            xslCollection.Add("综4B-2附表", "z4Bf.xlsx");
            xslCollection.Add("综4B-3附表", "z4Bf.xlsx");

            //综4C表
            xslCollection.Add("综4C表", "z4C.xlsx");
            xslCollection.Add("综4C-1表", "z4C.xlsx");
            xslCollection.Add("综4C-1-1表", "z4C.xlsx");
            xslCollection.Add("综4C-1-2表", "z4C.xlsx");
            xslCollection.Add("综4C-2表", "z4C.xlsx");
            xslCollection.Add("综4C-3表", "z4C.xlsx");
            //综4C附表
            xslCollection.Add("综4C附表", "z4Cf.xlsx");
            xslCollection.Add("综4C-1附表", "z4Cf.xlsx");
            xslCollection.Add("综4C-1-1附表", "z4Cf.xlsx");
            xslCollection.Add("综4C-1-2附表", "z4Cf.xlsx");
            xslCollection.Add("综4C-2附表", "z4Cf.xlsx");
            xslCollection.Add("综4C-3附表", "z4Cf.xlsx");

            //综4D表
            xslCollection.Add("综4D表", "z4D.xlsx");
            xslCollection.Add("综4D-1表", "z4D.xlsx");
            xslCollection.Add("综4D-1-1表", "z4D.xlsx");
            xslCollection.Add("综4D-1-2表", "z4D.xlsx");
            xslCollection.Add("综4D-2表", "z4D.xlsx");
            xslCollection.Add("综4D-3表", "z4D.xlsx");
            //综4D附表
            xslCollection.Add("综4D附表", "z4Df.xlsx");
            xslCollection.Add("综4D-1附表", "z4Df.xlsx");
            xslCollection.Add("综4D-1-1附表", "z4Df.xlsx");
            xslCollection.Add("综4D-1-2附表", "z4Df.xlsx");
            xslCollection.Add("综4D-2附表", "z4Df.xlsx");
            xslCollection.Add("综4D-3附表", "z4Df.xlsx");

            //综4简表
            xslCollection.Add("综4简表", "z4j.xlsx");
            xslCollection.Add("综4简-1表", "z4j.xlsx");
            xslCollection.Add("综4简-1-1表", "z4j.xlsx");
            xslCollection.Add("综4简-1-2表", "z4j.xlsx");
            xslCollection.Add("综4简-2表", "z4j.xlsx");
            xslCollection.Add("综4简-3表", "z4j.xlsx");
            //综4简附表
            xslCollection.Add("综4简附表", "z4jf.xlsx");
            xslCollection.Add("综4简-1附表", "z4jf.xlsx");
            xslCollection.Add("综4简-1-1附表", "z4jf.xlsx");
            xslCollection.Add("综4简-1-2附表", "z4jf.xlsx");
            xslCollection.Add("综4简-2附表", "z4jf.xlsx");
            xslCollection.Add("综4简-3附表", "z4jf.xlsx");

            //综4简A表
            xslCollection.Add("综4简A表", "z4jA.xlsx");
            xslCollection.Add("综4简A-1表", "z4jA.xlsx");
            xslCollection.Add("综4简A-1-1表", "z4jA.xlsx");
            xslCollection.Add("综4简A-1-2表", "z4jA.xlsx");
            xslCollection.Add("综4简A-2表", "z4jA.xlsx");
            xslCollection.Add("综4简A-3表", "z4jA.xlsx");
            //综4简A附表
            xslCollection.Add("综4简A附表", "z4jAf.xlsx");
            xslCollection.Add("综4简A-1附表", "z4jAf.xlsx");
            xslCollection.Add("综4简A-1-1附表", "z4jAf.xlsx");
            xslCollection.Add("综4简A-1-2附表", "z4jAf.xlsx");
            xslCollection.Add("综4简A-2附表", "z4jAf.xlsx");
            xslCollection.Add("综4简A-3附表", "z4jAf.xlsx");

            //综4简B表
            xslCollection.Add("综4简B表", "z4jB.xlsx");
            xslCollection.Add("综4简B-1表", "z4jB.xlsx");
            xslCollection.Add("综4简B-1-1表", "z4jB.xlsx");
            xslCollection.Add("综4简B-1-2表", "z4jB.xlsx");
            xslCollection.Add("综4简B-2表", "z4jB.xlsx");
            xslCollection.Add("综4简B-3表", "z4jB.xlsx");
            //综4简B附表
            xslCollection.Add("综4简B附表", "z4jBf.xlsx");
            xslCollection.Add("综4简B-1附表", "z4jBf.xlsx");
            xslCollection.Add("综4简B-1-1附表", "z4jBf.xlsx");
            xslCollection.Add("综4简B-1-2附表", "z4jBf.xlsx");
            xslCollection.Add("综4简B-2附表", "z4jBf.xlsx");
            xslCollection.Add("综4简B-3附表", "z4jBf.xlsx");

            //综4简C表
            xslCollection.Add("综4简C表", "z4jC.xlsx");
            xslCollection.Add("综4简C-1表", "z4jC.xlsx");
            xslCollection.Add("综4简C-1-1表", "z4jC.xlsx");
            xslCollection.Add("综4简C-1-2表", "z4jC.xlsx");
            xslCollection.Add("综4简C-2表", "z4jC.xlsx");
            xslCollection.Add("综4简C-3表", "z4jC.xlsx");
            //综4简C附表
            xslCollection.Add("综4简C附表", "z4jCf.xlsx");
            xslCollection.Add("综4简C-1附表", "z4jCf.xlsx");
            xslCollection.Add("综4简C-1-1附表", "z4jCf.xlsx");
            xslCollection.Add("综4简C-1-2附表", "z4jCf.xlsx");
            xslCollection.Add("综4简C-2附表", "z4jCf.xlsx");
            xslCollection.Add("综4简C-3附表", "z4jCf.xlsx");

            //综4简D表
            xslCollection.Add("综4简D表", "z4jD.xlsx");
            xslCollection.Add("综4简D-1表", "z4jD.xlsx");
            xslCollection.Add("综4简D-1-1表", "z4jD.xlsx");
            xslCollection.Add("综4简D-1-2表", "z4jD.xlsx");
            xslCollection.Add("综4简D-2表", "z4jD.xlsx");
            xslCollection.Add("综4简D-3表", "z4jD.xlsx");
            //综4简D附表
            xslCollection.Add("综4简D附表", "z4jDf.xlsx");
            xslCollection.Add("综4简D-1附表", "z4jDf.xlsx");
            xslCollection.Add("综4简D-1-1附表", "z4jDf.xlsx");
            xslCollection.Add("综4简D-1-2附表", "z4jDf.xlsx");
            xslCollection.Add("综4简D-2附表", "z4jDf.xlsx");
            xslCollection.Add("综4简D-3附表", "z4jDf.xlsx");

            //综5表
            xslCollection.Add("综5表", "z5.xlsx");
            xslCollection.Add("综5-1表", "z5.xlsx");
            xslCollection.Add("综5-1-1表", "z5.xlsx");
            xslCollection.Add("综5-1-2表", "z5.xlsx");
            xslCollection.Add("综5-2表", "z5.xlsx");
            xslCollection.Add("综5-3表", "z5.xlsx");
            //综5附表
            xslCollection.Add("综5附表", "z5f.xlsx");
            xslCollection.Add("综5-1附表", "z5f.xlsx");
            xslCollection.Add("综5-1-1附表", "z5f.xlsx");
            xslCollection.Add("综5-1-2附表", "z5f.xlsx");
            xslCollection.Add("综5-2附表", "z5f.xlsx");
            xslCollection.Add("综5-3附表", "z5f.xlsx");

            //综6表
            xslCollection.Add("综6表", "z6.xlsx");
            xslCollection.Add("综6-1表", "z6.xlsx");
            xslCollection.Add("综6-1-1表", "z6.xlsx");
            xslCollection.Add("综6-1-2表", "z6.xlsx");
            xslCollection.Add("综6-2表", "z6.xlsx");
            xslCollection.Add("综6-3表", "z6.xlsx");
            //综6附表
            xslCollection.Add("综6附表", "z6f.xlsx");
            xslCollection.Add("综6-1附表", "z6f.xlsx");
            xslCollection.Add("综6-1-1附表", "z6f.xlsx");
            xslCollection.Add("综6-1-2附表", "z6f.xlsx");
            xslCollection.Add("综6-2附表", "z6f.xlsx");
            xslCollection.Add("综6-3附表", "z6f.xlsx");

            //综7表
            xslCollection.Add("综7-1表", "z7_1.xlsx");
            // Each 综7 part has its own template, z7_1 to z7_7, and there is no plain 综7表 key, so
            // an index of just 综7 finds no template.
            xslCollection.Add("综7-2表", "z7_2.xlsx");
            xslCollection.Add("综7-3表", "z7_3.xlsx");
            xslCollection.Add("综7-4表", "z7_4.xlsx");
            xslCollection.Add("综7-5表", "z7_5.xlsx");
            xslCollection.Add("综7-6表", "z7_6.xlsx");//综7-6表
            xslCollection.Add("综7-7表", "z7_7.xlsx");

            //综8-1表
            xslCollection.Add("综8-1表", "z8_1.xlsx");
            // As with 综7, only the two numbered 综8 parts have keys.
            xslCollection.Add("综8-2表", "z8_2.xlsx");

            //综9表
            xslCollection.Add("综9表", "z9.xlsx");

            //综10表
            xslCollection.Add("综10表", "z10.xlsx");

            //综11表
            xslCollection.Add("综11表", "z11.xlsx");
            xslCollection.Add("综11-1表", "z11.xlsx");
            xslCollection.Add("综11-1-1表", "z11.xlsx");
            xslCollection.Add("综11-1-2表", "z11.xlsx");
            xslCollection.Add("综11-2表", "z11.xlsx");
            xslCollection.Add("综11-3表", "z11.xlsx");
            //综11附表
            xslCollection.Add("综11附表", "z11f.xlsx");
            xslCollection.Add("综11-1附表", "z11f.xlsx");
            xslCollection.Add("综11-1-1附表", "z11f.xlsx");
            xslCollection.Add("综11-1-2附表", "z11f.xlsx");
            xslCollection.Add("综11-2附表", "z11f.xlsx");
            xslCollection.Add("综11-3附表", "z11f.xlsx");

            //综12表
            xslCollection.Add("综12表", "z12.xlsx");
            xslCollection.Add("综12-1表", "z12.xlsx");
            xslCollection.Add("综12-1-1表", "z12.xlsx");
            xslCollection.Add("综12-1-2表", "z12.xlsx");
            xslCollection.Add("综12-2表", "z12.xlsx");
            xslCollection.Add("综12-3表", "z12.xlsx");
            //综12附表
            xslCollection.Add("综12附表", "z12f.xlsx");
            xslCollection.Add("综12-1附表", "z12f.xlsx");
            xslCollection.Add("综12-1-1附表", "z12f.xlsx");
            xslCollection.Add("综12-1-2附表", "z12f.xlsx");
            xslCollection.Add("综12-2附表", "z12f.xlsx");
            xslCollection.Add("综12-3附表", "z12f.xlsx");

            //综13表
            xslCollection.Add("综13表", "z13.xlsx");
            // 综13, 综14 and 综15 have no 附表 entries, so an index such as 综13附表 finds no template.
            xslCollection.Add("综13-1表", "z13.xlsx");
            xslCollection.Add("综13-1-1表", "z13.xlsx");
            xslCollection.Add("综13-1-2表", "z13.xlsx");
            xslCollection.Add("综13-2表", "z13.xlsx");
            xslCollection.Add("综13-3表", "z13.xlsx");
            //综14表
            xslCollection.Add("综14表", "z14.xlsx");
            xslCollection.Add("综14-1表", "z14.xlsx");
            xslCollection.Add("综14-1-1表", "z14.xlsx");
            xslCollection.Add("综14-1-2表", "z14.xlsx");
            xslCollection.Add("综14-2表", "z14.xlsx");
            xslCollection.Add("综14-3表", "z14.xlsx");

            //综15表
            xslCollection.Add("综15表", "z15.xlsx");
            xslCollection.Add("综15-1表", "z15.xlsx");
            xslCollection.Add("综15-1-1表", "z15.xlsx");
            xslCollection.Add("综15-1-2表", "z15.xlsx");
            xslCollection.Add("综15-2表", "z15.xlsx");
            xslCollection.Add("综15-3表", "z15.xlsx");
            //综补1表
            xslCollection.Add("综补1表", "zb1.xlsx");

            // Dictionary.Add throws on a repeated key, so any new entry must use a name not
            // already listed.
            return xslCollection;

        }
        /// <summary>
        /// 生成综合对比表
        /// </summary>
        static GemBox.Spreadsheet.ExcelFile GenerateZongBiaoDuiBiTables(List<ZBDataTableEx> datatableList)
        {
            // A null list gives null. An empty list gives a workbook holding one blank sheet named
            // 综表.
            if (datatableList == null)
                return null;
            GemBox.Spreadsheet.ExcelWorksheet worksheet = null;
            string tableName = "综表";
            GemBox.Spreadsheet.ExcelFile m_sfile = new GemBox.Spreadsheet.ExcelFile();
            if (datatableList.Count > 0)
            {
                // Simple name of this assembly, used in the pack URI so that the template is read
                // from this assembly's resources.
                string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',')[0].ToString();
                string tName = null;
                Dictionary<string, string> xslCollection = GetXslCollection();
                // Only the first table's index selects the template, and every table in the list
                // is written into that one template. Example: 综2-1 becomes 综2-1表 and maps to
                // z2.xlsx.
                var zongbiaoName = datatableList[0].TableIndex;
                if (!zongbiaoName.EndsWith("表"))
                {
                    zongbiaoName += "表";
                }
                // The lookup is exact, so after the 表 suffix is added the index must match a key
                // character for character.
                if (xslCollection.ContainsKey(zongbiaoName))
                {
                    tName = xslCollection[zongbiaoName];
                }
                // An index with no template entry returns null, and GenerateZongBiaoDuiBiTable
                // then leaves the control unchanged.
                if (tName == null)
                {
                    return null;
                }

                // Text before the first dot becomes the table name that every later branch tests.
                // For example, z7_1.xlsx gives z7_1 and z2f.xlsx gives z2f.
                tableName = tName.Split('.')[0];
                // The resource path is bbdb/ZBTemplete/ followed by zbdb_ and the template file
                // name, for example zbdb_z2.xlsx.
                StreamResourceInfo sril = Application.GetResourceStream(
                    new Uri(string.Format("pack://application:,,,/{0};component/bbdb/ZBTemplete/zbdb_{1}",
                    assemblyName, tName),
                    UriKind.Absolute)
                    );
                m_sfile = GemBox.Spreadsheet.ExcelFile.Load(sril.Stream, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
                // The template is fully loaded at this point, so its resource stream is closed
                // right away.
                sril.Stream.Close();
                worksheet = m_sfile.Worksheets.ActiveWorksheet;
                // Recorded for SetBiaoTouVisible, and only on this path where a template was
                // actually loaded.
                TableName = tableName;
            }

            if (datatableList.Count > 0)
            {
                GeneretaZongBiaoDuiBiData(tableName, worksheet, datatableList);
            }
            else
            {
                // With no data there is no template, so the returned workbook gets a single blank
                // sheet.
                m_sfile.Worksheets.Add(tableName);
                worksheet = m_sfile.Worksheets.ActiveWorksheet;
            }
            return m_sfile;
        }

        /// <summary>
        /// Writes the titles, the fill-in unit, the unit labels and the data into the loaded
        /// template. biaohao is the template base name and selects both the header layout and the
        /// fill branch. Row and column counts are read before any cell is written, so they reflect
        /// the template as it was loaded.
        /// </summary>
        static void GeneretaZongBiaoDuiBiData(string biaohao, ExcelWorksheet worksheet, List<ZBDataTableEx> tables)
        {
            // Index of the last table; the loop below runs n from 1 to Count, so it visits each
            // table once.
            int wholeTableCounter = tables.Count - 1;//大表 数量
            int rowCounter = worksheet.Rows.Count;//总行数
            // The template's last column holds the unit label, and this count also bounds the
            // column loops below.
            int columnCounter = worksheet.Columns.Count;//总列数 - 
            // Titles, the fill-in unit and the money unit all come from the first table only.
            ZBDataTableEx exDt = tables[0];
            worksheet.Cells[0, 0].Value = exDt.Theme1;
            worksheet.Cells[1, 0].Value = exDt.Theme2;
            if (exDt.TianBaoDanWei != null)
            {
                // Templates z1 and z1f and the z6, z8, z9 and z10 families keep the fill-in unit
                // on sheet row 7, and every other template uses row 8. SetBiaoTouVisible hides
                // rows up to that same index.
                if (biaohao == "z1" || biaohao == "z1f" || biaohao.StartsWith("z6") || biaohao.StartsWith("z8") || biaohao.StartsWith("z9") || biaohao.StartsWith("z10"))
                    worksheet.Cells[7, 0].Value = string.Format("填报单位：{0}", exDt.TianBaoDanWei);
                else
                    worksheet.Cells[8, 0].Value = string.Format("填报单位：{0}", exDt.TianBaoDanWei);
            }
            // Turns the table's scale factor into a unit prefix: 0.001 gives 千, 0.0001 gives 万,
            // 0.00000001 gives 亿, and 1 or any other value gives no prefix. The tests use exact
            // double equality.
            double mychange = exDt.MoneyChange;
            string mony = string.Empty;
            if (mychange == 0.001)
                mony = "千";
            else if (mychange == 0.0001)
                mony = "万";
            else if (mychange == 0.00000001)
                mony = "亿";
            else if (mychange == 1)
                mony = string.Empty;  //金额单位 根据上报/国路上设置的单位进行转换

            ExcelCell cell = null;
            // The unit label sits in the last column of the same row as the fill-in unit.
            if (biaohao == "z1" || biaohao == "z1f" || biaohao.StartsWith("z6") || biaohao.StartsWith("z8") || biaohao.StartsWith("z9") || biaohao.StartsWith("z10"))
                cell = worksheet.Cells[7, columnCounter - 1];//取单位栏
            else
                cell = worksheet.Cells[8, columnCounter - 1];//取单位栏
            var unitCell = cell.Value;
            // Only a label ending in 元 is rewritten, so other labels stay as the template has
            // them. For example, with MoneyChange 0.0001 the label becomes 单    位：万元.
            if (unitCell != null)
                if (unitCell.ToString().Trim().EndsWith("元"))
                {
                    cell.Value = string.Format("单    位：{0}元", mony);
                }

            // Replaces every occurrence of oldUnitName in the cell text. An empty oldUnitName or
            // an empty cell leaves the cell untouched.
            Action<ExcelCell, string, string> BiaoTouUnitChangeHandler = new Action<ExcelCell, string, string>(
                (ExcelCell targetCell, string oldUnitName, string unitName) =>
                {
                    if (string.IsNullOrEmpty(oldUnitName))
                        return;
                    if (targetCell.Value != null)
                    {
                        string value = targetCell.Value.ToString();
                        targetCell.Value = value.Replace(oldUnitName, unitName);
                    }
                });
            // For z6 templates the unit words inside particular header cells on row 8 also take
            // the prefix, so with MoneyChange 0.0001 平方米 becomes 万平方米. This test ignores case,
            // unlike the other name tests.
            if (biaohao.StartsWith("z6", StringComparison.CurrentCultureIgnoreCase))
            {
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 2], "平方米", string.Format("{0}平方米", mony));
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 14], "平方米", string.Format("{0}平方米", mony));
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 20], "平方米", string.Format("{0}平方米", mony));
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 26], "册", string.Format("{0}册", mony));
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 29], "元", string.Format("{0}元", mony));
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 50], "元", string.Format("{0}元", mony));
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 65], "元", string.Format("{0}元", mony));
                BiaoTouUnitChangeHandler(worksheet.Cells[8, 68], "元", string.Format("{0}元", mony));
            }
            //读取上期与本期行列的对应关系
            if (columns2015columns2016Items == null)
            {
                columns2015columns2016Items = new List<GenericKV<string, string, string, string, string, string>>();
                // Read from the application's base directory rather than from embedded resources,
                // so the file must be deployed next to the executable.
                DataTable dt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bbdb/setting_zbdb.xlsx"), 0);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // Key1 to Key6 hold table2016, startrow_2015, startrow_2016, lie_2015,
                    // lie_2016 and qishihang. GetLastYearZongBiaoValue uses these keys to turn a
                    // current row and column into the matching previous-period row and column.
                    GenericKV<string, string, string, string, string, string> item = new GenericKV<string, string, string, string, string, string>();
                    item.Key1 = row.Get<string>("table2016");
                    item.Key2 = row.Get<string>("startrow_2015");
                    item.Key3 = row.Get<string>("startrow_2016");
                    item.Key4 = row.Get<string>("lie_2015");
                    item.Key5 = row.Get<string>("lie_2016");
                    item.Key6 = row.Get<string>("qishihang");
                    // Rows with an empty table2016 value are skipped, so blank lines in the
                    // settings sheet are harmless.
                    if (!string.IsNullOrEmpty(item.Key1))
                        columns2015columns2016Items.Add(item);
                }
            }
            // The qishihang value of the first settings row whose table2016 text contains biaohao
            // becomes the sheet row where writing starts. Matching is by substring, so the first
            // row in file order that contains the name wins.
            int startColumnIndex = Convert.ToInt32(columns2015columns2016Items.FirstOrDefault(c => c.Key1.Contains(biaohao)).Key6);
            //列出大表里的小表，然后逐条读取记录并生成数据
            for (int n = 1; n <= wholeTableCounter + 1; n++)
            {
                var curTable = tables[n - 1];
                DataTable dt = curTable.DataTable;
                int tableRowCounter = dt.Rows.Count;//获取当前小表的总行数
                // Read again for each table. In the appending branch the count grows as rows are
                // written, so the next table starts below the last one. The other branches use it
                // as the fixed end of the template's rows.
                int worksheetRowCounter = worksheet.Rows.Count;
                #region 数据的循环插入
                // A table with no rows ends the whole method, so any tables after it are not
                // written either.
                if (tableRowCounter == 0) return;
                // Position in the current table's rows, advanced once for each sheet row written.
                int startRowDataIndex = 0;
                #region z07-z10
                if (biaohao.StartsWith("z7") || biaohao.StartsWith("z8") || biaohao.StartsWith("z9")
                    || biaohao.StartsWith("z10") || biaohao.StartsWith("z14"))
                {
                    #region z7或z8 或z9 或z10
                    // For z7 to z10 and z14, rows are appended from the template's last row
                    // onward, one per data row; later tables start below the previous table's
                    // last row. startColumnIndex serves only as the row whose height the new rows
                    // copy.
                    int firstRowIndex = n == 1 ? worksheetRowCounter - 1 : worksheetRowCounter;
                    // Writes exactly tableRowCounter sheet rows, one per data row, in table order.
                    for (int i = firstRowIndex; i < firstRowIndex + tableRowCounter; i++)
                    {
                        ExcelRow row = worksheet.Rows[i];
                        // Each new row copies the height of the start row, so appended rows match
                        // the template's data row.
                        if (i != startColumnIndex)
                        {
                            row.Height = worksheet.Rows[startColumnIndex].Height;
                        }
                        DataRow excelRow = dt.Rows[startRowDataIndex];
                        startRowDataIndex++;
                        ExcelCell mycell2 = null;
                        ExcelCell mycell3 = null;
                        CellStyle lastdata = null;
                        CellStyle Changdata = null;
                        // Counts data column groups: group k reads the column named z followed by
                        // k as two digits, so 3 reads z03 and 12 reads z12.
                        int ChangeColumnCount = 1;                //----数字列的循环
                        // Row layout: column 0 holds the area name, column 1 the sequence number,
                        // and from column 2 on come groups of three columns holding the previous
                        // value, the current value and the percentage change.
                        for (int j = 0; j < columnCounter; j++)
                        {
                            // For data columns the current value goes one column to the right of
                            // j. mycell2 at j takes the previous value and mycell3 at j + 2 takes
                            // the change.
                            ExcelCell mcell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                            CellStyle cstyle = mcell.Style;
                            mcell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                            cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cstyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            if (j == 0)//是地区名称列
                            {
                                // A DBNull name passes this test. SetDQMCCellValue then sees an
                                // empty string and writes nothing.
                                if (excelRow["xxmc"] != null)
                                {
                                    SetDQMCCellValue(excelRow, mcell);
                                }
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Left;
                                cstyle.Borders.SetBorders(MultipleBorders.Left, Color.Black, LineStyle.None);
                            }
                            else if (j == 1)
                            {
                                // Sequence number starting at 1 for each row written. The first
                                // row written has i = firstRowIndex, which gives 1.
                                mcell.Value = (i - firstRowIndex + 1).ToString();
                            }
                            else if (j > 1)
                            {
                                mycell2 = worksheet.Cells[row.Index, j];
                                lastdata = mycell2.Style;
                                mycell2.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastdata.VerticalAlignment = VerticalAlignmentStyle.Center;

                                mycell3 = worksheet.Cells[row.Index, j + 2];
                                Changdata = mycell3.Style;
                                mycell3.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                Changdata.VerticalAlignment = VerticalAlignmentStyle.Center;
                            }
                            if (j > 1)
                            {
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                // Only the change cell of the final group loses its right border,
                                // the one where j + 2 is the last column. With 11 columns the
                                // groups start at j = 2, 5 and 8, and at j = 8 the change cell is
                                // column 10.
                                if (j + 2 == columnCounter - 1)
                                {
                                    mycell3.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                                }
                                string ColumnName = string.Format("z{0:D2}", ChangeColumnCount);
                                if (dt.Columns.Contains(ColumnName))
                                {
                                    object tempMholderCount = excelRow[ColumnName];//当前值
                                    double cha = 0;
                                    // The previous value is looked up by the row's xuhao and dqdm
                                    // in the current table's SecondDataTable. Null means there is
                                    // nothing to compare, so only the current value is written.
                                    double? LastYear = GetLastYearZongBiaoValue(ColumnName, biaohao, excelRow["xuhao"].ToString(), excelRow["dqdm"].ToString(), curTable);//上期值
                                    if (tempMholderCount != null)
                                    {
                                        // A value that does not parse leaves cha at 0, so the
                                        // current cell shows 0.
                                        double.TryParse(tempMholderCount.ToString(), out cha);
                                        MoneyChangeFormat(mcell, cstyle, curTable.MoneyChange, cha);

                                        if (LastYear != null)
                                        {
                                            // Convert.ToInt64 rounds the previous value to the
                                            // nearest whole number, ties to even, before
                                            // MoneyChangeFormat scales it. The current value is
                                            // scaled without that rounding.
                                            MoneyChangeFormat(mycell2, mycell2.Style, curTable.MoneyChange, Convert.ToInt64(LastYear));
                                            // The change is a percentage of the previous value and
                                            // is left blank when that value is 0. It is computed
                                            // from the raw values, not the scaled ones shown.
                                            // Example: current 120 and previous 100 give (120 -
                                            // 100) / 100 * 100 = 20.00.
                                            if (LastYear != 0)
                                            {
                                                mycell3.Value = ((cha - LastYear) / LastYear) * 100;
                                                mycell3.Style.NumberFormat = "0.00";
                                            }
                                        }
                                        ChangeColumnCount++;
                                        // Together with the loop increment this moves j on by 3,
                                        // to the next group. When zNN is missing or its value is
                                        // null, j moves by 1 only and the same zNN is tried at the
                                        // next column, which shifts the grouping.
                                        j = j + 2;//如果是数据列环比增减加2
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
                #region z2或者z13
                else if (biaohao.StartsWith("z2") || biaohao.StartsWith("z13"))
                {
                    #region z2或者z13
                    // z2 and z13 overwrite the template's existing rows from the start row down
                    // to, but not including, the last row. The table needs at least as many rows
                    // as that range, one more for z2, and every table in the list writes the same
                    // range.
                    for (int i = startColumnIndex; i < worksheetRowCounter - 1; i++)
                    {
                        ExcelRow row = worksheet.Rows[i];
                        if (i != startColumnIndex)
                        {
                            row.Height = worksheet.Rows[startColumnIndex].Height;
                        }
                        DataRow excelRow = null;
                        if (biaohao.StartsWith("z2"))
                        {
                            // z2 reads one data row ahead, so sheet row i takes data row
                            // startRowDataIndex + 1.
                            excelRow = dt.Rows[startRowDataIndex + 1];//上一年的数据在第二行
                        }
                        else
                        {
                            excelRow = dt.Rows[startRowDataIndex];//上一年第一行
                        }
                        startRowDataIndex++;

                        ExcelCell mycell2 = null;
                        ExcelCell mycell3 = null;
                        CellStyle lastdata = null;
                        CellStyle Changdata = null;
                        int ChangeColumnCount = 1;//----数字列的循环
                        // Starts at the first group and stops two columns before the end. With 11
                        // columns and every zNN present, j takes the values 2, 5 and 8.
                        for (int j = 2; j < columnCounter - 2; j++)
                        {
                            ExcelCell mcell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                            CellStyle cstyle = mcell.Style;
                            mcell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                            cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cstyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            if (j > 1)//是数据列
                            {
                                mycell2 = worksheet.Cells[row.Index, j];
                                lastdata = mycell2.Style;
                                mycell2.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastdata.VerticalAlignment = VerticalAlignmentStyle.Center;

                                mycell3 = worksheet.Cells[row.Index, j + 2];
                                Changdata = mycell3.Style;
                                mycell3.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                Changdata.VerticalAlignment = VerticalAlignmentStyle.Center;
                            }
                            if (j > 1)
                            {
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                if (j + 2 == columnCounter - 1)
                                {
                                    mycell3.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                                }
                                string ColumnName = string.Format("z{0:D2}", ChangeColumnCount);
                                if (dt.Columns.Contains(ColumnName))
                                {
                                    object tempMholderCount = excelRow[ColumnName];//当前值
                                    System.Nullable<Double> tempHissen = 0;
                                    // Same previous-value lookup as above, except that for these
                                    // tables the current xuhao is also translated to the previous
                                    // period's start row inside GetLastYearZongBiaoValue.
                                    tempHissen = GetLastYearZongBiaoValue(ColumnName, biaohao, excelRow["xuhao"].ToString(), excelRow["dqdm"].ToString(), curTable);//上期值
                                    if (tempMholderCount != null)
                                    {
                                        double currvalue = 0;
                                        double.TryParse(tempMholderCount.ToString(), out currvalue);
                                        MoneyChangeFormat(mcell, cstyle, curTable.MoneyChange, currvalue);
                                        if (tempHissen != null)
                                        {
                                            MoneyChangeFormat(mycell2, mycell2.Style, curTable.MoneyChange, Convert.ToInt64(tempHissen));
                                            if (tempHissen != 0)
                                            {
                                                mycell3.Value = ((currvalue - tempHissen) / tempHissen) * 100;
                                                mycell3.Style.NumberFormat = "0.00";
                                            }
                                        }
                                        ChangeColumnCount++;
                                        j = j + 2;//如果是数据列环比增减加2
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
                #region z5
                else if (biaohao.StartsWith("z5"))
                {
                    #region z5
                    // z5 stops two rows before the end of the template, so its last two rows stay
                    // as the template has them.
                    for (int i = startColumnIndex; i < worksheetRowCounter - 2; i++)
                    {
                        ExcelRow row = worksheet.Rows[i];
                        if (i != startColumnIndex)
                        {
                            row.Height = worksheet.Rows[startColumnIndex].Height;
                        }
                        // Data rows are read in order, one per sheet row, with no offset.
                        DataRow excelRow = dt.Rows[startRowDataIndex];
                        startRowDataIndex++;
                        ExcelCell mycell2 = null;
                        ExcelCell mycell3 = null;
                        CellStyle lastdata = null;
                        CellStyle Changdata = null;
                        int ChangeColumnCount = 1;//----数字列的循环
                        for (int j = 2; j < columnCounter - 2; j++)
                        {
                            ExcelCell mcell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                            CellStyle cstyle = mcell.Style;
                            mcell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                            cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cstyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            if (j > 1)//是数据列
                            {
                                mycell2 = worksheet.Cells[row.Index, j];
                                lastdata = mycell2.Style;
                                mycell2.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastdata.VerticalAlignment = VerticalAlignmentStyle.Center;

                                mycell3 = worksheet.Cells[row.Index, j + 2];
                                Changdata = mycell3.Style;
                                mycell3.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                Changdata.VerticalAlignment = VerticalAlignmentStyle.Center;
                            }
                            if (j > 1)
                            {
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                if (j + 2 == columnCounter - 1)
                                {
                                    mycell3.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                                }
                                string ColumnName = string.Format("z{0:D2}", ChangeColumnCount);
                                if (dt.Columns.Contains(ColumnName))
                                {
                                    object tempMholderCount = excelRow[ColumnName];//当前值
                                    System.Nullable<Double> tempHissen = 0;
                                    tempHissen = GetLastYearZongBiaoValue(ColumnName, biaohao, excelRow["xuhao"].ToString(), excelRow["dqdm"].ToString(), curTable);//上期值
                                    if (tempMholderCount != null)
                                    {
                                        double currvalue = 0;
                                        double.TryParse(tempMholderCount.ToString(), out currvalue);
                                        // z5 ignores MoneyChange. The value is truncated toward
                                        // zero into whole-number text, so 1234.9 becomes 1234, and
                                        // the cell gets the format #,##0.
                                        mcell.Value = ((long)currvalue).ToString();
                                        cstyle.NumberFormat = "#,##0";

                                        if (tempHissen != null)
                                        {
                                            // The previous value is truncated the same way here,
                                            // not rounded as in the other branches.
                                            mycell2.Value = ((long)tempHissen.Value).ToString();
                                            mycell2.Style.NumberFormat = "#,##0";
                                            if (tempHissen != 0)
                                            {
                                                mycell3.Value = ((currvalue - tempHissen) / tempHissen) * 100;
                                                mycell3.Style.NumberFormat = "0.00";
                                            }
                                        }
                                        ChangeColumnCount++;
                                        j = j + 2;//如果是数据列环比增减加2
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
                #region 其他综合表
                else
                {
                    #region 其他综合表
                    // The remaining templates overwrite rows from the start row through the last
                    // row of the template.
                    for (int i = startColumnIndex; i < worksheetRowCounter; i++)
                    {
                        ExcelRow row = worksheet.Rows[i];
                        if (i != startColumnIndex)
                        {
                            row.Height = worksheet.Rows[startColumnIndex].Height;
                        }
                        DataRow excelRow = null;
                        if (biaohao.StartsWith("z2"))
                        {
                            excelRow = dt.Rows[startRowDataIndex + 1];//上一年的数据在第二行
                        }
                        else
                        {
                            excelRow = dt.Rows[startRowDataIndex];//上一年第一行
                        }
                        startRowDataIndex++;
                        ExcelCell mycell2 = null;
                        ExcelCell mycell3 = null;
                        CellStyle lastdata = null;
                        CellStyle Changdata = null;
                        int ChangeColumnCount = 1;//----数字列的循环
                        // In z15 the groups start one column later: j begins at 3, so the previous
                        // value goes in column 3, the current value in 4 and the change in 5. The
                        // loop stops three columns before the end.
                        if (biaohao.StartsWith("z15"))
                        {
                            for (int j = 3; j < columnCounter - 3; j++)
                            {
                                ExcelCell mcell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                                CellStyle cstyle = mcell.Style;
                                mcell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                cstyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                if (j > 1)//是数据列
                                {
                                    mycell2 = worksheet.Cells[row.Index, j];
                                    lastdata = mycell2.Style;
                                    mycell2.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                    lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    lastdata.VerticalAlignment = VerticalAlignmentStyle.Center;

                                    mycell3 = worksheet.Cells[row.Index, j + 2];
                                    Changdata = mycell3.Style;
                                    mycell3.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                                    Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    Changdata.VerticalAlignment = VerticalAlignmentStyle.Center;
                                }
                                if (j > 1)
                                {
                                    cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    if (j + 2 == columnCounter - 1)
                                    {
                                        mycell3.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                                    }
                                    string ColumnName = string.Format("z{0:D2}", ChangeColumnCount);
                                    if (dt.Columns.Contains(ColumnName))
                                    {
                                        object tempMholderCount = excelRow[ColumnName];//当前值
                                        System.Nullable<Double> tempHissen = 0;
                                        tempHissen = GetLastYearZongBiaoValue(ColumnName, biaohao, excelRow["xuhao"].ToString(), excelRow["dqdm"].ToString(), curTable);//上期值
                                        if (tempMholderCount != null)
                                        {
                                            double currvalue = 0;
                                            double.TryParse(tempMholderCount.ToString(), out currvalue);
                                            MoneyChangeFormat(mcell, cstyle, curTable.MoneyChange, currvalue);
                                            if (tempHissen != null)
                                            {
                                                MoneyChangeFormat(mycell2, mycell2.Style, curTable.MoneyChange, Convert.ToInt64(tempHissen));
                                                if (tempHissen != 0)
                                                {
                                                    mycell3.Value = ((currvalue - tempHissen) / tempHissen) * 100;
                                                    mycell3.Style.NumberFormat = "0.00";
                                                }
                                            }
                                            ChangeColumnCount++;
                                            j = j + 2;//如果是数据列环比增减加2
                                        }
                                    }
                                }
                            }
                        }
                        else if (biaohao.StartsWith("zb1"))
                        {
                            // zb1 has no name or sequence columns. Starting from j = 0, the
                            // previous value goes in column 0, the current value in 1 and the
                            // change in 2, and every visited column is styled, not only data
                            // columns.
                            for (int j = 0; j < columnCounter; j++)
                            {
                                ExcelCell mcell = worksheet.Cells[row.Index, j + 1];
                                CellStyle cstyle = mcell.Style;
                                mcell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                cstyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                mycell2 = worksheet.Cells[row.Index, j];
                                lastdata = mycell2.Style;
                                mycell2.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastdata.VerticalAlignment = VerticalAlignmentStyle.Center;

                                mycell3 = worksheet.Cells[row.Index, j + 2];
                                Changdata = mycell3.Style;
                                mycell3.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                Changdata.VerticalAlignment = VerticalAlignmentStyle.Center;
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                if (j + 2 == columnCounter - 1)
                                {
                                    mycell3.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                                }
                                string ColumnName = string.Format("z{0:D2}", ChangeColumnCount);
                                if (dt.Columns.Contains(ColumnName))
                                {
                                    object tempMholderCount = excelRow[ColumnName];//当前值
                                    System.Nullable<Double> tempHissen = 0;
                                    tempHissen = GetLastYearZongBiaoValue(ColumnName, biaohao, excelRow["xuhao"].ToString(), excelRow["dqdm"].ToString(), curTable);//上期值
                                    if (tempMholderCount != null)
                                    {
                                        double currvalue = 0;
                                        double.TryParse(tempMholderCount.ToString(), out currvalue);
                                        MoneyChangeFormat(mcell, cstyle, curTable.MoneyChange, currvalue);
                                        if (tempHissen != null)
                                        {
                                            MoneyChangeFormat(mycell2, mycell2.Style, curTable.MoneyChange, Convert.ToInt64(tempHissen));
                                            if (tempHissen != 0)
                                            {
                                                mycell3.Value = ((currvalue - tempHissen) / tempHissen) * 100;
                                                mycell3.Style.NumberFormat = "0.00";
                                            }
                                        }
                                        ChangeColumnCount++;
                                        j = j + 2;//如果是数据列环比增减加2
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Default layout: groups start at column 2, the same as in z2 and z13.
                            for (int j = 2; j < columnCounter - 2; j++)
                            {
                                ExcelCell mcell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                                CellStyle cstyle = mcell.Style;
                                mcell.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                cstyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                if (j > 1)//是数据列
                                {
                                    mycell2 = worksheet.Cells[row.Index, j];
                                    lastdata = mycell2.Style;
                                    mycell2.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);//设置为上下右边框
                                    lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    lastdata.VerticalAlignment = VerticalAlignmentStyle.Center;

                                    mycell3 = worksheet.Cells[row.Index, j + 2];
                                    Changdata = mycell3.Style;
                                    mycell3.SetBorders(MultipleBorders.Outside, Color.Black, LineStyle.Thin);
                                    Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    Changdata.VerticalAlignment = VerticalAlignmentStyle.Center;
                                }
                                if (j > 1)
                                {
                                    cstyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    lastdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    Changdata.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    if (j + 2 == columnCounter - 1)
                                    {
                                        mycell3.SetBorders(MultipleBorders.Right, Color.Black, LineStyle.None);
                                    }
                                    string ColumnName = string.Format("z{0:D2}", ChangeColumnCount);
                                    if (dt.Columns.Contains(ColumnName))
                                    {
                                        object tempMholderCount = excelRow[ColumnName];//当前值
                                        System.Nullable<Double> tempHissen = 0;
                                        tempHissen = GetLastYearZongBiaoValue(ColumnName, biaohao, excelRow["xuhao"].ToString(), excelRow["dqdm"].ToString(), curTable);//上期值
                                        if (tempMholderCount != null)
                                        {
                                            double currvalue = 0;
                                            double.TryParse(tempMholderCount.ToString(), out currvalue);
                                            MoneyChangeFormat(mcell, cstyle, curTable.MoneyChange, currvalue);
                                            if (tempHissen != null)
                                            {
                                                MoneyChangeFormat(mycell2, mycell2.Style, curTable.MoneyChange, Convert.ToInt64(tempHissen));
                                                if (tempHissen != 0)
                                                {
                                                    mycell3.Value = ((currvalue - tempHissen) / tempHissen) * 100;
                                                    mycell3.Style.NumberFormat = "0.00";
                                                }
                                            }
                                            ChangeColumnCount++;
                                            j = j + 2;//如果是数据列环比增减加2
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }

                #endregion
                #endregion
            }
        }

        /// <summary>
        /// Returns the previous-period value for one cell, or null in any of these cases: no
        /// SecondDataTable, no matching settings row, an empty startrow_2015, a missing previous
        /// column, no matching data row, or an empty value. currentYearColumnName is the zNN column
        /// and startrow is the row's xuhao.
        /// </summary>
        static double? GetLastYearZongBiaoValue(string currentYearColumnName, string tableName, string startrow, string dqdm, ZBDataTableEx tableEx)
        {
            if (tableEx == null || tableEx.SecondDataTable == null)
            {
                return null;
            }
            // For the appended tables the row is matched by xuhao directly, and only the column is
            // translated, from lie_2016 to lie_2015.
            if (tableName.StartsWith("z7") || tableName.StartsWith("z8") || tableName.StartsWith("z9") || tableName.StartsWith("z10") || tableName.StartsWith("z14"))
            {
                // Example: a settings row with lie_2016 z03 and lie_2015 z05 makes z03 of this
                // period compare with z05 of the SecondDataTable.
                var items = columns2015columns2016Items.FirstOrDefault(i => i.Key1.Contains(tableName) && i.Key5 == currentYearColumnName);
                if (items == null || string.IsNullOrEmpty(items.Key2) || !tableEx.SecondDataTable.Columns.Contains(items.Key4))
                {
                    return null;
                }
                // xuhao is inserted without quotes, so it is compared as a number, while dqdm is
                // quoted as text. Only the first matching row is used.
                DataRow[] rows = tableEx.SecondDataTable.Select(string.Format("xuhao={0} and dqdm='{1}'", startrow, dqdm));
                if (rows == null || rows.Length == 0 || rows[0][items.Key4] == null || Convert.IsDBNull(rows[0][items.Key4]))
                {
                    return null;
                }
                return Convert.ToDouble(rows[0][items.Key4]);
            }
            // Other tables translate both the row and the column. The settings row must match the
            // table, the current xuhao as startrow_2016 and the column as lie_2016, and the
            // previous row is then found by startrow_2015 and read in column lie_2015.
            var qishihang = columns2015columns2016Items.FirstOrDefault(i => i.Key1.Contains(tableName) && i.Key3 == startrow && i.Key5 == currentYearColumnName);
            if (qishihang == null || string.IsNullOrEmpty(qishihang.Key2) || !tableEx.SecondDataTable.Columns.Contains(qishihang.Key4))
            {
                return null;
            }
            // Here xuhao is quoted, so it is compared as text against the previous table's xuhao.
            DataRow[] rows2 = tableEx.SecondDataTable.Select(string.Format("xuhao='{0}' and dqdm='{1}'", qishihang.Key2, dqdm));
            if (rows2 == null || rows2.Length == 0 || rows2[0][qishihang.Key4] == null || Convert.IsDBNull(rows2[0][qishihang.Key4]))
            {
                return null;
            }
            return Convert.ToDouble(rows2[0][qishihang.Key4]);

        }
        /// <summary>
        /// 填报单位（地区名称）赋值
        /// </summary>
        /// <param name="row"></param>
        /// <param name="curCell"></param>
        static void SetDQMCCellValue(DataRow row, ExcelCell curCell)
        {
            // Null arguments, and any exception such as a missing xxmc or dqdm column, leave the
            // cell unchanged.
            if (row == null || curCell == null)
                return;
            try
            {
                string content = row["xxmc"].ToString();
                string dqdm = row["dqdm"].ToString();
                // An empty name writes nothing, even when the row has an area code.
                if (string.IsNullOrEmpty(content)) return;
                if (!string.IsNullOrEmpty(dqdm))
                {
                    // Rows that have an area code are indented by six spaces; rows without one
                    // keep the name flush left.
                    content = content.Insert(0, "      ");
                }
                curCell.Value = content;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 暂时隐藏或者显示表头和单位
        /// </summary>
        /// <param name="visible"></param>
        private static void SetBiaoTouVisible(bool visible)
        {
            // Nothing is hidden or shown until a template has been loaded and its name recorded.
            if (string.IsNullOrEmpty(TableName))
                return;
            // Rows 0 through rowCount inclusive are changed: nine rows normally, and eight for z1,
            // z1f and the z6, z8, z9 and z10 families. This matches the row where
            // GeneretaZongBiaoDuiBiData writes the fill-in unit. The name is lowercased first, so
            // Z6 would match as well.
            int rowCount = 8;
            string tName = (TableName.ToLower());
            if (tName == "z1" || tName == "z1f" ||
                tName.StartsWith("z8") ||
                tName.StartsWith("z9")
                || tName.StartsWith("z10") || tName.StartsWith("z6"))
            {
                rowCount = 7;
            }

            // Acts on the control saved by GenerateZongBiaoDuiBiTable, so that method must have
            // run first.
            Worksheet sheet = _spreadSheet.ActiveSheet;
            for (int index = 0; index <= rowCount; index++)
            {
                sheet.Rows[index].IsVisible = visible;
            }
        }
        #endregion




        /// <summary>
        /// Writes data into cell as text scaled by _money, and sets the number format on cellType.
        /// A factor that matches none of the four cases leaves both the cell and the format
        /// untouched.
        /// </summary>
        static void MoneyChangeFormat(ExcelCell cell, CellStyle cellType, double _money, double data)
        {
            if (_money == 1)  //金额单位 根据上报/国路上设置的单位进行转换    
            {
                // The cast truncates toward zero, so 1234.9 gives 1234 and -1234.9 gives -1234.
                cell.Value = ((long)data).ToString();
                cellType.NumberFormat = "#,##0";
            }
            else if (_money == qianyuan)
            {
                // Rounds half away from zero before the cast, so 12,500 at 0.001 gives 12.5 and
                // then 13, and -12,500 gives -13.
                cell.Value = ((long)Math.Round(data * qianyuan, MidpointRounding.AwayFromZero)).ToString();
                cellType.NumberFormat = "#,##0";
            }
            else if (_money == wanyuan)
            {
                cell.Value = ((long)Math.Round(data * wanyuan, MidpointRounding.AwayFromZero)).ToString();
                cellType.NumberFormat = "#,##0";
            }
            else if (_money == yiyuan)
            {
                // Keeps two decimals, so 123,456,789 gives 1.23. ToString follows the current
                // culture's decimal separator.
                cell.Value = Math.Round(data * yiyuan, 2, MidpointRounding.AwayFromZero).ToString();
                cellType.NumberFormat = "#,##0.00";
            }
        }

        /// <summary>
        /// 组装单个综合表的数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="DBName"></param>
        /// <param name="lsjbdm">隶属级别代码，传0或1。0：全部；1：市级。当计量单位为“平方米/册”时，若隶属级别代码=1，将经济数据除以10000</param>
        /// <param name="Moneychange"></param>
        /// <returns></returns>
        public static GcSpreadSheet GenerateZongBiaoSpreadSheet(string dqdm, string DBName, string lsjbdm, ref bool IsEmptySheet, double Moneychange = 0.001)
        {
            try
            {
                GcSpreadSheet spreadSheet = new GcSpreadSheet();
                string dbName = string.Empty;
                int iIndex = 0;
                // Finds the first underscore. For example, Z3_1 gives Z3 and Z3_1F gives Z3F,
                // because a trailing F or f is kept. A name with no underscore, or one that starts
                // with an underscore, is used whole.
                for (int i = 0; i < DBName.Length; i++)
                {
                    if (DBName[i] == '_')
                    {
                        iIndex = i;
                        break;
                    }
                }
                if (iIndex == 0)
                {
                    dbName = DBName;   //去掉-f 用于取ssxml
                }
                else
                {
                    dbName = DBName.Substring(0, iIndex);
                    if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                    {
                        dbName += DBName[DBName.Length - 1].ToString();
                    }
                }
                // Z7 and Z8 keep the full name, so Z7_1 looks up Z7_1ssxml and Z7_1mapping.
                if (dbName == "Z7" || dbName == "Z8")
                {
                    dbName = DBName;
                }
                string rname = string.Format("{0}ssxml", dbName);  //ssxml资源名称
                // ResourceManager.GetObject returns null for an unknown name, and either missing
                // resource makes the method return null.
                byte[] ssxml = (byte[])Properties.Resources.ResourceManager.GetObject(rname);

                string mname = string.Format("{0}mapping", dbName);  //mapping资源名称
                byte[] btem_mapping = (byte[])Properties.Resources.ResourceManager.GetObject(mname);
                if (ssxml == null)
                    return null;
                if (btem_mapping == null)
                    return null;
                zbPresentViewModel_2015 viewModel = new zbPresentViewModel_2015();
                // Names ending in xzhz, in any letter case, go through Load_XZHZSyc. The full
                // DBName, not the shortened one, is passed on either way.
                if (DBName.EndsWith("xzhz", StringComparison.CurrentCultureIgnoreCase))
                {
                    viewModel.Load_XZHZSyc(spreadSheet, DBName, lsjbdm, ssxml, btem_mapping, dqdm, Moneychange, false);
                }
                else
                {
                    viewModel.LoadSync(spreadSheet, DBName, lsjbdm, ssxml, btem_mapping, dqdm, Moneychange, false);
                }
                // When the view model already reports empty, that flag is kept. Otherwise the
                // table is scanned below and the flag is recomputed.
                IsEmptySheet = viewModel.IsEmptyGC;

                //第二次数据迭代
                if (!IsEmptySheet)
                {
                    // Starts as empty and turns false at the first row with a positive z value;
                    // the remaining rows are still visited.
                    bool isEmpty = true;//数据单元格默认认为是空的
                    for (int i = 0; i < viewModel.ZongBiaoDataTable.Rows.Count; i++)
                    {
                        DataRow row = viewModel.ZongBiaoDataTable.Rows[i];
                        if (row != null)
                        {
                            for (int j = 0; j < viewModel.ZongBiaoDataTable.Columns.Count; j++)
                            {
                                var column = viewModel.ZongBiaoDataTable.Columns[j];
                                // A row counts as data only when some column whose name starts
                                // with z holds a value greater than 0, so all-zero or negative
                                // rows count as empty. A DBNull cell counts as empty. A non-numeric
                                // cell makes Convert throw, and the outer catch then returns null.
                                if (column.ColumnName.StartsWith("z") && !Convert.IsDBNull(row[column.ColumnName]) && Convert.ToDouble(row[column.ColumnName]) > 0)
                                {
                                    isEmpty = false;
                                    break;
                                }
                            }
                        }
                    }
                    // A sheet whose z cells are all zero, negative or empty is reported as empty,
                    // even though the view model said otherwise.
                    IsEmptySheet = isEmpty;
                }

                return spreadSheet;
            }
            catch (Exception)
            {
                // Any exception, including one raised during the value scan, gives null.
                // IsEmptySheet then keeps the last value assigned to it, which after a failed scan
                // is the view model's flag.
                return null;
            }
        }

        /// <summary>
        /// 组装单个综合表的数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public static DataTable GenerateZongBiaoDataTable(string dqdm, string DBName)
        {
            try
            {
                zbPresentViewModel_2015 viewModel = new zbPresentViewModel_2015();
                // Loads only the table data, without building a spreadsheet; any exception gives
                // null.
                return viewModel.LoadDataTable(dqdm, DBName);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
