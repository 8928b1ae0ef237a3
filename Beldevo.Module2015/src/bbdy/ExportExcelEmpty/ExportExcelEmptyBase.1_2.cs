/*
 * Exports report tables as Excel files and splits them into pages through the ExcelSpliter
 * library. The first overload walks the print items and asks the splitter for empty split files
 * for each table that has a splitter config entry. The second overload builds one spreadsheet per
 * indicator, together with the summary entry whose xuhao is 0. It does this on the UI dispatcher,
 * reloads the result with GemBox and then either saves it as one page or hands it to the splitter.
 * The page number carries across all files, and a token handler may cancel.
 */
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using JiSuanUnit = Beldevo.Model.Enums.JiSuanUnit;
using QuShuLeiXing = Beldevo.Model.Enums.QuShuLeiXing;

namespace Beldevo.Module2015.bbdy.ExportExcelEmpty
{
    /// <summary>
    /// 空表导出-国
    /// </summary>
    class ExportExcelEmptyGlb : ExportExcelEmptyBase
    {
        /// <summary>
        /// 导出生成多个空表或者庆源表
        /// </summary>
        /// <param name="saveFolder"></param>
        /// <param name="printItems"></param>
        /// <returns></returns>
        public static List<ExcelAfterSplitItem> ExportExcel(String saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            var outList = new List<ExcelAfterSplitItem>();
            // printItems is expected to be a List<PrintItem<ModelGLBInfo>>.
            var list = printItems as List<PrintItem<ModelGLBInfo>>;
            int pageNumber = 1;
            DateTime? systemDatetime = null;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                // Table names are matched case-insensitively against each entry's Names, and items
                // with no entry produce no files.
                var itor = SpliterConfig.Items.Find(itor0 => itor0.Names.Contains(item.TResult.TableNameG, StringComparer.OrdinalIgnoreCase));
                if (itor != null)
                {
                    // The base file name joins TableNameG and LSJBDM with no separator.
                    var outList2 = ExcelSpliter.ExcelSpliter.SplitEmpty(saveFolder, String.Format("{0}{1}", item.TResult.TableNameG, item.TResult.LSJBDM),
                        itor, -1, systemDatetime, tokenHandler);
                    pageNumber += outList2.Count;
                    outList.AddRange(outList2);
                }
            }
            return outList;
        }
        public static List<ExcelAfterSplitItem> ExportExcel(String dqdm, String TableName, String TableNameG,
            GuoLuJiBie GuoLuJiBie, QuShuLeiXing quShuLeiXing, JiSuanUnit jiSuanUnit,
            ObservableCollection<ModelGLBIndicator> glbIndicatorList, String saveFolder, Action<ExcelSpliterToken> tokenHandler, Boolean PrintYeMa, int pageNumber = 1, bool PrintDatetime = false)
        {
            DateTime? systemDatetime = null;
            if (PrintDatetime)
            {
                systemDatetime = DateTime.Now;
            }
            var outList = new List<ExcelAfterSplitItem>();
            // The xuhao 0 entry is the summary: it is added to every other indicator's sheet and
            // is never exported by itself.
            var summaryGlb = glbIndicatorList.Find(itor => itor.xuhao == 0);

            foreach (var item in glbIndicatorList)
            {
                //跳过合计一列，已合并到其他列中
                if (item.xuhao == 0)
                {
                    continue;
                }
                // Each indicator writes into its own subfolder named by its xuhao, so xuhao 3 goes
                // under saveFolder\3.
                String folder2 = Path.Combine(saveFolder, item.xuhao.ToString());
                if (!Directory.Exists(folder2))
                {
                    Directory.CreateDirectory(folder2);
                }
                ExcelFile doc = null;

                var tGlbs = new ObservableCollection<ModelGLBIndicator>();

                tGlbs.Add(item);
                if (summaryGlb != null)
                {
                    tGlbs.Add(summaryGlb);
                }
                using (var ss = new MemoryStream())
                {
                    // Dispatcher.Invoke runs the GrapeCity sheet generation synchronously on the
                    // UI thread, even when the export is called from a worker thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        var tss = Beldevo.Module2015.GlbTableNameList.GuoLuTableGenerateHelper.GenerateGuoLuBiaoSpreadSheet(dqdm, TableName, tGlbs, GuoLuJiBie, quShuLeiXing, jiSuanUnit);
                        if (tss != null)
                        {
                            tss.SaveExcel(ss, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                        }
                    }));

                    // An empty stream means the generator returned null. The method then returns
                    // null instead of the partial list, although files saved for earlier
                    // indicators stay on disk.
                    if (ss.Length == 0)
                    {
                        return null;
                    }
                    // The stream must be rewound after writing so that GemBox reads it from the
                    // start.
                    ss.Position = 0;
                    doc = ExcelFile.Load(ss, LoadOptions.XlsxDefault);
                }

                // The entry depends only on TableNameG, so every indicator in one call takes the
                // same branch.
                var itor = SpliterConfig.Items.Find(itor0 => itor0.Names.Contains(TableNameG, StringComparer.OrdinalIgnoreCase));
                if (itor == null)
                {
                    // With no splitter entry, the sheet is scaled to fit one printed page and
                    // saved whole as a single file.
                    doc.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                    doc.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                    var eit = new ExcelAfterSplitItem();
                    eit.Name = String.Format("{0}{1}", TableNameG, item.xuhao);
                    eit.FileName = String.Format("{0}.xlsx", eit.Name);
                    eit.FilePath = Path.Combine(folder2, eit.FileName);
                    ExcelSpliter.ExcelSpliter.AddFooterHeader(doc.Worksheets.ActiveWorksheet, PrintYeMa ? pageNumber : -1, systemDatetime);
                    doc.Save(eit.FilePath, SaveOptions.XlsxDefault);
                    outList.Add(eit);
                    // The counter also advances when PrintYeMa is false. Starting from 1, the
                    // third single-page indicator is numbered 3.
                    pageNumber += 1;

                    var itema = new ExcelSpliterToken();
                    itema.Item = eit;
                    // The handler sees each saved file and may set Cancel to skip the remaining
                    // indicators. The file just saved is still returned.
                    if (tokenHandler != null)
                    {
                        tokenHandler(itema);
                        if (itema.Cancel)
                        {
                            break;
                        }
                    }
                    continue;
                }
                // Split writes into the indicator's folder and receives the handler itself.
                // pageNumber then advances by the number of pages produced.
                var outList2 = ExcelSpliter.ExcelSpliter.Split(folder2, String.Format("{0}{1}", TableNameG, item.xuhao), itor, doc,
                    PrintYeMa ? pageNumber : -1, systemDatetime, tokenHandler);
                pageNumber += outList2.Count;
                outList.AddRange(outList2);
            }
            return outList;
        }
    }

}
