// Stand-in for DevExpress.Xpf.Grid.GridColumn, FixedStyle and the grid's column collection (stubs/, see
// README): a column shows the field FieldName of each row under Header; Fixed = Left keeps it at the left
// while scrolling; VisibleIndex orders the columns; CellTemplate/CellTemplateSelector draw its cells.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }

    public class GridColumn : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty = Register("FieldName", typeof(string), null);
        public static readonly DependencyProperty HeaderProperty = Register("Header", typeof(object), null);
        public static readonly DependencyProperty WidthProperty = Register("Width", typeof(double), double.NaN);
        public static readonly DependencyProperty MinWidthProperty = Register("MinWidth", typeof(double), 0d);
        /// <summary>
        /// In this stub Right only places the column last without freezing it, whereas DevExpress
        /// keeps a Right column fixed at the right edge.
        /// </summary>
        public static readonly DependencyProperty FixedProperty = Register("Fixed", typeof(FixedStyle), FixedStyle.None);
        public static readonly DependencyProperty VisibleIndexProperty = Register("VisibleIndex", typeof(int), -1);
        public static readonly DependencyProperty CellTemplateProperty = Register("CellTemplate", typeof(DataTemplate), null);
        public static readonly DependencyProperty CellTemplateSelectorProperty = Register("CellTemplateSelector", typeof(DataTemplateSelector), null);

        private static DependencyProperty Register(string name, System.Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(GridColumn), new PropertyMetadata(defaultValue, OnColumnChanged));
        }

        private static void OnColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GridColumn)d).NotifyOwner();
        }

        private int _initCount;

        internal GridControl Owner { get; set; }

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public double MinWidth
        {
            get { return (double)GetValue(MinWidthProperty); }
            set { SetValue(MinWidthProperty, value); }
        }

        public FixedStyle Fixed
        {
            get { return (FixedStyle)GetValue(FixedProperty); }
            set { SetValue(FixedProperty, value); }
        }

        /// <summary>Position among the shown columns; -1 keeps the column at its place in Columns.</summary>
        public int VisibleIndex
        {
            get { return (int)GetValue(VisibleIndexProperty); }
            set { SetValue(VisibleIndexProperty, value); }
        }

        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        public DataTemplateSelector CellTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); }
            set { SetValue(CellTemplateSelectorProperty, value); }
        }

        /// <summary>Changes made until EndInit reach the grid at once.</summary>
        public override void BeginInit()
        {
            if (_initCount++ == 0) base.BeginInit();
        }

        public override void EndInit()
        {
            if (_initCount == 0) return;
            if (--_initCount == 0) base.EndInit();
            NotifyOwner();
        }

        private void NotifyOwner()
        {
            if (_initCount == 0 && Owner != null)
                Owner.OnColumnsChanged();
        }
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
    }
}
