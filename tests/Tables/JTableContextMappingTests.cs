using System;
using System.IO;
using Beldevo.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Xunit;

namespace AnnualReport.Tests.Tables
{
    /// <summary>
    /// A form's cells and the model fields they stand for, as JTableView.Load sets them up: the
    /// year's ssxmlmapping.xml names the forms, each form's mapping file pairs a cell position with
    /// a data column, and JTableContext keeps per form the mapping, the empty data row and the
    /// template, and per data cell the rules that read it. The files are written under the program
    /// folder (JTable/&lt;year&gt;/) for a year no other test uses, and removed again.
    /// </summary>
    [Collection("JTableContext")]
    public class JTableContextMappingTests : IDisposable
    {
        private const int Year = 9917;
        private readonly string folder = ReporterConfigratrue.GetReprotXMLFolder(Year);

        public JTableContextMappingTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(ReporterConfigratrue.GetReprotXMLPath(Year),
@"<root><reporters>
  <reporter sign=""XXLB"" zxxcf=""auto"">
    <items><item sign=""j1"" name=""基表一"" name2=""j1"" datatablename=""j1"" /></items>
    <copies><copy from-table=""j1"" from-cell=""j1_a"" to-table=""j1"" to-cell=""j1_c"" /></copies>
    <calculates>
      <calculate value-to-table=""j1"" value-to-cell=""j1_c"">
        <rule><parameters><parameter table=""j1"" cell=""j1_a"" /><parameter table=""j1"" cell=""j1_b"" /></parameters>
          <formula>j1.j1_a+j1.j1_b</formula></rule>
      </calculate>
    </calculates>
  </reporter>
</reporters></root>");
            File.WriteAllText(Path.Combine(folder, "j1.xml"),
@"<root sign=""j1"" name=""基表一"" datatablename=""j1"">
  <temppath>j1.xlsx</temppath>
  <items>
    <item><sign>a</sign><dbname>j1_a</dbname><orgpos>1,1</orgpos><excelpos>4,2</excelpos><rw>readwrite</rw><dbtype>bigint</dbtype></item>
    <item><sign>b</sign><dbname>j1_b</dbname><orgpos>2,1</orgpos><excelpos>5,2</excelpos><rw>readwrite</rw><dbtype>bigint</dbtype></item>
    <item><sign>c</sign><dbname>j1_c</dbname><orgpos>3,1</orgpos><excelpos>6,2</excelpos><rw>readonly</rw><dbtype>bigint</dbtype></item>
    <item><sign>t</sign><dbname>j1_title</dbname><excelpos>1,0</excelpos><rw>disable</rw><dbtype>varchar(20)</dbtype></item>
  </items>
</root>");
            File.WriteAllBytes(Path.Combine(folder, "j1.xlsx"), new byte[] { 1, 2, 3 });
        }

        public void Dispose()
        {
            JTableContext.Instance.Reset();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ReporterSettingMapsEachFormsCellsToItsDataColumnsAndBack()
        {
            JTableContext context = JTableContext.Instance;
            context.Reset();
            context.Year = Year;
            ModelReporterConfig config = ReporterConfigratrue.ReadReport(context.JTableReprotXMLPath());
            ModelReporter reporter = config.Reporters.Find(item => item.Sign == Reporters.XXLB);
            Assert.NotNull(reporter);

            context.ReporterSetting = reporter;

            // The form's empty data row: the record id and one column per data field, none for the
            // disabled title cell.
            var cached = context.TempFile["j1"];
            var columns = new System.Collections.Generic.List<string>();
            foreach (System.Data.DataColumn column in cached.Key2.Columns)
            {
                columns.Add(column.ColumnName);
            }
            Assert.Equal(new[] { "RecordID", "j1_a", "j1_b", "j1_c" }, columns);
            Assert.Equal(typeof(long), cached.Key2.Columns["j1_a"].DataType);
            Assert.Equal(new byte[] { 1, 2, 3 }, cached.Key3);

            // Field to cell and cell to field, as JTable keeps them in ModelMappingCell pairs.
            ModelJTableMappingItem field = cached.Key1.Items.Find(item => item.DataColumnName == "j1_b");
            var cell = new ModelMappingCell<int[]>(field, field.ExcelPosition);
            Assert.Equal(new[] { 5, 2 }, cell.TResult);
            Assert.True(cell.Item.IsDataCell);
            ModelJTableMappingItem back = cached.Key1.Items.Find(item => item.ExcelPosition != null && item.ExcelPosition[0] == 6 && item.ExcelPosition[1] == 2);
            Assert.Equal("j1_c", back.DataColumnName);
            Assert.False(cached.Key1.Items.Find(item => item.DataColumnName == "j1_title").IsDataCell);

            // The rules that read a cell: j1_a feeds the copy (1) and the calculation (2), j1_b only the calculation.
            Assert.Equal("12", context.JTableCellMonitorDic["j1"]["j1_a"]);
            Assert.Equal("2", context.JTableCellMonitorDic["j1"]["j1_b"]);
            Assert.False(context.JTableCellMonitorDic["j1"].ContainsKey("j1_c"));
        }

        [Fact]
        public void DataTableTakesUppercaseTypesAndMakesOtherTypesString()
        {
            var mapping = new ModelJTableMapping { DataTableName = "j1", Items = new System.Collections.Generic.List<ModelJTableMappingItem>
            {
                new ModelJTableMappingItem { DataColumnName = "j1_a", DataOption = ReadWriteOptions.ReadWrite, DBType = "BIGINT" },
                new ModelJTableMappingItem { DataColumnName = "j1_b", DataOption = ReadWriteOptions.ReadWrite, DBType = "VARCHAR(50)" },
                new ModelJTableMappingItem { DataColumnName = "j1_c", DataOption = ReadWriteOptions.ReadWrite, DBType = "decimal" },
            } };

            System.Data.DataTable table = ReporterConfigratrue.MappingToDatatable(mapping);

            Assert.Equal(typeof(long), table.Columns["j1_a"].DataType);
            Assert.Equal(typeof(string), table.Columns["j1_b"].DataType);
            Assert.Equal(typeof(string), table.Columns["j1_c"].DataType);
        }
    }
}
