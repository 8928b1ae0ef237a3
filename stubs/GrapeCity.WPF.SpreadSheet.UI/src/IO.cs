// Stand-in for GrapeCity Spread for WPF: OpenExcel/SaveExcel of a workbook, handing on to NPOI (XLS and XLSX).
// Values, formulas, spans, row heights, column widths, hidden rows/columns and row outline groups are read and
// written; cell styles are not. OpenXml (Spread's own SSXML layout) is not read by the stand-in.
using System;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using XCellType = NPOI.SS.UserModel.CellType;

namespace GrapeCity.Windows.SpreadSheet.Data
{
    internal static class ExcelIO
    {
        // Excel keeps column widths in 1/256 of a character and row heights in points; the sheet keeps pixels.
        private const double PixelsPerChar = 7.0;
        private const double PixelsPerPoint = 96.0 / 72.0;

        public static void Open(Workbook book, Stream stream)
        {
            IWorkbook wb = WorkbookFactory.Create(stream);
            book.Reset();
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet xs = wb.GetSheetAt(i);
                int rows = xs.LastRowNum + 1, columns = 0;
                for (int r = 0; r <= xs.LastRowNum; r++)
                {
                    IRow row = xs.GetRow(r);
                    if (row != null && row.LastCellNum > columns) columns = row.LastCellNum;
                }
                Worksheet sheet = new Worksheet(xs.SheetName, rows, columns);
                book.Sheets.Add(sheet);
                sheet.DefaultRowHeight = xs.DefaultRowHeightInPoints * PixelsPerPoint;
                sheet.DefaultColumnWidth = xs.DefaultColumnWidth * PixelsPerChar;
                for (int c = 0; c < columns; c++)
                {
                    sheet.Columns[c].Width = xs.GetColumnWidth(c) / 256.0 * PixelsPerChar;
                    if (xs.IsColumnHidden(c)) sheet.Columns[c].IsVisible = false;
                }
                int groupStart = -1;
                for (int r = 0; r < rows; r++)
                {
                    IRow row = xs.GetRow(r);
                    bool grouped = row != null && row.OutlineLevel > 0;
                    if (grouped && groupStart < 0) groupStart = r;
                    if (!grouped && groupStart >= 0) { sheet.RowRangeGroup.Group(groupStart, r - groupStart); groupStart = -1; }
                    if (row == null) continue;
                    if (row.Height >= 0) sheet.Rows[r].Height = row.HeightInPoints * PixelsPerPoint;
                    if (row.ZeroHeight) sheet.Rows[r].IsVisible = false;
                    foreach (ICell xc in row.Cells)
                    {
                        CellData d = sheet.GetData(r, xc.ColumnIndex, true);
                        XCellType type = xc.CellType;
                        if (type == XCellType.Formula)
                        {
                            // The formula is kept only as text and never evaluated here, so the
                            // value stays the result cached in the file; Spread computes formulas
                            // itself.
                            d.Formula = xc.CellFormula;
                            type = xc.CachedFormulaResultType;
                        }
                        switch (type)
                        {
                            case XCellType.Numeric: d.Value = DateUtil.IsCellDateFormatted(xc) ? (object)xc.DateCellValue : xc.NumericCellValue; break;
                            case XCellType.String: d.Value = xc.StringCellValue; break;
                            case XCellType.Boolean: d.Value = xc.BooleanCellValue; break;
                        }
                        d.Locked = xc.CellStyle.IsLocked;
                    }
                }
                if (groupStart >= 0) sheet.RowRangeGroup.Group(groupStart, rows - groupStart);
                foreach (CellRangeAddress m in xs.MergedRegions)
                    sheet.AddSpanCell(m.FirstRow, m.FirstColumn, m.LastRow - m.FirstRow + 1, m.LastColumn - m.FirstColumn + 1);
                sheet.Protect = xs.Protect;
            }
            book.ActiveSheetIndex = wb.NumberOfSheets > 0 ? wb.ActiveSheetIndex : -1;
        }

        public static void Save(Workbook book, Stream stream, ExcelFileFormat format, ExcelSaveFlags flags)
        {
            IWorkbook wb = format == ExcelFileFormat.XLSX ? new XSSFWorkbook() : new HSSFWorkbook();
            foreach (Worksheet sheet in book.Sheets)
            {
                ISheet xs = wb.CreateSheet(sheet.Name);
                // Hidden rows/columns left out of the file close up, so each kept index maps to a new one.
                int[] rowMap = Map(sheet.RowCount, r => (flags & ExcelSaveFlags.IgnoreHiddenRows) == 0 || sheet.Rows[r].IsVisible);
                int[] colMap = Map(sheet.ColumnCount, c => (flags & ExcelSaveFlags.IgnoreHiddenColumns) == 0 || sheet.Columns[c].IsVisible);
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    if (colMap[c] < 0) continue;
                    xs.SetColumnWidth(colMap[c], (int)Math.Min(255 * 256, sheet.Columns[c].Width / PixelsPerChar * 256));
                    if (!sheet.Columns[c].IsVisible) xs.SetColumnHidden(colMap[c], true);
                }
                for (int r = 0; r < sheet.RowCount; r++)
                {
                    if (rowMap[r] < 0) continue;
                    IRow row = xs.CreateRow(rowMap[r]);
                    row.HeightInPoints = (float)(sheet.Rows[r].Height / PixelsPerPoint);
                    if (!sheet.Rows[r].IsVisible) row.ZeroHeight = true;
                }
                foreach (var kv in sheet.CellStore)
                {
                    int r = (int)(kv.Key >> 32), c = (int)(kv.Key & 0xffffffff);
                    if (r >= sheet.RowCount || c >= sheet.ColumnCount || rowMap[r] < 0 || colMap[c] < 0) continue;
                    CellData d = kv.Value;
                    if (d.Value == null && d.Formula == null) continue;
                    ICell xc = (xs.GetRow(rowMap[r]) ?? xs.CreateRow(rowMap[r])).CreateCell(colMap[c]);
                    if (d.Formula != null && (flags & ExcelSaveFlags.NoFormulas) == 0)
                    {
                        xc.SetCellFormula(d.Formula.TrimStart('='));
                        continue;
                    }
                    object v = d.Value;
                    if (v is bool) xc.SetCellValue((bool)v);
                    else if (v is DateTime) xc.SetCellValue((DateTime)v);
                    else if (v is string) xc.SetCellValue((string)v);
                    else if (v is IConvertible && !(v is char)) xc.SetCellValue(Convert.ToDouble(v));
                    else xc.SetCellValue(Convert.ToString(v));
                }
                foreach (CellRange s in sheet.SpanModel.Ranges)
                {
                    if (s.RowCount * s.ColumnCount <= 1 || rowMap[s.Row] < 0 || colMap[s.Column] < 0) continue;
                    int lastRow = LastKept(rowMap, s.Row, s.RowCount), lastCol = LastKept(colMap, s.Column, s.ColumnCount);
                    if (lastRow > rowMap[s.Row] || lastCol > colMap[s.Column])
                        xs.AddMergedRegion(new CellRangeAddress(rowMap[s.Row], lastRow, colMap[s.Column], lastCol));
                }
            }
            if (book.Sheets.Count == 0) wb.CreateSheet("Sheet1");
            else if (book.ActiveSheetIndex >= 0) wb.SetActiveSheet(book.ActiveSheetIndex);
            wb.Write(stream, true);
        }

        private static int[] Map(int count, Func<int, bool> kept)
        {
            int[] map = new int[count];
            int next = 0;
            for (int i = 0; i < count; i++) map[i] = kept(i) ? next++ : -1;
            return map;
        }

        private static int LastKept(int[] map, int first, int count)
        {
            int last = map[first];
            for (int i = first; i < first + count && i < map.Length; i++) if (map[i] >= 0) last = map[i];
            return last;
        }
    }

    internal static class XmlIO
    {
        public static void Open(Workbook book, Stream stream)
        {
            throw new NotSupportedException("The GrapeCity Spread stand-in does not read Spread's own XML (SSXML) layout; open the template as an Excel file.");
        }
    }
}
