/*
 * Splits a filled workbook into per-target Excel files driven by a spliter.xml written under a
 * temp root. The config reader's static paths are pointed there first, because ReadReport formats
 * the year into them. The test then splits 35 rows of J101 into paged files and J201 into one
 * fixed file, and checks their cells and footers. A last split, whose token handler cancels, shows
 * that cancelling stops further output.
 */
using System;
using System.IO;
using System.Linq;
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using GemBox.Spreadsheet;
using Xunit;

namespace AnnualReport.Tests.Transfer
{
    /// <summary>
    /// The 2015 splitter as the Module2015 print tasks call it: Reports/2015/spliter.xml, the item found by table
    /// name, 30 dynamic rows a file, a fixed-rows item giving one file.
    /// </summary>
    public class BeldevoExcelSpliterTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps parallel runs from sharing a folder; Dispose removes
        /// the whole tree.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "t_transfer_spliter15_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void WorkbookIsSplitIntoTheTargetFilesTheConfigNames()
        {
            string reports = Path.Combine(root, "Reports", "2015");
            Directory.CreateDirectory(reports);
            // These paths are static and process-wide; the {0} is filled with the year passed to
            // ReadReport, so 2015 reads root/Reports/2015/spliter.xml.
            ExcelSpliterConfigReader.ConfigXMLPath = Path.Combine(root, "Reports/{0}/spliter.xml");
            ExcelSpliterConfigReader.ConfigXMLFolder = Path.Combine(root, "Reports/{0}/");
            // Three items: a paged one found under J102 from the space-separated name, a fixed one
            // copying a 2-by-2 range, and one with two targets for the cancel case.
            File.WriteAllText(Path.Combine(reports, "spliter.xml"),
                "<root><items>" +
                "<item name=\"J101 J102\" option=\"rowsnotfixed\"><targets><target name=\"body\"><excelpath>body.xlsx</excelpath><datacopies>" +
                "<datacopy option=\"cell\" from-range=\"0,0\" to-range=\"0,0\" />" +
                "<datacopy option=\"rows\" from-range=\"2,0\" to-range=\"2,0\" column-count=\"2\" merge=\"no\" />" +
                "</datacopies></target></targets></item>" +
                "<item name=\"J201\" option=\"rowsfixed\"><targets><target name=\"head\"><excelpath>head.xlsx</excelpath><datacopies>" +
                "<datacopy option=\"range\" from-range=\"2,0\" to-range=\"1,1\" row-count=\"2\" column-count=\"2\" />" +
                "</datacopies></target></targets></item>" +
                "<item name=\"J301\" option=\"rowsnotfixed\"><targets>" +
                "<target name=\"a\"><excelpath>body.xlsx</excelpath><datacopies><datacopy option=\"rows\" from-range=\"2,0\" to-range=\"2,0\" column-count=\"2\" merge=\"no\" /></datacopies></target>" +
                "<target name=\"b\"><excelpath>body.xlsx</excelpath><datacopies><datacopy option=\"rows\" from-range=\"2,0\" to-range=\"2,0\" column-count=\"2\" merge=\"no\" /></datacopies></target>" +
                "</targets></item>" +
                "</items></root>");
            foreach (var name in new[] { "body.xlsx", "head.xlsx" })
            {
                var template = new ExcelFile();
                // The centre footer marks the template, so the assertions can show it does not
                // reach the split output.
                template.Worksheets.Add("J1").HeadersFooters.DefaultPage.Footer.CenterSection.Content = "模板";
                template.Save(Path.Combine(reports, name));
            }
            var source = new ExcelFile();
            var ss = source.Worksheets.Add("J101");
            ss.Cells[0, 0].Value = "基础表J101";
            // Data starts at row 2, the rows datacopy's from-range; 35 rows at 30 a file need two
            // files.
            for (int i = 0; i < 35; i++)
            {
                ss.Cells[2 + i, 0].Value = "school" + i;
                ss.Cells[2 + i, 1].Value = (double)i;
            }

            ModelSpliterConfig config = ExcelSpliterConfigReader.ReadReport(2015);
            // The last argument sets the first file's page number, as the footer assertion shows:
            // 3 here gives 第4页 on the second file.
            var paged = ExcelSpliter.Split(root, "J101", config.Items.Find(i => i.Names.Contains("J102")), source, 3);
            var fixedItems = ExcelSpliter.Split(root, "J201", config.Items.Find(i => i.Names.Contains("J201")), source);

            Assert.Equal(new[] { "J101_body_0", "J101_body_1" }, paged.Select(i => i.FileName));
            var second = ExcelFile.Load(paged[1].FilePath).Worksheets[0];
            Assert.Equal("基础表J101", second.Cells[0, 0].Value);
            Assert.Equal("school30", second.Cells[2, 0].Value);
            // The second file holds school30 to school34 in rows 2 to 6, so its last used row is
            // 6.
            Assert.Equal(6, second.GetUsedCellRange(true).LastRowIndex);
            Assert.Contains("第4页", second.HeadersFooters.DefaultPage.Footer.RightSection.Content);
            Assert.Equal(string.Empty, second.HeadersFooters.DefaultPage.Footer.CenterSection.Content);
            // The range copy reads source rows 2-3, columns 0-1, into the target from row 1,
            // column 1, so head[2,1] is source[3,0], "school1", and head[2,2] is 1.
            var head = ExcelFile.Load(Assert.Single(fixedItems).FilePath).Worksheets[0];
            Assert.Equal("school1", head.Cells[2, 1].Value);
            Assert.Equal(1.0, Convert.ToDouble(head.Cells[2, 2].Value));

            // Cancel from the caller's token handler ends the split: no later page and no later target.
            var cancelled = ExcelSpliter.Split(root, "J301", config.Items.Find(i => i.Names.Contains("J301")), source, -1, null, t => t.Cancel = true);
            // Only target a's first file exists: the cancel is seen after it is written.
            Assert.Equal(new[] { "J301_a_0" }, cancelled.Select(i => i.FileName));
        }
    }
}
