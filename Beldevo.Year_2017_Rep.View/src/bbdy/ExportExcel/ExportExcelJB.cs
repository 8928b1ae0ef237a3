/*
 * Builds Excel files for a list of table print items, one per unit in export mode and per table
 * and unit otherwise. For each table it fetches the matching units from the data layer and drops
 * repeated unit codes, filling dictionaryTarget (table to units), which is then inverted into
 * dictionarySource (unit to tables). In export mode each unit gets one workbook holding the first
 * sheet of every table built for it. Otherwise workbooks are gathered by unit code in excelList,
 * and PrintUnits saves them whole or split. Workbooks are built through the UI dispatcher, and the
 * three dictionaries are static and cleared on each call, so they are shared by all calls.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.View.jblr;
using GemBox.Spreadsheet;
using IxvoLia.JTableLib;

#endregion

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcel
{
    public class ExportExcelJB : ExportExcelBase
    {
        private static string dwdm = null;
        /// <summary>
        /// Unit to tables: one key per unit code, the first item seen with that code, listing every
        /// table the unit appears in.
        /// </summary>
        private static Dictionary<JTableSettingItem, List<PrintItem<string>>> dictionarySource = new Dictionary<JTableSettingItem, List<PrintItem<string>>>();
        /// <summary>
        /// Table to its units, with no repeated unit code in a list; filled before dictionarySource
        /// is built from it.
        /// </summary>
        private static Dictionary<PrintItem<string>, List<JTableSettingItem>> dictionaryTarget = new Dictionary<PrintItem<string>, List<JTableSettingItem>>();

        /// <summary>
        /// Built workbooks, keyed by table name in export mode (rebuilt per unit) and by unit code
        /// otherwise.
        /// </summary>
        private static Dictionary<string, List<GenericKV<string, ExcelFile, string>>> excelList = new Dictionary<string, List<GenericKV<string, ExcelFile, string>>>();
        /// <summary>
        /// Returns one ExcelAfterSplitItem per saved file. printItems is cast to a list of string
        /// print items, and tokenHandler, when given, is called after each save and can stop the
        /// run by setting Cancel.
        /// </summary>
        public static List<ExcelAfterSplitItem> ExportExcel(BbdyViewModel_2015 viewModel, string saveFolder, IList printItems, Action<ExcelSpliterToken> tokenHandler)
        {
            List<ExcelAfterSplitItem> result = new List<ExcelAfterSplitItem>();

            List<PrintItem<string>> items = printItems as List<PrintItem<string>>;

            // Page number written into the footer: starts at 1 and rises by one per saved file, or
            // by the number of split files in PrintUnits.
            var pageIndex = 1;
            DateTime? dtPrint = null;
            // The print time is taken once, so every file of the run shows the same time.
            if (viewModel.PrintDatetime)
                dtPrint = DateTime.Now;
            string name = null;
            List<GenericKV<string, ExcelFile, string>> excelfiles = null;

            List<JTableSettingItem> listA = new List<JTableSettingItem>();
            IDALJTable dal = DataAccess.DALResolver.Instance.Resolve<IDALJTable>();
            JTableSettingItem item = null;
            dictionarySource.Clear();
            dictionaryTarget.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                excelList.Clear();
                listA = new List<JTableSettingItem>();
                PrintItem<string> news = items[i];
                PrintItem<string> news1 = null;
                name = news.TResult;
                // Export skips the four variant tables; otherwise each variant is swapped for its
                // base table from JBSource, e.g. j2_3f is queried as j2_3.
                if (IsExport)
                {
                    if (news.TResult == "j1_2f2" || news.TResult == "j1_3f2" || news.TResult == "j2_2f" || news.TResult == "j2_3f")
                        continue;
                }
                else
                {
                    if (news.TResult == "j1_2f2")
                        news = viewModel.JBSource.FirstOrDefault(itor => itor.TResult == "j1_2");
                    else if (news.TResult == "j1_3f2")
                        news = viewModel.JBSource.FirstOrDefault(itor => itor.TResult == "j1_3");
                    else if (news.TResult == "j2_2f")
                        news = viewModel.JBSource.FirstOrDefault(itor => itor.TResult == "j2_2");
                    else if (news.TResult == "j2_3f")
                        news = viewModel.JBSource.FirstOrDefault(itor => itor.TResult == "j2_3");
                }

                // Units of the area for this table, filtered by the comma-separated affiliation
                // and school codes; an empty filter is passed as null through ConvertArray.
                DataTable dt = dal.GetAllDWDMBydqdm(viewModel.Dqdm, news.TResult, ConvertArray(viewModel.LSGXDMS), null, ConvertArray(viewModel.XXDMS));
                if (dt != null && dt.Rows.Count > 0)
                {
                    news1 = news;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        item = new JTableSettingItem()
                        {
                            DQDM = dt.Rows[j]["DQDM"].ToString(),
                            DWDM = dt.Rows[j]["DWDM"].ToString(),
                            DWMC = dt.Rows[j]["XXMC"].ToString(),
                            LSGXDM = Convert.ToInt16(dt.Rows[j]["LSGXDM"]),
                            XXLBDM = Convert.ToInt16(dt.Rows[j]["XXLBDM"]),
                            zxxcfxxlb = Convert.ToInt16(dt.Rows[j]["zxxcfxxlb"]),
                            LSGXMC = dt.Rows[j]["LSGXMC"].ToString(),
                            XXLBMC = dt.Rows[j]["XXLBMC"].ToString()
                        };
                        // A row whose unit code is already in listA is dropped, so a unit appears
                        // once per table even if the query returns it on several rows.
                        List<JTableSettingItem> chg = listA;
                        var item1 = chg.FirstOrDefault(a => a.DWDM == item.DWDM);
                        if (item1 == null)
                        {
                            listA.Add(item);
                        }
                    }

                    // Tables whose query returns no rows get no entry and produce no files.
                    dictionaryTarget.Add(news1, listA);
                }
            }
            // Inverts dictionaryTarget by unit code: if unit 0001 is listed under j1_1 and j1_2,
            // it ends with one key whose list holds both tables.
            foreach (KeyValuePair<PrintItem<string>, List<JTableSettingItem>> kv in dictionaryTarget)
            {
                foreach (JTableSettingItem item1 in kv.Value)
                {
                    var keys = dictionarySource.Keys;
                    var item2 = keys.SingleOrDefault(a => a.DWDM.Equals(item1.DWDM));
                    if (item2 != null)
                    {
                        dictionarySource[item2].Add(kv.Key);
                    }
                    else
                    {
                        dictionarySource[item1] = new List<PrintItem<string>>() { kv.Key };
                    }
                }
            }
            if (IsExport)
            {
                foreach (KeyValuePair<JTableSettingItem, List<PrintItem<string>>> listexport in dictionarySource)
                {
                    // excelList is emptied for each unit, so the workbook below holds only that
                    // unit's tables.
                    excelList.Clear();
                    foreach (PrintItem<string> item2 in listexport.Value)
                    {
                        // Tables whose name contains j1 are built for schools, all others for
                        // hospitals; e.g. j2_3 gives Hospital_Select, so All_Select is never kept.
                        UserTypeDetailEnum option = UserTypeDetailEnum.All_Select;
                        if (item2.TResult.Contains("j1"))
                        {
                            option = UserTypeDetailEnum.School_Select;
                        }
                        else
                        {
                            option = UserTypeDetailEnum.Hospital_Select;
                        }
                        // GetWorkBook runs on the UI thread's dispatcher; Invoke waits for it, so
                        // excelfiles and excelList are set before the next step reads them.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            excelfiles = jbExporter.GetWorkBook(printItems, viewModel.Dqdm, viewModel.Dqmc, option, item2.TResult, ConvertArray(listexport.Key.DWDM), ConvertArray(listexport.Key.DWMC), ConvertArray(listexport.Key.LSGXDM.ToString()), ConvertArray(listexport.Key.LSGXMC), ConvertArray(listexport.Key.XXLBDM.ToString()), ConvertArray(listexport.Key.XXLBMC), listexport.Key.zxxcfxxlb, false);
                            excelList.Add(item2.TResult, excelfiles);
                        }
                        ));
                    }
                    // The first sheet of each table's workbook is copied into one new workbook
                    // under its own sheet name.
                    ExcelFile ecells = new ExcelFile();
                    foreach (var item1 in excelList)
                    {

                        foreach (GenericKV<string, ExcelFile, string> excelfile in item1.Value)
                        {
                            ExcelFile ef2 = excelfile.Key2;
                            ecells.Worksheets.AddCopy(ef2.Worksheets[0].Name, ef2.Worksheets[0]);
                        }
                    }

                    ExcelAfterSplitItem singleItem = new ExcelAfterSplitItem();
                    singleItem.Name = name;

                    // Named {year}_{area code}_{unit code}_{unit name}.xlsx, e.g. area 110000,
                    // unit 0001 named A gives {year}_110000_0001_A.xlsx.
                    singleItem.FileName = string.Format("{0}_{1}_{2}_{3}.xlsx", UserContext.Instance.CurrentYear, listexport.Key.DQDM, listexport.Key.DWDM, listexport.Key.DWMC);
                    singleItem.FilePath = Path.Combine(saveFolder, singleItem.FileName);

                    // The page number goes into the footer only when PrintYeMa is set; otherwise
                    // -1 is passed.
                    IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(ecells.Worksheets.ActiveWorksheet, viewModel.PrintYeMa ? pageIndex : -1, dtPrint);

                    ecells.Save(singleItem.FilePath, SaveOptions.XlsxDefault);

                    pageIndex++;

                    result.Add(singleItem);
                    var token = new ExcelSpliterToken();
                    token.Item = singleItem;

                    // Cancellation is read after a file is saved, so the file just written is
                    // already in result.
                    if (tokenHandler != null)
                    {
                        tokenHandler(token);
                        if (token.Cancel)
                            break;
                    }
                }
            }
            else
            {
                // Here excelList is keyed by unit code and gathers workbooks across all tables
                // before anything is saved.
                excelList.Clear();
                foreach (KeyValuePair<PrintItem<string>, List<JTableSettingItem>> kv in dictionaryTarget)
                {
                    foreach (JTableSettingItem school in kv.Value)
                    {
                        PrintItem<string> item1 = kv.Key;
                        UserTypeDetailEnum option = UserTypeDetailEnum.All_Select;
                        if (item1.TResult.Contains("j1"))
                        {
                            option = UserTypeDetailEnum.School_Select;
                        }
                        else
                        {
                            option = UserTypeDetailEnum.Hospital_Select;
                        }
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                excelfiles = jbExporter.GetWorkBook(printItems, viewModel.Dqdm, viewModel.Dqmc, option, item1.TResult, ConvertArray(school.DWDM), ConvertArray(school.DWMC), ConvertArray(school.LSGXDM.ToString()), ConvertArray(school.LSGXMC), ConvertArray(school.XXLBDM.ToString()), ConvertArray(school.XXLBMC), school.zxxcfxxlb, false);
                                AddUnitWorkBooks(excelList, school.DWDM, excelfiles);
                            }
                        ));
                    }
                }
                // Saving, splitting and page numbering for this mode happen in PrintUnits, whose
                // list is returned.
                return PrintUnits(viewModel.PrintYeMa, saveFolder, items, excelList, result, pageIndex, dtPrint, tokenHandler);
            }
            return result;
        }

        /// <summary>
        /// A unit's workbooks of one table added to excelList (by unit code): a unit listed under more than one
        /// table keeps the workbooks of each.
        /// </summary>
        public static void AddUnitWorkBooks(Dictionary<string, List<GenericKV<string, ExcelFile, string>>> excelList, string dwdm, List<GenericKV<string, ExcelFile, string>> excelfiles)
        {
            // The first list passed for a unit code is stored itself, and later lists for that
            // code are appended to it.
            if (excelList.ContainsKey(dwdm))
                excelList[dwdm].AddRange(excelfiles);
            else
                excelList.Add(dwdm, excelfiles);
        }

        /// <summary>
        /// 预览/打印: each unit's workbooks (excelList, by unit code) saved in saveFolder, split as the year's
        /// spliter.xml names them or else whole, each unit's table in its own file.
        /// </summary>
        public static List<ExcelAfterSplitItem> PrintUnits(bool printYeMa, string saveFolder, List<PrintItem<string>> items, Dictionary<string, List<GenericKV<string, ExcelFile, string>>> excelList, List<ExcelAfterSplitItem> result, int pageIndex, DateTime? dtPrint, Action<ExcelSpliterToken> tokenHandler)
        {
                foreach (KeyValuePair<string, List<GenericKV<string, ExcelFile, string>>> kv in excelList)
                {

                    List<GenericKV<string, ExcelFile, string>> excelfilesFCZB = null;
                    // Only the first print item is checked: if it is one of the four variant
                    // tables, only workbooks whose Key3 equals its name are saved.
                    if (items[0].TResult == "j1_2f2" || items[0].TResult == "j1_3f2" || items[0].TResult == "j2_2f" || items[0].TResult == "j2_3f")
                        excelfilesFCZB = kv.Value.FindAll(p => p.Key3 == items[0].TResult);
                    else
                        excelfilesFCZB = kv.Value;
                    foreach (GenericKV<string, ExcelFile, string> excelfile in excelfilesFCZB)
                    {
                        ExcelFile excel = excelfile.Key2;
                        // Scales the printed sheet to fit one page wide and one page tall.
                        excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetWidthToPages = 1;
                        excel.Worksheets.ActiveWorksheet.PrintOptions.FitWorksheetHeightToPages = 1;
                        // SpliterConfig is read from ExportExcelBase, which the task component
                        // loads for the current year before any exporter runs.
                        List<ModelSpliterItem> splitterItems = ExportExcelBase.SpliterConfig.Items;
                        // Sheets whose name is in no splitter config item are saved whole, as
                        // {year}_{Key1}_{unit code}.xlsx.
                        ModelSpliterItem splitterItem = splitterItems.Find(itor => itor.Names.Contains(excelfile.Key3));
                        if (splitterItem == null)
                        {
                            ExcelAfterSplitItem singleItem = new ExcelAfterSplitItem();
                            singleItem.Name = excelfile.Key1;
                            // e.g. Key1 j1_1 and unit code 0001 give {year}_j1_1_0001.xlsx.
                            singleItem.FileName = string.Format("{0}_{1}_{2}.xlsx", UserContext.Instance.CurrentYear, singleItem.Name, kv.Key);
                            singleItem.FilePath = Path.Combine(saveFolder, singleItem.FileName);

                            IxvoLia.ExcelSpliter.ExcelSpliter.AddFooterHeader(excel.Worksheets.ActiveWorksheet, printYeMa ? pageIndex : -1, dtPrint);

                            excel.Save(singleItem.FilePath, SaveOptions.XlsxDefault);

                            pageIndex++;
                            result.Add(singleItem);
                            var token = new ExcelSpliterToken();
                            token.Item = singleItem;

                            if (tokenHandler != null)
                            {
                                tokenHandler(token);
                                if (token.Cancel)
                                    break;
                            }
                            // A sheet saved whole skips the split step below.
                            continue;
                        }

                        string groupName = excelfile.Key1;
                        // The split call saves its own files and gets the current page index; each
                        // file it returns takes one number, e.g. index 4 and three files make the
                        // next index 7.
                        List<ExcelAfterSplitItem> afterSplitItems = IxvoLia.ExcelSpliter.ExcelSpliter.SplitJBPrint(kv.Key, saveFolder, groupName, splitterItem, excel, printYeMa ? pageIndex : -1, dtPrint, tokenHandler);
                        pageIndex += afterSplitItems.Count;
                        result.AddRange(afterSplitItems);
                    }
                }


            return result;

        }


        /// <summary>
        /// Splits a comma-separated value, e.g. "01,02" gives two items and "01" one; null or empty
        /// gives null.
        /// </summary>
        private static string[] ConvertArray(string str)
        {

            if (!string.IsNullOrEmpty(str))
            {
                return str.Split(',');
            }
            return null;
        }
    }
}
