extern alias ixvolia;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Beldevo.Year_2017_Rep.FormulaService.FormulaService;
using GemBox.Spreadsheet;
using IxvoLia.DataAccess;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using IxvoLia.Model.Enums;
using AnnualReport.Tests.Year2017DA;
using ixvolia::Beldevo.Model;
using ixvolia::IxvoLia.Formula.Service;
using ixvolia::IxvoLia.Formula.ValidTipService;
using AnnualReport.Tests.IxvoLiaDataAccess;
using Xunit;

namespace AnnualReport.Tests.Year2017Views
{
    /// <summary>
    /// The check (jbjy) of the 2017 views: 032's formula services (the formulas the check screen
    /// lets run, the temporary check, the check with last year's tables saving its tips in 028's
    /// validtip table on MariaDB) and 004's batch and single-unit checks on a 2017 account set
    /// made by the test. The formula queue, the compiled formulas, the temporary
    /// tips and 028's data layer are process-wide: these tests run in the non-parallel "IxvoLia
    /// data layer" collection, after the others.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class CheckTests : IDisposable
    {
        private static readonly string SettingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable", "2016", "setting.xlsx");

        private static readonly Dictionary<string, string> CheckValues = new Dictionary<string, string>
        {
            { "j1_01_01", "1" }, { "j1sn_01_01", "1" }, { "dwdm", "\"1712sdddd34567hddhdddsdsdsd\"" }
        };

        private readonly JTableFormulaManager manager = new JTableFormulaManager();
        private readonly JTableSetting Unit = new JTableSetting { DWDM = "3201000001", DQDM = "320100", XXLBDM = 211 };

        /// <summary>
        /// The 2017 formulas: "1" j_01 at least 5.00 (fails on 3.00), "2" at least 1.00 (passes),
        /// "3" not below last year's j_01 (table j1_sn); "4" and "5" the same as "1" and "3" on
        /// j2_1 (last year's: j2_1sn, as setting.xlsx pairs them).
        /// </summary>
        public CheckTests()
        {
            // The score columns and last year's tables are read from jtable/2016/setting.xlsx.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingFile));
            var ef = new ExcelFile();
            var sheet = ef.Worksheets.Add("setting");
            string[] header = { "table2014", "table2015", "table2016", "name", "column2014", "column2015", "column2016", "tooltip", "position", "notfen" };
            for (int i = 0; i < header.Length; i++) sheet.Cells[0, i].Value = header[i];
            sheet.Cells[1, 1].Value = "j2_1sn"; sheet.Cells[1, 2].Value = "j2_1"; sheet.Cells[1, 6].Value = "j_09"; sheet.Cells[1, 9].Value = "1";
            ef.Save(SettingFile);

            manager.ClearDate();
            manager.ModelFormulaItemCollection.Add(Formula("1", "j1_01_01>=5", "j1", "j1_01_01"));
            manager.ModelFormulaItemCollection.Add(Formula("2", "j1_01_01>=1", "j1", "j1_01_01"));
            manager.ModelFormulaItemCollection.Add(Formula("3", "j1_01_01>=j1sn_01_01", "j1", "j1_01_01", "j1_sn", "j1sn_01_01"));
            manager.ModelFormulaItemCollection.Add(Formula("4", "j1_01_01>=5", "j2_1", "j1_01_01"));
            manager.ModelFormulaItemCollection.Add(Formula("5", "j1_01_01>=j1sn_01_01", "j2_1", "j1_01_01", "j2_1sn", "j1sn_01_01"));
            string msg;
            Assert.True(manager.CompileAllFormulaToDll(out msg, CheckValues), msg);
            JTableFormulaQueue.Instance.jTableValidateDicClear();
        }

        public void Dispose()
        {
            manager.ClearDate();
            JTableFormulaQueue.Instance.jTableValidateDicClear();
            FormulaCSRunManager.Instance.UnLoad();
            ValidateTempCheckDatas.Instance.ModelModelValidtipList.Clear();
            foreach (string file in new[] { JTableFormulaQueue.Instance.CsFilename, JTableFormulaQueue.Instance.DllFilename, SettingFile })
            {
                if (File.Exists(file)) File.Delete(file);
            }
        }

        // A formula as the formula editor saves it: its cells (table, column j_01) and the tables it reads.
        private static ModelFormulaItem Formula(string id, string formula, params string[] tableCells)
        {
            var item = new ModelFormulaItem(2, 2, 1) { FormulaID = id, Formula = formula, RunType = 1, DbTableName = tableCells[0], JBDM = tableCells[0] };
            for (int i = 0; i < tableCells.Length; i += 2)
            {
                if (!item.DbTableNames.Contains(tableCells[i])) item.DbTableNames.Add(tableCells[i]);
                item.ModelParamMapColumnList.Add(new ModelParamMapColumn { ParamName = tableCells[i + 1], DbTableName = tableCells[i], DbColumnName = "j_01", ParamType = 1 });
            }
            return item;
        }

        private static DataTable Table(string name, long j01)
        {
            var table = new DataTable(name);
            table.Columns.Add("zxxcfxxlb", typeof(short));
            table.Columns.Add("j_01", typeof(long));
            table.Rows.Add((short)0, j01);
            return table;
        }

        private static DataSet Tables(params DataTable[] tables)
        {
            var ds = new DataSet();
            foreach (DataTable t in tables) ds.Tables.Add(t);
            return ds;
        }

        /// <summary>
        /// The check screen's formula choice: a formula switched off is neither run nor in the
        /// run-id filter of the tip queries; after the check every formula runs again.
        /// </summary>
        [Fact]
        public void AFormulaSwitchedOffIsNotRunUntilAllRunAgain()
        {
            JTableFormulaQueue.Instance.ModelFormulaItemCollection.First(f => f.FormulaID == "1").CanRun = false;
            Assert.Equal("'2','3','4','5'", JTableFormulaQueue.Instance.GetRunIdS());
            Assert.Equal("", JTableFormulaQueue.Instance.GetRunIdS("j9"));

            var validate = new JTableValidate();
            Assert.True(validate.Validate(Tables(Table("j1", 300)), Unit, 1));
            Assert.Equal(new[] { "2" }, validate.GetModelValidtipList().Select(t => t.FormulaID).ToArray());

            JTableFormulaQueue.Instance.SetAllCanRun();
            Assert.Equal("'1','2','3','4','5'", JTableFormulaQueue.Instance.GetRunIdS());
        }

        /// <summary>
        /// The temporary check (sjsb/jbjy) of a unit's rows keeps only the tips that failed; a
        /// unit without rows adds none (and not the previous unit's again).
        /// </summary>
        [Fact]
        public void TheTemporaryCheckKeepsOnlyFailedTips()
        {
            var validate = new JTableValidate();
            validate.ValidateTempCheck(new Dictionary<string, List<DataRow>> { { "j1", Table("j1", 300).Rows.Cast<DataRow>().ToList() } }, Unit, 1);
            validate.ValidateTempCheck(new Dictionary<string, List<DataRow>> { { "j1", new List<DataRow>() } }, Unit, 1);

            Assert.Equal(new[] { "1" }, ValidateTempCheckDatas.Instance.ModelModelValidtipList.Select(t => t.FormulaID).ToArray());
        }

        /// <summary>
        /// The check with last year's account set: last year's tables join the unit's, the
        /// formulas that read them run, and the failed tip is saved (the check fails).
        /// </summary>
        [Fact]
        public void LastYearsTablesJoinTheCheckAndItsFailedTipsAreSaved()
        {
            string database = "t_y2017views_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE DATABASE " + database);
            try
            {
                ConnectionManager.Instance.ChangeDataBase(database);
                SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
                JTableFormulaQueue.Instance.ModelFormulaItemCollection.First(f => f.FormulaID == "1").CanRun = false;

                var validate = new JTableValidate();
                Assert.False(validate.ValidateAndSaveModelValidtipList(Tables(Table("j1", 300)), Tables(Table("j1_sn", 500)), Unit, 1));

                Assert.Equal(new[] { "2", "3" }, validate.GetModelValidtipList().Select(t => t.FormulaID).OrderBy(s => s).ToArray());
                DataTable saved = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT DWDM, FormulaID FROM validtip", null);
                Assert.Equal(new object[] { "3201000001", "3" }, saved.Rows.Cast<DataRow>().Single().ItemArray);
            }
            finally
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery("DROP DATABASE IF EXISTS " + database);
                ConnectionManager.Instance.Clear();
                SqlHelper.DataBaseHelper = null;
            }
        }

        /// <summary>
        /// The units of a 2017 account set on MariaDB, as the check reads them: two primary
        /// schools with a data state in the original state (1), their base tables (j1_*, j2_*),
        /// j2_1 holding 3.00 (fails "4") and 9.00; 028's data layer (the validation tips) on the
        /// same database.
        /// </summary>
        private static Year2017Database Units()
        {
            var db = new Year2017Database(DataBaseOptions.MySql);
            db.Run(DataLayer.Script("data.sql"));
            foreach (string table in CommenTableName.J1.Concat(CommenTableName.J2))
            {
                db.Run("CREATE TABLE " + table + " (zxxcfxxlb smallint, dwdm varchar(11), gjcf smallint DEFAULT 0, reserved int DEFAULT 0, xxlbdm smallint, " +
                       "cxfldm smallint, lsgxdm smallint, j_01 bigint, j_sl_ncxss bigint, j_sl_nmxss bigint, j_sl_jgs smallint);");
            }
            db.Run("INSERT INTO schoolinfo (SchoolID, XXDM, XXMC, DQDM, XXLBDM, CXFLDM, LSGXDM) VALUES (1, '3201000001', '一小', '320100', 211, 111, 411), (2, '3201000002', '二小', '320100', 211, 111, 411);" +
                   "INSERT INTO jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode) VALUES ('3201000001', 0, '320100', 1, 0, 0), ('3201000002', 0, '320100', 1, 0, 0);" +
                   "INSERT INTO j2_1 (zxxcfxxlb, dwdm, xxlbdm, cxfldm, lsgxdm, j_01) VALUES (0, '3201000001', 211, 111, 411, 300), (0, '3201000002', 211, 111, 411, 900);");
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=" + db.Name + ";");
            return db;
        }

        private static string State(string dwdm)
        {
            DataRow row = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT State, DataValid FROM jtable_data_state WHERE DWDM = '" + dwdm + "'", null).Rows[0];
            return row[0] + "/" + row[1];
        }

        private static void CloseTips()
        {
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
        }

        /// <summary>
        /// The batch check (jbjy, JTableVaildateProcesser) of a region's primary schools: a unit
        /// that fails goes back to state 1 (data invalid) with its tips saved; a passing unit in
        /// the original state is marked checked (2, valid).
        /// </summary>
        [Fact]
        public void TheBatchCheckMarksEachUnitsState()
        {
            using (Units())
            {
                try
                {
                    var processer = new Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater.JTableVaildateProcesser();
                    var done = new System.Threading.ManualResetEventSlim();
                    Exception error = null;
                    processer.RunWorkerCompleted += (s, e) => { error = e.Error; done.Set(); };
                    processer.Start("32", new[] { "j2" });
                    Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                    Assert.Null(error);

                    Assert.False(processer.ValidResult);
                    Assert.Equal("1/0", State("3201000001"));
                    Assert.Equal("2/1", State("3201000002"));
                    DataTable tips = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT DWDM, FormulaID FROM validtip", null);
                    Assert.Equal(new object[] { "3201000001", "4" }, tips.Rows.Cast<DataRow>().Single().ItemArray);
                }
                finally
                {
                    CloseTips();
                }
            }
        }

        /// <summary>
        /// A unit's check (JTableVaildateHelper) with last year's account set chosen: last year's
        /// tables that setting.xlsx pairs with the unit's (setting_jbdbyy) join the check, so a
        /// value below last year's fails it and the unit is marked (1, committed).
        /// </summary>
        [Fact]
        public void AUnitsCheckComparesWithLastYearsAccountSet()
        {
            var compare = Beldevo.Year_2017_Rep.View.jblr.JTableDataCompar2014.Instance;
            using (Year2017Database db = Units())
            {
                string last = db.Name + "_sn";
                db.Run("CREATE DATABASE " + last + "; CREATE TABLE " + last + ".j2_1sn (zxxcfxxlb smallint, dwdm varchar(11), j_01 bigint);" +
                       "INSERT INTO " + last + ".j2_1sn VALUES (0, '3201000002', 1000);" +
                       "UPDATE jtable_data_state SET State = 2, DataValid = 1 WHERE DWDM = '3201000002';");
                try
                {
                    compare.comparSetting = new ModelComparedSetting { LastDataBase = last };
                    Assert.False(Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater.JTableVaildateHelper.Vaildate(new JTableValidate(), "3201000002", "", ""));
                    Assert.Equal("1/0", State("3201000002"));
                    DataTable tips = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT FormulaID FROM validtip", null);
                    Assert.Equal("5", tips.Rows.Cast<DataRow>().Single()[0]);
                }
                finally
                {
                    compare.comparSetting = null;
                    db.Run("DROP DATABASE IF EXISTS " + last);
                    CloseTips();
                }
            }
        }
    }
}
