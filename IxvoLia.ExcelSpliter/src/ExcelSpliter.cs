/*
 * Copies cells from a filled source worksheet into template workbooks listed by a split
 * configuration, and saves each filled template as its own xlsx file in saveFolder. Templates load
 * from the current year's report folder. DataCopy moves values and styles, SetPrintOption picks
 * the print layout, and AddFooterHeader adjusts borders, the first column and the footer before
 * each save. When totalPageNumber is 0 or more, each saved file takes the next page number in
 * turn. After every file, the optional tokenHandler gets an ExcelSpliterToken and can set Cancel;
 * the items saved so far are then returned.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IxvoLia.ExcelSpliter
{
    public class ExcelSpliter
    {
        /// <summary>
        /// Records the errors that AddFooterHeader catches instead of rethrowing.
        /// </summary>
        private static ILog log=LogManager.GetLogger(typeof(ExcelSpliter));
        /// <summary>
        /// Runs once before any member of the class is used, so the GemBox license is registered
        /// before the first ExcelFile load or save.
        /// </summary>
        static ExcelSpliter()
        {
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
        }
        /// <summary>
        /// Number of dynamic data rows placed in each output file for RowsNotFixed targets. Further
        /// rows spill into further files.
        /// </summary>
        private static int maxRow = 32;
        private static double autoFixScaling = 1;
        /// <summary>
        /// Read on each use, so template paths follow any change of
        /// UserContext.Instance.CurrentYear between calls.
        /// </summary>
        private static int year
        {
            get
            {
                return UserContext.Instance.CurrentYear;
            }
        }
        public void Split(string name, ExcelFile file)
        {
        }
        /// <summary>
        /// Returns an empty list for a null workbook. Otherwise the workbook is written to
        /// "{sign}-BeforeSplit.xlsx" in saveFolder and loaded again from that file, and only its
        /// first worksheet is split. The caller's ExcelFile instance is not read after the save.
        /// </summary>
        public static List<ExcelAfterSplitItem> Split(string saveFolder, string sign, ModelSpliterItem configItem,ExcelFile ef, int totalPageNumber = -1, DateTime? printTime = null, Action<ExcelSpliterToken> tokenHandler = null)
        {
            if (ef == null)
            {
                return new List<ExcelAfterSplitItem>();
            }

            string beforeSplitPath = Path.Combine(saveFolder, string.Format("{0}-BeforeSplit.xlsx", sign));
            ef.Save(beforeSplitPath);
            System.Diagnostics.Trace.WriteLine("before split template path:" + beforeSplitPath);
            ef = ExcelFile.Load(beforeSplitPath);
           return Split(saveFolder, sign, configItem, ef.Worksheets[0],totalPageNumber,printTime,tokenHandler);
        }
        /// <summary>
        /// Splits one unit's workbook of the base-table print as Split does; the files carry the
        /// unit code, so the units of one table do not overwrite each other. Name stays the sign.
        /// </summary>
        public static List<ExcelAfterSplitItem> SplitJBPrint(string dwdm, string saveFolder, string sign, ModelSpliterItem configItem, ExcelFile ef, int totalPageNumber = -1, DateTime? printTime = null, Action<ExcelSpliterToken> tokenHandler = null)
        {
            // Example: sign "T" and dwdm "07" make the inner sign "T_07". For a RowsNotFixed
            // target named A, the first block is saved as "{year}_T_07_A_0.xlsx" with FileName
            // "T_07_A_0".
            List<ExcelAfterSplitItem> items = Split(saveFolder, string.Format("{0}_{1}", sign, dwdm), configItem, ef, totalPageNumber, printTime, tokenHandler);
            items.ForEach(item => item.Name = sign);
            return items;
        }
        /// <summary>
        /// Saves every target template without copying any data. Each file is named
        /// "{year}_{sign}_{target}.xlsx", and print options and a footer are applied before the
        /// save.
        /// </summary>
        public static List<ExcelAfterSplitItem> SplitEmpty(string saveFolder, string sign, ModelSpliterItem configItem,  int totalPageNumber = -1, DateTime? printTime = null, Action<ExcelSpliterToken> tokenHandler = null)
        {
             List<ExcelAfterSplitItem> firstItems = new List<ExcelAfterSplitItem>();
            int startPage = 0;
            if (totalPageNumber >= 0)
            {
                startPage += totalPageNumber;
            }
            else
            {
                startPage = -1;
            }

            for (int i = 0; i < configItem.Targets.Count; i++)
            {

                ModelSpliterTarget target = configItem.Targets[i];
                ExcelFile efTarget = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder, year), target.ExcelPath));

                ExcelWorksheet targetWorkSheet = efTarget.Worksheets[0];


                //第一次的文件名不带索引
                string targetName = string.Format("{0}_{1}", sign, target.Name);
                ExcelAfterSplitItem item = new ExcelAfterSplitItem { Name = sign, FileName = targetName, FilePath = Path.Combine(saveFolder, string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, targetName)) };
                firstItems.Add(item);

                SetPrintOption(targetWorkSheet);

                AddFooterHeader(targetWorkSheet, startPage, printTime);

                efTarget.Save(item.FilePath);

                ExcelSpliterToken token = new ExcelSpliterToken();
                token.Item = item;
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        // The item just saved stays in the returned list, and later targets are
                        // not processed.
                        break;
                    }

                }
            }
            return firstItems;

        }
        /// <summary>
        /// startPage and needPrintPageNumber are set once and carried across all targets, so page
        /// numbers continue from one target to the next. A negative totalPageNumber gives -1, which
        /// AddFooterHeader treats as no page number.
        /// </summary>
        public static List<ExcelAfterSplitItem> Split(string saveFolder, string sign, ModelSpliterItem configItem, ExcelWorksheet sourceWorksheet, int totalPageNumber = -1, DateTime? printTime = null, Action<ExcelSpliterToken> tokenHandler = null)
        {
            List<ExcelAfterSplitItem> firstItems = new List<ExcelAfterSplitItem>();
            bool needPrintPageNumber = false;
            int startPage = 0;
            if (totalPageNumber >= 0)
            {
                startPage += totalPageNumber;
                needPrintPageNumber = true;
            }
            else
            {
                startPage = -1;
                needPrintPageNumber = false;
            }

            // Each target is handled by configItem.Option, which is the same for all targets.
            // Options other than RowsNotFixed and RowsFixed produce no file.
            for (int i = 0; i < configItem.Targets.Count; i++)
            {

                ModelSpliterTarget target = configItem.Targets[i];
                var itemOption = configItem.Option;
                switch (itemOption)
                {
                    //加载多次来处理动态行
                    case Model.SpliterItemOption.RowsNotFixed:
                        // Cell and Range copies are repeated in every block file, while Rows
                        // copies supply the rows that differ per block.
                        List<Model.ModelSpliterDataCopy> dataSingle = target.DataCopies.FindAll(itor => itor.Option == Model.SpliterDataCopyOption.Cell || itor.Option == Model.SpliterDataCopyOption.Range);
                        List<Model.ModelSpliterDataCopy> dataRow = target.DataCopies.FindAll(itor => itor.Option == Model.SpliterDataCopyOption.Rows);
                        // The source row of the first Rows copy marks where dynamic data begins.
                        // First() throws if the target has no Rows copy.
                        int rowStart = dataRow.First().FromRange.RowIndex;
                        // LastRowIndex is zero-based, so adding 1 gives the number of rows from
                        // row 0 through the last used row.
                        int totalRow = sourceWorksheet.GetUsedCellRange(true).LastRowIndex + 1;
                        int totalDynaRow = totalRow - rowStart;
                        // Ceiling division by maxRow. Example: rowStart 5 and last used row index
                        // 74 give totalRow 75 and totalDynaRow 70, so count is 2 + 1 = 3. When
                        // totalRow equals rowStart, count is 0 and the branch further down writes
                        // one file with no dynamic rows.
                        int count = (totalDynaRow) / maxRow + ((totalDynaRow) % maxRow == 0 ? 0 : 1);

                        for (int j = 0; j < count; j++)
                        {
                            // Continuing the example, the blocks start at source rows 5, 37 and 69
                            // and copy 32, 32 and 6 rows. The last block is cut short at totalRow.
                            int rowOffset = j * maxRow + rowStart;
                            int rowCount = Math.Min(maxRow, totalRow - rowOffset);
                            // The template is loaded fresh for each block, so rows written for an
                            // earlier block do not carry over.
                            ExcelFile efTarget = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder,year), target.ExcelPath));

                            ExcelWorksheet targetWorkSheet = efTarget.Worksheets[0];

                            // Rows copies get the block's source offset and length, and DataCopy
                            // writes them starting at the copy's own target row.
                            foreach (Model.ModelSpliterDataCopy itemRow in dataRow)
                            {
                                DataCopy(itemRow, sourceWorksheet, targetWorkSheet, rowOffset, rowCount);
                            }
                            foreach (Model.ModelSpliterDataCopy itemSingle in dataSingle)
                            {
                                DataCopy(itemSingle, sourceWorksheet, targetWorkSheet);
                            }
                            targetWorkSheet.CalculateMaxUsedColumns();

                            // The block index j is appended, so the blocks of one target get
                            // distinct files: "{sign}_{target}_0", "_1", and so on.
                            string targetName = string.Format("{0}_{1}_{2}", sign, target.Name, j);
                            ExcelAfterSplitItem item = new ExcelAfterSplitItem { Name = sign, FileName = targetName, FilePath = Path.Combine(saveFolder, string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, targetName)) };
                            firstItems.Add(item);


                            SetPrintOption(targetWorkSheet);

                            AddFooterHeader(targetWorkSheet, startPage, printTime);

                            efTarget.Save(item.FilePath);
                            // The counter advances only when page numbers were requested;
                            // otherwise startPage stays -1.
                            if (needPrintPageNumber)
                            {
                                startPage++;
                            }

                            ExcelSpliterToken token = new ExcelSpliterToken();
                            token.Item = item;
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                                if (token.Cancel)
                                {
                                    // Cancel stops this block loop and the remaining targets.
                                    return firstItems;
                                }

                            }
                        }
                        // With no dynamic rows, the template is saved once, with no index in its
                        // name, holding only the Cell and Range copies.
                        if (count == 0)
                        {//比如正文表格后面的注号
                            //第一次的文件名不带索引
                            string targetName = string.Format("{0}_{1}", sign, target.Name);
                            ExcelAfterSplitItem item = new ExcelAfterSplitItem { Name = sign, FileName = targetName, FilePath = Path.Combine(saveFolder, string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, targetName)) };
                            firstItems.Add(item);
                            ExcelFile efTarget = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder,year), target.ExcelPath));

                            ExcelWorksheet targetWorkSheet = efTarget.Worksheets[0];
                            foreach (Model.ModelSpliterDataCopy itemRow in dataSingle)
                            {
                                DataCopy(itemRow, sourceWorksheet, targetWorkSheet);
                            }
                            SetPrintOption(targetWorkSheet);

                            AddFooterHeader(targetWorkSheet, startPage, printTime);

                            efTarget.Save(item.FilePath);
                            if (needPrintPageNumber)
                            {
                                startPage++;
                            }

                            ExcelSpliterToken token = new ExcelSpliterToken();
                            token.Item = item;
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                                if (token.Cancel)
                                {
                                    // Cancelling here also stops later targets.
                                    return firstItems;
                                }

                            }
                        }
                        // continue moves straight to the next target, leaving the switch as break
                        // would.
                        continue;
                    case Model.SpliterItemOption.RowsFixed:
                        {
                            // RowsFixed writes exactly one file per target, filled only from its
                            // Cell and Range copies. Rows copies are not used here.
                            ExcelFile efTarget = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder,year), target.ExcelPath));
                            ExcelWorksheet targetWorkSheet = efTarget.Worksheets[0];

                            foreach (Model.ModelSpliterDataCopy item in target.DataCopies.FindAll(itor => itor.Option == Model.SpliterDataCopyOption.Cell || itor.Option == Model.SpliterDataCopyOption.Range))
                            {
                                DataCopy(item, sourceWorksheet, targetWorkSheet);
                            }

                            //第一次的文件名不带索引
                            string targetName = string.Format("{0}_{1}", sign, target.Name);
                            ExcelAfterSplitItem item2 = new ExcelAfterSplitItem { Name = sign, FileName = targetName, FilePath = Path.Combine(saveFolder, string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, targetName)) };
                            firstItems.Add(item2);


                            SetPrintOption(targetWorkSheet);

                            AddFooterHeader(targetWorkSheet,startPage, printTime);

                            efTarget.Save(item2.FilePath);
                            if (needPrintPageNumber)
                            {
                                startPage++;
                            }
                            ExcelSpliterToken token = new ExcelSpliterToken();
                            token.Item = item2;
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                                if (token.Cancel)
                                {
                                    // Cancelling here also stops later targets.
                                    return firstItems;
                                }

                            }
                        }
                        break;
                }

            }
            return firstItems;

        }
        /// <summary>
        /// Copies one configured mapping from source to target. Cell copies a single value, and
        /// Range copies a RowCount by ColumnCount block. Rows copies rowCount rows starting at
        /// source row rowIndex instead of FromRange.RowIndex, since the caller has already folded
        /// that row into rowIndex. With the default rowCount of 0, a Rows copy writes nothing.
        /// </summary>
        private static void DataCopy(Model.ModelSpliterDataCopy dataCopy, ExcelWorksheet sourceWorkSheet, ExcelWorksheet targetWorkSheet, int rowIndex = 0, int rowCount = 0)
        {
            switch (dataCopy.Option)
            {
                case Model.SpliterDataCopyOption.Cell:
                    ExcelCell sourceCell = sourceWorkSheet.Cells[dataCopy.FromRange.RowIndex, dataCopy.FromRange.ColumnIndex];
                    ExcelCell targetCell = targetWorkSheet.Cells[dataCopy.ToRange.RowIndex, dataCopy.ToRange.ColumnIndex];

                    targetCell.Value = sourceCell.Value;
                    // The number format is carried over only when the source has one, so a format
                    // already set in the template stays for cells without one.
                    if (!string.IsNullOrEmpty(sourceCell.Style.NumberFormat))
                    {
                        targetCell.Style.NumberFormat = sourceCell.Style.NumberFormat;
                    }
                    break;
                case Model.SpliterDataCopyOption.Range:
                    for (int i = 0; i < dataCopy.RowCount; i++)
                    {
                        for (int j = 0; j < dataCopy.ColumnCount; j++)
                        {
                            ExcelCell sourceCell2 = sourceWorkSheet.Cells[dataCopy.FromRange.RowIndex + i, dataCopy.FromRange.ColumnIndex + j];
                            ExcelCell targetCell2 = targetWorkSheet.Cells[dataCopy.ToRange.RowIndex + i, dataCopy.ToRange.ColumnIndex + j];

                            targetCell2.Value = sourceCell2.Value;
                            if (!string.IsNullOrEmpty(sourceCell2.Style.NumberFormat))
                            {
                                targetCell2.Style.NumberFormat = sourceCell2.Style.NumberFormat;
                            }
                            // The whole source style is applied as well, so copied ranges take the
                            // source's borders, fonts and format rather than the template's.
                            targetCell2.Style = sourceCell2.Style;
                        }
                    }
                    break;
                case Model.SpliterDataCopyOption.Rows:
                    switch (dataCopy.RowsMergeOption)
                    {
                        case Model.SpliterDataCopyRowsMergeOption.NoMerge:
                        // Both merge options are copied the same way, cell by cell. Any other
                        // option copies nothing.
                        case Model.SpliterDataCopyRowsMergeOption.HasMerge:
                            for (int i = 0; i < rowCount; i++)
                            {
                                for (int j = 0; j < dataCopy.ColumnCount; j++)
                                {
                                    // Source rows come from rowIndex + i, while target rows
                                    // restart at ToRange.RowIndex for every block.
                                    ExcelCell sourceCell2 = sourceWorkSheet.Cells[rowIndex + i, dataCopy.FromRange.ColumnIndex + j];
                                    ExcelCell targetCell2 = targetWorkSheet.Cells[dataCopy.ToRange.RowIndex + i, dataCopy.ToRange.ColumnIndex + j];

                                    targetCell2.Value = sourceCell2.Value;
                                    if (!string.IsNullOrEmpty(sourceCell2.Style.NumberFormat))
                                    {
                                        targetCell2.Style.NumberFormat = sourceCell2.Style.NumberFormat;
                                    }
                                    targetCell2.Style = sourceCell2.Style;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Prepares a filled sheet for printing: it clears right borders in the last used column,
        /// widens column 0 to fit, and writes the footer. totalPageNumber here is this file's page
        /// number. A value of 0 or more enables the footer, but the page label appears only when it
        /// is above 0. The border and width steps log their errors and carry on.
        /// </summary>
        public static void AddFooterHeader(ExcelWorksheet targetWorkSheet, int totalPageNumber = -1, DateTime? printTime = null)
        {
            #region 最后一列开口
            try
            {
                CellRange cellRange = targetWorkSheet.GetUsedCellRange(true);
                // Removes the right border of each cell in the last used column, from row 0 to the
                // last used row.
                for (int i = 0; i <= cellRange.LastRowIndex; i++)
                {
                    CellBorders borders = targetWorkSheet.Cells[i, cellRange.LastColumnIndex].Style.Borders;
                    if (borders[IndividualBorder.Right].LineStyle != LineStyle.None)
                    {
                        borders[IndividualBorder.Right].LineStyle = LineStyle.None;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("设置最后一列右边框开口错误", ex);
            }
            #endregion
            #region 第一列自适应
            try
            {
                // Runs only when the used range spans at least two columns.
                if (targetWorkSheet.GetUsedCellRange(true).LastColumnIndex >= 1)
                {
                    int w = targetWorkSheet.Columns[0].Width;
                    targetWorkSheet.Columns[0].AutoFit();
                    // AutoFit may narrow the column; the earlier width is then restored, so the
                    // column can only grow.
                    if (targetWorkSheet.Columns[0].Width < w)
                    {
                        targetWorkSheet.Columns[0].Width = w;
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error("自动设置列宽错误", ex);
            }
            #endregion
            // The centre of the default footer is emptied on every call, even when nothing else is
            // written.
            targetWorkSheet.HeadersFooters.DefaultPage.Footer.CenterSection.Content = string.Empty;

            // A print time counts only when it is set and is neither DateTime.MinValue nor
            // DateTime.MaxValue.
            if (totalPageNumber >= 0 || (printTime != null && printTime != DateTime.MaxValue && printTime != DateTime.MinValue))
            {
                var footerFont = new ExcelFont();
                footerFont.Size = 1;
                footerFont.Weight = 100;
                var headerFooter = targetWorkSheet.HeadersFooters;

                if (printTime != null && printTime != DateTime.MaxValue && printTime != DateTime.MinValue)
                {
                    // The left footer shows the print time in 24-hour "yyyy-MM-dd HH:mm:ss" form.
                    headerFooter.FirstPage.Footer.LeftSection.Append(printTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (totalPageNumber > 0)
                {
                    // The right footer shows the page label; for example, 3 gives "第3页".
                    headerFooter.FirstPage.Footer.RightSection.Append(string.Format("第{0}页", totalPageNumber));
                }
                // The first-page footer is also used for all other pages.
                headerFooter.DefaultPage.Footer = headerFooter.FirstPage.Footer;
            }
        }
        #region 打印配置

        /// <summary>
        /// Sets zoom to 100 and picks the print layout by the template's sheet name. Names starting
        /// with J (any case) use the vertical configuration, except those starting with J1_3_,
        /// J1_3F1 or J2_3_. Those names, like all others, use the horizontal one.
        /// </summary>
        public static void SetPrintOption(ExcelWorksheet ws)
        {
            ws.ViewOptions.Zoom = 100;

            if (ws.Name.StartsWith("J", StringComparison.OrdinalIgnoreCase) &&
                !ws.Name.StartsWith("J1_3_", StringComparison.OrdinalIgnoreCase) && !ws.Name.StartsWith("J1_3F1", StringComparison.OrdinalIgnoreCase) && !ws.Name.StartsWith("J2_3_", StringComparison.OrdinalIgnoreCase))
            {
                PrinterHelper.SetPrintConfig(PrintConfigManager.VerticalPrintConfig, ws);
            }
            else
            {
                PrinterHelper.SetPrintConfig(PrintConfigManager.HorizontalPrintConfig, ws);
            }
        }

       
    }
    #endregion
}
