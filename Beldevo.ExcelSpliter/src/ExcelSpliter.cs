/*
 * Fills copies of Excel template workbooks with data from a source worksheet, as a configuration
 * item directs, and saves each filled copy as its own .xlsx file in a folder. The workbook
 * overload first saves the whole input as "{sign}-BeforeSplit.xlsx" and then passes its active
 * sheet to the worksheet overload. That overload handles each target in one of two ways.
 * RowsNotFixed pages the source rows into chunks of maxRow, with one template copy per chunk.
 * RowsFixed makes one template copy per target and copies only cells and ranges into it.
 * SplitEmpty saves unfilled templates. Every output gets the same print options and an optional
 * footer, and after each save the optional handler gets a token whose Cancel flag stops any
 * further output.
 */
using Beldevo.ExcelSpliter.Model;
using GemBox.Spreadsheet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Beldevo.ExcelSpliter
{
    public class ExcelSpliter
    {

        private static int year = 2015;


        /// <summary>
        /// Runs once before the class is first used, so the license is set before any load or save
        /// below.
        /// </summary>
        static ExcelSpliter()
        {
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
        }

        /// <summary>
        /// Number of source rows copied into each output file in RowsNotFixed mode.
        /// </summary>
        private static int maxRow = 30;
        private static double autoFixScaling=1;
         
        public void Split(string name, ExcelFile file)
        {

        }

        /// <summary>
        /// A null workbook gives an empty list and writes nothing, not even the BeforeSplit copy.
        /// </summary>
        public static List<ExcelAfterSplitItem> Split(string saveFolder,  string sign, ModelSpliterItem configItem, ExcelFile ef,int totalPageNumber = -1, DateTime? printTime = null, Action<ExcelSpliterToken> tokenHandler = null)
        {
            if (ef == null) {
                return new List<ExcelAfterSplitItem>();
            }

            ef.Save(Path.Combine(saveFolder, string.Format("{0}-BeforeSplit.xlsx", sign)), SaveOptions.XlsxDefault);

            return Split(saveFolder, sign, configItem, ef.Worksheets.ActiveWorksheet, totalPageNumber, printTime,tokenHandler);      
        }

        /// <summary>
        /// Writes one unfilled template per target, with only print options and footer applied,
        /// named "{sign}_{targetName}.xlsx".
        /// </summary>
        public static List<ExcelAfterSplitItem> SplitEmpty(string saveFolder, string sign, ModelSpliterItem configItem, int totalPageNumber = -1, DateTime? printTime = null, Action<ExcelSpliterToken> tokenHandler = null)
        {
            var files = new List<ExcelAfterSplitItem>();
            int currentPageNumber = 0;
            // A negative starting number becomes -1, which keeps the page label out of the footer.
            // This method never advances the number, so every target gets the same starting
            // number.
            if (totalPageNumber >= 0)
            {
                currentPageNumber += totalPageNumber;
            }
            else
            {
                currentPageNumber = -1;
            }


            for (int j = 0; j < configItem.Targets.Count; j++)
            {
                var targetItem = configItem.Targets[j];
                // Templates load from the ExcelSpliterConfigReader folder pattern with the year
                // filled in, plus the target's relative ExcelPath.
                var targetExcl = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder, year), targetItem.ExcelPath));
                var targetWs = targetExcl.Worksheets[0];

                var childSaveFileName = string.Format("{0}_{1}", sign, targetItem.Name);
                var item = new ExcelAfterSplitItem()
                {
                    Name = sign,
                    FileName = childSaveFileName,
                    FilePath = Path.Combine(saveFolder, string.Format("{0}.xlsx", childSaveFileName))
                };
                files.Add(item);

                SetPrintOption(targetWs);
                AddFooterHeader(targetWs, currentPageNumber, printTime);

                targetExcl.Save(item.FilePath, SaveOptions.XlsxDefault);

                var token = new ExcelSpliterToken();
                token.Item = item;
                if (tokenHandler != null)
                {
                    tokenHandler(token);

                    // Stops before the remaining targets; the file just saved stays in the
                    // returned list.
                    if (token.Cancel)
                    {
                        break;
                    }
                }
            }

            return files;
        }

        /// <summary>
        /// Returns the saved items in the order they were written. With a starting number given,
        /// each output's footer carries one more than the one before, counting across pages and
        /// targets.
        /// </summary>
        public static List<ExcelAfterSplitItem> Split(string saveFolder, string sign, ModelSpliterItem configItem, ExcelWorksheet sourceWorksheet, int totalPageNumber = -1, DateTime? printTime = null, Action<ExcelSpliterToken> tokenHandler = null)
        {
            var files = new List<ExcelAfterSplitItem>();

            // The counter advances only when a starting number is given; otherwise it stays -1 and
            // footers show no page number.
            bool needCacPageNumber = false;
            int currentPageNumber = 0;
            if (totalPageNumber >= 0)
            {
                currentPageNumber += totalPageNumber;
                needCacPageNumber = true;
            }
            else
            {
                currentPageNumber = -1;
                needCacPageNumber = false;
            }

            for (var j = 0; j < configItem.Targets.Count; j++)
            {    
                var targetItem = configItem.Targets[j];       

                switch (configItem.Option)
                {
                    case SpliterItemOption.RowsNotFixed:
                        // Cell and range copies are applied again on every page, so each page
                        // repeats the same fixed cells.
                        var dataCopys = targetItem.DataCopies.FindAll(itor => itor.Option == SpliterDataCopyOption.Cell || itor.Option == SpliterDataCopyOption.Range);
                        var rows = targetItem.DataCopies.FindAll(itor => itor.Option == SpliterDataCopyOption.Rows);

                        // The first Rows copy fixes where the paged data begins. A RowsNotFixed
                        // target needs at least one Rows copy, because First() throws when there
                        // is none.
                        var startRow = rows.First().FromRange.RowIndex;
                        var cellRange = sourceWorksheet.GetUsedCellRange(true);
                        var totalRow = cellRange.LastRowIndex + 1;
                        // Rows from startRow through the last used row. For example, startRow 5
                        // with last used index 69 gives totalRow 70 and usedRow 65.
                        var usedRow = totalRow - startRow;

                        // Ceiling division. With usedRow 65, 65/30 = 2 and the remainder 5 adds
                        // one page, so there are 3 pages. With usedRow 0 the count is 0, and the
                        // branch below runs instead.
                        var pageCount = usedRow / maxRow + (usedRow % maxRow == 0 ? 0 : 1);

                        for (int i = 0; i < pageCount; i++)
                        {
                            var start = i * maxRow + startRow;
                            // end is a row count, not an index. On page i = 2 of the example,
                            // start = 65 and end = min(30, 70 - 65) = 5, which is the final
                            // partial page.
                            var end = Math.Min(maxRow, totalRow - start);

                            // A fresh template copy for each page, so rows from earlier pages
                            // never carry over.
                            var targetExcl = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder, year), targetItem.ExcelPath));
                            var targetWs = targetExcl.Worksheets[0];

                            foreach (var itor in rows)
                            {
                                // Source rows start at the page offset, but they are written at
                                // the Rows copy's ToRange row in the template.
                                DataCopy(itor, sourceWorksheet, targetWs, start, end);

                            }


                            foreach (var itor in dataCopys)
                            {
                                // Cell and range copies take their positions from the rule itself
                                // and ignore the row arguments.
                                DataCopy(itor, sourceWorksheet, targetWs, 0, 0);
                            }

                            targetWs.CalculateMaxUsedColumns();

                            // The page index is added to the name, giving "{sign}_{target}_0",
                            // "_1" and so on.
                            var childSaveFileName = string.Format("{0}_{1}_{2}", sign, targetItem.Name, i);
                            var item = new ExcelAfterSplitItem()
                            {
                                Name = sign,
                                FileName = childSaveFileName,                           
                                FilePath = Path.Combine(saveFolder, string.Format("{0}.xlsx",childSaveFileName))
                            };
                            files.Add(item);

                            SetPrintOption(targetWs);
                            // The footer gets the number before it is incremented, so the first
                            // output shows the starting number itself.
                            AddFooterHeader(targetWs, currentPageNumber, printTime);

                            targetExcl.Save(item.FilePath, SaveOptions.XlsxDefault);

                            if (needCacPageNumber)
                            {
                                currentPageNumber++;
                            }

                            var token = new ExcelSpliterToken();
                            token.Item = item;
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);

                                // Returns at once, so the remaining pages and targets are skipped.
                                if (token.Cancel)
                                {
                                    // Cancel stops paging and the later targets.
                                    return files;
                                }
                            }
                        }

                        // With no data rows, one unfilled template is still saved, without the
                        // page suffix.
                        if (pageCount == 0)
                        {
                            var childSaveFileName = string.Format("{0}_{1}", sign, targetItem.Name);
                            var item = new ExcelAfterSplitItem()
                            {
                                Name = sign,
                                FileName = childSaveFileName,
                                FilePath = Path.Combine(saveFolder, string.Format("{0}.xlsx", childSaveFileName))
                            };
                            files.Add(item);

                            var targetExcl = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder, year), targetItem.ExcelPath));
                            var targetWs = targetExcl.Worksheets[0];

                            SetPrintOption(targetWs);
                            AddFooterHeader(targetWs, currentPageNumber, printTime);

                            targetExcl.Save(item.FilePath, SaveOptions.XlsxDefault);

                            if (needCacPageNumber)
                            {
                                currentPageNumber++;
                            }

                            var token = new ExcelSpliterToken();
                            token.Item = item;
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                                if (token.Cancel)
                                {
                                    return files;
                                }
                            }
                        }

                        break;
                    // One output per target with no paging; Rows copies are not applied in this
                    // mode.
                    case SpliterItemOption.RowsFixed:
                        var targetExcl1 = ExcelFile.Load(Path.Combine(string.Format(ExcelSpliterConfigReader.ConfigXMLFolder, year), targetItem.ExcelPath));
                        var targetWs1 = targetExcl1.Worksheets[0];

                        var dataCopys2 = targetItem.DataCopies.FindAll(itor => itor.Option == SpliterDataCopyOption.Cell || itor.Option == SpliterDataCopyOption.Range);
                        foreach (var itor in dataCopys2)
                        {
                            // Relies on the default row arguments of 0, which Cell and Range
                            // copies ignore.
                            DataCopy(itor, sourceWorksheet, targetWs1);
                        }
                       
                        var childSaveFileName1 =  string.Format("{0}_{1}", sign, targetItem.Name);
                        var item1 = new ExcelAfterSplitItem()
                        {
                            Name = sign,
                            FileName = childSaveFileName1,
                            FilePath = Path.Combine(saveFolder, string.Format("{0}.xlsx", childSaveFileName1))
                        };
                        files.Add(item1);

                        SetPrintOption(targetWs1);
                        AddFooterHeader(targetWs1, currentPageNumber, printTime);

                        targetExcl1.Save(item1.FilePath, SaveOptions.XlsxDefault);

                        if (needCacPageNumber)
                        {
                            currentPageNumber++;
                        }

                        var token1 = new ExcelSpliterToken();
                        token1.Item = item1;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token1);
                            if (token1.Cancel)
                            {
                                // Cancelling here also stops later targets.
                                return files;
                            }
                        }
                        break;

                }

            }

            return files;
        }

        /// <summary>
        /// Cell copies one value. Range copies a RowCount × ColumnCount block from FromRange to the
        /// same offsets at ToRange. Rows copies rowCount rows starting at source row rowIndex,
        /// ColumnCount wide, into rows starting at ToRange.
        /// </summary>
        private static void DataCopy(ModelSpliterDataCopy dataCopy, ExcelWorksheet sourceWorkSheet, ExcelWorksheet targetWorkSheet,int rowIndex=0,int rowCount=0)
        {
            switch (dataCopy.Option)
            {
                case SpliterDataCopyOption.Cell:
                    var sourceC = sourceWorkSheet.Cells[dataCopy.FromRange.RowIndex, dataCopy.FromRange.ColumnIndex];
                    var targetC = targetWorkSheet.Cells[dataCopy.ToRange.RowIndex, dataCopy.ToRange.ColumnIndex];
                 
                    targetC.Value = sourceC.Value;
                    // An empty source format is skipped, so the template cell keeps its own number
                    // format.
                    if (!string.IsNullOrEmpty(sourceC.Style.NumberFormat))
                    {
                        targetC.Style.NumberFormat = sourceC.Style.NumberFormat;
                    }
                    break;
                case SpliterDataCopyOption.Range:
                    for (var i = 0; i < dataCopy.RowCount; i++)
                    {
                        for (var j = 0; j < dataCopy.ColumnCount; j++)
                        {
                            var sc = sourceWorkSheet.Cells[dataCopy.FromRange.RowIndex + i, dataCopy.FromRange.ColumnIndex + j];
                            var tc = targetWorkSheet.Cells[dataCopy.ToRange.RowIndex + i, dataCopy.ToRange.ColumnIndex + j];
                       
                            tc.Value = sc.Value;
                            if (!string.IsNullOrEmpty(sc.Style.NumberFormat))
                            {
                                tc.Style.NumberFormat = sc.Style.NumberFormat;
                            }
                        }
                    }
                    break;
                // Here the block height comes from the caller's rowCount, not from the rule's
                // RowCount.
                case SpliterDataCopyOption.Rows:
                    switch (dataCopy.RowsMergeOption)
                    {
                        // Both merge options are handled the same way; any other value copies
                        // nothing.
                        case SpliterDataCopyRowsMergeOption.NoMerge:
                        case SpliterDataCopyRowsMergeOption.HasMerge:
                            {
                                for (var i = 0; i < rowCount; i++)
                                {
                                    for (var j = 0; j < dataCopy.ColumnCount; j++)
                                    {
                                        var sc = sourceWorkSheet.Cells[rowIndex + i, dataCopy.FromRange.ColumnIndex + j];
                                        var tc = targetWorkSheet.Cells[dataCopy.ToRange.RowIndex + i, dataCopy.ToRange.ColumnIndex + j];

                                        tc.Value = sc.Value;
                                        if (!string.IsNullOrEmpty(sc.Style.NumberFormat))
                                        {
                                            tc.Style.NumberFormat = sc.Style.NumberFormat;
                                        }
                                        // The whole source style is copied as well, so the target
                                        // cell takes the source's formatting instead of the
                                        // template's.
                                        tc.Style = sc.Style;
                                    }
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
        /// Does nothing when the template has no header/footer setup. Otherwise it clears the
        /// default center footer, then writes the print time at the left and the page number at the
        /// right when either is usable.
        /// </summary>
        public static void AddFooterHeader( ExcelWorksheet targetWorkSheet, int totalPageNumber = -1, DateTime? printTime = null)
        {

            if (!targetWorkSheet.HasHeadersFooters)
            {
                return;
            }

            targetWorkSheet.HeadersFooters.DefaultPage.Footer.CenterSection.Content = string.Empty;

            // A time equal to DateTime.MinValue or MaxValue alone counts as "no time"; a page
            // number of 0 or more is enough to enter the block.
            if (
                totalPageNumber >= 0
                || (printTime != null &&( printTime.Value != DateTime.MaxValue && 
                printTime.Value != DateTime.MinValue))
                )
            {

                // A very small, light font keeps the footer text unobtrusive.
                var f = new ExcelFont()
                {
                    Size = 3,
                    Weight = 300
                };

                var hf = targetWorkSheet.HeadersFooters;
                // Only null is checked here, so a Min or Max time is still printed when a page
                // number let the block run. hh is the 12-hour clock, with no AM/PM marker.
                if (printTime != null)
                {
                    hf.FirstPage.Footer.LeftSection.Append(printTime.Value.ToString("yyyy-MM-dd hh:mm:ss"), f);
                }

                if (totalPageNumber >= 0)
                {
                    // Puts the page number inside a Chinese page label.
                    hf.FirstPage.Footer.RightSection.Append(string.Format("第{0}页", totalPageNumber), f);
                }

                // Copies the first-page footer to the default footer, so every printed page shows
                // the same text.
                hf.DefaultPage.Footer = hf.FirstPage.Footer;

            }

            
        }


        /// <summary>
        /// Sets A4 paper and scales the sheet to fit one page wide and one page tall, so each
        /// output prints on a single sheet.
        /// </summary>
        public static void SetPrintOption(ExcelWorksheet ws)
        {
            var f2PrintOptions = ws.PrintOptions;
            f2PrintOptions.PaperType = PaperType.A4;
            f2PrintOptions.FitWorksheetWidthToPages = 1;
            f2PrintOptions.FitWorksheetHeightToPages = 1;
        }

    }
}
