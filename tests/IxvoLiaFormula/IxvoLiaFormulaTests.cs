extern alias ixvolia;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GemBox.Spreadsheet;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using ixvolia::Beldevo.Model;
using ixvolia::IxvoLia.Formula.Service;
using ixvolia::IxvoLia.Formula.ValidTipService;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaFormula
{
    /// <summary>
    /// The IxvoLia edition's formula services (032). Its Beldevo.Model formula classes are the
    /// edition's own variants of 017's, so they are reached through the "ixvolia" alias. Checking
    /// and running a formula on the rules engine take the same path as the 2015 tests
    /// (tests/Formula); what differs here is the C# the edition generates (double parameters,
    /// compare within 1e-5) and how the compiled methods are run: from the formula editor
    /// (RunCSFormula) and through JTableValidate and its actions on a school's tables.
    /// </summary>
    [Collection("IxvoLia formula")]
    public class IxvoLiaFormulaTests : IDisposable
    {
        private readonly JTableFormulaManager manager = new JTableFormulaManager();

        private static readonly Dictionary<string, string> CheckValues = new Dictionary<string, string>
        {
            { "j1_01_01", "1" }, { "j1_01_02", "1" }, { "dwdm", "\"1712sdddd34567hddhdddsdsdsd\"" }
        };

        public IxvoLiaFormulaTests()
        {
            manager.ClearDate();
        }

        public void Dispose()
        {
            manager.ClearDate();
            JTableFormulaQueue.Instance.jTableValidateDicClear();
            FormulaCSRunManager.Instance.UnLoad();
            foreach (string file in new[] { JTableFormulaQueue.Instance.FormulaFileName, JTableFormulaQueue.Instance.FormulaCustomFileName,
                JTableFormulaQueue.Instance.CsFilename, JTableFormulaQueue.Instance.DllFilename, SettingFile })
            {
                if (File.Exists(file)) File.Delete(file);
            }
        }

        private static readonly string SettingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable", "2016", "setting.xlsx");

        // A formula as FormulaEditViewModel (031) saves it: its cells (ParamType 1) with their
        // table and column, and the tables it reads.
        private static ModelFormulaItem Formula(string id, string formula, params string[] cellColumns)
        {
            var item = new ModelFormulaItem(2, 2, 1) { FormulaID = id, Formula = formula, RunType = 1, DbTableName = "j1", JBDM = "j1" };
            item.DbTableNames.Add("j1");
            for (int i = 0; i < cellColumns.Length; i += 2)
            {
                item.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = cellColumns[i], DbTableName = "j1", DbColumnName = cellColumns[i + 1], ParamType = 1 });
            }
            return item;
        }

        [Fact]
        public void FormulaRunFromTheEditorCompilesAndRunsIt()
        {
            ModelFormulaItem item = Formula("5", "j1_01_01*2>=j1_01_02+1", "j1_01_01", "j_01", "j1_01_02", "j_02");
            string msg;
            var exp = manager.CheckFormula(item.Formula, out msg, CheckValues);

            Assert.Equal("True", manager.RunCSFormula(exp, new Dictionary<string, string> { { "j1_01_01", "2.5" }, { "j1_01_02", "4" } }, item));
            Assert.Equal("False", manager.RunCSFormula(exp, new Dictionary<string, string> { { "j1_01_01", "1" }, { "j1_01_02", "4" } }, item));
        }

        [Fact]
        public void CompiledFormulasCheckASchoolsTables()
        {
            // The score columns ("j_…", values kept in hundredths) are read from jtable/2016/setting.xlsx
            // beside the program: j_02 is listed as not a score column.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingFile));
            var ef = new ExcelFile();
            var sheet = ef.Worksheets.Add("setting");
            sheet.Cells[0, 0].Value = "table2016"; sheet.Cells[0, 1].Value = "column2016"; sheet.Cells[0, 2].Value = "notfen";
            sheet.Cells[1, 0].Value = "j1"; sheet.Cells[1, 1].Value = "j_02"; sheet.Cells[1, 2].Value = "1";
            ef.Save(SettingFile);

            manager.ModelFormulaItemCollection.Add(Formula("1", "j1_01_01>=j1_01_02", "j1_01_01", "j_01", "j1_01_02", "j_02"));
            manager.ModelFormulaItemCollection.Add(Formula("2", "j1_01_01*2>=5", "j1_01_01", "j_01"));
            string msg;
            Assert.True(manager.CompileAllFormulaToDll(out msg, CheckValues), msg);
            Assert.True(File.Exists(JTableFormulaQueue.Instance.DllFilename));

            var table = new DataTable("j1");
            table.Columns.Add("zxxcfxxlb", typeof(short));
            table.Columns.Add("j_01", typeof(long));
            table.Columns.Add("j_02", typeof(long));
            table.Rows.Add((short)211, 300L, 4L);
            var data = new DataSet();
            data.Tables.Add(table);
            var setting = new JTableSetting { DWDM = "3401000001", DQDM = "340100", XXLBDM = 211 };

            var validate = new JTableValidate();
            Assert.False(validate.Validate(data, setting, 1));

            // j_01 holds 3.00: 3 >= 4 fails on both cells, 3 * 2 >= 5 passes.
            List<ModelValidtip> tips = validate.GetModelValidtipList();
            Assert.Equal(2, tips.Count);
            Assert.False(tips.Find(t => t.FormulaID == "1").Check);
            Assert.Equal("j1.j_01,j1.j_02", tips.Find(t => t.FormulaID == "1").CELLField);
            Assert.True(tips.Find(t => t.FormulaID == "2").Check);
        }

        [Fact]
        public void FailedCheckGivesItsIntermediateResultThatTakesTheSchoolType()
        {
            // Checked by school type (split 2): the intermediate result's xxlbdm rule parameter is
            // the zxxcfxxlb value of the school's tables.
            ModelFormulaItem item = Formula("3", "dwdm==\"1\"");
            item.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = "dwdm", ParamType = (int)ModelParamType.分表规则参数列 });
            var middle = new ModelFormulaItem(2, 2, 1) { FormulaID = "3", Formula = "xxlbdm", RunType = 1, DbTableName = "j1", JBDM = "j1" };
            middle.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = "xxlbdm", ParamType = (int)ModelParamType.分表规则参数列 });
            item.IntermediateResultsList.Add(middle);
            manager.ModelFormulaItemCollection.Add(item);
            string msg;
            Assert.True(manager.CompileAllFormulaToDll(out msg, new Dictionary<string, string>(CheckValues) { { "xxlbdm", "\"211\"" } }), msg);

            var table = new DataTable("j1");
            table.Columns.Add("zxxcfxxlb", typeof(short));
            table.Rows.Add((short)211);
            var data = new DataSet();
            data.Tables.Add(table);

            var validate = new JTableValidate();
            Assert.False(validate.Validate(data, new JTableSetting { DWDM = "3401000001", DQDM = "340100", XXLBDM = 211 }, 2));
            Assert.Equal("[211]", validate.GetModelValidtipList()[0].Fresult);
        }

        [Fact]
        public void SchoolWithoutTablesKeepsNoTipOfTheSchoolCheckedBefore()
        {
            // The central check runs one JTableValidate over unit after unit; a unit without rows
            // comes as a data set without tables.
            ModelFormulaItem item = Formula("4", "dwdm==\"1\"");
            item.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = "dwdm", ParamType = (int)ModelParamType.分表规则参数列 });
            manager.ModelFormulaItemCollection.Add(item);
            string msg;
            Assert.True(manager.CompileAllFormulaToDll(out msg, CheckValues), msg);

            var table = new DataTable("j1");
            table.Columns.Add("zxxcfxxlb", typeof(short));
            table.Rows.Add((short)211);
            var data = new DataSet();
            data.Tables.Add(table);

            var validate = new JTableValidate();
            Assert.False(validate.Validate(data, new JTableSetting { DWDM = "3401000001", DQDM = "340100", XXLBDM = 211 }, 1));
            Assert.True(validate.Validate(new DataSet(), new JTableSetting { DWDM = "3401000002", DQDM = "340100", XXLBDM = 211 }, 1));
            Assert.Empty(validate.GetModelValidtipList());
        }

        // A generated method (039) takes its cells in the order of its parameters, which carry the
        // cells' names as the actions pass a formula's ParamNames: each is given its cell's value.
        private static string RunGenerated(string method, Dictionary<string, object> cells)
        {
            var mi = typeof(global::IxvoLia.Run.FormulaCSRun).GetMethod(method);
            return (string)mi.Invoke(new global::IxvoLia.Run.FormulaCSRun(), Array.ConvertAll(mi.GetParameters(), p => cells[p.Name]));
        }

        [Fact]
        public void GeneratedLimitCheckComparesRow96WithRow79()
        {
            // j2_3f row 96 may not pass row 79, 17 rows up as for rows 95 (78) and 97 (80).
            var cells = new Dictionary<string, object> { { "j2_3f_96_all", 50d }, { "j2_3f_78_all", 40d }, { "j2_3f_79_all", 60d } };
            Assert.Equal("True", RunGenerated("Formula851", cells));
        }

        [Fact]
        public void GeneratedColumn06CheckIsGatedByRow02()
        {
            // As in columns 03 to 05: where row 02 is not zero, j2_3 row 87 must be positive.
            var cells = new Dictionary<string, object> { { "lsgxdm", "14" }, { "j2_3_01_06", 5d }, { "j2_3_02_06", 0d }, { "j2_3_87_06", 0d } };
            Assert.Equal("", RunGenerated("Formula958", cells));
            cells["j2_3_01_06"] = 0d;
            cells["j2_3_02_06"] = 5d;
            Assert.Equal("False", RunGenerated("Formula958", cells));
        }
    }
}
