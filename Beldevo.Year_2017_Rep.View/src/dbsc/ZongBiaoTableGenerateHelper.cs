/*
 * Builds a read-only comparison sheet for a 综 table. GenerateZongBiaoDuiBiTable picks an embedded
 * xlsx template through the GetXslCollection name map and fills it with GemBox in
 * GeneretaZongBiaoDuiBiData. It then passes the workbook through Aspose.Cells into a locked
 * GcSpreadSheet and hides its title rows. Each numbered z column of a data row becomes a
 * three-cell group: the value found in the second data table, the current value scaled by
 * MoneyChangeFormat, and their percentage change. GetLastYearZongBiaoValue finds the second-table
 * value through row and column mappings read once from setting_zbdb.xlsx, while the template map
 * and those mappings stay cached in static fields and TableName and _spreadSheet, written during
 * generation, are read afterwards by SetBiaoTouVisible; GenerateZongBiaoSpreadSheet and
 * GenerateZongBiaoDataTable hand loading to zbPresentViewModel_2015 and turn any exception into a
 * null result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Resources;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.bbcx;
using Beldevo.Year_2017_Rep.View.Properties;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using ZBDataTableEx = IxvoLia.Common.ZBDataTableEx;

namespace Beldevo.Year_2017_Rep.View.dbsc
{
    public class ZongBiaoTableGenerateHelper
    {
        /// <summary>
        /// Scale factors that MoneyChangeFormat compares against MoneyChange by exact equality.
        /// Multiplying a yuan amount by one of them gives the amount in that unit, e.g. 1234567 ×
        /// 0.001 = 1234.567 thousand.
        /// </summary>
        private static readonly double qianyuan = 0.001; //千元
        private static readonly double wanyuan = 0.0001; //万元
        private static readonly double yiyuan = 0.00000001; //亿元
        public static JiSuanUnit JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.None;//过录模块查询区数据的累计率特殊处理

        #region 变量
        /// <summary>
        /// Short template code such as "z3" or "z4jA", stored by GenerateZongBiaoDuiBiTables and
        /// read by SetBiaoTouVisible to decide how many title rows to hide. It is only overwritten
        /// when the table list is non-empty, so an empty list leaves the value from an earlier call
        /// in place.
        /// </summary>
        private static string TableName = string.Empty;
        /// <summary>
        /// Control most recently filled by GenerateZongBiaoDuiBiTable. SetBiaoTouVisible works on
        /// this control, so it must be assigned before that method runs.
        /// </summary>
        private static GcSpreadSheet _spreadSheet = null;
        /// <summary>
        /// Lazily built cache of table name to template file, shared by every call once
        /// GetXslCollection has filled it.
        /// </summary>
        private static Dictionary<string, string> xslCollection = null;
        #endregion


        /// <summary>
        /// Rows of setting_zbdb.xlsx, loaded the first time GeneretaZongBiaoDuiBiData runs and kept
        /// for the process. Key1 to Key6 hold table2017, startrow_2016, startrow_2017, lie_2016,
        /// lie_2017 and qishihang. The list drives the starting data row and the row and column
        /// mapping used by GetLastYearZongBiaoValue.
        /// </summary>
        private static List<IxvoLia.Unity.GenericKV<string, string, string, string, string, string>> columns2015columns2016Items = null;

        /// <summary>
        /// Fills spreadSheet with the comparison for datatableList, whose first element selects the
        /// template. A null list, or a TableIndex with no template, returns without touching the
        /// control or _spreadSheet. After loading, the control and its sheet are protected, headers
        /// and tabs are hidden, and the title rows are hidden through SetBiaoTouVisible.
        /// </summary>
        public static void GenerateZongBiaoDuiBiTable(GcSpreadSheet spreadSheet, List<ZBDataTableEx> datatableList)
        {
            if (datatableList == null) return;

            // The spreadsheet library license has to be registered before
            // GenerateZongBiaoDuiBiTables creates or loads any ExcelFile.
            SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
            ExcelFile excelFile = GenerateZongBiaoDuiBiTables(datatableList);
            // Null means the table index in the first element had no entry in GetXslCollection.
            if (excelFile == null) return;
            using (MemoryStream stream = new MemoryStream())
            {
                // The GemBox workbook is written as xlsx to memory. Position must be reset to 0
                // before another reader consumes the same stream.
                excelFile.Save(stream, SaveOptions.XlsxDefault);
                stream.Position = 0;
                // Aspose.Cells reloads the bytes GemBox wrote and saves them again into the same
                // stream, and the control then opens that second copy.
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(stream);
                // Truncating before Aspose saves keeps any tail of the longer GemBox output from
                // remaining after the new bytes.
                stream.SetLength(0);
                workbook.Save(stream, Aspose.Cells.SaveFormat.Xlsx);
                stream.Position = 0;
                // OpenExcel reads from the current position, hence the rewind to 0 just above.
                spreadSheet.OpenExcel(stream);
                //隐藏行、列标题
                spreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
                spreadSheet.ActiveSheet.ColumnHeader.RowCount = 0;
                //隐藏控件下面的工作表切换标签
                spreadSheet.TabStripVisibility = Visibility.Collapsed;

                //工作簿保护
                spreadSheet.Protect = true;
                // Clipboard stays enabled but limited to values, so users can copy figures out
                // while the locked sheet keeps its formatting.
                spreadSheet.AutoClipboard = true;
                spreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values; //禁止使用粘贴格式
                spreadSheet.CanUserDragDrop = false; // 禁止拖放
                spreadSheet.CanUserDragFill = false; // 禁止拖拽填充
                spreadSheet.CanUserEditFormula = false; // 禁止编辑公式
                spreadSheet.ShowDragDropTip = false; //禁止显示拖拽提示
                spreadSheet.ShowDragFillTip = false; //禁止显示拖拽填充提示
                spreadSheet.TabStripEditable = false; //禁止编辑Sheet表名称
                spreadSheet.TabStripInsertTab = false; //禁止插入工作表
                // Sheet-level protection is set in addition to the workbook-level flag above.
                // AutoGenerateColumns is turned off so the columns come only from the template
                // layout.
                spreadSheet.ActiveSheet.Protect = true;
                spreadSheet.ActiveSheet.AutoGenerateColumns = false;
            }
            
            // Events are resumed and auto-refresh turned back on only after the workbook is loaded
            // and locked, so the control redraws once in its final state.
            spreadSheet.ResumeEvent();

            spreadSheet.AutoRefresh = true;
            // Scrolls the first viewport back to column 0 so the newly loaded sheet is shown from
            // its left edge.
            spreadSheet.SetViewportLeftColumn(0, 0);
            // Must precede SetBiaoTouVisible, which reads _spreadSheet.ActiveSheet.
            _spreadSheet = spreadSheet;

            // Passing false hides rows 0 through 7 or 0 through 8 of the loaded sheet, depending
            // on TableName.
            SetBiaoTouVisible(false);

        }
        /// <summary>
        /// Returns the table-name-to-template map, building it on the first call and returning the
        /// same cached instance afterwards. Keys carry the trailing "表" that
        /// GenerateZongBiaoDuiBiTables appends when a TableIndex lacks it.
        /// </summary>
        public static Dictionary<string, string> GetXslCollection()
        {
            if (xslCollection != null)
            {
                return xslCollection;
            }

            // Dictionary.Add throws on a repeated key, so each table name may appear only once in
            // this list.
            var dic = new Dictionary<string, string>();
            #region --综表模板--
            // Main tables and their 附表 variants use different templates, e.g. "综1表" loads z1.xlsx
            // and "综1附表" loads z1f.xlsx.
            dic.Add("综1表", "z1.xlsx");
            dic.Add("综1附表", "z1f.xlsx");

            dic.Add("综2表", "z2.xlsx");
            // All sub-tables of one family share the family template, e.g. "综2-1-1表" and "综2-3表"
            // both load z2.xlsx. The part of the file name before the dot is what later selects
            // the filling branch.
            dic.Add("综2-1表", "z2.xlsx");
            dic.Add("综2-1-1表", "z2.xlsx");
            dic.Add("综2-1-2表", "z2.xlsx");
            dic.Add("综2-2表", "z2.xlsx");
            dic.Add("综2-3表", "z2.xlsx");
            dic.Add("综2附表", "z2f.xlsx");
            dic.Add("综2-1附表", "z2f.xlsx");
            dic.Add("综2-1-1附表", "z2f.xlsx");
            dic.Add("综2-1-2附表", "z2f.xlsx");
            dic.Add("综2-2附表", "z2f.xlsx");
            dic.Add("综2-3附表", "z2f.xlsx");
            dic.Add("综3表", "z3.xlsx");
            dic.Add("综3-1表", "z3.xlsx");
            dic.Add("综3-1-1表", "z3.xlsx");
            dic.Add("综3-1-2表", "z3.xlsx");
            dic.Add("综3-2表", "z3.xlsx");
            dic.Add("综3-3表", "z3.xlsx");
            dic.Add("综3附表", "z3f.xlsx");
            dic.Add("综3-1附表", "z3f.xlsx");
            dic.Add("综3-1-1附表", "z3f.xlsx");
            dic.Add("综3-1-2附表", "z3f.xlsx");
            dic.Add("综3-2附表", "z3f.xlsx");
            dic.Add("综3-3附表", "z3f.xlsx");
            dic.Add("综3简表", "z3j.xlsx");
            dic.Add("综3简-1表", "z3j.xlsx");
            dic.Add("综3简-1-1表", "z3j.xlsx");
            dic.Add("综3简-1-2表", "z3j.xlsx");
            dic.Add("综3简-2表", "z3j.xlsx");
            dic.Add("综3简-3表", "z3j.xlsx");
            dic.Add("综3简附表", "z3jf.xlsx");
            dic.Add("综3简-1附表", "z3jf.xlsx");
            dic.Add("综3简-1-1附表", "z3jf.xlsx");
            dic.Add("综3简-1-2附表", "z3jf.xlsx");
            dic.Add("综3简-2附表", "z3jf.xlsx");
            dic.Add("综3简-3附表", "z3jf.xlsx");
            dic.Add("综4表", "z4.xlsx");
            dic.Add("综4-1表", "z4.xlsx");
            dic.Add("综4-1-1表", "z4.xlsx");
            dic.Add("综4-1-2表", "z4.xlsx");
            dic.Add("综4-2表", "z4.xlsx");
            dic.Add("综4-3表", "z4.xlsx");
            dic.Add("综4附表", "z4f.xlsx");
            dic.Add("综4-1附表", "z4f.xlsx");
            dic.Add("综4-1-1附表", "z4f.xlsx");
            dic.Add("综4-1-2附表", "z4f.xlsx");
            dic.Add("综4-2附表", "z4f.xlsx");
            dic.Add("综4-3附表", "z4f.xlsx");
            dic.Add("综4A表", "z4A.xlsx");
            dic.Add("综4A-1表", "z4A.xlsx");
            dic.Add("综4A-1-1表", "z4A.xlsx");
            dic.Add("综4A-1-2表", "z4A.xlsx");
            dic.Add("综4A-2表", "z4A.xlsx");
            dic.Add("综4A-3表", "z4A.xlsx");
            dic.Add("综4A附表", "z4Af.xlsx");
            dic.Add("综4A-1附表", "z4Af.xlsx");
            dic.Add("综4A-1-1附表", "z4Af.xlsx");
            dic.Add("综4A-1-2附表", "z4Af.xlsx");
            dic.Add("综4A-2附表", "z4Af.xlsx");
            dic.Add("综4A-3附表", "z4Af.xlsx");
            dic.Add("综4B表", "z4B.xlsx");
            dic.Add("综4B-1表", "z4B.xlsx");
            dic.Add("综4B-1-1表", "z4B.xlsx");
            dic.Add("综4B-1-2表", "z4B.xlsx");
            dic.Add("综4B-2表", "z4B.xlsx");
            dic.Add("综4B-3表", "z4B.xlsx");
            dic.Add("综4B附表", "z4Bf.xlsx");
            dic.Add("综4B-1附表", "z4Bf.xlsx");
            dic.Add("综4B-1-1附表", "z4Bf.xlsx");
            dic.Add("综4B-1-2附表", "z4Bf.xlsx");
            dic.Add("综4B-2附表", "z4Bf.xlsx");
            dic.Add("综4B-3附表", "z4Bf.xlsx");
            dic.Add("综4C表", "z4C.xlsx");
            dic.Add("综4C-1表", "z4C.xlsx");
            dic.Add("综4C-1-1表", "z4C.xlsx");
            dic.Add("综4C-1-2表", "z4C.xlsx");
            dic.Add("综4C-2表", "z4C.xlsx");
            dic.Add("综4C-3表", "z4C.xlsx");
            dic.Add("综4C附表", "z4Cf.xlsx");
            dic.Add("综4C-1附表", "z4Cf.xlsx");
            dic.Add("综4C-1-1附表", "z4Cf.xlsx");
            dic.Add("综4C-1-2附表", "z4Cf.xlsx");
            dic.Add("综4C-2附表", "z4Cf.xlsx");
            dic.Add("综4C-3附表", "z4Cf.xlsx");
            dic.Add("综4D表", "z4D.xlsx");
            dic.Add("综4D-1表", "z4D.xlsx");
            dic.Add("综4D-1-1表", "z4D.xlsx");
            dic.Add("综4D-1-2表", "z4D.xlsx");
            dic.Add("综4D-2表", "z4D.xlsx");
            dic.Add("综4D-3表", "z4D.xlsx");
            dic.Add("综4D附表", "z4Df.xlsx");
            dic.Add("综4D-1附表", "z4Df.xlsx");
            dic.Add("综4D-1-1附表", "z4Df.xlsx");
            dic.Add("综4D-1-2附表", "z4Df.xlsx");
            dic.Add("综4D-2附表", "z4Df.xlsx");
            dic.Add("综4D-3附表", "z4Df.xlsx");
            dic.Add("综4简表", "z4j.xlsx");
            dic.Add("综4简-1表", "z4j.xlsx");
            dic.Add("综4简-1-1表", "z4j.xlsx");
            dic.Add("综4简-1-2表", "z4j.xlsx");
            dic.Add("综4简-2表", "z4j.xlsx");
            dic.Add("综4简-3表", "z4j.xlsx");
            dic.Add("综4简附表", "z4jf.xlsx");
            dic.Add("综4简-1附表", "z4jf.xlsx");
            dic.Add("综4简-1-1附表", "z4jf.xlsx");
            dic.Add("综4简-1-2附表", "z4jf.xlsx");
            dic.Add("综4简-2附表", "z4jf.xlsx");
            dic.Add("综4简-3附表", "z4jf.xlsx");
            dic.Add("综4简A表", "z4jA.xlsx");
            dic.Add("综4简A-1表", "z4jA.xlsx");
            dic.Add("综4简A-1-1表", "z4jA.xlsx");
            dic.Add("综4简A-1-2表", "z4jA.xlsx");
            dic.Add("综4简A-2表", "z4jA.xlsx");
            dic.Add("综4简A-3表", "z4jA.xlsx");
            dic.Add("综4简A附表", "z4jAf.xlsx");
            dic.Add("综4简A-1附表", "z4jAf.xlsx");
            dic.Add("综4简A-1-1附表", "z4jAf.xlsx");
            dic.Add("综4简A-1-2附表", "z4jAf.xlsx");
            dic.Add("综4简A-2附表", "z4jAf.xlsx");
            dic.Add("综4简A-3附表", "z4jAf.xlsx");
            dic.Add("综4简B表", "z4jB.xlsx");
            dic.Add("综4简B-1表", "z4jB.xlsx");
            dic.Add("综4简B-1-1表", "z4jB.xlsx");
            dic.Add("综4简B-1-2表", "z4jB.xlsx");
            dic.Add("综4简B-2表", "z4jB.xlsx");
            dic.Add("综4简B-3表", "z4jB.xlsx");
            dic.Add("综4简B附表", "z4jBf.xlsx");
            dic.Add("综4简B-1附表", "z4jBf.xlsx");
            dic.Add("综4简B-1-1附表", "z4jBf.xlsx");
            dic.Add("综4简B-1-2附表", "z4jBf.xlsx");
            dic.Add("综4简B-2附表", "z4jBf.xlsx");
            dic.Add("综4简B-3附表", "z4jBf.xlsx");
            dic.Add("综4简C表", "z4jC.xlsx");
            dic.Add("综4简C-1表", "z4jC.xlsx");
            dic.Add("综4简C-1-1表", "z4jC.xlsx");
            dic.Add("综4简C-1-2表", "z4jC.xlsx");
            dic.Add("综4简C-2表", "z4jC.xlsx");
            dic.Add("综4简C-3表", "z4jC.xlsx");
            dic.Add("综4简C附表", "z4jCf.xlsx");
            dic.Add("综4简C-1附表", "z4jCf.xlsx");
            dic.Add("综4简C-1-1附表", "z4jCf.xlsx");
            dic.Add("综4简C-1-2附表", "z4jCf.xlsx");
            dic.Add("综4简C-2附表", "z4jCf.xlsx");
            dic.Add("综4简C-3附表", "z4jCf.xlsx");
            dic.Add("综4简D表", "z4jD.xlsx");
            dic.Add("综4简D-1表", "z4jD.xlsx");
            dic.Add("综4简D-1-1表", "z4jD.xlsx");
            dic.Add("综4简D-1-2表", "z4jD.xlsx");
            dic.Add("综4简D-2表", "z4jD.xlsx");
            dic.Add("综4简D-3表", "z4jD.xlsx");
            dic.Add("综4简D附表", "z4jDf.xlsx");
            dic.Add("综4简D-1附表", "z4jDf.xlsx");
            dic.Add("综4简D-1-1附表", "z4jDf.xlsx");
            dic.Add("综4简D-1-2附表", "z4jDf.xlsx");
            dic.Add("综4简D-2附表", "z4jDf.xlsx");
            dic.Add("综4简D-3附表", "z4jDf.xlsx");
            dic.Add("综5表", "z5.xlsx");
            dic.Add("综5-1表", "z5.xlsx");
            dic.Add("综5-1-1表", "z5.xlsx");
            dic.Add("综5-1-2表", "z5.xlsx");
            dic.Add("综5-2表", "z5.xlsx");
            dic.Add("综5-3表", "z5.xlsx");
            dic.Add("综5附表", "z5f.xlsx");
            dic.Add("综5-1附表", "z5f.xlsx");
            dic.Add("综5-1-1附表", "z5f.xlsx");
            dic.Add("综5-1-2附表", "z5f.xlsx");
            dic.Add("综5-2附表", "z5f.xlsx");
            dic.Add("综5-3附表", "z5f.xlsx");
            dic.Add("综6表", "z6.xlsx");
            dic.Add("综6-1表", "z6.xlsx");
            dic.Add("综6-1-1表", "z6.xlsx");
            dic.Add("综6-1-2表", "z6.xlsx");
            dic.Add("综6-2表", "z6.xlsx");
            dic.Add("综6-3表", "z6.xlsx");
            dic.Add("综6附表", "z6f.xlsx");
            dic.Add("综6-1附表", "z6f.xlsx");
            dic.Add("综6-1-1附表", "z6f.xlsx");
            dic.Add("综6-1-2附表", "z6f.xlsx");
            dic.Add("综6-2附表", "z6f.xlsx");
            dic.Add("综6-3附表", "z6f.xlsx");
            // The 综7 and 综8 tables each have their own template, so their codes are "z7_1" through
            // "z8_2" and still match the StartsWith("z7") and StartsWith("z8") tests.
            dic.Add("综7-1表", "z7_1.xlsx");
            dic.Add("综7-2表", "z7_2.xlsx");
            dic.Add("综7-3表", "z7_3.xlsx");
            dic.Add("综7-4表", "z7_4.xlsx");
            dic.Add("综7-5表", "z7_5.xlsx");
            dic.Add("综7-6表", "z7_6.xlsx");
            dic.Add("综7-7表", "z7_7.xlsx");
            dic.Add("综8-1表", "z8_1.xlsx");
            dic.Add("综8-2表", "z8_2.xlsx");
            dic.Add("综9表", "z9.xlsx");
            dic.Add("综10表", "z10.xlsx");
            dic.Add("综11表", "z11.xlsx");
            dic.Add("综11-1表", "z11.xlsx");
            dic.Add("综11-1-1表", "z11.xlsx");
            dic.Add("综11-1-2表", "z11.xlsx");
            dic.Add("综11-2表", "z11.xlsx");
            dic.Add("综11-3表", "z11.xlsx");
            dic.Add("综11附表", "z11f.xlsx");
            dic.Add("综11-1附表", "z11f.xlsx");
            dic.Add("综11-1-1附表", "z11f.xlsx");
            dic.Add("综11-1-2附表", "z11f.xlsx");
            dic.Add("综11-2附表", "z11f.xlsx");
            dic.Add("综11-3附表", "z11f.xlsx");
            dic.Add("综12表", "z12.xlsx");
            dic.Add("综12-1表", "z12.xlsx");
            dic.Add("综12-1-1表", "z12.xlsx");
            dic.Add("综12-1-2表", "z12.xlsx");
            dic.Add("综12-2表", "z12.xlsx");
            dic.Add("综12-3表", "z12.xlsx");
            dic.Add("综12附表", "z12f.xlsx");
            dic.Add("综12-1附表", "z12f.xlsx");
            dic.Add("综12-1-1附表", "z12f.xlsx");
            dic.Add("综12-1-2附表", "z12f.xlsx");
            dic.Add("综12-2附表", "z12f.xlsx");
            dic.Add("综12-3附表", "z12f.xlsx");
            dic.Add("综13表", "z13.xlsx");
            dic.Add("综13-1表", "z13.xlsx");
            dic.Add("综13-1-1表", "z13.xlsx");
            dic.Add("综13-1-2表", "z13.xlsx");
            dic.Add("综13-2表", "z13.xlsx");
            dic.Add("综13-3表", "z13.xlsx");
            dic.Add("综14表", "z14.xlsx");
            dic.Add("综14-1表", "z14.xlsx");
            dic.Add("综14-1-1表", "z14.xlsx");
            dic.Add("综14-1-2表", "z14.xlsx");
            dic.Add("综14-2表", "z14.xlsx");
            dic.Add("综14-3表", "z14.xlsx");
            dic.Add("综15表", "z15.xlsx");
            dic.Add("综15-1表", "z15.xlsx");
            dic.Add("综15-1-1表", "z15.xlsx");
            dic.Add("综15-1-2表", "z15.xlsx");
            dic.Add("综15-2表", "z15.xlsx");
            dic.Add("综15-3表", "z15.xlsx");
            // "zb1" takes its own column loop in GeneretaZongBiaoDuiBiData, starting at column 0.
            dic.Add("综补1表", "zb1.xlsx");
            #endregion
            // Storing the finished dictionary makes every later call return it without rebuilding.
            xslCollection = dic;
            return xslCollection;
        }
        /// <summary>
        /// 生成综表对比表
        /// </summary>
        /// <param name="datatableList"></param>
        /// <returns></returns>
        private static ExcelFile GenerateZongBiaoDuiBiTables(List<ZBDataTableEx> datatableList)
        {
            // Loads the template named by the first table's TableIndex and fills it. It returns
            // null for a null list or an unmapped table. An empty list yields a blank workbook
            // with a single sheet named "综表".
            if (datatableList == null) return null;
            //没有数据时也要生成相关的空表
            ExcelWorksheet worksheet = null;
            // Default sheet name, used only when the list is empty. Otherwise it is replaced by
            // the template code.
            string biaohao = "综表";
            ExcelFile excelFile = new ExcelFile();
            if (datatableList.Count > 0)
            {
                // The executing assembly's simple name, the text before the first comma of its
                // full name, is needed to build the pack URI of its embedded resource.
                Assembly thisExeAssembly = Assembly.GetExecutingAssembly();
                string thisExeName = thisExeAssembly.FullName;
                string assemblyname = thisExeName.Split(',')[0];
                string xslName = null;

                var xslCollection = GetXslCollection();
                // Only the first table decides the template. For example, a TableIndex of "综2-1"
                // becomes "综2-1表" and maps to z2.xlsx.
                var wholeBiaohao = datatableList[0].TableIndex;
                if (!wholeBiaohao.EndsWith("表"))
                {
                    wholeBiaohao += "表";
                }
                if (xslCollection.ContainsKey(wholeBiaohao))
                {
                    xslName = xslCollection[wholeBiaohao];
                }
                // The method returns null when there is no mapping. GenerateZongBiaoDuiBiTable
                // then leaves the control unchanged.
                if (xslName == null)
                {
                    return null;
                }
                // Strips the extension, e.g. "z4jA.xlsx" gives "z4jA". This code selects the
                // filling branch and the title-row layout.
                biaohao = xslName.Split('.')[0];//将表编号取出
                // The template is a WPF resource under bbdb/ZBTemplete in this assembly, with
                // "zbdb_" prefixed to the mapped file name.
                string resourceName = string.Format(@"pack://application:,,,/{0};component/bbdb/ZBTemplete/zbdb_{1}", assemblyname, xslName);

                StreamResourceInfo sr = Application.GetResourceStream(new Uri(resourceName, UriKind.Absolute));
                // GemBox reads the whole template into memory, so the resource stream is closed
                // right after loading.
                excelFile = ExcelFile.Load(sr.Stream, LoadOptions.XlsxDefault);
                sr.Stream.Close();
                worksheet = excelFile.Worksheets.ActiveWorksheet;
                // The stored code is what SetBiaoTouVisible later uses to choose how many rows to
                // hide.
                TableName = biaohao;//表编号赋值
            }
            // Data is written into the template's active worksheet. Only the empty-list path adds
            // a new sheet.
            if (datatableList.Count > 0)
            {
                GeneretaZongBiaoDuiBiData(biaohao, worksheet, datatableList);
            }
            else
            {
                excelFile.Worksheets.Add(biaohao);
                worksheet = excelFile.Worksheets.ActiveWorksheet;
            }

            return excelFile;
        }
        
        /// <summary>
        /// 综表数据生成
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="tables"></param>
        private static void GeneretaZongBiaoDuiBiData(string biaohao, ExcelWorksheet worksheet, List<ZBDataTableEx> tables)
        {
            // Index of the last table. The loop below runs tableNum from 1 to dbNum + 1, so it
            // visits every table in the list.
            int dbNum = tables.Count - 1;
            //第一行设置标题
            int rowCount = worksheet.Rows.Count;
            // Column count of the template sheet. It bounds every column loop, and colCount - 1 is
            // the column holding the unit text.
            int colCount = worksheet.Columns.Count;

            // Titles, reporting unit and money unit all come from the first table, even when
            // several tables are filled.
            ZBDataTableEx mainTableEx = tables[0];
            //生成表头
            worksheet.Cells[0, 0].Value = mainTableEx.Theme1;
            worksheet.Cells[1, 0].Value = mainTableEx.Theme2;
            // Templates z1, z1f, z6*, z8*, z9* and z10* carry the reporting-unit line in row 7,
            // and all others in row 8. Because z1 is matched exactly, z11 to z15 use row 8.
            if (mainTableEx.TianBaoDanWei != null)
            {
                if (biaohao == "z1" || biaohao== "z1f" || biaohao.StartsWith("z6") || biaohao.StartsWith("z8") || biaohao.StartsWith("z9") || biaohao.StartsWith("z10"))
                {
                    //考虑到填报单位可能跨行的情况
                    worksheet.Cells[7, 0].Value = string.Format("填报单位：{0}", mainTableEx.TianBaoDanWei);
                }
                else
                {
                    //考虑到填报单位可能跨行的情况
                    worksheet.Cells[8, 0].Value = string.Format("填报单位：{0}", mainTableEx.TianBaoDanWei);
                }

            }
            // Turns the scale into the unit prefix for the header. A MoneyChange matching none of
            // the four constants, like 1, leaves the prefix empty.
            double _Monty = mainTableEx.MoneyChange;
            string strMoney = string.Empty;
            if (_Monty == 0.001)
            {
                strMoney = "千";
            }
            else if (_Monty == 0.0001)
            {
                strMoney = "万";
            }
            else if (_Monty == 0.00000001)
            {
                strMoney = "亿";
            }
            else if (_Monty == 1)
            {
                strMoney = string.Empty;
            }
            ExcelCell danweicell = null;
            // The unit cell sits in the last template column, in row 7 or 8 by the same grouping
            // as the reporting unit.
            if (biaohao == "z1" || biaohao == "z1f" || biaohao.StartsWith("z6") || biaohao.StartsWith("z8") || biaohao.StartsWith("z9") || biaohao.StartsWith("z10"))
            {
                danweicell = worksheet.Cells[7, colCount - 1];
            }
            else
            {
                danweicell = worksheet.Cells[8, colCount - 1];
            }
            var _cellvalue = danweicell.Value;
            // Only a unit text ending in "元" is replaced. For MoneyChange 0.0001 it becomes "单
            // 位：万元", and other unit texts stay as in the template.
            if (_cellvalue != null && _cellvalue.ToString().Trim().EndsWith("元"))
            {
                danweicell.Value = string.Format("单    位：{0}元", strMoney);
            }

            //替换异常单位为查询条件的单位
            Action<ExcelCell, string, string> ReplaceUnit = (cell, oldUnitName, unitName) =>
            {
                // Rewrites every occurrence of oldUnitName inside a cell's text. A null cell value
                // or an empty old name leaves the cell as it is.
                if (string.IsNullOrEmpty(oldUnitName))
                {
                    return;
                }
                if (cell.Value != null)
                {
                    var val = cell.Value.ToString();
                    cell.Value = val.Replace(oldUnitName, unitName);
                }
            };
            // z6 templates have unit texts inside fixed header cells of row 8. Each one gets the
            // prefix, e.g. "平方米" becomes "千平方米" when the scale is 0.001.
            if (biaohao.StartsWith("z6", StringComparison.CurrentCultureIgnoreCase))
            {
                ReplaceUnit(worksheet.Cells[8, 2], "平方米", string.Format("{0}平方米", strMoney));
                ReplaceUnit(worksheet.Cells[8, 14], "平方米", string.Format("{0}平方米", strMoney));
                ReplaceUnit(worksheet.Cells[8, 20], "平方米", string.Format("{0}平方米", strMoney));
                ReplaceUnit(worksheet.Cells[8, 26], "册", string.Format("{0}册", strMoney));

                ReplaceUnit(worksheet.Cells[8, 29], "元", string.Format("{0}元", strMoney));
                ReplaceUnit(worksheet.Cells[8, 50], "元", string.Format("{0}元", strMoney));
                ReplaceUnit(worksheet.Cells[8, 65], "元", string.Format("{0}元", strMoney));
                ReplaceUnit(worksheet.Cells[8, 68], "元", string.Format("{0}元", strMoney));
            }

            //变记列表对象
            if (columns2015columns2016Items == null)
            {
                columns2015columns2016Items = new List<GenericKV<string, string, string, string, string, string>>();

                // Reads sheet 0 of Zb/setting_zbdb.xlsx under the current year's configuration
                // folder into a DataTable through GemBoxExcelHelper.
                DataTable table = GemBoxExcelHelper.ExportToDatatable(Path.Combine(UserContext.Instance.CurrentYearConfigPath, "Zb",
                "setting_zbdb.xlsx"), 0);
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    var row = table.Rows[i];
                    var item = new GenericKV<string, string, string, string, string, string>()
                    {
                        Key1 = row.Get<string>("table2017"),
                        Key2 = row.Get<string>("startrow_2016"),
                        Key3 = row.Get<string>("startrow_2017"),
                        Key4 = row.Get<string>("lie_2016"),
                        Key5 = row.Get<string>("lie_2017"),
                        Key6 = row.Get<string>("qishihang"),

                    };
                    // Rows with an empty table2017 cell are dropped, so blank spacer rows in the
                    // settings file are ignored.
                    if (!string.IsNullOrEmpty(item.Key1))
                    {
                        columns2015columns2016Items.Add(item);
                    }
                }
            }

            // Gets the first template data row from qishihang of the first setting row whose
            // table2017 text contains biaohao. File order decides the match when one code is
            // contained in another, e.g. "z1" inside "z10". If no row matches, FirstOrDefault
            // gives null and reading Key6 throws.
            int startrow = Convert.ToInt32(columns2015columns2016Items.FirstOrDefault(c => c.Key1.Contains(biaohao)).Key6);

            var firstRow = worksheet.Rows[startrow];
            // Font of the first data row, copied onto cells generated in the z7/z8/z9/z10/z14
            // branch so appended rows look like the template row.
            var cellFont = firstRow.Style.Font;
            for (int tableNum = 1; tableNum <= dbNum + 1; tableNum++)
            {
                ZBDataTableEx item = tables[tableNum - 1];

                int dataCount = item.DataTable.Rows.Count;
                // An empty DataTable ends the whole method, not just this table, so tables after
                // it in the list are not written.
                if (dataCount == 0)
                {
                    return;
                }
                rowCount = worksheet.Rows.Count;
                // Only the z7/z8/z9/z10/z14 branch uses this. The first table starts on the
                // template's last row (rowCount - 1) and overwrites it; later tables start at
                // rowCount and append below what is already there.
                int startRowIndex = tableNum == 1 ? rowCount - 1 : rowCount;
                int i = 0;
                // These templates grow row by row: one sheet row is written per DataTable row. The
                // other branches instead fill the rows already present in the template from
                // startrow down.
                if (biaohao.StartsWith("z7")
                    || biaohao.StartsWith("z8")
                    || biaohao.StartsWith("z9")
                    || biaohao.StartsWith("z10")
                    || biaohao.StartsWith("z14"))
                {
                    // 从rowCount-1往下生成
                    for (int rowIndex = startRowIndex; rowIndex < startRowIndex + dataCount; rowIndex++)
                    {
                        var row = worksheet.Rows[rowIndex];
                        // Every generated row except the template's first data row takes that
                        // row's height.
                        if (rowIndex != startrow)
                        {
                            row.Height = worksheet.Rows[startrow].Height;
                        }
                        DataRow dataRow = item.DataTable.Rows[i];
                        i++;
                        ExcelCell thisYearCell = null, lastYearCell = null;
                        CellStyle thisYearStyle = null, lastYearStyle = null;
                        int z = 1;
                        // Column 0 gets the area name and column 1 the sequence number. From
                        // column 2 on, each z column fills a group of three cells.
                        for (int j = 0; j < colCount; j++)
                        {

                            // For j ≥ 2 the current value goes one column to the right of j.
                            // Column j takes the second-table value and j + 2 the percentage
                            // change.
                            var dataCell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                            var cellStyle = dataCell.Style;
                            dataCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                            cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            cellStyle.Font = cellFont;
                            if (j == 0)
                            {
                                string key = "xxmc";
                                var objValue = dataRow[key];
                                if (objValue != null)
                                {
                                    // Writes xxmc, indented when the row has a dqdm, through
                                    // SetDQMCCellValue.
                                    SetDQMCCellValue(dataRow, dataCell);
                                }
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Left;
                                // The name column keeps no left border, while every other cell
                                // gets thin borders on all sides.
                                cellStyle.Borders.SetBorders(MultipleBorders.Left, System.Drawing.Color.Black, LineStyle.None);
                            }
                            else if (j == 1)
                            {
                                // This writes a 1-based sequence number. On the first generated
                                // row rowIndex = startRowIndex, so the value is 1. Because startRowIndex
                                // is set again for every table, numbering restarts for each table
                                // in the list.
                                dataCell.Value = (rowIndex - startRowIndex + 1).ToString();
                            }
                            else if (j > 1)
                            {
                                thisYearCell = worksheet.Cells[row.Index, j];
                                thisYearStyle = thisYearCell.Style;
                                //上年数
                                thisYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                thisYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                thisYearStyle.Font = cellFont;
                                //本年数
                                lastYearCell = worksheet.Cells[row.Index, j + 2];
                                // The third cell of the group, two columns right of j, holds the
                                // percentage change computed below.
                                lastYearStyle = lastYearCell.Style;
                                lastYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                lastYearStyle.Font = cellFont;
                            }
                            if (j > 1)
                            {
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                // When the change cell is the template's last column, its right
                                // border is removed.
                                if (j + 2 == colCount - 1)
                                {
                                    lastYearCell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                                }
                                // Zero-padded column name, e.g. z = 1 gives "z01" and z = 12 gives
                                // "z12". z only advances after a group is written.
                                string szzName = string.Format("z{0:D2}", z);
                                //获取该单位的第z栏的上年数值 
                                bool qishizhanshi = false;
                                // z8 and z9 treat the z01 column specially: it is written as a
                                // plain whole number instead of being scaled by MoneyChange.
                                if (szzName == "z01")
                                    qishizhanshi = true;
                                else
                                    qishizhanshi = false;
                                // If the DataTable lacks this column, neither z nor the extra j
                                // step advances. The next iteration then tries the same column
                                // name one sheet column to the right.
                                if (item.DataTable.Columns.Contains(szzName))
                                {
                                    var value = dataRow[szzName];
                                    // The current row's xuhao and dqdm pick the matching row of
                                    // SecondDataTable. A null result leaves the second-table and
                                    // change cells as the template had them.
                                    var lastYearZongBiaoValue = GetLastYearZongBiaoValue(szzName, biaohao, dataRow["xuhao"].ToString(), dataRow["dqdm"].ToString(), item);
                                    if (value != null)
                                    {
                                        double data = 0;
                                        // A DBNull value gives empty text, which TryParse leaves
                                        // as 0, so missing figures are written as 0.
                                        double.TryParse(value.ToString(), out data);
                                        // Both z8/z9 cases below write text plus a "#,##0" format.
                                        // The z01 cast to long drops any fraction, e.g. 12.9
                                        // becomes 12.
                                        if (biaohao.StartsWith("z8") || biaohao.StartsWith("z9"))
                                        {
                                            if (qishizhanshi)
                                            {
                                                dataCell.Value = ((long)data).ToString();
                                                cellStyle.NumberFormat = "#,##0";
                                            }
                                            else
                                                MoneyChangeFormat(dataCell, cellStyle, item.MoneyChange, data);
                                        }
                                        else
                                        {
                                            MoneyChangeFormat(dataCell, cellStyle, item.MoneyChange, data);
                                        }


                                        if (lastYearZongBiaoValue != null)
                                        {
                                            if (biaohao.StartsWith("z8") || biaohao.StartsWith("z9"))
                                            {
                                                if (qishizhanshi)
                                                {
                                                    // The second-table value is cast with (long), which
                                                    // truncates toward zero. The scaled path below goes
                                                    // through Convert.ToInt64, which rounds to the
                                                    // nearest whole number first.
                                                    thisYearCell.Value = ((long)lastYearZongBiaoValue.Value).ToString();
                                                    thisYearStyle.NumberFormat = "#,##0";
                                                }
                                                else
                                                    MoneyChangeFormat(thisYearCell, thisYearCell.Style, item.MoneyChange, Convert.ToInt64(lastYearZongBiaoValue));
                                            }

                                            else
                                            {
                                                // Scaling uses the same MoneyChange as the current
                                                // value, so both cells of the group show the same
                                                // unit.
                                                MoneyChangeFormat(thisYearCell, thisYearCell.Style, item.MoneyChange, Convert.ToInt64(lastYearZongBiaoValue));
                                            }

                                            //增减
                                            if (lastYearZongBiaoValue != 0 || lastYearZongBiaoValue == null)
                                            {
                                                // The change is a percentage of the second-table
                                                // value, computed from the unscaled current value.
                                                // For example, 120 against 100 gives (120 − 100) /
                                                // 100 × 100 = 20, shown as 20.00. A value of 0 skips
                                                // the cell, avoiding a division by zero.
                                                lastYearCell.Value = (data - lastYearZongBiaoValue) / lastYearZongBiaoValue * 100;
                                                lastYearCell.Style.NumberFormat = "0.00";
                                            }
                                        }
                                        // Together with the loop's j++ this moves j by three per
                                        // group. For example, j = 2 fills columns 2, 3 and 4, and
                                        // the next group starts at j = 5.
                                        z++;
                                        j += 2;
                                    }

                                }

                            }
                        }

                    }
                }
                else if (biaohao.StartsWith("z2") || biaohao.StartsWith("z13"))
                {
                    //从第startrow行开始添加数据
                    for (int rowIndex = startrow; rowIndex < rowCount - 1; rowIndex++)
                    {
                        // z2 and z13 fill the template's existing rows from startrow up to but not
                        // including the last row. The DataTable must have enough rows for every
                        // template row, or the indexer throws.
                        var row = worksheet.Rows[rowIndex];

                        if (rowIndex != startrow)
                        {
                            row.Height = worksheet.Rows[startrow].Height;
                        }
                        DataRow dataRow = null;
                        // For z2 the DataTable is read one row ahead, so its row 0 is not shown.
                        // It then needs at least one more row than this branch fills.
                        if (biaohao.StartsWith("z2"))
                        {
                            dataRow = item.DataTable.Rows[i + 1];//第z2表取表一的数据 行结构一样
                        }
                        else
                        {
                            dataRow = item.DataTable.Rows[i];
                        }

                        i++;
                        ExcelCell thisYearCell = null, lastYearCell = null;
                        CellStyle thisYearStyle = null, lastYearStyle = null;
                        int z = 1;
                        // The loop starts at column 2, leaving the name and number columns as the
                        // template has them. It stops before the last two columns, so a group
                        // never runs past colCount - 1.
                        for (int j = 2; j < colCount - 2; j++)
                        {

                            var dataCell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                            var cellStyle = dataCell.Style;
                            dataCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                            cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            if (j > 1)
                            {
                                thisYearCell = worksheet.Cells[row.Index, j];
                                thisYearStyle = thisYearCell.Style;
                                //上年数
                                thisYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                thisYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                //本年数
                                lastYearCell = worksheet.Cells[row.Index, j + 2];
                                lastYearStyle = lastYearCell.Style;
                                lastYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            }
                            if (j > 1)
                            {
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                if (j + 2 == colCount - 1)
                                {
                                    lastYearCell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                                }
                                string szzName = string.Format("z{0:D2}", z);
                                //获取该单位的第z栏的数值 
                                if (item.DataTable.Columns.Contains(szzName))
                                {
                                    var value = dataRow[szzName];
                                    double? data2 = 0;
                                    // The initial 0 is overwritten right away; null from the
                                    // lookup means no comparable value exists.
                                    data2 = GetLastYearZongBiaoValue(szzName, biaohao, dataRow["xuhao"].ToString(), dataRow["dqdm"].ToString(), item);

                                    if (value != null)
                                    {
                                        double data = 0;
                                        double.TryParse(value.ToString(), out data);
                                        // Unlike the z7 branch, these branches leave the
                                        // template's font in place and set only borders,
                                        // alignment, value and number format.
                                        MoneyChangeFormat(dataCell, cellStyle, item.MoneyChange, data);
                                        if (data2 != null)
                                        {
                                            // Convert.ToInt64 rounds the second-table value to a
                                            // whole number before it is scaled, e.g. 1499.6
                                            // becomes 1500.
                                            MoneyChangeFormat(thisYearCell, thisYearCell.Style, item.MoneyChange, Convert.ToInt64(data2));

                                            //增减
                                            if (data2 != 0 || data2 == null)
                                            {
                                                // Same percentage rule as above, e.g. a current
                                                // value of 90 against 100 gives −10.00.
                                                lastYearCell.Value = (data - data2) / data2 * 100;

                                                lastYearCell.Style.NumberFormat = "0.00";
                                            }

                                        }

                                        z++;
                                        j += 2;
                                    }

                                }
                            }
                        }
                    }
                }
                else if (biaohao.StartsWith("z5"))
                {
                    //从第startrow行开始添加数据
                    for (int rowIndex = startrow; rowIndex < rowCount - 2; rowIndex++)
                    {
                        // z5 fills from startrow up to but not including the last two template
                        // rows. Every value in this branch is written as a whole number, ignoring
                        // MoneyChange.
                        var row = worksheet.Rows[rowIndex];

                        if (rowIndex != startrow)
                        {
                            row.Height = worksheet.Rows[startrow].Height;
                        }
                        DataRow dataRow = item.DataTable.Rows[i];

                        i++;
                        ExcelCell thisYearCell = null, lastYearCell = null;
                        CellStyle thisYearStyle = null, lastYearStyle = null;
                        int z = 1;
                        for (int j = 2; j < colCount - 2; j++)
                        {

                            var dataCell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                            var cellStyle = dataCell.Style;
                            dataCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                            cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            if (j > 1)
                            {
                                thisYearCell = worksheet.Cells[row.Index, j];
                                thisYearStyle = thisYearCell.Style;
                                //上年数
                                thisYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                thisYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                //本年数
                                lastYearCell = worksheet.Cells[row.Index, j + 2];
                                lastYearStyle = lastYearCell.Style;
                                lastYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                            }
                            if (j > 1)
                            {
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                if (j + 2 == colCount - 1)
                                {
                                    lastYearCell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                                }
                                string szzName = string.Format("z{0:D2}", z);
                                //获取该单位的第z栏的数值 
                                if (item.DataTable.Columns.Contains(szzName))
                                {
                                    var value = dataRow[szzName];
                                    double? data2 = 0;
                                    data2 = GetLastYearZongBiaoValue(szzName, biaohao, dataRow["xuhao"].ToString(), dataRow["dqdm"].ToString(), item);

                                    if (value != null)
                                    {
                                        double data = 0;
                                        double.TryParse(value.ToString(), out data);
                                        // The (long) cast truncates, e.g. 3.8 is written as "3",
                                        // with the thousands format "#,##0".
                                        dataCell.Value = ((long)data).ToString();
                                        cellStyle.NumberFormat = "#,##0";
                                        {
                                           
                                            if (data2 != null)
                                            {
                                                // The second-table value is truncated to a whole
                                                // number the same way, so both cells use the same
                                                // format.
                                                thisYearCell.Value = ((long)data2).ToString();
                                                thisYearCell.Style.NumberFormat = "#,##0";
                                                //增减
                                                if (data2 != 0 || data2 == null)
                                                {
                                                    lastYearCell.Value = (data - data2) / data2 * 100;
                                                    lastYearCell.Style.NumberFormat = "0.00";
                                                }
                                            }
                                        }
                                        z++;
                                        j += 2;
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    //从第startrow行开始添加数据
                    for (int rowIndex = startrow; rowIndex < rowCount; rowIndex++)
                    {
                        // All remaining templates, including z3, z4*, z6, z11, z12 and z15, fill
                        // from startrow through the template's last row.
                        var row = worksheet.Rows[rowIndex];

                        if (rowIndex != startrow)
                        {
                            row.Height = worksheet.Rows[startrow].Height;
                        }
                        DataRow dataRow = null;

                        if (biaohao.StartsWith("z2"))
                        {
                            dataRow = item.DataTable.Rows[i + 1];//第z2表取表一的数据 行结构一样
                        }
                        else
                        {
                            dataRow = item.DataTable.Rows[i];
                        }

                        i++;
                        ExcelCell thisYearCell = null, lastYearCell = null;
                        CellStyle thisYearStyle = null, lastYearStyle = null;
                        int z = 1;

                        // z15 starts its first group at column 3 instead of 2, so the current
                        // value lands in column 4 and the change in column 5.
                        if (biaohao.StartsWith("z15"))
                        {
                            // The bound colCount - 3 keeps j + 2 at most colCount - 2 for z15.
                            for (int j = 3; j < colCount - 3; j++)
                            {

                                var dataCell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                                var cellStyle = dataCell.Style;
                                dataCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                if (j > 1)
                                {
                                    thisYearCell = worksheet.Cells[row.Index, j];
                                    thisYearStyle = thisYearCell.Style;
                                    //上年数
                                    thisYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                    thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    thisYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                    //本年数
                                    lastYearCell = worksheet.Cells[row.Index, j + 2];
                                    lastYearStyle = lastYearCell.Style;
                                    lastYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                    lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    lastYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                }
                                if (j > 1)
                                {
                                    cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    if (j + 2 == colCount - 1)
                                    {
                                        lastYearCell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                                    }
                                    string szzName = string.Format("z{0:D2}", z);
                                    //获取该单位的第z栏的数值 
                                    if (item.DataTable.Columns.Contains(szzName))
                                    {
                                        var value = dataRow[szzName];
                                        double? data2 = GetLastYearZongBiaoValue(szzName, biaohao, dataRow["xuhao"].ToString(), dataRow["dqdm"].ToString(), item);
                                        if (value != null)
                                        {
                                            double data = 0;
                                            double.TryParse(value.ToString(), out data);
                                            MoneyChangeFormat(dataCell, cellStyle, item.MoneyChange, data);
                                            if (data2 != null)
                                            {
                                                MoneyChangeFormat(thisYearCell, thisYearCell.Style, item.MoneyChange, Convert.ToInt64(data2));
                                                //增减
                                                if (data2 != 0 || data2 == null)
                                                {
                                                    lastYearCell.Value = (data - data2) / data2 * 100;
                                                    lastYearCell.Style.NumberFormat = "0.00";
                                                }
                                            }

                                            z++;
                                            j += 2;
                                        }

                                    }
                                }
                            }
                        }
                        else if (biaohao.StartsWith("zb1"))
                        {
                            // zb1 starts at column 0 with no name or number columns. The first
                            // group uses columns 0, 1 and 2.
                            for (int j = 0; j < colCount; j++)
                            {

                                // The current value always goes one column to the right of j here,
                                // because this branch has no j < 2 case.
                                var dataCell = worksheet.Cells[row.Index, j + 1];
                                var cellStyle = dataCell.Style;
                                dataCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                thisYearCell = worksheet.Cells[row.Index, j];
                                thisYearStyle = thisYearCell.Style;
                                //上年数
                                thisYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                thisYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                //本年数
                                lastYearCell = worksheet.Cells[row.Index, j + 2];
                                lastYearStyle = lastYearCell.Style;
                                lastYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                lastYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                // The last group's change cell loses its right border when it
                                // reaches column colCount - 1.
                                if (j + 2 == colCount - 1)
                                {
                                    lastYearCell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                                }
                                string szzName = string.Format("z{0:D2}", z);
                                //获取该单位的第z栏的数值 
                                if (item.DataTable.Columns.Contains(szzName))
                                {
                                    var value = dataRow[szzName];
                                    double? data2 = GetLastYearZongBiaoValue(szzName, biaohao, dataRow["xuhao"].ToString(), dataRow["dqdm"].ToString(), item);
                                    if (value != null)
                                    {
                                        double data = 0;
                                        double.TryParse(value.ToString(), out data);
                                        MoneyChangeFormat(dataCell, cellStyle, item.MoneyChange, data);
                                        if (data2 != null)
                                        {
                                            MoneyChangeFormat(thisYearCell, thisYearCell.Style, item.MoneyChange, Convert.ToInt64(data2));

                                            //增减
                                            if (data2 != 0 || data2 == null)
                                            {
                                                lastYearCell.Value = (data - data2) / data2 * 100;

                                                lastYearCell.Style.NumberFormat = "0.00";
                                            }
                                        }
                                        z++;
                                        j += 2;
                                    }

                                }
                            }
                        }
                        else
                        {
                            // Default layout: groups start at column 2 and the loop stops before
                            // the last two columns.
                            for (int j = 2; j < colCount - 2; j++)
                            {

                                var dataCell = j < 2 ? worksheet.Cells[row.Index, j] : worksheet.Cells[row.Index, j + 1];
                                var cellStyle = dataCell.Style;
                                dataCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                cellStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                if (j > 1)
                                {
                                    thisYearCell = worksheet.Cells[row.Index, j];
                                    thisYearStyle = thisYearCell.Style;
                                    //上年数
                                    thisYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                    thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    thisYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                    //本年数
                                    lastYearCell = worksheet.Cells[row.Index, j + 2];
                                    lastYearStyle = lastYearCell.Style;
                                    lastYearCell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);
                                    lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    lastYearStyle.VerticalAlignment = VerticalAlignmentStyle.Center;
                                }
                                if (j > 1)
                                {
                                    cellStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    thisYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    lastYearStyle.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                                    if (j + 2 == colCount - 1)
                                    {
                                        lastYearCell.SetBorders(MultipleBorders.Right, System.Drawing.Color.Black, LineStyle.None);
                                    }
                                    string szzName = string.Format("z{0:D2}", z);
                                    //获取该单位的第z栏的数值 
                                    if (item.DataTable.Columns.Contains(szzName))
                                    {
                                        var value = dataRow[szzName];
                                        double? data2 = 0;
                                        data2 = GetLastYearZongBiaoValue(szzName, biaohao, dataRow["xuhao"].ToString(), dataRow["dqdm"].ToString(), item);
                                        if (value != null)
                                        {
                                            double data = 0;
                                            double.TryParse(value.ToString(), out data);
                                            MoneyChangeFormat(dataCell, cellStyle, item.MoneyChange, data);
                                            if (data2 != null)
                                            {
                                                MoneyChangeFormat(thisYearCell, thisYearCell.Style, item.MoneyChange, Convert.ToInt64(data2));

                                                //增减
                                                if (data2 != 0 || data2 == null)
                                                {
                                                    lastYearCell.Value = (data - data2) / data2 * 100;

                                                    lastYearCell.Style.NumberFormat = "0.00";
                                                }
                                            }
                                            z++;
                                            j += 2;
                                        }

                                    }
                                }
                            }
                        }


                    }
                }

            }
        }

        /// <summary>
        /// 从综表中获取对应的数值
        /// </summary>
        /// <param name="currentYearColumnName">过录当前年度列名</param>
        /// <param name="tableName">表名</param>
        /// <param name="startrow">所在行</param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        private static double? GetLastYearZongBiaoValue(string currentYearColumnName, string tableName, string startrow, string dqdm, ZBDataTableEx tableEx)
        {
            // Returns the comparable value for one cell from SecondDataTable, or null when there
            // is no second table, no mapping, no matching row or a DBNull value. The startrow
            // argument receives the current row's xuhao text.
            if (tableEx == null || tableEx.SecondDataTable == null)
            {
                return null;
            }
            // Single quotes are doubled so the dqdm text stays inside its quoted DataTable.Select
            // literal.
            string safeDqdm = (dqdm ?? string.Empty).Replace("'", "''");
            if (tableName.StartsWith("z7")
                   || tableName.StartsWith("z8")
                   || tableName.StartsWith("z9")
                   || tableName.StartsWith("z10")
                   || tableName.StartsWith("z14"))
            {
                // For these templates the row number is shared between both tables: only the
                // column is mapped. The setting row's lie_2017 selects the column in
                // SecondDataTable named by lie_2016.
                var item = columns2015columns2016Items.FirstOrDefault(i => i.Key1.Contains(tableName) && i.Key5 == currentYearColumnName);
                // A setting row with an empty startrow_2016 is treated as "no comparison" here,
                // even though this branch does not use it in the filter.
                if (item == null || string.IsNullOrEmpty(item.Key2) || !tableEx.SecondDataTable.Columns.Contains(item.Key4))
                {
                    return null;
                }
                // xuhao is inserted unquoted, so it must be numeric text for the filter expression
                // to parse. When several rows match, the first is used.
                var rows = tableEx.SecondDataTable.Select(string.Format("xuhao={0} and dqdm='{1}'", startrow, safeDqdm));
                if (rows == null || rows.Length == 0 || rows[0][item.Key4] == null || Convert.IsDBNull(rows[0][item.Key4]))
                {
                    return null;
                }
                return Convert.ToDouble(rows[0][item.Key4]);
            }
            else
            {
                // Both row and column are mapped here. For example, a setting row with
                // startrow_2017 "5", startrow_2016 "4", lie_2017 "z03" and lie_2016 "z02" makes
                // current row 5, column z03 read column z02 of row xuhao '4' in SecondDataTable.
                var item = columns2015columns2016Items.FirstOrDefault(i => i.Key1.Contains(tableName) && i.Key3 == startrow && i.Key5 == currentYearColumnName);
                if (item == null || string.IsNullOrEmpty(item.Key2) || !tableEx.SecondDataTable.Columns.Contains(item.Key4))
                {
                    return null;
                }
                // Here xuhao is quoted, so the mapped row number is compared as text.
                var rows = tableEx.SecondDataTable.Select(string.Format("xuhao='{0}' and dqdm='{1}'", item.Key2.Replace("'", "''"), safeDqdm));
                if (rows == null || rows.Length == 0 || rows[0][item.Key4] == null || Convert.IsDBNull(rows[0][item.Key4]))
                {
                    return null;
                }
                return Convert.ToDouble(rows[0][item.Key4]);
            }
        }
        /// <summary>
        /// 设置地区名称单元表值
        /// </summary>
        /// <param name="row"></param>
        /// <param name="curCell"></param>
        private static void SetDQMCCellValue(DataRow row, ExcelCell curCell)
        {
            // Writes the area name into curCell. Any exception while reading the row, such as a
            // missing xxmc or dqdm column, is swallowed and the cell keeps its previous value.
            if (row == null || curCell == null)
            {
                return;
            }
            try
            {
                string xxmc = row["xxmc"].ToString();
                string dqdm = row["dqdm"].ToString();
                // A DBNull name converts to empty text, so the cell is left untouched.
                if (string.IsNullOrEmpty(xxmc))
                {
                    return;
                }
                if (!string.IsNullOrEmpty(dqdm))
                {
                    // Six leading spaces are added when the row has a dqdm, so those names appear
                    // indented under rows that lack one.
                    xxmc = xxmc.Insert(0, "      ");
                }

                curCell.Value = xxmc;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 设置表格表头是否可见
        /// </summary>
        /// <param name="visible"></param>
        private static void SetBiaoTouVisible(bool visible)
        {
            // Shows or hides the title rows of _spreadSheet's active sheet. With no stored
            // TableName nothing changes.
            if (string.IsNullOrEmpty(TableName))
            {
                return;
            }
            // Rows 0 through endrow inclusive are affected: nine rows by default, eight for the
            // same z1, z1f, z6, z8, z9 and z10 group that puts the reporting unit in row 7.
            int endrow = 8;
            // Lower-casing lets codes like "Z6" match too. Codes with upper-case letters such as
            // "z4jA" simply fall to the default of nine rows.
            string flag = TableName.ToLower();
            if ((flag == "z1") || (flag == "z1f")
                || flag.StartsWith("z8") || flag.StartsWith("z9") || flag.StartsWith("z10")|| flag.StartsWith("z6"))
            {
                endrow = 7;
            }

            Worksheet sheet = _spreadSheet.ActiveSheet;
            for (int i = 0; i <= endrow; i++)
            {
                // The rows are hidden in the GrapeCity sheet shown to the user, not in the GemBox
                // workbook, which is no longer in use here.
                sheet.Rows[i].IsVisible = visible;
            }
        }

        /// <summary>
        /// Writes data into cell as text scaled to the unit given by _money, with a matching number
        /// format. For example, 1234567 with 0.001 becomes "1235" and with 0.00000001 becomes about
        /// 0.01. A _money matching none of the four cases leaves the cell unchanged.
        /// </summary>
        private static void MoneyChangeFormat(ExcelCell cell, CellStyle cellStyle, double _money, double data)
        {
            // No scaling: the fraction is dropped by the cast, e.g. 12.7 becomes "12".
            if (_money == 1)
            {
                cell.Value = ((long)data).ToString();
                cellStyle.NumberFormat = "#,##0";
                return;
            }
            // Thousands and ten-thousands round half away from zero, e.g. 2500 × 0.001 = 2.5,
            // written as "3".
            if (_money == qianyuan)
            {
                cell.Value = ((long)Math.Round(data * qianyuan, MidpointRounding.AwayFromZero)).ToString();
                cellStyle.NumberFormat = "#,##0";
                return;
            }
            if (_money == wanyuan)
            {
                cell.Value = ((long)Math.Round(data * wanyuan, MidpointRounding.AwayFromZero)).ToString();
                cellStyle.NumberFormat = "#,##0";
                return;
            }
            if (_money == yiyuan)
            {
                // Hundred-millions keep two decimals, e.g. 123456789 × 0.00000001 = 1.23456789,
                // written as "1.23".
                cell.Value = Math.Round(data * yiyuan, 2, MidpointRounding.AwayFromZero).ToString();
                cellStyle.NumberFormat = "#,##0.00";

            }
        }
        /// <summary>
        /// Creates a new GcSpreadSheet filled by zbPresentViewModel_2015 from resource blobs chosen
        /// by DBName. It returns null when a blob is missing or anything throws. IsEmptySheet
        /// reports whether no z column holds a positive value.
        /// </summary>
        public static GcSpreadSheet GenerateZongBiaoSpreadSheet(string dqdm, string DBName, string lsjbdm, ref bool IsEmptySheet, double Moneychange = 0.001, bool isRetainTwoDecimal = false)
        {
            try
            {
                GcSpreadSheet spreadSheet = new GcSpreadSheet();
                string testDbname = string.Empty;
                int pos = 0;
                // Finds the first underscore to cut the resource prefix from DBName.
                for (int i = 0; i < DBName.Length; i++)
                {
                    if (DBName[i] == '_')
                    {
                        pos = i;
                        break;
                    }
                }

                // With no underscore, or one at index 0, the whole name is used. Otherwise the
                // part before it is kept and a trailing F or f is added back, e.g. "Z3_xyz_F"
                // gives "Z3F".
                if (pos == 0)
                {
                    testDbname = DBName;
                }
                else
                {
                    testDbname = DBName.Substring(0, pos);
                    if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                    {
                        testDbname += DBName[DBName.Length - 1].ToString();
                    }
                }

                // Z7 and Z8 use the full DBName as the prefix, because each of their sub-tables
                // has its own resources.
                if (testDbname == "Z7" || testDbname == "Z8")
                {
                    testDbname = DBName;
                }
                string ssxml = string.Format("{0}ssxml", testDbname);
                // Two byte-array resources are needed: "{prefix}ssxml" and "{prefix}mapping". If
                // either is missing, no spreadsheet is returned.
                byte[] DBbuffer = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(ssxml);
                string dbmapping = string.Format("{0}mapping", testDbname);
                byte[] mappingbuffer = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(dbmapping);

                if (DBbuffer == null)
                {
                    return null;
                }
                if (mappingbuffer == null)
                {
                    return null;
                }
                zbPresentViewModel_2015 view = new zbPresentViewModel_2015();
                // Names ending in "xzhz" in any letter case load through Load_XZHZSyc, which does
                // not take isRetainTwoDecimal. All others go through LoadSync.
                if (DBName.EndsWith("xzhz", StringComparison.CurrentCultureIgnoreCase))
                    //行政区划
                    view.Load_XZHZSyc(spreadSheet, DBName, lsjbdm, DBbuffer, mappingbuffer, dqdm, Moneychange, false);
                else
                    view.LoadSync(spreadSheet, DBName, lsjbdm, DBbuffer, mappingbuffer, dqdm, Moneychange, false, isRetainTwoDecimal);
                // The view's own empty flag is trusted when true. Otherwise the data is scanned
                // again below.
                IsEmptySheet = view.IsEmptyGC;
                if (!IsEmptySheet)
                {
                    // The sheet counts as empty unless some column whose name starts with "z"
                    // holds a value above 0, so zero and negative figures alone still count as
                    // empty.
                    bool isEmpty = true;
                    for (int tempRow = 0; tempRow < view.ZongBiaoDataTable.Rows.Count; tempRow++)
                    {
                        DataRow m_datarow = view.ZongBiaoDataTable.Rows[tempRow];
                        if (m_datarow == null) continue;
                        for (int tempCol = 0; tempCol < view.ZongBiaoDataTable.Columns.Count; tempCol++)
                        {
                            DataColumn dc = view.ZongBiaoDataTable.Columns[tempCol];
                            if (dc.ColumnName.StartsWith("z"))
                            {
                                // A DBNull value counts as empty. A value that cannot be converted
                                // throws. The catch below then returns null instead of a sheet.
                                if (!Convert.IsDBNull(m_datarow[dc.ColumnName]) && Convert.ToDouble(m_datarow[dc.ColumnName]) > 0)
                                {
                                    isEmpty = false;
                                    // Break leaves only the column loop. The row loop continues,
                                    // but isEmpty stays false once set.
                                    break;
                                }
                            }
                        }
                    }
                    IsEmptySheet = isEmpty;
                }
                return spreadSheet;
            }
            catch (Exception)
            {
                // IsEmptySheet may already have been assigned when an exception arrives, so
                // callers should check for a null result first.
                return null;
            }
        }

        /// <summary>
        /// Returns the DataTable that zbPresentViewModel_2015 loads for dqdm and DBName, or null
        /// when loading throws.
        /// </summary>
        public static DataTable GenerateZongBiaoDataTable(string dqdm, string DBName)
        {
            try
            {

                zbPresentViewModel_2015 view = new zbPresentViewModel_2015();

                return view.LoadDataTable(dqdm, DBName);

            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
