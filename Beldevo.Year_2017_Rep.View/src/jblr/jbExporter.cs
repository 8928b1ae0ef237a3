/*
 * Builds Excel workbooks for a base report. GetWorkBook fills a JTableSetting from the first code
 * and name of each filter, picks the report style from the user type, and narrows the report's
 * table list to the current table plus an optional companion sheet before it hands off to
 * GetWorkBookJB. That method loads the data through GetDataSet and shows it in a JTableView, which
 * GetWorkBook then exports sheet by sheet. GetDataSet puts a JBPJTableDataAchieve, the year and
 * the setting into the shared JTableContext singleton, so each call replaces those values for all
 * later JTable work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GemBox.Spreadsheet;
using Beldevo.Year_2017_Rep.View.bbdy;
using System.Collections;
using IxvoLia.JTableLibCollection;
using IxvoLia.Unity;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibUnity;
using System.Data;
using IxvoLia.JTableLib;
using Beldevo.Year_2017_Rep.View.jbdj;
using IxvoLia.JTableLib.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;


namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class jbExporter
    {
        /// <summary>
        /// 集团表导出为Excel格式
        /// </summary>
        public static List<GenericKV<string, ExcelFile, string>> GetWorkBook(
            IList printItems,
            string dqdm,
            string dqmc,
            UserTypeDetailEnum userType,
            string currentTableName,
            string[] xxdms = null,
            string[] xxmcs = null,
            string[] lsgxdms = null,
            string[] lsgxmcs = null,
            string[] xxlbdms = null,
            string[] xxldmcs = null,
            short zxxcflb = 0,
            bool wanzhongleiContains = false)
        {
            JTableSetting setting = new JTableSetting();
            JTableView jtableview = null;

            setting.DQDM = dqdm;
            setting.DQMC = dqmc;

            // Only element 0 of each array goes into the setting, so these arrays must be non-null
            // and non-empty despite their null defaults, or the indexing throws.
            setting.DWDM = xxdms[0];
            setting.DWMC = xxmcs[0];

            // Convert.ToInt16 gives 0 for a null string and throws FormatException for non-numeric
            // text such as "a1".
            setting.LSGXDM = System.Convert.ToInt16(lsgxdms[0]);
            setting.XXLBDM = System.Convert.ToInt16(xxlbdms[0]);

            setting.LSGXMC = lsgxmcs[0];
            setting.XXLBMC = xxldmcs[0];

            Reporters reportStyle = Reporters.None;

            // The two teaching-plan user types and the two printed series select a report. Any other
            // type leaves Reporters.None in place, and the report read and table lookups below then
            // run with that value.
            switch (userType)
            {
                case UserTypeDetailEnum.教学计划_北京:
                    reportStyle = Reporters.jb_bjjh;
                    break;

                case UserTypeDetailEnum.教学计划_湖北:
                    reportStyle = Reporters.jb_hbjh;
                    break;
                // The base-table series report printing (ExportExcelJB) asks for: j1 the higher-education tables, j2 the others.
                case UserTypeDetailEnum.School_Select:
                    reportStyle = Reporters.Gaoxiao;
                    break;
                case UserTypeDetailEnum.Hospital_Select:
                    reportStyle = Reporters.FeiGaoxiao;
                    break;
                default:
                    break;
            }

            // printItems must really be a List<PrintItem<string>>; otherwise the as cast gives
            // null and the FirstOrDefault calls below throw.
            List<PrintItem<string>> tempList = printItems as List<PrintItem<string>>;
            List<ModelReporterItem> modellist = new List<ModelReporterItem>(); //要打印的集合            
            ModelReporter dqbb = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, reportStyle);//所在地区的报表

            // Each lookup checks whether the user asked to print the companion sheet of one base
            // table.
            var tt1_2_2f = tempList.FirstOrDefault(a => a.TResult == "j1_2f2");
            var tt1_3_2f = tempList.FirstOrDefault(a => a.TResult == "j1_3f2");
            var tt2_2_2f = tempList.FirstOrDefault(a => a.TResult == "j2_2f");
            var tt2_3_2f = tempList.FirstOrDefault(a => a.TResult == "j2_3f");

            if (tt1_2_2f != null || tt1_3_2f != null || tt2_2_2f != null || tt2_3_2f != null)
            {
                // A companion is added only when its base is the table being exported: with
                // currentTableName "j1_2" and a "j1_2f2" print item, the list becomes the j1_2f2
                // table, then j1_2. FirstOrDefault adds null if the report has no table of that
                // name.
                if (currentTableName == "j1_2" && tt1_2_2f != null)
                {
                    modellist.Add(dqbb.Tables.FirstOrDefault(itor => itor.DataTableName == "j1_2f2"));

                }

                if (currentTableName == "j1_3" && tt1_3_2f != null)
                {
                    modellist.Add(dqbb.Tables.FirstOrDefault(itor => itor.DataTableName == "j1_3f2"));
                }

                if (currentTableName == "j2_2" && tt2_2_2f != null)
                {
                    modellist.Add(dqbb.Tables.FirstOrDefault(itor => itor.DataTableName == "j2_2f"));
                }

                if (currentTableName == "j2_3" && tt2_3_2f != null)
                {
                    modellist.Add(dqbb.Tables.FirstOrDefault(itor => itor.DataTableName == "j2_3f"));
                }
            }
            // The current table always goes last, after any companion.
            modellist.Add(dqbb.Tables.FirstOrDefault(itor => itor.DataTableName == currentTableName)); //调整集合

            // The report read above is narrowed to these one or two tables, which sets both what
            // GetDataSet loads and what gets exported.
            dqbb.Tables = modellist;
            // The region code and name strings are split on commas, so "1,2" gives two regions.
            // The wanzhongleiContains parameter is passed on as given.
            jtableview = GetWorkBookJB(printItems, reportStyle, userType, dqbb, setting, dqdm.Split(','), dqmc.Split(','),
                xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxldmcs, zxxcflb, wanzhongleiContains);
            // ExportExcelEach returns the workbooks of the view that GetWorkBookJB filled.
            return jtableview.ExportExcelEach();
        }

        /// <summary>
        /// Loads the data for reporterConfig and shows it in a new JTableView under setting;
        /// exporting is left to the caller.
        /// </summary>
        public static JTableView GetWorkBookJB(
            IList printItems,
            Reporters repoter,
            UserTypeDetailEnum userType,
            ModelReporter reporterConfig,
            JTableSetting setting,
            string[] dqdms,
            string[] dqmcs,
            string[] xxdms,
            string[] xxmcs,
            string[] lsgxdms,
            string[] lsgxmcs,
            string[] xxlbdms = null,
            string[] xxldmcs = null,
            short zxxcflb = 0,
            bool wanzhongleiContains = false)
        {

            JTableView jtableview = new JTableView();

            DataSet set = GetDataSet(printItems, repoter, userType, reporterConfig, setting, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxldmcs, zxxcflb, wanzhongleiContains);

            jtableview.JBDJShow(setting, set);

            return jtableview;
        }

        public static DataSet GetDataSet(
            IList printItems,
            Reporters reporter,
            UserTypeDetailEnum userType,
            ModelReporter modelReporter,
            JTableSetting setting,
            string[] dqdms,
            string[] dqmcs,
            string[] xxdms,
            string[] xxmcs,
            string[] lsgxdms,
            string[] lsgxmcs,
            string[] xxlbdms = null,
            string[] xxldmcs = null,
            short zxxcflb = 0,
            bool wanzhongleiContains = false)
        {
            DataSet dataSet = null;

            // The codes arrive as strings and are parsed here; a null array stays null.
            short[] lsgxdmArr = ConvertShort(lsgxdms);
            short[] xxlbdmArr = ConvertShort(xxlbdms);

            //根据院系跟类别的不同，设置不同的TableSetting（因为系、专业都有多个，数据准备列会多很多）
            JBPJTableDataAchieve myAchieve = new JBPJTableDataAchieve(userType, modelReporter, dqdms, dqmcs, xxdms, xxmcs, lsgxdmArr, lsgxmcs, xxlbdmArr, xxldmcs, zxxcflb, wanzhongleiContains);

            // Shared singleton state: the adapter, year and setting replace whatever an earlier
            // call stored here, and the calls below go through this adapter.
            IxvoLia.JTableLib.Common.JTableContext.Instance.DataAchieve = myAchieve;
            IxvoLia.JTableLib.Common.JTableContext.Instance.Year = UserContext.Instance.CurrentYear;
            IxvoLia.JTableLib.Common.JTableContext.Instance.Setting = setting;

            AccountTypeOptions typeOption = AccountTypeOptions.Certain;
            // The four listed report styles select DaoBan, and every other style, Reporters.None
            // included, keeps Certain. The option is used only when a default data state is built.
            switch (reporter)
            {
                case Reporters.bbdj_bjbs:
                case Reporters.bbdj_hbbs:
                case Reporters.jb_bjjh:
                case Reporters.jb_hbjh:
                    typeOption = AccountTypeOptions.DaoBan;
                    break;
                default:
                    typeOption = AccountTypeOptions.Certain;
                    break;
            }
            #region 加载主表信息

            //根据BBDM加载数据，如果数据库中本来不存在数据状态，也要给它造一个
            JTableContext.Instance.ReporterSetting = modelReporter;
            // JBPJTableDataAchieve returns null here, so with that adapter the default state below
            // is always created.
            JTableContext.Instance.DataState = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
            if (JTableContext.Instance.DataState == null)
            {
                // Must exist before Achieve runs, because Achieve writes its fzr, tbr, lxfs and
                // tbrq values into this object.
                JTableContext.Instance.DataState = new ModelJTableDataState()
                {
                    DWDM = setting.DWDM,
                    DWOption = (sbyte)typeOption,
                    UpdateTime = DateTime.Now,
                    ZXXCFMode = (sbyte)ZXXMode.昼夜都分开
                };
            }
            // Distinct keeps a table that is listed twice in the report from being requested
            // twice.
            string[] tablenames =
                    JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            dataSet = JTableContext.Instance.DataAchieve.Achieve(tablenames, setting.DWDM);
            return dataSet;
            #endregion
        }

        /// <summary>
        /// 把一个字符串数组装为短整形数组
        /// </summary>
        public static short[] ConvertShort(string[] strArray)
        {
            if (strArray != null)
            {
                // short.Parse throws FormatException for text like "x" and OverflowException
                // outside -32768..32767, for example "40000"; an empty array gives an empty array.
                return Array.ConvertAll(strArray, delegate(string s) { return short.Parse(s); });
            }
            return null;
        }

    }
}
