// Stand-in for DevExpress.Xpf.Grid.ColumnHeaderClickEventArgs (stubs/, see README): the column whose header was clicked.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class ColumnHeaderClickEventArgs : RoutedEventArgs
    {
        public ColumnHeaderClickEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }
}
