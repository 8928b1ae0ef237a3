/*
 * Builds the data set for the base-table summary view. Achieve resolves a table mapping for each
 * table sign in the report configuration and queries all of them in one call, filtered by the
 * region, unit, affiliation and unit-type code arrays fixed at construction. It then writes the
 * joined codes and zero or blank bookkeeping values into every returned row. When the report sign
 * is JShareJBDJ, JBDJFunction reads cross-table rules from a spreadsheet, queries the source
 * tables with the same filters and adds each rule's result into the first row of its target table.
 * Saving and deleting throw NotSupportedException.
 */
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace IxvoLia.View.jbdj
{
    /// <summary>
    /// JBDJ填报JtableData获取类
    /// </summary>
    public class JBDJJTableDataAchieve : IDataAchieve
    {
        /// <summary>
        /// Supplies the table signs that Achieve turns into query mappings; its Sign decides
        /// whether the JBDJFunction overlay runs.
        /// </summary>
        ModelReporter reporterConfig;

        /// <summary>
        /// Region codes are passed as a filter to both queries and joined with commas into each
        /// row's dqdm column; the names in dqmcs are only joined by GJCFDQMC.
        /// </summary>
        string[] dqdms;
        string[] dqmcs;

        /// <summary>
        /// Unit codes are a query filter and are joined with commas into each row's dwdm column;
        /// null or empty gives an empty dwdm.
        /// </summary>
        string[] xxdms;
        string[] xxmcs;

        /// <summary>
        /// Affiliation codes only filter the queries, and their names are joined by GJCFLSGX; each
        /// row's lsgxdm column is still written as 0.
        /// </summary>
        short[] lsgxdms;
        string[] lsgxmcs;

        short[] xxlbdms;
        string[] xxlbmcs;

        /// <summary>
        /// Passed unchanged to both GetJTableByMapping calls.
        /// </summary>
        bool wanzhongleiContains;

        UserTypeDetailEnum userType = UserTypeDetailEnum.Unknow;

        /// <summary>
        /// Records formulas that DataTable.Compute cannot evaluate in JBDJFunction.
        /// </summary>
        private ILog log = log4net.LogManager.GetLogger(typeof(JBDJJTableDataAchieve));

        /// <summary>
        /// Keeps the array references it is given; jbdjExporter passes null for the filters it does
        /// not use, and dqdms and xxdms are turned into empty strings when null.
        /// </summary>
        public JBDJJTableDataAchieve(UserTypeDetailEnum userType, ModelReporter reporterConfig, string[] dqdms, string[] dqmcs,
            string[] xxdms, string[] xxmcs, short[] lsgxdms, string[] lsgxmcs, short[] xxlbdms, string[] xxlbmcs, bool wanzhongleiContains)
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
        /// <summary>
        /// 获取DataState数据,DataState中包含报表验证等信息
        /// </summary>
        /// <returns></returns>
        public ModelJTableDataState AchieveDataState(string dwdm)
        {
            // Returning null makes jbdjExporter.GetDataSet build a default ModelJTableDataState
            // itself.
            return null;
        }

        /// <summary>
        /// 获取JTable界面数据集
        /// </summary>
        /// <param name="dataTableNames">需要获取数据的数据集，这些数据使用这些数据集名称拼接而成</param>
        /// <param name="dwdm">填报单位代码</param>
        /// <returns></returns>
        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            ModelJTableMapping[] mappings = reporterConfig.Tables.Select(e => ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, e.Sign)).ToArray();
            // All mapped tables are fetched in one call, with the same filter arrays that
            // JBDJFunction uses later.
            DataSet ds = DALResolver.Instance.Resolve<IDALJTable>().GetJTableByMapping(dqdms, xxdms, xxlbdms, lsgxdms, wanzhongleiContains, mappings);
            // A null or table-less result skips the row stamping and is returned after the overlay
            // check.
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int tableIndex = 0; tableIndex < ds.Tables.Count; tableIndex++)
                {
                    //循环表对每一个表做处理
                    foreach (DataRow dr in ds.Tables[tableIndex].Rows)
                    {
                        //处理excel设置
                        if (xxdms != null && xxdms.Length > 0)
                        {
                            // Example: xxdms {"1001","1002"} gives dwdm "1001,1002".
                            dr["dwdm"] = string.Join(",",xxdms);//填报单位取得是下级企业代码
                        }
                        else
                        {
                            dr["dwdm"] = string.Empty;//填报单位取得是下级企业代码
                        }

                        // Like dwdm, this falls back to an empty string when dqdms is null.
                        dr["dqdm"] = dqdms != null ? string.Join(",", dqdms) : string.Empty;
                        dr.Set("gjcf", (short)0);
                        dr.Set("zxxcfxxlb", (short)0);
                        dr.Set("reserved", (short)0);
                        dr.Set("zxxcfmode", (short)0);
                        dr.Set("zxxcfextend", string.Empty);

                        // Affiliation, unit type and cxfldm are written as 0 on every row, even
                        // when those filters took part in the query.
                        dr.Set("lsgxdm", (short)0);
                        dr.Set("xxlbdm", (short)0);
                        dr.Set("cxfldm", (short)0);

                        dr.Set("sourcedqdm", string.Empty);
                        dr.Set("sourcelsgxdm", (short)0);

                        // Filler, responsible person and contact are blanked, and tbrq is the
                        // local date as four-digit year, month and day joined by hyphens.
                        dr.Set("tbr", string.Empty);
                        dr.Set("fzr", string.Empty);
                        dr.Set("lxfs", string.Empty);
                        dr.Set("tbrq", DateTime.Now.ToString("yyyy-MM-dd"));

                    }
                }
            }

            // Only the JShareJBDJ report gets the cross-table overlay; other signs return the
            // stamped data as is.
            if (reporterConfig.Sign == Reporters.JShareJBDJ)
            {
                JBDJFunction(ds);
            }

            return ds;
        }

        /// <summary>
        /// Each row of the first sheet of setting_jbdj.xlsx is a rule naming a target table
        /// (J1table) and column (j1column), and a source table (J2table) with a formula over its
        /// columns (j2column). Several rules on one target column accumulate, because each pass
        /// rereads the cell the previous one wrote.
        /// </summary>
        private void JBDJFunction(DataSet ds1)
        {
            // Resolved from the application base directory, so the spreadsheet has to sit under
            // jtable/2016 there.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable/2016/setting_jbdj.xlsx");
            DataTable table = GemBoxExcelHelper.ExportToDatatable(path, 0);

            List<GenericKV<string, string, string, string, string>> kvs = new List<GenericKV<string, string, string, string, string>>();
            for (int index = 0; index < table.Rows.Count; index++)
            {
                DataRow dr = table.Rows[index];
                GenericKV<string, string, string, string, string> kv = new GenericKV<string, string, string, string, string>();
                kv.Key1 = dr.Get<string>("J1table");
                kv.Key2 = dr.Get<string>("J2table");
                kv.Key3 = dr.Get<string>("name");
                kv.Key4 = dr.Get<string>("j1column");
                kv.Key5 = dr.Get<string>("j2column");

                // Rules without a target table, source table, target column or formula are
                // dropped; the name column is not required.
                if (!string.IsNullOrEmpty(kv.Key1) && !string.IsNullOrEmpty(kv.Key2) && !string.IsNullOrEmpty(kv.Key4) && !string.IsNullOrEmpty(kv.Key5))
                {
                    kvs.Add(kv);
                }
            }

            // Each source table is queried once, however many rules use it.
            IEnumerable<string> tableS = kvs.Select(e => e.Key2).Distinct();

            List<ModelJTableMapping> mappings = new List<ModelJTableMapping>();
            foreach (string table1 in tableS)
            {
                ModelJTableMapping mapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, table1);
                // Source tables with no mapping for the current year are left out, so no table
                // below matches their rules and those rules are skipped.
                if (mapping != null)
                {
                    mappings.Add(mapping);
                }
            }
            DataSet ds2 = DALResolver.Instance.Resolve<IDALJTable>().GetJTableByMapping(dqdms, xxdms, xxlbdms, lsgxdms, wanzhongleiContains, mappings.ToArray());
            for (int index = 0; index < ds2.Tables.Count; index++)
            {
                DataTable tb2 = ds2.Tables[index];
                // Rules are matched to a source table by exact, case-sensitive comparison of
                // J2table with TableName.
                foreach (GenericKV<string, string, string, string, string> ll in kvs.FindAll(e => e.Key2 == tb2.TableName))
                {
                    string ss = ll.Key1;
                    // Only row 0 of the target and source tables is ever read or written.
                    DataTable tb1 = ds1.Tables[ss];
                    double tb1v = 0;
                    // A target cell whose text is not a number, including DBNull, whose text is
                    // empty, leaves the rule unapplied.
                    if (double.TryParse(tb1.Rows[0][ll.Key4].ToString(), out tb1v))
                    {
                        double tb2v = 0;
                        string formula = ll.Key5;
                        // Tokens are the operands between + - ( ) * /; "A+B*2" gives A, B and 2.
                        foreach (string key in formula.Split(new char[] { '+', '-', '(', ')', '*', '/', '/' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            double value = 0;
                            // Numeric literals keep their own value; other tokens are read from
                            // row 0 of the source table and stay 0 when the column is missing or
                            // not numeric.
                            if (!double.TryParse(key, out value))
                            {
                                if (tb2.Columns.Contains(key))
                                {
                                    double.TryParse(tb2.Rows[0][key].ToString(), out value);
                                }
                            }
                            // Only whole tokens between operators or brackets are replaced, so for
                            // "a+ab" replacing "a" leaves "ab" alone.
                            formula = System.Text.RegularExpressions.Regex.Replace(formula, "(?<![^+\\-()*/])" + System.Text.RegularExpressions.Regex.Escape(key) + "(?![^+\\-()*/])", value.ToString());
                        }
                        try
                        {
                            // After substitution the formula holds only numbers; with A=3 and B=4,
                            // "A+B*2" becomes "3+4*2", which Compute evaluates to 11.
                            tb2v = Convert.ToDouble(new DataTable().Compute(formula, ""));
                        }
                        catch (Exception ex)
                        {
                            string msg = string.Format("基表叠加公式 {0} 解析出错！", ll.Key5);
                            log.Error(msg, ex);
                            // The rule is skipped and its target cell left unchanged; later rules
                            // still run.
                            continue;
                        }

                        // Example: a target of 10 and a formula result of 11 store 21, and a
                        // second rule on the same column then starts from 21.
                        tb1.Rows[0][ll.Key4] = tb1v + tb2v;
                    }
                }
            }
        }

        /// <summary>
        /// 保存单位数据
        /// </summary>
        /// <param name="dataState">报表状态</param>
        /// <param name="dataTableNames">需要保存的table名</param>
        /// <param name="dataset">保存的数据包（只保存数据，不修改报表状态）</param>
        /// <returns></returns>
        public bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            // This data source offers no saving; callers receive NotSupportedException.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 获取个税分配地区名称与代码关系
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public string GJCFDQMC(string dqdm)
        {
            // Joins every stored region name whatever dqdm is passed: {"East","West"} gives
            // "East,West", and null gives an empty string.
            return this.dqmcs != null ? string.Join(",", this.dqmcs) : string.Empty;
        }
        /// <summary>
        /// 获取个税分配隶属关系名称与代码关系
        /// </summary>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <returns></returns>
        public string GJCFLSGX(short lsgxdm)
        {
            // Likewise joins all affiliation names; the lsgxdm argument does not narrow the
            // result.
            return this.lsgxmcs != null ? string.Join(",", this.lsgxmcs) : string.Empty;
        }
        /// <summary>
        /// 删除企业的校验信息
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        /// <returns></returns>
        public bool DeleteValidtip(string dwdm)
        {
            // Like the two delete methods below, this throws NotSupportedException.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 删除企业的数据校验状态和校验内容
        /// </summary>
        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 删除本企业所有数据
        /// </summary>
        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {
            throw new NotSupportedException();
        }
    }
}
