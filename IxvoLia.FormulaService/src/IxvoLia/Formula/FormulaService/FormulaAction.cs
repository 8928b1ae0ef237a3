/*
 * Runs one formula check against a DataSet of table data and returns the result as a
 * ModelValidtip. A caller first hands over the data, the table setting, the formula and the split
 * kind through InitialDate, then calls Validate. Validate builds the result record, asks CanRun
 * whether the formula applies under the current split, and lets the subclass fill CsParams and run
 * the compiled formula. When the check fails and the config allows it, the formula's
 * intermediate-result items are run through new actions from FormulaActionFactory, and their
 * values are joined into Fresult.
 */
namespace IxvoLia.Formula.FormulaService
{
    using Beldevo.Model;
    using IxvoLia.Formula.Service;
    using IxvoLia.JTableLibUnity;
    using IxvoLia.JTableLibUnity.Model;
    using IxvoLia.Model;
    using IxvoLia.Unity;
    using log4net;
    using RulesEngine;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    

    public abstract class FormulaAction
    {
        protected static ILog Loger = LogManager.GetLogger("FormulaAction");
        /// <summary>
        /// The static constructor overwrites this initializer before any use, so the config value
        /// decides whether a failed check gets a Fresult.
        /// </summary>
        private static bool RunIntermediateResults = true;

        /// <summary>
        /// CS方法参数列表
        /// </summary>
        protected List<object> CsParams;
        protected DataSet _DataSet;
        protected JTableSetting _JTableSetting;
        protected ModelFormulaItem _ModelFormulaItem;
        /// <summary>
        /// Built by InitialModelValidtip. It must be set before CanRun or AddRuleParserParams runs,
        /// since both can read its ZXXCFXXLB.
        /// </summary>
        protected ModelValidtip _ModelValidtip;
         /// <summary>
        /// 分表类型
        /// </summary>
        protected int _Split;

        public FormulaAction()
        {
            // CsParams is passed positionally to the compiled method, so its entries follow the
            // order of the formula's ModelParamMapColumnList; rule parameters are added as strings
            // and the rest as doubles.
            CsParams = new List<object>();
        }

        static FormulaAction()
        {
            RunIntermediateResults = CommentConfig.RunIntermediateResults;
        }

        /// <summary>
        /// Only stores the inputs. It must be called before Validate or IntermediateResultsExecute,
        /// which read all four fields; the split value is compared with SplitCommentInt constants.
        /// </summary>
        public void InitialDate(DataSet __dataSet, JTableSetting __shoolInf, ModelFormulaItem __mfItem, int __split)
        {
            this._Split = __split;
            this._DataSet = __dataSet;
            this._JTableSetting = __shoolInf;
            this._ModelFormulaItem = __mfItem;
        }

        /// <summary>
        /// Check starts true and a subclass sets it false on a failed check. The record is built
        /// before CanRun because CanRun and the subclass read the fresh _ModelValidtip. An
        /// exception from any step is logged and rethrown to the caller.
        /// </summary>
        public virtual ModelValidtip Validate()
        {
            try
            {
                this._ModelValidtip = InitialModelValidtip();
                if (CanRun())
                {
                    this.ModelFormulaItemExecute();
                }
                // Fresult is computed only for a failed check and only when the config flag is on;
                // a passing check keeps the record as InitialModelValidtip built it.
                if (!_ModelValidtip.Check && RunIntermediateResults)
                {
                    GetFresult();
                }
            }
            catch (Exception error)
            {
                Loger.Debug("执行校验失败");
                throw error;
            }
            return this._ModelValidtip;
        }
         /// <summary>
        /// 获得中间结果信息
        /// </summary>
        /// <returns></returns>
        public virtual string IntermediateResultsExecute()
        {
            // Subclasses that do not override this give an empty string, which GetFresult still
            // joins in as an empty entry.
            return string.Empty;
        }
        /// <summary>
        /// 按规则解释
        /// </summary>
        /// <param name="mmc"></param>
        /// <returns></returns>
        protected virtual bool AddRuleParserParams(ModelParamMapColumn mmc)
        {
            // Returns true only for parameters of kind 分表规则参数列, after adding one string to
            // CsParams. For any other kind it adds nothing and returns false, so the caller adds a
            // numeric column value instead.
            bool re = false;
            if (mmc.ParamType == (int)ModelParamType.分表规则参数列)
            {
                switch (mmc.ParamName)
                {
                    case "dwdm":
                        this.CsParams.Add(_JTableSetting.DWDM.ToString());
                        break;
                    case "dqdm":
                        this.CsParams.Add(_JTableSetting.DQDM.ToString());
                        break;
                    case "lsgxdm":
                        this.CsParams.Add(_JTableSetting.LSGXDM.ToString());
                        break;
                    case "xxlbdm":
                        // Without splitting, the setting's own XXLBDM is passed; with any other
                        // split value, the record's ZXXCFXXLB read from the data is passed
                        // instead.
                        if (this._Split == SplitCommentInt.SplitNo)
                        {
                            this.CsParams.Add(_JTableSetting.XXLBDM.ToString());
                        }
                        else
                        {
                            this.CsParams.Add(_ModelValidtip.ZXXCFXXLB.ToString());
                        }
                        break;
                    case "cxfldm":
                        this.CsParams.Add(_JTableSetting.CXFLDM.ToString());
                        break;
                    default:
                        // Any other rule parameter name is read as a string from row 0 of the
                        // table named by the mapping.
                        string smr = _DataSet.Tables[mmc.DbTableName].Achieve<string>(0, mmc.DbColumnName);
                        this.CsParams.Add(smr);
                        break;
                }
                re = true;
            }
            return re;
        }

        /// <summary>
        /// Runs each intermediate-result item as its own action on the same data and split. The
        /// results are joined with the separator, the separator is trimmed from the ends, and the
        /// whole is wrapped in brackets, so two results a and b give "[a&lt;sep&gt;b]". An empty
        /// list gives "[0,0]".
        /// </summary>
        private void GetFresult()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ModelFormulaItem item in this._ModelFormulaItem.IntermediateResultsList)
            {
                var action = FormulaActionFactory.CreateFormulaAction(item.RunType);
                action.InitialDate(_DataSet, _JTableSetting, item, this._Split);
                // The record is set before IntermediateResultsExecute because that goes through
                // AddRuleParserParams, which may read ZXXCFXXLB from it.
                action._ModelValidtip = action.InitialModelValidtip();
                string fString = action.IntermediateResultsExecute();
                sb.AppendFormat("{0}{1}", fString, FormulaCommentString.CELLFieldJionStr);
            }
            if (this._ModelFormulaItem.IntermediateResultsList.Count > 0)
            {
                this._ModelValidtip.Fresult = string.Format("[{0}]", sb.ToString().Trim(FormulaCommentString.CELLFieldJionStr));
            }
            else
            {
                this._ModelValidtip.Fresult = "[0,0]";
            }
        }

        protected abstract void ModelFormulaItemExecute();

        protected bool CanRun()
        {
            // Formulas that are not split always run. Under manual splitting cfxxlbdmCanRun
            // decides; under automatic splitting with SplitAutoValidate off, its opposite decides;
            // every other case runs.
            if (this._ModelFormulaItem.SplitState == (int)SplitStateEnum.不分表)
            { //公式不分表
                return true;
            }

            bool re = true;
            if (this._Split == SplitCommentInt.SplitManual)
            {
                re = cfxxlbdmCanRun();
            }
            else if (!CommentConfig.SplitAutoValidate && _Split == SplitCommentInt.SplitAuto)
            {
                re = !cfxxlbdmCanRun();
            }
            return re;
        }

        /// <summary>   
        /// 获得表列数据，用于公式校验
        /// </summary>
        /// <param name="Table">表数据</param>
        /// <param name="rowNumber">行索引</param>
        /// <param name="DbColumnName">列名</param>
        /// <returns>列的值</returns>
        protected double GetTableColumnDate(DataTable Table, string DbTableName, int rowNumber, string DbColumnName)
        {
            try
            {
                // Reads from the given Table; DbTableName only serves the scale check and the log.
                // A null cell gives 0, while DBNull, a missing row or column, or a non-numeric
                // value throws here and is logged and turned into 0.
                object tableColumnDate = Table.Rows[rowNumber][DbColumnName];
                double value = 0;
                if (tableColumnDate != null)
                {
                    value = Convert.ToDouble(tableColumnDate);
                    if (FenColumnConfigHelper.IsFenColumn(DbColumnName, DbTableName))
                    {
                        // Columns flagged by FenColumnConfigHelper.IsFenColumn are scaled down, so
                        // a stored 1234 becomes 12.34.
                        value = value / 100;
                    }
                }
                return value;
            }
            catch (Exception ex)
            {
                Loger.DebugFormat("编号{0}获取值{1}.{2}失败", _ModelFormulaItem.FormulaID, DbTableName, DbColumnName);
                Loger.Debug(_ModelFormulaItem.Formula);
                Loger.Debug(ex);
                return 0;
            }         
        }

        /// <summary>
        /// Returns true unless the formula is collected by single table (单表采集) and the setting's
        /// XXLBDM is one of the codes in noSource. In that case it runs only when XXLBDM differs
        /// from the record's ZXXCFXXLB.
        /// </summary>
        private bool cfxxlbdmCanRun()
        {
            bool re = true;
            short[] noSource = new short[3] { 412, 414, 415 };
            if (this._ModelFormulaItem.SplitState == (int)SplitStateEnum.单表采集)
            {
                if (noSource.Contains(_JTableSetting.XXLBDM))//不做来源
                {
                    re = this._JTableSetting.XXLBDM != this._ModelValidtip.ZXXCFXXLB;
                }
            }
            return re;
        }

        private ModelValidtip InitialModelValidtip()
        {
            // ZXXCFXXLB comes from column zxxcfxxlb in row 0 of the DataSet's first table; the
            // other fields are copied from the formula item and the table setting.
            return new ModelValidtip
            {
                Check = true,
                DWDM = _JTableSetting.DWDM,
                ZXXCFXXLB = _DataSet.Tables[0].Achieve<short>(0, "zxxcfxxlb"),
                FormulaID = this._ModelFormulaItem.FormulaID,
                Formula = this._ModelFormulaItem.Formula,
                ERRORINFO = this._ModelFormulaItem.ErrorInfo,
                FType = (sbyte)this._ModelFormulaItem.FType,
                JBDM = this._ModelFormulaItem.JBDM,
                DWOption = _JTableSetting.DWOption,
                DQDM = _JTableSetting.DQDM,
            };
        }

    }
}
