using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Beldevo.Year_2017_Rep.View.bbdy;
using Beldevo.Year_2017_Rep.View.bbdy.ExportExcel;
using GemBox.Spreadsheet;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Unity;
using Xunit;

namespace AnnualReport.Tests.Year2017Views
{
    /// <summary>
    /// The base-table print/export of the 2017 views (bbdy ExportExcelJB) splits each unit's
    /// filled workbook into the files the year's spliter.xml names. The splitter's config paths
    /// are process-wide, as in tests/Transfer: run after the parallel tests.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class ExportTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "t_y2017views_export_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        /// <summary>
        /// Two units of one table split into one folder: each unit's files carry its code, so
        /// neither overwrites the other; the items keep the table's sign as their name.
        /// </summary>
        [Fact]
        public void EachUnitsPrintIsSplitIntoItsOwnFiles()
        {
            int year = UserContext.Instance.CurrentYear;
            string reports = Path.Combine(root, "Reports", year.ToString());
            Directory.CreateDirectory(reports);
            ExcelSpliterConfigReader.ConfigXMLPath = Path.Combine(root, "Reports/{0}/spliter.xml");
            ExcelSpliterConfigReader.ConfigXMLFolder = Path.Combine(root, "Reports/{0}/");
            File.WriteAllText(Path.Combine(reports, "spliter.xml"),
                "<root><items><item name=\"J301\" option=\"rowsnotfixed\"><targets><target name=\"body\"><excelpath>J301_body.xlsx</excelpath><datacopies>" +
                "<datacopy option=\"rows\" from-range=\"1,0\" to-range=\"1,0\" column-count=\"2\" /></datacopies></target></targets></item></items></root>");
            var template = new ExcelFile();
            template.Worksheets.Add("J301").Cells[0, 0].Value = "学校";
            template.Save(Path.Combine(reports, "J301_body.xlsx"));
            ModelSpliterItem item = ExcelSpliterConfigReader.ReadReport(year).Items.Single();

            foreach (string dwdm in new[] { "3201000001", "3201000002" })
            {
                var unit = new ExcelFile();
                unit.Worksheets.Add("J301").Cells[1, 0].Value = dwdm;
                var items = ExcelSpliter.SplitJBPrint(dwdm, root, "J301", item, unit);
                Assert.Equal("J301", items.Single().Name);
            }

            string[] files = Directory.GetFiles(root, year + "_J301_*.xlsx").OrderBy(f => f).ToArray();
            Assert.Equal(2, files.Length);
            Assert.Equal("3201000001", ExcelFile.Load(files[0]).Worksheets[0].Cells[1, 0].Value);
            Assert.Equal("3201000002", ExcelFile.Load(files[1]).Worksheets[0].Cells[1, 0].Value);
        }

        /// <summary>
        /// 预览/打印 of two units' table that spliter.xml does not split (ExportExcelJB.PrintUnits, run on the
        /// units' filled workbooks): each unit's table is saved in its own file.
        /// </summary>
        [Fact]
        public void EachUnitsWholeTableIsPrintedToItsOwnFile()
        {
            ExportExcelBase.SpliterConfig = new ModelSpliterConfig { Items = new List<ModelSpliterItem>() };
            try
            {
                var units = new Dictionary<string, List<GenericKV<string, ExcelFile, string>>>();
                foreach (string dwdm in new[] { "3201000001", "3201000002" })
                {
                    var unit = new ExcelFile();
                    unit.Worksheets.Add("j2_1").Cells[1, 0].Value = dwdm;
                    units.Add(dwdm, new List<GenericKV<string, ExcelFile, string>> { new GenericKV<string, ExcelFile, string> { Key1 = "j2_1", Key2 = unit, Key3 = "j2_1" } });
                }
                Directory.CreateDirectory(root);

                var printed = ExportExcelJB.PrintUnits(false, root, new List<PrintItem<string>> { new PrintItem<string> { TResult = "j2_1" } }, units, new List<ExcelAfterSplitItem>(), 1, null, null);

                Assert.Equal(new[] { "3201000001", "3201000002" }, printed.Select(p => ExcelFile.Load(p.FilePath).Worksheets[0].Cells[1, 0].Value));
            }
            finally
            {
                ExportExcelBase.SpliterConfig = null;
            }
        }

        /// <summary>
        /// 预览/打印 of one unit with two tables chosen (ExportExcelJB's per-unit loop takes each table's workbooks,
        /// then PrintUnits): each table is printed to its own file.
        /// </summary>
        [Fact]
        public void AUnitsTwoTablesArePrintedEachToItsOwnFile()
        {
            ExportExcelBase.SpliterConfig = new ModelSpliterConfig { Items = new List<ModelSpliterItem>() };
            try
            {
                var units = new Dictionary<string, List<GenericKV<string, ExcelFile, string>>>();
                foreach (string table in new[] { "j2_1", "j2_2" })
                {
                    var book = new ExcelFile();
                    book.Worksheets.Add(table).Cells[1, 0].Value = table;
                    ExportExcelJB.AddUnitWorkBooks(units, "3201000001", new List<GenericKV<string, ExcelFile, string>> { new GenericKV<string, ExcelFile, string> { Key1 = table, Key2 = book, Key3 = table } });
                }
                Directory.CreateDirectory(root);

                var printed = ExportExcelJB.PrintUnits(false, root, new List<PrintItem<string>> { new PrintItem<string> { TResult = "j2_1" }, new PrintItem<string> { TResult = "j2_2" } }, units, new List<ExcelAfterSplitItem>(), 1, null, null);

                Assert.Equal(new[] { "j2_1", "j2_2" }, printed.Select(p => ExcelFile.Load(p.FilePath).Worksheets[0].Cells[1, 0].Value));
                Assert.Equal(2, Directory.GetFiles(root).Length);
            }
            finally
            {
                ExportExcelBase.SpliterConfig = null;
            }
        }
    }
}
