/*
 * Evaluates special sum formulas as a FormulaAction step and marks the validation tip as failed
 * when the result is false. The item's Extend text picks a sum variant. formula_Sum totals each
 * mapped table column over its rows, with an optional sourcelsgxdm prefix filter, and collects the
 * totals in CsParams. It then passes them to the compiled method found by the formula's ID. Summed
 * column names are gathered in sb, so a failed check can report which fields took part.
 */
using System;
using System.Linq;
using System.Text;
using RulesEngine;
using Beldevo.Model;
using System.Data;
using log4net;
using IxvoLia.DataAccess;
using IxvoLia.Unity;
using IxvoLia.Formula.Service;
namespace IxvoLia.Formula.FormulaService
{
    public class FormulaSpecialAction : FormulaAction
    {

        protected override void ModelFormulaItemExecute()
        {

            try
            {
                CsParams.Clear();
                StringBuilder sb = new StringBuilder();
                object M = "False";

                // Enum.Parse throws on a null Extend value or one that names no member, and the
                // catch below then marks the check failed.
                switch ((CommentSpecialFormula)Enum.Parse(typeof(CommentSpecialFormula), _ModelFormulaItem.Extend))
                {

                    case CommentSpecialFormula.sum:

                        M = formula_Sum(sb);
                        break;

                    case CommentSpecialFormula.sum_1:

                        M = formula_Sum(sb, "1");
                        break;

                    case CommentSpecialFormula.sum_2:

                        M = formula_Sum(sb, "2");
                        break;

                    default:
                        break;
                }
                // The result is compared as text, so both a boolean false and the string "False"
                // fail the check.
                if (M.ToString() == "False")
                {
                    _ModelValidtip.Check = false;
                    _ModelValidtip.CELLField = sb.ToString();
                    // Trimming removes the join separator left after the last field name.
                    _ModelValidtip.CELLField = _ModelValidtip.CELLField.Trim(FormulaCommentString.CELLFieldJionStr);
                }
            }
            catch (Exception)
            {
                _ModelValidtip.Check = false;
            }

        }



        private object formula_Sum(StringBuilder sb, string sourcelsgxdmFilter = "")
        {
            CsParams.Clear();
            foreach (ModelParamMapColumn item in _ModelFormulaItem.ModelParamMapColumnList)
            {
                // Columns that AddRuleParserParams takes are not summed here. Only the rest are
                // totalled over their table.
                if (!AddRuleParserParams(item))
                {


                    DataTable DataTableTemp = _DataSet.Tables[item.DbTableName];
                    double tempSum = 0;
                    for (int i = 0; i < DataTableTemp.Rows.Count; i++)
                    {
                        string sourcelsgxdm = DataTableTemp.Achieve<string>(i, "sourcelsgxdm");
                        // An empty filter keeps every row. Otherwise a row counts when its code is
                        // "0" or starts with the filter. Example: with filter "1", the codes "0"
                        // and "12" are kept and "21" is dropped.
                        if (sourcelsgxdmFilter == "" || sourcelsgxdm == "0" || sourcelsgxdm.StartsWith(sourcelsgxdmFilter))
                        {

                            tempSum += GetTableColumnDate(DataTableTemp, item.DbTableName, i, item.DbColumnName);
                        }

                    }
                    CsParams.Add(tempSum);
                    sb.AppendFormat("{2}.{0}{1}", item.DbColumnName, FormulaCommentString.CELLFieldJionStr, item.DbTableName);

                }
            }
            object result = "False";
            try
            {

                // The totals go in by position, in the order the columns were visited.
                result = FormulaCSRunManager.Instance.RunFormula(FormulaCSTemplate.GetMethodName(_ModelFormulaItem.FormulaID.ToString(), null), CsParams.ToArray());

            }
            catch (Exception ex)
            {
                Loger.Debug(ex);
                throw;
            }
            return result;
        }

    }


}
