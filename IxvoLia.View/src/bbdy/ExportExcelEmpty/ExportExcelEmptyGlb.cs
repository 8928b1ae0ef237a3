/*
 * Exports tables named by TableNameG to .xlsx files in two ways. The template overload mirrors the
 * analysis-table exporter: SplitEmpty builds empty pieces, and a wrapper handler rewrites each
 * piece's subtitle and table-number cell before passing the token on. The indicator overload makes
 * one workbook per indicator, adding the indicator whose xuhao is 0 when present. Each workbook is
 * built on the application dispatcher and saved under a sub-folder named by xuhao. Page numbers
 * run on across indicators in collection order, one per unsplit workbook and one per split piece.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.View.GuoLuTables;
using GemBox.Spreadsheet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace IxvoLia.View.bbdy.ExportExcelEmpty
{
    class ExportExcelEmptyGlb:ExportExcelEmptyBase
    {
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            var result = new List<ExcelAfterSplitItem>();

            // The as cast yields null unless printItems is a List<PrintItem<ModelGLBInfo>>.
            var queryList = printItems as List<PrintItem<ModelGLBInfo>>;

            int pageNumber = 1;
            //打印的时间
            DateTime? printTime = null;  

            for (int i = 0; i < queryList.Count; i++)
            {
                var item = queryList[i];

                // Config is matched on TableNameG ignoring case; the output name is TableNameG
                // followed by LSJBDM, so T and 01 give T01.
                var spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableNameG,StringComparer.OrdinalIgnoreCase));

                if (spliterItem != null)
                {
                    Action<ExcelSpliterToken> action = token =>
                        {
                            var splitItem = token.Item;

                            if (!File.Exists(splitItem.FilePath))
                            {
                                return;
                            }

                            var excel = ExcelFile.Load(splitItem.FilePath);
                            // Only the subtitle in A2 is replaced; the title in A1 stays as the
                            // template left it.
                            excel.Worksheets[0].Cells[1, 0].Value = item.TResult.biaoti2;

                            Boolean flag = false;
                            var bound = excel.Worksheets[0].GetUsedCellRange(true);
                            for (int rowIndex = 0; rowIndex <= bound.LastRowIndex; rowIndex++)
                            {
                                for (int columnIndex = 0; columnIndex <= bound.LastColumnIndex; columnIndex++)
                                {
                                    var value = excel.Worksheets[0].Cells[rowIndex, columnIndex].Value;
                                    if (value != null)
                                    {
                                        string valueStr = value.ToString();
                                        // Looks for the first cell containing 表号 with optional
                                        // spaces and an optional half- or full-width colon,
                                        // followed by at least one character.
                                        if (!String.IsNullOrEmpty(valueStr) && Regex.IsMatch(valueStr, @"(\s*表\s*号\s*[:：]?).+"))
                                        {
                                            Match match = Regex.Match(valueStr, @"(\s*表\s*号\s*[:：]?).+");
                                            if (match.Groups.Count > 1)
                                            {
                                                // The cell becomes the captured label, then ZBBH,
                                                // then 表, and any text before the label is dropped.
                                                // For example, 表号：A1表 with ZBBH B2 becomes 表号：B2表.
                                                excel.Worksheets[0].Cells[rowIndex, columnIndex].Value = match.Groups[1].Value + item.TResult.ZBBH + "表";
                                                flag = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (flag) break;
                            }
                            
                            excel.Save(splitItem.FilePath);
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                            }
                        };
                    // -1 and a null time mean these empty templates carry no page number or date.
                    var excelItemList = ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder, string.Format("{0}{1}",item.TResult.TableNameG,item.TResult.LSJBDM), spliterItem, -1, printTime, action);
                    pageNumber += excelItemList.Count;
                    result.AddRange(excelItemList);
                }
            }

            return result;
        }

        /// <summary>
        /// 国路表格导出
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="TableName"></param>
        /// <param name="TableNameG"></param>
        /// <param name="GuoLuJiBie"></param>
        /// <param name="quShuLeiXing"></param>
        /// <param name="jiSuanUnit"></param>
        /// <param name="glbIndicatorList"></param>
        /// <param name="saveFolder"></param>
        /// <param name="tokenHandler"></param>
        /// <param name="PrintYeMa"></param>
        /// <param name="pageNumber"></param>
        /// <param name="PrintDatetime"></param>
        /// <returns></returns>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm,string TableName, string TableNameG,
            GuoLuJiBie GuoLuJiBie,QuShuLeiXing quShuLeiXing, JiSuanUnit jiSuanUnit, ObservableCollection<ModelGLBIndicator> glbIndicatorList,
            string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            //打印的时间
            DateTime? printTime = null;
            if (PrintDatetime)
            {
                printTime = DateTime.Now;
            }   

            var result = new List<ExcelAfterSplitItem>();
            
            // The indicator with xuhao 0 is never exported alone; it is added to every other
            // indicator's workbook, and it is null when none exists.
            var block=glbIndicatorList.Find(itor => itor.xuhao == 0);

            foreach(var ind in glbIndicatorList)
            {
                if (ind.xuhao == 0) continue;

                // Each indicator gets its own sub-folder, created if absent; for example, xuhao 3
                // saves under saveFolder\3.
                var outputPath = Path.Combine(saveFolder, ind.xuhao.ToString());
                if (!Directory.Exists(outputPath))
                {
                    Directory.CreateDirectory(outputPath);
                }

                var glbs = new ObservableCollection<ModelGLBIndicator>();
                // The generator gets only this indicator, plus the xuhao 0 block when it exists.
                glbs.Add(ind);
                if (block != null) glbs.Add(block);

                bool isEmptySheet = false;
                GemBox.Spreadsheet.ExcelFile ef = null;

                // Invoke blocks until the UI-thread generator returns, so ef is set before it is
                // used below.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {                    
                    ef = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(dqdm,TableName, glbs, GuoLuJiBie,quShuLeiXing,
                        jiSuanUnit, ref isEmptySheet);
                }));


                // The lookup does not depend on the indicator, so every indicator takes the same
                // branch.
                var spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(TableNameG,StringComparer.OrdinalIgnoreCase));

                if (spliterItem == null)//没有拆分设置
                {
                    ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                    ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                    var item = new ExcelAfterSplitItem();
                    // The name is TableNameG plus xuhao; for example, G and 2 give G2, saved as
                    // {year}_G2.xlsx in folder 2.
                    item.Name = string.Format("{0}{1}",TableNameG,ind.xuhao);
                    item.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, item.Name);
                    item.FilePath = Path.Combine(outputPath, item.FileName);
                    // In the unsplit branch the whole sheet takes one page number, so the next
                    // indicator's file goes on after it.
                    ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, printTime);
                    pageNumber++;
                    ef.Save(item.FilePath);
                    result.Add(item);

                    var token = new ExcelSpliterToken();
                    token.Item = item;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        if (token.Cancel)
                        {
                            // Cancelling returns the files made so far and skips the remaining
                            // indicators.
                            return result;
                        }
                    }
                }
                else//有拆分设置
                {
                    // Split pieces go into the indicator's sub-folder, and each piece takes a page
                    // number; starting at 3 with 2 pieces, the next indicator starts at 5.
                    var excelItemList = ExcelSpliter.ExcelSpliter.Split(outputPath,string.Format("{0}{1}",TableNameG,ind.xuhao), spliterItem, ef, PrintYeMa ? pageNumber : -1, printTime, tokenHandler);
                    pageNumber += excelItemList.Count;
                    result.AddRange(excelItemList);
                }
            }

            return result;
        }
    }
}
