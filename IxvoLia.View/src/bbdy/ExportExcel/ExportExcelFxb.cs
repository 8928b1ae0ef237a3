/*
 * Turns analysis tables into xlsx files for printing, preview or export. Each table is built as a
 * GrapeCity spreadsheet on the application dispatcher, saved into a memory stream and reloaded
 * with GemBox. It is then fitted to one page, stamped with header, footer and page number, and
 * saved to disk. When IsExport is set, the list overload writes each table to the temp folder and
 * merges them into one workbook in saveFolder; otherwise each table is saved whole, or cut into
 * several files by the splitter when SpliterConfig has an entry for it. The single-table overload
 * handles one named table, including its "_xzhz" variant, and progress and cancellation flow
 * through ExcelSpliterToken callbacks.
 */
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GemBox.Spreadsheet;
using System.IO;
using IxvoLia.View.dbsc;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess;
using IxvoLia.Unity;
using IxvoLia.View.bbdy;
using IxvoLia.Configuration;
using System.Windows;

namespace IxvoLia.View.bbdy.ExportExcel
{
    /// <summary>
    /// 分析表_2015 导出Excel
    /// </summary>
    public class ExportExcelFxb: ExportExcelBase
    {
        /// <summary>
        /// 生成SpliterExcel
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();
            // printItems must be a List<PrintItem<ModelFXBInfo>>; for any other type the cast
            // yields null and the first Count access throws.
            List<PrintItem<ModelFXBInfo>> _printItems = printItems as List<PrintItem<ModelFXBInfo>>;
            // Running page number: a file saved whole takes one number, and a split table takes
            // one per produced file. For example, a whole table gets page 1, a following table
            // split into three files starts at 2, and the next table then starts at 5.
            int pageNumberStep = 1;
            // A null timestamp is passed to AddFooterHeader when the date is not to be printed.
            DateTime? now = null;
            if (viewModel.PrintDatetime)
            {
                now = DateTime.Now;
            }
            bool IsPrintEmptySheet = viewModel.PrintEmptyTable;
            // Only the non-export branch reads this flag; in the export branch empty sheets are
            // kept regardless.
            if (!viewModel.IsPrint)//预览默认打印空白表
            {
                IsPrintEmptySheet = true;
            }
            if (IsExport)
            {
                try
                {
                    List<ExcelAfterSplitItem> hzList = new List<ExcelAfterSplitItem>();
                    for (int i = 0; i < _printItems.Count; i++)
                    {
                        var  item = _printItems[i];

                        bool isEmptySheet = false;
                        ExcelFile source = null;
                        using (var ms = new MemoryStream())
                        {
                            // Builds the spreadsheet control on the application's dispatcher
                            // thread and waits for it. By the time Invoke returns, ms is filled,
                            // or still empty when the generator returned null.
                            System.Windows.Application.Current.Dispatcher.Invoke(
                                new Action(() =>
                                {
                                    GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gss = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(viewModel.Dqdm
                                        , item.TResult.TableNameEX, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Sheng, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Shi, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Xian, ref isEmptySheet);
                                    if (gss != null)
                                    {
                                        gss.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                                    }  
                                }));
                            
                            ms.Position = 0;
                            // An empty stream means no sheet was generated. The whole method then
                            // returns null, and files already written for earlier items are not
                            // returned.
                            if (ms.Length == 0)
                            {
                                return null;
                            }
                            source = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                        }
                        // Fits the sheet to one page wide and one page tall before the footer is
                        // added and the file is saved.
                        source.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        source.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        ExcelAfterSplitItem cell = new ExcelAfterSplitItem();
                        // ChineseName becomes the worksheet name when the per-table files are
                        // merged below.
                        cell.ChineseName = string.Format("{0}",  item.TResult.FXBBH);
                        cell.Name = item.TResult.TableNameEX;
                        cell.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, cell.Name);
                        // Per-table files go to the temp folder; only the merged workbook is
                        // written to saveFolder and returned.
                        cell.FilePath = Path.Combine(System.IO.Path.GetTempPath(), cell.FileName);
                        // Passes -1 in place of a page number when PrintYeMa is off.
                        ExcelSpliter.ExcelSpliter.AddFooterHeader(source.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumberStep : -1, now);
                        pageNumberStep++;
                        source.Save(cell.FilePath, SaveOptions.XlsxDefault);
                        hzList.Add(cell);     
                        var token = new ExcelSpliterToken();
                        token.Item = cell;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                // A cancel stops generating further tables, but the merge below
                                // still runs over the files already made.
                                break;
                            }
                        }
                    }
                    //省汇总
                    string xiaXian = string.Empty;
                    // Picks a level label for the merged file name; option values not listed leave
                    // it empty.
                    switch (viewModel.GuoLuJiCiOption)
                    {
                        case GuoLuJiCiOption.Sheng: xiaXian = "省级"; break;
                        case GuoLuJiCiOption.Shi: xiaXian = "市级"; break;
                        case GuoLuJiCiOption.Xian: xiaXian = "县级"; break;
                        case GuoLuJiCiOption.Xiang: xiaXian = "乡级"; break;
                    }
                    ExcelFile shengHuiZong = new ExcelFile();
                    // Each per-table file is reopened from disk and its first worksheet is copied
                    // in as a new sheet, so sheet order follows the print item order.
                    foreach (var item in hzList)
                    {
                        ExcelFile ef = ExcelFile.Load(item.FilePath);
                        shengHuiZong.Worksheets.AddCopy(item.ChineseName, ef.Worksheets[0]);
                    }
                    ExcelAfterSplitItem shengZZ = new ExcelAfterSplitItem();
                    // The merged name joins a fixed prefix with Dqdm, Dqmc and the level label,
                    // and the file name then puts CurrentYear and an underscore in front and
                    // ".xlsx" after it.
                    shengZZ.ChineseName = string.Format("教财分析表_{0}{1}_{2}", viewModel.Dqdm, viewModel.Dqmc, xiaXian);
                    shengZZ.Name = shengZZ.ChineseName;
                    shengZZ.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, shengZZ.Name);
                    shengZZ.FilePath = Path.Combine(saveFolder, shengZZ.FileName);
                    shengHuiZong.Save(shengZZ.FilePath, SaveOptions.XlsxDefault);
                    result.Add(shengZZ);
                }
                catch (Exception err)
                {
                    // An aborted thread returns result, which holds nothing before the merged file
                    // is saved; the abort is still rethrown by the runtime after the catch.
                    if (err is System.Threading.ThreadAbortException)
                    {
                        return result;
                    }
                    log.Error("导出教财分析表出现错误", err);
                    throw err;

                }
            }
            else
            {
                // Non-export path: each item is either saved whole or split, and every resulting
                // file is returned.
                for (int i = 0; i < _printItems.Count; i++)
                {
                    PrintItem<ModelFXBInfo> item = _printItems[i];
                    //分拆明细总和
                    ModelSpliterItem configItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));

                    bool isEmptySheet = false;
                    ExcelFile source = null;
                    using (var ms = new MemoryStream())
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(
                                new Action(() =>
                                {
                                    GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gss = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(viewModel.Dqdm
                    , item.TResult.TableNameEX, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Sheng, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Shi, viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Xian, ref isEmptySheet);
                                    if (gss != null)
                                    {
                                        gss.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                                        // Also writes a copy named from Dqdm and TableNameEX into
                                        // the temp folder; that copy is not added to the result.
                                        gss.SaveExcel(System.IO.Path.GetTempPath() + viewModel.Dqdm + "_" + item.TResult.TableNameEX + ".xlsx", GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                                    }
                             }));

                        ms.Position = 0;
                        if (ms.Length==0)
                        {
                            return null;
                        }
                        source = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                    }
                    // Empty tables are skipped only when printing with the empty-table option off;
                    // a skipped table uses no page number and reports no progress.
                    if (!IsPrintEmptySheet && isEmptySheet)
                    {
                        continue;
                    }
                    if (configItem == null)
                    {
                        source.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        source.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        ExcelAfterSplitItem cell = new ExcelAfterSplitItem();
                        cell.Name = item.TResult.TableNameEX;
                        cell.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, cell.Name);
                        cell.FilePath = Path.Combine(saveFolder, cell.FileName);
                        ExcelSpliter.ExcelSpliter.AddFooterHeader(source.Worksheets.ActiveWorksheet, viewModel.PrintYeMa?pageNumberStep:-1, now);
                        pageNumberStep++;
                        source.Save(cell.FilePath, SaveOptions.XlsxDefault);
                        result.Add(cell);


                        var token = new ExcelSpliterToken();
                        token.Item = cell;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Split reports progress and checks cancellation itself through
                        // tokenHandler; the wrapper records a cancel so this loop stops too.
                        bool splitCancelled = false;
                        List<ExcelAfterSplitItem> spliter = ExcelSpliter.ExcelSpliter.Split(saveFolder, item.TResult.TableNameEX, configItem, source, viewModel.PrintYeMa ? pageNumberStep : -1, now, tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));
                        pageNumberStep += spliter.Count;
                        result.AddRange(spliter);
                        if (splitCancelled)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 生成SpliterExcel
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, String TableNameEX, GuoLuJiCiOption GuoLuJiCiOption, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? now = null;
            if (PrintDatetime)
            {
                now = DateTime.Now;
            }
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();
            // Replace removes every "_xzhz" occurrence, not just a trailing one; for example
            // "abc_xzhz" becomes "abc". The stripped name is used for both the config lookup and
            // the record lookup.
            string newTableName = TableName.Replace("_xzhz", "");
            ModelSpliterItem configItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(newTableName, StringComparer.OrdinalIgnoreCase));

            bool isEmptySheet = false;
            // Loads all analysis table records and takes the first whose TableName and TableNameEX
            // both match, ignoring case. FxbInfo may be null, and only the _xzhz generator uses
            // it.
            ObservableCollection<ModelFXBInfo> _InfoList = DALResolver.Instance.Resolve<IDALFxb>().Select();
            var FxbInfo = _InfoList.Find(itor => string.Compare(itor.TableName, newTableName, true) == 0 && string.Compare(itor.TableNameEX, TableNameEX, true) == 0);
            ExcelFile source = null;
            using (var ms = new MemoryStream())
            {
                System.Windows.Application.Current.Dispatcher.Invoke(
                            new Action(() =>
                            {
                                GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gss = null;
                                // The unstripped name decides which generator runs. Only the
                                // regular generator sets isEmptySheet, and this overload does not
                                // act on it.
                                if (TableName.EndsWith("_xzhz"))
                                {
                                    gss = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheetXZHZPrint(dqdm
                               , FxbInfo, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Sheng, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Shi, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Xian);
                                }
                                else
                                {
                                    gss = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(dqdm
                              , TableNameEX, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Sheng, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Shi, GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Xian, ref isEmptySheet);
                                }
                                if (gss != null)
                                {
                                    gss.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                                }
                            }));

                ms.Position = 0;
                // Returns null when no spreadsheet was produced, as the list overload does.
                if (ms.Length == 0)
                {
                    return null;
                }
                source = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }

            if (configItem == null)
            {
                source.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                source.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                ExcelAfterSplitItem cell = new ExcelAfterSplitItem();
                cell.Name = TableNameEX;
                cell.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, cell.Name);
                cell.FilePath = Path.Combine(saveFolder, cell.FileName);

                // The caller supplies the page number as given, and -1 is passed when PrintYeMa is
                // off.
                ExcelSpliter.ExcelSpliter.AddFooterHeader(source.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, now);
                source.Save(cell.FilePath, SaveOptions.XlsxDefault);
                result.Add(cell);


                var token = new ExcelSpliterToken();
                token.Item = cell;
                if (tokenHandler != null)
                {
                    // On cancel the one-item result is returned, the same result as finishing
                    // normally.
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        return result;
                    }
                }
            }
            else
            {
                // Split receives tokenHandler directly and does its own progress reporting and
                // cancellation checks.
                List<ExcelAfterSplitItem> spliter = ExcelSpliter.ExcelSpliter.Split(saveFolder, TableNameEX, configItem, source, PrintYeMa ? pageNumber : -1, now, tokenHandler);
                pageNumber += spliter.Count;
                result.AddRange(spliter);
            }
            return result;
        }
    }
}
