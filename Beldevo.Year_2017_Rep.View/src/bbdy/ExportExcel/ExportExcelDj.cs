/*
 * Turns a region's report workbooks into .xlsx files under saveFolder and returns one descriptor
 * for each file written. The view-model overload loops over print items and fetches each item's
 * workbooks on the UI thread. It then either merges their first sheets into one book per item or
 * saves each workbook on its own, passing workbooks named in SpliterConfig to ExcelSpliter.Split.
 * A running page number and one timestamp are shared by all files of a run, and after each save
 * the caller's tokenHandler can cancel the rest. The list overload runs the per-workbook path on
 * workbooks the caller supplies.
 */
using IxvoLia.Configuration;
using IxvoLia.Unity;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.View.jbdj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GemBox.Spreadsheet;
using System.IO;


namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcel
{
    public class ExportExcelDj : ExportExcelBase
    {
        /// <summary>
        /// Expects printItems to be a List&lt;PrintItem&lt;string&gt;&gt;. Page numbers advance by
        /// one for each saved file and by the part count for each split. Starting at 1, an unsplit
        /// file is stamped 1; a following workbook split into 3 parts starts at 2 and leaves
        /// pageNumber at 5.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> excelResults = new List<ExcelAfterSplitItem>();

            var realitems = printItems as List<PrintItem<string>>;
            int pageNumber = 1;
            // The time is read once, so every file of this run carries the same timestamp; it
            // stays null when PrintDatetime is off.
            DateTime? dt = null;
            if (viewModel.PrintDatetime)
            {
                dt = DateTime.Now;
            }

            for (int i = 0; i < realitems.Count; i++)
            {
                var item = realitems[i];
                //1.导出Excel
                UserTypeDetailEnum utd = UserTypeDetailEnum.其它;
                // "J1" and "J2" select 小学 and 初中; any other TResult keeps 其它.
                switch (item.TResult)
                {
                    case "J1":
                        utd = UserTypeDetailEnum.小学;
                        break;
                    case "J2":
                        utd = UserTypeDetailEnum.初中;
                        break;
                }
                List<GenericKV<string, ExcelFile, string>> excelfiles = null;
                // GetWorkBook runs on the UI thread through the WPF dispatcher. Invoke waits for
                // it, so excelfiles is assigned before the code below reads it.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    excelfiles = Beldevo.Year_2017_Rep.View.jbdj.jbdjExporter.GetWorkBook(viewModel.Dqdm, viewModel.Dqmc, utd);
                }));

                // With IsExport set, all of the item's workbooks go into one file named after
                // TResult; otherwise each workbook becomes its own file or is split.
                if (IsExport)
                {
                    ExcelFile book = new ExcelFile();
                    // Only the first worksheet of each workbook is copied, and it keeps its name.
                    foreach (var keyvalue in excelfiles)
                    {
                        ExcelFile mid = keyvalue.Key2;
                        book.Worksheets.AddCopy(mid.Worksheets[0].Name, mid.Worksheets[0]);
                    }

                    ExcelAfterSplitItem excelResult = new ExcelAfterSplitItem();
                    excelResult.Name = item.TResult;
                    excelResult.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, excelResult.Name);
                    excelResult.FilePath = Path.Combine(saveFolder, excelResult.FileName);
                    // The header and footer go on the merged book's active worksheet only; -1
                    // takes the place of the page number when PrintYeMa is off.
                    IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(book.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, dt);
                    book.Save(excelResult.FilePath, SaveOptions.XlsxDefault);
                    pageNumber++;
                    excelResults.Add(excelResult);

                    ExcelSpliterToken token2 = new ExcelSpliterToken();
                    token2.Item = excelResult;
                    if (tokenHandler != null)
                    {
                        tokenHandler.Invoke(token2);
                        if (token2.Cancel)
                        {
                            // break leaves the item loop, so the method returns the files saved so
                            // far, including this one.
                            break;
                        }
                    }
                }
                else
                {
                    //1.创建Excel文件
                    foreach (var excelfile in excelfiles)
                    {
                        ExcelFile mid = excelfile.Key2;
                        // The active sheet is set to print one page wide and one page tall before
                        // it is saved or split.
                        mid.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        mid.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                        //1.1优先拆分
                        var splitItem = ExportExcelBase.SpliterConfig.Items.Find((itor) =>
                        {
                            // A workbook is split when a SpliterConfig item lists its Key1 among
                            // its Names; Find takes the first such item.
                            return itor.Names.Contains(excelfile.Key1);
                        });

                        if (splitItem == null)
                        {
                            ExcelAfterSplitItem excelResult = new ExcelAfterSplitItem();
                            excelResult.Name = excelfile.Key1;
                            excelResult.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, excelResult.Name);
                            excelResult.FilePath = Path.Combine(saveFolder, excelResult.FileName);
                            IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(mid.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, dt);//页头页尾处理
                            mid.Save(excelResult.FilePath, SaveOptions.XlsxDefault);
                            pageNumber++;
                            excelResults.Add(excelResult);

                            ExcelSpliterToken token2 = new ExcelSpliterToken();
                            token2.Item = excelResult;
                            if (tokenHandler != null)
                            {
                                tokenHandler.Invoke(token2);
                                if (token2.Cancel)
                                {
                                    // Cancelling returns at once and skips the remaining workbooks
                                    // and print items.
                                    return excelResults;
                                }
                            }

                            continue;
                        }

                        // A cancel during the split is recorded so the export stops too.
                        bool splitCancelled = false;
                        // The wrapper records any cancel set on a token during Split. Split's
                        // results are still added before the method returns. Split gets a null
                        // handler when the caller gave none.
                        var needItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, splitItem, mid, viewModel.PrintYeMa ? pageNumber : -1, dt, tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));//页头页尾处理
                        pageNumber += needItems.Count;
                        excelResults.AddRange(needItems);
                        if (splitCancelled)
                        {
                            return excelResults;
                        }
                    }
                }
            }
            return excelResults;
        }

        /// <summary>
        /// The per-workbook path for a list the caller has already built. pageNumber lets numbering
        /// continue from an earlier call.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string name, string saveFolder, List<GenericKV<string, ExcelFile, string>> excelfiles, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? dt = null;
            if (PrintDatetime)
            {
                dt = DateTime.Now;
            }
            List<ExcelAfterSplitItem> excelResults = new List<ExcelAfterSplitItem>();

            foreach (var excelfile in excelfiles)
            {
                ExcelFile mid = excelfile.Key2;

                mid.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                mid.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                //1.1优先拆分
                var splitItem = ExportExcelBase.SpliterConfig.Items.Find(itor =>
                {
                    // Here the split configuration is matched by Key3, while the file name comes
                    // from Key1.
                    return itor.Names.Contains(excelfile.Key3);
                });

                if (splitItem == null)
                {
                    ExcelAfterSplitItem excelResult = new ExcelAfterSplitItem();
                    excelResult.Name = excelfile.Key1;
                    excelResult.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, excelResult.Name);
                    excelResult.FilePath = Path.Combine(saveFolder, excelResult.FileName);

                    IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(mid.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, dt);//页头页尾处理
                    mid.Save(excelResult.FilePath, SaveOptions.XlsxDefault);
                    pageNumber++;
                    excelResults.Add(excelResult);

                    ExcelSpliterToken token2 = new ExcelSpliterToken();
                    token2.Item = excelResult;
                    if (tokenHandler != null)
                    {
                        tokenHandler.Invoke(token2);
                        if (token2.Cancel)
                        {
                            // A cancel on an unsplit workbook returns null, not the files already
                            // saved, so callers must check for null.
                            return null;
                        }
                    }

                    continue;
                }

                var needItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, splitItem, mid, PrintYeMa ? pageNumber : -1, dt, tokenHandler);//页头页尾处理
                pageNumber += needItems.Count;
                excelResults.AddRange(needItems);
            }

            return excelResults;
        }
    }
}
