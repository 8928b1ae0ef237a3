/*
 * Exports analysis tables as Excel workbooks in two ways. The first overload walks a list of print
 * items and looks up each table's split configuration by table name. It asks the splitter for
 * empty sheets, rewrites each split file's title cells and code cell in a callback before
 * forwarding the token, then copies the first worksheet of every split file into one combined .xls
 * in the save folder. The second overload builds one table's spreadsheet on the UI thread and
 * loads it into GemBox in memory. It then either saves it whole, scaled to one page, or hands it
 * to the splitter when a configuration exists.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using GemBox.Spreadsheet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using GrapeCity.Windows.SpreadSheet.UI;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcelEmpty
{
    /// <summary>
    /// 空表导出类(分析表，Excel格式)
    /// </summary>
    public class ExportExcelEmptyFxb : ExportExcelEmptyBase
    {
        /// <summary>
        /// 导出分析表
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> spliterItemList = new List<ExcelAfterSplitItem>();
            // Callers must pass a List of PrintItem<ModelFXBInfo>, since the result of this cast
            // is used directly by the loop.
            List<PrintItem<ModelFXBInfo>> printItemList = printItems as List<PrintItem<ModelFXBInfo>>;
            int pageNumber = 1;  //分析表页码
            DateTime? printTime=null;
            // Receives one worksheet per converted split file and is saved once after all items
            // are processed.
            ExcelFile newexcelfiletemp = new ExcelFile();

            for (int i = 0; i < printItemList.Count; i++)
            {
                PrintItem<ModelFXBInfo> item = printItemList[i];

                // The table name is matched case-insensitively against each configured item's name
                // list; the first match wins, and items with no match produce nothing at all.
                ModelSpliterItem mSpliterItem = SpliterConfig.Items.Find((itor) =>
                {
                    return itor.Names.Contains(item.TResult.TableName, StringComparer.OrdinalIgnoreCase);
                });

                if (mSpliterItem != null)
                {
                    // Runs with each split token. It sets the display name to the analysis code,
                    // plus the level name in parentheses when there is one (code X, level Y gives
                    // "X(Y)"). It then stamps the two title rows, replaces the first cell matching
                    // the pattern, saves the file back and forwards the token.
                    Action<ExcelSpliterToken> tmphandler = delegate(ExcelSpliterToken token)
                    {
                        ExcelAfterSplitItem afterSpliter = token.Item;
                        token.Item.ChineseName = string.Format("{0}{1}", item.TResult.FXBBH,
                            string.IsNullOrEmpty(item.TResult.lsjbmc) ? "" : string.Format("({0})", item.TResult.lsjbmc));
                        // When the split file does not exist, the caller's handler is not called
                        // for this token.
                        if (!File.Exists(afterSpliter.FilePath))
                        {
                            return;
                        }
                        var excelFile = ExcelFile.Load(afterSpliter.FilePath);
                        // Column A of row 1 gets the second title and column A of row 0 the first
                        // title.
                        excelFile.Worksheets[0].Cells[1, 0].Value = item.TResult.BIAOTI2;
                        excelFile.Worksheets[0].Cells[0, 0].Value = item.TResult.BIAOTI1;
                        var hasTable = false;
                        var usedRange = excelFile.Worksheets[0].GetUsedCellRange(true);
                        // Scans row by row, left to right. Only the first cell whose text matches
                        // the pattern is overwritten with the table code; the inner break plus the
                        // hasTable check end both loops.
                        for (int r = 0; r <= usedRange.LastRowIndex; r++)
                        {
                            for (int c = 0; c <= usedRange.LastColumnIndex; c++)
                            {
                                if ((excelFile.Worksheets[0].Cells[r, c].Value!=null))
                                {
                                    var text = excelFile.Worksheets[0].Cells[r, c].Value.ToString();
                                    if (!string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"(\s*教财分析).+"))
                                    {
                                        excelFile.Worksheets[0].Cells[r, c].Value = item.TResult.FXBBH;
                                        hasTable = true;
                                        break;
                                    }
                                }
                            }
                            if (hasTable)
                            {
                                break;
                            }
                        }
                        excelFile.Save(afterSpliter.FilePath);
                        tokenHandler(token);
                        return;
                    };

                    var excelFileTemp = new List<ExcelAfterSplitItem>();
                    excelFileTemp = IxvoLia.ExcelSpliter.ExcelSpliter.SplitEmpty(UserContext.Instance.TemporaryFolder,
                        item.TResult.TableNameEX, mSpliterItem, -1, printTime, tmphandler);

                    foreach (ExcelAfterSplitItem spliter in excelFileTemp)
                    {
                        ExcelFile tempemptyExcel = null;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Invoke is synchronous, so the GrapeCity control is created on the
                            // application dispatcher and has rewritten the split file as XLS into
                            // the stream before GemBox reads it.
                            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                GcSpreadSheet sheet = new GcSpreadSheet();
                                sheet.OpenExcel(spliter.FilePath);
                                sheet.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS);
                            }));
                            // An empty stream means nothing was written, so this file is left out
                            // of the combined workbook.
                            if (ms.Length == 0)
                            {
                                continue;
                            }
                            // Rewind, because saving left the position at the end of the stream.
                            ms.Position = 0;
                            tempemptyExcel = ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsDefault);

                            // Each copied worksheet is named after its split file's name without
                            // the extension.
                            string strTableName = System.IO.Path.GetFileNameWithoutExtension(spliter.FilePath);
                            newexcelfiletemp.Worksheets.AddCopy(strTableName, tempemptyExcel.Worksheets[0]);
                        }
                    }

                    pageNumber += excelFileTemp.Count;
                    spliterItemList.AddRange(excelFileTemp);
                }
            }
            // The combined file name joins the current year and the account's DQMC value.
            newexcelfiletemp.Save(Path.Combine(saveFolder, string.Format("{0}_{1}_分析表_空表导出.xls", UserContext.Instance.CurrentYear, UserContext.Instance.Account.DQMC)));

            // Returns every split item, including any whose conversion yielded an empty stream and
            // so was not copied.
            return spliterItemList;
        }

        #region 导出到一个Excel
        /// <summary>
        /// 导出分析表
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameEX, GuoLuJiCiOption GuoLuJiCiOption,
            string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1,bool PrintDatetime=false)
        {
            DateTime? printTime = null;
            if (PrintDatetime)
                printTime = DateTime.Now;
            List<ExcelAfterSplitItem> spliterItemList = new List<ExcelAfterSplitItem>();
            // Same case-insensitive, first-match lookup as the other overload; null means the
            // table is saved unsplit.
            ModelSpliterItem mSpliterItem = SpliterConfig.Items.Find((itor) =>
            {
                return itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase);
            });
            bool isEmptySheet = false;
            ExcelFile excelfiletemp = null;
            using (MemoryStream ms = new MemoryStream())
            {
                // Each of the three flags is true only when GuoLuJiCiOption equals that value.
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    GcSpreadSheet sheet = 
                    Beldevo.Year_2017_Rep.View.dbsc.FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(dqdm, TableNameEX,
                    GuoLuJiCiOption == GuoLuJiCiOption.Sheng,
                    GuoLuJiCiOption == GuoLuJiCiOption.Shi,
                    GuoLuJiCiOption == GuoLuJiCiOption.Xian, ref isEmptySheet, true);
                    // A null sheet leaves the stream empty, which makes the method return null
                    // below.
                    if (sheet!=null)
                        sheet.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                }));
                ms.Position = 0;
                // Callers get null here, not an empty list, when no spreadsheet was generated.
                if (ms.Length == 0)
                {
                    return null;
                }
                excelfiletemp = ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
            }
            // Without a split configuration, the whole sheet becomes one file scaled to one page
            // wide and one page tall.
            if (mSpliterItem == null)
            {
                excelfiletemp.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                excelfiletemp.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                ExcelAfterSplitItem saveItem = new ExcelAfterSplitItem();
                saveItem.Name = TableNameEX;
                // For year Y and extended table name T, the file is Y_T.xlsx inside saveFolder.
                saveItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, saveItem.Name);
                saveItem.FilePath = Path.Combine(saveFolder, saveItem.FileName);
                // The page number is printed only when PrintYeMa is set; -1 is passed otherwise.
                IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(excelfiletemp.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, printTime);
                excelfiletemp.Save(saveItem.FilePath, SaveOptions.XlsxDefault);
                spliterItemList.Add(saveItem);

                ExcelSpliterToken token = new ExcelSpliterToken();
                token.Item = saveItem;
                // The token is built here because no splitter runs on this path. A handler that
                // sets Cancel returns early, but with the same list that would be returned anyway.
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        return spliterItemList;
                    }
                }
            }
            else
            {
                // The splitter receives saveFolder, the page-number choice, the print time and
                // tokenHandler directly.
                List<ExcelAfterSplitItem> mSpliterItemList = IxvoLia.ExcelSpliter.ExcelSpliter.Split(saveFolder, TableNameEX, mSpliterItem, excelfiletemp, PrintYeMa ? pageNumber : -1, printTime, tokenHandler);
                pageNumber += mSpliterItemList.Count;
                spliterItemList.AddRange(mSpliterItemList);
            }
            return spliterItemList;
        }

        #endregion
    }
}
