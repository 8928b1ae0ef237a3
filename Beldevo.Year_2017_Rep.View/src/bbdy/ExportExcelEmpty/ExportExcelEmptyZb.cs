/*
 * Builds blank-table Excel exports for summary tables. The list overload matches each print item
 * to a SpliterConfig.Items entry by table name. ExcelSpliter.SplitEmpty writes that item's split
 * files to the temporary folder, and a callback stamps each file's title and table number. Each
 * file is then reopened in a GcSpreadSheet on the UI dispatcher, converted to XLS, and its first
 * sheet is copied into one combined workbook in saveFolder. The single-table overload renders a
 * table through ZongBiaoTableGenerateHelper on the dispatcher, then either saves it whole or hands
 * it to ExcelSpliter.Split.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.FtpService;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.Model.Enums;
using GemBox.Spreadsheet;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.View.jblr;
using IxvoLia.JTableLibUnity;
using System.Windows.Threading;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyZb : ExportExcelEmptyBase
    {
        /// <summary>
        /// 空表批量化导出
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            // printItems has to be a List<PrintItem<ModelZBInfo>>; for any other type the as-cast
            // yields null and the loop below cannot read Count.
            var printItemsZb = printItems as List<PrintItem<ModelZBInfo>>;
            int pageNumber = 1;
            // Stays null here and is passed as is to SplitEmpty, unlike the other overload, which
            // can set the current time.
            DateTime? xayDatetime = null;

            //汇总导出文件
            ExcelFile excel = new ExcelFile();
            for (int i = 0; i < printItemsZb.Count; i++)
            {
                PrintItem<ModelZBInfo> item = printItemsZb[i];
                // Takes the first config entry whose Names contain the table name, ignoring case;
                // items with no entry are skipped and add nothing to the workbook or the result.
                IxvoLia.ExcelSpliter.Model.ModelSpliterItem spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));
                if (spliterItem == null)
                {
                    continue;
                }
                // Runs for each split file. It sets the display name to ZBBH, followed by LSJBMC
                // in parentheses when that is non-empty (ZBBH "A" and LSJBMC "B" give "A(B)"),
                // then edits and resaves the file. If the file is missing it returns before
                // calling tokenHandler, so the caller hears nothing about that file.
                Action<IxvoLia.ExcelSpliter.ExcelSpliterToken> tokenHandlerReplaceBiaoTiAndBiaoHao = token =>
                {
                    var afterItem = token.Item;
                    token.Item.ChineseName = string.Format("{0}{1}", item.TResult.ZBBH, string.IsNullOrEmpty(item.TResult.LSJBMC) ? "" : string.Format("({0})", item.TResult.LSJBMC));
                    if (!File.Exists(afterItem.FilePath))
                    {
                        return;
                    }
                    var childExcel = ExcelFile.Load(afterItem.FilePath);
                    // Row 1, column 0 is the second row's first cell, zero-based; it receives
                    // biaoti2.
                    childExcel.Worksheets[0].Cells[1, 0].Value = item.TResult.biaoti2;

                     bool isFind = false;
                     var range = childExcel.Worksheets[0].GetUsedCellRange(true);

                     for (int r = 0; r <= range.LastRowIndex; r++)
                     {
                         for (int c = 0; c <= range.LastColumnIndex; c++)
                         {
                             if (childExcel.Worksheets[0].Cells[r, c].Value != null)
                             {
                                 var cellValue = childExcel.Worksheets[0].Cells[r, c].Value.ToString();
                                 // The pattern is 表 and 号 with optional spaces, an optional half-
                                 // or full-width colon, then at least one more character, and
                                 // group 1 keeps only the label. A cell "表 号：123" with ZBBH "7"
                                 // becomes "表 号：教财7表"; any text before the label is dropped.
                                 if (!string.IsNullOrEmpty(cellValue)&&System.Text.RegularExpressions.Regex.IsMatch(cellValue, @"(\s*表\s*号\s*[:：]?).+"))
                                 {
                                     var mat=System.Text.RegularExpressions.Regex.Match(cellValue, @"(\s*表\s*号\s*[:：]?).+");
                                     if (mat.Groups.Count > 1) 
                                     {
                                        childExcel.Worksheets[0].Cells[r, c].Value = mat.Groups[1].Value+"教财" + item.TResult.ZBBH + "表";
                                        // Only the first matching cell, scanning row by row, is
                                        // rewritten; isFind ends the outer loop as well.
                                        isFind = true;
                                         break;
                                     }
                                 }
                             }
                         } 
                         if (isFind == true)
                         {
                             break;
                         }
                     }

                    // The file is saved before tokenHandler runs, so the handler sees the updated
                    // file.
                    childExcel.Save(afterItem.FilePath);

                    tokenHandler(token);
                };
                // Split files go to the temporary folder under the base name
                // "{TableName}_{LSJBDM}"; -1 is the value the other overload passes when page
                // numbers are off.
                List<ExcelAfterSplitItem> afterSplitItems = IxvoLia.ExcelSpliter.ExcelSpliter.SplitEmpty(UserContext.Instance.TemporaryFolder, string.Format("{0}_{1}", item.TResult.TableName, item.TResult.LSJBDM),
                    spliterItem, -1, xayDatetime, tokenHandlerReplaceBiaoTiAndBiaoHao);
                foreach (var spliter in afterSplitItems)
                {
                    ExcelFile childExcel = null;
                    Action xm = null;
                    // Dispatcher.Invoke is synchronous, so ms has been written by the time its
                    // length is checked; GcSpreadSheet is a WPF control and so is built on the
                    // dispatcher's thread.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        var d = Application.Current.Dispatcher;
                        if (xm == null)
                        {
                            xm = () =>
                            {
                                GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gcJtableShow = new GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet();
                                gcJtableShow.OpenExcel(spliter.FilePath);
                                gcJtableShow.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS);
                            };
                        }
                        d.Invoke(xm);
                        // A file that produced no bytes is left out of the combined workbook but
                        // is still in the returned list.
                        if (ms.Length == 0)
                        {
                            continue;
                        }
                        ms.Position = 0;
                        childExcel = ExcelFile.Load(ms, LoadOptions.XlsDefault);
                        var sheetName = System.IO.Path.GetFileNameWithoutExtension(spliter.FilePath);
                        excel.Worksheets.AddCopy(sheetName, childExcel.Worksheets[0]);
                    }
                }
                pageNumber += afterSplitItems.Count;

                result.AddRange(afterSplitItems);
            }

            // Written once per call, after all items, as "{CurrentYear}_{DQMC}_综表_空表导出.xls" in
            // saveFolder.
            excel.Save(System.IO.Path.Combine(saveFolder, string.Format("{0}_{1}_综表_空表导出.xls", UserContext.Instance.CurrentYear, UserContext.Instance.Account.DQMC)));//汇总导出文件
            return result;
        }

      
        /// <summary>
        /// Exports table TableName for dqdm and LSJBDM at MoneyUnit. PrintYeMa passes pageNumber to
        /// the footer code (otherwise -1), and PrintDatetime stamps the current time.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string TableName, string dqdm,string LSJBDM, double MoneyUnit, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? xayDatetime = null;
            if (PrintDatetime)
            {
                xayDatetime = DateTime.Now;
            }
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();
            IxvoLia.ExcelSpliter.Model.ModelSpliterItem spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase));
            bool isEmptySheet = false;
            ExcelFile excel = null;

            //生成空综表
            Action xm0 = null;
            // The generator runs on the dispatcher through a synchronous Invoke and writes XLSX
            // into ms; when it returns null, ms stays empty.
            using (MemoryStream ms = new MemoryStream())
            {
                var d = Application.Current.Dispatcher;
                if (xm0 == null)
                    xm0 = () =>
                    {
                        GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gcJtableZongBiao = Beldevo.Year_2017_Rep.View.dbsc.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(dqdm,
                            TableName, LSJBDM, ref isEmptySheet, MoneyUnit, false);
                        if (gcJtableZongBiao != null)
                        {
                            gcJtableZongBiao.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                        }
                    };
                d.Invoke(xm0);
                if (ms.Length == 0)
                {
                    // Returns null rather than an empty list, so callers must check for it.
                    return null; //没有生成任何综表
                }
                ms.Position = 0;
                excel = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }

            if (spliterItem == null)
            {
                #region 不需要拆分的excel

                // A table that is not split is scaled to one page wide and one page tall when
                // printed.
                excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                var excelAfterSplitItem = new ExcelAfterSplitItem();
                excelAfterSplitItem.Name = string.Format("{0}_{1}", TableName,LSJBDM);
                // For TableName "T1" and LSJBDM "01" the name is "T1_01" and the file is
                // "{CurrentYear}_T1_01.xlsx" in saveFolder.
                excelAfterSplitItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear,
                    excelAfterSplitItem.Name);
                excelAfterSplitItem.FilePath = System.IO.Path.Combine(saveFolder, excelAfterSplitItem.FileName);

                IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(excel.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber :
                -1, xayDatetime);
                excel.Save(excelAfterSplitItem.FilePath, SaveOptions.XlsxDefault);
                result.Add(excelAfterSplitItem);
                var token = new ExcelSpliterToken();
                token.Item = excelAfterSplitItem;
                // The handler is optional; if it sets Cancel, the list built so far is returned,
                // which here is the same one-item list as otherwise.
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        return result;
                    }
                }
                #endregion
            }
            else
            {
                // Pieces are written into saveFolder, and tokenHandler is passed through to Split.
                List<ExcelAfterSplitItem> afterSplitItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(saveFolder, string.Format("{0}_{1}", TableName,LSJBDM), spliterItem, excel, PrintYeMa ? pageNumber : -1, xayDatetime, tokenHandler);
                pageNumber += afterSplitItems.Count;
                result.AddRange(afterSplitItems);
            }
            return result;
        }


    }
}
