/*
 * Exports empty guolu report tables to Excel, looking up split settings in SpliterConfig.Items by
 * table name, ignoring case. The first overload asks ExcelSpliter.SplitEmpty to cut each print
 * item's template into sheet files. It stamps each piece with the item's title and table number,
 * converts it to XLS through a GrapeCity sheet on the UI thread, and copies it into one combined
 * workbook. The second overload generates one sheet per indicator through
 * GuoLuTableGenerateHelper. It then saves that sheet whole as a single page or hands it to
 * ExcelSpliter.Split, numbering pages on from one indicator to the next. Both overloads return the
 * produced file items.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View;
using GemBox.Spreadsheet;
using Beldevo.Year_2017_Rep.View.glbcx;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Messaging;


namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcelEmpty
{
    /// <summary>
    /// 地区表-国录相关报表-导出空表
    /// </summary>
    internal class ExportExcelEmptyGlb : ExportExcelEmptyBase
    {
        /// <summary>
        /// Returns every split item produced, while the combined workbook written to saveFolder
        /// holds one worksheet per piece that converted to non-empty XLS.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, System.Collections.IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            // printItems must really be a List<PrintItem<ModelGLBInfo>>; any other list makes
            // items null and the loop below throws.
            List<PrintItem<IxvoLia.Model.ModelGLBInfo>> items = printItems as List<PrintItem<IxvoLia.Model.ModelGLBInfo>>;

            int pageNumber = 1;
            // Stays null, so no timestamp goes to SplitEmpty.
            DateTime? datetime = null;

            // Collects sheets from every item, so it is saved only once, after the loop.
            var allDocument = new GemBox.Spreadsheet.ExcelFile();

            for (int index = 0; index < items.Count; index++)
            {
                var item = items[index];

                // An item whose TableNameG matches no configured name is skipped entirely, adding
                // nothing to result or to the workbook.
                var spliter = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableNameG, StringComparer.OrdinalIgnoreCase));
                if (spliter == null)
                    continue;

                // Passed to SplitEmpty as its per-file callback: it edits the piece on disk, then
                // forwards the token to the caller's tokenHandler, which is called here without a
                // null check.
                Action<ExcelSpliterToken> handler = (token) =>
                {
                    var target = token.Item;
                    if (!File.Exists(target.FilePath))
                        return;

                    // For example, ZBBH "A1" with LSJBMC "X" gives "A1(X)", and an empty LSJBMC
                    // gives just "A1".
                    token.Item.ChineseName = string.Format("{0}{1}", item.TResult.ZBBH, string.IsNullOrEmpty(item.TResult.LSJBMC) ? "" : string.Format("({0})", item.TResult.LSJBMC));

                    GemBox.Spreadsheet.ExcelFile ef = GemBox.Spreadsheet.ExcelFile.Load(target.FilePath);
                    // Row index 1, column 0 is cell A2, which receives biaoti2.
                    ef.Worksheets[0].Cells[1, 0].Value = item.TResult.biaoti2;
                    bool flag = false;
                    GemBox.Spreadsheet.CellRange used = ef.Worksheets[0].GetUsedCellRange(true);
                    // Only the first cell holding a table-number label is rewritten; flag is
                    // needed because the inner break leaves only the column loop.
                    for (int i = 0; i <= used.LastRowIndex; i++)
                    {
                        for (int j = 0; j <= used.LastColumnIndex; j++)
                        {
                            if (ef.Worksheets[0].Cells[i, j].Value != null)
                            {
                                string oneValue = ef.Worksheets[0].Cells[i, j].Value.ToString();

                                if (!string.IsNullOrEmpty(oneValue))
                                {
                                    // Group 1 keeps the label with its spaces and an optional
                                    // ASCII or full-width colon, and at least one character must
                                    // follow it. So "表号：OLD" becomes "表号：" + ZBBH, and any text
                                    // before or after the label is dropped.
                                    if (System.Text.RegularExpressions.Regex.IsMatch(oneValue, @"(\s*表\s*号\s*[:：]?).+"))
                                    {
                                        System.Text.RegularExpressions.Match mat = System.Text.RegularExpressions.Regex.Match(oneValue, @"(\s*表\s*号\s*[:：]?).+");
                                        if (mat.Groups.Count > 1)
                                        {
                                            ef.Worksheets[0].Cells[i, j].Value = mat.Groups[1].Value + item.TResult.ZBBH;
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (flag)
                        {
                            break;
                        }
                    }
                    // The file is saved before tokenHandler runs, so the caller sees the edited
                    // piece.
                    ef.Save(target.FilePath);
                    tokenHandler(token);
                };

                // Pieces are written to the user's temporary folder under a name built from
                // TableNameG plus LSJBDM, with -1 for the page number and the null datetime.
                List<ExcelAfterSplitItem> splieter = IxvoLia.ExcelSpliter.ExcelSpliter.SplitEmpty(UserContext.Instance.TemporaryFolder
                                , string.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM), spliter, -1, datetime, handler);
                foreach (var one in splieter)
                {
                    GemBox.Spreadsheet.ExcelFile ef = null;
                    string sheetName = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        System.Windows.Threading.Dispatcher dispathcer = Application.Current.Dispatcher;
                        // GcSpreadSheet is a WPF control, so it is created on the application's
                        // dispatcher thread; Invoke waits until the XLS bytes are in ms before
                        // they are read.
                        dispathcer.Invoke(new Action(() =>
                        {
                            GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gcSpread1 = new GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet();
                            gcSpread1.OpenExcel(one.FilePath);
                            gcSpread1.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS);
                        }));
                        // A piece that yields no bytes gets no worksheet, but it is still added to
                        // result below.
                        if (ms.Length == 0)
                            continue;
                        // Rewinds the stream after SaveExcel so GemBox reads from its start.
                        ms.Position = 0;
                        ef = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsDefault);
                        sheetName = System.IO.Path.GetFileNameWithoutExtension(one.FilePath);
                        // The worksheet is named after the piece's file name without extension.
                        allDocument.Worksheets.AddCopy(sheetName, ef.Worksheets[0]);
                    }
                }

                pageNumber += splieter.Count;
                result.AddRange(splieter);
            }

            allDocument.Save(Path.Combine(saveFolder, string.Format("{0}_{1}_过录表_空表导出.xls", UserContext.Instance.CurrentYear, UserContext.Instance.Account.DQMC)));


            return result;
        }

        #region ExportGLB
        /// <summary>
        /// 地区-国录表-空表的数据打印
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="TableName">表名</param>
        /// <param name="TableNameG">国录表名</param>
        /// <param name="GuoLuJiBie">国录级别</param>
        /// <param name="quShuLeiXing">区数类型</param>
        /// <param name="jiSuanUnit">计算单位</param>
        /// <param name="glbIndicatorList">指标集合</param>
        /// <param name="saveFolder">导出文件所在文件夹</param>
        /// <param name="tokenHandler">回调方法，用于导出完毕以后的后续操作</param>
        /// <param name="pageNumber">打印起始页号</param>
        /// <param name="PrintDatetime">true 加入时间戳</param>
        /// <returns></returns>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameG, GuoLuJiBie GuoLuJiBie, QuShuLeiXing quShuLeiXing, JiSuanUnit jiSuanUnit, ObservableCollection<ModelGLBIndicator> glbIndicatorList, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            // Taken once, so every page of this export shares the same timestamp.
            DateTime? datetime = null;
            if (PrintDatetime)
            {
                datetime = DateTime.Now;
            }

            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();
            
            // The indicator with xuhao 0 serves as the header format added to every other
            // indicator's sheet, and it is never exported on its own.
            var selfHeadFormat = glbIndicatorList.Find(itor => itor.xuhao == 0);

            foreach (var indicatorItem in glbIndicatorList)
            {
                if (indicatorItem.xuhao == 0) continue;

                // Each indicator's files go into a subfolder named by its xuhao.
                string destDir = Path.Combine(saveFolder, indicatorItem.xuhao.ToString());
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                var glbs = new ObservableCollection<ModelGLBIndicator>();
                glbs.Add(indicatorItem);
                if (selfHeadFormat != null)
                    glbs.Add(selfHeadFormat);

                var isEmptySheet = false;

                ExcelFile ef = null;
                // The sheet is generated on the UI thread; Invoke runs synchronously, so ef is set
                // before it is used below.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ef = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(dqdm, TableName, glbs, GuoLuJiBie, quShuLeiXing, jiSuanUnit, ref isEmptySheet, false);
                }));

                var spliter = SpliterConfig.Items.Find(itor => itor.Names.Contains(TableNameG, StringComparer.OrdinalIgnoreCase));
                if (spliter == null)
                {
                    // With no split config, the whole sheet is scaled to one page wide and one
                    // page tall.
                    ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                    ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                    ExcelAfterSplitItem one = new ExcelAfterSplitItem();
                    one.Name = String.Format("{0}{1}", TableNameG, indicatorItem.xuhao);
                    // For example, TableNameG "G" with xuhao 3 gives Name "G3" and FileName
                    // "<CurrentYear>_G3.xlsx".
                    one.FileName = String.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, one.Name);
                    one.FilePath = Path.Combine(destDir, one.FileName);

                    // Passing -1 suppresses the page number when PrintYeMa is false. The whole
                    // sheet takes one page number, so the next indicator goes on after it.
                    IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet,PrintYeMa ? pageNumber : -1, datetime);
                    pageNumber++;

                    ef.Save(one.FilePath, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                    result.Add(one);

                    ExcelSpliterToken token = new ExcelSpliterToken();
                    token.Item = one;

                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        // Setting Cancel in the handler stops the remaining indicators; files
                        // already saved stay in result.
                        if (token.Cancel)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Split starts numbering at pageNumber, which then moves past every file it
                    // returns: starting at 2 with 3 files gives 5 for the next indicator.
                    var subFileCol = IxvoLia.ExcelSpliter.ExcelSpliter.Split(destDir, string.Format("{0}{1}", TableNameG, indicatorItem.xuhao), spliter, ef, PrintYeMa ? pageNumber : -1, datetime, tokenHandler);
                    pageNumber += subFileCol.Count;
                    result.AddRange(subFileCol);
                }
            }

            return result;
        } 
        #endregion
    }
}
