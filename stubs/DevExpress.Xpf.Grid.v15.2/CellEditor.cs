// Stand-in for DevExpress.Xpf.Grid.CellEditor, EditGridCellData, RowData and RowHandle (stubs/, see
// README): the element that shows one cell. Its content is the cell's data (column, view, row, value)
// drawn with the column's CellTemplateSelector (called with the editor as container) or CellTemplate;
// without a template it shows the value's text.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class RowHandle
    {
        public RowHandle(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    public class RowData
    {
        public RowData(object row, int rowHandle)
        {
            Row = row;
            RowHandle = new RowHandle(rowHandle);
        }

        public object Row { get; private set; }

        public RowHandle RowHandle { get; private set; }
    }

    public class EditGridCellData
    {
        public GridColumn Column { get; internal set; }

        public DataViewBase View { get; internal set; }

        public RowData RowData { get; internal set; }

        public object Value { get; internal set; }
    }

    public class CellEditor : ContentControl
    {
        private readonly GridControl _grid;
        private readonly GridColumn _column;
        private readonly object _row;

        internal CellEditor(GridControl grid, GridColumn column, object row)
        {
            _grid = grid;
            _column = column;
            _row = row;
            Loaded += (s, e) => UpdateDisplayText();
            UpdateDisplayText();
        }

        /// <summary>Reads the cell's value again and redraws it.</summary>
        public void UpdateDisplayText()
        {
            var data = new EditGridCellData
            {
                Column = _column,
                View = _grid.View,
                RowData = new RowData(_row, _grid.GetRowHandle(_row)),
                Value = GridControl.GetFieldValue(_row, _column.FieldName)
            };
            DataTemplate template = null;
            if (_column.CellTemplateSelector != null)
                template = _column.CellTemplateSelector.SelectTemplate(data, this);
            if (template == null)
                template = _column.CellTemplate;

            DataContext = data;
            ContentTemplate = template;
            if (template != null)
                Content = data;
            else
                Content = data.Value == null || data.Value is DBNull ? string.Empty : Convert.ToString(data.Value);
        }
    }
}
