/*
 * Code-behind for a window with two statistics views, one by indicator and one by region code,
 * each with a tree, a search panel and an Excel export. The constructor creates one view model as
 * DataContext. On load the window hands that view model its Container, fills every combo box from
 * the view model's item lists, and maximizes. The remaining handlers forward clicks and
 * double-clicks to the view model and hide search panels. The expander handlers load children for
 * the row being expanded.
 */
using IxvoLia.CustomControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IxvoLia.Unity;
using IxvoLia.Model;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.View.jbyytj
{
    /// <summary>
    /// jbyytj.xaml 的交互逻辑
    /// </summary>
    public partial class jbyytj
    {
        /// <summary>
        /// One instance, created in the constructor and shared by every handler of this window.
        /// </summary>
        private jbyytjViewModel _ViewModel;

        public jbyytj()
        {
            InitializeComponent();
            _ViewModel = new jbyytjViewModel();
            this.DataContext = _ViewModel;
        }

        #region 事件响应
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Passed at load time rather than in the constructor, so the view model has no
            // Container until Loaded fires.
            _ViewModel.Container = this.Container;

            // 加载“分类统计-按指标”下拉选项
            cmbCxflStatisticByIndex.ItemsSource = _ViewModel.CxflStatisticByIndexItems;
            cmbLsgxStatisticByIndex.ItemsSource = _ViewModel.LsgxlStatisticByIndexItems;
            cmbXxlbStatisticByIndex.ItemsSource = _ViewModel.XxlbStatisticByIndexItems;
            cmbChangeTypeStatisticByIndex.ItemsSource = _ViewModel.ChangeTypeStatisticByIndexItems;
            cmbChangeReasonStatisticByIndex.ItemsSource = _ViewModel.ChangeReasonStatisticByIndexItems;

            // 加载“分类统计-按地区代码”下拉选项
            cmbXxlbStatisticByDqdm.ItemsSource = _ViewModel.XxlbStatisticByDqdmItems;
            cmbCxflStatisticByDqdm.ItemsSource = _ViewModel.CxflStatisticByDqdmItems;
            cmbLsgxStatisticByDqdm.ItemsSource = _ViewModel.LsgxlStatisticByDqdmItems;
            cmbJTableStatisticByDqdm.ItemsSource = _ViewModel.JTableStatisticByDqdmItems;
            cmbZhiBiaoStatisticByDqdm.ItemsSource = _ViewModel.ZhiBiaoStatisticByDqdmItems;
            cmbChangeTypeStatisticByDqdm.ItemsSource = _ViewModel.ChangeTypeStatisticByDqdmItems;
            cmbChangeReasonStatisticByDqdm.ItemsSource = _ViewModel.ChangeReasonStatisticByDqdmItems;

            // 窗体最大化
            WindowState = System.Windows.WindowState.Maximized;
        }

        // 按指标——搜索框关闭
        private void btnSearchCloseStatisticByIndex_Click(object sender, RoutedEventArgs e)
        {
            _ViewModel.SearchVisibleStatisticByIndex = Visibility.Collapsed;
        }

        // 按指标——搜索框 - 搜索记录双击
        void searchedListStatisticByIndex_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The tree control is passed in so the view model can select the searched node inside
            // it. The panel is hidden afterwards.
            _ViewModel.SetSelectedTreeNodeStatisticByIndex(treeStatisticByIndex);
            _ViewModel.SearchVisibleStatisticByIndex = Visibility.Collapsed;
        }

        // 按地区代码——搜索框关闭
        private void btnSearchCloseStatisticByDqdm_Click(object sender, RoutedEventArgs e)
        {
            _ViewModel.SearchVisibleStatisticByDqdm = Visibility.Collapsed;
        }

        // 按地区代码——搜索框 - 搜索记录双击
        void searchedListStatisticByDqdm_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Hidden first, so the panel closes even when no search result is selected.
            _ViewModel.SearchVisibleStatisticByDqdm = Visibility.Collapsed;

            if (_ViewModel.SearchedSchoolStatisticByDqdm != null)
            {
                // Uses the logged-in account's region code together with the chosen school's XXDM,
                // then scrolls the tree to the selected node. UserContext.Instance.Account is used
                // here without a null check.
                _ViewModel.SetSelectedTreeNodeStatisticByDqdm(UserContext.Instance.Account.DQDM, _ViewModel.SearchedSchoolStatisticByDqdm.School.XXDM);
                _ViewModel.ScrollSelectedItemIntoViewStatisticByDqdm(treeStatisticByDqdm);
            }
        }

        // 按指标——导出到Excel按钮单击
        private void btnExportExcelStatisticByIndex_Click(object sender, RoutedEventArgs e)
        {
            _ViewModel.ExportToExcelCmdStatisticByIndex();
        }

        // 按地区代码——导出到Excel按钮单击
        private void btnExportToExcelStatisticByDqdm_Click(object sender, RoutedEventArgs e)
        {
            _ViewModel.ExportToExcelCmdStatisticByDqdm();
        }

        private void Expander_CheckedStatisticByIndex(object sender, RoutedEventArgs e)
        {
            // Walks up the visual tree from the toggle button to the row that owns it. Nothing
            // loads when no such row is found.
            TreeListViewItem container = FindParent.FindVisualParent<TreeListViewItem>(e.Source as ToggleButton);

            if (container == null)
                return;

            // Loads children for the expanded row's data. The DataContext becomes null here if it
            // is not a ModelJbyytj.
            _ViewModel.LoadNodeStatisticByIndex(container.DataContext as ModelJbyytj);
        }

        private void Expander_CheckedStatisticByDqdm(object sender, RoutedEventArgs e)
        {
            TreeListViewItem container = FindParent.FindVisualParent<TreeListViewItem>(e.Source as ToggleButton);

            if (container == null)
                return;

            // Same lazy loading as the by-indicator handler, but for the by-region-code tree.
            _ViewModel.LoadNodeStatisticByDqdm(container.DataContext as ModelJbyytj);
        }
        #endregion




    }
}
