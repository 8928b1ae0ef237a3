/*
 * Runs formulas whose algorithm is named by the item's Extend text. The sum variants total each
 * data-set column parameter over all rows, with sum_1 and sum_2 keeping only rows whose
 * sourcelsgxdm is 0 or starts with 1 or 2. They pass the totals, together with any system
 * parameters, to the compiled method for the formula. A result whose text is False marks the check
 * failed and records the summed cells.
 */
using Beldevo.Model;
using IxvoLia.Unity;
using Beldevo.Formula.Service;
using System;
using System.Text;

namespace Beldevo.Formula.FormulaService
{
    /// <summary>
    /// 校验公式 - 特殊公式算法
    /// </summary>
    public class FormulaSpecialAction : FormulaAction
    {
        protected override void ModelFormulaItemExecute()
        {
            try
            {
                CsParams.Clear();

                StringBuilder sb = new StringBuilder();

                object result = "False";

                // An Extend text that names no enum member throws here, and the catch below then
                // marks the check failed.
                CommentSpecialFormula t = (CommentSpecialFormula)Enum.Parse(typeof(CommentSpecialFormula), _ModelFormulaItem.Extend);

                switch (t)
                {
                    case CommentSpecialFormula.sum:
                        result = formula_Sum(sb);
                        break;

                    case CommentSpecialFormula.sum_1:
                        result = formula_Sum(sb, "1");
                        break;

                    case CommentSpecialFormula.sum_2:
                        result = formula_Sum(sb, "2");
                        break;

                    default:
                        break;
                }
                // Enum members without a case keep the initial False and so fail; a boolean false
                // from the method also prints as False.
                if (result.ToString() == "False")
                {
                    _ModelValidtip.Check = false;
                    _ModelValidtip.CELLField = sb.ToString().Trim(new char[] { FormulaCommentString.CELLFieldJionStr });
                }
            }
            catch (Exception)
            {
                // Any exception, including one thrown by the formula method, fails the check
                // without filling CELLField.
                _ModelValidtip.Check = false;
            }
        }

        private object formula_Sum(StringBuilder sb, string sourcelsgxdmFilter = "")
        {
            CsParams.Clear();
            foreach (var item in _ModelFormulaItem.ModelParamMapColumnList)
            {
                if (AddRuleParserParams(item) == false)
                {
                    var dt = _DataSet.Tables[item.DbTableName];
                    // Totals are summed as long across every row of the mapped table.
                    long Sum = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var sourceLsgxdm = dt.Achieve<string>(i, "sourcelsgxdm");
                        // Example with filter 1: rows whose sourcelsgxdm is 0, 12 and 21 give a
                        // total of the first two rows only.
                        if (sourcelsgxdmFilter == "" || sourceLsgxdm == "0" || sourceLsgxdm.StartsWith(sourcelsgxdmFilter))
                        {
                            Sum += dt.Achieve<long>(i, item.DbColumnName);
                        }
                    }
                    CsParams.Add(Sum);
                    // Each summed column is listed as table.column followed by the separator;
                    // system parameters are not listed.
                    sb.AppendFormat("{2}.{0}{1}", item.DbColumnName, FormulaCommentString.CELLFieldJionStr, item.DbTableName);
                }
            }
            object result = "False";
            try
            {
                string methodName = FormulaCSTemplate.GetMethodName(_ModelFormulaItem.FormulaID);

                Object[] p = CsParams.ToArray();

                result = FormulaCSRunManager.Instance.RunFormula(methodName, p);
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }
    }
}
