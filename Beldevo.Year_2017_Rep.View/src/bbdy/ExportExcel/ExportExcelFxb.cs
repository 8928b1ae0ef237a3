/*
 * Turns analysis tables into Excel files for export or printing. Each table is built as a
 * GrapeCity grid on the WPF dispatcher thread, saved as XLSX into memory and reloaded with GemBox.
 * It then gets fit-to-page settings and headers and footers with page numbers and an optional
 * print time, and is saved to disk. The list overload either merges all tables into one workbook
 * (export mode) or writes one file per table, cutting tables that have a SpliterConfig entry into
 * pieces through ExcelSpliter.Split. The second overload does the same for one table. A token
 * handler sees each produced file and can stop the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxvoLia.ExcelSpliter;
using Beldevo.Year_2017_Rep.View.dbsc;
using GemBox.Spreadsheet;
using System.Windows;
using IxvoLia.Model;
using System.IO;
using System.Threading;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using IxvoLia.Configuration;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcel
{
    public class ExportExcelFxb : ExportExcelBase
    {
        /// <summary>
        /// <param name="saveFolder">临时文件的存储目录</param>
        /// <param name="tokenHandler">拆分token 控制</param>
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> results = new List<ExcelAfterSplitItem>();

            // printItems must really be a List<PrintItem<ModelFXBInfo>>. The as cast gives null
            // for anything else, and the loops below read Count without a check.
            List<PrintItem<ModelFXBInfo>> printsFxb = printItems as List<PrintItem<ModelFXBInfo>>;

            // Running page counter across all tables. An unsplit table uses one number, and a
            // split table uses one per piece.
            int pageNumber = 1;
            // The time is taken once, so every file in this run carries the same print time.
            DateTime? printDatetime = null;
            if (viewModel.PrintDatetime)
            {
                printDatetime = DateTime.Now;
            }
            // Empty tables are skipped only when printing with PrintEmptyTable off; when not
            // printing they are kept. Only the per-table branch checks this.
            bool hasPrint = viewModel.PrintEmptyTable;
            if (!viewModel.IsPrint)
            {
                hasPrint = true;
            }
            // 用分析表拆分之后表的个数为pageNumber
            if (ExportExcelBase.IsExport)
            {
                try
                {
                    List<ExcelAfterSplitItem> exportItems = new List<ExcelAfterSplitItem>();
                    // Each table first goes to its own file in the system temp folder, and these
                    // files are merged into one workbook after the loop.
                    for (int i = 0; i < printsFxb.Count; i++)
                    {
                        PrintItem<ModelFXBInfo> item = printsFxb[i];
                        bool isEmptySheet = false;


                        //2.0技术改造以后采用将分析表转网格然后采用格子单表转Excel
                        GemBox.Spreadsheet.ExcelFile excelObj = null;
                        Action action = null;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The grid is a WPF control, so it is built through the application
                            // dispatcher. Invoke blocks until the delegate ends, so ms is filled,
                            // or still empty, before it is read.
                            System.Windows.Threading.Dispatcher UIThead = System.Windows.Application.Current.Dispatcher;
                            action = new Action(delegate ()
                            {
                                var gcObj = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(
                                                viewModel.Dqdm, item.TResult.TableNameEX,
                                                viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Sheng,
                                                viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Shi,
                                                viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Xian,
                                                ref isEmptySheet,
                                                viewModel.ExportHasZY						//是否导出含中
                                                );
                                if (gcObj != null)
                                {
                                    gcObj.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                                }
                            });
                            UIThead.Invoke(action, null);
                            // Writing left the position at the end, so it is rewound before GemBox
                            // reads the stream.
                            ms.Position = 0;
                            // An empty stream means the generator returned no grid. The whole
                            // method then returns null and drops the files already made for
                            // earlier tables.
                            if (ms.Length == 0)
                            {
                                return null;
                            }
                            excelObj = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);//网格打印缺少页脚页眉
                        }

                        // Each table is scaled to fit one page in both directions.
                        excelObj.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        excelObj.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        ExcelAfterSplitItem eai = new ExcelAfterSplitItem();
                        // The table number becomes the sheet name in the merged workbook.
                        eai.ChineseName = string.Format("{0}", item.TResult.FXBBH);
                        eai.Name = item.TResult.TableNameEX;
                        eai.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, eai.Name);
                        eai.FilePath = Path.Combine(Path.GetTempPath(), eai.FileName);
                        IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(excelObj.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, printDatetime);
                        // The counter advances even when PrintYeMa is off.
                        pageNumber++;
                        excelObj.Save(eai.FilePath, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                        exportItems.Add(eai);
                        ExcelSpliterToken token = new ExcelSpliterToken();
                        token.Item = eai;
                        // A cancel stops work on further tables, but the tables already saved are
                        // still merged below.
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                break;
                            }
                        }
                    }

                    string GuoLuJiCi = string.Empty;
                    // Level label for the merged file name. Any other option leaves it empty.
                    switch (viewModel.GuoLuJiCiOption)
                    {
                        case GuoLuJiCiOption.Sheng:
                            GuoLuJiCi = "省级";
                            break;
                        case GuoLuJiCiOption.Shi:
                            GuoLuJiCi = "市级";
                            break;
                        case GuoLuJiCiOption.Xian:
                            GuoLuJiCi = "县级";
                            break;
                        case GuoLuJiCiOption.Xiang:
                            GuoLuJiCi = "乡级";
                            break;

                    }

                    GemBox.Spreadsheet.ExcelFile multiExcelFile = new GemBox.Spreadsheet.ExcelFile();
                    // Each temporary file's first sheet is copied under its table number, so the
                    // sheets follow the print-item order.
                    foreach (var itor in exportItems)
                    {
                        GemBox.Spreadsheet.ExcelFile eachExcelFile = GemBox.Spreadsheet.ExcelFile.Load(itor.FilePath);
                        multiExcelFile.Worksheets.AddCopy(itor.ChineseName, eachExcelFile.Worksheets[0]);
                    }

                    ExcelAfterSplitItem eas = new ExcelAfterSplitItem();
                    string HanZhong = string.Empty;
                    // The suffix is added only for the account region with code 00, and only when
                    // ExportHasZY is set.
                    if (UserContext.Instance.AccountRegionInfo != null && UserContext.Instance.AccountRegionInfo.DQDM == "00" && viewModel.ExportHasZY)
                    {
                        HanZhong = "_(含中央)";
                    }
                    // Example: Dqdm 11, Dqmc X and level Shi with no suffix give 教财分析表_11X_市级,
                    // saved in saveFolder as <CurrentYear>_教财分析表_11X_市级.xlsx. In this mode the
                    // result list holds only this merged item.
                    eas.ChineseName = string.Format("教财分析表_{0}{1}_{2}{3}", viewModel.Dqdm, viewModel.Dqmc, GuoLuJiCi, HanZhong);
                    eas.Name = eas.ChineseName;
                    eas.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, eas.Name);
                    eas.FilePath = Path.Combine(saveFolder, eas.FileName);
                    multiExcelFile.Save(eas.FilePath, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                    results.Add(eas);
                }
                catch (Exception ex)
                {
                    // A thread abort returns whatever results holds, which in this branch is empty
                    // unless the merged item was already added. Any other error is logged and
                    // thrown again.
                    if (!(ex is ThreadAbortException))
                    {
                        log.Error("导出教财分析表出现错误", ex);
                        throw ex;
                    }
                    else
                    {
                        return results;
                    }
                }
            }
            else
            {
                //找出所有已经配置的表格
                for (int i = 0; i < printsFxb.Count; i++)
                {

                    PrintItem<ModelFXBInfo> item = printsFxb[i];
                    // The split rule is looked up by TableName, not TableNameEX, and matched
                    // case-insensitively against each entry's Names. With no match the table stays
                    // one file.
                    IxvoLia.ExcelSpliter.Model.ModelSpliterItem cinfo = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));
                    // Set through ref inside the dispatcher delegate; the captured variable
                    // carries the value out after Invoke returns.
                    bool isEmptySheet = false;


                    //2.0技术改造以后采用将分析表转网格然后采用格子单表转Excel
                    GemBox.Spreadsheet.ExcelFile excelObj = null;
                    Action action = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        System.Windows.Threading.Dispatcher UIThead = System.Windows.Application.Current.Dispatcher;
                        action = new Action(delegate ()
                        {
                            // Unlike export mode, the last argument here is PrinterZY.
                            var gcObj = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(
                                            viewModel.Dqdm, item.TResult.TableNameEX,
                                            viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Sheng,
                                            viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Shi,
                                            viewModel.GuoLuJiCiOption == GuoLuJiCiOption.Xian,
                                            ref isEmptySheet,
                                            viewModel.PrinterZY						//是否打印含中
                                            );
                            if (gcObj != null)
                            {
                                gcObj.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                                // A second copy goes to the temp folder as
                                // <Dqdm>_<TableNameEX>.xlsx. Nothing in this method reads that
                                // file.
                                gcObj.SaveExcel(System.IO.Path.GetTempPath() + viewModel.Dqdm + "_" + item.TResult.TableNameEX + ".xlsx", GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                            }
                        });
                        UIThead.Invoke(action, null);
                        ms.Position = 0;
                        if (ms.Length == 0)
                        {
                            return null;
                        }
                        excelObj = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);//网格打印缺少页脚页眉
                    }

                    // The empty check runs after the grid is built. A skipped table uses no page
                    // number and produces no token.
                    if (!hasPrint)
                    { //如果需要不打印空白表，则进行空白检查
                        if (isEmptySheet)
                        {
                            continue;
                        }
                    }

                    // Unsplit tables are saved straight into saveFolder and count as a single
                    // page.
                    if (cinfo == null)
                    {
                        excelObj.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        excelObj.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        ExcelAfterSplitItem eai = new ExcelAfterSplitItem();
                        eai.Name = item.TResult.TableNameEX;
                        eai.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, eai.Name);
                        eai.FilePath = Path.Combine(saveFolder, eai.FileName);
                        // Page number -1 passes the no-page-number setting to AddFooterHeader.
                        // The whole table takes one page number, so the next table goes on after it.
                        IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(excelObj.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, printDatetime);
                        pageNumber++;
                        excelObj.Save(eai.FilePath, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                        results.Add(eai);
                        //token拦截
                        ExcelSpliterToken token = new ExcelSpliterToken();
                        token.Item = eai;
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
                        // A cancel during the split is recorded so this loop stops too.
                        bool splitCancelled = false;
                        // Split gets the current counter as its starting page. The counter then
                        // moves on by the number of pieces returned: starting at 3 with 4 pieces,
                        // the next table gets 7. The handler is wrapped only when it exists, so a
                        // null handler reaches Split as null.
                        List<ExcelAfterSplitItem> splitItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(saveFolder, item.TResult.TableNameEX, cinfo, excelObj, viewModel.PrintYeMa ? pageNumber : -1, printDatetime, tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));
                        pageNumber += splitItems.Count;
                        results.AddRange(splitItems);
                        if (splitCancelled)
                        {
                            break;
                        }
                    }
                }
            }
            // In per-table mode the list holds each unsplit table and each split piece in order;
            // skipped empty tables add nothing.
            return results;
        }


        /// <summary>
        /// <param name="saveFolder">临时文件的存储目录</param>
        /// <param name="tokenHandler">拆分token 控制</param>
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameEX, GuoLuJiCiOption GuoLuJiCiOption, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            // One timestamp for every page of this call, as in the list overload.
            DateTime? printDatetime = null;
            if (PrintDatetime)
            {
                printDatetime = DateTime.Now;
            }
            List<ExcelAfterSplitItem> results = new List<ExcelAfterSplitItem>();
            // The _xzhz suffix is removed for the splitter and record lookups. It stays in
            // TableName, where it still picks the generator below.
            string newTableName = TableName.Replace("_xzhz", "");
            IxvoLia.ExcelSpliter.Model.ModelSpliterItem cinfo = SpliterConfig.Items.Find(itor => itor.Names.Contains(newTableName, StringComparer.OrdinalIgnoreCase));
            bool isEmptySheet = false;
            GemBox.Spreadsheet.ExcelFile excelObj = null;

            IDALFxb idalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            //初始化分析表是否完整及个数
            ObservableCollection<ModelFXBInfo> pzfxbs = idalFxb.Select();

            ModelFXBInfo info = pzfxbs.Find(itor => String.Compare(itor.TableName, newTableName, true) == 0 && String.Compare(itor.TableNameEX, TableNameEX, true) == 0);
            Action action = null;
            using (MemoryStream ms = new MemoryStream())
            {
                System.Windows.Threading.Dispatcher UIThead = System.Windows.Application.Current.Dispatcher;
                action = new Action(delegate ()
                {  //预览界面 打印加 _xzhz
                    GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gcObj = null;
                    // For example, T_xzhz goes to the _xzhz print generator with the matched
                    // record, while T goes to the normal generator with its last flag set to true.
                    if (TableName.EndsWith("_xzhz"))
                    {
                        gcObj = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheetXZHZPrint(
                                            dqdm, info,
                                            GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Sheng,
                                            GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Shi,
                                            GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Xian
                                            );
                    }
                    else
                    {
                        gcObj = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(
                                            dqdm, TableNameEX,
                                            GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Sheng,
                                            GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Shi,
                                            GuoLuJiCiOption == bbdy.GuoLuJiCiOption.Xian,
                                            ref isEmptySheet, true
                                            );
                    }
                    if (gcObj != null)
                    {
                        gcObj.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                    }
                });
                UIThead.Invoke(action, null);
                ms.Position = 0;
                // As in the list overload, having no grid gives null rather than an empty list.
                if (ms.Length == 0)
                {
                    return null;
                }
                excelObj = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);//网格打印缺少页脚页眉
            }

            // pageNumber is the number the caller picked for this table. The next number is not
            // returned, so the returned items are the only page count the caller gets.
            if (cinfo == null)
            {
                excelObj.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                excelObj.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                ExcelAfterSplitItem eai = new ExcelAfterSplitItem();
                eai.Name = TableNameEX;
                eai.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, eai.Name);
                eai.FilePath = Path.Combine(saveFolder, eai.FileName);
                IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(excelObj.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, printDatetime);
                excelObj.Save(eai.FilePath, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                results.Add(eai);
                //token拦截
                ExcelSpliterToken token = new ExcelSpliterToken();
                token.Item = eai;
                // A cancel returns the same list that falling through would return, because the
                // item is already saved and added.
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        return results;
                    }
                }
            }
            else
            {
                // The caller's handler goes straight to Split without cancel tracking, since no
                // further table follows.
                List<ExcelAfterSplitItem> splitItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(saveFolder, TableNameEX, cinfo, excelObj, PrintYeMa ? pageNumber : -1, printDatetime, tokenHandler);
                pageNumber += splitItems.Count;
                results.AddRange(splitItems);
            }
            return results;
        }

    }
}
