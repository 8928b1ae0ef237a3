/*
 * Exports analysis tables (分析表) to XLSX files. Each table is generated as a GrapeCity spreadsheet
 * on the UI thread, turned into a GemBox workbook through a memory stream, and given page headers
 * and footers before it is saved. The batch overload takes its options from a BbdyViewModel_2015.
 * When ExportExcelBase.IsExport is set it merges every table into one workbook; otherwise it saves
 * each table separately and splits tables that have a SpliterConfig entry into several files. The
 * single-table overload does the same for one table and is the one
 * BaoBiaoPrinterInterface.PrintFXB calls. An optional token callback receives each produced file
 * and can stop the run by setting Cancel.
 */
using GemBox.Spreadsheet;
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using Beldevo.Model._2015;
using Beldevo.Module2015.SingleTableReport;
using log4net;
using System;
using System.Collections;
using System.Windows.Threading;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.Model;

namespace Beldevo.Module2015.bbdy.ExportExcel
{
    /// <summary>
    /// 导出分析表格
    /// </summary>
    public class ExportExcelFxb : ExportExcelBase
    {
        /// <summary>
        /// Returns the produced files, or null as soon as any table generates nothing. printItems
        /// must be a List&lt;PrintItem&lt;ModelFXBInfo&gt;&gt;, because the as-cast is the only
        /// conversion applied.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> ls = new List<ExcelAfterSplitItem>();

            List<PrintItem<ModelFXBInfo>> items = printItems as List<PrintItem<ModelFXBInfo>>;

            // Running page number for the footer. It grows by one for each unsplit file and by the
            // file count of each split table: pages 1 and 2 followed by a table split into three
            // files make the next table start at 6.
            int pageIndex = 1; //页码

            #region 页日期
            // Stays null unless PrintDatetime is on; one timestamp is then shared by every page.
            DateTime? printTime = null;
            if (viewModel.PrintDatetime)
                printTime = DateTime.Now;
            #endregion

            // Merge mode: per-table files go to the temp folder, and only the combined workbook is
            // written to saveFolder and returned.
            if (ExportExcelBase.IsExport)
            {
                try
                {
                    List<ExcelAfterSplitItem> fsItems = new List<ExcelAfterSplitItem>();
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i];
                        ExcelFile tEle = null;
                        Action a = null;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // GcSpreadSheet is a WPF control, so it is built on the dispatcher
                            // thread. Invoke is synchronous, so the stream is filled when it
                            // returns.
                            var dispatch = System.Windows.Application.Current.Dispatcher;
                            if (a == null)
                            {
                                a = () =>
                                   {
                                       GcSpreadSheet gcspread = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableNameEX, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Sheng, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.City, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Xian);
                                       if (gcspread != null)
                                       {
                                           gcspread.SaveExcel(ms, ExcelFileFormat.XLSX);
                                       }
                                   };
                            }
                            dispatch.Invoke(a);
                            // Rewinds the stream for reading. An empty stream means the generator
                            // returned null, and the whole method then returns null, dropping any
                            // files already written.
                            ms.Position = 0;
                            if (ms.Length == 0)
                                return null;
                            tEle = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                        }
                        // Scales the sheet to one printed page in both directions.
                        tEle.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        tEle.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                        ExcelAfterSplitItem afterItem = new ExcelAfterSplitItem();
                        // FXBBH later becomes this table's worksheet name in the merged workbook.
                        afterItem.ChineseName = string.Format("{0}", item.TResult.FXBBH);
                        afterItem.Name = item.TResult.TableNameEX;
                        afterItem.FileName = string.Format("{0}.xlsx", afterItem.Name);
                        afterItem.FilePath = Path.Combine(Path.GetTempPath(), afterItem.FileName);
                        ExcelSpliter.ExcelSpliter.AddFooterHeader(tEle.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageIndex : -1, printTime);
                        pageIndex++;
                        tEle.Save(afterItem.FilePath, SaveOptions.XlsxDefault);


                        fsItems.Add(afterItem);

                        // Cancelling here stops generating more tables, but the merge below still
                        // runs over the tables saved so far.
                        ExcelSpliterToken token = new ExcelSpliterToken();
                        token.Item = afterItem;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                break;
                            }
                        }
                    }
                    string GuoLuJiCiStr = string.Empty;
                    // Level label for the merged file name; a value outside the four cases leaves
                    // it empty. Xiang has a label here, but the generator flags only mark Sheng,
                    // City and Xian, so for Xiang all three flags are false.
                    switch (viewModel.GuoLuJiCiOption)
                    {
                        case GuoLuJiCiOption.Sheng:
                            GuoLuJiCiStr = "省级";
                            break;
                        case GuoLuJiCiOption.City:
                            GuoLuJiCiStr = "市级";
                            break;
                        case GuoLuJiCiOption.Xian:
                            GuoLuJiCiStr = "县级";
                            break;
                        case GuoLuJiCiOption.Xiang:
                            GuoLuJiCiStr = "乡级";
                            break;
                    }

                    // Copies the first sheet of each temp file into one new workbook, in export
                    // order.
                    ExcelFile tBook = new ExcelFile();
                    foreach (ExcelAfterSplitItem fsEle in fsItems)
                    {
                        ExcelFile file = ExcelFile.Load(fsEle.FilePath);
                        tBook.Worksheets.AddCopy(fsEle.ChineseName, file.Worksheets[0]);
                    }

                    var fileEle = new ExcelAfterSplitItem();
                    // Example: dqdm 'A1', Dqmc 'B' and Sheng give '教财分析表_A1B_省级.xlsx'.
                    fileEle.ChineseName = string.Format("教财分析表_{0}{1}_{2}", viewModel.Dqdm, viewModel.Dqmc, GuoLuJiCiStr);
                    fileEle.Name = fileEle.ChineseName;
                    fileEle.FileName = string.Format("{0}.xlsx", fileEle.Name);
                    fileEle.FilePath = System.IO.Path.Combine(saveFolder, fileEle.FileName);
                    tBook.Save(fileEle.FilePath, SaveOptions.XlsxDefault);
                    ls.Add(fileEle);
                }
                catch (Exception ex)
                {
                    // A ThreadAbortException is not reported, and execution goes on to the final
                    // return. Other errors are logged and shown, and ls is returned as it is; in
                    // merge mode it is still empty because the merged file is added last.
                    if (!(ex is System.Threading.ThreadAbortException))
                    {
                        log.Error("导出教财分析表出现错误", ex);
                        MessageBox.Show("导出教财分析表出现错误");
                        return ls;
                    }
                }
            }
            else
            {
                // Separate mode: each table's files are saved straight to saveFolder.
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    // Matches the table's TableName, not TableNameEX, case-insensitively against
                    // each config entry's Names; the first match decides how the table is split.
                    ModelSpliterItem spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));
                    ExcelFile tEle = null;

                    Action a = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        var dispatch = System.Windows.Application.Current.Dispatcher;
                        if (a == null)
                        {
                            a = () =>
                                {
                                    GcSpreadSheet gcspread = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableNameEX, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Sheng, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.City, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Xian);
                                    if (gcspread != null)
                                    {
                                        gcspread.SaveExcel(ms, ExcelFileFormat.XLSX);
                                    }
                                };
                        }
                        dispatch.Invoke(a);
                        ms.Position = 0;
                        if (ms.Length == 0)
                            return null;
                        tEle = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                    }

                    // No split config: one file named after TableNameEX, fitted to a single page.
                    if (spliterItem == null)
                    {
                        tEle.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        tEle.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                        ExcelAfterSplitItem afterItem = new ExcelAfterSplitItem();
                        afterItem.Name = item.TResult.TableNameEX;
                        afterItem.FileName = string.Format("{0}.xlsx", afterItem.Name);
                        afterItem.FilePath = Path.Combine(saveFolder, afterItem.FileName);
                        // When PrintYeMa is off, -1 is passed in place of a page number.
                        Beldevo.ExcelSpliter.ExcelSpliter.AddFooterHeader(tEle.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageIndex : -1, printTime);
                        pageIndex++;

                        tEle.Save(afterItem.FilePath, SaveOptions.XlsxDefault);
                        ls.Add(afterItem);

                        ExcelSpliterToken token = new ExcelSpliterToken();
                        token.Item = afterItem;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                // For split tables, Split receives tokenHandler and checks
                                // cancellation itself; the loop then stops below.
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The wrapper forwards each token to tokenHandler and records whether any
                        // token set Cancel, so the outer loop can stop once Split returns.
                        bool splitCancelled = false;
                        var afterItems = ExcelSpliter.ExcelSpliter.Split(saveFolder, item.TResult.TableNameEX, spliterItem, tEle, viewModel.PrintYeMa ? pageIndex : -1, printTime, tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));
                        // Advances by the number of files Split produced, so numbering continues
                        // without gaps into the next table.
                        pageIndex += afterItems.Count;
                        ls.AddRange(afterItems);
                        if (splitCancelled)
                        {
                            break;
                        }
                    }
                }
            }
            return ls;
        }

        //导出分析表
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameEX,
            GuoLuJiCiOption GuoLuJiCiOption, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            #region 页日期
            DateTime? printTime = null;
            if (PrintDatetime)
                printTime = DateTime.Now;
            #endregion
            List<ExcelAfterSplitItem> ls = new List<ExcelAfterSplitItem>();
            // Splitting is decided by TableName, while files are named after TableNameEX.
            ModelSpliterItem spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase));
            ExcelFile tEle = null;
            Action a = null;
            using (MemoryStream ms = new MemoryStream())
            {
                var dispatch = System.Windows.Application.Current.Dispatcher;
                if (a == null)
                {
                    a = () =>
                       {
                           GcSpreadSheet gcspread = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(dqdm, TableNameEX, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Sheng, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.City, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Xian);
                           if (gcspread != null)
                           {
                               gcspread.SaveExcel(ms, ExcelFileFormat.XLSX);
                           }
                       };
                }
                dispatch.Invoke(a);
                ms.Position = 0;
                // Returns null, not an empty list, when the generator produced no spreadsheet.
                if (ms.Length == 0)
                    return null;
                tEle = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }

            if (spliterItem == null)
            {
                tEle.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                tEle.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                ExcelAfterSplitItem afterItem = new ExcelAfterSplitItem();
                afterItem.Name = TableNameEX;
                afterItem.FileName = string.Format("{0}.xlsx", afterItem.Name);
                afterItem.FilePath = Path.Combine(saveFolder, afterItem.FileName);
                // pageNumber is the number printed on this single file and defaults to 1.
                Beldevo.ExcelSpliter.ExcelSpliter.AddFooterHeader(tEle.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, printTime);

                tEle.Save(afterItem.FilePath, SaveOptions.XlsxDefault);
                ls.Add(afterItem);

                ExcelSpliterToken token = new ExcelSpliterToken();
                token.Item = afterItem;
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        return ls;
                    }
                }
            }
            else
            {
                // Split receives tokenHandler directly and handles cancellation itself. All the
                // files it produced are added to the result.
                var items = ExcelSpliter.ExcelSpliter.Split(saveFolder, TableNameEX, spliterItem, tEle, PrintYeMa ? pageNumber : -1, printTime, tokenHandler);
                pageNumber += items.Count;
                ls.AddRange(items);
            }
            return ls;
        }
    }
}
