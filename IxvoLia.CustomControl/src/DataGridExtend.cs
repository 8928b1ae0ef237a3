using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IxvoLia.CustomControl
{
    /// <summary>
    /// The DataGrid of the list views. Besides the plain DataGrid it raises RowDoubleClick when a
    /// row (not the header or the empty area) is double-clicked; the view models that take the
    /// grid's events through EventToCommand recognise it by its RowDoubleClickRoutedEventArgs and
    /// read the row from the grid's SelectedItem.
    /// </summary>
    public class DataGridExtend : DataGrid
    {
        public static readonly RoutedEvent RowDoubleClickEvent =
            EventManager.RegisterRoutedEvent("RowDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DataGridExtend));

        public event RoutedEventHandler RowDoubleClick
        {
            add { AddHandler(RowDoubleClickEvent, value); }
            remove { RemoveHandler(RowDoubleClickEvent, value); }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var source = e.OriginalSource as DependencyObject;
            while (source != null && !(source is DataGridRow) && source != this)
            {
                source = (source is Visual || source is System.Windows.Media.Media3D.Visual3D)
                    ? VisualTreeHelper.GetParent(source) : LogicalTreeHelper.GetParent(source);
            }
            var row = source as DataGridRow;
            if (row != null)
            {
                RaiseEvent(new RowDoubleClickRoutedEventArgs(RowDoubleClickEvent, this, row.Item));
            }
        }
    }

    /// <summary>
    /// The arguments of DataGridExtend.RowDoubleClick: Source is the grid, Item the row's data.
    /// </summary>
    public class RowDoubleClickRoutedEventArgs : RoutedEventArgs
    {
        public RowDoubleClickRoutedEventArgs(RoutedEvent routedEvent, object source, object item)
            : base(routedEvent, source)
        {
            Item = item;
        }

        public object Item { get; private set; }
    }
}
