/*
 * Checks a formula whose numeric parameters each stand for a list of columns, running the compiled
 * method once per column position. Position i takes the i-th column of every non-rule mapping. The
 * loop stops at the first position whose result is False and records only that position's cells in
 * CELLField. The base IntermediateResultsExecute is not overridden, so this type gives an empty
 * intermediate result.
 */
namespace IxvoLia.Formula.FormulaService
{
    using Beldevo.Model;
    using IxvoLia.Formula.Service;
    using IxvoLia.JTableLibUnity;
    using IxvoLia.Model;
    using System;
    using System.Linq;
    using System.Text;

    public class FormulaManyAction : FormulaAction
    {
        protected override void ModelFormulaItemExecute()
        {
            try
            {
                StringBuilder strb = new StringBuilder();
                // versus is the length of the longest column list, so lists of 3 and 2 columns
                // give 3 runs. Every non-rule mapping needs that many entries, since a shorter
                // list throws at that index and the outer catch then marks the check failed.
                int versus = 0;
                foreach (ModelParamMapColumn mmc in this._ModelFormulaItem.ModelParamMapColumnList)
                {
                    if (mmc.DbColumnNameList.Count > versus)
                    {
                        versus = mmc.DbColumnNameList.Count;
                    }
                }
                for (int tableColumnIndex = 0; tableColumnIndex < versus; tableColumnIndex++)
                {
                    this.CsParams.Clear(); //每次添加  所以得清除
                    foreach (ModelParamMapColumn mmc in this._ModelFormulaItem.ModelParamMapColumnList)
                    {
                        if (!AddRuleParserParams(mmc))
                        {
                            string columnName = mmc.DbColumnNameList[tableColumnIndex].DbColumnName;
                            double value = 0;
                            // An empty column name at this position is passed as 0 without reading
                            // the table.
                            if (!string.IsNullOrEmpty(columnName))
                            {
                                value = GetTableColumnDate(this._DataSet.Tables[mmc.DbTableName], mmc.DbTableName, 0, columnName); 
                            }
                            this.CsParams.Add(value);
                        }
                    }
                    object smr = "False";
                    try
                    {
                        smr = FormulaCSRunManager.Instance.RunFormula(FormulaCSTemplate.GetMethodName(_ModelFormulaItem.FormulaID.ToString(), null), this.CsParams.ToArray());
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    if (smr.ToString() == "False")
                    {
                        foreach (ModelParamMapColumn mmc in this._ModelFormulaItem.ModelParamMapColumnList)
                        {
                            // Only mappings of kind 取指标体系值 are listed, with table and column taken
                            // from the list entry at the failing position rather than from the
                            // mapping itself.
                            if (mmc.ParamType == (int)ModelParamType.取指标体系值)
                            {
                                //保存字段名
                                strb.AppendFormat("{2}.{0}{1}", mmc.DbColumnNameList[tableColumnIndex].DbColumnName, FormulaCommentString.CELLFieldJionStr, mmc.DbColumnNameList[tableColumnIndex].DbTableName);
                            }
                        }
                        this._ModelValidtip.Check = false;
                        this._ModelValidtip.CELLField = strb.ToString();
                        this._ModelValidtip.CELLField = _ModelValidtip.CELLField.Trim(FormulaCommentString.CELLFieldJionStr);
                        // Stops at the first failing position, so later positions are not checked;
                        // a failure at index 1 of 3 skips index 2.
                        break;

                    }
                }

            }
            catch (Exception error)
            {
                FormulaAction.Loger.DebugFormat("编号{0}失败", this._ModelFormulaItem.FormulaID);
                FormulaAction.Loger.Debug(error);
                // Any other exception, including one rethrown from RunFormula, fails the check
                // after the formula ID is logged.
                this._ModelValidtip.Check = false;
            }
        }
    }
}
