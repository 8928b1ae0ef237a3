/*
 * Exports workbooks to .xlsx files in a save folder and returns a list of the files written, each
 * with a name, a file name and a full path. The first overload builds the workbooks for each print
 * item, choosing a user type from the item's code. It then either merges every workbook's first
 * sheet into one file, or saves each workbook, splitting it into several files when the splitter
 * configuration lists its name. The second overload takes ready workbooks and applies the same
 * save-or-split rule. Both stamp headers and footers with a running page number and one shared
 * print time, and report each file to a callback that can cancel the export.
 */
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using Beldevo.Module2015.jbdj;
using Beldevo.Model.Enums;

namespace Beldevo.Module2015.bbdy.ExportExcel
{
    public class ExportExcelDj : ExportExcelBase
    {
        /// <summary>
        /// printItems is read as a list of PrintItem&lt;string&gt;. Each item's TResult both
        /// selects the user type and, in merge mode, names the output file. The returned list
        /// follows the order in which files were written.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> listExcelFileName = new List<ExcelAfterSplitItem>();
            List<PrintItem<string>> items=printItems as List<PrintItem<string>>;

            // Page numbers run across all items and files. With page numbers on, three unsplit
            // files get pages 1, 2 and 3.
            int pageNumber = 1;
            DateTime? print_datetime;
            print_datetime = null;
            // The time is taken once, before the loop, so every file of one export carries the
            // same timestamp; null leaves the date out of the footer.
            if (viewModel.PrintDatetime)
            {
                print_datetime = DateTime.Now;
            }
            for (int i = 0; i < items.Count; i++)
            {
                PrintItem<string> item = items[i];
                //text格式：机关，学校

                UserTypeDetailEnum userType=UserTypeDetailEnum.其它;
                // Any code other than J1 and J2 keeps the default user type.
                switch(item.TResult)
                {
                    case "J1":
                        userType=UserTypeDetailEnum.高校;
                        break;
                    case "J2":
                        userType=UserTypeDetailEnum.非高校; 
                        break;
                }
                var jbdjWorkBook = jbdjExporter.GetWorkBook(viewModel.Dqdm, viewModel.Dqmc,userType);
                // IsExport is a shared flag on the base class. When it is set, all workbooks for
                // this item go into one file named after the item, instead of one file per
                // workbook.
                if (ExportExcelBase.IsExport)
                {
                    var excelFile = new ExcelFile();
                    // Only the first worksheet of each workbook is copied, under its own name, in
                    // the order the workbooks are listed.
                    foreach (GenericKV<string, ExcelFile, string> excel in jbdjWorkBook)
                    {
                        var jbExcelFile = excel.Key2;
                        excelFile.Worksheets.AddCopy(jbExcelFile.Worksheets[0].Name, jbExcelFile.Worksheets[0]);
                    }
                    ExcelAfterSplitItem excelSplitfileName = new ExcelAfterSplitItem();
                    excelSplitfileName.Name = item.TResult;
                    excelSplitfileName.FileName = string.Format("{0}.xlsx",excelSplitfileName.Name);
                    excelSplitfileName.FilePath = Path.Combine(saveFolder, excelSplitfileName.FileName);

                    // Passing -1 instead of a page number is how page numbering is switched off.
                    ExcelSpliter.ExcelSpliter.AddFooterHeader(excelFile.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, print_datetime);

                    excelFile.Save(excelSplitfileName.FilePath);
                    pageNumber++;
                    listExcelFileName.Add(excelSplitfileName);

                    ExcelSpliterToken token = new ExcelSpliterToken();
                    token.Item = excelSplitfileName;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        if (token.Cancel)
                        {
                            // This break leaves only the item loop, so the files saved up to and
                            // including the cancelled one are still returned.
                            break;
                        }
                    }
                }
                else
                {



                    foreach (GenericKV<string, ExcelFile, string> excelfile in jbdjWorkBook)
                    {
                        ExcelFile excel = excelfile.Key2;
                        // Each sheet is scaled to print on a single page both across and down
                        // before it is saved or split.
                        excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;


                        // The workbook's key is matched against each configured item's list of
                        // names. The first match decides how it is split, and no match means the
                        // workbook is saved whole under its key.
                        ModelSpliterItem modelSpliterItem = ExportExcelBase.SpliterConfig.Items.Find(itor => itor.Names.Contains(excelfile.Key1));
                        if (modelSpliterItem == null)
                        {
                            ExcelAfterSplitItem excelSplitfileName = new ExcelAfterSplitItem();
                            excelSplitfileName.Name = excelfile.Key1;
                            excelSplitfileName.FileName = string.Format("{0}.xlsx", excelSplitfileName.Name);
                            excelSplitfileName.FilePath = Path.Combine(saveFolder, excelSplitfileName.FileName);

                            ExcelSpliter.ExcelSpliter.AddFooterHeader(excel.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, print_datetime);

                            excel.Save(excelSplitfileName.FilePath);
                            pageNumber++;
                            listExcelFileName.Add(excelSplitfileName);

                            ExcelSpliterToken token = new ExcelSpliterToken();
                            token.Item = excelSplitfileName;
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                                if (token.Cancel)
                                {
                                    // A cancel here ends the whole export, and the files saved so
                                    // far are still returned.
                                    return listExcelFileName;
                                }
                            }
                        }
                        else
                        {
                            // The split produces any number of files and may check the token
                            // itself; the page counter moves on by the number of files it returns.
                            // A cancel there is recorded so the export stops too.
                            bool splitCancelled = false;
                            List<ExcelAfterSplitItem> listExcelStyle2 = ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, modelSpliterItem, excel, viewModel.PrintYeMa ? pageNumber : -1, print_datetime, tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));
                            // Example: if Split returns four files starting at page 2, the next
                            // file gets page 6.
                            pageNumber += listExcelStyle2.Count;
                            listExcelFileName.AddRange(listExcelStyle2);
                            if (splitCancelled)
                            {
                                return listExcelFileName;
                            }
                        }
                    }
                }
            }
            return listExcelFileName;
        }

        /// <summary>
        /// Here the caller supplies the workbooks and the starting page number, so numbering can
        /// continue from an earlier export. The split lookup uses Key3, while file names come from
        /// Key1.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string name,  string saveFolder,
                                                    List<GenericKV<string, ExcelFile, string>> excelfiles,
                                                     Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? print_datetime;
            print_datetime = null;
            if (PrintDatetime)
            {
                print_datetime = DateTime.Now;
            }

            List<ExcelAfterSplitItem> listExcelFileName = new List<ExcelAfterSplitItem>();
            foreach (GenericKV<string, ExcelFile, string> excelfile in excelfiles)
            {
                ExcelFile excel = excelfile.Key2;
                excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                ModelSpliterItem modelSpliterItem = ExportExcelBase.SpliterConfig.Items.Find(itor => itor.Names.Contains(excelfile.Key3));
                if (modelSpliterItem == null)
                {
                    ExcelAfterSplitItem excelSplitfileName = new ExcelAfterSplitItem();
                    excelSplitfileName.Name = excelfile.Key1;
                    excelSplitfileName.FileName = string.Format("{0}.xlsx", excelSplitfileName.Name);
                    excelSplitfileName.FilePath = Path.Combine(saveFolder, excelSplitfileName.FileName);

                    ExcelSpliter.ExcelSpliter.AddFooterHeader(excel.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, print_datetime);

                    excel.Save(excelSplitfileName.FilePath);
                    pageNumber++;
                    listExcelFileName.Add(excelSplitfileName);

                    ExcelSpliterToken token = new ExcelSpliterToken();
                    token.Item = excelSplitfileName;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        if (token.Cancel)
                        {
                            // A cancel on an unsplit file makes this overload return null rather
                            // than the files saved so far.
                            return null;
                        }
                    }
                }
                else
                {
                    // The callback goes straight to Split here, so this loop does not see a cancel
                    // raised inside the split.
                    List<ExcelAfterSplitItem> listExcelStyle2 = ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, modelSpliterItem, excel, PrintYeMa ? pageNumber : -1, print_datetime, tokenHandler);
                    pageNumber += listExcelStyle2.Count;
                    listExcelFileName.AddRange(listExcelStyle2);
                }
            }
            return listExcelFileName;
        }
    }

}
