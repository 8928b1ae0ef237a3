/*
 * Sets the contract for a formula manager. It checks formula text into a RulesEngine Expression
 * and runs it either directly or as generated and compiled C#. It also stores, finds and deletes
 * formula items, compiles all formulas at once, tells whether compiling is needed, clears data,
 * and exports or imports formulas through files.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using RulesEngine;
using Beldevo.Model;

namespace IxvoLia.Formula.Service
{
    public interface JTableFormulaManagerBase
    {
        Expression CheckFormula(string inputFormula, out string msg, Dictionary<string, string> ParDic);

        object RunFormula(Expression Formula, Dictionary<string, string> ParDic);

        bool AddorSaveFormula(ModelFormulaItem Formula);

        void SaveLoacalFile();

        ModelFormulaItem FingdById(string id);

        void DeletFormulaById(string id);

        ObservableCollection<ModelFormulaItem> ModelFormulaItemCollection { get; }

        List<ModelFormulaItem> GetModelFormulaItemsByTableNames(List<string> tableNames);

        string GetCSFromExpression(Expression exp, ModelFormulaItem _Formula);

        CompilerResults CompileFormula(Expression exp, ModelFormulaItem _Formula);

        object RunCSFormula(Expression exp, Dictionary<string, string> ParDic, ModelFormulaItem _Formula);

        bool CompileAllFormulaToDll(out string msg, Dictionary<string, string> ParDic);

        void OutPut(string filename);

        void Import(string filename);

        void ClearDate();

        bool NeedCompile();
    }
}
