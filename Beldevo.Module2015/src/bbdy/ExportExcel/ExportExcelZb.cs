/*
 * Turns summary-table print items into Excel files by one of two paths. For each item, a GrapeCity
 * spreadsheet is built on the WPF UI thread through the application dispatcher and saved as XLSX
 * into a memory stream. GemBox then reloads it so that print scaling, header and footer can be set
 * before it is saved. With IsExport set, each table goes to the temp folder and is then copied
 * sheet by sheet into one .xls workbook in saveFolder. Otherwise each table is saved whole, or cut
 * into several files by ExcelSpliter.Split when SpliterConfig has a rule for it.
 */
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using Beldevo.Model._2015;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Beldevo.Module2015.bbdy.ExportExcel
{
    /// <summary>
    /// Holds only static methods; both overloads repeat the same generate, reload, footer and save
    /// sequence and differ in how many tables they handle and where the files go.
    /// </summary>
    public class ExportExcelZb : ExportExcelBase
    {
        /// <summary>
        /// Exports the items of printItems in order. printItems must be a
        /// List&lt;PrintItem&lt;ModelZBInfo&gt;&gt;, because the as cast yields null for any other
        /// list type. Returns null as soon as one table yields an empty stream, even if earlier
        /// files were already written.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();
            List<PrintItem<ModelZBInfo>> pIs = printItems as List<PrintItem<ModelZBInfo>>;
            // Running footer page number. It rises by one per unsplit table and by the file count
            // per split table, so numbering continues across all items.
            int pageNumber = 1;

            //打印日期
            DateTime? now = null;
            // Taken once so every file of this run shows the same print time; null leaves the date
            // out of the footer.
            if (viewModel.PrintDatetime)
                now = DateTime.Now;
            if (IsExport)
            {
                try
                {
                    // Per-table temp files that feed the merge after the loop.
                    List<ExcelAfterSplitItem> temp = new List<ExcelAfterSplitItem>();
                    for (int i = 0; i < pIs.Count; i++)
                    {
                        PrintItem<ModelZBInfo> tItem = pIs[i];
                        GemBox.Spreadsheet.ExcelFile excelFile = null;

                        System.Action tempAction = null;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The spreadsheet is a WPF control, so it is built and saved on the UI
                            // thread; Invoke blocks until the lambda has filled ms.
                            System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                            if (tempAction == null)
                                tempAction = new System.Action(() =>
                                {
                                    GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spreadsheet = Beldevo.Module2015.SingleTableReport.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(viewModel.Dqdm, tItem.TResult.TableName, tItem.TResult.LSJBDM.ToString(), viewModel.MoneyUnit);
                                    if (spreadsheet != null)
                                        spreadsheet.SaveExcel(ms, ExcelFileFormat.XLSX);
                                });
                            dispatcher.Invoke(tempAction, null);
                            // A null spreadsheet leaves ms empty, and the whole export then ends
                            // with null.
                            if (ms.Length == 0) return null;
                            // Rewinds after SaveExcel so GemBox reads from the start of the
                            // stream.
                            ms.Position = 0;
                            excelFile = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                        }
                        // Setting width and height both to 1 scales the active sheet to a single
                        // printed page.
                        excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        ExcelAfterSplitItem tempItem = new ExcelAfterSplitItem();
                        // Sheet caption is ZBBH plus LSJBMC in brackets when present: ZBBH "A1"
                        // with LSJBMC "X" gives "A1(X)", and an empty LSJBMC gives "A1".
                        tempItem.ChineseName = string.Format("{0}{1}",
                            tItem.TResult.ZBBH,
                            string.IsNullOrEmpty(tItem.TResult.LSJBMC) ? "" : string.Format("({0})", tItem.TResult.LSJBMC));
                        // Table name and LSJBDM joined by an underscore: table "zb1" with code 2
                        // gives "zb1_2.xlsx".
                        tempItem.Name = string.Format("{0}_{1}", tItem.TResult.TableName, tItem.TResult.LSJBDM);
                        tempItem.FileName = string.Format("{0}.xlsx", tempItem.Name);
                        tempItem.FilePath = Path.Combine(Path.GetTempPath(), tempItem.FileName);

                        // When PrintYeMa is off, -1 is passed instead of a page number, and
                        // pageNumber still advances.
                        ExcelSpliter.ExcelSpliter.AddFooterHeader(excelFile.Worksheets.ActiveWorksheet,
                            viewModel.PrintYeMa ? pageNumber : -1,
                            now);
                        pageNumber++;
                        excelFile.Save(tempItem.FilePath, SaveOptions.XlsxDefault);
                        temp.Add(tempItem);

                        // The handler sees each saved file. Setting Cancel stops the loop after
                        // this file, and the files written so far are still merged.
                        ExcelSpliterToken token = new ExcelSpliterToken();
                        token.Item = tempItem;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                break;
                            }
                        }
                    }
                    // Copies the first sheet of each temp file into one new workbook, in loop
                    // order.
                    ExcelFile targetExcel = new ExcelFile();
                    foreach (ExcelAfterSplitItem afterSplitItem in temp)
                    {
                        ExcelFile excel = ExcelFile.Load(afterSplitItem.FilePath);
                        string sheetName = afterSplitItem.ChineseName;
                        // Sheet names must be unique, so " 表" is appended until the name is free:
                        // two items captioned "A1" become "A1" and "A1 表".
                        while (targetExcel.Worksheets.Contains(sheetName))
                        {
                            sheetName += " 表";
                        }
                        targetExcel.Worksheets.AddCopy(sheetName, excel.Worksheets[0]);
                    }
                    ExcelAfterSplitItem afterSplitItemResult = new ExcelAfterSplitItem();
                    // The merged workbook is named from the view model's region code and name and
                    // saved as .xls with XlsDefault into saveFolder.
                    afterSplitItemResult.ChineseName = string.Format("教财综-{0}{1}", viewModel.Dqdm, viewModel.Dqmc);
                    afterSplitItemResult.Name = afterSplitItemResult.ChineseName;
                    afterSplitItemResult.FileName = string.Format("{0}.xls", afterSplitItemResult.Name);
                    afterSplitItemResult.FilePath = Path.Combine(saveFolder, afterSplitItemResult.FileName);
                    // afterSplitItemResult is not added to result, so this branch returns the list
                    // as created.
                    targetExcel.Save(afterSplitItemResult.FilePath, SaveOptions.XlsDefault);
                }
                //此处是为了处理强制终止拆分操作
                catch (Exception ex)
                {
                    // Other exceptions are logged and shown to the user, and the call ends with
                    // result. A ThreadAbortException passes through this block, and the runtime
                    // raises it again when the catch ends.
                    if (!(ex is System.Threading.ThreadAbortException))
                    {
                        log.Error("导出教财综表出现错误", ex);
                        MessageBox.Show("导出教财综表出现错误");
                        return result;
                    }
                }
            }
            else
            {
                for (int i = 0; i < pIs.Count; i++)
                {
                    PrintItem<ModelZBInfo> tItem = pIs[i];
                    // Finds a split rule whose Names contain this table name, ignoring case; no
                    // match means the table is saved as one file.
                    ModelSpliterItem modelItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(tItem.TResult.TableName, StringComparer.OrdinalIgnoreCase));
                    GemBox.Spreadsheet.ExcelFile excelFile = null;

                    System.Action tempAction = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        if (tempAction == null)
                            tempAction = new System.Action(() =>
                            {
                                GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spreadsheet = Beldevo.Module2015.SingleTableReport.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(viewModel.Dqdm, tItem.TResult.TableName, tItem.TResult.LSJBDM.ToString(), viewModel.MoneyUnit);
                                if (spreadsheet != null)
                                    spreadsheet.SaveExcel(ms, ExcelFileFormat.XLSX);
                            });
                        dispatcher.Invoke(tempAction, null);
                        if (ms.Length == 0) return null;
                        ms.Position = 0;
                        excelFile = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                    }
                    // Unsplit table: it is fitted to one page, given its footer and saved straight
                    // to saveFolder, with no rounding note on this path.
                    if (modelItem == null)
                    {
                        excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        ExcelAfterSplitItem tempItem = new ExcelAfterSplitItem();
                        tempItem.Name = string.Format("{0}_{1}", tItem.TResult.TableName, tItem.TResult.LSJBDM);
                        tempItem.FileName = string.Format("{0}.xlsx", tempItem.Name);
                        tempItem.FilePath = Path.Combine(saveFolder, tempItem.FileName);

                        ExcelSpliter.ExcelSpliter.AddFooterHeader(excelFile.Worksheets.ActiveWorksheet,
                            viewModel.PrintYeMa ? pageNumber : -1,
                            now);
                        pageNumber++;
                        excelFile.Save(tempItem.FilePath, SaveOptions.XlsxDefault);
                        result.Add(tempItem);

                        ExcelSpliterToken token = new ExcelSpliterToken();
                        token.Item = tempItem;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                break;
                            }
                        }
                        continue;
                    }

                    // A cancel during the split is recorded so this loop stops too.
                    bool splitCancelled = false;
                    // Split writes the pieces into saveFolder under the same table_code base name,
                    // numbering pages from pageNumber. The wrapper forwards each token to the
                    // caller and records any Cancel; a null handler stays null.
                    List<ExcelAfterSplitItem> tempItems = ExcelSpliter.ExcelSpliter.Split(saveFolder, string.Format("{0}_{1}", tItem.TResult.TableName, tItem.TResult.LSJBDM), modelItem, excelFile,
                        viewModel.PrintYeMa ? pageNumber : -1,
                        now,
                        tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));

                    // With a money unit other than 1, rounded amounts may not add up, so every
                    // split file gets a note in column A.
                    if (viewModel.MoneyUnit != 1)
                    {
                        for (int j = 0; j < tempItems.Count; j++)
                        {
                            ExcelAfterSplitItem sItem = tempItems[j];
                            ExcelFile excel = ExcelFile.Load(sItem.FilePath);
                            // The note goes on the first row after the used range: content ending
                            // at row index 20 puts it at index 21.
                            excel.Worksheets.ActiveWorksheet.Cells[excel.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                            excel.Save(sItem.FilePath);
                        }
                    }

                    // Page numbers keep running across tables: split files use pages pageNumber to
                    // pageNumber + count - 1.
                    pageNumber += tempItems.Count;
                    result.AddRange(tempItems);
                    // The split files are already in result before the loop stops.
                    if (splitCancelled)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Single-table variant driven by plain values rather than a view model and print list.
        /// pageNumber is the first page to print, and null is returned when the generated
        /// spreadsheet is empty.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string TableName, string dqdm, string LSJBDM, double MoneyUnit, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            //打印日期
            DateTime? now = null;
            if (PrintDatetime)
                now = DateTime.Now;

            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();
            ModelSpliterItem modelItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase));

            GemBox.Spreadsheet.ExcelFile excelFile = null;

            System.Action tempAction = null;
            using (MemoryStream ms = new MemoryStream())
            {
                System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                if (tempAction == null)
                    tempAction = new System.Action(() =>
                    {
                        GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spreadsheet = Beldevo.Module2015.SingleTableReport.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(dqdm, TableName, LSJBDM, MoneyUnit);
                        if (spreadsheet != null)
                            spreadsheet.SaveExcel(ms, ExcelFileFormat.XLSX);
                    });
                dispatcher.Invoke(tempAction, null);
                if (ms.Length == 0) return null;
                ms.Position = 0;
                excelFile = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }

            if (modelItem == null)
            {
                excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                ExcelAfterSplitItem tempItem = new ExcelAfterSplitItem();
                tempItem.Name = string.Format("{0}_{1}", TableName, LSJBDM);
                tempItem.FileName = string.Format("{0}.xlsx", tempItem.Name);
                tempItem.FilePath = Path.Combine(saveFolder, tempItem.FileName);

                ExcelSpliter.ExcelSpliter.AddFooterHeader(excelFile.Worksheets.ActiveWorksheet,
                    PrintYeMa ? pageNumber : -1,
                    now);
                excelFile.Save(tempItem.FilePath, SaveOptions.XlsxDefault);
                result.Add(tempItem);

                ExcelSpliterToken token = new ExcelSpliterToken();
                token.Item = tempItem;
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        return result;
                    }
                }
            }
            else
            {
                // Here the caller's handler is passed to Split unwrapped.
                List<ExcelAfterSplitItem> tempItems = ExcelSpliter.ExcelSpliter.Split(saveFolder, string.Format("{0}_{1}", TableName, LSJBDM), modelItem, excelFile
                    , PrintYeMa ? pageNumber : -1
                    , now
                    , tokenHandler);
                if (MoneyUnit != 1)
                {
                    for (int j = 0; j < tempItems.Count; j++)
                    {
                        ExcelAfterSplitItem sItem = tempItems[j];
                        ExcelFile excel = ExcelFile.Load(sItem.FilePath);
                        excel.Worksheets.ActiveWorksheet.Cells[excel.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                        excel.Save(sItem.FilePath);
                    }
                }
                pageNumber += tempItems.Count;
                result.AddRange(tempItems);
            }

            return result;
        }
    }
}
