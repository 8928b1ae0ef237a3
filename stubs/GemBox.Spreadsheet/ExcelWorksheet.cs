// Stand-in for GemBox.Spreadsheet's ExcelWorksheet, its data-table options and merged ranges (stubs/, see README):
// cells, rows, columns, merged areas and print settings held in memory, written out by NpoiBridge.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace GemBox.Spreadsheet
{
    public enum ColumnTypeResolution { AutoPreferStringCurrentCulture }

    public class InsertDataTableOptions
    {
        public InsertDataTableOptions(int startRow, int startColumn)
        {
            StartRow = startRow;
            StartColumn = startColumn;
        }
        public int StartRow { get; set; }
        public int StartColumn { get; set; }
        public bool ColumnHeaders { get; set; }
    }

    public class CreateDataTableOptions
    {
        public bool ColumnHeaders { get; set; }
        public int StartRow { get; set; }
        public int StartColumn { get; set; }
        /// <summary>Rows read from StartRow on, the header row included.</summary>
        public int NumberOfRows { get; set; }
        public int NumberOfColumns { get; set; }
        /// <summary>
        /// Never read in this stub: CreateDataTable types its columns by the one rule in its
        /// summary, whatever this holds, whereas GemBox resolves column types by this setting.
        /// </summary>
        public ColumnTypeResolution Resolution { get; set; }
    }

    public class ExcelWorksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        internal readonly List<MergedArea> Merges = new List<MergedArea>();

        internal ExcelWorksheet(ExcelFile parent, string name)
        {
            Parent = parent;
            Name = name;
            Rows = new ExcelRowCollection(this);
            Columns = new ExcelColumnCollection(this);
            PrintOptions = new ExcelPrintOptions();
            ViewOptions = new ExcelViewOptions();
            HeadersFooters = new SheetHeaderFooter();
            Cells = new CellRange(this, 0, 0, MaxRows - 1, MaxColumns - 1);
        }

        public ExcelFile Parent { get; private set; }
        public string Name { get; set; }
        public CellRange Cells { get; private set; }
        public ExcelRowCollection Rows { get; private set; }
        public ExcelColumnCollection Columns { get; private set; }
        public ExcelPrintOptions PrintOptions { get; private set; }
        public ExcelViewOptions ViewOptions { get; private set; }
        public SheetHeaderFooter HeadersFooters { get; private set; }

        /// <summary>Whether any header or footer section of the sheet holds text.</summary>
        public bool HasHeadersFooters { get { return HeadersFooters.HasContent; } }

        /// <summary>
        /// The smallest range holding every allocated cell (with ignoreCellsWithoutValue, every cell
        /// holding a value); null on a sheet with none.
        /// </summary>
        public CellRange GetUsedCellRange(bool ignoreCellsWithoutValue)
        {
            int r1 = int.MaxValue, c1 = int.MaxValue, r2 = -1, c2 = -1;
            for (int r = 0; r < Rows.Count; r++)
            {
                foreach (var cell in Rows[r].AllocatedCellList())
                {
                    if (ignoreCellsWithoutValue && cell.RawValue == null) continue;
                    r1 = Math.Min(r1, r); r2 = Math.Max(r2, r);
                    c1 = Math.Min(c1, cell.ColumnIndex); c2 = Math.Max(c2, cell.ColumnIndex);
                }
            }
            if (r2 < 0) return null;
            return new CellRange(this, r1, c1, r2, c2);
        }

        /// <summary>The number of columns up to the last allocated cell of any row.</summary>
        public int CalculateMaxUsedColumns()
        {
            int max = 0;
            for (int r = 0; r < Rows.Count; r++)
            {
                max = Math.Max(max, Rows[r].AllocatedCount);
            }
            return max;
        }

        public void InsertDataTable(DataTable dataTable, InsertDataTableOptions options)
        {
            int row = options.StartRow;
            if (options.ColumnHeaders)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    Cells[row, options.StartColumn + c].Value = dataTable.Columns[c].ColumnName;
                }
                row++;
            }
            foreach (DataRow dataRow in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    object value = dataRow[c];
                    Cells[row, options.StartColumn + c].Value = value == DBNull.Value ? null : value;
                }
                row++;
            }
        }

        /// <summary>
        /// Reads a block of cells into a table. A column whose values all have one type gets that
        /// type; mixed columns become strings formatted with the current culture; empty cells give DBNull.
        /// </summary>
        public DataTable CreateDataTable(CreateDataTableOptions options)
        {
            var table = new DataTable(Name);
            int firstDataRow = options.StartRow + (options.ColumnHeaders ? 1 : 0);
            int lastRow = options.StartRow + options.NumberOfRows - 1;
            int columnCount = options.NumberOfColumns;
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int c = 0; c < columnCount; c++)
            {
                int col = options.StartColumn + c;
                string name = null;
                if (options.ColumnHeaders)
                {
                    object header = CellValueAt(options.StartRow, col);
                    name = header == null ? null : Convert.ToString(header, CultureInfo.CurrentCulture);
                }
                if (string.IsNullOrEmpty(name)) name = "Column" + (c + 1);
                string unique = name;
                for (int n = 1; names.Contains(unique); n++) unique = name + n;
                names.Add(unique);

                Type type = null;
                bool mixed = false;
                for (int r = firstDataRow; r <= lastRow; r++)
                {
                    object value = CellValueAt(r, col);
                    if (value == null) continue;
                    if (type == null) type = value.GetType();
                    else if (type != value.GetType()) mixed = true;
                }
                table.Columns.Add(unique, type == null || mixed ? typeof(string) : type);
            }
            for (int r = firstDataRow; r <= lastRow; r++)
            {
                var dataRow = table.NewRow();
                for (int c = 0; c < columnCount; c++)
                {
                    object value = CellValueAt(r, options.StartColumn + c);
                    if (value == null) dataRow[c] = DBNull.Value;
                    else if (table.Columns[c].DataType == typeof(string) && !(value is string))
                        dataRow[c] = Convert.ToString(value, CultureInfo.CurrentCulture);
                    else dataRow[c] = value;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }

        /// <summary>The value at a position without allocating the cell.</summary>
        internal object CellValueAt(int row, int column)
        {
            if (row >= Rows.Count) return null;
            var cell = Rows[row].PeekCell(column);
            return cell == null ? null : cell.Value;
        }

        internal MergedArea FindMerge(int row, int column)
        {
            foreach (var m in Merges)
            {
                if (m.Contains(row, column)) return m;
            }
            return null;
        }

        /// <summary>Copies cells, widths, heights, merges and print settings from another sheet.</summary>
        internal void CopyFrom(ExcelWorksheet source)
        {
            for (int r = 0; r < source.Rows.Count; r++)
            {
                Rows[r].CopyFrom(source.Rows[r]);
            }
            for (int c = 0; c < source.Columns.Count; c++)
            {
                Columns[c].CopyFrom(source.Columns[c]);
            }
            foreach (var m in source.Merges) Merges.Add(m.Clone());
            PrintOptions.CopyFrom(source.PrintOptions);
            ViewOptions.CopyFrom(source.ViewOptions);
            HeadersFooters.CopyFrom(source.HeadersFooters);
        }

        /// <summary>Moves rows at and below 'at' down (positive count) or up (negative), merges with them.</summary>
        internal void ShiftMerges(int at, int count)
        {
            for (int i = Merges.Count - 1; i >= 0; i--)
            {
                var m = Merges[i];
                if (count < 0)
                {
                    int last = at - count - 1;
                    if (m.LastRow < at) continue;
                    if (m.FirstRow > last) { m.FirstRow += count; m.LastRow += count; continue; }
                    if (m.FirstRow >= at && m.LastRow <= last) { Merges.RemoveAt(i); continue; }
                    int newFirst = m.FirstRow < at ? m.FirstRow : at;
                    int newLast = m.LastRow > last ? m.LastRow + count : at - 1;
                    m.FirstRow = newFirst; m.LastRow = newLast;
                }
                else
                {
                    if (m.FirstRow >= at) { m.FirstRow += count; m.LastRow += count; }
                    else if (m.LastRow >= at) m.LastRow += count;
                }
            }
        }
    }

    internal class MergedArea
    {
        public int FirstRow, FirstColumn, LastRow, LastColumn;

        public MergedArea(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            FirstRow = firstRow; FirstColumn = firstColumn; LastRow = lastRow; LastColumn = lastColumn;
        }

        public bool Contains(int row, int column)
        {
            return row >= FirstRow && row <= LastRow && column >= FirstColumn && column <= LastColumn;
        }

        public bool Overlaps(int r1, int c1, int r2, int c2)
        {
            return !(r2 < FirstRow || r1 > LastRow || c2 < FirstColumn || c1 > LastColumn);
        }

        public MergedArea Clone() { return new MergedArea(FirstRow, FirstColumn, LastRow, LastColumn); }
    }
}
