/*
 * Writes workbooks as .xlsx files into a save folder, using SpliterConfig to decide which names
 * get split. The first overload matches each print item's TResult against config names and passes
 * matches to SplitEmpty. The second takes named in-memory workbooks, saves unmatched ones whole
 * with footer and header, and passes matched ones to Split. That overload advances a running page
 * number by the count of files produced, and the caller's tokenHandler can cancel it.
 */
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO;
namespace Beldevo.Module2015.bbdy.ExportExcelEmpty
{
    /// <summary>
    /// 封面景保处-信息入库-信息拆分导出管理 
    /// </summary>
    public class ExportExcelEmptyCoverJB : ExportExcelEmptyBase
    {
        #region  公用方法
        /// <summary>
        /// 无模板导出逻辑
        /// </summary>
        /// <param name="saveFolder"></param>
        /// <param name="printItems"></param>
        /// <param name="tokenHandler"></param>
        /// <returns></returns>
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> newItem = new List<ExcelAfterSplitItem>();

            // printItems must be a List<PrintItem<string>>; any other IList type makes this null,
            // and Count below then throws.
            List<PrintItem<string>> selectedItems = printItems as List<PrintItem<string>>;
            int pageNumber = 1;
            DateTime? datetime = null;
            for (int i = 0; i < selectedItems.Count; i++) //应用“应用拆分配置”
            {
                PrintItem<string> item = selectedItems[i];

                //找到对应spliterConfig
                //如果每个名称都不匹配，则只能按照原文件导出
                ModelSpliterItem spliterConfigItem = SpliterConfig.Items.Find(
                    itor => itor.Names.Contains(item.TResult));

                // Items whose name matches no config entry are skipped, so they produce no file in
                // this overload.
                if (spliterConfigItem != null)
                {
                    // -1 and a null date are the same values the other overload passes when page
                    // numbers and dates are off.
                    var newItems = ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder, item.TResult, spliterConfigItem, -1, datetime, tokenHandler);

                    pageNumber += newItems.Count;
                    newItem.AddRange(newItems);
                }
            }

            return newItem;
        }

        /// <summary>
        /// 一般导出
        /// </summary>
        /// <param name="name"></param>
        /// <param name="saveFolder"></param>
        /// <param name="excelfiles">生成的sheet</param>
        /// <param name="tokenHandler"></param>
        /// <param name="PrintYeMa">是否打印页码</param>
        /// <param name="pageNumber">起始页码</param>
        /// <param name="PrintDatetime">是否导出日期</param>
        /// <returns></returns>
        public static List<ExcelAfterSplitItem> ExportExcel(string name, string saveFolder, List<GenericKV<string, ExcelFile>> excelfiles, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? datetime = null;
            // The time is read once, so every file in this call carries the same date.
            if (PrintDatetime)
            { datetime = DateTime.Now; }
            List<ExcelAfterSplitItem> newitem = new List<ExcelAfterSplitItem>();
            foreach (GenericKV<string, ExcelFile> excelfile in excelfiles)
            {
                var file = excelfile.Key2;
                // Each active sheet is scaled to print on one page wide and one page tall, before
                // either branch.
                file.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                file.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                // Find returns the first entry whose Names contains the key, or null when none
                // does.
                ModelSpliterItem m = SpliterConfig.Items.Find(itor => itor.Names.Contains(excelfile.Key1)); //如果每个名称都不匹配，则只能按照原文件导出
                if (m == null)
                {
                    ExcelAfterSplitItem item = new ExcelAfterSplitItem();
                    item.Name = excelfile.Key1;
                    item.FileName = string.Format("{0}.xlsx", item.Name);
                    item.FilePath = Path.Combine(saveFolder, item.FileName);

                    // -1 is passed when PrintYeMa is false.
                    ExcelSpliter.ExcelSpliter.AddFooterHeader(file.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, datetime);
                    file.Save(item.FilePath, SaveOptions.XlsxDefault);
                    // Example: a whole file saved with page 3 moves the counter to 4 for the next
                    // file.
                    pageNumber++;
                    newitem.Add(item);

                    ExcelSpliterToken token = new ExcelSpliterToken();
                    token.Item = item;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        // Cancelling returns null and drops the list, but files already saved stay
                        // on disk.
                        if (token.Cancel)
                            return null;
                    }

                    continue;
                }

                var newItems = ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, m, file, PrintYeMa ? pageNumber : -1, datetime, tokenHandler);
                // Example: starting at 4 with three split files, the next workbook starts at 7.
                pageNumber += newItems.Count;
                newitem.AddRange(newItems);
            }
            return newitem;
        }
        #endregion
    }
}
