/*
 * Builds and exports the base-table summary. GetWorkBook(dqdm, dqmc, userType) picks the report
 * sign from the user type, reads its configuration and passes everything to the overload. The
 * overload calls GetDataSet and hands the result to JTableView.JBDJShow. GetDataSet installs a
 * JBDJJTableDataAchieve, the year, the setting and the report configuration on the shared
 * JTableContext.Instance before fetching, and leaves them there for the view. The remaining
 * helpers convert between comma-separated strings and arrays.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.JTableLib;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using Aspose.Cells;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.Configuration;

namespace IxvoLia.View.jbdj
{
    /// <summary>
    /// 基表导出类
    /// </summary>
    public class jbdjExporter
    {
        /// <summary>
        /// 基表
        /// </summary>
        public static List<GenericKV<string, ExcelFile,string>> GetWorkBook(string dqdm, string dqmc, UserTypeDetailEnum userType)
        {
            // Only region code and name are filled in; DWDM keeps whatever JTableSetting starts
            // with.
            JTableSetting setting = new JTableSetting();
            setting.DQDM = dqdm;
            setting.DQMC = dqmc;

            // Any user type other than Company, JShare, J1 or J2 falls through with Reporters.None, and
            // the report configuration is still read for that sign.
            Reporters sign = Reporters.None;
            switch (userType)
            {
                case UserTypeDetailEnum.Company: sign = Reporters.CompanyJBDJ; break;
                case UserTypeDetailEnum.JShare: sign = Reporters.JShareJBDJ; break;
                // The base-table series that report printing (ExportExcelDj) asks for, as the overlay names them.
                case UserTypeDetailEnum.J1: sign = Reporters.TEST1; break;
                case UserTypeDetailEnum.J2: sign = Reporters.TEST2; break;
                default: sign = Reporters.None; break;
            }
            // Read for the current year; the same sign goes on to GetDataSet, where it decides the
            // account type.
            ModelReporter irc = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, sign);

            // Only the region filters the data: unit, affiliation and unit-type arrays are null
            // and the WanZhongLei flag is false.
            JTableView view = GetWorkBook(sign, userType, irc, setting,
                new string[] { dqdm }, new string[] { dqmc },
                null, null,
                null, null,null,
                null, false);

            // The view is built only to be exported; the list is what ExportExcelEach returns.
            return view.ExportExcelEach();
        }

        public static JTableView GetWorkBook(Reporters repoter,
            UserTypeDetailEnum userType,
            ModelReporter reporterConfig,
            JTableSetting setting,
            string[] dqdms, string[] dqmcs,
            string[] xxdms, string[] xxmcs,
            short[] lsgxdms, string[] lsgxmcs,
            short[] xxlbdms, string[] xxlbmcs,
            bool wanzhongleiContains)
        {
            //获取数据
            DataSet dataSet = GetDataSet(repoter, userType, reporterConfig, setting, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxlbmcs, wanzhongleiContains);
            JTableView view = new JTableView();
            view.JBDJShow(setting, dataSet);
            return view;
        }

        public static DataSet GetDataSet(Reporters reporter,
            UserTypeDetailEnum userType,
            ModelReporter modelReporter,
            JTableSetting setting,
            string[] dqdms, string[] dqmcs,
            string[] xxdms, string[] xxmcs,
            short[] lsgxdms, string[] lsgxmcs,
            short[] xxlbdms, string[] xxlbmcs,
            bool wanzhongleiContains)
        {
            //设置DataAchieve
            JBDJJTableDataAchieve checkJTableDataAchieve = new JBDJJTableDataAchieve
                (userType, modelReporter, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxlbmcs, wanzhongleiContains);
            // The context's DataAchieve has to be set here, because AchieveDataState and Achieve
            // are called through it below.
            JTableContext.Instance.DataAchieve = checkJTableDataAchieve;
            JTableContext.Instance.Year = UserContext.Instance.CurrentYear;
            JTableContext.Instance.Setting = setting;

            // Example: CompanyJBDJ, JShareJBDJ and None give Contribution, while TEST1 or TEST2
            // fall to the default branch and give Shareholder.
            AccountTypeOptions accountType = AccountTypeOptions.Contribution;
            switch (reporter)
            {
                case Reporters.None:
                case Reporters.CompanyJBDJ:
                case Reporters.JShareJBDJ:
                    accountType = AccountTypeOptions.Contribution;
                    break;
                default:
                    accountType = AccountTypeOptions.Shareholder;
                    break;
            }
            JTableContext.Instance.ReporterSetting = modelReporter;
            // JBDJJTableDataAchieve.AchieveDataState returns null, so the default state below is
            // always built on this path.
            JTableContext.Instance.DataState = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
            if (JTableContext.Instance.DataState == null)
            {
                JTableContext.Instance.DataState = new ModelJTableDataState()
                {
                    DWDM = setting.DWDM,
                    DWOption = (sbyte)accountType,
                    UpdateTime = DateTime.Now,
                    ZXXCFMode = (sbyte)Beldevo.Model.Enums.ZXXCFMode.ZhongDeng//2015年起默认为填报
                };
            }

            // Each data table name appears once, even when several configured tables share it.
            string[] dataTableNames = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            return (JTableContext.Instance.DataAchieve.Achieve(dataTableNames, setting.DWDM) as DataSet);
        }

        public static string[] Converter(string vals)
        {
            // Null or empty input gives null, not an empty array.
            if (string.IsNullOrEmpty(vals)) return null;
            // Splits on both the ASCII and the full-width comma and drops empty pieces, so
            // "11,12，13,," gives three codes.
            return vals.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            
        }
        public static string[] Split(string source)
        {
            // Unlike Converter, only the ASCII comma splits, and empty pieces are kept.
            return Split(source, ',');
        }
        public static string[] Split(string source, char separator)
        {
            if (!string.IsNullOrEmpty(source))
                return source.Split(separator);
            return null;
        }
        public static string Join(string[] sources)
        {
            // A null array gives an empty string, the reverse of Split returning null for an empty
            // source.
            if (sources != null)
                return string.Join(",", sources);
            return string.Empty;
        }
    }
}
