/*
 * Produces 过录 report sheets from per-indicator DataTables, either in a GrapeCity spreadsheet (a
 * Workbook or an on-screen GcSpreadSheet) or in a GemBox ExcelFile. Each entry point maps the
 * first table's TableIndex to a template file through the cached dictionary from GetXslCollection,
 * loads that template from this assembly's embedded resources by pack URI, and hands the sheet to
 * one of the two GeneretaData overloads. Both fills repeat the template block once per table and
 * write titles, table number, unit and indicator into each block. They then add one row per data
 * row with a sequence number and values from columns z01, z02, … scaled to 元, 千元, 万元 or 亿元. The
 * GrapeCity fill reads the unit from the static JiSuanUnit_GuoLuBiaoQuery, which
 * GenerateGuoLuBiaoSpreadSheet sets before calling it, while the GemBox fill takes the unit as a
 * parameter. Region names are indented by the shape of their dqdm code, and extra supplementary
 * rows can be appended below the tables.
 */
using Beldevo.Common;
using IxvoLia.CustomControl;
using Beldevo.DataAccess;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.Model.Enums;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Media;
using DataTableEx = IxvoLia.Common.DataTableEx;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// All members are static, so the fields below are shared by every caller in the process.
    /// </summary>
    public class GuoLuTableGenerateHelper
    {
        /// <summary>
        /// Simple name of the executing assembly, the text before the first comma of its full name.
        /// The Workbook and GemBox entry points fill it on first use and reuse it to build pack
        /// URIs, while the GcSpreadSheet overload computes its own local copy.
        /// </summary>
        static string _currentAssemlbyName = string.Empty;
        /// <summary>
        /// Shared thin black border, assigned to every side of each data cell in the GrapeCity
        /// fill.
        /// </summary>
        static BorderLine _blackline = new BorderLine(System.Windows.Media.Colors.Black, BorderLineStyle.Thin);
        /// <summary>
        /// Border with style None; the GrapeCity fill assigns it to clear the left edge of the name
        /// column and of one value column.
        /// </summary>
        static BorderLine _noneline = new BorderLine(System.Windows.Media.Colors.Wheat, BorderLineStyle.None);
        /// <summary>
        /// Display unit read by the GrapeCity fill for both the unit label and the value scaling.
        /// It is process-wide: GenerateGuoLuBiaoSpreadSheet assigns it just before generating, and
        /// the Workbook overload uses whatever was last assigned (Yuan until then).
        /// </summary>
        public static JiSuanUnit JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
        /// <summary>
        /// Multipliers from yuan to the display unit. For example, 1,234,600 yuan times qianyuan is
        /// 1234.6, which becomes 1235 after rounding; times wanyuan it is 123.46, which becomes
        /// 123.
        /// </summary>
        private static readonly double yuan = 1;
        private static readonly double qianyuan = 0.001;
        private static readonly double wanyuan = 0.0001;
        /// <summary>
        /// One 亿 is 10^8 yuan, so 250,000,000 yuan times this factor is 2.5, and 1,234,567 yuan
        /// gives 0.01234567, which shows as 0.01 after two-decimal rounding.
        /// </summary>
        private static readonly double yiyuan = 0.00000001;


        /// <summary>
        /// Returns a GrapeCity Workbook filled from the tables, or null when the list is empty or
        /// the first table's TableIndex has no template. TableIndex is looked up exactly as given,
        /// so it must already end in 表 like every key of the map. Only the first table chooses the
        /// template, and all tables are laid out with it.
        /// </summary>
        internal static Workbook GenerateGuoLuTable(List<DataTableEx> datatableList)
        {
            if (datatableList == null || datatableList.Count == 0)
            {
                return null;
            }

            // Caches the assembly's simple name once; the pack URI below needs it to address the
            // template embedded in this assembly.
            if (string.IsNullOrEmpty(_currentAssemlbyName))
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                string fullname = assembly.FullName;
                string partname = fullname.Split(',')[0];
                _currentAssemlbyName = partname;
            }
            string biaohao = null;
            var xslCollection = GetXslCollection();
            string biaoti1 = datatableList[0].Theme1;
            // Removes the last four characters, which is the length of the marker （过录）; the title
            // is therefore cut cleanly only when the marker sits at its end.
            if (biaoti1.Contains("（过录）"))
            {
                biaoti1 = biaoti1.Substring(0, biaoti1.Length - 4);
            }
            string tableIndex = datatableList[0].TableIndex;
            if (xslCollection.ContainsKey(tableIndex))
            {
                biaohao = xslCollection[tableIndex];
            }
            if (biaohao == null)
            {
                return null;
            }
            // Builds a pack URI into this assembly's resources; for example, template z2.xls
            // resolves to Module/GLBCX/Template/z2.xls under the cached assembly name.
            string path = string.Format("pack://application:,,,/{0};component/Module/GLBCX/Template/{1}", _currentAssemlbyName, biaohao);
            var resource = Application.GetResourceStream(new Uri(path, UriKind.Absolute));

            Workbook workBook = new Workbook();
            // The template is read from the resource stream into the new workbook; the stream is
            // closed only after the fill has finished.
            workBook.OpenExcel(resource.Stream);
            Worksheet worksheet = workBook.ActiveSheet;
            // Gives the file name without its extension (z4_a.xls becomes z4_a), which
            // GeneretaData tests for the z5 and z6 special cases.
            string fileName = biaohao.Split('.')[0];
            // This fill takes its unit from JiSuanUnit_GuoLuBiaoQuery rather than from a
            // parameter.
            GeneretaData(fileName, worksheet, datatableList);
            worksheet.Protect = true;
            resource.Stream.Close();

            return workBook;

        }

        /// <summary>
        /// Loads the template into an on-screen GcSpreadSheet, fills it, and appends the
        /// supplementary block; it returns silently for an empty list or an unknown index. Unlike
        /// the Workbook overload, it appends 表 to TableIndex when it is missing, so 教财综过录2-1 finds
        /// the key 教财综过录2-1表, and it resolves templates under glbcx/Template.
        /// </summary>
        internal static void GenerateGuoLuTable(GcSpreadSheet spreadSheet, List<DataTableEx> datatableList, DataTable buChongZiLiaoDataTable, string[] buchongziliao = null)
        {
            if (datatableList == null || datatableList.Count == 0)
            {
                return;
            }

            // The assembly name is recomputed on every call rather than taken from the cached
            // field.
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string fullname = assembly.FullName;
            string partname = fullname.Split(',')[0];

            string biaohao = null;
            var xslCollection = GetXslCollection();
            string tableIndex = datatableList[0].TableIndex;
            if (!tableIndex.EndsWith("表"))
            {
                tableIndex += "表";
            }
            if (xslCollection.ContainsKey(tableIndex))
            {
                biaohao = xslCollection[tableIndex];
            }
            if (biaohao == null)
            {
                return;
            }
            string path = string.Format("pack://application:,,,/{0};component/glbcx/Template/{1}", partname, biaohao);
            var resource = Application.GetResourceStream(new Uri(path, UriKind.Absolute));
            // The control opens the template from the stream, replacing whatever it showed before.
            spreadSheet.OpenExcel(resource.Stream);
            var worksheet = spreadSheet.ActiveSheet;
            // Auto refresh and events stay off during the bulk writes. They are turned back on
            // below, in reverse order, only after both the table data and the supplementary block
            // are written.
            spreadSheet.AutoRefresh = false;
            spreadSheet.SuspendEvent();
            string fileName = biaohao.Split('.')[0];
            // GeneretaData takes the block height from the sheet's row count at this point, so it
            // must run on the freshly opened template.
            GeneretaData(fileName, worksheet, datatableList);

            // Must run after GeneretaData because it appends below the sheet's last row, which
            // exists only once all blocks and data rows are in place; a null or empty table adds
            // nothing.
            GenerateBuChongZiLiao(worksheet, buChongZiLiaoDataTable);

            spreadSheet.ResumeEvent();
            spreadSheet.AutoRefresh = true;
            // Scrolls the first viewport back to column 0 after the content has changed.
            spreadSheet.SetViewportLeftColumn(0, 0);
            worksheet.Protect = true;
        }

        /// <summary>
        /// Draws a thin black grid over all columns from row index be - 1 through en, then turns
        /// the outer left and right edges white from be - 1 to the end of the sheet. be is the
        /// 1-based row number of the header and en the 0-based index of the last row. With the
        /// header at index 20 (be 21) and three rows after it, en is 23 and the range covers 23 -
        /// 21 + 2 = 4 rows, indices 20 to 23.
        /// </summary>
        private static void SetRow(int be, int en, Worksheet sheet)
        {

            var height = sheet.Rows[be - 1].Height;
            var fontsize = sheet.Rows[be - 1].FontSize;
            var fontstyle = sheet.Rows[be - 1].FontStyle;
            var fontfamily = sheet.Rows[be - 1].FontFamily;
            var fontstretch = sheet.Rows[be - 1].FontStretch;
            var fontweight = sheet.Rows[be - 1].FontWeight;
            // The + 2 converts the 1-based be and the 0-based en into an inclusive row count, so
            // both the header row and the last row get borders.
            sheet.SetBorder(new GrapeCity.Windows.SpreadSheet.Data.CellRange(be - 1, 0, en - be + 2, sheet.ColumnCount), new BorderLine(System.Windows.Media.Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);
            // White borders on the first and last columns replace the black outer edges set just
            // above, leaving only the inner grid black.
            for (int i = be - 1; i < sheet.RowCount; i++)
            {
                sheet.Cells[i, 0].BorderLeft = new BorderLine(System.Windows.Media.Colors.White, BorderLineStyle.Thin);
                sheet.Cells[i, sheet.ColumnCount - 1].BorderRight = new BorderLine(System.Windows.Media.Colors.White, BorderLineStyle.Thin);
            }
        }
        /// <summary>
        /// Appends a supplementary-data block below the sheet's current last row: a blank row, a
        /// 补充资料： caption row, a header row of 名称 followed by column numbers, then one row per data
        /// row, all gridded by SetRow. The passed DataTable is changed in place: names are indented
        /// and the dqdm column is removed. A second call with the same table therefore throws at
        /// row["dqdm"].
        /// </summary>
        private static void GenerateBuChongZiLiao(Worksheet sheet, DataTable buChongZiLiaoDataTable)
        {
            if (sheet == null || buChongZiLiaoDataTable == null || buChongZiLiaoDataTable.Rows.Count == 0)
            {
                return;
            }
            int en = 0;

            // The font of the first cell in the existing last row is reused for the caption, the
            // header and the data cells, so the block matches the report.
            var fontsize = sheet[sheet.RowCount - 1, 0].FontSize;
            var fontfamily = sheet[sheet.RowCount - 1, 0].FontFamily;
            var fontstyle = sheet[sheet.RowCount - 1, 0].FontStyle;
            // Two rows are added and the caption goes in the second, leaving the first as a blank
            // spacer.
            sheet.AddRows(sheet.RowCount, 2);
            sheet[sheet.RowCount - 1, 0].Value = "补充资料：";
            sheet[sheet.RowCount - 1, 0].FontSize = fontsize;
            sheet[sheet.RowCount - 1, 0].FontFamily = fontfamily;
            sheet[sheet.RowCount - 1, 0].FontStyle = fontstyle;
            sheet.AddRows(sheet.RowCount, 1);
            // be is the row count after the header row is added, so the header sits at index be -
            // 1; SetRow relies on that.
            int be = sheet.RowCount;
            sheet[sheet.RowCount - 1, 0].Value = "名称";
            sheet[sheet.RowCount - 1, 0].FontSize = fontsize;
            sheet[sheet.RowCount - 1, 0].FontFamily = fontfamily;
            sheet[sheet.RowCount - 1, 0].FontStyle = fontstyle;
            sheet[sheet.RowCount - 1, 0].HorizontalAlignment = CellHorizontalAlignment.Center;
            for (int i = 0; i < buChongZiLiaoDataTable.Rows.Count; i++)
            {
                DataRow row = buChongZiLiaoDataTable.Rows[i];
                if (row == null) continue;
                // Indentation depends on the code. A two-character code other than 00 gets two
                // spaces. A four-character code, or one ending in seven zeros, gets four. Any
                // other non-empty code gets six, and an empty code leaves the name unchanged. Code
                // 00 is caught by the first test and never reaches the others.
                string dqdm = row["dqdm"].ToString();
                if (!string.IsNullOrEmpty(dqdm))
                {
                    if (dqdm.Length == 2)
                    {
                        if (dqdm != "00")
                        {
                            row["dqmc"] = row["dqmc"].ToString().Insert(0, "  ");
                        }
                    }
                    //市级
                    else if (dqdm.EndsWith("0000000") || dqdm.Length == 4)
                    {
                        row["dqmc"] = row["dqmc"].ToString().Insert(0, "    ");
                    }
                    //区县级
                    else
                    {
                        row["dqmc"] = row["dqmc"].ToString().Insert(0, "      ");
                    }
                }
            }
            // Once dqdm is gone, the remaining table columns map onto sheet columns by position in
            // the loops below.
            buChongZiLiaoDataTable.Columns.Remove("dqdm");
            // Numbering starts at column 1 because column 0 holds 名称; with four remaining columns,
            // the header reads 名称, 1, 2, 3.
            for (int i = 1; i < buChongZiLiaoDataTable.Columns.Count; i++)
            {
                var cell = sheet[sheet.RowCount - 1, i];
                if (cell != null)
                {
                    cell.Value = i;
                    cell.FontSize = fontsize;
                    cell.FontStyle = fontstyle;
                    cell.FontFamily = fontfamily;
                    cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                }
            }
            for (int i = 0; i < buChongZiLiaoDataTable.Rows.Count; i++)
            {
                DataRow row = buChongZiLiaoDataTable.Rows[i];
                if (row == null)
                {
                    continue;
                }
                // Each data row is appended on its own and filled by column position, so a
                // column's position in the table decides where it lands on the sheet.
                sheet.AddRows(sheet.RowCount, 1);
                for (int j = 0; j < buChongZiLiaoDataTable.Columns.Count; j++)
                {
                    sheet[sheet.RowCount - 1, j].Value = row[j];
                    sheet[sheet.RowCount - 1, j].FontSize = fontsize;
                    sheet[sheet.RowCount - 1, j].FontStyle = fontstyle;

                }
            }
            // en is the 0-based index of the last appended row, the lower end of the range SetRow
            // borders.
            en = sheet.RowCount - 1;
            SetRow(be, en, sheet);

        }

        /// <summary>
        /// 过录表名，以及Excel格式化名称类型集合
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetXslCollection()
        {
            // Builds the map once and then returns the same instance on every call, so a caller
            // that modifies it also changes later lookups. Keys are full table indices, each
            // ending in 表, and values are template file names. Many keys share one file: every 2,
            // 2-1 … 2-3 variant maps to z2.xls, while the matching 附表 variants map to z2f.xls.
            if (xslCollection != null)
            {
                return xslCollection;
            }
            // Dictionary.Add throws on a repeated key, so every new entry needs an index not
            // already listed.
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
            xslCollection.Add("教财综过录4A表", "z4_a.xls");
            xslCollection.Add("教财综过录4A-1表", "z4_a.xls");
            xslCollection.Add("教财综过录4A-1-1表", "z4_a.xls");
            xslCollection.Add("教财综过录4A-1-2表", "z4_a.xls");
            xslCollection.Add("教财综过录4A-2表", "z4_a.xls");
            xslCollection.Add("教财综过录4A-3表", "z4_a.xls");
            xslCollection.Add("教财综过录4A附表", "z4_af.xls");
            xslCollection.Add("教财综过录4A-1附表", "z4_af.xls");
            xslCollection.Add("教财综过录4A-1-1附表", "z4_af.xls");
            xslCollection.Add("教财综过录4A-1-2附表", "z4_af.xls");
            xslCollection.Add("教财综过录4A-2附表", "z4_af.xls");
            xslCollection.Add("教财综过录4A-3附表", "z4_af.xls");
            xslCollection.Add("教财综过录4B表", "z4_b.xls");
            xslCollection.Add("教财综过录4B-1表", "z4_b.xls");
            xslCollection.Add("教财综过录4B-1-1表", "z4_b.xls");
            xslCollection.Add("教财综过录4B-1-2表", "z4_b.xls");
            xslCollection.Add("教财综过录4B-2表", "z4_b.xls");
            xslCollection.Add("教财综过录4B-3表", "z4_b.xls");
            xslCollection.Add("教财综过录4B附表", "z4_bf.xls");
            xslCollection.Add("教财综过录4B-1附表", "z4_bf.xls");
            xslCollection.Add("教财综过录4B-1-1附表", "z4_bf.xls");
            xslCollection.Add("教财综过录4B-1-2附表", "z4_bf.xls");
            xslCollection.Add("教财综过录4B-2附表", "z4_bf.xls");
            xslCollection.Add("教财综过录4B-3附表", "z4_bf.xls");
            xslCollection.Add("教财综过录4C表", "z4_c.xls");
            xslCollection.Add("教财综过录4C-1表", "z4_c.xls");
            xslCollection.Add("教财综过录4C-1-1表", "z4_c.xls");
            xslCollection.Add("教财综过录4C-1-2表", "z4_c.xls");
            xslCollection.Add("教财综过录4C-2表", "z4_c.xls");
            xslCollection.Add("教财综过录4C-3表", "z4_c.xls");
            xslCollection.Add("教财综过录4C附表", "z4_cf.xls");
            xslCollection.Add("教财综过录4C-1附表", "z4_cf.xls");
            xslCollection.Add("教财综过录4C-1-1附表", "z4_cf.xls");
            xslCollection.Add("教财综过录4C-1-2附表", "z4_cf.xls");
            xslCollection.Add("教财综过录4C-2附表", "z4_cf.xls");
            xslCollection.Add("教财综过录4C-3附表", "z4_cf.xls");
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
            xslCollection.Add("教财综过录4简A表", "z4j_a.xls");
            xslCollection.Add("教财综过录4简A-1表", "z4j_a.xls");
            xslCollection.Add("教财综过录4简A-1-1表", "z4j_a.xls");
            xslCollection.Add("教财综过录4简A-1-2表", "z4j_a.xls");
            xslCollection.Add("教财综过录4简A-2表", "z4j_a.xls");
            xslCollection.Add("教财综过录4简A-3表", "z4j_a.xls");
            xslCollection.Add("教财综过录4简A附表", "z4j_af.xls");
            xslCollection.Add("教财综过录4简A-1附表", "z4j_af.xls");
            xslCollection.Add("教财综过录4简A-1-1附表", "z4j_af.xls");
            xslCollection.Add("教财综过录4简A-1-2附表", "z4j_af.xls");
            xslCollection.Add("教财综过录4简A-2附表", "z4j_af.xls");
            xslCollection.Add("教财综过录4简A-3附表", "z4j_af.xls");
            xslCollection.Add("教财综过录4简B表", "z4j_b.xls");
            xslCollection.Add("教财综过录4简B-1表", "z4j_b.xls");
            xslCollection.Add("教财综过录4简B-1-1表", "z4j_b.xls");
            xslCollection.Add("教财综过录4简B-1-2表", "z4j_b.xls");
            xslCollection.Add("教财综过录4简B-2表", "z4j_b.xls");
            xslCollection.Add("教财综过录4简B-3表", "z4j_b.xls");
            xslCollection.Add("教财综过录4简B附表", "z4j_bf.xls");
            xslCollection.Add("教财综过录4简B-1附表", "z4j_bf.xls");
            xslCollection.Add("教财综过录4简B-1-1附表", "z4j_bf.xls");
            xslCollection.Add("教财综过录4简B-1-2附表", "z4j_bf.xls");
            xslCollection.Add("教财综过录4简B-2附表", "z4j_bf.xls");
            xslCollection.Add("教财综过录4简B-3附表", "z4j_bf.xls");
            xslCollection.Add("教财综过录4简C表", "z4j_c.xls");
            xslCollection.Add("教财综过录4简C-1表", "z4j_c.xls");
            xslCollection.Add("教财综过录4简C-1-1表", "z4j_c.xls");
            xslCollection.Add("教财综过录4简C-1-2表", "z4j_c.xls");
            xslCollection.Add("教财综过录4简C-2表", "z4j_c.xls");
            xslCollection.Add("教财综过录4简C-3表", "z4j_c.xls");
            xslCollection.Add("教财综过录4简C附表", "z4j_cf.xls");
            xslCollection.Add("教财综过录4简C-1附表", "z4j_cf.xls");
            xslCollection.Add("教财综过录4简C-1-1附表", "z4j_cf.xls");
            xslCollection.Add("教财综过录4简C-1-2附表", "z4j_cf.xls");
            xslCollection.Add("教财综过录4简C-2附表", "z4j_cf.xls");
            xslCollection.Add("教财综过录4简C-3附表", "z4j_cf.xls");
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
            // Tables 13 and 15 have no 附表 entries, so those 附表 indices find no template and the
            // entry points return null or nothing.
            xslCollection.Add("教财综过录15表", "z15.xls");
            xslCollection.Add("教财综过录15-1表", "z15.xls");
            xslCollection.Add("教财综过录15-1-1表", "z15.xls");
            xslCollection.Add("教财综过录15-1-2表", "z15.xls");
            xslCollection.Add("教财综过录15-2表", "z15.xls");
            xslCollection.Add("教财综过录15-3表", "z15.xls");
            xslCollection.Add("教财综过录补1表", "zb1.xls");

            return xslCollection;
        }

        /// <summary>
        /// Lazily filled cache; it is null until the first GetXslCollection call.
        /// </summary>
        private static Dictionary<string, string> xslCollection = null;

        /// <summary>
        /// Lays out the GrapeCity sheet in three passes. It repeats the template block once per
        /// table, writes each block's titles, table number, unit and indicator, then inserts each
        /// table's data rows under its block. All header rows are written before any data rows are
        /// inserted, because the positions baseRowCount * i stay valid only while the blocks are
        /// still contiguous.
        /// </summary>
        private static void GeneretaData(string biaohao, Worksheet worksheet, List<DataTableEx> tables)
        {
            // The calc service and span events are suspended for the bulk edit and are resumed
            // together at the end.
            worksheet.SuspendCalcService();
            worksheet.SuspendSpanModelEvent();
            // flNum is the number of copies added after the template block: three tables give two
            // copies.
            int flNum = tables.Count - 1; //表个数

            int baseRowCount = worksheet.Rows.Count;
            int baseColumnCount = worksheet.Columns.Count;

            //复制模板，根据数据表个数生成表格，
            for (int i = 1; i <= flNum; i++)
            {
                // Each copy goes at baseRowCount * i; with an 8-row template and three tables, the
                // blocks start at rows 0, 8 and 16. Row heights are copied one row at a time,
                // apart from the cell copy that follows.
                worksheet.AddRows(baseRowCount * i, baseRowCount);
                for (int j = 0; j < baseRowCount; j++)
                {
                    worksheet.Rows[j + baseRowCount * i].Height = worksheet.Rows[j].Height;
                }
                // The copy takes the original block's content and formatting, with every option
                // except range grouping.
                worksheet.CopyTo(0, 0, baseRowCount * i, 0, baseRowCount, baseColumnCount, CopyToOption.All & ~CopyToOption.RangeGroup);
                // At this moment the sheet's last row is the last row of the copy just made.
                worksheet.Rows[worksheet.Rows.Count - 1].IsVisible = false;//需要隐藏的行
            }

            // 封面

            for (int i = 0; i < tables.Count; i++)
            {
                DataTableEx datatable = tables[i];

                // Row 0 of each block takes Theme1, and row 1 takes Theme2, in column 0.
                Cell cell1 = worksheet[baseRowCount * i, 0];
                cell1.Value = datatable.Theme1;

                Cell cell2 = worksheet[baseRowCount * i + 1, 0];
                cell2.Value = datatable.Theme2;

                string unit = string.Empty;
                // Unit label for the static unit; None gives an empty label, which also turns off
                // the 千元 replacement below.
                switch (JiSuanUnit_GuoLuBiaoQuery)
                {
                    case JiSuanUnit.Yuan:
                        unit = "元";
                        break;
                    case JiSuanUnit.QianYuan:
                        unit = "千元";
                        break;
                    case JiSuanUnit.WanYuan:
                        unit = "万元";
                        break;
                    case JiSuanUnit.YiYuan:
                        unit = "亿元";
                        break;
                    case JiSuanUnit.None:
                        unit = "";
                        break;
                }

                // Row 3 of each block is scanned across every column, and any cell whose text
                // contains 表 becomes the table number. A trailing 表 is removed first so it is not
                // doubled: 教财综过录2-1表 yields 表    号：教财综过录2-1表.
                for (int j = 0; j < baseColumnCount; j++)
                {
                    Cell cell3 = worksheet[baseRowCount * i + 3, j];
                    if (cell3.Value != null && cell3.Value.ToString().Contains("表"))
                    {
                        string str = datatable.TableIndex.Trim();
                        if (str.EndsWith("表"))
                        {
                            str = str.Substring(0, str.Length - 1);
                        }
                        cell3.Value = string.Format("表    号：{0}表", str);
                        // The cell directly below, in row 4 of the block, is then replaced with
                        // the unit label, but only when its text ends in 元.
                        cell3 = worksheet[baseRowCount * i + 4, j];
                        if (cell3.Value != null)
                        {
                            str = cell3.Value.ToString().Trim();
                            if (str.EndsWith("元"))
                            {
                                cell3.Value = string.Format("单    位：{0}", unit);
                            }
                        }
                    }
                }

                //增加各表用的单位替换
                Action<Cell, string> ddf = (cell, unitName) =>
                {
                    if (string.IsNullOrEmpty(unitName))
                    {
                        return;
                    }

                    if (cell.Value != null)
                    {
                        string str = cell.Value.ToString();
                        cell.Value = str.Replace("千元", unitName);
                    }
                };

                // Only templates whose name starts with z6 get this replacement, in row 5 of the
                // block at columns 9, 16, 21 and 22.
                if (biaohao.ToLower().StartsWith("z6"))
                {
                    ddf(worksheet[baseRowCount * i + 5, 9], unit);
                    ddf(worksheet[baseRowCount * i + 5, 16], unit);
                    ddf(worksheet[baseRowCount * i + 5, 21], unit);
                    ddf(worksheet[baseRowCount * i + 5, 22], unit);
                }

                //增加指标名称
                Cell cell4 = worksheet[baseRowCount * i + 4, 0];
                // Column 0 of row 4 is written after the scan above, so it always ends up holding
                // the indicator, even if the scan had put the unit label there.
                cell4.Value = datatable.Indicator;
            }

            //内容                         
            int priorDataRowCount = 0;
            // Data rows are inserted after block i - 1, and start adds the rows already inserted
            // because each insert shifts all later blocks down. With an 8-row template and tables
            // of 3 and 5 rows, table 0 fills rows 8 to 10, block 1 moves from rows 8–15 to 11–18,
            // and table 1 starts at 16 + 3 = 19.
            for (int i = 1; i <= flNum + 1; i++)
            {
                DataTableEx dataTableEx = tables[i - 1];
                int providerRowCount = dataTableEx.DataTable.Rows.Count;//地区行数
                int start = baseRowCount * i + priorDataRowCount;
                int li = 0;
                worksheet.AddRows(start, providerRowCount);
                priorDataRowCount += providerRowCount;
                //排序号，地区名称
                for (int j = start; j < start + providerRowCount; j++)
                {
                    Row row = worksheet.Rows[j];
                    DataRow dataRow = dataTableEx.DataTable.Rows[li];
                    li++;
                    // Font size is fixed at 14. The font family is taken once per row from the
                    // first cell's resolved family and applied to every cell in that row.
                    double? shuzhi = null;
                    FontFamily family = null;
                    for (int k = 0; k < baseColumnCount; k++)
                    {
                        Cell cell = worksheet[row.Index, k];
                        cell.BorderBottom = _blackline;
                        cell.BorderRight = _blackline;
                        cell.BorderTop = _blackline;
                        cell.BorderLeft = _blackline;
                        cell.VerticalAlignment = CellVerticalAlignment.Center;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                        if (shuzhi == null)
                        {
                            shuzhi = 14;
                        }
                        if (family == null)
                        {
                            family = cell.ActualFontFamily;
                        }
                        cell.FontSize = shuzhi.Value;
                        cell.FontFamily = family;
                        // Column 0 holds the region name, left aligned with no left border. A
                        // DataRow field that has no value returns DBNull rather than null, so this
                        // check passes and SetDQMCCellValue decides what is written.
                        if (k == 0)
                        {
                            string str = "dqmc";
                            object value = dataRow[str];

                            if (value != null)
                            {
                                SetDQMCCellValue(dataRow, cell);
                            }
                            cell.VerticalAlignment = CellVerticalAlignment.Center;
                            cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            cell.BorderBottom = _blackline;
                            cell.BorderTop = _blackline;
                            cell.BorderRight = _blackline;
                            cell.BorderLeft = _noneline;
                            continue;
                        }
                        // The sequence is 1-based within each table and restarts at 1 in every
                        // block.
                        if (k == 1)
                        {
                            //写序号
                            cell.Value = (j - start + 1).ToString();
                            cell.VerticalAlignment = CellVerticalAlignment.Center;
                            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                            cell.BorderBottom = _blackline;
                            cell.BorderTop = _blackline;
                            cell.BorderRight = _blackline;
                            cell.BorderLeft = _blackline;
                            continue;
                        }
                        if (k > 1)
                        {
                            cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                            cell.VerticalAlignment = CellVerticalAlignment.Center;
                            cell.BorderBottom = _blackline;
                            cell.BorderTop = _blackline;
                            cell.BorderRight = _blackline;
                            cell.BorderLeft = _blackline;
                            if (k == flNum + 1)
                            {
                                cell.BorderLeft = _noneline;
                            }
                            // Sheet column k reads data column z followed by k - 1 in two digits:
                            // k = 2 reads z01, and k = 12 reads z11. Sheet columns with no
                            // matching data column are formatted only.
                            string zcol = string.Format("z{0:D2}", k - 1);
                            if (dataTableEx.DataTable.Columns.Contains(zcol))
                            {
                                object obj = dataRow[zcol];
                                if (obj != null)
                                {
                                    double dtValue;
                                    // A failed parse leaves dtValue at 0, so DBNull or non-numeric
                                    // text is written as 0 in every unit except None.
                                    Double.TryParse(obj.ToString(), out dtValue);
                                    // Keeps only the text before the first underscore (z4_a
                                    // becomes z4); the shortened value stays in biaohao for every
                                    // later cell.
                                    biaohao = biaohao.Split('_')[0];
                                    // z5 and z5f tables show values exactly as stored, with no
                                    // unit scaling.
                                    if (biaohao.ToLower() == "z5" || biaohao.ToLower() == "z5f")
                                    {
                                        cell.Value = dtValue;

                                        continue;
                                    }
                                    //新33表 因为投资额和其他列单位不同，需要特殊处理
                                    if (biaohao.ToLower() == "z6" || biaohao.ToLower() == "z6f")
                                    {
                                        // For z6 and z6f, data columns z01 to z07 (sheet columns 2
                                        // to 8) are written unscaled; the remaining columns are
                                        // scaled like any other table.
                                        var index = k - 1;
                                        if (index >= 1 && index <= 7)
                                        {
                                            cell.Value = dtValue;

                                            continue;
                                        }
                                    }


                                    // Yuan truncates toward zero, so 1234.9 becomes 1234. QianYuan
                                    // and WanYuan round to whole numbers, with halves going away
                                    // from zero, so 12,345 yuan is 1 万元. YiYuan keeps two
                                    // decimals. None writes no value at all.
                                    switch (JiSuanUnit_GuoLuBiaoQuery)
                                    {
                                        case JiSuanUnit.None:
                                            break;
                                        case JiSuanUnit.Yuan:
                                            cell.Value = (long)dtValue;
                                            cell.Formatter = new GeneralFormatter("0");
                                            break;
                                        case JiSuanUnit.QianYuan:
                                            cell.Value = (long)Math.Round(dtValue * qianyuan, MidpointRounding.AwayFromZero);
                                            cell.Formatter = new GeneralFormatter("0");
                                            break;
                                        case JiSuanUnit.WanYuan:
                                            cell.Value = (long)Math.Round(dtValue * wanyuan, MidpointRounding.AwayFromZero);
                                            cell.Formatter = new GeneralFormatter("0");
                                            break;
                                        case JiSuanUnit.YiYuan:
                                            cell.Value = Math.Round(dtValue * yiyuan, 2, MidpointRounding.AwayFromZero);
                                            cell.Formatter = new GeneralFormatter("0.00");
                                            break;
                                    }
                                }
                            }
                            continue;
                        }
                    }
                }

            }

            worksheet.ResumeCalcService();
            worksheet.ResumeSpanModelEvent();
        }


        /// <summary>
        /// Writes the row's name into the cell, indented by code depth with the same rules as
        /// GenerateBuChongZiLiao; for example, code 11 gives two spaces, 1101 four, 110101 six, and
        /// 00 none. Nothing is written for an empty name. Nothing is written for an empty code
        /// either, unless the name is 合计, which is then written without indentation. Any exception,
        /// such as a missing dqmc or dqdm column, is swallowed and leaves the cell as it was.
        /// </summary>
        private static void SetDQMCCellValue(DataRow row, Cell curCell)
        {
            if (row == null || curCell == null)
            {
                return;
            }
            try
            {
                string dqmc = row["dqmc"].ToString();
                string dqdm = row["dqdm"].ToString();
                if (string.IsNullOrEmpty(dqmc))
                {
                    return;
                }

                if (string.IsNullOrEmpty(dqdm) && dqmc != "合计")
                {
                    return;
                }
                if (!string.IsNullOrEmpty(dqdm))
                {
                    //省级
                    if (dqdm.Length == 2)
                    {
                        if (dqdm != "00")
                        {
                            dqmc = dqmc.Insert(0, "  ");
                        }
                    }
                    //市级
                    else if (dqdm.EndsWith("0000000") || dqdm.Length == 4)
                    {
                        dqmc = dqmc.Insert(0, "    ");
                    }
                    //区县级
                    else
                    {
                        dqmc = dqmc.Insert(0, "      ");
                    }
                }
                curCell.Value = dqmc;
            }
            catch { }
        }


        /// <summary>
        /// Indents dqmc in place in every row of every table, using the same code-depth rules. The
        /// GemBox fill writes dqmc unchanged, so any indentation it shows has to be in the data
        /// already. Each call adds another layer of spaces. Null tables and rows with an empty name
        /// or code are skipped, and a row that throws is skipped without stopping the rest.
        /// </summary>
        public static void SetDQMCIndentation(List<DataTableEx> dataTableList)
        {
            if (dataTableList == null ||
                dataTableList.Count == 0)
            {
                return;
            }
            try
            {
                foreach (var dteObj in dataTableList)
                {
                    if (dteObj == null ||
                        dteObj.DataTable == null)
                    {
                        continue;
                    }
                    for (int m = 0; m < dteObj.DataTable.Rows.Count; m++)
                    {
                        try
                        {
                            DataRow row = dteObj.DataTable.Rows[m];
                            if (row == null)
                            {
                                continue;
                            }
                            string dqmc = row["dqmc"].ToString();
                            string dqdm = row["dqdm"].ToString();
                            if (string.IsNullOrEmpty(dqmc) ||
                                string.IsNullOrEmpty(dqdm))
                            {
                                continue;
                            }
                            //省级
                            if (dqdm.Length == 2)
                            {
                                if (dqdm != "00")
                                {
                                    dqmc = dqmc.Insert(0, "  ");
                                }
                            }
                            //市级
                            else if (dqdm.EndsWith("0000000") || dqdm.Length == 4)
                            {
                                dqmc = dqmc.Insert(0, "    ");
                            }
                            //区县级
                            else
                            {
                                dqmc = dqmc.Insert(0, "      ");
                            }
                            row["dqmc"] = dqmc;
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds a GemBox ExcelFile and returns null for an empty list or an unknown index. The
        /// template is chosen from the first table's TableIndex exactly as given, while the
        /// caller's biaohao, not the template file name, drives the z5 and z6 handling in
        /// GeneretaData.
        /// </summary>
        internal static ExcelFile GenerateGuoLuTableExcelFile(string biaohao, List<DataTableEx> datatableList, JiSuanUnit jisuanUnit, string[] buchongziliao = null)
        {
            if (datatableList == null || datatableList.Count == 0)
            {
                return null;
            }

            if (string.IsNullOrEmpty(_currentAssemlbyName))
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                string fullname = assembly.FullName;
                string partname = fullname.Split(',')[0];
                _currentAssemlbyName = partname;
            }
            string biaohao1 = null;
            var xslCollection = GetXslCollection();
            string biaoti1 = datatableList[0].Theme1;
            if (biaoti1.Contains("（过录）"))
            {
                biaoti1 = biaoti1.Substring(0, biaoti1.Length - 4);
            }
            string tableIndex = datatableList[0].TableIndex;
            if (xslCollection.ContainsKey(tableIndex))
            {
                biaohao1 = xslCollection[tableIndex];
            }
            if (biaohao1 == null)
            {
                return null;
            }
            string path = string.Format("pack://application:,,,/{0};component/Module/GLBCX/Template/{1}", _currentAssemlbyName, biaohao1);
            var resource = Application.GetResourceStream(new Uri(path, UriKind.Absolute));
            // The template is loaded with the XLS defaults, and the resource stream is closed
            // after the fill.
            var excel = ExcelFile.Load(resource.Stream, LoadOptions.XlsDefault);


            var worksheet = excel.Worksheets[0];

            // The unit comes from the jisuanUnit parameter; this path never reads the static
            // JiSuanUnit_GuoLuBiaoQuery.
            GeneretaData(biaohao, worksheet, datatableList, jisuanUnit);

            // Supplementary text goes one line per row in column 0, starting at the index
            // worksheet.Rows.Count.
            if (buchongziliao != null && buchongziliao.Length > 0)
            {

                int rowIndex = worksheet.Rows.Count;
                foreach (var buchong in buchongziliao)
                {
                    worksheet.Cells[rowIndex, 0].Value = buchong;
                    rowIndex++;
                }
            }
            excel.Protected = true;
            resource.Stream.Close();

            return excel;

        }


        /// <summary>
        /// Works like GenerateGuoLuTableExcelFile, but for the summary variants. _xzhz is removed
        /// from biaohao, and (合计), (中央) and (地方) are removed from TableIndex before the lookup, so
        /// 教财综过录2表(地方) finds 教财综过录2表.
        /// </summary>
        internal static ExcelFile GenerateXZHZGuoLuTableExcelFile(string biaohao, List<DataTableEx> datatableList, JiSuanUnit jisuanUnit, string[] buchongziliao = null)
        {
            if (datatableList == null || datatableList.Count == 0)
            {
                return null;
            }

            // For example, z4_a_xzhz becomes z4_a; GeneretaData later drops any remaining
            // underscore suffix when checking for z5 and z6.
            biaohao = biaohao.Replace("_xzhz", "");

            if (string.IsNullOrEmpty(_currentAssemlbyName))
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                string fullname = assembly.FullName;
                string partname = fullname.Split(',')[0];
                _currentAssemlbyName = partname;
            }
            string biaohao1 = null;
            var xslCollection = GetXslCollection();
            string biaoti1 = datatableList[0].Theme1;
            if (biaoti1.Contains("（过录）"))
            {
                biaoti1 = biaoti1.Substring(0, biaoti1.Length - 4);
            }
            string tableIndex = datatableList[0].TableIndex;


            // Only these half-width bracket forms are removed; a marker written with full-width
            // brackets stays in the key and the lookup fails.
            tableIndex = tableIndex.Replace("(合计)", "");
            tableIndex = tableIndex.Replace("(中央)", "");
            tableIndex = tableIndex.Replace("(地方)", "");

            if (xslCollection.ContainsKey(tableIndex))
            {
                biaohao1 = xslCollection[tableIndex];
            }
            if (biaohao1 == null)
            {
                return null;
            }
            string path = string.Format("pack://application:,,,/{0};component/Module/GLBCX/Template/{1}", _currentAssemlbyName, biaohao1);
            var resource = Application.GetResourceStream(new Uri(path, UriKind.Absolute));
            var excel = ExcelFile.Load(resource.Stream, LoadOptions.XlsDefault);


            var worksheet = excel.Worksheets[0];

            GeneretaData(biaohao, worksheet, datatableList, jisuanUnit);

            if (buchongziliao != null && buchongziliao.Length > 0)
            {

                int rowIndex = worksheet.Rows.Count;
                foreach (var buchong in buchongziliao)
                {
                    worksheet.Cells[rowIndex, 0].Value = buchong;
                    rowIndex++;
                }
            }
            excel.Protected = true;
            resource.Stream.Close();

            return excel;

        }

        /// <summary>
        /// Fills a GemBox worksheet. Every block uses one stride, the template's used rows plus the
        /// first table's row count, because data rows are written into space the stride reserves
        /// rather than inserted. Every table must therefore have as many rows as the first: a table
        /// with fewer makes Rows[li] throw, and one with more has its extra rows left out. With an
        /// 8-row used range and 30 rows per table, the blocks start at rows 0, 38 and 76.
        /// </summary>
        private static void GeneretaData(string biaohao, ExcelWorksheet worksheet,
            List<DataTableEx> tables, JiSuanUnit jisuanUnit)
        {
            if (tables.Count == 0)
                return;
            int flNum = tables.Count - 1; //表个数
            int providerRowCount = tables[0].DataTable.Rows.Count;//地区行数
            int baseColumnCount = worksheet.Columns.Count;
            // rowCount is the height of the used range, LastRowIndex - FirstRowIndex + 1, with
            // cells that carry only formatting counted as used.
            var cellRange = worksheet.GetUsedCellRange(true);
            int rowCount = cellRange.LastRowIndex - cellRange.FirstRowIndex + 1;

            //复制模板，根据数据表个数生成表格，
            for (int i = 1; i <= flNum; i++)
            {
                // The used range is copied to the top-left cell of each later block; the data rows
                // stay empty until the content loop.
                cellRange.CopyTo((rowCount + (providerRowCount)) * i, 0);
            }

            // 封面
            for (int i = 0; i < tables.Count; i++)
            {
                DataTableEx datatable = tables[i];

                // The header offsets 0, 1, 3, 4 and 5 inside each block match the GrapeCity fill,
                // measured from the start of each stride instead of each template height.
                var cell1 = worksheet.Rows[(rowCount + providerRowCount) * i].Cells[0];
                cell1.Value = datatable.Theme1;                

                var cell2 = worksheet.Rows[(rowCount + providerRowCount) * i + 1].Cells[0];
                cell2.Value = datatable.Theme2;

                string unit = string.Empty;
                switch (jisuanUnit)
                {
                    case JiSuanUnit.Yuan:
                        unit = "元";
                        break;
                    case JiSuanUnit.QianYuan:
                        unit = "千元";
                        break;
                    case JiSuanUnit.WanYuan:
                        unit = "万元";
                        break;
                    case JiSuanUnit.YiYuan:
                        unit = "亿元";
                        break;
                    case JiSuanUnit.None:
                        unit = "";
                        break;
                }

                // Performs the same table-number and unit-label replacement as the GrapeCity fill,
                // with the label taken from jisuanUnit.
                for (int j = 0; j < baseColumnCount; j++)
                {
                    var cell3 = worksheet.Rows[(rowCount + providerRowCount) * i + 3].Cells[j];
                    if (cell3.Value != null && cell3.Value.ToString().Contains("表"))
                    {
                        string str = datatable.TableIndex.Trim();
                        if (str.EndsWith("表"))
                        {
                            str = str.Substring(0, str.Length - 1);
                        }
                        cell3.Value = string.Format("表    号：{0}表", str);

                        cell3 = worksheet.Rows[(rowCount + providerRowCount) * i + 4].Cells[j];
                        if (cell3.Value != null)
                        {
                            str = cell3.Value.ToString().Trim();
                            if (str.EndsWith("元"))
                            {
                                cell3.Value = string.Format("单    位：{0}", unit);
                            }
                        }
                    }
                }

                //增加各表用的单位替换
                Action<ExcelCell, string> ddf = (cell, unitName) =>
                {
                    if (string.IsNullOrEmpty(unitName))
                    {
                        return;
                    }

                    if (cell.Value != null)
                    {
                        string str = cell.Value.ToString();
                        cell.Value = str.Replace("千元", unitName);
                    }
                };

                // biaohao is still unsplit here because the underscore split happens only in the
                // content loop, so a name such as z6_x also matches.
                if (biaohao.ToLower().StartsWith("z6"))
                {
                    ddf(worksheet.Rows[(rowCount + providerRowCount) * i + 5].Cells[9], unit);
                    ddf(worksheet.Rows[(rowCount + providerRowCount) * i + 5].Cells[16], unit);
                    ddf(worksheet.Rows[(rowCount + providerRowCount) * i + 5].Cells[21], unit);
                    ddf(worksheet.Rows[(rowCount + providerRowCount) * i + 5].Cells[22], unit);
                }

                //增加指标名称
                var cell4 = worksheet.Rows[(rowCount + providerRowCount) * i + 4].Cells[0];
                cell4.Value = datatable.Indicator;
            }

            //内容                         
            for (int i = 1; i <= flNum + 1; i++)
            {
                DataTableEx datatable = tables[i - 1];
                // Table i - 1's rows start right after the template rows of its block: with the
                // 38-row stride above, table 1 starts at 38 + 8 = 46.
                int start = (rowCount + providerRowCount) * (i - 1) + rowCount;
                int li = 0;
                //排序号，地区名称
                for (int j = start; j < start + providerRowCount; j++)
                {
                    var curerntRow = worksheet.Rows[j];
                    DataRow dataRow = datatable.DataTable.Rows[li];
                    li++;
                    for (int k = 0; k < baseColumnCount; k++)
                    {
                        var cell = curerntRow.Cells[k];

                        // All borders are cleared first, and then each kind of column sets its
                        // own.
                        cell.Style.Borders.SetBorders(MultipleBorders.None, System.Drawing.Color.White, LineStyle.None);
                        cell.Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                        if (k == 0)
                        {
                            string str = "dqmc";
                            object value = dataRow[str];

                            if (value != null)
                            {
                                // The name is written as stored and centered, without the
                                // code-based indentation the GrapeCity fill adds.
                                cell.Value = value.ToString();
                            }
                            cell.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cell.SetBorders(MultipleBorders.Left, System.Drawing.Color.White, LineStyle.None);
                            cell.SetBorders(MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);

                            continue;
                        }


                        if (k == 1)
                        {
                            //写序号
                            cell.Value = (j - start + 1).ToString();
                            // The 1-based sequence restarts in every block and is written as a
                            // string.
                            cell.Style.NumberFormat = CellStyleHelper.IntNumberFormat;
                            cell.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                            cell.SetBorders(MultipleBorders.Left, System.Drawing.Color.Black, LineStyle.Thin);
                            cell.SetBorders(MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);


                            continue;
                        }

                        if (k > 1)
                        {
                            // The unit's number format is set on every value column, even when the
                            // value below is skipped.
                            cell.Style.NumberFormat = CellStyleHelper.GetNumberFormat(jisuanUnit);
                            cell.Style.HorizontalAlignment = HorizontalAlignmentStyle.Right;
                            cell.SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Top | MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Thin);

                            // The last sheet column loses its right border.
                            if (k == baseColumnCount - 1)
                            {
                                cell.SetBorders(MultipleBorders.Right, System.Drawing.Color.White, LineStyle.None);
                            }
                            string zcol = string.Format("z{0:D2}", k - 1);
                            if (datatable.DataTable.Columns.Contains(zcol))
                            {
                                object obj = dataRow[zcol];
                                if (obj != null)
                                {
                                    double dtValue;
                                    Double.TryParse(obj.ToString(), out dtValue);

                                    // A negative value leaves the formatted cell empty; a failed
                                    // parse yields 0, which is not negative and is written.
                                    if (dtValue < 0)
                                    {
                                        continue;
                                    }

                                    biaohao = biaohao.Split('_')[0];
                                    if (biaohao.ToLower() == "z5" || biaohao.ToLower() == "z5f")
                                    {
                                        cell.Value = dtValue;

                                        continue;
                                    }
                                    //新33表 因为投资额和其他列单位不同，需要特殊处理
                                    if (biaohao.ToLower() == "z6" || biaohao.ToLower() == "z6f")
                                    {
                                        var index = k - 1;
                                        if (index >= 1 && index <= 7)
                                        {
                                            cell.Value = dtValue;

                                            continue;
                                        }
                                    }


                                    // QianYuan and WanYuan results are cast to int here, where the
                                    // GrapeCity fill uses long. Yuan truncates toward zero, YiYuan
                                    // keeps two decimals, and None writes no value.
                                    switch (jisuanUnit)
                                    {
                                        case JiSuanUnit.None:
                                            break;
                                        case JiSuanUnit.Yuan:
                                            cell.Value = (long)dtValue;
                                            break;
                                        case JiSuanUnit.QianYuan:
                                            cell.Value = (int)Math.Round(dtValue * qianyuan, MidpointRounding.AwayFromZero);
                                            break;
                                        case JiSuanUnit.WanYuan:
                                            cell.Value = (int)Math.Round(dtValue * wanyuan, MidpointRounding.AwayFromZero);
                                            break;
                                        case JiSuanUnit.YiYuan:
                                            cell.Value = Math.Round(dtValue * yiyuan, 2, MidpointRounding.AwayFromZero);
                                            break;
                                    }
                                }
                            }

                        }

                    }
                }
            }
            // Columns 0 and 1 are auto-fitted with scale factors 1.1 and 1.2, once all names and
            // sequence numbers are in place.
            worksheet.Columns[0].AutoFit(1.1);
            worksheet.Columns[1].AutoFit(1.2);
        }

        /// <summary>
        /// Builds an on-screen spreadsheet for one region code. It reads the table's metadata,
        /// fetches one DataTable per indicator, sets the process-wide unit and delegates to
        /// GenerateGuoLuTable. It returns null when the data-access layer, the metadata or the
        /// indicator list is missing, or when no table is found.
        /// </summary>
        public static GcSpreadSheet GenerateGuoLuBiaoSpreadSheet(string dqdm, string guoLuBiaoTableName, System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelGLBIndicator> glbIndicatorList, IxvoLia.Model.Enums.GuoLuJiBie guoLuJiCi, Beldevo.Model.Enums.QuShuLeiXing quShuLeiXing, Beldevo.Model.Enums.JiSuanUnit danWei)
        {
            GcSpreadSheet spreadSheet = new GcSpreadSheet();
            IDALGlbInfo idlGLbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
            if (idlGLbInfo == null)
            {
                return null;
            }
            var glbInfo = idlGLbInfo.GetGlbInfo(guoLuBiaoTableName);
            if (glbInfo == null)
            {
                return null;
            }
            bool hasBuChongZiLiao = false;
            DataTableEx tableEx = null;
            string enTablename = guoLuBiaoTableName.ToLower();
            List<DataTableEx> dataTableExList = new List<DataTableEx>();
            if (glbIndicatorList == null || glbIndicatorList.Count == 0)
            {
                return null;
            }
            foreach (var tableGLB in glbIndicatorList)
            {
                // Indicator number 0 names no data table; it only marks that supplementary data
                // should be fetched.
                if (tableGLB.xuhao == 0)
                {
                    hasBuChongZiLiao = true;
                    continue;
                }
                // Each table is queried by lowercase table name, region code, indicator number,
                // level and data type; a null result drops that indicator without an error.
                var table = idlGLbInfo.SelectDataTable(enTablename, dqdm, (int)tableGLB.xuhao, (int)guoLuJiCi, (int)quShuLeiXing);
                if (table != null)
                {
                    tableEx = new DataTableEx();
                    tableEx.Indicator = tableGLB.zhibiao;
                    tableEx.DataTable = table;
                    // Every table gets the metadata's ZBBH as its TableIndex, so all of them
                    // resolve to one template.
                    tableEx.TableIndex = glbInfo.ZBBH;
                    tableEx.Theme1 = glbInfo.biaoti1;
                    // Theme2 replaces the other two category words with the selected one: with
                    // DiFang, 合计 and 中央 in biaoti2ex both become 地方. When biaoti2ex is empty,
                    // Theme2 is left unset.
                    if (!string.IsNullOrEmpty(glbInfo.biaoti2ex))
                    {
                        switch (quShuLeiXing)
                        {
                            case Beldevo.Model.Enums.QuShuLeiXing.HeJi:
                                tableEx.Theme2 = glbInfo.biaoti2ex.Replace("地方", "合计");
                                tableEx.Theme2 = tableEx.Theme2.Replace("中央", "合计");
                                break;
                            case Beldevo.Model.Enums.QuShuLeiXing.ZhongYang:
                                tableEx.Theme2 = glbInfo.biaoti2ex.Replace("地方", "中央");
                                tableEx.Theme2 = tableEx.Theme2.Replace("合计", "中央");
                                break;
                            case Beldevo.Model.Enums.QuShuLeiXing.DiFang:
                                tableEx.Theme2 = glbInfo.biaoti2ex.Replace("合计", "地方");
                                tableEx.Theme2 = tableEx.Theme2.Replace("中央", "地方");
                                break;
                        }
                    }

                    dataTableExList.Add(tableEx);
                }
            }
            if (dataTableExList.Count == 0)
            {
                return null;
            }
            // Must be assigned before GenerateGuoLuTable, because the GrapeCity fill reads the
            // unit from this static field; it also stays set for later callers.
            JiSuanUnit_GuoLuBiaoQuery = danWei;
            // Supplementary data is fetched only when an indicator numbered 0 was present;
            // otherwise the null table makes GenerateBuChongZiLiao add nothing.
            DataTable dataTable = hasBuChongZiLiao ? idlGLbInfo.GetBuChongZiLiao(enTablename, dqdm, (int)guoLuJiCi, (int)quShuLeiXing) : null;
            // The control is returned even when GenerateGuoLuTable finds no template for the index
            // and leaves it empty.
            GenerateGuoLuTable(spreadSheet, dataTableExList, dataTable);
            return spreadSheet;
        }
    }
}
