/*
 * Exports summary tables to Excel. Each table is built as a GrapeCity spreadsheet on the WPF
 * dispatcher, streamed into a GemBox ExcelFile, set to print on one page, given a footer and
 * header, and saved. In the batch overload, one mode writes every table as an XLS file in the temp
 * folder and then merges them into one workbook. The other mode writes XLSX files into saveFolder,
 * either one file per table or, when a SpliterConfig entry matches the table name, several page
 * files made by ExcelSpliter.Split. A page counter carries across tables, and tokenHandler sees
 * each produced file and can cancel the loop.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using Beldevo.Year_2017_Rep.View.dbsc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using GemBox.Spreadsheet;
using IxvoLia.Model;
using GrapeCity.Windows.SpreadSheet;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcel
{
    public class ExportExcelZb:ExportExcelBase
    {
        /// <summary>
        /// Returns the page files written in the per-table mode. The IsExport branch writes temp
        /// files plus one combined workbook, and it never adds items to ret.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            var ret = new List<ExcelAfterSplitItem>();
            // The as cast yields null when printItems is not a List<PrintItem<ModelZBInfo>>, and
            // items.Count then throws.
            var items = printItems as List<PrintItem<ModelZBInfo>>;

            // Page counter handed to each footer. It advances by one per single-sheet file and by
            // the number of files Split returns for a split table.
            int number = 1;

            // A null pageTime means no time is passed to the footer and header; otherwise every
            // page of this run gets the same timestamp.
            DateTime? pageTime = null;
            if (viewModel.PrintDatetime)
            {
                pageTime = DateTime.Now;
            }

            // Not printing forces empty tables to be kept. This flag is read only in the per-table
            // branch, and the IsExport branch includes every table whether empty or not.
            bool printEmptyTable = viewModel.PrintEmptyTable;
            if (!viewModel.IsPrint)
            {
                printEmptyTable = true;
            }

                if (ExportExcelBase.IsExport)
                {
                    try
                    {
                        var itemSheets = new List<ExcelAfterSplitItem>();
                        for (int i = 0; i < items.Count; i++)
                        {
                            var item = items[i];
                            bool isEmptySheet = false;
                            ExcelFile ef = null;
                            using (MemoryStream ms = new MemoryStream())
                            {
                                // Invoke is synchronous, so ms and isEmptySheet are already filled
                                // when it returns. The GrapeCity sheet is created and saved on the
                                // application's dispatcher thread.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    double moneyUnit = viewModel.MoneyUnit;
                                    // Tables whose name starts with z5, in any case, are always
                                    // generated with unit 1. For example, with MoneyUnit 10000,
                                    // "Z5_a" still uses 1.
                                    if (item.TResult.TableName.ToLower().StartsWith("z5"))
                                    {
                                        moneyUnit = 1;
                                    }
                                    var spreadSheet = ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableName, item.TResult.LSJBDM.ToString(), ref isEmptySheet, moneyUnit, viewModel.IsRetainTwoDecimalChecked);
                                    if (spreadSheet != null)
                                    {
                                        spreadSheet.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS);
                                    }
                                }));
                                // An empty stream means the generator returned no sheet. The whole
                                // call then returns null and drops any files already listed.
                                if (ms.Length == 0) { return null; }
                                // SaveExcel leaves the stream at its end, so it is rewound before
                                // GemBox reads it.
                                ms.Position = 0;
                                ef = ExcelFile.Load(ms, LoadOptions.XlsDefault);
                            }

                            ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                            ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                            var itemSheet = new ExcelAfterSplitItem();
                            // Sheet caption is ZBBH plus LSJBMC in brackets when LSJBMC is not
                            // empty. For example, "A" and "B" give "A(B)", while "A" and "" give
                            // "A".
                            itemSheet.ChineseName = string.Format("{0}{1}", item.TResult.ZBBH, string.IsNullOrEmpty(item.TResult.LSJBMC) ? "" : string.Format("({0})", item.TResult.LSJBMC));
                            itemSheet.Name = string.Format("{0}_{1}", item.TResult.TableName, item.TResult.LSJBDM);
                            // With year 2017 and Name "zb1_3" this gives "2017_zb1_3.xls". It is
                            // written to the temp folder because the merge loop below reloads it
                            // from there.
                            itemSheet.FileName = string.Format("{0}_{1}.xls", UserContext.Instance.CurrentYear, itemSheet.Name);
                            itemSheet.FilePath = Path.Combine(Path.GetTempPath(), itemSheet.FileName);

                            // Passes -1 instead of the counter when PrintYeMa is off. The counter
                            // still advances either way.
                            IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? number : -1, pageTime);
                            number++;
                            ef.Save(itemSheet.FilePath, SaveOptions.XlsDefault);
                            itemSheets.Add(itemSheet);
                            var sp = new ExcelSpliterToken();
                            sp.Item = itemSheet;
                            // A cancel from the handler stops the table loop. Sheets already saved
                            // are still merged below.
                            if (tokenHandler != null)
                            {
                                tokenHandler(sp);
                                if (sp.Cancel)
                                {
                                    break;
                                }
                            }
                        }
                        // Merges every temp sheet, in the order written, into one workbook.
                        var newEf = new ExcelFile();

                        foreach (var itemSheet in itemSheets)
                        {
                            var ef = ExcelFile.Load(itemSheet.FilePath);
                            var sheetName = itemSheet.ChineseName;
                            // Duplicate captions get " 表" appended until unique, so a third "A"
                            // becomes "A 表 表".
                            while (newEf.Worksheets.Contains(sheetName))
                            {
                                sheetName += " 表";
                            }
                            newEf.Worksheets.AddCopy(sheetName, ef.Worksheets[0]);
                            var newWorkSheet = newEf.Worksheets[newEf.Worksheets.Count - 1];
                            // AutoFit may shrink a column, so the old width is restored when it
                            // was larger. Columns only ever widen here.
                            var usedRange = newWorkSheet.GetUsedCellRange(true);
                            for (int i = 0; i <= usedRange.LastColumnIndex; i++)
                            {
                                var colWidth = newWorkSheet.Columns[i].Width;
                                newWorkSheet.Columns[i].AutoFit();
                                if (newWorkSheet.Columns[i].Width < colWidth)
                                {
                                    newWorkSheet.Columns[i].Width = colWidth;
                                }
                            }
                        }
                        log.Debug("begain save");
                        // The combined workbook is named from the region code and name and saved
                        // in saveFolder. The temp files are left where they are.
                        var ezb = new ExcelAfterSplitItem();
                        ezb.ChineseName = string.Format("教财综-{0}{1}", viewModel.Dqdm, viewModel.Dqmc);
                        ezb.Name = ezb.ChineseName;
                        ezb.FileName = string.Format("{0}_{1}.xls", UserContext.Instance.CurrentYear, ezb.Name);
                        ezb.FilePath = Path.Combine(saveFolder, ezb.FileName);
                        newEf.Save(ezb.FilePath, SaveOptions.XlsDefault);
                        log.Debug("end save");

                    }
                    catch (Exception ex)
                    {
                        // A thread abort ends quietly with ret. Any other error is logged and
                        // rethrown to the caller.
                        if (ex is System.Threading.ThreadAbortException)
                        {
                            return ret;
                        }
                        else
                        {
                            log.Error("导出教财综表出现错误", ex);
                            throw ex;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i];

                        Action<ExcelSpliterToken> afterAction = null;

                        // Looks up a split layout by table name, ignoring case. With no match the
                        // table is saved as one sheet.
                        var splitItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));

                        bool isEmptySheet = false;
                        ExcelFile ef = null;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                double moneyUnit = viewModel.MoneyUnit;
                                if (item.TResult.TableName.ToLower().StartsWith("z5"))
                                {
                                    moneyUnit = 1;
                                }
                                var spreadSheet = ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableName, item.TResult.LSJBDM.ToString(), ref isEmptySheet, moneyUnit, viewModel.IsRetainTwoDecimalChecked);
                                if (spreadSheet != null)
                                {
                                    spreadSheet.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                                }
                            }));
                            if (ms.Length == 0) { return null; }
                            ms.Position = 0;
                            ef = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                        }

                        // Empty tables are skipped unless printEmptyTable is set. Skipped tables
                        // consume no page numbers.
                        if (printEmptyTable || !isEmptySheet)
                        {
                            if (splitItem == null)
                            {
                                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                                var itemSheet = new ExcelAfterSplitItem();
                                itemSheet.ChineseName = string.Format("{0}{1}", item.TResult.ZBBH, string.IsNullOrEmpty(item.TResult.LSJBMC) ? "" : string.Format("({0})", item.TResult.LSJBMC));
                                itemSheet.Name = string.Format("{0}_{1}", item.TResult.TableName, item.TResult.LSJBDM);
                                // Same naming as the merge path but with .xlsx, saved directly in
                                // saveFolder and added to the result.
                                itemSheet.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, itemSheet.Name);
                                itemSheet.FilePath = Path.Combine(saveFolder, itemSheet.FileName);
                                IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? number : -1, pageTime);
                                number++;
                                ef.Save(itemSheet.FilePath, SaveOptions.XlsxDefault);
                                ret.Add(itemSheet);
                                var sp = new ExcelSpliterToken();
                                sp.Item = itemSheet;
                                if (tokenHandler != null)
                                {
                                    tokenHandler(sp);
                                    if (sp.Cancel)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Set from inside afterAction when the handler cancels any page of
                                // this table.
                                bool splitCancelled = false;
                                if (afterAction == null)
                                {
                                    // This callback runs once for each page file the splitter
                                    // produces. It adds the rounding note and widens columns
                                    // before passing the page on to tokenHandler; a cancel there
                                    // is recorded so the table loop stops too.
                                    afterAction = new Action<ExcelSpliterToken>(token =>
                                    {
                                        // Split's own item gets the same bracketed caption as a
                                        // single-sheet table before anything else reads it.
                                        var splitItem1 = token.Item;
                                        splitItem1.ChineseName = string.Format("{0}{1}", item.TResult.ZBBH, string.IsNullOrEmpty(item.TResult.LSJBMC) ? "" : string.Format("({0})", item.TResult.LSJBMC));
                                        if (!File.Exists(splitItem1.FilePath))
                                        {
                                            return;
                                        }

                                        // The rounding note is added whenever the chosen unit is
                                        // not 1. The check reads viewModel.MoneyUnit, not the
                                        // per-table moneyUnit.
                                        if (viewModel.MoneyUnit != 1)
                                        {
                                            var splitEf = ExcelFile.Load(splitItem1.FilePath);
                                            var usedRange = splitEf.Worksheets.ActiveWorksheet.GetUsedCellRange(true);
                                            int rowIndex = usedRange.LastRowIndex;
                                            // For zb1 tables the note skips one more row. For
                                            // example, last used row 20 puts the note at row 22
                                            // instead of 21.
                                            if (item.TResult.TableName.ToLower().StartsWith("zb1"))
                                            {
                                                rowIndex++;
                                            }
                                            splitEf.Worksheets.ActiveWorksheet.Cells[rowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                                            // The note's font size is copied from the row just
                                            // above it, in column 0.
                                            splitEf.Worksheets.ActiveWorksheet.Cells[rowIndex + 1, 0].Style.Font.Size = splitEf.Worksheets.ActiveWorksheet.Cells[rowIndex, 0].Style.Font.Size;
                                            splitEf.Save(splitItem1.FilePath);
                                        }

                                        // The handler runs after the note is saved but before the
                                        // column widening below. Split is not stopped by a cancel
                                        // here; only the table loop is.
                                        if (tokenHandler != null)
                                        {
                                            tokenHandler(token);
                                            splitCancelled |= token.Cancel;
                                        }

                                        // Re-copies the page into a fresh workbook named after the
                                        // caption, widens columns, and overwrites the page file as
                                        // XLSX.
                                        if (viewModel.IsRetainTwoDecimalChecked)
                                        {
                                            ExcelFile newEf = new ExcelFile();
                                            var sourceEf = ExcelFile.Load(splitItem1.FilePath);

                                            var sheetName = splitItem1.ChineseName;
                                            while (newEf.Worksheets.Contains(sheetName))
                                            {
                                                sheetName += " 表";
                                            }
                                            newEf.Worksheets.AddCopy(sheetName, sourceEf.Worksheets[0]);

                                            var newWorkSheet = newEf.Worksheets[newEf.Worksheets.Count - 1];
                                            var usedRange = newWorkSheet.GetUsedCellRange(true);
                                            for (int colIndex = 0; colIndex <= usedRange.LastColumnIndex; colIndex++)
                                            {
                                                var colWidth = newWorkSheet.Columns[colIndex].Width;
                                                // On sheets whose caption contains 综1, column index
                                                // 10 keeps its width and skips AutoFit.
                                                if (sheetName.ToLower().Contains("综1"))
                                                {
                                                    if (colIndex == 10)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                newWorkSheet.Columns[colIndex].AutoFit();
                                                if (newWorkSheet.Columns[colIndex].Width < colWidth)
                                                {
                                                    newWorkSheet.Columns[colIndex].Width = colWidth;
                                                }
                                            }
                                            newEf.Save(splitItem1.FilePath, SaveOptions.XlsxDefault);
                                        }
                                    });
                                }
                                // Split receives the current counter as the first page number, or
                                // -1 when PrintYeMa is off. It calls afterAction for each file it
                                // writes.
                                var ret1 = IxvoLia.ExcelSpliter.ExcelSpliter.Split(
                                    saveFolder,
                                    string.Format("{0}_{1}", item.TResult.TableName, item.TResult.LSJBDM),
                                    splitItem,
                                    ef,
                                    viewModel.PrintYeMa ? number : -1, pageTime,
                                    afterAction);
                                // With number at 3 and Split returning 4 files, the next table
                                // starts at 7.
                                number += ret1.Count;
                                ret.AddRange(ret1);
                                // A cancel seen during this table's pages stops the remaining
                                // tables. The files from Split are already in ret.
                                if (splitCancelled)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

            return ret;
         }

        //导出单个综表
        public static List<ExcelAfterSplitItem> ExportExcel(string TableName, string dqdm, string LSJBDM, double MoneyUnit, string saveFolder, Action<ExcelSpliterToken> tokenHandler,bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false,bool isRetainTwoDecimal = false)
        {
            // Exports one table with explicit settings, starting at pageNumber. The result is a
            // single-sheet file or the split page files, and null when the generator produces no
            // sheet.
            DateTime? pageTime = null;
            if (PrintDatetime)
            {
                pageTime = DateTime.Now;
            }

            var ret = new List<ExcelAfterSplitItem>();
            // Only the lookup ignores an "_xzhz" suffix, so "ZB1_xzhz" finds the zb1 layout.
            // Generation below still uses the full TableName.
            string newTableName = TableName.ToLower().Replace("_xzhz", "");
            var splitItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(newTableName, StringComparer.OrdinalIgnoreCase));

            bool isEmptySheet = false;
            ExcelFile ef = null;
            using (MemoryStream ms = new MemoryStream())
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    double moneyUnit = MoneyUnit;
                    // As in the batch export, z5 tables are generated with unit 1 whatever
                    // MoneyUnit is.
                    if (TableName.ToLower().StartsWith("z5"))
                    {
                        moneyUnit = 1;
                    }
                    var spreadSheet = ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(dqdm, TableName, LSJBDM, ref isEmptySheet, moneyUnit, isRetainTwoDecimal);
                    if (spreadSheet != null)
                    {
                        spreadSheet.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                    }
                }));
                // The rewind below matters because SaveExcel leaves the stream positioned at its
                // end.
                if (ms.Length == 0) { return null; }
                ms.Position = 0;
                ef = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }

            if (splitItem == null) // 打印单个sheet
            {
                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                // Unlike the batch export, this item gets no ChineseName.
                var itemSheet = new ExcelAfterSplitItem();
                itemSheet.Name = string.Format("{0}_{1}", TableName, LSJBDM);
                itemSheet.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, itemSheet.Name);
                itemSheet.FilePath = Path.Combine(saveFolder, itemSheet.FileName);
                IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, pageTime);
                ef.Save(itemSheet.FilePath, SaveOptions.XlsxDefault);
                ret.Add(itemSheet);
                var sp = new ExcelSpliterToken();
                sp.Item = itemSheet;
                if (tokenHandler != null)
                {
                    tokenHandler(sp);
                    if (sp.Cancel)
                    {
                        return ret;
                    }
                }
            }
            else
            {
                // Per-page callback for Split. It adds the rounding note and then passes the page
                // to tokenHandler; a cancel from the handler is not tracked here.
                Action<ExcelSpliterToken> tokenAction = new Action<ExcelSpliterToken>(token =>
                {
                    var item1 = token.Item;
                    if (!File.Exists(item1.FilePath))
                    {
                        return;
                    }
                    // The note goes in column 0 directly below the last used row. There is no zb1
                    // offset and no font copy here.
                    if (MoneyUnit != 1)
                    {
                        var ef1 = ExcelFile.Load(item1.FilePath);
                        var usedRange = ef1.Worksheets.ActiveWorksheet.GetUsedCellRange(true);
                        int rowIndex = usedRange.LastRowIndex;
                        ef1.Worksheets.ActiveWorksheet.Cells[rowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                        ef1.Save(item1.FilePath);
                    }
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                    }

                });

                // The page files Split writes are the result; each goes through tokenAction first.
                var ret1 = IxvoLia.ExcelSpliter.ExcelSpliter.Split(
                   saveFolder,
                   string.Format("{0}_{1}", TableName, LSJBDM),
                   splitItem,
                   ef,
                   PrintYeMa ? pageNumber : -1, pageTime,
                   tokenAction
                   );
                pageNumber += ret1.Count;
                ret.AddRange(ret1);
            }
            return ret;
        }
    }
}
