/*
 * Builds a DataSet of report tables for a chosen set of regions, units, affiliation codes and unit
 * categories. Only this read path is implemented: every save and delete member throws
 * NotSupportedException, and AchieveDataState returns null. Achieve fetches the tables named by
 * the reporter configuration through the resolved IDALJTable and overwrites the header columns of
 * every row. For the JBDJ reporter, JBDJFunction then reads per-year rules from an Excel sheet and
 * adds values computed from a second query into the first row of target tables in the same
 * DataSet. The filter arrays given to the constructor drive both queries.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Beldevo.Year_2017_Rep.View.jbdj
{
    /// <summary>
    /// 集团单位填报期初数据
    /// </summary>
    public class JBDJJTableDataAchieve : IDataAchieve
    {
        /// <summary>
        /// Used only by JBDJFunction, to record formulas that fail to evaluate.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(JBDJJTableDataAchieve));

        private ModelReporter reporterConfig = null;
        private UserTypeDetailEnum userType = UserTypeDetailEnum.xxghy ;

        /// <summary>
        /// The code arrays dqdms, xxdms, lsgxdms and xxlbdms are the query filters for both
        /// GetJTableByMapping calls; dqmcs and lsgxmcs feed GJCFDQMC and GJCFLSGX.
        /// </summary>
        private string[] dqdms; 
        private string[] dqmcs; 
        private string[] xxdms; 
        private string[] xxmcs; 
        private Int16[] lsgxdms; 
        private string[] lsgxmcs; 
        private Int16[] xxlbdms; 
        private string[] xxlbmcs; 
        /// <summary>
        /// Passed unchanged to both GetJTableByMapping calls.
        /// </summary>
        private bool wanzhongleiContains = false;

        /// <summary>
        /// The arrays are stored by reference without checks. Null arrays are accepted, since
        /// Achieve tests xxdms and dqdms for null.
        /// </summary>
        public JBDJJTableDataAchieve(UserTypeDetailEnum userType,ModelReporter reporterConfig, string[] dqdms, string[] dqmcs, string[] xxdms, string[] xxmcs, Int16[] lsgxdms, string[] lsgxmcs, Int16[] xxlbdms, string[] xxlbmcs, bool wanzhongleiContains)
        {
            this.userType = userType;
            this.reporterConfig = reporterConfig;
            this.dqdms = dqdms;
            this.dqmcs = dqmcs;
            this.xxdms = xxdms;
            this.xxmcs = xxmcs;
            this.lsgxdms = lsgxdms;
            this.lsgxmcs = lsgxmcs;
            this.xxlbdms = xxlbdms;
            this.xxlbmcs = xxlbmcs;
            this.wanzhongleiContains = wanzhongleiContains;
        }

        public ModelJTableDataState AchieveDataState(string dwdm)
        {
            return null;
        }

        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            // The set of tables comes from reporterConfig.Tables, one mapping per item's Sign for
            // the current year, in configuration order.
            List<ModelReporterItem> tables = reporterConfig.Tables;

            ModelJTableMapping[] maps = tables.Select(e => ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, e.Sign)).ToArray();

            Beldevo.Year_2017_Rep.DataAccess.JTable.IDALJTable idal = DataAccess.DALResolver.Instance.Resolve<Beldevo.Year_2017_Rep.DataAccess.JTable.IDALJTable>();

            DataSet ds1 = idal.GetJTableByMapping(dqdms, xxdms, xxlbdms, lsgxdms, wanzhongleiContains, maps);

            // A null or table-less result skips the header rewrite.
            if (ds1 != null && ds1.Tables.Count > 0)
            {
                for (int i = 0; i < ds1.Tables.Count; i++)
                {
                    foreach (DataRow row in ds1.Tables[i].Rows)
                    {
                        if (xxdms != null && xxdms.Length > 0)
                        {
                            // Every row gets the whole selection, not one unit: xxdms {"A1","B2"}
                            // gives "A1,B2". An empty array gives an empty string, the same as
                            // null.
                            row["dwdm"] = string.Join(",", xxdms);
                        }
                        else
                        {
                            row["dwdm"] = string.Empty;
                        }

                        // Like the unit codes, this falls back to an empty string when dqdms is null.
                        row["dqdm"] = dqdms != null ? string.Join(",", dqdms) : string.Empty;
                        // These header fields get the same fixed values in every row, whatever the
                        // query returned.
                        row.Set<Int16>("gjcf", 0);
                        row.Set<Int16>("zxxcfxxlb", 0);
                        row.Set<Int16>("reserved",0);
                        row.Set<Int16>("zxxcfmode",0);
                        row.Set<String>("zxxcfextend", string.Empty);
                        row.Set<Int16>("lsgxdm", 0);
                        row.Set<Int16>("xxlbdm", 0);
                        row.Set<Int16>("cxfldm", 0);
                        row.Set<string>("sourcedqdm", string.Empty);
                        row.Set<Int16>("sourcelsgxdm", 0);
                        row.Set<string>("tbr", string.Empty);
                        row.Set<string>("fzr", string.Empty);
                        row.Set<string>("lxfs", string.Empty);
                        // Local date as text, e.g. "2017-03-05" style yyyy-MM-dd.
                        row.Set<string>("tbrq", DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                }
            }

            // Runs after the header rewrite, so the rule step sees rewritten rows; it only changes
            // the value columns named in its settings.
            if (reporterConfig.Sign == Reporters.JBDJ)
            {
                JBDJFunction(ds1);
            }

            return ds1;
        }

        /// <summary>
        /// 只能用账表一体化自带的excel
        /// </summary>
        /// <param name="ds1"></param>
        private void JBDJFunction(DataSet ds1)
        {
           // Reads the first sheet of jtable/<current year>/setting_jbdj.xlsx under the
           // application base directory; each row is a rule with columns J1table, J2table, name,
           // j1column and j2column.
           var dt1 = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("jtable/{0}/setting_jbdj.xlsx", UserContext.Instance.CurrentYear)), 0);

            List<GenericKV<string, string, string, string, string>> settings = new List<GenericKV<string, string, string, string, string>>();
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                DataRow row = dt1.Rows[i];
                GenericKV<string, string, string, string, string> setting = new GenericKV<string, string, string, string, string>();
                setting.Key1 = row.Get<string>("J1table");
                setting.Key2 = row.Get<string>("J2table");
                setting.Key3 = row.Get<string>("name");
                setting.Key4 = row.Get<string>("j1column");
                setting.Key5 = row.Get<string>("j2column");

                // Rules lacking a target table, source table, target column or formula are
                // dropped.
                if(!string.IsNullOrEmpty(setting.Key1) && !string.IsNullOrEmpty(setting.Key2) && !string.IsNullOrEmpty(setting.Key4) && !string.IsNullOrEmpty(setting.Key5))
                {
                    settings.Add(setting);
                }
            }

            // Each source table is queried once even if many rules use it; tables with no mapping
            // for the year are left out.
            IEnumerable<string> j2tables = settings.Select(e => e.Key2).Distinct();
            List<ModelJTableMapping> mappings = new List<ModelJTableMapping>();
            foreach(string  j2table in j2tables)
            {
                ModelJTableMapping map = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, j2table);
                if (map != null)
                {
                    mappings.Add(map);
                }
            }

            DataAccess.JTable.IDALJTable idal = DataAccess.DALResolver.Instance.Resolve<Beldevo.Year_2017_Rep.DataAccess.JTable.IDALJTable>();

            DataSet ds2 = idal.GetJTableByMapping(dqdms, xxdms, xxlbdms, lsgxdms, wanzhongleiContains, mappings.ToArray());
            for (int i = 0; i < ds2.Tables.Count;i++  )
            {
                DataTable dt = ds2.Tables[i];
                // Rules are matched by Key2 equal to the returned table's name, so a source table
                // absent from ds2 applies no rules.
                var actions = settings.FindAll(e => e.Key2 == dt.TableName);
                foreach(GenericKV<string, string, string, string, string> action in actions)
                {
                    var targetTbl = action.Key1;
                    // The target table is looked up by name in the DataSet that Achieve built.
                    var targetTDtgName = ds1.Tables[targetTbl];

                    double targetValue = 0;
                    // A DBNull or unparsable value leaves targetValue at 0, since TryParse outputs
                    // 0 on failure.
                    double.TryParse(targetTDtgName.Rows[0][action.Key4].ToString(), out targetValue);

                    double sourceValue =0;
                    var formua = action.Key5;
                    char[] delimiters ="+-()*//".ToCharArray();
                    // Splits the formula into operand tokens. For "a*(b+2)" the tokens are a, b
                    // and 2.
                    string[] columnNames = formua.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                    foreach(string columnName in columnNames)
                    {
                        double value = 0;
                        // Numeric tokens keep their own value. Other tokens are read from the
                        // source table's first row; a missing column or unparsable cell gives 0.
                        bool isvalue =double.TryParse(columnName, out value);

                        if(!isvalue)
                        {                     
                              if (dt.Columns.Contains(columnName))
                              {
                                  double.TryParse(dt.Rows[0][columnName].ToString(), out value);
                              }
                        }

                        // Only whole pieces between operators or brackets are replaced, so a
                        // name that is part of a longer name leaves the longer one alone. With x=3
                        // and y=4, "x+y*2" becomes "3+4*2" and computes to 11.
                        formua = Regex.Replace(formua, "(?<![^+\\-()*/])" + Regex.Escape(columnName) + "(?![^+\\-()*/])", value.ToString());
                    }

                    try
                    {
                        // DataTable.Compute evaluates the substituted arithmetic; the empty second
                        // argument means no row filter.
                        object obj = new DataTable().Compute(formua, "");
                        sourceValue = Convert.ToDouble(obj);
                    }
                    catch (Exception ex)
                    {
                        // The original formula text is logged, and this rule is skipped with its
                        // target left unchanged.
                        string str = string.Format("基表叠加公式 {0} 解析出错！", action.Key5);
                        log.Error(str, ex);
                        continue;
                    }

                    // Adds to the current value, e.g. target 10 plus a formula result of 11 stores
                    // 21. Several rules on one target accumulate, because each rule reads the cell
                    // afresh.
                    targetTDtgName.Rows[0][action.Key4] = targetValue + sourceValue;

                }

            }
        }

    

        public bool Save(ModelJTableDataState DataState)
        {
            throw new NotSupportedException();
        }

        #region save data

        public bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            throw new NotSupportedException();
        }

        #endregion


        /// <summary>
        /// Returns all region names joined by commas, whatever code is passed; null or empty gives
        /// an empty string.
        /// </summary>
        public string GJCFDQMC(string dqdm)
        {
            if (dqmcs != null && dqmcs.Length > 0)
            {
                return string.Join(",", dqmcs);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns all affiliation names joined by commas, whatever code is passed; null or empty
        /// gives an empty string.
        /// </summary>
        public string GJCFLSGX(Int16 lsgxdm)
        {
            if (lsgxmcs != null && lsgxmcs.Length > 0)
            {
                return string.Join(",", lsgxmcs);
            }
            return string.Empty;
        }




        /// <summary>
        /// The interface form forwards with a null JBDM, so it throws too.
        /// </summary>
        bool IDataAchieve.DeleteValidtip(string dwdm) { return DeleteValidtip(dwdm, null); }
        public bool DeleteValidtip(string dwdm, string JBDM = null)
        {
            throw new NotSupportedException();
        }

        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            throw new NotSupportedException();
        }

        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {
            throw new NotSupportedException();
        }

        
    }
}
