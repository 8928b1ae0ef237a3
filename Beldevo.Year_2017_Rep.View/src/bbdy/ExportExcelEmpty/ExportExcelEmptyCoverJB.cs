/*
 * Exports Excel files through the ExcelSpliter library. The first ExportExcel overload produces
 * empty tables. For each print item with a matching splitter config, it calls SplitEmpty.
 * Non-cover outputs are then re-saved as XLS through a GcSpreadSheet on the dispatcher and loaded
 * with GemBox. Their first worksheets are merged into a single workbook saved in saveFolder. The
 * second overload takes workbooks that are already loaded: each is either split by its config or,
 * when none matches, saved whole. A running page number is passed along. Both overloads return the
 * items they produced.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Messaging;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyCoverJB : ExportExcelEmptyBase
    {
        /// <summary>
        /// printItems must really be a List&lt;PrintItem&lt;string&gt;&gt;. Otherwise `as` yields
        /// null and names.Count throws. Each item's TResult is matched against the config, and its
        /// Name decides the cover handling.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            List<PrintItem<string>> names = printItems as List<PrintItem<string>>;

            int pageNumber = 1;
            DateTime? datetime = null;

            ExcelFile ef_merge = new ExcelFile();

            for (int i = 0; i < names.Count; i++)
            {
                var item = names[i];

                // Takes the first config entry whose Names contain the key. Items with no match
                // produce nothing at all.
                ModelSpliterItem model = SpliterConfig.Items.Find((IxvoLia.ExcelSpliter.Model.ModelSpliterItem itor) => itor.Names.Contains(item.TResult));

                if (model != null)
                {            
                    string name = item.Name;

                    // Cover files go straight to saveFolder. Every other file goes to the
                    // temporary folder, because only its merged copy is written to saveFolder.
                    string normalSaveFolder = item.Name.Contains("封面") ? saveFolder : UserContext.Instance.TemporaryFolder;

                    // -1 and a null date are the same values the other overload passes when page
                    // numbers and dates are switched off.
                    var spliter = IxvoLia.ExcelSpliter.ExcelSpliter.SplitEmpty(normalSaveFolder, item.TResult, model, -1, datetime, tokenHandler);
                    pageNumber += spliter.Count;
                    result.AddRange(spliter);

                    if (!name.Contains("封面"))
                    {
                        foreach (var spliter_item in spliter)
                        {
                            ExcelFile ef = null;

                            using (MemoryStream ms = new MemoryStream())
                            {
                                // The GcSpreadSheet is created and used inside a delegate run by
                                // Dispatcher.Invoke. Invoke blocks until the delegate finishes, so
                                // ms is filled before the length check below.
                                Action a = new Action(() => {
                                    var ss = new GcSpreadSheet();
                                    ss.OpenExcel(spliter_item.FilePath);
                                    ss.SaveExcel(ms, ExcelFileFormat.XLS);
                                });

                                Application.Current.Dispatcher.Invoke(a);

                                // An empty stream means nothing was saved. That split file is
                                // skipped, and the using block still disposes the stream.
                                if(ms.Length == 0)
                                {
                                    continue;
                                }

                                // Writing left the position at the end, so the stream must be
                                // rewound before GemBox reads it.
                                ms.Position = 0;
                                ef = ExcelFile.Load(ms, LoadOptions.XlsDefault);

                                // Only the first worksheet is copied, under its own name, or with a
                                // numbered suffix when an earlier split file already used that name.
                                ef_merge.Worksheets.AddCopy(UniqueSheetName(ef_merge, ef.Worksheets[0].Name), ef.Worksheets[0]);
                            }
                        }
                    }
                }
            }

            // If every match was a cover, every stream was empty, or nothing matched, no merged
            // file is written.
            if (ef_merge.Worksheets.Count > 0)
            {
                var filename = $"{UserContext.Instance.CurrentYear}_{UserContext.Instance.Account.DQMC}_基表_空表导出.xls";
                ef_merge.Save(Path.Combine(saveFolder, filename));
            }

            return result;
        }

        /// <summary>
        /// Excel limits sheet names to 31 characters, so the base name is cut to leave room for the
        /// suffix. Names are compared case-insensitively. Example: with "Data" taken, this tries
        /// "Data(2)", then "Data(3)". A 30-character base becomes its first 28 characters plus
        /// "(2)".
        /// </summary>
        private static string UniqueSheetName(ExcelFile ef, string baseName)
        {
            string name = baseName;
            for (int n = 2; ef.Worksheets.Any(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)); n++)
            {
                string suffix = "(" + n + ")";
                name = baseName.Substring(0, Math.Min(baseName.Length, 31 - suffix.Length)) + suffix;
            }
            return name;
        }

        public static List<ExcelAfterSplitItem> ExportExcel(string name, string saveFolder, List<GenericKV<string, ExcelFile>> excelfiles, Action<ExcelSpliterToken> tokenHandler, bool PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? datetime = null;
            // The time is read once, so every file in this run shares the same timestamp.
            if (PrintDatetime)
            {
                datetime = DateTime.Now;
            }

            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            foreach (var excelfile in excelfiles)
            {
                ExcelFile ef = excelfile.Key2;
                // Fits the active sheet to one page wide and one page tall. This is done before
                // branching, so both the whole-file save and Split see it.
                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                ef.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;

                ModelSpliterItem model = SpliterConfig.Items.Find((IxvoLia.ExcelSpliter.Model.ModelSpliterItem itor) => itor.Names.Contains(excelfile.Key1));

                // Without a config, the workbook is saved whole as "<year>_<Key1>.xlsx" and counts
                // as a single page.
                if (model == null)
                {
                    ExcelAfterSplitItem splitItem = new ExcelAfterSplitItem();
                    splitItem.Name = excelfile.Key1;
                    splitItem.FileName = string.Format("{0}_{1}.xlsx", UserContext.Instance.CurrentYear, splitItem.Name);
                    splitItem.FilePath = Path.Combine(saveFolder, splitItem.FileName);

                    IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ef.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, datetime);
                    ef.Save(splitItem.FilePath, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                    // Example: starting at 1, an unsplit file takes page 1. A file split into
                    // three pieces then starts at 2, and the next file starts at 5.
                    pageNumber++;
                    result.Add(splitItem);

                    ExcelSpliterToken token = new ExcelSpliterToken();
                    token.Item = splitItem;
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        // A handler that sets Cancel ends the export with null instead of a list.
                        // Files already saved stay on disk, so callers must handle null.
                        if (token.Cancel)
                        {
                            return null;
                        }
                    }
                    continue;
                }

                var spliter = IxvoLia.ExcelSpliter.ExcelSpliter.Split(saveFolder, excelfile.Key1, model, ef, PrintYeMa ? pageNumber : -1, datetime, tokenHandler);
                pageNumber += spliter.Count;
                result.AddRange(spliter);
            }

            return result;
        }
    }
}
