/*
 * Checks a formula at several cell positions. For each index up to the longest DbColumnNameList,
 * it refills CsParams and runs the compiled formula. It stops at the first index whose result
 * reads "False". Any failure or exception sets _ModelValidtip.Check to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beldevo.Model;
using Beldevo.Formula.Service;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.Formula.FormulaService
{
    public class FormulaManyAction:FormulaAction
    {
        protected override void ModelFormulaItemExecute()
        {
            try
            {
                List<ModelValidtip> errorList = new List<ModelValidtip>();
                StringBuilder errorbuilder = new StringBuilder();
                // maxRow is the longest DbColumnNameList, so lists of 3 and 5 entries make the
                // loop below run indices 0 to 4.
                int maxRow = 0;
                foreach (var item in _ModelFormulaItem.ModelParamMapColumnList)
                {
                    if (item.DbColumnNameList.Count > maxRow)
                    {
                        maxRow = item.DbColumnNameList.Count;
                    }
                }
                for (int itemcol = 0; itemcol < maxRow; itemcol++)
                {
                    // CsParams is shared base-class state, so it is emptied before each index adds
                    // its parameters in list order.
                    CsParams.Clear();
                    foreach (var item in _ModelFormulaItem.ModelParamMapColumnList)
                    {
                        if (!AddRuleParserParams(item))
                        {
                            string columnNmae = item.DbColumnNameList[itemcol].DbColumnName;
                            long value = 0;
                            // An empty column name contributes 0, which keeps the parameter count
                            // and order unchanged.
                            if (!string.IsNullOrEmpty(columnNmae))
                            {
                                value = _DataSet.Tables[item.DbTableName].Achieve<long>(0, columnNmae);
                            }
                            CsParams.Add(value);
                        }
                    }
                    object result = "False";
                    try
                    {
                        result = Service.FormulaCSRunManager.Instance.RunFormula(FormulaCSTemplate.GetMethodName(_ModelFormulaItem.FormulaID.ToString(), null), CsParams.ToArray());
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                    if (result.ToString() == "False")
                    {
                        foreach (var item in _ModelFormulaItem.ModelParamMapColumnList)
                        {
                            if (item.ParamType == 1)
                            {
                                // For table T and column C this appends "T.C" followed by the
                                // joining string; the trailing joiner is trimmed off below.
                                errorbuilder.AppendFormat("{2}.{0}{1}", item.DbColumnNameList[itemcol].DbColumnName, FormulaCommentString.CELLFieldJionStr, item.DbColumnNameList[itemcol].DbTableName);
                            }
                        }
                        _ModelValidtip.Check = false;
                        _ModelValidtip.CELLField = errorbuilder.ToString();
                        _ModelValidtip.CELLField = _ModelValidtip.CELLField.Trim(FormulaCommentString.CELLFieldJionStr);
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown from RunFormula, marks the check failed
                // without setting CELLField.
                _ModelValidtip.Check = false;
            }
        }
    }
}
