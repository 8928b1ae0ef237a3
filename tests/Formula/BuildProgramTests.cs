using System;
using System.IO;
using Beldevo.Formula.Service;
using Xunit;

namespace AnnualReport.Tests.Formula
{
    /// <summary>
    /// Beldevo.Build as it is started: a project folder holding
    /// Beldevo.FormulaService/Data/Formula/2015/Formula.xml, the table mappings of 2015 under the
    /// program folder (JTable/2015/j*.xml), and the DLL written beside the program. It adds a mapping to the
    /// shipped ones and reads them all, while the 2015 views' tests rewrite one: it runs with the IxvoLia
    /// data layer tests, alone (after the formula tests, whose files it shares).
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class BuildProgramTests : IDisposable
    {
        private readonly string project = Path.Combine(Path.GetTempPath(), "t_formula_build_" + Guid.NewGuid().ToString("N"));
        private readonly string mappings = Path.Combine(AppContext.BaseDirectory, "JTable", "2015");

        public void Dispose()
        {
            FormulaCSRunManager.Instance.UnLoad();
            Directory.Delete(project, true);
            // Only the mapping written here: the program folder's JTable holds the shipped years' files.
            File.Delete(Path.Combine(mappings, "j1.xml"));
            File.Delete(JTableFormulaQueue.Instance.FormulaFileName);
            File.Delete(JTableFormulaQueue.Instance.CsFilename);
            File.Delete(JTableFormulaQueue.Instance.DllFilename);
        }

        [Fact]
        public void BuildCompilesTheProjectFormulaFileIntoTheDll()
        {
            Directory.CreateDirectory(mappings);
            File.WriteAllText(Path.Combine(mappings, "j1.xml"),
                "<root sign=\"j1\" datatablename=\"j1\"><items>" +
                "<item><dbname>c1</dbname><orgpos>1,1</orgpos></item>" +
                "<item><dbname>c2</dbname><orgpos>1,2</orgpos></item></items></root>");
            string formulaFolder = Path.Combine(project, "Beldevo.FormulaService", "Data", "Formula", "2015");
            Directory.CreateDirectory(formulaFolder);
            File.WriteAllText(Path.Combine(formulaFolder, "Formula.xml"),
                "<ArrayOfModelFormulaItem><ModelFormulaItem><FormulaID>5</FormulaID><Formula>j1_01_01&gt;=j1_01_02</Formula>" +
                "<ModelParamMapColumnList><ModelParamMapColumn><ParamName>j1_01_01</ParamName><ParamType>1</ParamType></ModelParamMapColumn>" +
                "<ModelParamMapColumn><ParamName>j1_01_02</ParamName><ParamType>1</ParamType></ModelParamMapColumn></ModelParamMapColumnList>" +
                "<RunType>1</RunType></ModelFormulaItem></ArrayOfModelFormulaItem>");

            System.Reflection.Assembly.Load("Beldevo.Build").EntryPoint.Invoke(null, new object[] { new[] { project } });

            Assert.Equal("True", FormulaCSRunManager.Instance.RunFormula("Formula5", new object[] { 4L, 4L }));
        }
    }
}
