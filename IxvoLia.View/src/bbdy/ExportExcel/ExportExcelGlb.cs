/*
 * Turns GLB table data into spreadsheet files and returns one ExcelAfterSplitItem for each file
 * written. The first ExportExcel converts the view model's level option, each table's LSJBDM and
 * the money unit into GuoLuJiBie, QuShuLeiXing and JiSuanUnit, then loops over the tables. The
 * second ExportExcel takes those values directly for a single table. Each sheet is built by
 * GuoLuTableGenerateHelper on the dispatcher thread. It is then either saved whole on one page or
 * cut up by ExcelSpliter.Split using the matching SpliterConfig item. A running pageNumber feeds
 * the footers, and tokenHandler sees each file and can cancel the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.View.GuoLuTables;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using System.IO;
using GemBox.Spreadsheet;
using IxvoLia.Unity;
using IxvoLia.Configuration;

namespace IxvoLia.View.bbdy.ExportExcel
{
    class ExportExcelGlb:ExportExcelBase
    {
        /// <summary>
        /// printItems must really be a List&lt;PrintItem&lt;ModelGLBInfo&gt;&gt;. The as cast gives
        /// null for any other type, and the loop header then throws.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> splitItems = new List<ExcelAfterSplitItem>();
            List<PrintItem<ModelGLBInfo>> list = printItems as List<PrintItem<ModelGLBInfo>>;
            // A page counter shared across all tables, so footer numbers keep rising from one file
            // to the next.
            int pageNumber = 1;

            // Stays null unless the date is wanted; one timestamp is taken here and reused for
            // every file in this run.
            DateTime? dtNow = null;
            if(viewModel.PrintDatetime)
            {
                dtNow=DateTime.Now;
            }

            // When IsPrint is off, empty sheets are always kept, whatever PrintEmptyTable says.
            // The flag is only read in the per-indicator branch.
            bool isPrintEmptyFile=viewModel.PrintEmptyTable;
            if(!viewModel.IsPrint)
            {
                isPrintEmptyFile=true;
            }

            for (int i = 0; i < list.Count; i++)
            {
                PrintItem<ModelGLBInfo> item = list[i];
                IDALGlbInfo glbInfoDAL = DALResolver.Instance.Resolve<IDALGlbInfo>();

                var glbIndicatorList =glbInfoDAL.SelectIndicators(item.TResult.TableName);
                // An out-of-range sentinel that is kept when GuoLuJiCiOption matches none of the
                // four cases. In that case strGuoLuJiBie also stays empty.
                GuoLuJiBie GuoLuJiBie = (GuoLuJiBie)(-1);
                string strGuoLuJiBie=string.Empty;

              switch(viewModel.GuoLuJiCiOption)
                {
                    case GuoLuJiCiOption.Sheng:
                        GuoLuJiBie=GuoLuJiBie.Sheng;
                        strGuoLuJiBie="省级";
                        break;
                    case GuoLuJiCiOption.Shi:
                        GuoLuJiBie=GuoLuJiBie.Shi;
                        strGuoLuJiBie="市级";
                        break;
                    case GuoLuJiCiOption.Xian:
                        GuoLuJiBie=GuoLuJiBie.Xian;
                        strGuoLuJiBie="县级";
                        break;
                    case GuoLuJiCiOption.Xiang:
                        GuoLuJiBie=GuoLuJiBie.Xiang;
                        strGuoLuJiBie="乡级";
                        break;
                    default:
                        break;
                }

                QuShuLeiXing quShuLeiXing=QuShuLeiXing.None;

                string strQuStype=string.Empty;
                // LSJBDM 0 to 2 pick a type and a label. Code 3 and any other value leave None and
                // an empty label, which then shows up as an empty segment in ChineseName.
                switch(item.TResult.LSJBDM)
                {
                    case 0:
                        quShuLeiXing = QuShuLeiXing.HeJi;
                        strQuStype="合计";
                        break;
                    case 1:
                        quShuLeiXing = QuShuLeiXing.ZhongYang;
                        strQuStype = "中央";
                        break;
                    case 2:
                        quShuLeiXing = QuShuLeiXing.DiFang;
                        strQuStype = "地方";
                        break;
                    case 3:
                        quShuLeiXing = QuShuLeiXing.None;
                        break;
                    default:
                        break;
                }

               JiSuanUnit jiSuanUnit = JiSuanUnit.None;

               // These are exact double comparisons. Any MoneyUnit other than exactly 1, 0.001 or
               // 0.0001 falls through to YiYuan; for example, 0.00000001 maps to YiYuan.
               if (viewModel.MoneyUnit == 1)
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
               // With IsExport, each table becomes one whole workbook in a shared folder, with no
               // splitting. Empty sheets are written here too, because isEmptySheet is not checked
               // on this path.
               if (IsExport)
               {
                   try
                   {
                       bool isEmptySheet = false;
                       // The folder name is built from the region code and name; for example, Dqdm
                       // 110000 and Dqmc X give saveFolder\110000_X_过录表.
                       string exportPath = Path.Combine(saveFolder, string.Format("{0}_{1}_过录表", viewModel.Dqdm, viewModel.Dqmc));
                       ///确保目录存在
                       if (!Directory.Exists(exportPath))
                           Directory.CreateDirectory(exportPath);

                       ExcelFile ef = null;
                       // Dispatcher.Invoke runs the generator synchronously on the WPF dispatcher
                       // thread and blocks until it finishes. That is why ef and isEmptySheet are
                       // already set on the next line.
                       Application.Current.Dispatcher.Invoke(new Action(() =>
                       {
                           ef = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableName, glbIndicatorList, GuoLuJiBie, quShuLeiXing, jiSuanUnit, ref isEmptySheet);
                       }));

                       // Setting both the width and the height to 1 makes each workbook print on a
                       // single page.
                       ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                       ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                       ExcelAfterSplitItem afterItem = new ExcelAfterSplitItem();
                       // ChineseName joins ZBBH, the level label and the type label; for example,
                       // A1, 市级 and 中央 give A1_市级_中央, and the file becomes
                       // CurrentYear_A1_市级_中央.xlsx.
                       afterItem.ChineseName = string.Format("{0}_{1}_{2}", item.TResult.ZBBH, strGuoLuJiBie, strQuStype);
                       afterItem.Name = string.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM);
                       afterItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, afterItem.ChineseName);
                       afterItem.FilePath = Path.Combine(exportPath, afterItem.FileName);
                       // -1 turns page numbering off.
                       ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, dtNow);
                       // The counter moves on once per workbook, even when PrintYeMa is off.
                       pageNumber++;
                       ef.Save(afterItem.FilePath, SaveOptions.XlsxDefault);
                       splitItems.Add(afterItem);

                       var token = new ExcelSpliterToken();
                       token.Item = afterItem;

                       if (tokenHandler != null)
                       {
                           tokenHandler(token);
                           if (token.Cancel)
                           {
                               // Cancel leaves the table loop, and the method returns the list,
                               // which still includes the file just saved.
                               break;
                           }
                       }
                   }
                   catch (Exception ex)
                   {
                       // Any exception other than a thread abort is logged and rethrown. A thread
                       // abort instead ends with the items collected so far.
                       if (!(ex is ThreadAbortException))
                       {
                           log.Error("导出教财过录表出现错误", ex);
                           throw ex;
                       }
                       return splitItems;
                   }
               }
               else
               {
                               // Each indicator gets its own subfolder named after its xuhao, for
                               // example saveFolder\3.
                               foreach (ModelGLBIndicator glbIndicator in glbIndicatorList)
                   {
                       string _filePath = Path.Combine(saveFolder, glbIndicator.xuhao.ToString());
                       ///确保目录存在
                       if (!Directory.Exists(_filePath))
                           Directory.CreateDirectory(_filePath);

                       // A one-element collection, so the generated sheet holds only this
                       // indicator.
                       ObservableCollection<ModelGLBIndicator> glbs=new  ObservableCollection<ModelGLBIndicator>();
                       glbs.Add(glbIndicator);
                       ExcelFile ef=null;
                       bool isEmptySheet = false;
                       Application.Current.Dispatcher.Invoke(new Action(() =>
                       {
                           ef = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(viewModel.Dqdm, item.TResult.TableName, glbs, GuoLuJiBie, quShuLeiXing, jiSuanUnit, ref isEmptySheet);
                       }));
                   // A sheet is skipped only when empty files are unwanted and this sheet came out
                   // empty; every other combination is exported.
                   if(!(!isPrintEmptyFile && isEmptySheet))
                   {
					ModelSpliterItem currentSpliterItem = null;

                    // Indicator xuhao 0 uses the config item that lists gbczl. All other
                    // indicators look up TableNameG, ignoring case.
                    if (glbIndicator.xuhao != 0)
                    {

                        currentSpliterItem = ExportExcelBase.SpliterConfig.Items.Find(itor=>itor.Names.Contains(item.TResult.TableNameG,StringComparer.OrdinalIgnoreCase));
                    }
                    else
                    {
                        currentSpliterItem = ExportExcelBase.SpliterConfig.Items.Find(itor => itor.Names.Contains("gbczl", StringComparer.OrdinalIgnoreCase));
                    }

                    // With no splitter config, the whole sheet is saved as one page-fitted file.
                    if (currentSpliterItem == null)
                    {
                        ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                        ExcelAfterSplitItem afterItem = new ExcelAfterSplitItem();
                        // The name uses LSJBDM, so every indicator of a table gets the same file
                        // name, for example T2, and only the xuhao folder tells them apart.
                        afterItem.Name = string.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM);
                        afterItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, afterItem.Name);
                        afterItem.FilePath = Path.Combine(_filePath,afterItem.FileName);
                        ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, dtNow);
                        ef.Save(afterItem.FilePath, SaveOptions.XlsxDefault);
                        splitItems.Add(afterItem);

                        var token = new ExcelSpliterToken();
                        token.Item = afterItem;

                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                // Returning here stops both the indicator loop and the table
                                // loop, so no further tables are exported.
                                return splitItems;
                            }
                        }
                        // The page counter moves on only after the handler has not cancelled,
                        // because a cancel returns first.
                        pageNumber++;
                        continue;
                    }


                   List<ExcelAfterSplitItem> lst = null;
                   bool splitCancelled = false;
                   // Runs for each file the splitter reports. Files missing on disk are passed
                   // over without reaching tokenHandler. For any unit other than yuan, a rounding
                   // note goes in column 0 of the first row below the used range, and only then is
                   // the caller notified; a cancel there is recorded so the loops stop too.
                   Action<ExcelSpliterToken> postHandler = (token) =>
                   {
                       ExcelAfterSplitItem curItem = token.Item;
                       if (!File.Exists(curItem.FilePath))
                       {
                           return;
                       }
                       if (jiSuanUnit != JiSuanUnit.Yuan)
                       {
                           ExcelFile excelFile = ExcelFile.Load(curItem.FilePath);
                         
                        int lastLastRowIndex = excelFile.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex;
                           excelFile.Worksheets.ActiveWorksheet.Cells[ lastLastRowIndex+1,0].Value = "本表数据不平，是由于四舍五入造成的。";
                           excelFile.Save(curItem.FilePath);
                      }
                      
					    if (tokenHandler != null)
                       {
                           tokenHandler(token);
                           splitCancelled |= token.Cancel;
                       }
                   };


                    // The base name passed to Split is TableNameG plus LSJBDM, with bczl added for
                    // xuhao 0; for example, T2 or T2bczl.
                    if (glbIndicator.xuhao != 0)
                    {
                        lst = ExcelSpliter.ExcelSpliter.Split(_filePath, string.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM), currentSpliterItem, ef, viewModel.PrintYeMa ? pageNumber : -1, dtNow, postHandler);
                    }
                    else
                    {
                        lst = ExcelSpliter.ExcelSpliter.Split(_filePath, string.Format("{0}{1}bczl", item.TResult.TableNameG, item.TResult.LSJBDM), currentSpliterItem, ef, viewModel.PrintYeMa ? pageNumber : -1, dtNow, postHandler);
                    }

                    // The counter moves past all pieces Split produced; for example, starting at 3
                    // with 4 pieces, the next file starts at 7.
                    pageNumber += lst.Count;
                    splitItems.AddRange(lst);
                    // The cancel flag set inside postHandler is read only after Split returns and
                    // its pieces have been added.
                    if (splitCancelled)
                    {
                        return splitItems;
                    }
                   }
                }
            }
        }
            // Reached when every table and indicator has been processed without a cancel.
            return splitItems;
        }


        /// <summary>
        /// The same per-indicator export for one table, with the level, type and unit given by the
        /// caller. pageNumber is a copy, so the caller's counter is not advanced.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string dqdm, string TableName, string TableNameG, GuoLuJiBie GuoLuJiBie, QuShuLeiXing quShuLeiXing, JiSuanUnit jiSuanUnit, ObservableCollection<ModelGLBIndicator> glbIndicatorList, string saveFolder, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? dtNow = null;
            if (PrintDatetime)
            {
                dtNow = DateTime.Now;
            }

            List<ExcelAfterSplitItem> splitItems = new List<ExcelAfterSplitItem>();

            ModelGLBIndicator glbGranta = glbIndicatorList.Find(itor => itor.xuhao == 0);

            foreach (ModelGLBIndicator glbIndicator in glbIndicatorList)
            {
                // As in the first method, each indicator's files go to a subfolder named after its
                // xuhao.
                string _filePath = Path.Combine(saveFolder, glbIndicator.xuhao.ToString());

                ///确保目录存在
                if (!Directory.Exists(_filePath))
                    Directory.CreateDirectory(_filePath);

                ObservableCollection<ModelGLBIndicator> glbs=new  ObservableCollection<ModelGLBIndicator>();
                       glbs.Add(glbIndicator);
                bool isEmptySheet = false;
                ExcelFile ef=null;           
                      // Generation again runs on the dispatcher thread and blocks until ef is
                      // filled. Here isEmptySheet does not decide whether a file is written.
                      Application.Current.Dispatcher.Invoke(new Action(() =>
                       {
                           ef = GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(dqdm, TableName, glbs, GuoLuJiBie, quShuLeiXing, jiSuanUnit, ref isEmptySheet);
                       }));

                 ModelSpliterItem currentSpliterItem = null;

                    if (glbIndicator.xuhao != 0)
                    {
						// Lowercasing and removing _xzhz turns a name such as ABC_XZHZ into abc
						// before the case-insensitive config lookup.
						string newTableName = TableNameG.ToLower().Replace("_xzhz","");
                    	
						currentSpliterItem = ExportExcelBase.SpliterConfig.Items.Find(itor=>itor.Names.Contains(newTableName,StringComparer.OrdinalIgnoreCase));
                    }
                    else
                    {
                        currentSpliterItem = ExportExcelBase.SpliterConfig.Items.Find(itor => itor.Names.Contains("gbczl", StringComparer.OrdinalIgnoreCase));
                    }
                    
                    if (currentSpliterItem == null)
                    {
                        ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                        ExcelAfterSplitItem afterItem = new ExcelAfterSplitItem();
                        // Unlike the first method, the name uses the indicator's xuhao; for
                        // example, TableNameG T with xuhao 5 gives T5.
                        afterItem.Name = string.Format("{0}{1}", TableNameG, glbIndicator.xuhao);
                        afterItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, afterItem.Name);
                        afterItem.FilePath = Path.Combine(_filePath, afterItem.FileName);
                        ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, dtNow);
                        ef.Save(afterItem.FilePath, SaveOptions.XlsxDefault);
                        splitItems.Add(afterItem);

                        var token = new ExcelSpliterToken();
                        token.Item = afterItem;

                        if (tokenHandler != null)
                        {
                            tokenHandler(token);
                            if (token.Cancel)
                            {
                                // Break ends the indicator loop, so the method returns the files
                                // made so far and the page counter is not advanced.
                                break;
                            }
                        }
                        pageNumber++;
                        continue;
                    }


                   List<ExcelAfterSplitItem> lst = null;
                   // Same rounding note and existence check as in the first method, but a cancel
                   // set in tokenHandler here is not read back, so splitting carries on.
                   Action<ExcelSpliterToken> postHandler = (token) =>
                   {
                       ExcelAfterSplitItem curItem = token.Item;
                       if (!File.Exists(curItem.FilePath))
                       {
                           return;
                       }
                       if (jiSuanUnit != JiSuanUnit.Yuan)
                       {
                           ExcelFile excelFile = ExcelFile.Load(curItem.FilePath);
                          
                             int lastLastRowIndex = excelFile.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex;
                           excelFile.Worksheets.ActiveWorksheet.Cells[ lastLastRowIndex+1,0].Value = "本表数据不平，是由于四舍五入造成的。";
                           excelFile.Save(curItem.FilePath);
                      }
                      
					    if (tokenHandler != null)
                           tokenHandler(token);
                   };


                    // The file base name is TableNameG plus xuhao, with bczl added for xuhao 0;
                    // for example, T0bczl.
                    if (glbIndicator.xuhao != 0)
                    {
                        lst = ExcelSpliter.ExcelSpliter.Split(_filePath, string.Format("{0}{1}", TableNameG, glbIndicator.xuhao), currentSpliterItem, ef, PrintYeMa ? pageNumber : -1, dtNow, postHandler);
                    }
                    else
                    {
                        lst = ExcelSpliter.ExcelSpliter.Split(_filePath, string.Format("{0}{1}bczl", TableNameG, glbIndicator.xuhao), currentSpliterItem, ef, PrintYeMa ? pageNumber : -1, dtNow, postHandler);
                    }

                    // The page counter is advanced by the number of split pieces, so the next
                    // indicator's pages continue the numbering.
                    pageNumber += lst.Count;
                    splitItems.AddRange(lst);
                }
            

            return splitItems;
        }
    }
}
