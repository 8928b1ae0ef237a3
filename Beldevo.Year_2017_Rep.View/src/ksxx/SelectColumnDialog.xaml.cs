/*
 * A modal dialog that lets the user pick which grid columns to show. Each given column is wrapped
 * in a ColumnViewModel whose IsSelected starts true for left-fixed columns, and the list box binds
 * to that collection. The buttons select every item, no item, or only the default field names, a
 * double-click toggles one item, and OK or Cancel sets DialogResult. The caller reads the choices
 * from Columns after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace Beldevo.Year_2017_Rep.View.ksxx
{
    /// <summary>
    /// SelectColumnDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SelectColumnDialog : Window
    {
        /// <summary>
        /// 创建选择列窗体
        /// </summary>
        /// <param name="columns">所有列</param>
        public SelectColumnDialog(IEnumerable<GridColumn> columns)
        {
            InitializeComponent();
            this.ShowInTaskbar = false;

            if (columns != null)
            {
                // Columns is created only here, so the parameterless constructor leaves it null
                // and the list empty.
                this.Columns = new ObservableCollection<ColumnViewModel>();
                foreach (var c in columns)
                {
                    // The header text is kept for display, while Column keeps the grid column
                    // itself, which selectDefaultClick later matches by FieldName.
                    Columns.Add(new ColumnViewModel { IsSelected = c.Fixed == FixedStyle.Left, ColumnHeader = c.Header.ToString(), Column = c });
                }
                this.ColumnList.ItemsSource = Columns;
            }
        }

        /// <summary>
        /// 创建选择列窗体
        /// </summary>
        public SelectColumnDialog()
            : this(null)
        {
        }

        /// <summary>
        /// 返回列
        /// </summary>
        public ObservableCollection<ColumnViewModel> Columns { get; private set; }

        /// <summary>
        /// 默认显示冻结的列
        /// </summary>
        private static HashSet<string> defaultFixed = new HashSet<string>() { "dqdm", "dqmc", "lsgxdm", "dwdm", "dwmc", "xxlb" };

        /// <summary>
        /// 处理确定按钮时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void okButtonClick(object sender, RoutedEventArgs args)
        {
            // Setting DialogResult on a window shown with ShowDialog also closes it and becomes
            // the return value of ShowDialog.
            this.DialogResult = true;
        }

        /// <summary>
        /// 处理取消按钮时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void cancelButtonClick(object sender, RoutedEventArgs args)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 处理全选按钮时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void selectAllClick(object sender, RoutedEventArgs args)
        {
            foreach (var item in this.Columns)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// 处理清空选择按钮时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void clearSelectClick(object sender, RoutedEventArgs args)
        {
            foreach (var item in this.Columns)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// 处理默认值按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void selectDefaultClick(object sender, RoutedEventArgs args)
        {
            foreach (var item in this.Columns)
            {
                // The HashSet uses its default case-sensitive comparer, so a field named "DWDM" is
                // not treated as a default column and is unselected.
                if (defaultFixed.Contains(item.Column.FieldName))
                {
                    item.IsSelected = true;
                }
                else
                {
                    item.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// 处理列表双击选项同时选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void itemDoubleClick(object sender, RoutedEventArgs args)
        {
            // The sender is the double-clicked ListBoxItem, whose Content is the ColumnViewModel
            // it was generated for from Columns.
            ListBoxItem item = sender as ListBoxItem;
            ColumnViewModel column = item.Content as ColumnViewModel;
            if (column != null)
            {
                column.IsSelected = !column.IsSelected;
            }
        }

    }
}
