/*
 * Provides a dialog that lists grid columns as checkable items, each starting checked when its
 * column is fixed to the left. The user can select all, clear all, pick a default set by field
 * name, or toggle one item by double-click, and Columns stays public for reading the choices. A
 * separate comparer orders columns in a given fixed set first, then by a ranking of field names.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System;
using System.Windows.Markup;
namespace IxvoLia.View.ksxx
{
    // 供调用者进行排序的比较器
    internal class ColumnComparer : IComparer<GridColumn>
    {
        /// <summary>
        /// Membership in this set decides which columns sort first; the constructor rejects null.
        /// </summary>
        private HashSet<GridColumn> fixedCols;

        public ColumnComparer(HashSet<GridColumn> _fixedCols)
        {
            if (_fixedCols == null)
            {
                throw new System.ArgumentException("参数_fixedCols为null");
            }
            this.fixedCols = _fixedCols;
        }

        /// <summary>
        /// Fixed columns sort before unfixed ones, and within the same group the order follows
        /// priority; e.g. dqmc (1) against dwdm (2) gives 1 - 2 = -1.
        /// </summary>
        public int Compare(GridColumn x, GridColumn y)
        {
            // 冻结项优先
            bool firstIsFixed = fixedCols.Contains(x);
            bool secondIsFixed = fixedCols.Contains(y);

            if (firstIsFixed && !secondIsFixed) return -1;
            if (!firstIsFixed && secondIsFixed) return 1;
            return priority(x.FieldName) - priority(y.FieldName);
        }

        /// <summary>
        /// Ranks the six listed field names 0 to 5 and any other name 6, so unlisted fields compare
        /// as equal to each other; matching is case-sensitive.
        /// </summary>
        private int priority(string fieldName)
        {
            switch (fieldName)
            {
                case "dwdm": return 2;
                case "dwmc": return 3;
                case "dqdm": return 0;
                case "dqmc": return 1;
                case "lsgxdm": return 5;
                case "xxlb": return 4;
            }
            return 6;
        }
    }

    public class ColumnViewModel : INotifyPropertyChanged
    {
        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                // Notifies only on an actual change, so setting the same value raises no event.
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.notify("IsSelected");
                }
            }
        }

        private string columnHeader;
        public string ColumnHeader
        {
            get
            {
                return this.columnHeader;
            }
            set
            {
                // Ordinal comparison treats null and any text as different, so going from null to
                // a header notifies.
                if (string.CompareOrdinal(this.columnHeader, value) != 0)
                {
                    this.columnHeader = value;
                    this.notify("ColumnHeader");
                }
            }
        }

        public GridColumn Column { get; set; }

        #region INotifyPropertyChanged Members

        private void notify(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    /// <summary>
    /// SelectColumnDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SelectColumnDialog : Window
    {
        //设置默认冻结项
        private static HashSet<string> defaultFixed = new HashSet<string>() {"dqdm", "dqmc", "lsgxdm", "dwdm", "dwmc", "xxlb"};

        public SelectColumnDialog(IEnumerable<GridColumn> columns)
        {
            this.InitializeComponent();
            this.ShowInTaskbar = false;

            // Columns and the list source are set only when columns are given; the parameterless
            // constructor passes null.
            if (columns != null)
            {
                this.Columns = new ObservableCollection<ColumnViewModel>();

                foreach (GridColumn column in columns)
                {
                    // The header text comes from ToString on the column's header object.
                    this.Columns.Add(new ColumnViewModel()
                        {
                            IsSelected = column.Fixed == FixedStyle.Left,
                            ColumnHeader = column.Header.ToString(),
                            Column = column
                        });
                }
                this.ColumnList.ItemsSource = this.Columns;
            }
        }

        public SelectColumnDialog()
            : this(null)
        {
        }

        public ObservableCollection<ColumnViewModel> Columns { get; private set; }

        private void okButtonClick(object sender, RoutedEventArgs args)
        {
            this.DialogResult = true;
        }

        private void cancelButtonClick(object sender, RoutedEventArgs args)
        {
            this.DialogResult = false;
        }

        private void selectAllClick(object sender, RoutedEventArgs args)
        {
            foreach (var column in this.Columns)
            {
                column.IsSelected = true;
            }
        }

        private void clearSelectClick(object sender, RoutedEventArgs args)
        {
            foreach (var column in this.Columns)
            {
                column.IsSelected = false;
            }
        }

        /// <summary>
        /// Selects exactly the columns whose field name is in the default set and deselects all
        /// others.
        /// </summary>
        private void selectDefaultClick(object sender, RoutedEventArgs args)
        {
            foreach (var column in this.Columns)
            {
                if (SelectColumnDialog.defaultFixed.Contains(column.Column.FieldName))
                {
                    column.IsSelected = true;
                }
                else
                {
                    column.IsSelected = false;
                }
            }
        }

        private void itemDoubleClick(object sender, RoutedEventArgs args)
        {
            // Content that is not a ColumnViewModel is ignored.
            var item = (sender as ListBoxItem);
            ColumnViewModel model = item.Content as ColumnViewModel;
            if (model != null)
            {
                model.IsSelected = !model.IsSelected;
            }
        }
    }
}
