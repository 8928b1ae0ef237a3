/*
 * Produces split Excel files for summary tables, using the splitter configuration held by the base
 * class. The first ExportExcel walks a list of print items and lets the splitter write empty split
 * sheets for each table that has a splitter entry. The second generates one filled spreadsheet on
 * the WPF dispatcher thread and moves it through a memory stream into a GemBox workbook. It then
 * either saves that workbook whole or hands it to the splitter. Both overloads return descriptions
 * of the files written, and both need ExportExcelEmptyBase.Load to have run first.
 */
using System.Linq;
using System.Collections;
using Beldevo.ExcelSpliter;
using System.IO;
using Beldevo.ExcelSpliter.Model;
using GemBox.Spreadsheet;
using System.Collections.Generic;
using System.Windows;
using GrapeCity.Windows.SpreadSheet.Data;
using Beldevo.Module2015.SingleTableReport;
using System;
using System.Windows.Threading;

namespace Beldevo.Module2015.bbdy.ExportExcelEmpty
{
    //批量导出Excel
    public class ExportExcelEmptyZb : ExportExcelEmptyBase
	{

		public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
		{
            List<ExcelAfterSplitItem> ResultList = new List<ExcelAfterSplitItem>();
            // printItems must be a List<PrintItem<ModelZBInfo>>; any other list makes the as-cast
            // yield null, and the Count access below then throws.
            var ItemsTemp = printItems as List<PrintItem<Beldevo.Model._2015.ModelZBInfo>>;
            int pageNumber = 1;
			DateTime? now = null;
            for (int i = 0; i < ItemsTemp.Count; i++)
            {
                PrintItem<Beldevo.Model._2015.ModelZBInfo> item = ItemsTemp[i];
                // Each table is matched to the first configuration entry whose Names contain it,
                // ignoring case; a table with no entry produces no file.
                var spliterItem = ExportExcelEmptyBase.SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));
                if (spliterItem != null)
                {
                    // Page numbering is turned off with -1, and no print date is passed because
                    // now stays null.
                    var items = ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder, item.TResult.TableName, spliterItem, -1, now, tokenHandler);
                    pageNumber += items.Count;
                    ResultList.AddRange(items);
                }
            }
            return ResultList;
		}
        /// <summary>
        /// 最优禁用，能不用就不用。
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="LSJBDM"></param>
        /// <param name="MoneyUnit"></param>
        /// <param name="saveFolder"></param>
        /// <param name="tokenHandler"></param>
        /// <param name="PrintYeMa"></param>
        /// <param name="pageNumber"></param>
        /// <param name="PrintDatetime"></param>
        /// <returns></returns>
        public static List<ExcelAfterSplitItem> ExportExcel(string TableName, string dqdm, string LSJBDM, double MoneyUnit, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? now = null;
            if (PrintDatetime)
            {
                now = DateTime.Now;
            }
            List<ExcelAfterSplitItem> lst = new List<ExcelAfterSplitItem>();
            // spliterItem may be null here; that case selects the whole-workbook branch below.
            var spliterItem = ExportExcelEmptyBase.SpliterConfig.Items.Find(itor => itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase));
            ExcelFile excel = null;

            using (MemoryStream ms = new MemoryStream())
            {
                // Invoke blocks until the generator has run on the UI thread, so the stream is
                // complete by the time its length is checked.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    
                    var Temp = Beldevo.Module2015.SingleTableReport.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(dqdm, TableName, LSJBDM, MoneyUnit);
                    if (Temp != null)
                    {
                        Temp.SaveExcel(ms, ExcelFileFormat.XLSX);
                    }


                }));


                // When the generator returns null the stream stays empty, and the method returns
                // null rather than an empty list.
                if (ms.Length == 0) return null;

                // Saving leaves the stream positioned at its end; rewinding is needed so that the
                // load reads the workbook from the start.
                ms.Position = 0;
                excel = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }
            if (spliterItem == null)//未定义拆分的表，默认为每张表生成一个文件
            {
                // Setting both fit values to 1 scales the active sheet onto a single printed page.
                excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                var result = new ExcelAfterSplitItem();
                // For table T and LSJBDM 3, the file written is T_3.xlsx inside saveFolder.
                result.Name = string.Format("{0}_{1}", TableName, LSJBDM);
                result.FileName = string.Format("{0}.xlsx", result.Name);
                result.FilePath = Path.Combine(saveFolder, result.FileName);
                // PrintYeMa false passes -1, so no page number is printed; now holds the current
                // time only when PrintDatetime is set.
                ExcelSpliter.ExcelSpliter.AddFooterHeader(excel.Worksheets.ActiveWorksheet, PrintYeMa == true ? pageNumber : -1, now);
                excel.Save(result.FilePath, SaveOptions.XlsxDefault);
                lst.Add(result);
                var token = new ExcelSpliterToken();
                token.Item = result;
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)//是否取消拆分操作
                        return lst;
                }
            }
            else
            {
                // The split files share the TableName_LSJBDM base name and, when PrintYeMa is set,
                // their numbering starts at pageNumber.
                var items = ExcelSpliter.ExcelSpliter.Split(saveFolder, string.Format("{0}_{1}", TableName, LSJBDM), spliterItem, excel, PrintYeMa == true ? pageNumber : -1, now, tokenHandler);
                pageNumber += items.Count;
                lst.AddRange(items);
            }
            return lst;
        }
	}
}
