/*
 * Shows a tree of region nodes for the account's region code and keeps the tree's containers in
 * step with a DQDMTreeViewModel. On construction the view model loads the region record, and the
 * node that Load returns is opened with OpenDWJTable. The view model then raises node-expand and
 * school-changed events. The control answers both by forcing layout and expanding the node's
 * container. On a school change it also raises OnSelectedDQDMHandler, selects the matching item
 * and scrolls it into view. Subscriptions are dropped on Unloaded and restored on Loaded, and a
 * search button marks the first node whose name or code contains the text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxvoLia.Configuration;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.View.fxbg
{
    /// <summary>
    /// DQDMTreeUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class DQDMTreeUserControl : UserControl
    {
        /// <summary>
        /// 单位代码与名称与设置属性
        /// </summary>
        DQDMTreeViewModel viewModel;

        /// <summary>
        /// Raised from OpenDW on the UI thread with this control and the chosen node, before the
        /// tree's selection is updated.
        /// </summary>
        public event Action<Object, DQDMTreeNode> OnSelectedDQDMHandler;

        public DQDMTreeUserControl()
        {
            InitializeComponent();

            viewModel = new DQDMTreeViewModel();
            viewModel.DQDM = UserContext.Instance.Account.DQDM;
            viewModel.OnNodeExpendHandler += viewModel_OnNodeExpendHandler;

            viewModel.OnSchoolChangedHandler += viewModel_OnSchoolChangedHandler;

            this.DataContext = viewModel;
            // Show runs after DataContext is set, so the nodes the view model loads are bound to
            // the tree.
            Show(viewModel.DQDM);
            this.Unloaded += DQDMTree_Unloaded;
            this.Loaded += DQDMTree_Loaded;
        }

        /// <summary>
        /// Attaches to the view model again each time the control is loaded.
        /// </summary>
        private void DQDMTree_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing each handler before adding it keeps a single subscription. The constructor
            // has already subscribed before the first Loaded, and Unloaded removes the handlers,
            // so each unload/load cycle restores them without doubling.
            viewModel.OnNodeExpendHandler -= viewModel_OnNodeExpendHandler;
            viewModel.OnNodeExpendHandler += viewModel_OnNodeExpendHandler;
            viewModel.OnSchoolChangedHandler -= viewModel_OnSchoolChangedHandler;
            viewModel.OnSchoolChangedHandler += viewModel_OnSchoolChangedHandler;
            this.Unloaded -= DQDMTree_Unloaded;
            this.Unloaded += DQDMTree_Unloaded;
        }

        void viewModel_OnSchoolChangedHandler(DQDMTreeNode obj)
        {
            OpenDW(obj);
        }

        #region NodeExpend

        /// <summary>
        /// Dispatcher.Invoke runs the work on the UI thread, whichever thread raised the view model
        /// event.
        /// </summary>
        private void OpenDW(DQDMTreeNode obj)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                if (OnSelectedDQDMHandler != null)
                {
                    OnSelectedDQDMHandler.Invoke(this, obj);
                }

                // A forced layout pass makes the tree generate item containers now, so
                // ContainerFromItem below can find them; a second pass runs if generation is still
                // unfinished.
                tree.InvalidateArrange();
                tree.InvalidateVisual();
                tree.UpdateLayout();
                if (tree.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                {
                    tree.UpdateLayout();
                }

                // The tree's own generator resolves only root-level items, so for a nested node
                // this is null and the method stops before the selection changes.
                TreeViewItem viewitem = tree.ItemContainerGenerator.ContainerFromItem(obj) as TreeViewItem;
                if (viewitem == null)
                {
                    return;
                }
                viewitem.UpdateLayout();
                viewitem.IsExpanded = true;

                TreeViewItem selectTreeViewItem = null;

                // Walks every generated container, clearing IsSelected on each and setting it on
                // the one whose node is obj.
                FindTreeViewItem(tree.ItemContainerGenerator,
                    tree.ItemsSource as ObservableCollection<DQDMTreeNode>,
                    (view, item) =>
                    {
                        if (view == null || item == null)
                        {
                            return;
                        }
                        view.IsSelected = false;

                        if (item == obj)
                        {
                            view.IsSelected = true;
                            selectTreeViewItem = view;
                        }
                    });

                if (selectTreeViewItem != null)
                {
                    SetSelectedDirectoryScrollToView(selectTreeViewItem);
                }
            }));
        }

        /// <summary>
        /// Uses the same layout forcing as OpenDW but only expands the node's container and changes
        /// no selection; it runs on the calling thread.
        /// </summary>
        void viewModel_OnNodeExpendHandler(DQDMTreeNode obj)
        {
            tree.InvalidateArrange();
            tree.InvalidateVisual();
            tree.UpdateLayout();
            if (tree.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
            {
                tree.UpdateLayout();
            }

            TreeViewItem viewitem = tree.ItemContainerGenerator.ContainerFromItem(obj) as TreeViewItem;
            if (viewitem == null)
            {
                return;
            }
            viewitem.UpdateLayout();
            viewitem.IsExpanded = true;
        }

        private void SetSelectedDirectoryScrollToView(TreeViewItem item)
        {
            // Takes the first ScrollViewer in the tree's visual tree and converts the item's
            // top-left corner into that viewer's content coordinates.
            var scrollViewer = (ScrollViewer)FindVisual(tree, typeof(ScrollViewer));
            var tpoint = item.TranslatePoint(new Point(0, 0), scrollViewer.Content as UIElement);
            // Scrolls only when the item lies outside the visible band. With VerticalOffset 100
            // and ViewportHeight 300, an item at Y 450 is scrolled to 450 and an item at Y 250 is
            // left alone.
            if (tpoint.Y < scrollViewer.VerticalOffset || tpoint.Y > scrollViewer.VerticalOffset + scrollViewer.ViewportHeight)
            {
                scrollViewer.ScrollToVerticalOffset(tpoint.Y);
            }
        }

        /// <summary>
        /// Depth-first search that visits children from last to first and returns the first child
        /// passing the type test, or null when none does.
        /// </summary>
        private DependencyObject FindVisual(DependencyObject depObj, Type findType)
        {
            DependencyObject obj;
            int count = VisualTreeHelper.GetChildrenCount(depObj);
            for (int i = count; i > 0; i--)
            {
                var child = VisualTreeHelper.GetChild(depObj, i - 1);
                if (child.GetType() == findType
                    || child.GetType().IsInstanceOfType(findType))
                {
                    return child;
                }
                obj = this.FindVisual(child, findType);
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 遍历tree的类型B为TreeViewItem
        /// </summary>
        /// <param name="generator"></param>
        /// <param name="items"></param>
        /// <param name="actionHandler"></param>
        private void FindTreeViewItem(ItemContainerGenerator generator,
            ObservableCollection<DQDMTreeNode> items,
            Action<TreeViewItem, DQDMTreeNode> actionHandler)
        {
            if (generator == null || items == null)
            {
                return;
            }
            for (int i = 0; i < items.Count; i++)
            {
                var itemdata = items[i];
                var viewitem = generator.ContainerFromItem(itemdata) as TreeViewItem;
                // A node whose container has not been generated is still passed to actionHandler,
                // with a null TreeViewItem, and its children are not visited.
                if (actionHandler != null)
                {
                    actionHandler.Invoke(viewitem, itemdata);
                }

                if (viewitem != null)
                {
                    // A layout pass lets a child generator produce its containers so the walk can
                    // reach the next level. A child whose ItemsSource is not an
                    // ObservableCollection<DQDMTreeNode> ends the walk there.
                    if (viewitem.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        viewitem.UpdateLayout();
                    }

                    FindTreeViewItem(viewitem.ItemContainerGenerator,
                                    viewitem.ItemsSource as ObservableCollection<DQDMTreeNode>,
                                     actionHandler);
                }
            }
        }
        #endregion

        /// <summary>
        /// 显示树型结构同时打开表格
        /// </summary>
        /// <param name="dqdm"></param>
        private void Show(string dqdm)
        {
            //地区
            var regionBll = DataAccess.DALResolver.Instance.Resolve<DataAccess.Region.IDALRegion>();
            //根据单位代码获得相应的地区表对象
            ModelRegionInfo regioninfo = regionBll.Select(dqdm, false, "regioninfo", "");
            //地区代码为空时提示
            if (regioninfo == null)
            {
                // When no region record exists for the code, the user is told and the tree stays
                // unloaded.
                MessageBox.Show("地区代码不存在");
                return;
            }

            DQDMTreeNode ViewNode = null;
            //初始化树结构
            ViewNode = viewModel.Load(regioninfo);
            //打开单位对应的表格
            viewModel.OpenDWJTable(ViewNode);
        }

        /// <summary>
        /// Removes the subscriptions made in the constructor or DQDMTree_Loaded, including this
        /// handler itself; DQDMTree_Loaded attaches it again.
        /// </summary>
        private void DQDMTree_Unloaded(object sender, RoutedEventArgs e)
        {
            viewModel.OnNodeExpendHandler -= viewModel_OnNodeExpendHandler;
            viewModel.OnSchoolChangedHandler -= viewModel_OnSchoolChangedHandler;
            this.Unloaded -= DQDMTree_Unloaded;
        }

        private void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            // FindNode's result is unused here; the search shows only through the IsSelected and
            // IsExpanded flags it sets. An empty text box matches every root, since Contains("")
            // is true, so nothing is marked.
            foreach (var child in viewModel.TreeNodes)
            {
                FindNode(child, TextBoxSearchText.Text);
            }
        }

        /// <summary>
        /// Returns the node itself, with no flags set, if its Name or DQDM contains searchText;
        /// otherwise it returns the first matching descendant in child order. On the way back up,
        /// each level marks the match selected and expanded. A level expands itself only when its
        /// own DQDM contains the first two characters of the match's DQDM. For root R, child C and
        /// match G, C and R are each checked against G's prefix.
        /// </summary>
        public DQDMTreeNode FindNode(DQDMTreeNode tnParent, string searchText)
        {
            if (tnParent == null)
            {
                return null;
            }
            if (tnParent.Name.Contains(searchText) || tnParent.DQDM.Contains(searchText))
            {
                return tnParent;
            }
            DQDMTreeNode tnRet = null;
            if (tnParent.Childs != null)
            {

                foreach (var child in tnParent.Childs)
                {
                    tnRet = FindNode(child, searchText);
                    if (tnRet != null)
                    {
                        // Substring(0, 2) requires the matched node's DQDM to have at least two
                        // characters.
                        if (tnParent.DQDM.Contains(tnRet.DQDM.Substring(0, 2)))
                        {
                            tnParent.IsExpanded = true;
                        }
                        tnRet.IsSelected = true;
                        tnRet.IsExpanded = true;
                        break;
                    }
                }
            }

            return tnRet;
        }

    }
}
