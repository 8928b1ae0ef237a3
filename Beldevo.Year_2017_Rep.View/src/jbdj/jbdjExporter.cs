/*
 * Builds region report workbooks by mapping the caller's role to a reporter and reading that
 * reporter's settings for the current year. It then fetches the data set and exports it.
 * GetDataSet writes the achiever, year, setting, reporter settings and data state into the shared
 * JTableContext singleton, replacing whatever an earlier call left there, and then reads that
 * achiever back to load the tables. The rest of the class converts between comma-separated text
 * and string arrays.
 */
using System;
using System.Linq; 
using System.Collections.Generic;
using System.Data; 

using log4net;

using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLib;
using IxvoLia.JTableLib.Common;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Configuration;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using Beldevo.Year_2017_Rep.Common;

namespace Beldevo.Year_2017_Rep.View.jbdj
{
    public class jbdjExporter
    {
        /// <summary>
        /// Only the region code and name come from the caller. The school, affiliation and category
        /// filters are passed as null, and the last flag is false.
        /// </summary>
        public static List<GenericKV<string, ExcelFile, string>> GetWorkBook(string dqdm, string dqmc, UserTypeDetailEnum userType)
        {
            JTableSetting setting = new JTableSetting();
            setting.DQDM = dqdm;
            setting.DQMC = dqmc;

            // Any role other than legal unit, filling unit or a printed series leaves the reporter
            // as None, and its report settings are still read for that value.
            Reporters reporter = Reporters.None;
            if (userType == UserTypeDetailEnum.法人单位)
            {
                reporter = Reporters.LegalController;
            }
            else if (userType == UserTypeDetailEnum.填报单位)
            {
                reporter = Reporters.UnitReporter;
            }
            // The overlay series report printing (ExportExcelDj) asks for: J1 the higher-education tables, J2 the others.
            else if (userType == UserTypeDetailEnum.小学)
            {
                reporter = Reporters.Gaoxiao;
            }
            else if (userType == UserTypeDetailEnum.初中)
            {
                reporter = Reporters.FeiGaoxiao;
            }

            ModelReporter reporterConfig = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, reporter);
            // The single region becomes one-element arrays, so the data achiever is filtered to
            // exactly that region.
            var jtableView = GetWorkBook(reporter, userType, reporterConfig, setting, new string[] { dqdm }, new string[] { dqmc }, null, null, null, null, null, null, false);
            // The view is filled by JBDJShow inside the overload, so ExportExcelEach runs on
            // populated data.
            return jtableView.ExportExcelEach();
        }

        public static JTableView GetWorkBook(Reporters repoter, UserTypeDetailEnum userType, ModelReporter reporterConfig, JTableSetting setting,
            string[] dqdms, string[] dqmcs,
            string[] xxdms, string[] xxmcs,
            short[] lsgxdms, string[] lsgxmcs,
            short[] xxlbdms, string[] xxlbmcs,
            bool wanzhongleiContains)
        {
            // The data set is built before the view exists and is handed to JBDJShow together with
            // the same setting.
            var ds = GetDataSet(repoter, userType, reporterConfig, setting, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxlbmcs, wanzhongleiContains);
            JTableView jtableView = new JTableView();
            jtableView.JBDJShow(setting, ds);
            return jtableView;
        }

        public static DataSet GetDataSet(Reporters reporter, UserTypeDetailEnum userType, ModelReporter modelReporter, JTableSetting setting,
            string[] dqdms, string[] dqmcs,
            string[] xxdms, string[] xxmcs,
            short[] lsgxdms, string[] lsgxmcs,
            short[] xxlbdms, string[] xxlbmcs,
            bool wanzhongleiContains)
        {
            JBDJJTableDataAchieve jTableDataAchieve = new JBDJJTableDataAchieve(userType, modelReporter, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxlbmcs, wanzhongleiContains);
            // The achiever must be stored first, because the data state and the final load below
            // both go through JTableContext.Instance.DataAchieve rather than the local variable.
            JTableContext.Instance.DataAchieve = jTableDataAchieve;
            JTableContext.Instance.Year = UserContext.Instance.CurrentYear;
            JTableContext.Instance.Setting = setting;

            AccountTypeOptions accountType = AccountTypeOptions.DwDj;
            // Every branch assigns DwDj, so the account type is DwDj for any reporter.
            switch (reporter)
            {
                case Reporters.LegalController:
                case Reporters.UnitReporter:
                    accountType = AccountTypeOptions.DwDj;
                    break;
                default:
                    accountType = AccountTypeOptions.DwDj;
                    break;
            }
            JTableContext.Instance.ReporterSetting = modelReporter;
            // An existing data state is looked up by setting.DWDM. Only when none comes back is a
            // fresh one built, carrying that code, the account type, the current time and the
            // statistics-bureau mode.
            JTableContext.Instance.DataState = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
            if (JTableContext.Instance.DataState == null)
            {
                JTableContext.Instance.DataState = new ModelJTableDataState()
                {
                    DWDM = setting.DWDM,
                    DWOption = (sbyte)accountType,
                    UpdateTime = DateTime.Now,
                    ZXXCFMode = (sbyte)CxfsEnum.统计局模式
                };
            }
            // Several configured tables can share one data table name, so duplicates are removed.
            // For example, tables naming A, B, A give ["A", "B"], and each table is loaded once.
            var tables = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            return JTableContext.Instance.DataAchieve.Achieve(tables, setting.DWDM);
        }

        #region Public

        /// <summary>
        /// String 转换为 string[] ，转换符：","
        /// </summary>
        /// <param name="vals"></param>
        /// <returns></returns>
        public static string[] Converter(string vals)
        {
            // Splits on both the ASCII comma and the full-width comma and drops empty pieces, so
            // "a,,b，c" gives ["a", "b", "c"]. Null or empty input gives null, not an empty array.
            return String.IsNullOrEmpty(vals) ? null : vals.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 将字符分割成 string[]
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string[] Split(string source)
        {
            return Split(source, ',');
        }

        /// <summary>
        /// 将字符分割成 string[]
        /// </summary>
        /// <param name="source"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string[] Split(string source, char separator)
        {
            // Unlike Converter, empty pieces are kept and only one separator is used, so "a,,b"
            // gives ["a", "", "b"]. Null or empty input gives null.
            return (!String.IsNullOrEmpty(source)) ? source.Split(separator) : null;
        }
        /// <summary>
        /// 将数组合拼成字符s
        /// </summary>
        /// <param name="sources"></param>
        /// <returns></returns>
        public static string Join(string[] sources)
        {
            // A null array gives the empty string, so Join(Split("")) returns "". For example,
            // ["a", "b"] gives "a,b".
            return (sources != null) ? String.Join(",", sources) : String.Empty;
        }

        #endregion
    }
}
