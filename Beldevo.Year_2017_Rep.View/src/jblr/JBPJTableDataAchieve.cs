/*
 * Supplies report data to the JTable library as an IDataAchieve that only reads. The constructor
 * stores the code and name filters, and Achieve maps every table of the report configuration for
 * the current year, runs one query with those filters, and copies contact and fill-date fields
 * into the shared JTableContext data state. AchieveDataState returns null, so callers build their
 * own state, and every save and delete member throws NotSupportedException. The two name helpers
 * join all stored names instead of looking one up.
 */
using System;
using System.Linq;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity.Model;
using System.Data;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using log4net;
using IxvoLia.Configuration;
using IxvoLia.JTableLib.Common;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.View.jbdj;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class JBPJTableDataAchieve : IDataAchieve
    {
        private ILog log = LogManager.GetLogger(typeof(JBDJJTableDataAchieve));

        private UserTypeDetailEnum userType = UserTypeDetailEnum.Unknow;

        //打印对象生成条件
        private ModelReporter reporterConfig;

        private string[] dqdms;
        private string[] dqmcs;
        private string[] xxdms;
        private string[] xxmcs;
        private short[] lsgxdms;
        private string[] lsgxmcs;
        private short[] xxlbdms;
        private string[] xxlbmcs;

        private bool wanzhongleiContains;
        private short zxxxcflb;

        /// <summary>
        /// 教务-集团表数据适配器
        /// </summary>
        public JBPJTableDataAchieve(UserTypeDetailEnum userType, ModelReporter reporterConfig, string[] dqdms, string[] dqmcs, string[] xxdms, string[] xxmcs, short[] lsgxdms, string[] lsgxmcs, short[] xxlbdms, string[] xxlbmcs, short zxxxcflb = 0, bool wanzhongleiContains = false)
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

            this.zxxxcflb = zxxxcflb;
            this.wanzhongleiContains = wanzhongleiContains;
        }

        /// <summary>
        /// 获得指定表的DataState信息,供系统统一管理
        /// </summary>
        /// <param name="dwdm">用来确定单个DataState</param>
        public ModelJTableDataState AchieveDataState(string dwdm)
        {

            // Always null; GetDataSet reacts to this by creating a default state.
            return null;
        }


        /// <summary>
        /// 根据数据配置信息，加载DataSet
        /// </summary>
        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            // One mapping for each configured table, looked up by its Sign for the current year;
            // the tables come from the reporterConfig given to the constructor.
            ModelJTableMapping[] mapping = reporterConfig.Tables.Select(e => ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, e.Sign)).ToArray();
            Beldevo.Year_2017_Rep.DataAccess.JTable.IDALJTable bll = Beldevo.Year_2017_Rep.DataAccess.DALResolver.Instance.Resolve<DataAccess.JTable.IDALJTable>();

            // The stored zxxxcflb category filter is passed through to the query.
            DataSet set = bll.GetJTableMapping(dqdms, xxdms, xxlbdms, lsgxdms, zxxxcflb, wanzhongleiContains, mapping);

            if (set != null && set.Tables.Count > 0)
            {
                for (var i = 0; i < set.Tables.Count; i++)
                {
                    foreach (DataRow row in set.Tables[i].Rows)
                    {
                        // Every row overwrites the same fields, so the values from the last row of
                        // the last table remain. JTableContext.Instance.DataState must already be
                        // set, as GetDataSet does before it calls here.
                        JTableContext.Instance.DataState.FZR = row.Get<string>("fzr");
                        JTableContext.Instance.DataState.TBR = row.Get<string>("tbr");
                        JTableContext.Instance.DataState.TEL = row.Get<string>("lxfs");
                        JTableContext.Instance.DataState.UpdateTime = row.Get<DateTime>("tbrq");
                    }

                }
            }

            return set;
        }

        public bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            throw new NotSupportedException();
        }

        public bool Save(ModelJTableDataState DataState)
        {
            throw new NotSupportedException();
        }

        public string GJCFDQMC(string dqdm)
        {
            // Joins every stored region name: names {"A","B"} give "A,B", and null or empty names
            // give an empty string.
            if (dqmcs != null && dqmcs.Length > 0)
            {
                return string.Join(",", dqmcs);
            }
            return string.Empty;
        }

        /// <summary>
        /// 导出类型为多个时，函数列里的 本级_下属_下属类别_列次 列次要特殊处理。
        /// </summary>
        public string GJCFLSGX(short lsgxdm)
        {
            // Same joining as GJCFDQMC, applied to the stored affiliation names.
            if (lsgxmcs != null && lsgxmcs.Length > 0)
            {
                return string.Join(",", lsgxmcs);
            }
            return string.Empty;
        }

        /// <summary>
        /// The interface's one-argument form forwards with JBDM null, so it throws
        /// NotSupportedException as well.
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
