// Stand-in for GrapeCity Spread for WPF (namespace GrapeCity.Windows.SpreadSheet.UI): the GcSpreadSheet control,
// its view, and the event arguments the program handles. Not served by any registry here. The control holds a
// Workbook (sheets, active sheet) and the options the program sets; it draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GrapeCity.Windows.SpreadSheet.Data;

namespace GrapeCity.Windows.SpreadSheet.UI
{
    public enum HitTestType { Empty = 0, Corner = 1, SheetCorner = Corner, ColumnHeader = 2, RowHeader = 3, Viewport = 4, SheetCells = Viewport, TabStrip = 5 }

    public class ViewportHitTestInformation
    {
        public int Row { get; set; } = -1;
        public int Column { get; set; } = -1;
    }

    public class HitTestInformation
    {
        public HitTestType HitTestType { get; set; }
        public ViewportHitTestInformation ViewportInfo { get; set; }
    }

    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(int row, int column)
        {
            Row = row; Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class CellDoubleClickEventArgs : CellClickEventArgs
    {
        public CellDoubleClickEventArgs(int row, int column) : base(row, column) { }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class EnterCellEventArgs : EventArgs
    {
        public EnterCellEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class ViewportEventArgs : EventArgs
    {
        public ViewportEventArgs(int oldIndex, int newIndex) { OldIndex = oldIndex; NewIndex = newIndex; }
        public int OldIndex { get; private set; }
        public int NewIndex { get; private set; }
    }

    public class ActionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void SpreadAction(object sender, ActionEventArgs e);

    /// <summary>A key with modifiers, the key of a view's KeyMap.</summary>
    public struct KeyStroke : IEquatable<KeyStroke>
    {
        public KeyStroke(Key key, ModifierKeys modifiers) : this() { Key = key; Modifiers = modifiers; }
        public Key Key { get; private set; }
        public ModifierKeys Modifiers { get; private set; }
        public bool Equals(KeyStroke other) { return Key == other.Key && Modifiers == other.Modifiers; }
        public override bool Equals(object obj) { return obj is KeyStroke && Equals((KeyStroke)obj); }
        public override int GetHashCode() { return ((int)Key << 4) ^ (int)Modifiers; }
    }

    /// <summary>The view of the control: key map, cell editing, hit tests.</summary>
    public class SheetView : Control
    {
        private readonly GcSpreadSheet owner;

        internal SheetView(GcSpreadSheet owner)
        {
            this.owner = owner;
            KeyMap = new Dictionary<KeyStroke, SpreadAction>();
        }

        public Dictionary<KeyStroke, SpreadAction> KeyMap { get; private set; }
        public bool ValidateForPasting { get; set; }
        /// <summary>No cell editor is open in the stand-in, so there is nothing to stop.</summary>
        public bool StopCellEditing(bool cancel)
        {
            return true;
        }

        /// <summary>Which part of the sheet lies under a point; with nothing drawn the point maps through the row heights and column widths.</summary>
        public HitTestInformation HitTest(double x, double y)
        {
            return owner.HitTest(x, y);
        }

        public int GetViewportTopRow(int rowViewportIndex) { return owner.GetViewportTopRow(rowViewportIndex); }
        public int GetViewportLeftColumn(int columnViewportIndex) { return owner.GetViewportLeftColumn(columnViewportIndex); }
    }

    public class SpreadView : SheetView
    {
        internal SpreadView(GcSpreadSheet owner) : base(owner) { }
    }

    /// <summary>The spreadsheet control: a workbook of sheets with an active sheet and cell.</summary>
    public class GcSpreadSheet : Control
    {
        private Workbook workbook;

        public GcSpreadSheet()
        {
            workbook = new Workbook();
            workbook.Sheets.Add(new Worksheet("Sheet1"));
            View = new SpreadView(this);
            TabStripVisibility = Visibility.Visible;
            CanUserDragDrop = true;
            CanUserDragFill = true;
            CanUserEditFormula = true;
            CanUserUndo = true;
            CanUserZoom = true;
            ShowDragDropTip = true;
            ShowDragFillTip = true;
            TabStripEditable = true;
            TabStripInsertTab = true;
        }

        public SpreadView View { get; private set; }
        public Workbook Workbook { get { return workbook; } }
        public WorksheetCollection Sheets { get { return workbook.Sheets; } }

        public Worksheet ActiveSheet
        {
            get { return workbook.ActiveSheet; }
        }

        public int ActiveSheetIndex
        {
            get { return workbook.ActiveSheetIndex; }
            set { workbook.ActiveSheetIndex = value; }
        }

        public bool Protect { get { return workbook.Protect; } set { workbook.Protect = value; } }
        public Visibility TabStripVisibility { get; set; }
        public bool TabStripEditable { get; set; }
        public bool TabStripInsertTab { get; set; }
        public bool AutoClipboard { get; set; }
        public ClipboardPasteOptions ClipBoardOptions { get; set; }
        public bool CanUserDragDrop { get; set; }
        public bool CanUserDragFill { get; set; }
        public bool CanUserEditFormula { get; set; }
        public bool CanUserUndo { get; set; }
        public bool CanUserZoom { get; set; }
        public bool ShowDragDropTip { get; set; }
        public bool ShowDragFillTip { get; set; }
        public bool ShowFreezeLine { get; set; }
        public bool ShowRowRangeGroup { get; set; }
        public bool ShowColumnRangeGroup { get; set; }

        public event EventHandler<CellClickEventArgs> CellClick;
        public event EventHandler<CellDoubleClickEventArgs> CellDoubleClick;
        public event EventHandler<CellEventArgs> ValueChanged;
        public event EventHandler<EnterCellEventArgs> EnterCell;
        public event EventHandler SelectionChanged;
        public event EventHandler<ViewportEventArgs> TopRowChanged;
        public event EventHandler<ViewportEventArgs> LeftColumnChanged;
        public event EventHandler<ValidationDragDropBlockEventArgs> ValidationDragDropBlock;
        public event EventHandler<ValidationPastingEventArgs> ValidationPasting;
        public event EventHandler<ClipboardPastingEventArgs> ClipboardPasting;
        public event EventHandler<ValidationErrorEventArgs> ValidationError;

        // ---- files ---------------------------------------------------------------------------------------

        public void OpenExcel(Stream stream) { workbook.OpenExcel(stream); }
        public void OpenExcel(string path) { workbook.OpenExcel(path); }
        public void SaveExcel(Stream stream, ExcelFileFormat format) { workbook.SaveExcel(stream, format); }
        public void SaveExcel(Stream stream, ExcelFileFormat format, ExcelSaveFlags flags) { workbook.SaveExcel(stream, format, flags); }
        public void SaveExcel(string path, ExcelFileFormat format) { workbook.SaveExcel(path, format); }
        public void OpenXml(Stream stream) { workbook.OpenXml(stream); }
        public void OpenXml(string path) { workbook.OpenXml(path); }

        // ---- view ----------------------------------------------------------------------------------------

        public HitTestInformation HitTest(double x, double y)
        {
            Worksheet sheet = ActiveSheet;
            HitTestInformation info = new HitTestInformation { HitTestType = HitTestType.Empty };
            if (sheet == null) return info;
            int row = -1, column = -1;
            double h = 0, w = 0;
            for (int r = 0; r < sheet.RowCount; r++)
            {
                h += sheet.Rows[r].ActualHeight;
                if (y < h) { row = r; break; }
            }
            for (int c = 0; c < sheet.ColumnCount; c++)
            {
                w += sheet.Columns[c].ActualWidth;
                if (x < w) { column = c; break; }
            }
            // Unlike the real control, this stub has no headers and no scroll offset, so cell
            // (0,0) sits at the origin and no header hit type is ever returned. For example, with
            // 20-unit rows, y = 45 passes 20 and 40 and stops at row 2. A point beyond the last
            // row or column, or at a negative coordinate, gives Empty.
            if (row >= 0 && column >= 0 && x >= 0 && y >= 0)
            {
                info.HitTestType = HitTestType.Viewport;
                info.ViewportInfo = new ViewportHitTestInformation { Row = row, Column = column };
            }
            return info;
        }

        /// <summary>
        /// The stub has a single viewport, so both active viewport indices are fixed at 0; the real
        /// control can split the sheet into several viewports.
        /// </summary>
        public int GetActiveRowViewportIndex() { return 0; }
        public int GetActiveColumnViewportIndex() { return 0; }
        private int topRow, leftColumn;

        /// <summary>
        /// The viewport index is ignored here: one top row and one left column are shared by every
        /// index, where the real control keeps them per viewport.
        /// </summary>
        public int GetViewportTopRow(int rowViewportIndex) { return topRow; }
        public int GetViewportLeftColumn(int columnViewportIndex) { return leftColumn; }

        /// <summary>Scrolls so that the row is the top one; TopRowChanged is raised.</summary>
        public void SetViewportTopRow(int rowViewportIndex, int value)
        {
            if (value == topRow) return;
            int old = topRow;
            topRow = value;
            TopRowChanged?.Invoke(this, new ViewportEventArgs(old, value));
        }

        /// <summary>Scrolls so that the column is the left one; LeftColumnChanged is raised.</summary>
        public void SetViewportLeftColumn(int columnViewportIndex, int value)
        {
            if (value == leftColumn) return;
            int old = leftColumn;
            leftColumn = value;
            LeftColumnChanged?.Invoke(this, new ViewportEventArgs(old, value));
        }

        public void ShowCell(int rowViewportIndex, int columnViewportIndex, int row, int column, VerticalPosition verticalPosition, HorizontalPosition horizontalPosition)
        {
            ShowRow(rowViewportIndex, row, verticalPosition);
            ShowColumn(columnViewportIndex, column, horizontalPosition);
        }

        /// <summary>
        /// The VerticalPosition and HorizontalPosition arguments are ignored in this stub, so the
        /// row or column always becomes the top or left one; the real control places it according
        /// to the position asked for.
        /// </summary>
        public void ShowRow(int rowViewportIndex, int row, VerticalPosition verticalPosition) { SetViewportTopRow(rowViewportIndex, row); }
        public void ShowColumn(int columnViewportIndex, int column, HorizontalPosition horizontalPosition) { SetViewportLeftColumn(columnViewportIndex, column); }

        public void ShowActiveCell(VerticalPosition verticalPosition, HorizontalPosition horizontalPosition)
        {
            ShowRow(0, ActiveSheet.ActiveRowIndex, verticalPosition);
            ShowColumn(0, ActiveSheet.ActiveColumnIndex, horizontalPosition);
        }

        /// <summary>Widens the column of the active sheet to its longest text (about 7 units a character).</summary>
        public void AutoFitColumn(int column)
        {
            Worksheet sheet = ActiveSheet;
            double width = 0;
            // The stub estimates width from the character count instead of measuring rendered
            // text. A 10-character cell gives 76 and an empty one gives 6, so any sheet with rows
            // sets a width, which can narrow the column as well as widen it.
            for (int r = 0; r < sheet.RowCount; r++) width = Math.Max(width, sheet.Cells[r, column].Text.Length * 7 + 6);
            if (width > 0) sheet.Columns[column].Width = width;
        }

        public bool AutoRefresh { get; set; } = true;
        public bool AutoRecalculation { get; set; } = true;
        public void SuspendCalcService() { if (ActiveSheet != null) ActiveSheet.SuspendCalcService(); }
        public void ResumeCalcService() { if (ActiveSheet != null) ActiveSheet.ResumeCalcService(); }

        /// <summary>Printing needs a printer and the drawn sheet; the stand-in draws nothing, so nothing is printed.</summary>
        public void Print(int sheetIndex) { }

        /// <summary>
        /// This is an empty body here, since the stub has no drawing to refresh.
        /// </summary>
        public void Invalidate() { }
        public void SuspendEvent() { if (ActiveSheet != null) ActiveSheet.SuspendEvent(); }
        public void ResumeEvent() { if (ActiveSheet != null) ActiveSheet.ResumeEvent(); }
    }

    /// <summary>A WPF element that floats over the sheet; kept with the sheet, drawn by nobody here.</summary>
    public abstract class CustomFloatingObject : System.Xml.Serialization.IXmlSerializable
    {
        protected CustomFloatingObject() { }
        public abstract FrameworkElement Content { get; }
        public System.Xml.Schema.XmlSchema GetSchema() { return null; }
        public virtual void ReadXml(System.Xml.XmlReader reader) { reader.Skip(); }
        public virtual void WriteXml(System.Xml.XmlWriter writer) { }
    }

    public enum VerticalPosition { Top = 0, Center = 1, Bottom = 2, Nearest = 3 }

    public enum HorizontalPosition { Left = 0, Center = 1, Right = 2, Nearest = 3 }

    public class ValidationDragDropBlockEventArgs : EventArgs
    {
    }

    public class ValidationPastingEventArgs : EventArgs
    {
        public ValidationPastingEventArgs(CellRange toRange) { ToRange = toRange; }
        public CellRange ToRange { get; private set; }
        public bool IsInvalid { get; set; }
    }

    public class ClipboardPastingEventArgs : EventArgs
    {
        public ClipboardPastingEventArgs(ClipboardPasteOptions options, bool isCutting) { PasteOption = options; IsCutting = isCutting; }
        public bool IsCutting { get; private set; }
        public ClipboardPasteOptions PasteOption { get; set; }
    }

    public class ValidationErrorEventArgs : EventArgs
    {
        public ValidationErrorEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public UndoRedo.DataValidationResult ValidationResult { get; set; }
    }
}

namespace GrapeCity.Windows.SpreadSheet.UI.UndoRedo
{
    public enum DataValidationResult { ForceApply = 0, Discard = 1, Retry = 2 }
}
