// Stand-in for the DevExpress grid's Excel export (stubs/, see README): writes the shown columns (headers
// in the first row) and the shown rows of a TableView to .xls or .xlsx through NPOI: each cell's value
// (numbers as numbers) with TextExportMode.Value, its display text with TextExportMode.Text.
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraPrinting;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.Xpf.Grid
{
    internal static class ExcelExport
    {
        public static void Write(TableView view, Stream stream, bool xlsx, XlsExportOptionsBase options)
        {
            GridControl grid = view.Grid;
            IWorkbook book = xlsx ? new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet");
            sheet.DisplayGridlines = options.ShowGridLines;

            List<GridColumn> columns = grid == null ? new List<GridColumn>() : grid.GetShownColumns();
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++)
                header.CreateCell(c).SetCellValue(Convert.ToString(columns[c].Header ?? columns[c].FieldName));

            int rows = grid == null ? 0 : grid.VisibleRowCount;
            for (int r = 0; r < rows; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    ICell cell = row.CreateCell(c);
                    object value = grid.GetCellValue(r, columns[c]);
                    if (options.TextExportMode == TextExportMode.Value && IsNumber(value))
                        cell.SetCellValue(Convert.ToDouble(value));
                    else
                        cell.SetCellValue(grid.GetCellDisplayText(r, columns[c]));
                }
            }
            book.Write(stream, true);
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value == null ? null : value.GetType()))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
