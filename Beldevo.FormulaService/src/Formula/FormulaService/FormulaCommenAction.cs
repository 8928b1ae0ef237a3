/*
 * Checks one formula item against a DataSet. For each mapped column that AddRuleParserParams does
 * not handle, it reads the long value in row 0 of the named table and appends it to CsParams, then
 * calls the generated method through FormulaCSRunManager. ModelFormulaItemExecute marks the check
 * as failed on a "False" result or on any exception. IntermediateResultsExecute returns the result
 * as text cut to two decimals, or "0" if the call fails. Both clear CsParams first, so the
 * arguments follow the order of ModelParamMapColumnList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beldevo.Model;
using IxvoLia.Unity;
using Beldevo.Formula.Service;

namespace Beldevo.Formula.FormulaService
{
    /// <summary>
    /// 表内逻辑校验
    /// </summary>
    public class FormulaCommenAction : FormulaAction
    {

        /// <summary>
        /// Fills the arguments in formula column order, taking the first row of each mapped table.
        /// It runs the generated method and, on "False", records the cells involved as
        /// "table.column" joined by commas.
        /// </summary>
        protected override void ModelFormulaItemExecute()
        {
            try
            {
                // CsParams is a shared field, so clearing it keeps arguments from an earlier run
                // out of this call.
                CsParams.Clear();
                StringBuilder CellFiled = new StringBuilder();
                foreach (var ModelParamMapColumn in _ModelFormulaItem.ModelParamMapColumnList)
                {
                    // When AddRuleParserParams supplies the argument itself, no cell is recorded
                    // for that column.
                    if (!AddRuleParserParams(ModelParamMapColumn))
                    {
                        //根据数据库列名获得列对应数值
                        long Field = _DataSet.Tables[ModelParamMapColumn.DbTableName].Achieve<long>(0, ModelParamMapColumn.DbColumnName);
                        // The cell text is "table.column" plus the separator, for example "T.A"
                        // plus the separator.
                        CsParams.Add( Field );
                        //添加单元格信息
                        CellFiled.AppendFormat("{2}.{0}{1}", ModelParamMapColumn.DbColumnName, FormulaCommentString.CELLFieldJionStr, ModelParamMapColumn.DbTableName);
                    }
                }
                //验证公式
                var beginTime = DateTime.Now;
                // Defaults to "False", so a formula that returns nothing usable counts as failed.
                object result = "False";
                try
                {
                    // The method name here uses only FormulaID. The intermediate method name also
                    // includes ModelFormulaItemStrID.
                    result = FormulaCSRunManager.Instance.RunFormula(FormulaCSTemplate.GetMethodName(_ModelFormulaItem.FormulaID.ToString()), CsParams.ToArray());
                }
                catch (Exception)
                {
                    // The rethrow reaches the outer catch, which sets Check to false but leaves
                    // CELLField unset.
                    throw ;
                }

                // A bool false returned by the method also gives "False" through ToString.
                if (result.ToString() == "False")
                {
                    // Only a failure sets Check, so a passing result leaves Check at whatever
                    // value it already had.
                    _ModelValidtip.Check = false;
                    _ModelValidtip.CELLField = CellFiled.ToString();
                    // Trim removes the separator left after the last cell. For example, "T.A,T.B,"
                    // becomes "T.A,T.B".
                    _ModelValidtip.CELLField = _ModelValidtip.CELLField.Trim(FormulaCommentString.CELLFieldJionStr);
                }
            }
            catch (Exception)
            {
                // A missing table or column in Achieve also ends here, before any cell text is
                // recorded.
                _ModelValidtip.Check = false;
                return;
            }
        }
        /// <summary>
        /// 公式中间计算结果
        /// </summary>
        /// <returns>公式最终计算结果</returns>
        public override string IntermediateResultsExecute()
        {
            string ExecuteResult = string.Empty;
            CsParams.Clear();
            StringBuilder CellFiled = new StringBuilder();
            foreach (var ModelParamMapColumn in _ModelFormulaItem.ModelParamMapColumnList)
            {
                if (!AddRuleParserParams(ModelParamMapColumn))
                {
                    //根据数据库列名获得列对应数值
                    long Field = _DataSet.Tables[ModelParamMapColumn.DbTableName].Achieve<long>(0, ModelParamMapColumn.DbColumnName);
                    CsParams.Add( Field);
                }
            }

            object result = string.Empty;
            try
            {
                // Adding ModelFormulaItemStrID to the name picks this item's intermediate method,
                // not the main formula method.
                result = FormulaCSRunManager.Instance.RunFormula(FormulaCSTemplate.GetMethodName(_ModelFormulaItem.FormulaID.ToString(), _ModelFormulaItem.ModelFormulaItemStrID), CsParams.ToArray());
            }
            catch (Exception)
            {
                // Any failure of the call gives the result "0".
                result = "0";
            }

            ExecuteResult = result.ToString();
            if (ExecuteResult != null)
            {
                if (ExecuteResult.Contains('.'))
                {
                    // This cuts the text to two decimals without rounding. For "12.34567" the dot
                    // is at index 2, so DotIndex is 5, and Remove(5) gives "12.34". For "1.5" the
                    // length 3 is not over 4, so it stays unchanged.
                    int DotIndex = ExecuteResult.IndexOf('.')+3;
                    if (ExecuteResult.Length > DotIndex)
                    {
                        ExecuteResult = ExecuteResult.Remove(DotIndex);
                    }
                }
            }       
            return ExecuteResult;
        }
    }
}
