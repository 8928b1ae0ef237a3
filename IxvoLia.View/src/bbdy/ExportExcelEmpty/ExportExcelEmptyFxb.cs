/*
 * Exports analysis-table sheets to .xlsx files, either as empty templates built by
 * ExcelSpliter.SplitEmpty or from a sheet generated for a region code. The template overload wraps
 * the caller's token handler, so each saved piece is reopened, its two title rows and table-number
 * cell are filled from the print item, and only then is the caller told. The generated overload
 * builds the sheet on the application dispatcher and moves it into GemBox through an in-memory
 * XLSX stream. It then saves the sheet whole or hands it to ExcelSpliter.Split. Splitter entries
 * are matched on TableName ignoring case, while output files are named after TableNameEX.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using IxvoLia.View.dbsc;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using CellRange = GemBox.Spreadsheet.CellRange;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace IxvoLia.View.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyFxb : ExportExcelEmptyBase
    {
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            var result = new List<ExcelAfterSplitItem>();

            // The as cast yields null unless printItems is a List<PrintItem<ModelFXBInfo>>.
            var queryList = printItems as List<PrintItem<ModelFXBInfo>>;

            int pageNumber = 1;
            //打印的时间
            DateTime? printTime = null;  

            for (int i = 0; i < queryList.Count; i++)
            {
                var item = queryList[i];

                var spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableName,StringComparer.OrdinalIgnoreCase));

                if (spliterItem != null)
                {
                    // SplitEmpty receives this wrapper instead of tokenHandler; it captures this
                    // iteration's item, so each report's pieces get that report's titles and
                    // number.
                    Action<ExcelSpliterToken> action = token =>
                        {
                            var splitItem = token.Item;

                            // When the reported file is missing, the caller's handler is not
                            // called for that piece at all.
                            if (!File.Exists(splitItem.FilePath))
                            {
                                return;
                            }

                            var excel = ExcelFile.Load(splitItem.FilePath);
                            // Row 1 column 0 (cell A2) and row 0 column 0 (cell A1) are
                            // overwritten, whatever the template held there.
                            excel.Worksheets[0].Cells[1, 0].Value = item.TResult.BIAOTI2;//副标题
                            excel.Worksheets[0].Cells[0, 0].Value = item.TResult.BIAOTI1;//标题

                            Boolean flag = false;
                            // The scan covers only the used area, walking rows top to bottom and
                            // columns left to right.
                            CellRange range=excel.Worksheets[0].GetUsedCellRange(true);
                            for (int rowIndex = 0; rowIndex <= range.LastRowIndex; rowIndex++)
                            {
                                for(int columnIndex = 0; columnIndex <= range.LastColumnIndex; columnIndex++)
                                {
                                    var value = excel.Worksheets[0].Cells[rowIndex, columnIndex].Value;
                                    if (value != null)
                                    {
                                        string valueStr = value.ToString();
                                        // The pattern needs at least one character after the
                                        // marker text, so a cell holding only the marker is left
                                        // alone; the first matching cell is replaced wholesale by
                                        // FXBBH.
                                        if (!String.IsNullOrEmpty(valueStr) && Regex.IsMatch(valueStr, @"(\s*教财分析).+"))
                                        {
                                            excel.Worksheets[0].Cells[rowIndex, columnIndex].Value = item.TResult.FXBBH;
                                            flag = true;
                                            break;
                                        }
                                    }
                                }

                                // The inner break leaves only the column loop; this flag ends the
                                // row loop too, so at most one cell changes.
                                if (flag) break;
                            }
                            
                            // The file is saved before the caller's handler sees the token, so the
                            // handler finds the filled-in version.
                            excel.Save(splitItem.FilePath);
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                            }
                        };
                    // The output is named after TableNameEX, and -1 with a null print time means
                    // no page number or date is added.
                    var excelItemList = ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder, item.TResult.TableNameEX, spliterItem, -1, printTime, action);
                    pageNumber += excelItemList.Count;
                    result.AddRange(excelItemList);
                }
            }

            return result;
        }

        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm,string TableName,string TableNameEX,GuoLuJiCiOption GuoLuJiCiOption, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            //打印的时间
            DateTime? printTime = null;
            if (PrintDatetime)
            {
                printTime = DateTime.Now;
            }

            var result = new List<ExcelAfterSplitItem>();

            var spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(TableName, StringComparer.OrdinalIgnoreCase));

            bool isEmptySheet = false;
            GemBox.Spreadsheet.ExcelFile ef = null;

            using (MemoryStream ms = new MemoryStream())
            {
                // Dispatcher.Invoke blocks until the delegate has run on the UI thread, so ms is
                // filled, or left empty, before the lines below read it.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // The option becomes three flags, and exactly one of them is true when it
                    // equals Sheng, Shi or Xian.
                    var ss = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheet(dqdm, TableNameEX,
                        GuoLuJiCiOption == GuoLuJiCiOption.Sheng,
                        GuoLuJiCiOption == GuoLuJiCiOption.Shi,
                        GuoLuJiCiOption == GuoLuJiCiOption.Xian,
                        ref isEmptySheet);

                    if (ss != null)
                    {
                        ss.SaveExcel(ms, ExcelFileFormat.XLSX);
                    }
                }));

                // Rewinds after the write so GemBox loads from the start. Zero length means the
                // generator returned no sheet, and the method then returns null rather than an
                // empty list.
                ms.Position = 0;
                if (ms.Length == 0)
                {
                    return null;
                }

                ef = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
            }

             // In this overload, fit-to-one-page printing is set only on the unsplit path.
             if (spliterItem == null)//没有拆分设置
             {
                 ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                 ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                var item = new ExcelAfterSplitItem();
                item.Name = TableNameEX;
                item.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, item.Name);
                item.FilePath = Path.Combine(saveFolder, item.FileName);
                ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, printTime);
                ef.Save(item.FilePath);
                result.Add(item);

                var token = new ExcelSpliterToken();
                token.Item = item;
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                    if (token.Cancel)
                    {
                        // Cancel returns the list as it stands, which here holds just this one
                        // item.
                        return result;
                    }
                }
             }
             else//有拆分设置
             {
                // Split gets the caller's handler directly, so no title filling happens on this
                // path.
                var excelItemList = ExcelSpliter.ExcelSpliter.Split(saveFolder, TableNameEX, spliterItem, ef, PrintYeMa ? pageNumber : -1, printTime, tokenHandler);
                pageNumber += excelItemList.Count;
                result.AddRange(excelItemList);
             }

            return result;
        }
    }
}
