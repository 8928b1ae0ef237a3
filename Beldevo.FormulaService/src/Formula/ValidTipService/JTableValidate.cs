/*
 * Runs formula checks over the tables of one unit's data set and collects one ModelValidtip per
 * formula run, then stores them through the resolved IDALValidTip. Validate resets its state,
 * removes empty tables, loads the formula items for the remaining table names, and may split the
 * data set into filtered copies by the setting's XXLBDM. It then runs each formula on each copy,
 * either once or once per row of a gjcf table. Results, the pass flag and the setting live in
 * instance fields, so SaveModelValidtipList has to follow Validate.
 * ValidateAndSaveModelValidtipList does both under a static lock shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.JTableLibUnity.Model;
using System.Data;
using Beldevo.Model;
using Beldevo.DataAccess;
using Beldevo.DataAccess.ValidTip;
using Beldevo.Formula.Service;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity;
using IxvoLia.Unity;
using Beldevo.Formula.FormulaService;
using System.Transactions;

namespace Beldevo.Formula.ValidTipService
{
    public class JTableValidate
    {
        JTableFormulaManagerBase _jTableFormulaManager;
        List<ModelValidtip> _validTip;
        JTableSetting tableSetting;
        IDALValidTip IDALValidTip;

        /// <summary>
        /// Reset to true by Validate and set to false by ValidateFormula when any result's Check is
        /// false; it is never set back to true during a run.
        /// </summary>
        bool ValidateResult = true;
        /// <summary>
        /// Names of the tables that have rows, used to look up the formula items.
        /// </summary>
        List<string> TableNames = new List<string>();

        log4net.ILog Loger = log4net.LogManager.GetLogger("JTableValidate");

        public JTableValidate()
            : base()
        {
            _jTableFormulaManager = new JTableFormulaManager();
            _validTip = new List<ModelValidtip>();
            TableNames = new List<string>();
            IDALValidTip = DALResolver.Instance.Resolve<IDALValidTip>();
        }

        public List<ModelValidtip> GetModelValidtipList()
        {
            return _validTip;
        }

        public bool Validate(DataSet dataSetall, JTableSetting _tableSetting, int split)
        {
            if (_tableSetting == null)
            {
                throw new NullReferenceException("学校信息为空！");
            }
            // An empty or missing data set runs no formula: earlier results are dropped, this
            // unit's setting is kept for the save, and the result is true.
            if (dataSetall == null || dataSetall.Tables == null || dataSetall.Tables.Count == 0)
            {
                _validTip.Clear();
                this.tableSetting = _tableSetting;
                return ValidateResult = true;
            }

            _validTip.Clear();
            TableNames.Clear();
            ValidateResult = true;

            this.tableSetting = _tableSetting;

            ValidateResult = true;
            List<string> emptyTableNames = new List<string>();
            // Tables without rows are removed from the caller's data set itself, and only tables
            // that have rows are used to look up formula items.
            foreach (DataTable dt in dataSetall.Tables)
            {

                if (dt.Rows.Count == 0)
                {
                    emptyTableNames.Add(dt.TableName);
                }
                else
                {
                    TableNames.Add(dt.TableName);
                }
            }
            // Removal happens after the loop, because removing tables while enumerating the
            // collection would throw.
            foreach (string emptyTableName in emptyTableNames)
            {
                dataSetall.Tables.Remove(emptyTableName);
            }
            List<ModelFormulaItem> ModelFormulaItems = _jTableFormulaManager.GetModelFormulaItemsByTableNames(TableNames);
            _validTip.Clear();
            List<DataSet> listds = new List<DataSet>();
            #region split
            // SplitNo runs on the whole data set. Otherwise XXLBDM picks the zxxcfxxlb values to
            // filter by: for example 414 gives three filtered copies, for 414, 61 and 413. Any
            // other code falls back to the whole set.
            if (split == SplitCommentInt.SplitNo)
            {
                listds.Add(dataSetall);
            }
            else
            {
                switch (tableSetting.XXLBDM)
                {
                    case 415:
                        string ztgmField_415 = 415.ToString();
                        DataSet dataSet_415 = GetDataSet(dataSetall, ztgmField_415);
                        listds.Add(dataSet_415);
                        listds.Add(GetDataSet(dataSetall, 61.ToString()));
                        listds.Add(GetDataSet(dataSetall, 413.ToString()));
                        listds.Add(GetDataSet(dataSetall, 411.ToString()));
                        break;
                    case 414:
                        listds.Add(GetDataSet(dataSetall, 414.ToString()));
                        listds.Add(GetDataSet(dataSetall, 61.ToString()));
                        listds.Add(GetDataSet(dataSetall, 413.ToString()));
                        break;
                    case 412:
                        listds.Add(GetDataSet(dataSetall, 412.ToString()));
                        listds.Add(GetDataSet(dataSetall, 413.ToString()));
                        listds.Add(GetDataSet(dataSetall, 411.ToString()));
                        break;
                    default:
                        listds.Add(dataSetall);
                        break;
                }
            }
            #endregion

            // Every formula runs against every part, so two formulas on three parts give up to six
            // results, or more where a gjcf table has several rows.
            foreach (var item in ModelFormulaItems)
            {
                foreach (var item1 in listds)
                {
                    // RunType3 runs once per part, with gjcf taken from the first row of the gjcf
                    // table. A part whose gjcf table is missing or has no rows is skipped.
                    if (item.RunType == FormulaCommenInt.RunType3)
                    {
                        short gjcf = 0;
                        if (item.HasJTableGjcf)//检验表必须含有国家分组
                        {
                            DataTable dtGjcf = item1.Tables[item.JTableGjcfName];
                            if (dtGjcf == null || dtGjcf.Rows.Count == 0)
                            {
                                continue;
                            }
                            gjcf = dtGjcf.Achieve<short>(0, "gjcf");
                        }

                        ValidateFormula(tableSetting, split, item, item1, gjcf);
                    }
                    else
                    {
                        // The other run types run once per row of the gjcf table when the formula
                        // has one, and once with gjcf 0 when it does not.
                        if (item.HasJTableGjcf)
                        {
                            gjcfTableValidate(split, item, item1, item.JTableGjcfName);
                        }
                        else
                        {
                            ValidateFormula(tableSetting, split, item, item1, 0);
                        }
                    }
                }

            }
            return ValidateResult;
        }


        /// <summary>
        /// 国家分组检验
        /// </summary>
        /// <param name="split"></param>
        /// <param name="Mitem"></param>
        /// <param name="ds"></param>
        /// <param name="tablename"></param>
        private void gjcfTableValidate(int split, ModelFormulaItem Mitem, DataSet ds, string tablename)
        {
            DataTable dt = ds.Tables[tablename];
            if (dt == null)
            {
                return;
            }

            // The original table is taken out so that the formula sees a single-row copy under the
            // same name. The original is added back after the loop.
            ds.Tables.Remove(dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                // Clone copies only the schema and table name. For a table with three rows, the
                // formula runs three times, with gjcf taken from rows 0, 1 and 2.
                DataTable newdt = dt.Clone();
                newdt.ImportRow(dt.Rows[i]);
                short gjcf = dt.Achieve<short>(i, "gjcf");
                ds.Tables.Add(newdt);
                ValidateFormula(tableSetting, split, Mitem, ds, gjcf);
                ds.Tables.Remove(newdt);
            }
            ds.Tables.Add(dt);
        }

        /// <summary>
        /// 公式验证
        /// </summary>
        /// <param name="tableSetting"></param>
        /// <param name="split"></param>
        /// <param name="Mitem"></param>
        /// <param name="ds"></param>
        private void ValidateFormula(JTableSetting tableSetting, int split, ModelFormulaItem Mitem, DataSet ds, short gjcf = 0)
        {
            try
            {
                // The factory picks the action by RunType. InitialDate must be called before
                // Validate so that the action has the data, the setting, the item and the split
                // mode.
                var formulaAction = Beldevo.Formula.FormulaService.FormulaActionFactory.CreateFormulaAction(Mitem.RunType);
                formulaAction.InitialDate(ds, tableSetting, Mitem, split);
                ModelValidtip ModelValidtip = formulaAction.Validate();
                // The gjcf value is stamped on the result so that results from the same formula
                // for different rows can be told apart.
                ModelValidtip.GJCF = gjcf;
                _validTip.Add(ModelValidtip);
                if (ModelValidtip.Check == false)
                {
                    ValidateResult = false;
                }
            }
            catch (Exception e)
            {
                Loger.DebugFormat("运行公式失败：ID{0} {1}", Mitem.FormulaID, Mitem.Formula);
                Loger.Debug(e);
                throw;
            }
        }


        /// <summary>
        /// 使用jtable中的ZXXCFXXLB字段筛选dataSet
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private DataSet GetDataSet(DataSet dataSet, string filter)
        {
            // The filter expression takes the form "zxxcfxxlb=415". DataTable.Select throws if a
            // table has no zxxcfxxlb column.
            filter = "zxxcfxxlb=" + filter;
            DataSet ds = new DataSet();
            for (int i = 0; i < dataSet.Tables.Count; i++)
            {
                DataTable dt = new DataTable();
                dt = dataSet.Tables[i].Clone();
                dt.TableName = dataSet.Tables[i].TableName;
                DataRow[] drArr = dataSet.Tables[i].Select(filter);
                foreach (DataRow item in drArr)
                {
                    dt.ImportRow(item);
                }
                // Every source table is copied under the same name and schema, even when no rows
                // match, so the formulas still find their tables.
                ds.Tables.Add(dt);
            }
            return ds;
        }






        #region 数据库操作ModelValidtip

        /// <summary>
        /// Writes the collected results when there are any. With no results, it deletes the stored
        /// results for the unit's DWDM when that is set. It returns true when there is nothing to
        /// update.
        /// </summary>
        public bool SaveModelValidtipList()
        {
            bool result = true;
            if (_validTip.Count > 0)
            {
                result = IDALValidTip.UpdateModelValidtipList(_validTip);
            }
            else if (tableSetting != null && !string.IsNullOrEmpty(tableSetting.DWDM))
            {
                IDALValidTip.DeleteByDWDM(tableSetting.DWDM);
            }
            return result;
        }



        /// <summary>
        /// The lock object is static, so validate-and-save runs one at a time across all
        /// JTableValidate instances.
        /// </summary>
        private static readonly object obj = new object();

        public bool ValidateAndSaveModelValidtipList(DataSet dataSet, JTableSetting tableSetting, int split)
        {
            try
            {
                lock (obj)
                {
                    bool result = true;
                    // Validate's return value is not used; the method returns only the result of
                    // the save.
                    Validate(dataSet, tableSetting, split);
                    result = SaveModelValidtipList();
                    return result;
                }
            }

            catch (Exception e)
            {
                Loger.Debug(e);
                throw;
            }
        }
        #endregion
    }
}
