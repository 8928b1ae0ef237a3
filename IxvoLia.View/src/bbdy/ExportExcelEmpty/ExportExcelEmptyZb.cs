/*
 * Writes blank report templates to Excel files, splitting them with entries from SpliterConfig
 * matched case-insensitively by table name. The list overload uses SplitEmpty for each matched
 * item. It wraps the caller's token handler so each split file gets the subtitle and a rewritten
 * table-number cell before the caller sees it. The single-table overload builds the spreadsheet on
 * the UI thread and saves it to memory as XLSX. It reloads the file with GemBox, then either saves
 * it whole, fitted to one page, or splits it by the matched entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using IxvoLia.Model;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using System.IO;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.View.dbsc;
using Beldevo.Model._2015;

namespace IxvoLia.View.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyZb : ExportExcelEmptyBase
    {
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems,
            Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> results = new List<ExcelAfterSplitItem>();

            // printItems must really be a List<PrintItem<ModelZBInfo>>; the as-cast yields null
            // for any other type.
            var TableItems = printItems as List<PrintItem<ModelZBInfo>>;
            int index =  1;
            DateTime? DateTimePrintValue =null;
            for (int i = 0; i < TableItems.Count; i++)
            {
                var item = TableItems[i];
                // Items whose table name matches no spliter entry produce no files.
                ModelSpliterItem spliterItem = SpliterConfig.Items.Find(itor =>
                    itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase));
                if (spliterItem != null)
                {
                    // Runs once per split file; a file missing on disk is skipped and the caller's
                    // handler is not called for it.
                    Action<ExcelSpliterToken> myTokenHandler = (token) =>
                    {
                        ExcelAfterSplitItem splitItem = token.Item;
                        if (!File.Exists(splitItem.FilePath))
                            return;
                        var excelFile = GemBox.Spreadsheet.ExcelFile.Load(splitItem.FilePath);
                        // The cell in the second row and first column receives the table's
                        // subtitle.
                        excelFile.Worksheets[0].Cells[1, 0].Value = item.TResult.biaoti2;

                        bool finded = false;
                        GemBox.Spreadsheet.CellRange cellrange = excelFile.Worksheets[0].GetUsedCellRange(true);
                        // Scans the used range row by row; after the first table-number cell is
                        // rewritten, both loops stop.
                        for (int x = 0; x <= cellrange.LastRowIndex; x++)
                        {
                            for (int y = 0; y <= cellrange.LastColumnIndex; y++)
                            {
                                if (excelFile.Worksheets[0].Cells[x, y].Value != null)
                                {
                                    string Str = excelFile.Worksheets[0].Cells[x, y].Value.ToString();
                                    if (!string.IsNullOrEmpty(Str))
                                    {
                                        // Matches "表号" (spaces allowed between and around the
                                        // characters, colon optional) followed by at least one
                                        // character; group 1 keeps the label, so "表号：X" with ZBBH
                                        // "3" becomes "表号：教财3表".
                                        if (System.Text.RegularExpressions.Regex.IsMatch(Str, @"(\s*表\s*号\s*[:：]?).+"))
                                        {
                                            System.Text.RegularExpressions.Match MatchStr =
                                                System.Text.RegularExpressions.Regex.Match(Str,
                                                    @"(\s*表\s*号\s*[:：]?).+");
                                            if (MatchStr.Groups.Count > 1)
                                            {
                                                excelFile.Worksheets[0].Cells[x, y].Value =
                                                    MatchStr.Groups[1].Value + "教财" + item.TResult.ZBBH + "表";
                                                finded = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            if (finded)
                                break;
                        }
                        excelFile.Save(splitItem.FilePath);

                        tokenHandler(token);
                    };
                    // Files are named "{TableName}_{LSJBDM}", with no page number (-1) and no
                    // print date.
                    List<ExcelAfterSplitItem> newResults = ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder,
                        string.Format("{0}_{1}", item.TResult.TableName, item.TResult.LSJBDM), spliterItem, -1,
                        DateTimePrintValue,myTokenHandler);
                    index += newResults.Count;
                    results.AddRange(newResults);
                }
            }

            return results;
        }

        /// <summary>
        /// 导出Excel空表【支表】
        /// </summary>
        /// <param name="TableName">表名称</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="LSJBDM">管理层级代码</param>
        /// <param name="MoneyUnit">金额单位</param>
        /// <param name="saveFolder">保存路径</param>
        /// <param name="tokenHandler">委托</param>
        /// <param name="PrintYeMa">是否打印页码</param>
        /// <param name="PrintDatetime">是否打印日期</param>
        /// <param name="pageNumber">页码</param>
        /// <returns></returns>
        public static List<ExcelAfterSplitItem> ExportExcel(string TableName, string dqdm, string LSJBDM,
            double MoneyUnit, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa,
            int pageNumber = 1, bool PrintDatetime = false)
        {
            // The current time is taken once and stamped on every file from this call.
            DateTime? DateTimePrintValue = null;
            if (PrintDatetime)
            {
                DateTimePrintValue = System.DateTime.Now;
            }

            List<ExcelAfterSplitItem> results = new List<ExcelAfterSplitItem>();
            ModelSpliterItem spliterItem = SpliterConfig.Items.Find(itor =>
                itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase));

            bool isEmptySheet = false; //空表不导出到Excel
            GemBox.Spreadsheet.ExcelFile excelFile = null;
            using (MemoryStream ms = new MemoryStream())
            {
                // Spreadsheet generation runs synchronously on the UI thread through Invoke, and
                // this method waits for it before reading the stream.
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    var spread =
                        ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(dqdm, TableName, LSJBDM, ref isEmptySheet,
                            MoneyUnit);
                    if (spread != null)
                        spread.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                }));
                // If the generator returned nothing, the stream stays empty and the method returns
                // null rather than an empty list.
                if (ms.Length == 0)
                    return null;
                ms.Position = 0;
                excelFile = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
            }

            // Without a split entry, the whole active sheet is scaled to one page wide and tall
            // and saved as "{year}_{TableName}_{LSJBDM}.xlsx".
            if (spliterItem == null)
            {
                excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                ExcelAfterSplitItem splitItem = new ExcelAfterSplitItem();
                splitItem.Name = string.Format("{0}_{1}", TableName, LSJBDM);
                splitItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, splitItem.Name);
                splitItem.FilePath = Path.Combine(saveFolder, splitItem.FileName);
                // The footer gets a page number only when PrintYeMa is set; otherwise -1 is
                // passed.
                ExcelSpliter.ExcelSpliter.AddFooterHeader(excelFile.Worksheets.ActiveWorksheet,
                    PrintYeMa ? pageNumber : -1, DateTimePrintValue);
                excelFile.Save(splitItem.FilePath, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                results.Add(splitItem);
                ExcelSpliterToken token = new ExcelSpliterToken();
                token.Item = splitItem;

                // tokenHandler may be null; whether or not the handler sets Cancel, the list
                // holding the single file is returned.
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (!token.Cancel)
                        return results;
                }
            }
            else
            {
                // Split files are reported through the caller's handler directly, without the cell
                // rewriting used by the list overload.
                List<ExcelAfterSplitItem> newResults = ExcelSpliter.ExcelSpliter.Split(saveFolder,
                    string.Format("{0}_{1}", TableName, LSJBDM), spliterItem, excelFile, PrintYeMa ? pageNumber : -1,
                    DateTimePrintValue, tokenHandler);
                pageNumber += newResults.Count;

                results.AddRange(newResults);
            }
            return results;
        }
    }
}
