// Stand-in for GrapeCity Spread for WPF (namespace GrapeCity.Windows.SpreadSheet.Data): Cell, Row, Column and
// the Cells/Rows/Columns indexers of a sheet. A Cell, Row or Column is a handle on one index or a block of them:
// setting a property sets it on every cell of the block, reading gives the first cell's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace GrapeCity.Windows.SpreadSheet.Data
{
    public class Cells
    {
        private readonly Worksheet sheet;

        internal Cells(Worksheet sheet) { this.sheet = sheet; }

        public Cell this[int row, int column] { get { return new Cell(sheet, row, column, row, column); } }

        public Cell this[int row, int column, int row2, int column2] { get { return new Cell(sheet, row, column, row2, column2); } }
    }

    public class Rows
    {
        private readonly Worksheet sheet;

        internal Rows(Worksheet sheet) { this.sheet = sheet; }

        public Row this[int index] { get { return new Row(sheet, index, index); } }

        public Row this[int index, int index2] { get { return new Row(sheet, index, index2); } }

        public int Count { get { return sheet.RowCount; } }
    }

    public class Columns
    {
        private readonly Worksheet sheet;

        internal Columns(Worksheet sheet) { this.sheet = sheet; }

        public Column this[int index] { get { return new Column(sheet, index, index); } }

        public Column this[int index, int index2] { get { return new Column(sheet, index, index2); } }

        public int Count { get { return sheet.ColumnCount; } }
    }

    /// <summary>One cell, or a block of cells from (row, column) to (row2, column2).</summary>
    public class Cell
    {
        private readonly Worksheet sheet;
        private readonly int row, column, row2, column2;

        internal Cell(Worksheet sheet, int row, int column, int row2, int column2)
        {
            this.sheet = sheet; this.row = row; this.column = column; this.row2 = row2; this.column2 = column2;
        }

        public Row Row { get { return sheet.Rows[row]; } }
        public Column Column { get { return sheet.Columns[column]; } }
        public int ColumnSpan { get { CellRange s = sheet.GetSpanCell(row, column); return s == null ? 1 : s.ColumnCount; } }

        private CellData First { get { return sheet.GetData(row, column, false); } }

        private void Set(Action<CellData> set, string propertyName)
        {
            for (int r = row; r <= row2; r++)
            {
                for (int c = column; c <= column2; c++)
                {
                    set(sheet.GetData(r, c, true));
                    if (propertyName != null) sheet.RaiseCellChanged(propertyName, r, c);
                }
            }
        }

        public object Value
        {
            get { CellData d = First; return d == null ? null : d.Value; }
            set { Set(d => d.Value = value, "Value"); }
        }

        /// <summary>The value as shown: through the cell's (or its column's or row's) formatter.</summary>
        public string Text
        {
            get
            {
                object v = Value;
                if (v == null) return string.Empty;
                IFormatter f = Formatter;
                return f != null ? f.Format(v) : Convert.ToString(v, CultureInfo.CurrentCulture);
            }
            set { Value = value; }
        }

        /// <summary>
        /// Setting Formula only stores its text and nothing is evaluated, so Value keeps what was
        /// last set; Spread instead calculates the formula and returns its result as the cell's
        /// value.
        /// </summary>
        public string Formula
        {
            get { CellData d = First; return d == null ? null : d.Formula; }
            set { Set(d => d.Formula = value, "Formula"); }
        }

        public object Tag
        {
            get { CellData d = First; return d == null ? null : d.Tag; }
            set { Set(d => d.Tag = value, null); }
        }

        /// <summary>Locked as set on the cell, else on its row, else on its column; cells are locked by default.</summary>
        public bool Locked
        {
            get
            {
                CellData d = First;
                if (d != null && d.Locked.HasValue) return d.Locked.Value;
                AxisData r = sheet.GetAxis(sheet.RowStore, row, false);
                if (r != null && r.Locked.HasValue) return r.Locked.Value;
                AxisData c = sheet.GetAxis(sheet.ColumnStore, column, false);
                if (c != null && c.Locked.HasValue) return c.Locked.Value;
                return true;
            }
            set { Set(d => d.Locked = value, "Locked"); }
        }

        private T Styled<T>(Func<CellData, T> cell, Func<AxisData, T> axis) where T : class
        {
            CellData d = First;
            T v = d == null ? null : cell(d);
            if (v != null) return v;
            AxisData r = sheet.GetAxis(sheet.RowStore, row, false);
            if (r != null && axis(r) != null) return axis(r);
            AxisData c = sheet.GetAxis(sheet.ColumnStore, column, false);
            return c == null ? null : axis(c);
        }

        public Brush Background
        {
            get { CellData d = First; return d == null ? null : d.Background; }
            set { Set(d => d.Background = value, "Background"); }
        }

        public Brush ActualBackground { get { return Styled(d => d.Background, a => a.Background) ?? Brushes.White; } }

        public Brush Foreground
        {
            get { CellData d = First; return d == null ? null : d.Foreground; }
            set { Set(d => d.Foreground = value, "Foreground"); }
        }

        public double FontSize
        {
            get { CellData d = First; return d != null && d.FontSize.HasValue ? d.FontSize.Value : 11; }
            set { Set(d => d.FontSize = value, "FontSize"); }
        }

        public FontFamily FontFamily
        {
            get { CellData d = First; return d == null ? null : d.FontFamily; }
            set { Set(d => d.FontFamily = value, "FontFamily"); }
        }

        public FontFamily ActualFontFamily { get { return Styled(d => d.FontFamily, a => a.FontFamily) ?? new FontFamily("Segoe UI"); } }

        public FontWeight FontWeight
        {
            get { CellData d = First; return d != null && d.FontWeight.HasValue ? d.FontWeight.Value : FontWeights.Normal; }
            set { Set(d => d.FontWeight = value, "FontWeight"); }
        }

        public FontStyle FontStyle
        {
            get { CellData d = First; return d != null && d.FontStyle.HasValue ? d.FontStyle.Value : FontStyles.Normal; }
            set { Set(d => d.FontStyle = value, "FontStyle"); }
        }

        public FontStretch FontStretch
        {
            get { CellData d = First; return d != null && d.FontStretch.HasValue ? d.FontStretch.Value : FontStretches.Normal; }
            set { Set(d => d.FontStretch = value, "FontStretch"); }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get { CellData d = First; return d != null && d.HorizontalAlignment.HasValue ? d.HorizontalAlignment.Value : CellHorizontalAlignment.General; }
            set { Set(d => d.HorizontalAlignment = value, "HorizontalAlignment"); }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get { CellData d = First; return d != null && d.VerticalAlignment.HasValue ? d.VerticalAlignment.Value : CellVerticalAlignment.Bottom; }
            set { Set(d => d.VerticalAlignment = value, "VerticalAlignment"); }
        }

        public IFormatter Formatter
        {
            get { return Styled(d => d.Formatter, a => a.Formatter); }
            set { Set(d => d.Formatter = value, "Formatter"); }
        }

        public DataValidator DataValidator
        {
            get { CellData d = First; return d == null ? null : d.DataValidator; }
            set { Set(d => d.DataValidator = value, null); }
        }

        public BorderLine BorderLeft
        {
            get { CellData d = First; return d == null ? null : d.BorderLeft; }
            set { Set(d => d.BorderLeft = value, "BorderLeft"); }
        }

        public BorderLine BorderTop
        {
            get { CellData d = First; return d == null ? null : d.BorderTop; }
            set { Set(d => d.BorderTop = value, "BorderTop"); }
        }

        public BorderLine BorderRight
        {
            get { CellData d = First; return d == null ? null : d.BorderRight; }
            set { Set(d => d.BorderRight = value, "BorderRight"); }
        }

        public BorderLine BorderBottom
        {
            get { CellData d = First; return d == null ? null : d.BorderBottom; }
            set { Set(d => d.BorderBottom = value, "BorderBottom"); }
        }
    }

    /// <summary>Common part of Row and Column: one index or a block of them on one axis.</summary>
    public abstract class AxisBase
    {
        internal readonly Worksheet sheet;
        internal readonly int first, last;

        internal AxisBase(Worksheet sheet, int first, int last) { this.sheet = sheet; this.first = first; this.last = last; }

        internal abstract Dictionary<int, AxisData> Store { get; }

        internal abstract double DefaultSize { get; }

        private AxisData First { get { return sheet.GetAxis(Store, first, false); } }

        internal void Set(Action<AxisData> set)
        {
            for (int i = first; i <= last; i++) set(sheet.GetAxis(Store, i, true));
        }

        public int Index { get { return first; } }

        public bool IsVisible
        {
            get { AxisData d = First; return d == null || d.IsVisible; }
            set { Set(d => d.IsVisible = value); }
        }

        public bool ActualVisible { get { return IsVisible; } }

        public bool CanUserResize
        {
            get { AxisData d = First; return d == null || d.CanUserResize; }
            set { Set(d => d.CanUserResize = value); }
        }

        public bool Locked
        {
            get { AxisData d = First; return d == null || !d.Locked.HasValue || d.Locked.Value; }
            set { Set(d => d.Locked = value); }
        }

        public object Tag
        {
            get { AxisData d = First; return d == null ? null : d.Tag; }
            set { Set(d => d.Tag = value); }
        }

        public Brush Background
        {
            get { AxisData d = First; return d == null ? null : d.Background; }
            set { Set(d => d.Background = value); }
        }

        public Brush Foreground
        {
            get { AxisData d = First; return d == null ? null : d.Foreground; }
            set { Set(d => d.Foreground = value); }
        }

        public double FontSize
        {
            get { AxisData d = First; return d != null && d.FontSize.HasValue ? d.FontSize.Value : 11; }
            set { Set(d => d.FontSize = value); }
        }

        public FontFamily FontFamily
        {
            get { AxisData d = First; return d == null ? null : d.FontFamily; }
            set { Set(d => d.FontFamily = value); }
        }

        public FontWeight FontWeight
        {
            get { AxisData d = First; return d != null && d.FontWeight.HasValue ? d.FontWeight.Value : FontWeights.Normal; }
            set { Set(d => d.FontWeight = value); }
        }

        public FontStyle FontStyle
        {
            get { AxisData d = First; return d != null && d.FontStyle.HasValue ? d.FontStyle.Value : FontStyles.Normal; }
            set { Set(d => d.FontStyle = value); }
        }

        public FontStretch FontStretch
        {
            get { AxisData d = First; return d != null && d.FontStretch.HasValue ? d.FontStretch.Value : FontStretches.Normal; }
            set { Set(d => d.FontStretch = value); }
        }

        public IFormatter Formatter
        {
            get { AxisData d = First; return d == null ? null : d.Formatter; }
            set { Set(d => d.Formatter = value); }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get { AxisData d = First; return d != null && d.HorizontalAlignment.HasValue ? d.HorizontalAlignment.Value : CellHorizontalAlignment.General; }
            set { Set(d => d.HorizontalAlignment = value); }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get { AxisData d = First; return d != null && d.VerticalAlignment.HasValue ? d.VerticalAlignment.Value : CellVerticalAlignment.Bottom; }
            set { Set(d => d.VerticalAlignment = value); }
        }

        internal double Size
        {
            get { AxisData d = First; return d != null && d.Size.HasValue ? d.Size.Value : DefaultSize; }
            set { Set(d => d.Size = value); }
        }

        /// <summary>The size as drawn: 0 when hidden.</summary>
        internal double ActualSize { get { return IsVisible ? Size : 0; } }
    }

    public class Row : AxisBase
    {
        internal Row(Worksheet sheet, int first, int last) : base(sheet, first, last) { }

        internal override Dictionary<int, AxisData> Store { get { return sheet.RowStore; } }
        internal override double DefaultSize { get { return sheet.DefaultRowHeight; } }

        public double Height { get { return Size; } set { Size = value; } }
        public double ActualHeight { get { return ActualSize; } }
    }

    public class Column : AxisBase
    {
        internal Column(Worksheet sheet, int first, int last) : base(sheet, first, last) { }

        internal override Dictionary<int, AxisData> Store { get { return sheet.ColumnStore; } }
        internal override double DefaultSize { get { return sheet.DefaultColumnWidth; } }

        public double Width { get { return Size; } set { Size = value; } }
        public double ActualWidth { get { return ActualSize; } }
    }
}
