/*
 * Builds Excel files for the 教育事业 print items: each item's TResult selects a workbook list from
 * jbdjExporter.GetWorkBook, which is fetched synchronously on the UI dispatcher. When IsExport is
 * set, the first sheet of every workbook in the list is merged into one file per item. Otherwise
 * each workbook is saved on its own, or handed to ExcelSpliter.Split when a SpliterConfig entry
 * names it. A running pageNumber is shared across all items, so footers number continuously, and
 * every written file is reported to the caller's handler, whose Cancel flag stops the export.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model.Enums;
using GemBox.Spreadsheet;
using DZI = IxvoLia.Unity.GenericKV<string, GemBox.Spreadsheet.ExcelFile,string>;
using System.IO;

namespace IxvoLia.View.bbdy.ExportExcel
{
	public class ExportExcelDj : ExportExcelBase
	{
		/// <summary>
		/// Expects printItems to be a List&lt;PrintItem&lt;string&gt;&gt;. Returns the descriptors
		/// of every file written, in order. A saved workbook uses one page number and a split uses
		/// one per piece, so with page numbers on, an unsplit file on page 1 followed by a
		/// three-piece split leaves pageNumber at 5.
		/// </summary>
		public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel,string saveFolder,IList printItems, Action<ExcelSpliterToken> tokenHandler)
		{
			var ret = new List<ExcelAfterSplitItem>();
			List<PrintItem<string>> dbItems = printItems as List<PrintItem<string>>;

			int pageNumber = 1;
			DateTime? thisDataTime = null;
			// One timestamp is taken for the whole run, so every footer shows the same time; null
			// means no time is printed.
			if (viewModel.PrintDatetime)
			{
				thisDataTime = DateTime.Now;
			}

			for (int i = 0; i < dbItems.Count; i++)
			{
				PrintItem<string> dbItem = dbItems[i];
				UserTypeDetailEnum userTypeDetail = UserTypeDetailEnum.None;
				// Only "J1" and "J2" are mapped; any other value passes UserTypeDetailEnum.None to
				// GetWorkBook.
				switch (dbItem.TResult)
				{
					case "J1":
						userTypeDetail = UserTypeDetailEnum.J1;
						break;
					case "J2":
						userTypeDetail = UserTypeDetailEnum.J2;
						break;
				}
				List<DZI> excelfiles = null;
				// Invoke blocks until the delegate has run on the UI thread, so excelfiles is
				// already assigned when the following lines read it.
				Application.Current.Dispatcher.Invoke(new Action(() =>
				{
					excelfiles = IxvoLia.View.jbdj.jbdjExporter.GetWorkBook(viewModel.Dqdm, viewModel.Dqmc, userTypeDetail);
				}));

				// Export mode: one workbook per print item, named "{year}_{TResult}.xlsx", holding
				// a copy of sheet 0 of every source workbook in list order.
				if (IsExport)
				{
					ExcelFile exportFile = new ExcelFile();
					foreach (DZI item in excelfiles)
					{
						ExcelFile itemFile = item.Key2;
						// The copy keeps each source sheet's name; only Worksheets[0] of each
						// source is used.
						exportFile.Worksheets.AddCopy(itemFile.Worksheets[0].Name, itemFile.Worksheets[0]);
					}
					var excelItem = new ExcelAfterSplitItem();

					excelItem.Name = dbItem.TResult;
					excelItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, excelItem.Name);
					excelItem.FilePath = Path.Combine(saveFolder, excelItem.FileName);

					// Passing -1 instead of a page number is how page numbering is switched off
					// when PrintYeMa is false.
					ExcelSpliter.ExcelSpliter.AddFooterHeader(exportFile.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, thisDataTime);
					exportFile.Save(excelItem.FilePath, SaveOptions.XlsxDefault);
					pageNumber++;
					ret.Add(excelItem);
					var token = new ExcelSpliterToken();
					token.Item = excelItem;
					if (tokenHandler != null)
					{
						tokenHandler(token);
						if (token.Cancel)
						{
							// Unlike the per-file branch, a cancel here only leaves the item loop,
							// which reaches the same final return.
							break;
						}
					}
				}
				else
				{
					foreach (var excelfile in excelfiles)
					{
						ExcelFile file = excelfile.Key2;
						// Scales the sheet to a single printed page in both directions before it
						// is saved or split.
						file.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
						file.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

						// A workbook is split only if its Key1 appears in the Names of some
						// configured entry; Find takes the first match.
						var splitConfig = ExportExcelBase.SpliterConfig.Items.Find(itor =>
						{
							return itor.Names.Contains(excelfile.Key1);
						});
						if (splitConfig == null)
						{
							var item = new ExcelAfterSplitItem();

							item.Name = excelfile.Key1;
							item.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, item.Name);
							item.FilePath = Path.Combine(saveFolder, item.FileName);

							ExcelSpliter.ExcelSpliter.AddFooterHeader(file.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageNumber : -1, thisDataTime);
							file.Save(item.FilePath, SaveOptions.XlsxDefault);
							pageNumber++;
							ret.Add(item);
							var token = new ExcelSpliterToken();
							token.Item = item;
							if (tokenHandler != null)
							{
								tokenHandler(token);
								if (token.Cancel)
								{
									// Cancelling ends the whole export; the files written so far
									// are still returned.
									return ret;
								}
							}
							continue;
						}

						// The caller's handler is passed to the splitter, so split files get no
						// rounding note here; a cancel there is recorded so the export stops too.
						bool splitCancelled = false;
						List<ExcelAfterSplitItem> itemList = ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, splitConfig, file, viewModel.PrintYeMa ? pageNumber : -1, thisDataTime, tokenHandler == null ? null : new Action<ExcelSpliterToken>(t => { tokenHandler(t); splitCancelled |= t.Cancel; }));
						// The splitter gets the current page as its starting number, so the
						// counter advances by the number of pieces it wrote.
						pageNumber = pageNumber + itemList.Count;
						ret.AddRange(itemList);
						if (splitCancelled)
						{
							return ret;
						}
					}
				}
			}
			return ret;
		}

        /// <summary>
        /// 导出Excel的一个基础表
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string name, string saveFolder, List<DZI> excelfiles, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa,int pageNumber =1, bool PrintDatetime=false)
        {
            // Exports one ready-made workbook list without going through the UI thread. The split
            // entry is matched on Key3, but files are named from Key1. The caller chooses the
            // starting pageNumber, so numbering can continue from an earlier call.
            var ret = new List<ExcelAfterSplitItem>();
            DateTime? thisDataTime = null;
            if (PrintDatetime)
            {
                thisDataTime = DateTime.Now;
            }
            foreach (var excelfile in excelfiles)
            {
                ExcelFile file = excelfile.Key2;
                file.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                file.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                var splitConfig = ExportExcelBase.SpliterConfig.Items.Find(itor =>
                {
                    return itor.Names.Contains(excelfile.Key3);
                });
                if (splitConfig == null)
                {
                    var item = new ExcelAfterSplitItem();

                    item.Name = excelfile.Key1;
                    item.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, item.Name);
                    item.FilePath = Path.Combine(saveFolder, item.FileName);

                    ExcelSpliter.ExcelSpliter.AddFooterHeader(file.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, thisDataTime);
                    file.Save(item.FilePath, SaveOptions.XlsxDefault);
                    pageNumber++;
                    ret.Add(item);
                    var token = new ExcelSpliterToken();
                    token.Item = item;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        if (token.Cancel)
                        {
                            // Here a cancel returns null rather than the files written so far.
                            return null;
                        }
                    }
                    continue;
                }
                // The caller's handler goes straight to the splitter, and a cancel raised inside a
                // split is not checked in this loop.
                List<ExcelAfterSplitItem> itemList = ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, splitConfig, file, PrintYeMa ? pageNumber : -1, thisDataTime, tokenHandler);
                pageNumber = pageNumber + itemList.Count;
                ret.AddRange(itemList);
            }
            return ret;
        }
	}
}
