// Stand-in for GemBox.Spreadsheet's ExcelRow, ExcelColumn, ExcelCell, CellRange and their collections
// (stubs/, see README): values, styles, sizes and merged areas held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace GemBox.Spreadsheet
{
    public class ExcelRowCollection : IEnumerable<ExcelRow>
    {
        private readonly ExcelWorksheet sheet;
        private readonly List<ExcelRow> rows = new List<ExcelRow>();

        internal ExcelRowCollection(ExcelWorksheet sheet) { this.sheet = sheet; }

        /// <summary>The number of rows allocated so far (reading a row allocates it and the rows above).</summary>
        public int Count { get { return rows.Count; } }

        public ExcelRow this[int index]
        {
            get
            {
                if (index < 0 || index >= ExcelWorksheet.MaxRows) throw new ArgumentOutOfRangeException("index");
                while (rows.Count <= index) rows.Add(new ExcelRow(sheet, rows.Count));
                return rows[index];
            }
        }

        internal void Insert(int at, int count)
        {
            if (at > rows.Count) { var unused = this[at - 1]; }
            for (int i = 0; i < count; i++) rows.Insert(at, new ExcelRow(sheet, at));
            Renumber(at);
            sheet.ShiftMerges(at, count);
        }

        internal void Remove(int at, int count)
        {
            if (at >= rows.Count) return;
            rows.RemoveRange(at, Math.Min(count, rows.Count - at));
            Renumber(at);
            sheet.ShiftMerges(at, -count);
        }

        private void Renumber(int from)
        {
            for (int i = from; i < rows.Count; i++) rows[i].Index = i;
        }

        public IEnumerator<ExcelRow> GetEnumerator() { return rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return rows.GetEnumerator(); }
    }

    public class ExcelRow
    {
        internal const int DefaultHeight = 255;
        private readonly ExcelWorksheet sheet;
        private readonly List<ExcelCell> cells = new List<ExcelCell>();
        private int height = -1;
        internal CellStyle RowStyle;

        internal ExcelRow(ExcelWorksheet sheet, int index)
        {
            this.sheet = sheet;
            Index = index;
        }

        public int Index { get; internal set; }

        /// <summary>Height in twips (1/20 point).</summary>
        public int Height
        {
            get { return height < 0 ? DefaultHeight : height; }
            set { height = value; }
        }

        internal bool HasCustomHeight { get { return height >= 0; } }

        public bool Hidden { get; set; }

        public CellRange Cells { get { return new CellRange(sheet, Index, 0, Index, ExcelWorksheet.MaxColumns - 1); } }

        /// <summary>
        /// The row's style: cells of the row without a style of their own take it. Changing it
        /// changes the cells of the row that have their own style too.
        /// </summary>
        public CellStyle Style
        {
            get
            {
                if (RowStyle == null) RowStyle = new CellStyle();
                var mirrors = new List<CellStyle>();
                foreach (var cell in AllocatedCellList())
                {
                    if (cell.OwnStyle != null) mirrors.Add(cell.OwnStyle);
                }
                RowStyle.Mirrors = mirrors;
                return RowStyle;
            }
            set
            {
                RowStyle = value.Clone();
                foreach (var cell in AllocatedCellList()) cell.OwnStyle = null;
            }
        }

        /// <summary>Inserts rowCount copies of sourceRow (values, styles, height, merges inside it) above this row.</summary>
        public void InsertCopy(int rowCount, ExcelRow sourceRow)
        {
            int at = Index;
            sheet.Rows.Insert(at, rowCount);
            var sourceMerges = new List<MergedArea>();
            foreach (var m in sheet.Merges)
            {
                if (m.FirstRow == sourceRow.Index && m.LastRow == sourceRow.Index) sourceMerges.Add(m);
            }
            for (int i = 0; i < rowCount; i++)
            {
                var target = sheet.Rows[at + i];
                target.CopyFrom(sourceRow);
                foreach (var m in sourceMerges) sheet.Merges.Add(new MergedArea(at + i, m.FirstColumn, at + i, m.LastColumn));
            }
        }

        public void InsertEmpty(int rowCount)
        {
            sheet.Rows.Insert(Index, rowCount);
        }

        public void Delete()
        {
            sheet.Rows.Remove(Index, 1);
        }

        internal int AllocatedCount { get { return cells.Count; } }

        internal ExcelCell PeekCell(int column)
        {
            return column < cells.Count ? cells[column] : null;
        }

        internal ExcelCell GetCell(int column)
        {
            if (column < 0 || column >= ExcelWorksheet.MaxColumns) throw new ArgumentOutOfRangeException("column");
            while (cells.Count <= column) cells.Add(null);
            if (cells[column] == null) cells[column] = new ExcelCell(sheet, this, column);
            return cells[column];
        }

        internal IEnumerable<ExcelCell> AllocatedCellList()
        {
            foreach (var cell in cells)
            {
                if (cell != null) yield return cell;
            }
        }

        internal void CopyFrom(ExcelRow source)
        {
            height = source.height;
            Hidden = source.Hidden;
            RowStyle = source.RowStyle == null ? null : source.RowStyle.Clone();
            foreach (var cell in source.AllocatedCellList())
            {
                GetCell(cell.ColumnIndex).CopyFrom(cell);
            }
        }
    }

    public class ExcelColumnCollection : IEnumerable<ExcelColumn>
    {
        private readonly ExcelWorksheet sheet;
        private readonly List<ExcelColumn> columns = new List<ExcelColumn>();

        internal ExcelColumnCollection(ExcelWorksheet sheet) { this.sheet = sheet; }

        public int Count { get { return columns.Count; } }

        public ExcelColumn this[int index]
        {
            get
            {
                if (index < 0 || index >= ExcelWorksheet.MaxColumns) throw new ArgumentOutOfRangeException("index");
                while (columns.Count <= index) columns.Add(new ExcelColumn(sheet, columns.Count));
                return columns[index];
            }
        }

        /// <summary>Runs an action on each allocated column.</summary>
        public void ForEach(Action<ExcelColumn> action)
        {
            foreach (var column in columns.ToArray()) action(column);
        }

        public IEnumerator<ExcelColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }

    public class ExcelColumn
    {
        internal const int DefaultWidth = 2340;
        private readonly ExcelWorksheet sheet;
        private int width = -1;
        internal CellStyle ColumnStyle;

        internal ExcelColumn(ExcelWorksheet sheet, int index)
        {
            this.sheet = sheet;
            Index = index;
        }

        public int Index { get; private set; }

        /// <summary>Width in 1/256 of a character width.</summary>
        public int Width
        {
            get { return width < 0 ? DefaultWidth : width; }
            set { width = value; }
        }

        internal bool HasCustomWidth { get { return width >= 0; } }

        public bool Hidden { get; set; }

        public CellRange Cells { get { return new CellRange(sheet, 0, Index, ExcelWorksheet.MaxRows - 1, Index); } }

        public CellStyle Style
        {
            get
            {
                if (ColumnStyle == null) ColumnStyle = new CellStyle();
                return ColumnStyle;
            }
            set { ColumnStyle = value.Clone(); }
        }

        public void AutoFit()
        {
            AutoFit(1);
        }

        public void AutoFit(double scaling)
        {
            if (sheet.Rows.Count == 0) return;
            AutoFit(scaling, sheet.Rows[0], sheet.Rows[sheet.Rows.Count - 1]);
        }

        /// <summary>
        /// Sets the width to the widest text of the column's cells from startRow to endRow, scaled;
        /// wide (East Asian) characters count twice, font size is taken into account, merged cells are skipped.
        /// </summary>
        public void AutoFit(double scaling, ExcelRow startRow, ExcelRow endRow)
        {
            // This stub approximates the width from character counts: each character counts 1, a
            // character above 0x2E80 counts 2, and the sum is scaled by font size / 200. GemBox
            // instead measures the text in its font. For example, "abc" in a 200-size font gives 3
            // units, and with scaling 1 the width becomes (3 + 1) * 256 = 1024.
            double widest = 0;
            for (int r = startRow.Index; r <= endRow.Index && r < sheet.Rows.Count; r++)
            {
                var cell = sheet.Rows[r].PeekCell(Index);
                if (cell == null || cell.RawValue == null) continue;
                var merge = sheet.FindMerge(r, Index);
                if (merge != null && merge.FirstColumn != merge.LastColumn) continue;
                string text = cell.GetFormattedText();
                double units = 0;
                foreach (char ch in text) units += ch > 0x2E80 ? 2 : 1;
                units *= cell.Style.Font.Size / 200.0;
                widest = Math.Max(widest, units);
            }
            if (widest <= 0) return;
            Width = (int)Math.Min(255 * 256, Math.Round((widest + 1) * 256 * scaling));
        }

        internal void CopyFrom(ExcelColumn source)
        {
            width = source.width;
            Hidden = source.Hidden;
            ColumnStyle = source.ColumnStyle == null ? null : source.ColumnStyle.Clone();
        }
    }

    public class ExcelCell
    {
        private readonly ExcelWorksheet sheet;
        private readonly ExcelRow row;
        private object value;
        internal CellStyle OwnStyle;

        internal ExcelCell(ExcelWorksheet sheet, ExcelRow row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            ColumnIndex = column;
        }

        internal int RowIndex { get { return row.Index; } }
        internal int ColumnIndex { get; private set; }

        /// <summary>The value; inside a merged range every cell reads and writes the range's first cell.</summary>
        public object Value
        {
            get { return MergeHead().value; }
            set { MergeHead().value = value; }
        }

        internal object RawValue { get { return value; } set { this.value = value; } }

        /// <summary>A formula such as "=SUM(A1:A3)"; written to the file, where Excel calculates it.</summary>
        public string Formula { get; set; }

        public CellStyle Style
        {
            get
            {
                if (OwnStyle == null)
                {
                    var inherited = row.RowStyle ?? (ColumnIndex < sheet.Columns.Count ? sheet.Columns[ColumnIndex].ColumnStyle : null);
                    OwnStyle = inherited == null ? new CellStyle() : inherited.Clone();
                }
                OwnStyle.Mirrors = null;
                return OwnStyle;
            }
            set { OwnStyle = value.Clone(); }
        }

        /// <summary>The style the cell is shown with: its own, else its row's, else its column's.</summary>
        internal CellStyle EffectiveStyle
        {
            get
            {
                return OwnStyle ?? row.RowStyle ?? (ColumnIndex < sheet.Columns.Count ? sheet.Columns[ColumnIndex].ColumnStyle : null);
            }
        }

        /// <summary>The merged range the cell belongs to, or null.</summary>
        public CellRange MergedRange
        {
            get
            {
                var m = sheet.FindMerge(RowIndex, ColumnIndex);
                return m == null ? null : new CellRange(sheet, m.FirstRow, m.FirstColumn, m.LastRow, m.LastColumn);
            }
        }

        public void SetBorders(MultipleBorders multipleBorders, Color lineColor, LineStyle lineStyle)
        {
            Style.Borders.SetBorders(multipleBorders, lineColor, lineStyle);
        }

        private ExcelCell MergeHead()
        {
            var m = sheet.FindMerge(RowIndex, ColumnIndex);
            if (m == null || (m.FirstRow == RowIndex && m.FirstColumn == ColumnIndex)) return this;
            return sheet.Rows[m.FirstRow].GetCell(m.FirstColumn);
        }

        internal string GetFormattedText()
        {
            object v = Value;
            if (v == null) return string.Empty;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd", CultureInfo.CurrentCulture);
            if (v is IFormattable) return ((IFormattable)v).ToString(null, CultureInfo.CurrentCulture);
            return v.ToString();
        }

        internal void CopyFrom(ExcelCell source)
        {
            value = source.value;
            Formula = source.Formula;
            OwnStyle = source.OwnStyle == null ? null : source.OwnStyle.Clone();
        }
    }

    /// <summary>A rectangle of cells of one sheet (absolute, 0-based indexes).</summary>
    public class CellRange : IEnumerable<ExcelCell>
    {
        private readonly ExcelWorksheet sheet;

        internal CellRange(ExcelWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            if (firstRow > lastRow || firstColumn > lastColumn || firstRow < 0 || firstColumn < 0)
                throw new ArgumentOutOfRangeException("firstRow", "Invalid cell range.");
            this.sheet = sheet;
            FirstRowIndex = firstRow;
            FirstColumnIndex = firstColumn;
            LastRowIndex = lastRow;
            LastColumnIndex = lastColumn;
        }

        public int FirstRowIndex { get; private set; }
        public int FirstColumnIndex { get; private set; }
        public int LastRowIndex { get; private set; }
        public int LastColumnIndex { get; private set; }
        public int Width { get { return LastColumnIndex - FirstColumnIndex + 1; } }
        public int Height { get { return LastRowIndex - FirstRowIndex + 1; } }

        /// <summary>The cell at a row and column relative to the range's first cell.</summary>
        public ExcelCell this[int relativeRow, int relativeColumn]
        {
            get
            {
                if (relativeRow < 0 || relativeColumn < 0 || relativeRow >= Height || relativeColumn >= Width)
                    throw new ArgumentOutOfRangeException("relativeRow");
                return sheet.Rows[FirstRowIndex + relativeRow].GetCell(FirstColumnIndex + relativeColumn);
            }
        }

        /// <summary>The cell at a position counted row by row from the range's first cell.</summary>
        public ExcelCell this[int index]
        {
            get
            {
                long width = Width;
                return this[(int)(index / width), (int)(index % width)];
            }
        }

        /// <summary>The cell at an A1-style position, relative to the range's first cell.</summary>
        public ExcelCell this[string name]
        {
            get
            {
                int row, column;
                ParsePosition(name, out row, out column);
                return this[row, column];
            }
        }

        public CellRange GetSubrangeAbsolute(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            return new CellRange(sheet, firstRow, firstColumn, lastRow, lastColumn);
        }

        /// <summary>Whether exactly this range is merged; setting true merges it (dropping merges it overlaps).</summary>
        public bool Merged
        {
            get { return sheet.Merges.Exists(IsThis); }
            set
            {
                if (value)
                {
                    if (Width == 1 && Height == 1) return;
                    sheet.Merges.RemoveAll(m => m.Overlaps(FirstRowIndex, FirstColumnIndex, LastRowIndex, LastColumnIndex));
                    sheet.Merges.Add(new MergedArea(FirstRowIndex, FirstColumnIndex, LastRowIndex, LastColumnIndex));
                }
                else
                {
                    sheet.Merges.RemoveAll(IsThis);
                }
            }
        }

        /// <summary>Copies the range's cells (values, formulas, styles) and the merged areas inside it so that its
        /// first cell lands on the given absolute row and column.</summary>
        public void CopyTo(int absoluteRow, int absoluteColumn)
        {
            int rowOffset = absoluteRow - FirstRowIndex;
            int columnOffset = absoluteColumn - FirstColumnIndex;
            for (int r = FirstRowIndex; r <= LastRowIndex; r++)
            {
                for (int c = FirstColumnIndex; c <= LastColumnIndex; c++)
                {
                    sheet.Rows[r + rowOffset].GetCell(c + columnOffset).CopyFrom(sheet.Rows[r].GetCell(c));
                }
            }
            foreach (var m in sheet.Merges.FindAll(m => m.FirstRow >= FirstRowIndex && m.LastRow <= LastRowIndex && m.FirstColumn >= FirstColumnIndex && m.LastColumn <= LastColumnIndex))
            {
                new CellRange(sheet, m.FirstRow + rowOffset, m.FirstColumn + columnOffset, m.LastRow + rowOffset, m.LastColumn + columnOffset).Merged = true;
            }
        }

        private bool IsThis(MergedArea m)
        {
            return m.FirstRow == FirstRowIndex && m.FirstColumn == FirstColumnIndex && m.LastRow == LastRowIndex && m.LastColumn == LastColumnIndex;
        }

        /// <summary>The first cell's value; setting it sets every cell of the range.</summary>
        public object Value
        {
            get { return this[0, 0].Value; }
            set
            {
                foreach (var cell in Cover()) cell.Value = value;
            }
        }

        /// <summary>The first cell's style; changes made through it go to every cell of the range.</summary>
        public CellStyle Style
        {
            get
            {
                var cells = new List<ExcelCell>(Cover());
                var first = cells[0].Style;
                var mirrors = new List<CellStyle>();
                for (int i = 1; i < cells.Count; i++) mirrors.Add(cells[i].Style);
                first.Mirrors = mirrors;
                return first;
            }
            set
            {
                foreach (var cell in Cover()) cell.Style = value;
            }
        }

        /// <summary>Sets the borders of the range as a whole: Outside draws its outline.</summary>
        public void SetBorders(MultipleBorders multipleBorders, Color lineColor, LineStyle lineStyle)
        {
            foreach (var cell in Cover())
            {
                MultipleBorders which = MultipleBorders.None;
                if ((multipleBorders & MultipleBorders.Top) != 0 && cell.RowIndex == FirstRowIndex) which |= MultipleBorders.Top;
                if ((multipleBorders & MultipleBorders.Bottom) != 0 && cell.RowIndex == LastRowIndex) which |= MultipleBorders.Bottom;
                if ((multipleBorders & MultipleBorders.Left) != 0 && cell.ColumnIndex == FirstColumnIndex) which |= MultipleBorders.Left;
                if ((multipleBorders & MultipleBorders.Right) != 0 && cell.ColumnIndex == LastColumnIndex) which |= MultipleBorders.Right;
                if (which != MultipleBorders.None) cell.Style.Borders.SetBorders(which, lineColor, lineStyle);
            }
        }

        /// <summary>Every cell of a small range; of a large one (a whole row, column or sheet) the allocated cells only.</summary>
        private IEnumerable<ExcelCell> Cover()
        {
            if ((long)Width * Height <= 1000000)
            {
                for (int r = FirstRowIndex; r <= LastRowIndex; r++)
                    for (int c = FirstColumnIndex; c <= LastColumnIndex; c++)
                        yield return sheet.Rows[r].GetCell(c);
                yield break;
            }
            foreach (var cell in this) yield return cell;
        }

        /// <summary>The allocated cells of the range, row by row.</summary>
        public IEnumerator<ExcelCell> GetEnumerator()
        {
            int lastRow = Math.Min(LastRowIndex, sheet.Rows.Count - 1);
            for (int r = FirstRowIndex; r <= lastRow; r++)
            {
                var list = new List<ExcelCell>(sheet.Rows[r].AllocatedCellList());
                foreach (var cell in list)
                {
                    if (cell.ColumnIndex >= FirstColumnIndex && cell.ColumnIndex <= LastColumnIndex) yield return cell;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal static void ParsePosition(string name, out int row, out int column)
        {
            int i = 0;
            column = 0;
            string upper = name.Trim().ToUpperInvariant();
            while (i < upper.Length && upper[i] >= 'A' && upper[i] <= 'Z')
            {
                column = column * 26 + (upper[i] - 'A' + 1);
                i++;
            }
            if (i == 0 || i == upper.Length) throw new ArgumentException("Invalid cell name: " + name);
            row = int.Parse(upper.Substring(i), CultureInfo.InvariantCulture) - 1;
            column -= 1;
        }
    }
}
