/*
 * Checks a formula whose numeric parameters are single cells from row 0 of their tables.
 * ModelFormulaItemExecute rebuilds CsParams from the parameter mappings and runs the compiled
 * method for the formula ID; on a False result it marks the check failed and records which cells
 * took part. IntermediateResultsExecute builds the same parameters but runs the method keyed also
 * by ModelFormulaItemStrID, and returns its value as text for the base class's Fresult.
 */
namespace IxvoLia.Formula.FormulaService
{
    using Beldevo.Model;
    using IxvoLia.Formula.Service;
    using IxvoLia.JTableLibUnity;
    using IxvoLia.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class FormulaCommenAction : FormulaAction
    {

        protected override void ModelFormulaItemExecute()
        {
            try
            {
                // Cleared first so a repeated call does not leave the previous run's values ahead
                // of the new ones.
                this.CsParams.Clear();
                StringBuilder strb = new StringBuilder();
                foreach (ModelParamMapColumn mmc in this._ModelFormulaItem.ModelParamMapColumnList)
                {
                    if (!AddRuleParserParams(mmc))
                    {
                        double value = GetTableColumnDate(this._DataSet.Tables[mmc.DbTableName], mmc.DbTableName, 0, mmc.DbColumnName); 
                        this.CsParams.Add(value);
                        // Only numeric cell parameters are listed, as table.column entries; rule
                        // parameters leave no trace in CELLField.
                        strb.AppendFormat("{2}.{0}{1}", mmc.DbColumnName, FormulaCommentString.CELLFieldJionStr, mmc.DbTableName);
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

                // The result is compared as text, so only a value that prints as False, such as
                // boolean false, fails the check. An exception from RunFormula is rethrown, caught
                // below, and also fails the check.
                if (smr.ToString() == "False")
                {
                    this._ModelValidtip.Check = false;
                    this._ModelValidtip.CELLField = strb.ToString();
                    // Removes the separator left after the last entry.
                    this._ModelValidtip.CELLField = _ModelValidtip.CELLField.Trim(FormulaCommentString.CELLFieldJionStr);
                }
            }
            catch (Exception error)
            {
                Loger.Debug(error);
                this._ModelValidtip.Check = false;
            }
        }

        public override string IntermediateResultsExecute()
        {
            string re = string.Empty;
            this.CsParams.Clear();
            foreach (ModelParamMapColumn mmc in this._ModelFormulaItem.ModelParamMapColumnList)
            {
                if (!AddRuleParserParams(mmc))
                {
                    double value = GetTableColumnDate(this._DataSet.Tables[mmc.DbTableName], mmc.DbTableName, 0, mmc.DbColumnName); 
                    this.CsParams.Add(value);
                }
            }
            object smr = string.Empty;
            try
            {
                smr = FormulaCSRunManager.Instance.RunFormula(FormulaCSTemplate.GetMethodName(_ModelFormulaItem.FormulaID.ToString(), _ModelFormulaItem.ModelFormulaItemStrID), this.CsParams.ToArray());
            }
            catch (Exception error)
            {
                FormulaAction.Loger.Debug(error);
                // A failing run yields 0 instead of an exception, so one broken item does not stop
                // Fresult from being built.
                smr = "0";
            }
            re = smr.ToString();

            if (re != null && re.Contains('.'))
            {
                // Cuts the text to two decimals without rounding. For "12.3456" the dot is at
                // index 2, indexAry is 5, and the result is "12.34"; "12.3" is shorter than 5 and
                // stays as it is.
                int indexAry = re.IndexOf('.') + 3;
                if (re.Length > indexAry)
                {
                    re = re.Remove(indexAry);
                }
            }
            return re;
        }
    }
}
