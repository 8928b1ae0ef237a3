/*
 * Writes analysis-table spreadsheets to xlsx files in saveFolder. The list overload makes empty
 * split forms through ExcelSpliter.SplitEmpty, and only for print items whose TableName has a
 * SpliterConfig entry. The single-table overload generates a filled sheet through GrapeCity on the
 * UI thread and reloads it with GemBox. It then saves that sheet either as one page-fitted file or
 * split according to the config, and each saved file is reported through tokenHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using Beldevo.Model._2015;
using GemBox.Spreadsheet;
using Beldevo.Module2015.SingleTableReport;
using IxvoLia.Model;

namespace Beldevo.Module2015.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyFxb : ExportExcelEmptyBase
    {
        #region 导出分析表
        /// <summary>
        /// 将选中分析表批量导出为空报表首页
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, System.Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            List<PrintItem<ModelFXBInfo>> Items = printItems as List<PrintItem<ModelFXBInfo>>;


            int pageNumber = 1;

            //添加打印时间
            DateTime? datetime = null;

            // Items with no matching splitter entry produce no file at all.
            for (int i = 0; i < Items.Count; i++)
            {
                var item = Items[i];

                var itemSpliter = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));

                if (itemSpliter != null)
                {
                    // Files are named from TableNameEX. The footer gets -1 for the page, and
                    // datetime is always null here, so no page number or time is passed.
                    var splitItems = Beldevo.ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder, item.TResult.TableNameEX, itemSpliter, -1, datetime, tokenHandler);

                    pageNumber += splitItems.Count;

                    result.AddRange(splitItems);
                }
            }

            return result;
        }

        /// <summary>
        /// 将分析表导出为空报表首页
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameEX, GuoLuJiCiOption GuoLuJiCiOption, string saveFolder, System.Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            //添加打印时间
            DateTime? datetime = null;
            if (PrintDatetime)
            {
                datetime = DateTime.Now;
            }

            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            // The splitter entry is matched on TableName, ignoring case, while files are named
            // from TableNameEX.
            var itemSpliter = SpliterConfig.Items.Find(itor => itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase));

            GemBox.Spreadsheet.ExcelFile f = null;

            Action action = null;

            using (MemoryStream ms = new MemoryStream())
            {
                action = () =>
                  {
                      // Each flag is true only for Sheng, City or Xian respectively; any other
                      // option, such as Xiang, passes all three as false.
                      var fxb = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(dqdm,
                  TableNameEX, Beldevo.Module2015.bbdy.GuoLuJiCiOption.Sheng == GuoLuJiCiOption, Beldevo.Module2015.bbdy.GuoLuJiCiOption.City == GuoLuJiCiOption, Beldevo.Module2015.bbdy.GuoLuJiCiOption.Xian == GuoLuJiCiOption);

                      if (fxb != null)
                      {
                          fxb.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.Xlsx);
                      }

                  };
                // The synchronous Invoke returns only after the generator has written to ms, or
                // has left it empty.
                Application.Current.Dispatcher.Invoke(action, new object[] { });

                ms.Position = 0;

                if (ms.Length == 0)
                {
                    // An empty stream means no sheet was generated, and the method returns null.
                    return null;
                }

                f = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }

            if (itemSpliter == null)
            {
                // Without a splitter entry, the whole sheet is fitted to a single printed page.
                f.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                f.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                ExcelAfterSplitItem afterSplit = new ExcelAfterSplitItem();
                afterSplit.Name = TableNameEX;
                afterSplit.FileName = string.Format("{0}.xlsx", afterSplit.Name);
                afterSplit.FilePath = Path.Combine(saveFolder, afterSplit.FileName);
                Beldevo.ExcelSpliter.ExcelSpliter.AddFooterHeader(f.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, datetime);

                f.Save(afterSplit.FilePath, SaveOptions.XlsxDefault);
                result.Add(afterSplit);

                ExcelSpliterToken token = new ExcelSpliterToken();
                token.Item = afterSplit;
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        // The single file is already saved and listed, so a cancel still returns
                        // it.
                        return result;
                    }
                }
            }
            else
            {
                // Split writes its own files into saveFolder, reports each one through
                // tokenHandler and numbers pages from pageNumber.
                var splitItems = Beldevo.ExcelSpliter.ExcelSpliter.Split(saveFolder, TableNameEX, itemSpliter, f, PrintYeMa ? pageNumber : -1, datetime, tokenHandler);

                pageNumber += splitItems.Count;
                result.AddRange(splitItems);
            }

            return result;
        }
        #endregion
    }
}
