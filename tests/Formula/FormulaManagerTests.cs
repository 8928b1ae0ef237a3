using System;
using System.Collections.Generic;
using System.IO;
using Beldevo.Formula.Service;
using Beldevo.Model;
using Xunit;

namespace AnnualReport.Tests.Formula
{
    /// <summary>
    /// The formula queue and the run manager are process-wide and keep their files (Formula.xml, the
    /// generated .cs and .dll) in the program folder, so every test that touches them stays in
    /// this one class and removes what it wrote.
    /// </summary>
    [Collection("Formula")]
    public class FormulaManagerTests : IDisposable
    {
        private readonly JTableFormulaManager manager = new JTableFormulaManager();
        private readonly string temp = Path.Combine(Path.GetTempPath(), "t_formula_" + Guid.NewGuid().ToString("N"));

        // The check dictionary as FormulaEditViewModel builds it: every cell name with a sample value.
        private static readonly Dictionary<string, string> CheckValues = new Dictionary<string, string>
        {
            { "j1_01_01", "1" }, { "j1_01_02", "1" }, { "dwdm", "\"1712sdddd34567hddhdddsdsdsd\"" }
        };

        public FormulaManagerTests()
        {
            Directory.CreateDirectory(temp);
            manager.ClearDate();
        }

        public void Dispose()
        {
            manager.ClearDate();
            FormulaCSRunManager.Instance.UnLoad();
            Directory.Delete(temp, true);
            File.Delete(JTableFormulaQueue.Instance.FormulaFileName);
            File.Delete(JTableFormulaQueue.Instance.CsFilename);
            File.Delete(JTableFormulaQueue.Instance.DllFilename);
        }

        // A formula as the edit view model saves it: cell parameters (ParamType 1) in formula order.
        private static ModelFormulaItem Formula(string id, string formula, params string[] cells)
        {
            var item = new ModelFormulaItem(2, 2, 1) { FormulaID = id, Formula = formula, RunType = 1 };
            foreach (string cell in cells)
            {
                item.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = cell, ParamType = 1 });
            }
            return item;
        }

        [Fact]
        public void CheckFormulaAcceptsKnownCellsAndRejectsAnUnknownOne()
        {
            string msg;
            Assert.NotNull(manager.CheckFormula("j1_01_01>=j1_01_02", out msg, CheckValues));

            Assert.Null(manager.CheckFormula("j1_01_01>=j9_01_01", out msg, CheckValues));
            Assert.Equal("【j1_01_01>=j9_01_01】表达式错误", msg);
        }

        [Fact]
        public void RunFormulaComputesWithTheCellValues()
        {
            string msg;
            var exp = manager.CheckFormula("j1_01_01+j1_01_02*2", out msg, CheckValues);

            var values = new Dictionary<string, string> { { "j1_01_01", "3" }, { "j1_01_02", "4" }, { "dwdm", "\"x\"" } };
            Assert.Equal("11", manager.RunFormula(exp, values));
        }

        [Fact]
        public void FormulasExportedOntoAnExistingFileAreImportedAgain()
        {
            manager.AddorSaveFormula(Formula("7", "j1_01_01>=j1_01_02", "j1_01_01", "j1_01_02"));
            string exported = Path.Combine(temp, "Formula.xml");
            // 导出's SaveFileDialog asks before it names a file that exists; the user agreed to overwrite it.
            File.WriteAllText(exported, "old");
            manager.OutPut(exported);
            manager.ClearDate();
            Assert.Null(manager.FingdById("7"));

            manager.Import(exported);

            ModelFormulaItem item = manager.FingdById("7");
            Assert.Equal("j1_01_01>=j1_01_02", item.Formula);
            Assert.Equal(2, item.ModelParamMapColumnList.Count);
        }

        [Fact]
        public void AllFormulasCompiledToDllRunByName()
        {
            manager.ModelFormulaItemCollection.Add(Formula("1", "j1_01_01>=j1_01_02", "j1_01_01", "j1_01_02"));
            manager.ModelFormulaItemCollection.Add(Formula("2", "j1_01_01/j1_01_02>1", "j1_01_01", "j1_01_02"));

            string msg;
            Assert.True(manager.CompileAllFormulaToDll(out msg, CheckValues), msg);
            Assert.True(File.Exists(JTableFormulaQueue.Instance.DllFilename));

            Assert.Equal("True", FormulaCSRunManager.Instance.RunFormula("Formula1", new object[] { 5L, 3L }));
            Assert.Equal("False", FormulaCSRunManager.Instance.RunFormula("Formula1", new object[] { 2L, 3L }));
            // A formula holding "/" is compiled with double parameters; whole numbers go in as double.
            Assert.Equal("True", FormulaCSRunManager.Instance.RunFormula("Formula2", new object[] { 7L, 2L }));
        }

        [Fact]
        public void FormulaWithADivisionRunsOnFractionalCellValues()
        {
            string msg;
            ModelFormulaItem item = Formula("4", "j1_01_01/j1_01_02>1", "j1_01_01", "j1_01_02");
            var exp = manager.CheckFormula(item.Formula, out msg, CheckValues);

            var values = new Dictionary<string, string> { { "j1_01_01", "2.5" }, { "j1_01_02", "2" } };
            Assert.Equal("True", manager.RunCSFormula(exp, values, item));
        }

        [Fact]
        public void MaxOfNegativeCellValuesIsTheLargestOfThem()
        {
            ModelFormulaItem item = Formula("5", "max(j1_01_01,j1_01_02)<0", "j1_01_01", "j1_01_02");
            // The expression as the parser leaves it once the editor has registered max (see tests/RulesEngine).
            var exp = new global::RulesEngine.Expression { tree = new global::RulesEngine.BinaryTree { condition = item.Formula } };

            var values = new Dictionary<string, string> { { "j1_01_01", "-3" }, { "j1_01_02", "-5" } };
            Assert.Equal("True", manager.RunCSFormula(exp, values, item));
        }

        [Fact]
        public void CompileAllStopsAtAFormulaThatDoesNotCheck()
        {
            manager.ModelFormulaItemCollection.Add(Formula("3", "j1_01_01>j9_99_99", "j1_01_01"));

            string msg;
            Assert.False(manager.CompileAllFormulaToDll(out msg, CheckValues));
            Assert.Equal("【j1_01_01>j9_99_99】表达式错误", msg);
            Assert.False(File.Exists(JTableFormulaQueue.Instance.DllFilename));
        }
    }
}
