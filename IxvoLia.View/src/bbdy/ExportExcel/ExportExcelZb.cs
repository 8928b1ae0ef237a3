/*
 * Exports 综表 tables: each table is rendered to a spreadsheet control on the UI dispatcher,
 * streamed through a MemoryStream and reloaded as a GemBox ExcelFile. In export mode every table
 * is first saved as an .xls in the temp folder, and those files are then copied into one combined
 * workbook in saveFolder, one sheet per table. Otherwise each table is saved as its own .xlsx, or
 * split by ExcelSpliter when a SpliterConfig entry names it. While a split runs, a rounding note
 * can be appended to each piece before the caller's handler sees it. A page counter carries footer
 * numbering across tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using CellRange = GemBox.Spreadsheet.CellRange;
using Application = System.Windows.Application;
using Beldevo.Model._2015;

namespace IxvoLia.View.bbdy.ExportExcel
{
    /// <summary>
    /// 从综表导出
    /// </summary>
	public class ExportExcelZb : ExportExcelBase
    {
		/// <summary>
		/// Expects printItems to be a List&lt;PrintItem&lt;ModelZBInfo&gt;&gt;. If any table yields
		/// no spreadsheet data, the whole call returns null and the list built so far is dropped.
		/// </summary>
		public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel,string saveFolder,IList printItems,Action<ExcelSpliterToken> tokenHandler)
		{
			var ret = new List<ExcelAfterSplitItem>();

			List<PrintItem<ModelZBInfo>> zbItems = printItems as List<PrintItem<ModelZBInfo>>;
			int pageNumber = 1;
			DateTime? thisTime = null;
			if (viewModel.PrintDatetime)
			{
				thisTime = DateTime.Now;
			}
			bool printEmptyTable = viewModel.PrintEmptyTable;
			// When not printing, empty tables are always kept. They are skipped only when printing
			// with PrintEmptyTable off.
			if (!viewModel.IsPrint)
			{
				printEmptyTable = true;
			}
			if (IsExport)
			{
				try
				{
					var excelList = new List<ExcelAfterSplitItem>();
					// First pass: writes each table to the temp folder and records it in
					// excelList. The second pass reads the files back from those paths.
					for (int i = 0; i < zbItems.Count; i++)
					{
						PrintItem<ModelZBInfo> printItem = zbItems[i];
						var isEmptySheet = false;
						ExcelFile excelFile = null;
						using (MemoryStream ms = new MemoryStream())
						{
							//读取综表spread
							Application.Current.Dispatcher.Invoke(new Action(() =>
							{
								// Tables whose name starts with "z5" (any case) are always
								// generated with a money unit of 1.
								double moneyUnit = viewModel.MoneyUnit;
								if (printItem.TResult.TableName.ToLower().StartsWith("z5"))
								{
									moneyUnit = 1;
								}
								// isEmptySheet is set by the generator through ref; in this branch
								// it is not consulted.
								GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spread = IxvoLia.View.dbsc.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(viewModel.Dqdm, printItem.TResult.TableName, printItem.TResult.LSJBDM.ToString(), ref isEmptySheet, moneyUnit);
								if (spread != null)
								{
									spread.SaveExcel(ms, ExcelFileFormat.Xls);
								}
							}));
							// Nothing was written to the stream, meaning the generator returned no
							// spreadsheet.
							if (ms.Length == 0)
							{
								return null;
							}
							// The stream must be rewound after writing, or Load would read from
							// its end.
							ms.Position = 0;
							excelFile = ExcelFile.Load(ms, LoadOptions.XlsDefault);
						}
						excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
						excelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
						var excelItem = new ExcelAfterSplitItem();
						// For example ZBBH "综1" with LSJBMC "小学" gives "综1(小学)"; an empty LSJBMC
						// adds no brackets. This becomes the sheet name in the combined workbook.
						excelItem.ChineseName = string.Format("{0}{1}", printItem.TResult.ZBBH, string.IsNullOrEmpty(printItem.TResult.LSJBMC) ? "" : string.Format("({0})", printItem.TResult.LSJBMC));
						excelItem.Name = string.Format("{0}_{1}", printItem.TResult.TableName, printItem.TResult.LSJBDM);
						excelItem.FileName = string.Format("{0}_{1}.xls",UserContext.Instance.CurrentYear, excelItem.Name);
						excelItem.FilePath = Path.Combine(Path.GetTempPath(), excelItem.FileName);
						ExcelSpliter.ExcelSpliter.AddFooterHeader(excelFile.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, thisTime);
						pageNumber++;
						excelFile.Save(excelItem.FilePath, SaveOptions.XlsDefault);
						excelList.Add(excelItem);
						var token = new ExcelSpliterToken();
						token.Item = excelItem;
						if (tokenHandler != null)
						{
							tokenHandler(token);
							if (token.Cancel)
							{
								break;
							}
						}
					}
					//导出总表
					ExcelFile zongExcel = new ExcelFile();
					// Second pass: reloads each temp file and appends its first sheet to the
					// combined workbook.
					foreach (var excelItem in excelList)
					{
						ExcelFile excelFile = ExcelFile.Load(excelItem.FilePath);
						string excelSheetName = excelItem.ChineseName;
						// Sheet names must be unique, so " 表" is appended until free: a second
						// "综1" becomes "综1 表", a third "综1 表 表".
						while (zongExcel.Worksheets.Contains(excelSheetName))
						{
							excelSheetName += " 表";
						}
						zongExcel.Worksheets.AddCopy(excelSheetName, excelFile.Worksheets[0]);
						ExcelWorksheet currentExcelSheet = zongExcel.Worksheets[zongExcel.Worksheets.Count - 1];
						CellRange usedRange = currentExcelSheet.GetUsedCellRange(true);
						// AutoFit may shrink a column; the earlier width is restored in that case.
						// For example, 3000 autofitted to 2500 goes back to 3000, while 4000 is
						// kept. Sheets named from 综2 or 综5 get a fixed width on column 0.
						for (int j = 0; j <= usedRange.LastColumnIndex; j++)
						{
							int per_column_width = currentExcelSheet.Columns[j].Width;
							currentExcelSheet.Columns[j].AutoFit();
							if (excelSheetName.StartsWith("综2") || excelSheetName.StartsWith("综5"))
							{
								currentExcelSheet.Columns[0].Width = 7648;
							}
							if (currentExcelSheet.Columns[j].Width < per_column_width)
							{
								currentExcelSheet.Columns[j].Width = per_column_width;
							}
						}
					}
					
					#region 修改性能
					log.Debug("begain save");
					var zongExcelItem = new ExcelAfterSplitItem();
					zongExcelItem.ChineseName = string.Format("教财综-{0}{1}", viewModel.Dqdm, viewModel.Dqmc);
					zongExcelItem.Name = zongExcelItem.ChineseName;
					zongExcelItem.FileName = string.Format("{0}_{1}.xls",UserContext.Instance.CurrentYear, zongExcelItem.Name);
					zongExcelItem.FilePath = Path.Combine(saveFolder, zongExcelItem.FileName);
					zongExcel.Save(zongExcelItem.FilePath, SaveOptions.XlsDefault);
					log.Debug("end save");
					#endregion 修改性能
				}
				catch (Exception ex)
				{
					// A thread abort returns the list collected so far instead of rethrowing.
					// Every other exception is logged and rethrown.
					if (!(ex is System.Threading.ThreadAbortException))
					{
						log.Error("导出教财综表出现错误", ex);
						throw ex;
					}
					else
					{
						return ret;
					}
				}
			}
			else
			{
				for (int i = 0; i < zbItems.Count; i++)
				{
					PrintItem<ModelZBInfo> printItem = zbItems[i];
					// The table name is matched against each entry's Names ignoring case, and the
					// first matching entry wins.
					var splitConfig = SpliterConfig.Items.Find(itor =>
					{
						return itor.Names.Contains(printItem.TResult.TableName,StringComparer.OrdinalIgnoreCase);
					});
					bool isEmptySheet = false;

					#region 综表导出excel xlsx
					ExcelFile zbExcelFile = null;
					using (MemoryStream ms = new MemoryStream())
					{
						//读取综表spread
						Application.Current.Dispatcher.Invoke(new Action(() =>
						{
							double moneyUnit = viewModel.MoneyUnit;
							if (printItem.TResult.TableName.ToLower().StartsWith("z5"))
							{
								moneyUnit = 1;
							}
							GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spread = IxvoLia.View.dbsc.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(viewModel.Dqdm, printItem.TResult.TableName, printItem.TResult.LSJBDM.ToString(), ref isEmptySheet, moneyUnit);
							if (spread != null)
							{
								spread.SaveExcel(ms, ExcelFileFormat.Xlsx);
							}
						}));
						if (ms.Length == 0)
						{
							return null;
						}
						ms.Position = 0;
						zbExcelFile = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
					}
					#endregion
					// Empty tables are dropped here before any file or page number is used.
					if (printEmptyTable == false && isEmptySheet)
					{
						continue;
					}
					else
					{
						if (splitConfig == null)    //不需要拆分
						{
							zbExcelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
							zbExcelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
							var excelItem = new ExcelAfterSplitItem();
							excelItem.Name = string.Format("{0}_{1}", printItem.TResult.TableName, printItem.TResult.LSJBDM);
							excelItem.FileName = string.Format("{0}_{1}.xlsx",UserContext.Instance.CurrentYear, excelItem.Name);
							excelItem.FilePath = Path.Combine(saveFolder, excelItem.FileName);
							// With page numbers off, -1 is passed; the counter still advances
							// either way.
							ExcelSpliter.ExcelSpliter.AddFooterHeader(zbExcelFile.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, thisTime);
							pageNumber++;
							zbExcelFile.Save(excelItem.FilePath, SaveOptions.XlsxDefault);
							ret.Add(excelItem);
							var token = new ExcelSpliterToken();
							token.Item = excelItem;
							if (tokenHandler != null)
							{
								tokenHandler(token);
								if (token.Cancel)
								{
									break;
								}
							}
						}
						else//需要拆分
						{
							// Runs for each file the splitter produces. It may append a rounding
							// note and then forwards the token to the caller's handler; a cancel
							// there is recorded so the table loop stops too.
							bool splitCancelled = false;
							Action<ExcelSpliterToken> token_handler = new Action<ExcelSpliterToken>((token) =>
							{
								var excelItem = token.Item;
								//把尾注添加到表格中
								if (!File.Exists(excelItem.FilePath))
								{
									return;
								}
								if (viewModel.MoneyUnit != 1)
								{
									ExcelFile zbExcelFile2 = ExcelFile.Load(excelItem.FilePath);
									// The note goes just below the last used row, or one row lower
									// for tables starting "zb1": with last row 20 it lands on row
									// 21, or row 22 for zb1.
									int zbExcelLastRow = zbExcelFile2.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex;
									if (printItem.TResult.TableName.ToLower().StartsWith("zb1"))
									{
										zbExcelLastRow += 1;
									}
									zbExcelFile2.Worksheets.ActiveWorksheet.Cells[zbExcelLastRow + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
									// The note copies the font size of the cell in column 0 of the
									// row above it.
									zbExcelFile2.Worksheets.ActiveWorksheet.Cells[zbExcelLastRow + 1, 0].Style.Font.Size = zbExcelFile2.Worksheets.ActiveWorksheet.Cells[zbExcelLastRow, 0].Style.Font.Size;
									zbExcelFile2.Save(excelItem.FilePath);

								}
								if (tokenHandler != null)
								{
									tokenHandler(token);
									splitCancelled |= token.Cancel;
								}
							});
							// The base name "{TableName}_{LSJBDM}" is handed to the splitter,
							// which names the piece files from it.
							var excelItemList = ExcelSpliter.ExcelSpliter.Split(saveFolder, string.Format("{0}_{1}", printItem.TResult.TableName, printItem.TResult.LSJBDM), splitConfig, zbExcelFile,
												viewModel.PrintYeMa ? pageNumber : -1, thisTime, token_handler);
							// Each split piece takes one page number, so the next table continues
							// after the last piece.
							pageNumber += excelItemList.Count;
							ret.AddRange(excelItemList);
							if (splitCancelled)
							{
								break;
							}
						}
					}
				}
			}
			return ret;
		}

        /// <summary>
        /// 导出一张表
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string TableName, string dqdm, string LSJBDM, double MoneyUnit, string saveFolder, Action<ExcelSpliterToken> tokenHandler,bool PrintYeMa,int pageNumber = 1,bool PrintDatetime = false)
        {
            // Exports a single table outside the print-item loop, starting at the caller's
            // pageNumber. It returns null if the table produces no spreadsheet data.
            var ret = new List<ExcelAfterSplitItem>();
            

            DateTime? thisTime = null;
            if (PrintDatetime)
            {
                thisTime = DateTime.Now;
            }
            // Only the split lookup uses the stripped name: "ZB1_XZHZ" is looked up as "zb1",
            // while generation and file names keep TableName as given.
            var newTableName = TableName.ToLower().Replace("_xzhz", "");
            var splitConfig = SpliterConfig.Items.Find(itor =>
            {
                return itor.Names.Contains(newTableName, StringComparer.OrdinalIgnoreCase);
            });
            bool isEmptySheet = false;

            #region 综表导出excel xlsx
            ExcelFile zbExcelFile = null;
            using (MemoryStream ms = new MemoryStream())
            {
                //读取综表spread
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    double moneyUnit = MoneyUnit;
                    if (TableName.ToLower().StartsWith("z5"))
                    {
                        moneyUnit = 1;
                    }
                    GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet spread = IxvoLia.View.dbsc.ZongBiaoTableGenerateHelper.GenerateZongBiaoSpreadSheet(dqdm, TableName, LSJBDM, ref isEmptySheet, moneyUnit);
                    if (spread != null)
                    {
                        spread.SaveExcel(ms, ExcelFileFormat.Xlsx);
                    }
                }));
                if (ms.Length == 0)
                {
                    return null;
                }
                ms.Position = 0;
                zbExcelFile = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
            }
            #endregion
            if (splitConfig == null)    //不需要拆分
            {
                zbExcelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                zbExcelFile.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                var excelItem = new ExcelAfterSplitItem();
                // For example TableName "zb1" with LSJBDM "3" saves as "{year}_zb1_3.xlsx" in
                // saveFolder.
                excelItem.Name = string.Format("{0}_{1}", TableName, LSJBDM);
                excelItem.FileName = string.Format("{0}_{1}.xlsx",UserContext.Instance.CurrentYear, excelItem.Name);
                excelItem.FilePath = Path.Combine(saveFolder, excelItem.FileName);
                ExcelSpliter.ExcelSpliter.AddFooterHeader(zbExcelFile.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, thisTime);
                zbExcelFile.Save(excelItem.FilePath, SaveOptions.XlsxDefault);
                ret.Add(excelItem);
                var token = new ExcelSpliterToken();
                token.Item = excelItem;
                if (tokenHandler != null)
                {
                    tokenHandler(token);
                }
            }
            else//需要拆分
            {
                Action<ExcelSpliterToken> token_handler = new Action<ExcelSpliterToken>((token) =>
                {
                    var excelItem = token.Item;
                    //把尾注添加到表格中
                    if (!File.Exists(excelItem.FilePath))
                    {
                        return;
                    }
                    // Unlike the batch method, there is no extra row for zb1 tables and no
                    // font-size copy: the note goes straight under the last used row.
                    if (MoneyUnit != 1)
                    {
                        ExcelFile zbExcelFile2 = ExcelFile.Load(excelItem.FilePath);
                        int zbExcelLastRow = zbExcelFile2.Worksheets.ActiveWorksheet.GetUsedCellRange(true).LastRowIndex;
                        zbExcelFile2.Worksheets.ActiveWorksheet.Cells[zbExcelLastRow + 1, 0].Value = "本表数据不平，是由于四舍五入造成的。";
                        zbExcelFile2.Save(excelItem.FilePath);

                    }
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                    }
                });
                var excelItemList = ExcelSpliter.ExcelSpliter.Split(saveFolder, string.Format("{0}_{1}", TableName, LSJBDM), splitConfig, zbExcelFile,
                                    PrintYeMa ? pageNumber : -1, thisTime, token_handler);
                // The counter is local and is not returned, so callers that chain exports must use
                // the count of returned items to advance their own numbering.
                pageNumber += excelItemList.Count;
                ret.AddRange(excelItemList);
            }
            
            return ret;
        }

    }
}
