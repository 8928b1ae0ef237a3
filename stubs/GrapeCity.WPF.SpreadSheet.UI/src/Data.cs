// Stand-in for GrapeCity Spread for WPF (GrapeCity.WPF.SpreadSheet.UI, namespace GrapeCity.Windows.SpreadSheet.Data),
// not served by any registry here: the workbook, its worksheets and their cells, rows, columns and spans.
// A worksheet keeps what the program sets (values, formulas, tags, styles, sizes, visibility, spans, selections)
// and gives it back; setting a cell's value raises CellChanged as the control does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GrapeCity.Windows.SpreadSheet.Data
{
    public enum SheetArea { Cells = 1, ColumnHeader = 2, RowHeader = 4, CornerHeader = 8 }

    public enum ClipboardPasteOptions { All = 0, Values = 1, Formatting = 2, Formulas = 3 }

    // The callers name the formats in several spellings; each stands for the Excel 97-2003 (XLS) or the
    // Office Open XML (XLSX) file.
    public enum ExcelFileFormat { XLS = 0, XLSX = 1, Xls = XLS, Xlsx = XLSX, Excel97To2000 = XLS, XLS_ExcelXP_ExcelXP = XLS }

    /// <summary>How a sheet is saved; the stand-in acts on IgnoreHiddenRows, IgnoreHiddenColumns and NoFormulas.</summary>
    [Flags]
    public enum ExcelSaveFlags
    {
        NoFlagsSet = 0, IgnoreHiddenRows = 1, IgnoreHiddenColumns = 2, NoFormulas = 4, UseOOXMLFormat = 8,
        UseOOXMLFormats = UseOOXMLFormat, SaveCalculationChain = 16, SaveAsViewed = 32, SaveAsShown = SaveAsViewed,
        AutoRowHeight = 64, DoNotSaveExceedingSheetData = 128, Exchangeable = 256, IgnoreUselessDefinedPrintRange = 512,
        IgnoreUselessXFs = 1024, IncludeCustomContents = 2048, IncludeHiddenSheet = 4096, NoAllowUpdate = 8192,
        OverwriteFile = 16384, UseBookPrintSettings = 32768
    }

    public enum BorderLineStyle { None = 0, Thin = 1, Medium = 2, Dashed = 3, Dotted = 4, Thick = 5, Double = 6 }

    [Flags]
    public enum SetBorderOptions
    {
        Left = 1, Top = 2, Right = 4, Bottom = 8, InnerHorizontal = 16, InnerVertical = 32, Inside = 48, Outline = 15, All = 63,
        BorderLeft = Left, BorderTop = Top, BorderRight = Right, BorderBottom = Bottom, BorderHorizontal = InnerHorizontal,
        BorderVertical = InnerVertical, BorderOutline = Outline
    }

    /// <summary>What Worksheet.CopyTo copies.</summary>
    [Flags]
    public enum CopyToOption { Value = 1, Formula = 2, Style = 4, Span = 8, Tag = 16, RangeGroup = 32, All = 63 }

    public enum VisibilityType { Inherit = 0, Hide = 1, Show = 2, Visible = Show, ShowOnce = 3 }

    public enum FormatMode { CustomMode = 0, StandardDateTimeMode = 1, StandardNumericMode = 2 }

    public enum ComparisonOperator { Between = 0, NotBetween = 1, EqualsTo = 2, NotEqualsTo = 3, GreaterThan = 4, LessThan = 5, GreaterThanOrEqualsTo = 6, LessThanOrEqualsTo = 7 }

    public enum ErrorStyle { Stop = 0, Warning = 1, Information = 2 }

    /// <summary>A number rule on a cell, as Excel's data validation: a value is valid when it meets the comparison.</summary>
    public class DataValidator
    {
        private ComparisonOperator op;
        private double value1, value2;
        private bool integerOnly;

        public static DataValidator CreateNumberValidator(ComparisonOperator typeOperator, object v1, object v2, bool isIntegerValue)
        {
            return new DataValidator { op = typeOperator, value1 = Convert.ToDouble(v1), value2 = Convert.ToDouble(v2), integerOnly = isIntegerValue };
        }

        public string ErrorMessage { get; set; }
        public string ErrorTitle { get; set; }
        public ErrorStyle ErrorStyle { get; set; }
        public bool IgnoreBlank { get; set; }
        public bool ShowErrorMessage { get; set; }
        public bool ShowInputMessage { get; set; }

        public bool IsValid(object value)
        {
            if (value == null || (value is string && ((string)value).Length == 0)) return IgnoreBlank;
            double v;
            if (!double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v)) return false;
            if (integerOnly && Math.Floor(v) != v) return false;
            switch (op)
            {
                case ComparisonOperator.Between: return v >= value1 && v <= value2;
                case ComparisonOperator.NotBetween: return v < value1 || v > value2;
                case ComparisonOperator.EqualsTo: return v == value1;
                case ComparisonOperator.NotEqualsTo: return v != value1;
                case ComparisonOperator.GreaterThan: return v > value1;
                case ComparisonOperator.LessThan: return v < value1;
                case ComparisonOperator.GreaterThanOrEqualsTo: return v >= value1;
                default: return v <= value1;
            }
        }
    }

    public enum CellHorizontalAlignment { Left = 0, Center = 1, Right = 2, General = 3 }

    public enum CellVerticalAlignment { Top = 0, Center = 1, Bottom = 2 }

    /// <summary>A rectangle of cells: first row and column, and how many of each (-1 for all).</summary>
    public class CellRange
    {
        public CellRange(int row, int column, int rowCount, int columnCount)
        {
            Row = row; Column = column; RowCount = rowCount; ColumnCount = columnCount;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public int RowCount { get; private set; }
        public int ColumnCount { get; private set; }

        public bool Contains(int row, int column)
        {
            return (Row == -1 || (row >= Row && row < Row + RowCount)) && (Column == -1 || (column >= Column && column < Column + ColumnCount));
        }

        public bool Intersects(int row, int column, int rowCount, int columnCount)
        {
            return (Row == -1 || (row < Row + RowCount && Row < row + rowCount)) && (Column == -1 || (column < Column + ColumnCount && Column < column + columnCount));
        }

        public override bool Equals(object obj)
        {
            CellRange o = obj as CellRange;
            return o != null && o.Row == Row && o.Column == Column && o.RowCount == RowCount && o.ColumnCount == ColumnCount;
        }

        public override int GetHashCode()
        {
            return Row ^ (Column << 8) ^ (RowCount << 16) ^ (ColumnCount << 24);
        }
    }

    public class BorderLine
    {
        public BorderLine(Color color) : this(color, BorderLineStyle.Thin) { }

        public BorderLine(Color color, BorderLineStyle style)
        {
            Color = color; Style = style;
        }

        public Color Color { get; private set; }
        public BorderLineStyle Style { get; private set; }
    }

    public interface IFormatter
    {
        string FormatString { get; }
        string Format(object obj);
    }

    /// <summary>A .NET format string applied to numbers and dates ("General" or empty leaves the value as it is).</summary>
    public class GeneralFormatter : IFormatter
    {
        public GeneralFormatter() : this("General") { }

        public GeneralFormatter(string formatString)
        {
            FormatString = formatString;
        }

        public GeneralFormatter(FormatMode formatMode, string formatString)
        {
            FormatString = formatString;
        }

        public string FormatString { get; private set; }

        public string Format(object obj)
        {
            if (obj == null) return string.Empty;
            if (string.IsNullOrEmpty(FormatString) || FormatString == "General" || FormatString == "@") return Convert.ToString(obj);
            IFormattable f = obj as IFormattable;
            return f != null ? f.ToString(FormatString, null) : Convert.ToString(obj);
        }
    }
}
