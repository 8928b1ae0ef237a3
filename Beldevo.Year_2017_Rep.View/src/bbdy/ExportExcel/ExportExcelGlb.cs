/*
 * Builds 过录表 spreadsheets and saves them as .xlsx files, reporting each saved file to the caller's
 * token handler. For each print item, the first overload loads the table's indicators and turns
 * the view model's level, fund-type code and money unit into the enums and labels the sheet
 * generator needs. Sheets are built on the WPF dispatcher. In IsExport mode each print item
 * becomes one file in a region folder. Otherwise each indicator gets its own folder and is saved
 * whole, or split by ExcelSpliter.Split when a matching SpliterConfig entry exists. The second
 * overload runs that per-indicator path for one table from explicit arguments, and both carry a
 * running page number across every file of the call.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using GemBox.Spreadsheet;
using IxvoLia.Model;
using IxvoLia.Configuration;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcel
{
    /// <summary>
    ///     教财过录表导出Excel的处理
    /// </summary>
    class ExportExcelGlb : ExportExcelBase
    {
        /// <summary>
        ///     导出数据
        /// </summary>
        /// <param name="viewModel">视图模型</param>
        /// <param name="saveFolder">保存路径</param>
        /// <param name="printItems">打印项集合</param>
        /// <param name="tokenHandler">操作信物处理器</param>
        /// <returns>导出Excel后的结果集合</returns>
        public static List<IxvoLia.ExcelSpliter.ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems,
            Action<IxvoLia.ExcelSpliter.ExcelSpliterToken> tokenHandler)
        {
            var allExcelAfterSplitItems = new List<IxvoLia.ExcelSpliter.ExcelAfterSplitItem>(); // 装载全部excel拆分结果

            // The caller must pass a List<PrintItem<ModelGLBInfo>>; for any other list type the
            // as-cast yields null and reading glbItems.Count then throws.
            var glbItems = printItems as List<PrintItem<ModelGLBInfo>>;
            // Shared by every file written in this call: an unsplit file advances it by one and a
            // split advances it by the number of files produced, so numbering runs on across
            // tables.
            var pageNumber = 1;

            // Taken once, so every footer written in this call shows the same time.
            DateTime? printDateTime = null;
            if (viewModel.PrintDatetime)
            {
                printDateTime = DateTime.Now;
            }

            //1.勾选IsPrint但勾选了打印空数据表格,导出时要导出空表; 2.对于没有权限的单位,IsPrint为false,但是需要导出
            var tempPrintEmptyTable = viewModel.PrintEmptyTable;
            if (!viewModel.IsPrint)
            {
                tempPrintEmptyTable = true;
            }

            for (var flag = 0; flag < glbItems.Count; flag++)
            {
                var item = glbItems[flag];

                //根据表名，取得对应的指标集合
                var idalGlb = DataAccess.DALResolver.Instance.Resolve<DataAccess.GlbInfo.IDALGlbInfo>();
                // Fetched once per print item; export mode passes the whole list to the generator,
                // the other mode feeds it one indicator at a time.
                var glbIndicatorList = idalGlb.SelectIndicators(item.TResult.TableName);

                //过录级别
                IxvoLia.Model.Enums.GuoLuJiBie GuoLuJiBie = IxvoLia.Model.Enums.GuoLuJiBie.None;
                string GuoLuJiBieStr = string.Empty;
                // Any option outside these four cases leaves the level None and the label empty,
                // which shows as an empty segment in ChineseName, e.g. "{ZBBH}__合计".
                switch (viewModel.GuoLuJiCiOption)
                {
                    case GuoLuJiCiOption.Sheng:
                        GuoLuJiBie = IxvoLia.Model.Enums.GuoLuJiBie.Sheng;
                        GuoLuJiBieStr = "省级";
                        break;
                    case GuoLuJiCiOption.Shi:
                        GuoLuJiBie = IxvoLia.Model.Enums.GuoLuJiBie.Shi;
                        GuoLuJiBieStr = "市级";
                        break;
                    case GuoLuJiCiOption.Xian:
                        GuoLuJiBie = IxvoLia.Model.Enums.GuoLuJiBie.Xian;
                        GuoLuJiBieStr = "县级";
                        break;
                    case GuoLuJiCiOption.Xiang:
                        GuoLuJiBie = IxvoLia.Model.Enums.GuoLuJiBie.Xiang;
                        GuoLuJiBieStr = "乡级";
                        break;
                }
                //取数类型
                IxvoLia.Model.Enums.QuShuLeiXing quShuLeiXing = IxvoLia.Model.Enums.QuShuLeiXing.None;
                string trendTypeStr = string.Empty;
                // Code 3 and any unlisted code map to None with an empty label, but the raw code
                // is still appended to Name, so code 2 gives "{TableNameG}2".
                switch (item.TResult.LSJBDM)
                {
                    case 0:
                        quShuLeiXing = IxvoLia.Model.Enums.QuShuLeiXing.HeJi;
                        trendTypeStr = "合计";
                        break;
                    case 1:
                        quShuLeiXing = IxvoLia.Model.Enums.QuShuLeiXing.ZhongYang;
                        trendTypeStr = "中央";
                        break;
                    case 2:
                        quShuLeiXing = IxvoLia.Model.Enums.QuShuLeiXing.DiFang;
                        trendTypeStr = "地方";
                        break;
                    case 3:
                        quShuLeiXing = IxvoLia.Model.Enums.QuShuLeiXing.None;
                        break;
                }
                //计算单位
                IxvoLia.Model.Enums.JiSuanUnit jisuanUnit = IxvoLia.Model.Enums.JiSuanUnit.None;
                // Exact equality against 1, 0.001 and 0.0001; any other value falls through to
                // YuanLeiJi.
                if (viewModel.MoneyUnit == 1)
                {
                    jisuanUnit = IxvoLia.Model.Enums.JiSuanUnit.Yuan;
                }
                else if (viewModel.MoneyUnit == 0.001)
                {
                    jisuanUnit = IxvoLia.Model.Enums.JiSuanUnit.QianYuan;
                }
                else if (viewModel.MoneyUnit == 0.0001)
                {
                    jisuanUnit = IxvoLia.Model.Enums.JiSuanUnit.WanYuan;
                }
                else
                {
                    jisuanUnit = IxvoLia.Model.Enums.JiSuanUnit.YuanLeiJi;
                }

                // IsExport comes from ExportExcelBase; when it is set, each print item is written
                // as a single file holding all its indicators, with no splitting and no
                // empty-sheet check.
                if (IsExport)
                {
                    try
                    {
                        var isEmptySheet = false;
                        //1. 按照单位代码创建文件夹
                        var unitCodeFolder = Path.Combine(saveFolder, String.Format("{0}_{1}_过录表", viewModel.Dqdm, viewModel.Dqmc));
                        if (!Directory.Exists(unitCodeFolder))
                        {
                            Directory.CreateDirectory(unitCodeFolder);
                        }
                        //2.生成excel对象
                        ExcelFile ef = null;
                        // Dispatcher.Invoke is synchronous, so ef and isEmptySheet are already
                        // filled in when it returns and the next lines can read them.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ef = View.glbcx.GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableName, glbIndicatorList, GuoLuJiBie
                            , quShuLeiXing
                            , jisuanUnit, ref isEmptySheet, viewModel.IsRetainTwoDecimalChecked);
                        }));

                        //教财过录表每张表格单独一页
                        ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        //3.不分表时，直接生成文件
                        var afterSplitItem = new IxvoLia.ExcelSpliter.ExcelAfterSplitItem();
                        // ChineseName feeds FileName, so ZBBH "B1" with 市级 and 中央 saves as
                        // "{CurrentYear}_B1_市级_中央.xlsx"; Name keys on the table and the fund-type
                        // code instead.
                        afterSplitItem.ChineseName = String.Format("{0}_{1}_{2}", item.TResult.ZBBH, GuoLuJiBieStr, trendTypeStr);
                        afterSplitItem.Name = String.Format("{0}{1}", item.TResult.TableNameG.ToString(), item.TResult.LSJBDM);
                        afterSplitItem.FileName = String.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, afterSplitItem.ChineseName);
                        afterSplitItem.FilePath = Path.Combine(unitCodeFolder, afterSplitItem.FileName);
                        // A page number of -1 means page numbers are not printed.
                        IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, printDateTime);
                        // The footer takes the number before it is advanced, so the first item's
                        // file shows 1 and the second shows 2.
                        pageNumber++;
                        ef.Save(afterSplitItem.FilePath, SaveOptions.XlsxDefault);
                        allExcelAfterSplitItems.Add(afterSplitItem);

                        //4.传回表格保存信物
                        var token = new IxvoLia.ExcelSpliter.ExcelSpliterToken();
                        token.Item = afterSplitItem;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            // Cancel breaks out of the print-item loop after this file is saved
                            // and listed, so the returned list still includes it.
                            if (token.Cancel)
                            {
                                break;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A thread abort is not logged and takes the return path with the items
                        // collected so far; any other error is logged and rethrown.
                        if (ex is System.Threading.ThreadAbortException)
                        {
                            return allExcelAfterSplitItems;
                            
                        }
                        else
                        {
                            log.Error("导出教财过录表出现错误", ex);
                            // Rethrowing stops the export at the first failing table; files saved
                            // for earlier items stay on disk.
                            throw ex;
                        }
                       
                    }
                }
                else
                {
                    // Each indicator gets a folder named by its xuhao, e.g. saveFolder\3. File
                    // names below do not include xuhao, so the folder is what keeps the indicators
                    // of one table apart.
                    foreach (ModelGLBIndicator temp in glbIndicatorList)
                    {
                        // 每个指标一个excel表
                        string exportTableFolder = Path.Combine(saveFolder, temp.xuhao.ToString());
                        if (!Directory.Exists(exportTableFolder))
                        {
                            Directory.CreateDirectory(exportTableFolder);
                        }

                        //一个zb一个excel生成
                        var glb = new ObservableCollection<ModelGLBIndicator>();
                        glb.Add(temp);

                        var isEmptySheet = false; //导出时，空表不导出

                        //如果按照分表方式导出excel
                        ExcelFile ef = null;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ef = View.glbcx.GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableName, glb, GuoLuJiBie
                            , quShuLeiXing
                            , jisuanUnit, ref isEmptySheet, viewModel.IsRetainTwoDecimalChecked);
                        }));

                        //因为没有权限时IsPrint可能为false，所以用tempPrintEmptyTable判断
                        if (tempPrintEmptyTable || (!isEmptySheet))
                        {
                            //3.分拆分析内容并导出Excel
                            IxvoLia.ExcelSpliter.Model.ModelSpliterItem spliterItem = null;
                            // Indicator 0 always uses the splitter entry listed under "gbczl"; the
                            // others look up the table's own name, ignoring case.
                            if (temp.xuhao != 0)
                            {
                                spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(item.TResult.TableNameG, StringComparer.OrdinalIgnoreCase));
                            }
                            else
                            {
                                spliterItem =
                                    SpliterConfig.Items.Find(
                                        itor => itor.Names.Contains("gbczl", StringComparer.OrdinalIgnoreCase));
                            }
                            //不能分拆
                            if (spliterItem == null)
                            {
                                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                                //生成新文档
                                var afterSplitItem2 = new IxvoLia.ExcelSpliter.ExcelAfterSplitItem();
                                afterSplitItem2.Name = String.Format("{0}{1}", item.TResult.TableNameG.ToString(), item.TResult.LSJBDM);
                                afterSplitItem2.FileName = String.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, afterSplitItem2.Name);

                                afterSplitItem2.FilePath = Path.Combine(exportTableFolder, afterSplitItem2.FileName);
                                IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, printDateTime);
                                ef.Save(afterSplitItem2.FilePath,SaveOptions.XlsxDefault);
                                allExcelAfterSplitItems.Add(afterSplitItem2);

                                //传回表格保存信物
                                var token = new IxvoLia.ExcelSpliter.ExcelSpliterToken();
                                token.Item = afterSplitItem2;
                                if (tokenHandler != null)
                                {
                                    tokenHandler(token);
                                    if (token.Cancel)
                                    {
                                        // Returning here stops both the indicator loop and the
                                        // print-item loop, so no further tables are exported.
                                        return allExcelAfterSplitItems;
                                    }
                                }

                                // An unsplit file takes one page number, so the next table
                                // starts at the number after it.
                                pageNumber++;
                                continue;
                            }

                            var splitResultExcelAfterSplitItems = (List<IxvoLia.ExcelSpliter.ExcelAfterSplitItem>)null;
                            bool splitCancelled = false;
                            // The splitter calls this once for each file it writes. A path that
                            // does not exist is skipped, so that file is neither annotated nor
                            // reported.
                            var splitExcelFileHandler = new Action<IxvoLia.ExcelSpliter.ExcelSpliterToken>(token =>
                            {
                                var excelAfterSplitItem = token.Item;
                                if (!File.Exists(excelAfterSplitItem.FilePath))
                                {
                                    return;
                                }
                                // Figures shown in thousands or ten-thousands are rounded and may
                                // not add up, so a note saying so goes in column A on the row
                                // after the last used row. Cancel set by the caller in this
                                // handler is recorded so the loops stop after the split.
                                if (jisuanUnit != IxvoLia.Model.Enums.JiSuanUnit.Yuan)
                                {
                                    var efcustom = ExcelFile.Load(excelAfterSplitItem.FilePath);
                                    // With the last used row at index 20, the note lands in column
                                    // A at row index 21.
                                    efcustom.Worksheets.ActiveWorksheet.Cells[efcustom.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                                    efcustom.Save(excelAfterSplitItem.FilePath);
                                }
                                if (tokenHandler != null)
                                {
                                    tokenHandler(token);
                                    // |= keeps a cancel raised for any earlier file of this split;
                                    // the flag is read only after Split returns.
                                    splitCancelled |= token.Cancel;
                                }
                            });

                            // Indicator 0 gets a "bczl" suffix on its base name, e.g. TableNameG
                            // "t1" with code 0 gives "t10bczl".
                            if (temp.xuhao != 0)
                            {
                                splitResultExcelAfterSplitItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(exportTableFolder,
                                    String.Format("{0}{1}", item.TResult.TableNameG.ToString(), item.TResult.LSJBDM),
                                    spliterItem, ef, viewModel.PrintYeMa ? pageNumber : -1, printDateTime, splitExcelFileHandler);
                            }
                            else
                            {
                                splitResultExcelAfterSplitItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(exportTableFolder,
                                    String.Format("{0}{1}bczl", item.TResult.TableNameG.ToString(), item.TResult.LSJBDM),
                                    spliterItem, ef, viewModel.PrintYeMa ? pageNumber : -1, printDateTime, splitExcelFileHandler);
                            }
                            // Each split file takes one page number: starting at 3 with 4 pieces,
                            // the next table starts at 7.
                            pageNumber += splitResultExcelAfterSplitItems.Count;
                            allExcelAfterSplitItems.AddRange(splitResultExcelAfterSplitItems);
                            // Files from a cancelled split are added to the list first, so the
                            // caller still receives everything that was written.
                            if (splitCancelled)
                            {
                                return allExcelAfterSplitItems;
                            }
                        }
                    }
                }
            }

            // Reached once every print item has been handled, or after the export-mode loop was
            // broken by a cancel.
            return allExcelAfterSplitItems;
        }

        /// <summary>
        ///     导出Excel
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="TableName">表格名称</param>
        /// <param name="GuoLuJiBie">过录级别</param>
        /// <param name="quShuLeiXing">取数类型</param>
        /// <param name="jiSuanUnit">计算单位</param>
        /// <param name="glbIndicatorList">指标集合</param>
        /// <param name="saveFolder">保存文件夹</param>
        /// <param name="tokenHandler">文件生成时处理器</param>
        /// <param name="printYeMa">打印页码</param>
        /// <param name="pageNumber">打印页码起始值</param>
        /// <returns>导出Excel后的结果集合</returns>
        public static List<IxvoLia.ExcelSpliter.ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameG,
            IxvoLia.Model.Enums.GuoLuJiBie GuoLuJiBie,
            IxvoLia.Model.Enums.QuShuLeiXing quShuLeiXing,
            IxvoLia.Model.Enums.JiSuanUnit jiSuanUnit,
            ObservableCollection<ModelGLBIndicator> glbIndicatorList,
            string saveFolder,
            Action<IxvoLia.ExcelSpliter.ExcelSpliterToken> tokenHandler, bool PrintYeMa,
            int pageNumber = 1,
            bool PrintDatetime = false)
        {
            // Runs the per-indicator path for one table without a view model. The caller supplies
            // level, fund type, unit and starting page, and two-decimal retention is always off.
            DateTime? printDateTime = null;
            if (PrintDatetime)
            {
                printDateTime = DateTime.Now;
            }
            var allExcelAfterSplitItems = new List<IxvoLia.ExcelSpliter.ExcelAfterSplitItem>(); // 装载全部excel拆分结果

            var specItem = glbIndicatorList.Find(itor => itor.xuhao == 0);

            // There is no empty-sheet check here, so every indicator is saved or split even when
            // the generator flags its sheet as empty.
            foreach (ModelGLBIndicator temp in glbIndicatorList)
            {
                // 每个指标一个excel表
                string exportTableFolder = Path.Combine(saveFolder, temp.xuhao.ToString());
                if (!Directory.Exists(exportTableFolder))
                {
                    Directory.CreateDirectory(exportTableFolder);
                }

                //一个zb一个excel生成
                var glb = new ObservableCollection<ModelGLBIndicator>();
                    glb.Add(temp);

                var isEmptySheet = false;
                //如果按照分表方式导出excel
                ExcelFile ef = null;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ef = View.glbcx.GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(dqdm, TableName, glb, GuoLuJiBie
                    , quShuLeiXing
                    , jiSuanUnit, ref isEmptySheet, false);
                }));

                //3.分拆分析内容并导出Excel
                IxvoLia.ExcelSpliter.Model.ModelSpliterItem spliterItem = null;
                if (temp.xuhao != 0)
                {
                    // The name is lowercased and "_xzhz" removed before lookup, e.g. "Abc_XZHZ"
                    // becomes "abc", so such a table uses the entry of the name without the
                    // suffix.
                    var newTableName = TableNameG.ToLower().Replace("_xzhz", "");
                    spliterItem = SpliterConfig.Items.Find(itor => itor.Names.Contains(newTableName, StringComparer.OrdinalIgnoreCase));
                }
                else
                {
                    spliterItem =
                        SpliterConfig.Items.Find(
                            itor => itor.Names.Contains("gbczl", StringComparer.OrdinalIgnoreCase));
                }
                //不能分拆
                if (spliterItem == null)
                {
                    ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                    ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                    //生成新文档
                    var afterSplitItem = new IxvoLia.ExcelSpliter.ExcelAfterSplitItem();
                    // Here the indicator's xuhao completes the name, e.g. TableNameG "t1" with
                    // xuhao 5 gives "t15".
                    afterSplitItem.Name = String.Format("{0}{1}", TableNameG, temp.xuhao);
                    afterSplitItem.FileName = String.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, afterSplitItem.Name);
                    afterSplitItem.FilePath = Path.Combine(exportTableFolder, afterSplitItem.FileName);
                    IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, printDateTime);
                    ef.Save(afterSplitItem.FilePath, SaveOptions.XlsxDefault);
                    allExcelAfterSplitItems.Add(afterSplitItem);

                    //传回表格保存信物
                    var token = new IxvoLia.ExcelSpliter.ExcelSpliterToken();
                    token.Item = afterSplitItem;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        if (token.Cancel)
                        {
                            // Cancel breaks the indicator loop; this file is already listed, and
                            // pageNumber is not advanced for it.
                            break;
                        }
                    }

                    // pageNumber is a by-value parameter, so the advanced count stays local. A
                    // caller chaining tables can add the returned list's Count to its own start
                    // value, since each file here takes one number.
                    pageNumber++;
                    continue;
                }

                var splitResultExcelAfterSplitItems = (List<IxvoLia.ExcelSpliter.ExcelAfterSplitItem>)null;
                // Adds the same rounding note as the first overload's handler, checked against the
                // jiSuanUnit parameter. It forwards each token but does not read Cancel.
                var splitExcelFileHandler = new Action<IxvoLia.ExcelSpliter.ExcelSpliterToken>(token =>
                {
                    var excelAfterSplitItem = token.Item;
                    if (!File.Exists(excelAfterSplitItem.FilePath))
                    {
                        return;
                    }
                    if (jiSuanUnit != IxvoLia.Model.Enums.JiSuanUnit.Yuan)
                    {
                        var efcustom = ExcelFile.Load(excelAfterSplitItem.FilePath);
                        efcustom.Worksheets.ActiveWorksheet.Cells[efcustom.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                        efcustom.Save(excelAfterSplitItem.FilePath);
                    }
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                    }
                });

                if (temp.xuhao != 0)
                {
                    splitResultExcelAfterSplitItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(exportTableFolder,
                        String.Format("{0}{1}", TableNameG, temp.xuhao),
                    spliterItem, ef, PrintYeMa ? pageNumber : -1, printDateTime, splitExcelFileHandler);

                }
                else
                {
                    splitResultExcelAfterSplitItems = IxvoLia.ExcelSpliter.ExcelSpliter.Split(exportTableFolder,
                        String.Format("{0}{1}bczl", TableNameG, temp.xuhao),
                    spliterItem, ef, PrintYeMa ? pageNumber : -1, printDateTime, splitExcelFileHandler);
                }
                // Same page arithmetic as the first overload: a split of 4 files starting at page
                // 3 moves the next indicator to 7.
                pageNumber += splitResultExcelAfterSplitItems.Count;
                allExcelAfterSplitItems.AddRange(splitResultExcelAfterSplitItems);
            }

            // Holds the files from every indicator, or those written up to a save whose token was
            // cancelled.
            return allExcelAfterSplitItems;
        }
    }
}
