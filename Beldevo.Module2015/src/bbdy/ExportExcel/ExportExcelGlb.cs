/*
 * Builds spreadsheets of indicator data for the selected tables and saves them as xlsx files under
 * saveFolder. Each sheet is generated through GrapeCity on the WPF dispatcher thread, written into
 * a MemoryStream and reloaded as a GemBox workbook. The workbook then gets footer and header
 * settings before it is saved. The view-model overload maps the view model's level option, each
 * table's LSJBDM code and the money unit to generator enums. With IsExport set it writes one
 * workbook per table; otherwise it writes one workbook per indicator, which ExcelSpliter splits
 * when SpliterConfig has an entry for the table. pageNumber runs on across files, and tokenHandler
 * receives each saved item and can stop the export by setting Cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Beldevo.DataAccess;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using Beldevo.Model;
using Beldevo.Model.Enums;
using Beldevo.Model._2015;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using Beldevo.Module2015.GlbTableNameList;
using JiSuanUnit = Beldevo.Model.Enums.JiSuanUnit;
using QuShuLeiXing = Beldevo.Model.Enums.QuShuLeiXing;

namespace Beldevo.Module2015.bbdy.ExportExcel
{
    /// <summary>
    /// Both methods are static and return the saved files in the order they were written.
    /// </summary>
    internal class ExportExcelGlb : ExportExcelBase
    {
        #region 导出教财过录表

        /// <summary>
        /// 导出财政过录表
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            // Collects every saved file; this list is what callers get back after a cancel, a
            // caught error or a normal finish.
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            List<PrintItem<ModelGLBInfo>> Items = printItems as List<PrintItem<ModelGLBInfo>>;

            // Advances by one for each single file and by the split count for split tables, so
            // footer page numbers continue from table to table.
            int pageNumber = 1;

            //添加打印时间
            DateTime? datetime = null;
            // The time is taken once before the loop, so every file of one export carries the same
            // print time.
            if (viewModel.PrintDatetime)
            {
                datetime = DateTime.Now;
            }

            for (int i = 0; i < Items.Count; i++)
            {
                var item = Items[i];

                //获取指标数据
                var dalGlbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();

                //通过TableName获取指标项目数据
                var glbIndicatorList = dalGlbInfo.SelectIndicators(item.TResult.TableName);

                //取出项目序号为0的项等下打印时候把这项放到最后
                ModelGLBIndicator indicator0 = glbIndicatorList.Find(itor => itor.xuhao == 0);

                //过录级别
                GuoLuJiBie GuoLuJiBie = (GuoLuJiBie)(-1);
                // If GuoLuJiCiOption matches none of the four cases, the level stays the
                // out-of-range value -1 and the label stays empty, which leaves an empty middle
                // segment in the ChineseName below.
                string GuoLuJiBieDesc = String.Empty;
                //过录级别
                switch (viewModel.GuoLuJiCiOption)
                {
                    case GuoLuJiCiOption.Sheng:
                        GuoLuJiBie = GuoLuJiBie.Sheng;
                        GuoLuJiBieDesc = "省级";
                        break;
                    case GuoLuJiCiOption.City:
                        GuoLuJiBie = GuoLuJiBie.Shi;
                        GuoLuJiBieDesc = "市级";
                        break;
                    case GuoLuJiCiOption.Xian:
                        GuoLuJiBie = GuoLuJiBie.Xian;
                        GuoLuJiBieDesc = "县级";
                        break;
                    case GuoLuJiCiOption.Xiang:
                        GuoLuJiBie = GuoLuJiBie.Xiang;
                        GuoLuJiBieDesc = "乡级";
                        break;
                }

                //取数类型
                QuShuLeiXing quShuLeiXing = QuShuLeiXing.None;
                string quShuLeiXingDesc = String.Empty;
                // LSJBDM is compared with the QuShuLeiXing values cast to short; an unmatched code
                // keeps None, and both None and an unmatched code leave the label empty.
                switch (item.TResult.LSJBDM)
                {
                    case (short)QuShuLeiXing.HeJi:
                        quShuLeiXing = QuShuLeiXing.HeJi;
                        quShuLeiXingDesc = "合计";
                        break;
                    case (short)QuShuLeiXing.ZhongYang:
                        quShuLeiXing = QuShuLeiXing.ZhongYang;
                        quShuLeiXingDesc = "中央";
                        break;
                    case (short)QuShuLeiXing.DiFang:
                        quShuLeiXing = QuShuLeiXing.DiFang;
                        quShuLeiXingDesc = "地方";
                        break;
                    case (short)QuShuLeiXing.None:
                        quShuLeiXing = QuShuLeiXing.None;
                        break;
                }



                //计算单位
                JiSuanUnit jiSuanUnit = JiSuanUnit.Yuan;
                // MoneyUnit is a multiplier compared by exact double equality: 1 gives Yuan, 0.001
                // QianYuan and 0.0001 WanYuan, while any other value, such as 0.5, falls through
                // to YiYuan.
                if (viewModel.MoneyUnit == 1d)
                {
                    jiSuanUnit = JiSuanUnit.Yuan;
                }
                else if (viewModel.MoneyUnit == 0.001)
                {
                    jiSuanUnit = JiSuanUnit.QianYuan;
                }
                else if (viewModel.MoneyUnit == 0.0001)
                {
                    jiSuanUnit = JiSuanUnit.WanYuan;
                }
                else
                {
                    jiSuanUnit = JiSuanUnit.YiYuan;
                }


                // When IsExport is true, each print item becomes one workbook holding all of its
                // indicators. Otherwise the else branch gives each indicator its own folder and
                // file.
                if (IsExport == true)
                {
                    try
                    {
                        //根切要保存的文件夹
                        string saveSubFolder = Path.Combine(saveFolder, string.Format("{0}_{1}_过录表", viewModel.Dqdm, viewModel.Dqmc));
                        // The folder name joins region code, region name and a fixed suffix; for
                        // example, Dqdm "01" and Dqmc "A" give "01_A_过录表". Every table of the
                        // export goes into this one folder.
                        if (!Directory.Exists(saveSubFolder))
                        {
                            Directory.CreateDirectory(saveSubFolder);
                        }

                        //获取过录表
                        GemBox.Spreadsheet.ExcelFile guoluExcelFile = null;

                        //用于跨线程调用GrapeCity
                        Action action = null;

                        #region 生成教财表格
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The generator runs inside a lambda so it can be marshalled to the UI
                            // thread. The lambda writes into ms, which it captures from this using
                            // block.
                            action = () =>
                              {
                                  var guolu = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(viewModel.Dqdm,
                                                                       item.TResult.TableName, glbIndicatorList, GuoLuJiBie, quShuLeiXing, jiSuanUnit);

                                  if (guolu != null)
                                  {
                                      guolu.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.Xlsx);
                                  }

                              };
                            // Invoke is synchronous, so ms is already written, or still empty,
                            // when the call returns.
                            Application.Current.Dispatcher.Invoke(action, new object[] { });

                            //判断是否生产过录表
                            if (ms.Length == 0)
                            {
                                // An empty stream means the generator returned null; the method
                                // then returns null instead of the list, even if earlier tables
                                // were already saved.
                                return null;
                            }

                            // Writing leaves the stream position at the end of the data, so it
                            // must be rewound before GemBox can read the workbook from the start.
                            ms.Position = 0;

                            // The loaded workbook is used after ms is disposed, so from here on it
                            // does not rely on the stream.
                            guoluExcelFile = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);

                        }

                        #endregion


                        #region 更新并保存Excel表格



                        // Fitting to one page wide and one page high makes the whole sheet print
                        // on a single page.
                        guoluExcelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        guoluExcelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                        ExcelAfterSplitItem afterSplit = new ExcelAfterSplitItem();

                        // The parts are joined with underscores. For example, ZBBH "A1", level 省级
                        // and type 合计 give "A1_省级_合计", and that string also becomes the file name.
                        afterSplit.ChineseName = string.Format("{0}_{1}_{2}", item.TResult.ZBBH, GuoLuJiBieDesc,
                                                                    quShuLeiXingDesc);
                        // Name joins TableNameG and the LSJBDM code with no separator, e.g. "G1"
                        // and 2 give "G12".
                        afterSplit.Name = string.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM);

                        afterSplit.FileName = string.Format("{0}.xlsx", afterSplit.ChineseName);
                        afterSplit.FilePath = Path.Combine(saveSubFolder, afterSplit.FileName);
                        // With PrintYeMa off, -1 is passed in place of the page number; the
                        // counter still advances.
                        Beldevo.ExcelSpliter.ExcelSpliter.AddFooterHeader(guoluExcelFile.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, datetime);
                        pageNumber++;

                        guoluExcelFile.Save(afterSplit.FilePath, SaveOptions.XlsxDefault);

                        result.Add(afterSplit);

                        // The token is raised only after the file is saved and added to result, so
                        // a cancel keeps this file in the returned list.
                        ExcelSpliterToken token = new ExcelSpliterToken();
                        token.Item = afterSplit;
                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                // break leaves the table loop, and the method returns the files
                                // saved so far.
                                break;
                            }
                        }

                        #endregion

                    }
                    catch (Exception err)
                    {
                        // A ThreadAbortException is neither logged nor shown. Any other exception
                        // is logged and shown in a message box, and it ends the export with the
                        // files saved so far.
                        if (err is ThreadAbortException)
                        {

                        }
                        else
                        {
                            log.Error(@"导出教财过录表出现错误", err);
                            MessageBox.Show(@"导出教财过录表出现错误");
                            return result;
                        }
                    }
                }
                else
                {
                    // Each indicator except xuhao 0 gets a folder named by its xuhao, e.g. xuhao 3
                    // gives saveFolder\3. Files of the same indicator from different print items
                    // share that folder.
                    foreach (var itor in glbIndicatorList)
                    {
                        if (itor.xuhao == 0)//项目序号为0的是存放单位代码的没用处跳过
                        {
                            continue;
                        }

                        string saveSubFolder = Path.Combine(saveFolder, itor.xuhao.ToString());

                        if (!Directory.Exists(saveSubFolder))
                        {
                            Directory.CreateDirectory(saveSubFolder);
                        }

                        GemBox.Spreadsheet.ExcelFile f = null;

                        //包含项目序号为0的项在其后，当前循环项目序号为项目文件夹名称的第一列放上去


                        ObservableCollection<ModelGLBIndicator> glbs = new ObservableCollection<ModelGLBIndicator>();
                        glbs.Add(itor);
                       
                        // If the table has no xuhao 0 item, the sheet holds only the current
                        // indicator.
                        if (indicator0 != null)
                        {
                            glbs.Add(indicator0);
                        }

                        Action action = null;

                        using (MemoryStream ms = new MemoryStream())
                        {
                            action = () =>
                            {
                                var guolu = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(viewModel.Dqdm,
                                    item.TResult.TableName, glbs, GuoLuJiBie, quShuLeiXing, jiSuanUnit);

                                if (guolu != null)
                                {
                                    guolu.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.Xlsx);
                                }
                            };

                            // Same synchronous hand-off as above. The sheet is generated from
                            // glbs, so it covers only this indicator and the xuhao 0 item.
                            Application.Current.Dispatcher.Invoke(action, new object[] { });

                            if (ms.Length == 0)
                            {
                                // As in the whole-table path, a missing sheet returns null from
                                // the method and stops every remaining table and indicator.
                                return null;
                            }


                            ms.Position = 0;

                            f = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
                        }

                        // The splitter entry is found by TableNameG, ignoring case. With no entry,
                        // the sheet is saved as one page-fitted file; otherwise it is cut into
                        // several files by Split.
                        ModelSpliterItem itemSpliter = SpliterConfig.Items.Find(spliter => spliter.Names.Contains(item.TResult.TableNameG, StringComparer.OrdinalIgnoreCase));
                        if (itemSpliter == null)
                        {
                            f.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                            f.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                            ExcelAfterSplitItem afterSplit = new ExcelAfterSplitItem();
                            afterSplit.Name = string.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM);
                            afterSplit.FileName = string.Format("{0}.xlsx", afterSplit.Name);
                            // The file name is TableNameG followed by LSJBDM, so the same table
                            // name in different indicator folders does not collide.
                            afterSplit.FilePath = Path.Combine(saveSubFolder, afterSplit.FileName);
                            Beldevo.ExcelSpliter.ExcelSpliter.AddFooterHeader(f.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, datetime);

                            f.Save(afterSplit.FilePath, SaveOptions.XlsxDefault);
                            result.Add(afterSplit);

                            ExcelSpliterToken token = new ExcelSpliterToken();
                            token.Item = afterSplit;
                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                                if (token.Cancel)
                                {
                                    // Returning here stops both the indicator loop and the
                                    // table loop, so no further tables are exported.
                                    return result;
                                }
                            }

                            // The counter moves on only after the token is handled; continue then
                            // skips the split code for this indicator.
                            pageNumber++;
                            continue;
                        }

                        // Split writes its files into saveSubFolder and reports progress through
                        // tokenHandler itself. A cancel from inside Split is recorded so the loops
                        // stop too.
                        bool splitCancelled = false;
                        var spliterResult = Beldevo.ExcelSpliter.ExcelSpliter.Split(saveSubFolder, string.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM), itemSpliter, f, viewModel.PrintYeMa ? pageNumber : -1, datetime, tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));

                        //如果单位不是元
                        if (jiSuanUnit != JiSuanUnit.Yuan)
                        {
                            for (int j = 0; j < spliterResult.Count; j++)
                            {
                                ExcelAfterSplitItem spliteritem
                                    = spliterResult[j];

                                var excelspliteritem = GemBox.Spreadsheet.ExcelFile.Load(spliteritem.FilePath);
                                // The note goes in the first column of the row just below the last
                                // used row; for example, a last used row index of 20 puts it at
                                // row index 21.
                                excelspliteritem.Worksheets.ActiveWorksheet.Cells[excelspliteritem.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                                excelspliteritem.Save(spliteritem.FilePath);
                            }
                        }

                        // Advances by the number of split files, so the next file's page number
                        // follows on from them.
                        pageNumber += spliterResult.Count;

                        result.AddRange(spliterResult);
                        // Checked only after the notes and the page update, so files from a
                        // cancelled Split are still finished and returned.
                        if (splitCancelled)
                        {
                            return result;
                        }
                    }
                }
            }

            return result;
        }

        #endregion
        #region 导出教财过录表，无序号
        /// <summary>
        /// Runs the per-indicator export for a single table, with settings given by the caller
        /// instead of a view model. pageNumber lets a caller continue numbering from an earlier
        /// export, and the method returns null if a sheet cannot be generated.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameG, GuoLuJiBie GuoLuJiBie, QuShuLeiXing quShuLeiXing, JiSuanUnit jiSuanUnit, ObservableCollection<ModelGLBIndicator> glbIndicatorList, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            //添加打印时间
            DateTime? datetime = null;
            if (PrintDatetime)
            {
                datetime = DateTime.Now;
            }

            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            //取出项目序号为0的项等下打印时候把这项放到最后
            ModelGLBIndicator indicator0 = glbIndicatorList.Find(itor => itor.xuhao == 0);

             // Folders are named by each indicator's xuhao, as in the per-indicator path above,
             // and the xuhao 0 item is added after the current indicator.
             foreach (var itor in glbIndicatorList)
                    {
                        if (itor.xuhao == 0)//项目序号为0的是存放单位代码的没用处跳过
                        {
                            continue;
                        }

                        string saveSubFolder = Path.Combine(saveFolder, itor.xuhao.ToString());

                        if (!Directory.Exists(saveSubFolder))
                        {
                            Directory.CreateDirectory(saveSubFolder);
                        }

                        GemBox.Spreadsheet.ExcelFile f = null;

                        //包含项目序号为0的项在其后，当前循环项目序号为项目文件夹名称的第一列放上去


                        ObservableCollection<ModelGLBIndicator> glbs = new ObservableCollection<ModelGLBIndicator>();
                        glbs.Add(itor);

                        if (indicator0 != null)
                        {
                            glbs.Add(indicator0);
                        }

                        Action action = null;

                        using (MemoryStream ms = new MemoryStream())
                        {
                            action = () =>
                            {
                                var guolu = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(dqdm,
                                    TableName, glbs, GuoLuJiBie, quShuLeiXing, jiSuanUnit);

                                if (guolu != null)
                                {
                                    guolu.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.Xlsx);
                                }
                            };

                            Application.Current.Dispatcher.Invoke(action, new object[] { });

                            if (ms.Length == 0)
                            {
                                // Returning null here discards any files already listed in result.
                                return null;
                            }


                            ms.Position = 0;

                            f = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
                        }

                        // The splitter entry is looked up by TableNameG, ignoring case.
                        ModelSpliterItem itemSpliter = SpliterConfig.Items.Find(spliter => spliter.Names.Contains(TableNameG, StringComparer.OrdinalIgnoreCase));

                        if (itemSpliter == null)
                        {
                            f.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                            f.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                            ExcelAfterSplitItem afterSplit = new ExcelAfterSplitItem();
                            // Here the name uses the indicator's xuhao instead of a data-type
                            // code, e.g. "G1" with xuhao 3 gives "G13".
                            afterSplit.Name = string.Format("{0}{1}", TableNameG, itor.xuhao);
                            afterSplit.FileName = string.Format("{0}.xlsx", afterSplit.Name);
                            afterSplit.FilePath = Path.Combine(saveSubFolder, afterSplit.FileName);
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
                                    // break ends the indicator loop, and result is returned right
                                    // after it.
                                    break;
                                }
                            }

                            pageNumber++;
                            continue;
                        }

                        // tokenHandler goes straight to Split, which reports each file it writes.
                        var spliterResult = Beldevo.ExcelSpliter.ExcelSpliter.Split(saveSubFolder, string.Format("{0}{1}", TableNameG, itor.xuhao), itemSpliter, f, PrintYeMa ? pageNumber : -1, datetime, tokenHandler);

                        //如果单位不是元
                        if (jiSuanUnit != JiSuanUnit.Yuan)
                        {
                            for (int j = 0; j < spliterResult.Count; j++)
                            {
                                ExcelAfterSplitItem spliteritem
                                    = spliterResult[j];

                                var excelspliteritem = GemBox.Spreadsheet.ExcelFile.Load(spliteritem.FilePath);
                                excelspliteritem.Worksheets.ActiveWorksheet.Cells[excelspliteritem.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                                excelspliteritem.Save(spliteritem.FilePath);
                            }
                        }

                        // Keeps page numbers running on after the split files.
                        pageNumber += spliterResult.Count;

                        result.AddRange(spliterResult);
                    }
            return result;
        }
        #endregion
    }
}
