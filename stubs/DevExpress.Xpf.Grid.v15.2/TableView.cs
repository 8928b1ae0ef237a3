// Stand-in for DevExpress.Xpf.Grid.DataViewBase, TableView, TableViewHitInfo and GridCell (stubs/, see
// README): the view of a GridControl: which cells are selected, what lies under the mouse, copying the
// selected cells and exporting the shown columns and rows to an Excel file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using DevExpress.XtraPrinting;

namespace DevExpress.Xpf.Grid
{
    public class DataViewBase : Control
    {
        public GridControl Grid { get; internal set; }
    }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }
    }

    public class TableViewHitInfo
    {
        internal TableViewHitInfo(int rowHandle, GridColumn column, bool inRow, bool inRowCell)
        {
            RowHandle = rowHandle;
            Column = column;
            InRow = inRow;
            InRowCell = inRowCell;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public bool InRow { get; private set; }

        public bool InRowCell { get; private set; }
    }

    public class TableView : DataViewBase
    {
        /// <summary>The selected cells, by row and then in shown column order.</summary>
        public IList<GridCell> GetSelectedCells()
        {
            if (Grid == null)
                return new List<GridCell>();
            List<GridColumn> shown = Grid.GetShownColumns();
            return Grid.DataGrid.SelectedCells
                .Select(c => new GridCell(Grid.GetRowHandle(c.Item), Grid.GetGridColumn(c.Column)))
                .OrderBy(c => c.RowHandle).ThenBy(c => shown.IndexOf(c.Column))
                .ToList();
        }

        /// <summary>Selects the block of cells from the start cell to the end cell (both included).</summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            if (Grid == null)
                return;
            List<GridColumn> shown = Grid.GetShownColumns();
            int firstColumn = shown.IndexOf(startColumn), lastColumn = shown.IndexOf(endColumn);
            if (firstColumn < 0 || lastColumn < 0)
                return;
            if (firstColumn > lastColumn) { int t = firstColumn; firstColumn = lastColumn; lastColumn = t; }
            int firstRow = System.Math.Max(0, System.Math.Min(startRowHandle, endRowHandle));
            int lastRow = System.Math.Min(Grid.VisibleRowCount - 1, System.Math.Max(startRowHandle, endRowHandle));
            DataGrid dataGrid = Grid.DataGrid;
            for (int row = firstRow; row <= lastRow; row++)
                for (int col = firstColumn; col <= lastColumn; col++)
                    dataGrid.SelectedCells.Add(new DataGridCellInfo(dataGrid.Items[row], Grid.GetDataGridColumn(shown[col])));
        }

        /// <summary>Finds the row and cell that hold the element (e.g. a mouse event's OriginalSource).</summary>
        public TableViewHitInfo CalcHitInfo(DependencyObject d)
        {
            DataGridCell cell = null;
            DataGridRow row = null;
            for (DependencyObject current = d; current != null && row == null; current = Parent(current))
            {
                if (cell == null) cell = current as DataGridCell;
                row = current as DataGridRow;
            }
            if (Grid == null || row == null)
                return new TableViewHitInfo(GridControl.InvalidRowHandle, null, false, false);
            return new TableViewHitInfo(Grid.GetRowHandle(row.Item), cell == null ? null : Grid.GetGridColumn(cell.Column), true, cell != null);
        }

        /// <summary>Copies the selected cells' display texts, tab-separated, one line per row.</summary>
        public void CopySelectedCellsToClipboard()
        {
            // This stub copies only the selected cells' display texts and writes no line of column
            // headers, while the DevExpress view adds a header line by default through
            // ClipboardCopyWithHeaders.
            var text = new StringBuilder();
            foreach (var row in GetSelectedCells().GroupBy(c => c.RowHandle))
                text.AppendLine(string.Join("\t", row.Select(c => Grid.GetCellDisplayText(c.RowHandle, c.Column))));
            if (text.Length > 0)
                Clipboard.SetText(text.ToString());
        }

        public void ExportToXls(string filePath, XlsExportOptions options)
        {
            using (var stream = File.Create(filePath))
                ExcelExport.Write(this, stream, false, options);
        }

        public void ExportToXls(Stream stream)
        {
            ExcelExport.Write(this, stream, false, new XlsExportOptions());
        }

        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            using (var stream = File.Create(filePath))
                ExcelExport.Write(this, stream, true, options);
        }

        public void ExportToXlsx(Stream stream)
        {
            ExcelExport.Write(this, stream, true, new XlsxExportOptions());
        }

        private static DependencyObject Parent(DependencyObject d)
        {
            if (d is Visual || d is System.Windows.Media.Media3D.Visual3D)
                return VisualTreeHelper.GetParent(d) ?? LogicalTreeHelper.GetParent(d);
            return LogicalTreeHelper.GetParent(d);
        }
    }
}
