using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Beldevo.Formula.Service;
using Beldevo.Formula.ValidTipService;
using Beldevo.Model;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using Xunit;

namespace AnnualReport.Tests.Tables
{
    /// <summary>
    /// The check a form's data goes through when JTableView saves it (Vaildate): the year's check
    /// formulas, compiled as the formula manager compiles them, run over the filed cells; a rule
    /// that fails gives a false result and its tip, and the view then reports it to its page with
    /// VaildInfoEventArgs (VaildInfoShow). The formula queue and its files are process-wide, so
    /// this class shares the formula tests' collection and removes what it wrote.
    /// </summary>
    [Collection("Formula")]
    public class JTableValidateTests : IDisposable
    {
        private readonly JTableFormulaManager manager = new JTableFormulaManager();

        public JTableValidateTests()
        {
            manager.ClearDate();
        }

        public void Dispose()
        {
            manager.ClearDate();
            FormulaCSRunManager.Instance.UnLoad();
            File.Delete(JTableFormulaQueue.Instance.FormulaFileName);
            File.Delete(JTableFormulaQueue.Instance.CsFilename);
            File.Delete(JTableFormulaQueue.Instance.DllFilename);
        }

        private static DataSet Filed(long total, long ofWhich)
        {
            DataTable j1 = new DataTable("j1");
            j1.Columns.Add("j1_01_01", typeof(long));
            j1.Columns.Add("j1_01_02", typeof(long));
            j1.Columns.Add("zxxcfxxlb", typeof(short));
            j1.Rows.Add(total, ofWhich, (short)0);
            DataSet ds = new DataSet();
            ds.Tables.Add(j1);
            return ds;
        }

        [Fact]
        public void AFailingRuleIsReportedAndAGoodValuePasses()
        {
            // The check as the formula editor saves it: each cell parameter names its table and
            // column, and the formula lists the tables it reads.
            var formula = new ModelFormulaItem(2, 2, 1) { FormulaID = "11", Formula = "j1_01_01>=j1_01_02", RunType = 1, JBDM = "j1", DbTableName = "j1" };
            formula.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = "j1_01_01", DbTableName = "j1", DbColumnName = "j1_01_01", ParamType = 1 });
            formula.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = "j1_01_02", DbTableName = "j1", DbColumnName = "j1_01_02", ParamType = 1 });
            formula.DbTableNames.Add("j1");
            formula.InitialData();
            manager.ModelFormulaItemCollection.Add(formula);
            JTableFormulaQueue.Instance.jTableValidateDicClear();
            string msg;
            Assert.True(manager.CompileAllFormulaToDll(out msg, new Dictionary<string, string> { { "j1_01_01", "1" }, { "j1_01_02", "1" } }), msg);

            var setting = new JTableSetting { DWDM = "110101000001", DQDM = "110101", LSGXDM = 31, XXLBDM = 211 };
            // The view passes the split mode as the stored ZXXCFMode plus one: 1 for a school not split.
            var validate = new JTableValidate();

            Assert.False(validate.Validate(Filed(3, 5), setting, 0 + 1));
            ModelValidtip tip = Assert.Single(validate.GetModelValidtipList());
            Assert.False(tip.Check);

            Assert.True(validate.Validate(Filed(5, 3), setting, 0 + 1));
            Assert.True(Assert.Single(validate.GetModelValidtipList()).Check);
        }
    }
}
