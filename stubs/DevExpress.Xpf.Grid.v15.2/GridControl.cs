// Stand-in for DevExpress.Xpf.Grid.GridControl (stubs/, see README): shows ItemsSource (a list, or a
// DataTable through its default view) in a WPF DataGrid with one read-only column per GridColumn.
// A row handle is the row's index in the shown rows; the stand-in neither sorts nor groups, so a row's
// visible index is its handle. Selection is by cells; SelectedItem is the row of the current cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : Control
    {
        public const int InvalidRowHandle = int.MinValue;

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(GridControl),
                new PropertyMetadata(null, (d, e) => ((GridControl)d).OnItemsSourceChanged()));

        private readonly DataGrid _dataGrid;
        private readonly Dictionary<DataGridColumn, GridColumn> _shownColumns = new Dictionary<DataGridColumn, GridColumn>();
        private DataViewBase _view;

        public GridControl()
        {
            // Users can't drag columns to new places here, unlike the DevExpress grid, whose table
            // view lets them move columns by default.
            _dataGrid = new DataGrid
            {
                AutoGenerateColumns = false,
                IsReadOnly = true,
                CanUserSortColumns = false,
                CanUserReorderColumns = false,
                CanUserAddRows = false,
                CanUserDeleteRows = false,
                SelectionUnit = DataGridSelectionUnit.CellOrRowHeader,
                SelectionMode = DataGridSelectionMode.Extended,
                HeadersVisibility = DataGridHeadersVisibility.Column
            };
            AddVisualChild(_dataGrid);
            AddLogicalChild(_dataGrid);
            Columns = new GridColumnCollection();
            Columns.CollectionChanged += Columns_CollectionChanged;
            View = new TableView();
        }

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public GridColumnCollection Columns { get; private set; }

        public DataViewBase View
        {
            get { return _view; }
            set
            {
                if (_view != null) _view.Grid = null;
                _view = value;
                if (_view != null) _view.Grid = this;
            }
        }

        /// <summary>The row of the current cell.</summary>
        public object SelectedItem
        {
            get { return _dataGrid.CurrentItem; }
            set
            {
                if (value == null || !_dataGrid.Items.Contains(value))
                {
                    _dataGrid.CurrentItem = null;
                    return;
                }
                _dataGrid.CurrentItem = value;
                _dataGrid.ScrollIntoView(value);
            }
        }

        /// <summary>The rows that hold a selected cell, in row order.</summary>
        public IList SelectedItems
        {
            get
            {
                return _dataGrid.SelectedCells.Select(c => c.Item).Distinct()
                    .OrderBy(item => _dataGrid.Items.IndexOf(item)).ToList();
            }
        }

        public int VisibleRowCount
        {
            get { return _dataGrid.Items.Count; }
        }

        /// <summary>The stand-in shows no group rows.</summary>
        public bool IsGrouped
        {
            get { return false; }
        }

        internal DataGrid DataGrid
        {
            get { return _dataGrid; }
        }

        public void RefreshData()
        {
            _dataGrid.Items.Refresh();
        }

        public void UnselectAll()
        {
            _dataGrid.UnselectAllCells();
        }

        /// <summary>Begin/EndSelection bracket a group of selection changes; the DataGrid shows each change
        /// as it is made, so there is nothing to hold back.</summary>
        public void BeginSelection()
        {
        }

        public void EndSelection()
        {
        }

        public int GetRowHandleByVisibleIndex(int visibleIndex)
        {
            return visibleIndex >= 0 && visibleIndex < VisibleRowCount ? visibleIndex : InvalidRowHandle;
        }

        public int GetRowVisibleIndexByHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < VisibleRowCount ? rowHandle : -1;
        }

        public object GetCellValue(int rowHandle, GridColumn column)
        {
            if (column == null || rowHandle < 0 || rowHandle >= VisibleRowCount)
                return null;
            return GetFieldValue(_dataGrid.Items[rowHandle], column.FieldName);
        }

        public string GetCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetCellValue(rowHandle, column);
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value);
        }

        internal int GetRowHandle(object item)
        {
            int index = _dataGrid.Items.IndexOf(item);
            return index < 0 ? InvalidRowHandle : index;
        }

        internal GridColumn GetGridColumn(DataGridColumn column)
        {
            GridColumn gridColumn;
            return column != null && _shownColumns.TryGetValue(column, out gridColumn) ? gridColumn : null;
        }

        internal DataGridColumn GetDataGridColumn(GridColumn column)
        {
            return _shownColumns.FirstOrDefault(p => p.Value == column).Key;
        }

        /// <summary>The columns as shown: fixed-left first, then by VisibleIndex, then in Columns order.</summary>
        internal List<GridColumn> GetShownColumns()
        {
            return _dataGrid.Columns.OrderBy(c => c.DisplayIndex).Select(GetGridColumn).ToList();
        }

        internal static object GetFieldValue(object item, string fieldName)
        {
            if (item == null || string.IsNullOrEmpty(fieldName))
                return null;
            var rowView = item as System.Data.DataRowView;
            if (rowView != null)
                return rowView.Row.Table.Columns.Contains(fieldName) ? rowView[fieldName] : null;
            // Only a property of the row object itself is read, so a dotted FieldName such as
            // Customer.Name gives null here, unlike the DevExpress grid, which follows nested
            // property paths.
            PropertyDescriptor property = TypeDescriptor.GetProperties(item)[fieldName];
            return property == null ? null : property.GetValue(item);
        }

        internal void OnColumnsChanged()
        {
            _dataGrid.Columns.Clear();
            _shownColumns.Clear();
            var ordered = Columns
                .Select((c, i) => new { Column = c, Order = i })
                .OrderBy(x => x.Column.Fixed == FixedStyle.Left ? 0 : x.Column.Fixed == FixedStyle.None ? 1 : 2)
                .ThenBy(x => x.Column.VisibleIndex < 0 ? int.MaxValue : x.Column.VisibleIndex)
                .ThenBy(x => x.Order)
                .Select(x => x.Column);
            foreach (GridColumn column in ordered)
            {
                var shown = new CellColumn(this, column) { Header = column.Header, MinWidth = column.MinWidth };
                if (!double.IsNaN(column.Width)) shown.Width = column.Width;
                _shownColumns.Add(shown, column);
                _dataGrid.Columns.Add(shown);
            }
            // Right-fixed columns are only placed last and scroll with the others here, unlike
            // DevExpress, which keeps FixedStyle.Right columns pinned at the right edge.
            _dataGrid.FrozenColumnCount = Columns.Count(c => c.Fixed == FixedStyle.Left);
        }

        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (GridColumn column in e.OldItems) column.Owner = null;
            if (e.NewItems != null)
                foreach (GridColumn column in e.NewItems) column.Owner = this;
            if (e.Action == NotifyCollectionChangedAction.Reset)
                foreach (GridColumn column in _shownColumns.Values) column.Owner = null;
            OnColumnsChanged();
        }

        private void OnItemsSourceChanged()
        {
            object source = ItemsSource;
            var listSource = source as IListSource;
            _dataGrid.ItemsSource = listSource != null ? listSource.GetList() : source as IEnumerable;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException("index");
            return _dataGrid;
        }

        protected override IEnumerator LogicalChildren
        {
            get { yield return _dataGrid; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _dataGrid.Measure(constraint);
            return _dataGrid.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _dataGrid.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        /// <summary>The DataGrid column that draws a GridColumn's cells as CellEditors.</summary>
        private class CellColumn : DataGridColumn
        {
            private readonly GridControl _grid;
            private readonly GridColumn _column;

            public CellColumn(GridControl grid, GridColumn column)
            {
                _grid = grid;
                _column = column;
            }

            protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
            {
                return new CellEditor(_grid, _column, dataItem);
            }

            protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
            {
                return GenerateElement(cell, dataItem);
            }
        }
    }
}
