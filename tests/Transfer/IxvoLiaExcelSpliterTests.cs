/*
 * Splits a year's filled workbook by the IxvoLia splitter from a spliter.xml written under a temp
 * folder named for UserContext's current year. Forty data rows of J301 go into 32-row files on a
 * template whose header row is kept. The test checks the block boundary, the page footer and that
 * a cancelling token handler stops later targets.
 */
using System;
using System.IO;
using System.Linq;
using GemBox.Spreadsheet;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using Xunit;

namespace AnnualReport.Tests.Transfer
{
    /// <summary>
    /// The IxvoLia splitter as the print/export tasks (041 bbdy) call it: spliter.xml read for the year, the item
    /// found by table name, the filled workbook split into one file per block of 32 dynamic rows.
    /// </summary>
    public class IxvoLiaExcelSpliterTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps the test's files apart; Dispose deletes them recursively.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "t_transfer_spliter_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void WorkbookIsSplitIntoTheTargetFilesTheConfigNames()
        {
            int year = UserContext.Instance.CurrentYear;
            string reports = Path.Combine(root, "Reports", year.ToString());
            string output = Path.Combine(root, "out");
            Directory.CreateDirectory(reports);
            Directory.CreateDirectory(output);
            // The static paths take the year in {0}, so ReadReport(year) reads the file written
            // just below.
            ExcelSpliterConfigReader.ConfigXMLPath = Path.Combine(root, "Reports/{0}/spliter.xml");
            ExcelSpliterConfigReader.ConfigXMLFolder = Path.Combine(root, "Reports/{0}/");

            // The first item's names are separated by a full-width comma and found
            // case-insensitively as "j302"; the J401 item has two targets for the cancel case.
            File.WriteAllText(Path.Combine(reports, "spliter.xml"),
                "<root><items><item name=\"J301，J302\" option=\"rowsnotfixed\"><targets>" +
                "<target name=\"body\"><excelpath>J301_body.xlsx</excelpath><datacopies>" +
                "<datacopy option=\"cell\" from-range=\"0,0\" to-range=\"0,0\" />" +
                "<datacopy option=\"rows\" from-range=\"2,0\" to-range=\"2,0\" column-count=\"2\" />" +
                "</datacopies></target></targets></item>" +
                "<item name=\"J401\" option=\"rowsnotfixed\"><targets>" +
                "<target name=\"a\"><excelpath>J301_body.xlsx</excelpath><datacopies><datacopy option=\"rows\" from-range=\"2,0\" to-range=\"2,0\" column-count=\"2\" /></datacopies></target>" +
                "<target name=\"b\"><excelpath>J301_body.xlsx</excelpath><datacopies><datacopy option=\"rows\" from-range=\"2,0\" to-range=\"2,0\" column-count=\"2\" /></datacopies></target>" +
                "</targets></item></items></root>");
            var template = new ExcelFile();
            var ts = template.Worksheets.Add("J301");
            // Row 1 holds the template's header, which the first output file must still show after
            // the copy.
            ts.Cells[1, 0].Value = "学校";
            ts.Cells[1, 1].Value = "人数";
            template.Save(Path.Combine(reports, "J301_body.xlsx"));

            var source = new ExcelFile();
            var ss = source.Worksheets.Add("J301");
            ss.Cells[0, 0].Value = "基础表J301";
            // Rows 2 to 41 hold school0 to school39: 40 rows split as 32 and 8.
            for (int i = 0; i < 40; i++)
            {
                ss.Cells[2 + i, 0].Value = "school" + i;
                ss.Cells[2 + i, 1].Value = (double)i;
            }

            ModelSpliterConfig config = ExcelSpliterConfigReader.ReadReport(year);
            ModelSpliterItem item = config.Items.Find(itor => itor.Names.Contains("j302", StringComparer.OrdinalIgnoreCase));
            // Starting the pages at 1 makes the second file's footer 第2页.
            var items = ExcelSpliter.Split(output, "J301", item, source, 1, new DateTime(2020, 5, 1));

            Assert.Equal(new[] { "J301_body_0", "J301_body_1" }, items.Select(i => i.FileName));
            var first = ExcelFile.Load(items[0].FilePath).Worksheets[0];
            var second = ExcelFile.Load(items[1].FilePath).Worksheets[0];
            Assert.Equal("基础表J301", first.Cells[0, 0].Value);
            Assert.Equal("学校", first.Cells[1, 0].Value);
            // The first block ends at row 33 with school31 (rows 2 to 33 are 32 rows), and row 34
            // stays empty.
            Assert.Equal("school31", first.Cells[33, 0].Value);
            Assert.Null(first.Cells[34, 0].Value);
            Assert.Equal("school32", second.Cells[2, 0].Value);
            Assert.Equal(39.0, Convert.ToDouble(second.Cells[9, 1].Value));
            // The second block holds 8 rows, school32 to school39, in rows 2 to 9, so row 9 holds
            // the value 39 and is the last used row.
            Assert.Equal(9, second.GetUsedCellRange(true).LastRowIndex);
            Assert.Contains("第2页", second.HeadersFooters.DefaultPage.Footer.RightSection.Content);

            // Cancel from the caller's token handler ends the split: no later block and no later target.
            ModelSpliterItem two = config.Items.Find(itor => itor.Names.Contains("J401", StringComparer.OrdinalIgnoreCase));
            // The handler cancels at once, yet target a's first file is already written, and
            // target b is never reached.
            var cancelled = ExcelSpliter.Split(output, "J401", two, source, -1, null, t => t.Cancel = true);
            Assert.Equal(new[] { "J401_a_0" }, cancelled.Select(i => i.FileName));
        }
    }
}
