// Stand-in for GrapeCity Spread for WPF (namespace GrapeCity.Windows.SpreadSheet.Data): Workbook, Worksheet,
// Cell, Row, Column and their collections. Not served by any registry here. What the program sets is kept per
// cell, row and column and given back; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GrapeCity.Windows.SpreadSheet.Data
{
    /// <summary>What one cell holds.</summary>
    internal class CellData
    {
        public object Value;
        public string Formula;
        public object Tag;
        public bool? Locked;
        public Brush Background;
        public Brush Foreground;
        public double? FontSize;
        public FontFamily FontFamily;
        public FontWeight? FontWeight;
        public FontStyle? FontStyle;
        public FontStretch? FontStretch;
        public CellHorizontalAlignment? HorizontalAlignment;
        public CellVerticalAlignment? VerticalAlignment;
        public IFormatter Formatter;
        public BorderLine BorderLeft, BorderTop, BorderRight, BorderBottom;
        public DataValidator DataValidator;

        public object Clone() { return MemberwiseClone(); }

        public void CopyStyleFrom(CellData o)
        {
            Locked = o.Locked; Background = o.Background; Foreground = o.Foreground; FontSize = o.FontSize; FontFamily = o.FontFamily;
            FontWeight = o.FontWeight; FontStyle = o.FontStyle; FontStretch = o.FontStretch; HorizontalAlignment = o.HorizontalAlignment;
            VerticalAlignment = o.VerticalAlignment; Formatter = o.Formatter;
            BorderLeft = o.BorderLeft; BorderTop = o.BorderTop; BorderRight = o.BorderRight; BorderBottom = o.BorderBottom; DataValidator = o.DataValidator;
        }
    }

    /// <summary>Outline groups of rows (or columns): a group can be collapsed, which hides its rows.</summary>
    public class RangeGroupInfo
    {
        internal RangeGroupInfo(int start, int end, int level) { Start = start; End = end; Level = level; }
        public int Start { get; private set; }
        public int End { get; private set; }
        public int Level { get; private set; }
        public bool Collapsed { get; internal set; }
    }

    public class RangeGroup
    {
        internal readonly List<RangeGroupInfo> Groups = new List<RangeGroupInfo>();
        internal Action<int, int, bool> SetVisible;

        public void Group(int index, int count)
        {
            int level = Groups.Count(g => g.Start <= index && g.End >= index + count - 1);
            Groups.Add(new RangeGroupInfo(index, index + count - 1, level));
        }

        /// <summary>The group at that outline level that holds the index, or null.</summary>
        public RangeGroupInfo Find(int index, int level)
        {
            return Groups.FirstOrDefault(g => g.Level == level && g.Start <= index && g.End >= index);
        }

        /// <summary>Expands (shows the rows of) or collapses (hides) a group.</summary>
        public void Expand(RangeGroupInfo group, bool expand)
        {
            if (group == null) return;
            group.Collapsed = !expand;
            if (SetVisible != null) SetVisible(group.Start, group.End, expand);
        }
    }

    /// <summary>What one row or column holds.</summary>
    internal class AxisData
    {
        public double? Size;
        public bool IsVisible = true;
        public bool? Locked;
        public bool CanUserResize = true;
        public object Tag;
        public Brush Background;
        public Brush Foreground;
        public double? FontSize;
        public FontFamily FontFamily;
        public FontWeight? FontWeight;
        public FontStyle? FontStyle;
        public FontStretch? FontStretch;
        public IFormatter Formatter;
        public CellHorizontalAlignment? HorizontalAlignment;
        public CellVerticalAlignment? VerticalAlignment;
    }

    public class CellChangedEventArgs : EventArgs
    {
        public CellChangedEventArgs(string propertyName, int row, int column, SheetArea sheetArea)
        {
            PropertyName = propertyName; Row = row; Column = column; SheetArea = sheetArea;
        }

        public string PropertyName { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public SheetArea SheetArea { get; private set; }
    }

    /// <summary>The sheets of a workbook and the active one.</summary>
    public class Workbook
    {
        private int activeSheetIndex;

        /// <summary>A workbook with no sheet yet.</summary>
        public Workbook()
        {
            Sheets = new WorksheetCollection();
        }

        public WorksheetCollection Sheets { get; private set; }

        public int ActiveSheetIndex
        {
            get { return activeSheetIndex; }
            set
            {
                activeSheetIndex = value;
            }
        }

        public Worksheet ActiveSheet
        {
            get { return activeSheetIndex >= 0 && activeSheetIndex < Sheets.Count ? Sheets[activeSheetIndex] : null; }
        }

        public bool Protect { get; set; }

        public void OpenExcel(System.IO.Stream stream) { ExcelIO.Open(this, stream); }
        public void OpenExcel(string path) { using (var s = System.IO.File.OpenRead(path)) ExcelIO.Open(this, s); }
        /// <summary>Saves in the Excel 97-2003 format.</summary>
        public void SaveExcel(System.IO.Stream stream) { ExcelIO.Save(this, stream, ExcelFileFormat.XLS, ExcelSaveFlags.NoFlagsSet); }
        /// <summary>A password would encrypt the file; the stand-in writes none (the callers pass null).</summary>
        public void SaveExcel(System.IO.Stream stream, ExcelFileFormat format, ExcelSaveFlags flags, string password) { ExcelIO.Save(this, stream, format, flags); }
        public void SaveExcel(System.IO.Stream stream, ExcelFileFormat format) { ExcelIO.Save(this, stream, format, ExcelSaveFlags.NoFlagsSet); }
        public void SaveExcel(System.IO.Stream stream, ExcelFileFormat format, ExcelSaveFlags flags) { ExcelIO.Save(this, stream, format, flags); }
        public void SaveExcel(string path, ExcelFileFormat format) { using (var s = System.IO.File.Create(path)) ExcelIO.Save(this, s, format, ExcelSaveFlags.NoFlagsSet); }
        public void OpenXml(System.IO.Stream stream) { XmlIO.Open(this, stream); }
        public void OpenXml(string path) { using (var s = System.IO.File.OpenRead(path)) XmlIO.Open(this, s); }

        internal void Reset()
        {
            Sheets.Clear();
            activeSheetIndex = 0;
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> list = new List<Worksheet>();

        public int Count { get { return list.Count; } }
        public Worksheet this[int index] { get { return list[index]; } }

        public void Add(Worksheet sheet) { list.Add(sheet); }
        public void Clear() { list.Clear(); }
        public int IndexOf(Worksheet sheet) { return list.IndexOf(sheet); }
        public IEnumerator<Worksheet> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The header rows (of the column header) or columns (of the row header) of a sheet.</summary>
    public class SheetHeader
    {
        public SheetHeader(int rowCount, int columnCount) { RowCount = rowCount; ColumnCount = columnCount; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public bool IsVisible { get; set; } = true;
    }

    /// <summary>The spans (merged cells) of a sheet.</summary>
    internal class SpanModel
    {
        private readonly List<CellRange> spans = new List<CellRange>();

        public void Add(int row, int column, int rowCount, int columnCount)
        {
            spans.RemoveAll(s => s.Intersects(row, column, rowCount, columnCount));
            spans.Add(new CellRange(row, column, rowCount, columnCount));
        }

        public void Remove(int row, int column) { spans.RemoveAll(s => s.Row == row && s.Column == column); }
        public void Clear() { spans.Clear(); }
        public bool IsEmpty() { return spans.Count == 0; }
        public CellRange Find(int row, int column) { return spans.FirstOrDefault(s => s.Contains(row, column)); }
        public IEnumerable<CellRange> Ranges { get { return spans; } }
        public IEnumerator<CellRange> GetEnumerator() { return spans.GetEnumerator(); }
    }

    /// <summary>A sheet: cells, rows, columns, spans, selections and the active cell.</summary>
    public class Worksheet
    {
        internal readonly Dictionary<long, CellData> CellStore = new Dictionary<long, CellData>();
        internal readonly Dictionary<int, AxisData> RowStore = new Dictionary<int, AxisData>();
        internal readonly Dictionary<int, AxisData> ColumnStore = new Dictionary<int, AxisData>();
        private int rowCount;
        private int columnCount;
        private int suspendEvent;

        public Worksheet() : this("Sheet1") { }

        public Worksheet(string name) : this(name, 200, 20) { }

        public Worksheet(string name, int rowCount, int columnCount)
        {
            Name = name;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
            SpanModel = new SpanModel();
            RowHeader = new SheetHeader(1, 1);
            ColumnHeader = new SheetHeader(1, 1);
            Cells = new Cells(this);
            Rows = new Rows(this);
            Columns = new Columns(this);
            DefaultRowHeight = 20;
            DefaultColumnWidth = 62;
            ShowGridLine = true;
            RowRangeGroup.SetVisible = (a, b, v) => Rows[a, b].IsVisible = v;
        }

        public string Name { get; set; }
        public Cells Cells { get; private set; }
        public Rows Rows { get; private set; }
        public Columns Columns { get; private set; }
        internal SpanModel SpanModel { get; private set; }
        public SheetHeader RowHeader { get; private set; }
        public SheetHeader ColumnHeader { get; private set; }
        internal double DefaultRowHeight { get; set; }
        internal double DefaultColumnWidth { get; set; }
        public bool Protect { get; set; }
        public bool ShowGridLine { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public int FrozenRowCount { get; set; }
        public int FrozenColumnCount { get; set; }
        public float ZoomFactor { get; set; } = 1f;
        public PrintInfo PrintInfo { get; set; } = new PrintInfo();

        /// <summary>Copies a block of cells (what the option names) to another place on this sheet.</summary>
        public void CopyTo(int fromRow, int fromColumn, int toRow, int toColumn, int rowCount, int columnCount, CopyToOption option)
        {
            var copies = new List<KeyValuePair<long, CellData>>();
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < columnCount; c++)
                {
                    CellData from = GetData(fromRow + r, fromColumn + c, false);
                    if (from == null) continue;
                    CellData to = (CellData)from.Clone();
                    CellData old = GetData(toRow + r, toColumn + c, false) ?? new CellData();
                    if ((option & CopyToOption.Value) == 0) to.Value = old.Value;
                    if ((option & CopyToOption.Formula) == 0) to.Formula = old.Formula;
                    if ((option & CopyToOption.Tag) == 0) to.Tag = old.Tag;
                    if ((option & CopyToOption.Style) == 0) to.CopyStyleFrom(old);
                    copies.Add(new KeyValuePair<long, CellData>(Key(toRow + r, toColumn + c), to));
                }
            }
            foreach (var kv in copies) CellStore[kv.Key] = kv.Value;
            if ((option & CopyToOption.Span) != 0)
            {
                foreach (CellRange s in SpanModel.Ranges.ToList())
                {
                    if (s.Row >= fromRow && s.Row < fromRow + rowCount && s.Column >= fromColumn && s.Column < fromColumn + columnCount)
                        SpanModel.Add(s.Row - fromRow + toRow, s.Column - fromColumn + toColumn, s.RowCount, s.ColumnCount);
                }
            }
            if ((option & CopyToOption.RangeGroup) != 0)
            {
                foreach (RangeGroupInfo g in RowRangeGroup.Groups.ToList())
                {
                    if (g.Start >= fromRow && g.End < fromRow + rowCount) RowRangeGroup.Group(g.Start - fromRow + toRow, g.End - g.Start + 1);
                }
            }
        }

        public int RowCount
        {
            get { return rowCount; }
            set { rowCount = value; }
        }

        public int ColumnCount
        {
            get { return columnCount; }
            set { columnCount = value; }
        }

        public int ActiveRowIndex { get; private set; }
        public int ActiveColumnIndex { get; private set; }

        public Cell ActiveCell
        {
            get { return Cells[ActiveRowIndex, ActiveColumnIndex]; }
        }

        public Cell this[int row, int column] { get { return Cells[row, column]; } }

        public RangeGroup RowRangeGroup { get; private set; } = new RangeGroup();

        public event EventHandler<CellChangedEventArgs> CellChanged;

        // ---- cells -------------------------------------------------------------------------------------

        internal static long Key(int row, int column) { return ((long)row << 32) | (uint)column; }

        internal CellData GetData(int row, int column, bool create)
        {
            CellData d;
            if (!CellStore.TryGetValue(Key(row, column), out d) && create)
            {
                d = new CellData();
                CellStore[Key(row, column)] = d;
            }
            return d;
        }

        internal AxisData GetAxis(Dictionary<int, AxisData> store, int index, bool create)
        {
            AxisData d;
            if (!store.TryGetValue(index, out d) && create)
            {
                d = new AxisData();
                store[index] = d;
            }
            return d;
        }

        internal void RaiseCellChanged(string propertyName, int row, int column)
        {
            if (suspendEvent == 0) CellChanged?.Invoke(this, new CellChangedEventArgs(propertyName, row, column, SheetArea.Cells));
        }

        public object GetValue(int row, int column)
        {
            CellData d = GetData(row, column, false);
            return d == null ? null : d.Value;
        }

        /// <summary>
        /// The area argument is ignored here, and so is parse: the value always goes as given to
        /// the data cell at that row and column. In Spread, the area chooses between the data cells
        /// and the row or column headers.
        /// </summary>
        public void SetValue(int row, int column, SheetArea area, object value, bool parse)
        {
            SetValue(row, column, value);
        }

        public void SetValue(int row, int column, object value)
        {
            GetData(row, column, true).Value = value;
            RaiseCellChanged("Value", row, column);
        }

        public void SetText(int row, int column, string value)
        {
            Cells[row, column].Text = value;
        }

        // ---- spans -------------------------------------------------------------------------------------

        internal void AddSpanCell(int row, int column, int rowCount, int columnCount)
        {
            SpanModel.Add(row, column, rowCount, columnCount);
        }

        internal CellRange GetSpanCell(int row, int column)
        {
            return SpanModel.Find(row, column);
        }

        // ---- rows and columns --------------------------------------------------------------------------

        public void AddRows(int row, int count)
        {
            ShiftRows(row, count);
            rowCount += count;
        }

        public void RemoveRows(int row, int count)
        {
            foreach (long k in CellStore.Keys.Where(k => (int)(k >> 32) >= row && (int)(k >> 32) < row + count).ToList()) CellStore.Remove(k);
            foreach (int k in RowStore.Keys.Where(k => k >= row && k < row + count).ToList()) RowStore.Remove(k);
            ShiftRows(row + count, -count);
            rowCount -= count;
        }

        private void ShiftRows(int from, int by)
        {
            var moved = CellStore.Where(kv => (int)(kv.Key >> 32) >= from).ToList();
            foreach (var kv in moved) CellStore.Remove(kv.Key);
            foreach (var kv in moved) CellStore[Key((int)(kv.Key >> 32) + by, (int)(kv.Key & 0xffffffff))] = kv.Value;
            var rows = RowStore.Where(kv => kv.Key >= from).ToList();
            foreach (var kv in rows) RowStore.Remove(kv.Key);
            foreach (var kv in rows) RowStore[kv.Key + by] = kv.Value;
            var spans = SpanModel.Ranges.ToList();
            SpanModel.Clear();
            foreach (CellRange s in spans) SpanModel.Add(s.Row >= from ? s.Row + by : s.Row, s.Column, s.RowCount, s.ColumnCount);
        }

        private void ShiftColumns(int from, int by)
        {
            var moved = CellStore.Where(kv => (int)(kv.Key & 0xffffffff) >= from).ToList();
            foreach (var kv in moved) CellStore.Remove(kv.Key);
            foreach (var kv in moved) CellStore[Key((int)(kv.Key >> 32), (int)(kv.Key & 0xffffffff) + by)] = kv.Value;
            var cols = ColumnStore.Where(kv => kv.Key >= from).ToList();
            foreach (var kv in cols) ColumnStore.Remove(kv.Key);
            foreach (var kv in cols) ColumnStore[kv.Key + by] = kv.Value;
            var spans = SpanModel.Ranges.ToList();
            SpanModel.Clear();
            foreach (CellRange s in spans) SpanModel.Add(s.Row, s.Column >= from ? s.Column + by : s.Column, s.RowCount, s.ColumnCount);
        }

        public void SetColumnWidth(int column, double width) { GetAxis(ColumnStore, column, true).Size = width; }

        /// <summary>
        /// The area argument is ignored here: the width always goes to the data column. In Spread,
        /// the area chooses the data area or a header.
        /// </summary>
        public void SetColumnWidth(int column, SheetArea area, double width) { SetColumnWidth(column, width); }

        // ---- borders -----------------------------------------------------------------------------------

        public void SetBorder(CellRange range, SheetArea area, BorderLine border, SetBorderOptions options)
        {
            // The area argument is ignored here: the borders always go to the data cells. In
            // Spread, the area chooses the data area or a header.
            SetBorder(range, border, options);
        }

        public void SetBorder(CellRange range, BorderLine border, SetBorderOptions options)
        {
            int r0 = range.Row < 0 ? 0 : range.Row, c0 = range.Column < 0 ? 0 : range.Column;
            int rc = range.Row < 0 ? rowCount : range.RowCount, cc = range.Column < 0 ? columnCount : range.ColumnCount;
            for (int r = r0; r < r0 + rc; r++)
            {
                for (int c = c0; c < c0 + cc; c++)
                {
                    CellData d = GetData(r, c, true);
                    if ((options & SetBorderOptions.Left) != 0 && c == c0) d.BorderLeft = border;
                    if ((options & SetBorderOptions.Right) != 0 && c == c0 + cc - 1) d.BorderRight = border;
                    if ((options & SetBorderOptions.Top) != 0 && r == r0) d.BorderTop = border;
                    if ((options & SetBorderOptions.Bottom) != 0 && r == r0 + rc - 1) d.BorderBottom = border;
                    if ((options & SetBorderOptions.InnerVertical) != 0)
                    {
                        if (c > c0) d.BorderLeft = border;
                        if (c < c0 + cc - 1) d.BorderRight = border;
                    }
                    if ((options & SetBorderOptions.InnerHorizontal) != 0)
                    {
                        if (r > r0) d.BorderTop = border;
                        if (r < r0 + rc - 1) d.BorderBottom = border;
                    }
                }
            }
        }

        // ---- active cell and selections ----------------------------------------------------------------

        public void SetActiveCell(int row, int column, bool clearSelection)
        {
            // The clearSelection argument is ignored, since this stub keeps no selection. In
            // Spread, passing true also clears the current selection.
            SetActiveCell(row, column);
        }

        public void SetActiveCell(int row, int column)
        {
            ActiveRowIndex = row;
            ActiveColumnIndex = column;
        }

        // ---- events ------------------------------------------------------------------------------------

        public void SuspendEvent() { suspendEvent++; }
        public void ResumeEvent() { if (suspendEvent > 0) suspendEvent--; }
        /// <summary>
        /// These four have empty bodies in this stub. In Spread, they hold back span-model events
        /// and the formula calculation service until the matching Resume call.
        /// </summary>
        public void SuspendSpanModelEvent() { }
        public void ResumeSpanModelEvent() { }
        public void SuspendCalcService() { }
        public void ResumeCalcService() { }

        /// <summary>The rectangle from the first to the last cell that holds a value or formula, or null.</summary>
        public CellRange GetUsedCellRange()
        {
            var used = CellStore.Where(kv => kv.Value.Value != null || kv.Value.Formula != null).Select(kv => kv.Key).ToList();
            if (used.Count == 0) return null;
            int r0 = used.Min(k => (int)(k >> 32)), r1 = used.Max(k => (int)(k >> 32));
            int c0 = used.Min(k => (int)(k & 0xffffffff)), c1 = used.Max(k => (int)(k & 0xffffffff));
            return new CellRange(r0, c0, r1 - r0 + 1, c1 - c0 + 1);
        }
    }

    /// <summary>Print settings of a sheet; only kept.</summary>
    public class PrintInfo
    {
        public VisibilityType ShowColumnHeader { get; set; }
        public VisibilityType ShowRowHeader { get; set; }
        public int FitPagesTall { get; set; } = -1;
        public int FitPagesWide { get; set; } = -1;
        public string FooterCenter { get; set; }
    }
}
