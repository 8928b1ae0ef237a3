/*
 * Turns cover-sheet report names or ready GemBox workbooks into saved .xlsx files: one file per
 * report, or several when a splitter entry lists the report name. Both overloads look the name up
 * in the cached SpliterConfig, so ExportExcelEmptyBase.Load must have filled it first, or the
 * lookup throws on null. Split work goes to ExcelSpliter together with the token handler. Unsplit
 * workbooks are footed, saved and reported here, and in the workbook overload page numbers run on
 * across the list in order.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace IxvoLia.View.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyCoverJB : ExportExcelEmptyBase
    {
        /// <summary>
        /// 导出所有的打印的封皮表格
        /// </summary>
        /// <param name="saveFolder"></param>
        /// <param name="printItems"></param>
        /// <param name="tokenHandler"></param>
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            //导出结果
            var result = new List<ExcelAfterSplitItem>();

            // printItems must really be a List<PrintItem<string>>; the as cast gives null for any
            // other type, and the loop then fails on Count.
            var queryList = printItems as List<PrintItem<string>>;

            //页码建立，在拆分表格的时候要集成这个页码
            int pageNumber = 1;

            //打印的时间
            DateTime? printTime = null;

            for (int i = 0; i < queryList.Count; i++)
            {
                var item = queryList[i];

                // Names are matched with a plain Contains on the report name, and a report with no
                // matching entry produces no file here.
                var spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult));

                if (spliterItem != null)
                {
                    // Passes -1, the same value the other overloads use when page numbers are off,
                    // and a null print time, so these empty sheets get neither.
                    var excelItemList = ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder, item.TResult, spliterItem, -1, printTime, tokenHandler);
                    pageNumber += excelItemList.Count;
                    result.AddRange(excelItemList);
                }
            }

            return result;
        }

        public static List<ExcelAfterSplitItem> ExportExcel(string name, string saveFolder, List<GenericKV<string, ExcelFile>> excelfiles, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            //打印的时间
            DateTime? printTime = null;
            if (PrintDatetime)
            {
                printTime = DateTime.Now;
            }

            //导出报表所有结果
            List<ExcelAfterSplitItem> afterSplits = new List<ExcelAfterSplitItem>();

            foreach (var excelfile in excelfiles)
            {
                var ef = excelfile.Key2;
                // Scales the active sheet to one page wide and one page tall before either branch
                // uses the workbook.
                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                var spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(excelfile.Key1));

                if (spliterItem == null)//没有拆分设置
                {
                    var item = new ExcelAfterSplitItem();
                    item.Name = excelfile.Key1;
                    // The file name joins the current year and the report name; for example, year
                    // 2015 and name A give 2015_A.xlsx inside saveFolder.
                    item.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, item.Name);
                    item.FilePath = Path.Combine(saveFolder, item.FileName);
                    ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, printTime);
                    ef.Save(item.FilePath);
                    // An unsplit workbook takes one page number, so starting at 1, three unsplit
                    // workbooks are numbered 1, 2 and 3.
                    pageNumber++;
                    afterSplits.Add(item);

                    var token = new ExcelSpliterToken();
                    token.Item = item;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        if (token.Cancel)
                        {
                            // A handler that sets Cancel stops the whole export and null is
                            // returned, so files already saved stay on disk but are not listed to
                            // the caller.
                            return null;
                        }
                    }
                }
                else//有拆分设置
                {
                    var excelItemList = ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, spliterItem, ef, PrintYeMa ? pageNumber : -1, printTime, tokenHandler);
                    // Split output takes one page number per piece: with pageNumber 2 and a
                    // workbook split into 3 files, the next workbook starts at 5.
                    pageNumber += excelItemList.Count;
                    afterSplits.AddRange(excelItemList);
                }
            }

            return afterSplits;
        }
    }
}
