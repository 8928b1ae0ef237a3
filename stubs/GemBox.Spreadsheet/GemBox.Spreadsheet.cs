// Stand-in for GemBox.Spreadsheet: only the members that 040 (IxvoLia.Unity, GemBoxExcelHelper) calls.
// A placeholder for the build: the full stand-in at this path takes its place; until then the file work throws.
using System;
using System.Collections.Generic;
using System.Data;

namespace GemBox.Spreadsheet
{
    public static class SpreadsheetInfo
    {
        public static void SetLicense(string serialKey) { }
    }

    public enum ColumnTypeResolution { AutoPreferStringCurrentCulture }

    public class SaveOptions
    {
        public static SaveOptions XlsxDefault { get { return new SaveOptions(); } }
        public static SaveOptions XlsDefault { get { return new SaveOptions(); } }
    }

    public class InsertDataTableOptions
    {
        public InsertDataTableOptions(int startRow, int startColumn) { }
        public bool ColumnHeaders { get; set; }
    }

    public class CreateDataTableOptions
    {
        public bool ColumnHeaders { get; set; }
        public int StartRow { get; set; }
        public int NumberOfRows { get; set; }
        public int NumberOfColumns { get; set; }
        public ColumnTypeResolution Resolution { get; set; }
    }

    public class ExcelFont
    {
        public const int BoldWeight = 700;
        public int Weight { get; set; }
    }

    public class CellStyle
    {
        public ExcelFont Font { get; set; }
    }

    public class ExcelRow
    {
        public CellStyle Style { get; set; }
    }

    public class ExcelColumn
    {
        public void AutoFit(double scaling, ExcelRow firstRow, ExcelRow lastRow) { throw new NotSupportedException(); }
    }

    public class ExcelRowCollection
    {
        public ExcelRow this[int index] { get { throw new NotSupportedException(); } }
        public int Count { get { throw new NotSupportedException(); } }
    }

    public class ExcelColumnCollection
    {
        public ExcelColumn this[int index] { get { throw new NotSupportedException(); } }
    }

    public class ExcelWorksheet
    {
        public ExcelRowCollection Rows { get { throw new NotSupportedException(); } }
        public ExcelColumnCollection Columns { get { throw new NotSupportedException(); } }
        public void InsertDataTable(DataTable dataTable, InsertDataTableOptions options) { throw new NotSupportedException(); }
        public int CalculateMaxUsedColumns() { throw new NotSupportedException(); }
        public DataTable CreateDataTable(CreateDataTableOptions options) { throw new NotSupportedException(); }
    }

    public class ExcelWorksheetCollection
    {
        public ExcelWorksheet Add(string name) { throw new NotSupportedException(); }
        public int Count { get { throw new NotSupportedException(); } }
        public ExcelWorksheet this[int index] { get { throw new NotSupportedException(); } }
        public ExcelWorksheet this[string name] { get { throw new NotSupportedException(); } }
        public bool Contains(string name) { throw new NotSupportedException(); }
    }

    public class ExcelFile
    {
        public ExcelWorksheetCollection Worksheets { get { throw new NotSupportedException(); } }
        public static ExcelFile Load(string path) { throw new NotSupportedException(); }
        public void Save(string path, SaveOptions options) { throw new NotSupportedException(); }
    }
}
