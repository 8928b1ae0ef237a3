/*
 * Builds the report workbooks for one region and holds small helpers for comma-separated lists.
 * The three-argument GetWorkBook picks a reporter kind from the user type and reads that
 * reporter's configuration for UserContext's current year. It then calls the longer overload,
 * which stores a data source on the shared JTableContext.Instance before it creates and shows the
 * JTableView. The caller's result list comes from ExportExcelEach on that view. Converter, Split
 * and Join turn code lists into arrays and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Beldevo.ExcelSpliter;
using Beldevo.Model;
using Beldevo.Model.Enums;
using Beldevo.JTableLib;
using Beldevo.Configuration;
using Beldevo.JTableLib.Common;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;

namespace Beldevo.Module2015.jbdj
{
    public class jbdjExporter
    {
        /// <summary>
        /// 按用户类型导出地区的报表工作簿
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="dqmc"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        public static List<GenericKV<string, ExcelFile, string>> GetWorkBook(string dqdm, string dqmc, UserTypeDetailEnum userType)
        {
            IxvoLia.JTableLibUnity.Model.JTableSetting jtableSetting = new IxvoLia.JTableLibUnity.Model.JTableSetting();
            jtableSetting.DQDM = dqdm;
            jtableSetting.DQMC = dqmc;
            // Gaoxiao is the default, so any user type other than the two cases below also gets
            // the Gaoxiao reporter.
            IxvoLia.JTableLibUnity.Reporters currentjbReport = IxvoLia.JTableLibUnity.Reporters.Gaoxiao;
            switch (userType)
            {
                case UserTypeDetailEnum.高校: // 基本单机
                    currentjbReport = IxvoLia.JTableLibUnity.Reporters.Gaoxiao;
                    break;
                case UserTypeDetailEnum.非高校: // 考核单机
                    currentjbReport = IxvoLia.JTableLibUnity.Reporters.FeiGaoxiao;
                    break;
            }
            IxvoLia.JTableLibUnity.Model.ModelReporter modelReporter = IxvoLia.JTableLibUnity.ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, currentjbReport);
            // Only the single region is passed; the school, affiliation and category filters are
            // all null, and wanzhongleiContains is false.
            JTableView view = GetWorkBook(currentjbReport, userType, modelReporter, jtableSetting, new string[] { dqdm }, new string[] { dqmc }, null, null, null, null, null, null, false);
            return view.ExportExcelEach();
        }
        public static JTableLib.JTableView GetWorkBook(IxvoLia.JTableLibUnity.Reporters repoter, UserTypeDetailEnum userType, IxvoLia.JTableLibUnity.Model.ModelReporter reporterConfig, IxvoLia.JTableLibUnity.Model.JTableSetting setting, string[] dqdms, string[] dqmcs, string[] xxdms, string[] xxmcs, short[] lsgxdms, string[] lsgxmcs, short[] xxlbdms, string[] xxlbmcs, bool wanzhongleiContains)
        {
            JBDJJTableDataAchieve dataAchieve = new JBDJJTableDataAchieve(userType, reporterConfig, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxlbmcs, wanzhongleiContains);
            // The data source is stored on a shared singleton, so each call replaces the one set
            // by the previous call. It is set before the view is created and shown.
            JTableContext.Instance.DataAchieve = dataAchieve;
            JTableLib.JTableView view = new JTableLib.JTableView();
            // The year passed to the view is fixed at 2015, while the configuration above was read
            // for UserContext's current year.
            view.JBDJShow(2015, repoter, reporterConfig, setting);
            return view;
        }

        /// <summary>
        /// Splits on both the ASCII comma and the full-width comma and drops empty entries, so
        /// "a,,b，c" gives ["a","b","c"]. A null or empty input gives null, not an empty array.
        /// </summary>
        public static string[] Converter(string vals)
        {
            if (string.IsNullOrEmpty(vals))
            {
                return null;
            }
            return vals.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
        }  
        #region Split,Join
        public static string[] Split(string source)
        {
            return jbdjExporter.Split(source, ',');
        }

        /// <summary>
        /// Unlike Converter, this keeps empty entries, so "a,,b" gives ["a","","b"]. A null or
        /// empty source gives null.
        /// </summary>
        public static string[] Split(string source, char separator)
        {
            if (source != null && source != string.Empty)
            {
                return source.Split(new char[] {
                    separator
                });
            }
            return null;
        }

        /// <summary>
        /// A null array gives an empty string, which Split turns back into null, so a null list
        /// survives a Join and Split round trip.
        /// </summary>
        public static string Join(string[] sources)
        {
            if (sources != null)
            {
                return string.Join(",", sources);
            }
            return string.Empty;
        }
        #endregion
    }
}
