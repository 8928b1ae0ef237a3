/*
 * Hosts a tree of regions and schools on the left and shows the data-entry table of the selected
 * node in the right-hand container. The constructor wires the view model's command, its expand and
 * school-changed events, and starts both region codes at the account's region. On load it fills
 * the school-category and affiliation filters with a "不选" entry, then calls Show unless Show has
 * already run. Show loads a region root through the view model and, when a school code is given,
 * expands the ancestor regions down to that school before opening its table. OpenDW, reached
 * through the view model's school-changed event, creates the table, renders it, then walks the
 * generated tree items to select the node and scroll it into view. The search command queries
 * schools in the current region with the chosen filters and shows the results, and double-clicking
 * a result navigates to that school.
 */
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.DataAccess.Xxlbdm;
using IxvoLia.JTableLib;
using IxvoLia.Model;
using IxvoLia.Common;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using IxvoLia.Model.Enums;
using Beldevo.Model._2015;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;
using ModelSchoolInfo = IxvoLia.Model.ModelSchoolInfo;
using System.Linq;

namespace IxvoLia.View.jblr
{
    /// <summary>
    /// JblrTree.xaml 的交互逻辑
    /// </summary>
    public partial class JblrTree : WPF.MDI.MdiChild, System.Windows.Markup.IComponentConnector
    {
        static ILog log = LogManager.GetLogger(typeof(JblrTree));
        /// <summary>
        /// Raised inside OpenDW, on the UI thread and before the table is created, with the node
        /// being opened.
        /// </summary>
        public event Action<object, JblrTreeNode> OnDWSelectedHandler;
        #region ViewModel

        /// <summary>
        ///  ViewModel
        /// </summary>
        JblrTreeViewModel viewModel;

        public JblrTree()
        {
            InitializeComponent();
            viewModel = new JblrTreeViewModel();
            // The handlers are attached before DataContext is set, so bindings and events are live
            // from the first render.
            viewModel.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            viewModel.OnNodeExpendHandler += viewModel_OnNodeExpendHandler;
            viewModel.OnSchoolChangedHandler += viewModel_OnSchoolChangedHandler;
            viewModel.DefaultDQDM = IxvoLia.Configuration.UserContext.Instance.Account.DQDM;
            viewModel.DQDM = IxvoLia.Configuration.UserContext.Instance.Account.DQDM;
            viewModel.PropertyChanged += viewModel_PropertyChanged;
            this.DataContext = viewModel;

            this.Loaded += JblrTree_Loaded;
        }

        void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName == "SearchKey")
            {
                // Clearing the search key hides the result list; the assignment is skipped when
                // the list is already collapsed.
                if (string.IsNullOrEmpty(viewModel.SearchKey) && viewModel.SearchVisible != Visibility.Collapsed)
                {
                    viewModel.SearchVisible = Visibility.Collapsed;
                }
            }

        }

        void JblrTree_Loaded(object sender, RoutedEventArgs e)
        {
            ObservableCollection<ModelXxlbdmInfo> s1 = DALResolver.Instance.Resolve<IDALXxlbdm>().Select();
            // The -1 "不选" entry is placed at index 0 and selected, so by default the search
            // applies no filter on that field.
            s1.Insert(0, new ModelXxlbdmInfo() { XXLBDM = -1, XXLBMC = "不选" });
            viewModel.xxlbSource = s1;
            viewModel.SelectedXxlb = s1[0];
            //添加默认的“不选”选项
            ObservableCollection<ModelLsgxdmInfo> s2 = DALResolver.Instance.Resolve<IDALLsgxdm>().Select();
            s2.Insert(0, new ModelLsgxdmInfo() { LSGXDM = -1, LSGXMC = "不选" });
            viewModel.lsgxSource = s2;
            viewModel.SelectedLsgx = s2[0];
            // Unless Show has already put the tree at a unit, it opens at the account: only accounts
            // of type Supper pass their own unit code, so the tree jumps to that school; others
            // open the region root.
            if (!isShow)
                Show(IxvoLia.Configuration.UserContext.Instance.Account.DQDM, IxvoLia.Configuration.UserContext.Instance.Account.Type == (int)IxvoLia.Model.Enums.AccountTypeOptions.School ? IxvoLia.Configuration.UserContext.Instance.Account.DWDM : string.Empty);
        }
        private void StringArgCommandExecute(string cmd)
        {
            // Command strings other than "dqdm" and "searchxx" are ignored.
            switch (cmd)
            {
                case "dqdm":
                    if (viewModel.RegionTreeVisible == Visibility.Visible)
                    {
                        // Toggles the region picker between Visible and Hidden, then reloads it at
                        // the current region code, falling back to the account's region when that
                        // code is blank.
                        viewModel.RegionTreeVisible = Visibility.Hidden;
                    }
                    else
                    {
                        viewModel.RegionTreeVisible = Visibility.Visible;
                    }
                    if (string.IsNullOrWhiteSpace(viewModel.DQDM))
                    {
                        viewModel.DQDM = IxvoLia.Configuration.UserContext.Instance.Account.DQDM;
                    }
                    this.regionTree.LoadDQDM(viewModel.DQDM);
                    break;
                case "searchxx":
                    string key = viewModel.SearchKey;
                    IDALSchool schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                    // A null selection or the -1 sentinel leaves the array null, which means no
                    // filter; for example, a selected LSGXDM of 3 gives {3}.
                    short[] lsgxList = null;
                    if (viewModel.SelectedLsgx != null)
                    {
                        if (viewModel.SelectedLsgx.LSGXDM != -1)
                        {
                            lsgxList = new short[] { viewModel.SelectedLsgx.LSGXDM };
                        }
                    }
                    short[] xxlbdmList = null;
                    if (viewModel.SelectedXxlb != null)
                    {
                        if (viewModel.SelectedXxlb.XXLBDM != -1)
                        {
                            xxlbdmList = new short[] { viewModel.SelectedXxlb.XXLBDM };
                        }
                    }
                    // The search is limited to the current DQDM region, and the result list is
                    // shown even when nothing matches.
                    ObservableCollection<ModelSchoolInfo> searches = schoolDAL.SelectSchool(new[] { viewModel.DQDM }, key, string.Empty, lsgxList, xxlbdmList, null, 0, int.MaxValue, string.Empty, string.Empty, false, string.Empty);
                    viewModel.SearchedSchools = searches;
                    viewModel.SearchVisible = Visibility.Visible;

                    break;
                default:
                    break;
            }
        }

        void viewModel_OnSchoolChangedHandler(JblrTreeNode obj)
        {
            OpenDW(obj);
        }
        void OpenDW(JblrTreeNode obj)
        {
            // A school account that picks a region node only gets an empty right-hand pane; no
            // event is raised and the tree selection is left unchanged.
            if (IxvoLia.Configuration.UserContext.Instance.Account.Type == (int)IxvoLia.Model.Enums.AccountTypeOptions.School && obj.IsRegion)
            {
                RenderView(null);
                return;
            }
            // Dispatcher.Invoke runs the block synchronously on the UI thread, so OpenDW can also
            // be called from other threads.
            Dispatcher.Invoke(new Action(() =>
            {
                if (OnDWSelectedHandler != null)
                {
                    OnDWSelectedHandler(this, obj);
                }

                // The table is keyed by the region's DQDM for region nodes and by the school's
                // XXDM otherwise; a null result clears the pane.
                JTableControl thead = JTableControl.Create( obj.IsRegion ? obj.Region.DQDM : obj.School.XXDM);
                if (thead == null)
                {
                    RenderView(thead);
                }
                else
                {
                    thead.NotMdiWindow = true;
                    thead.OwnerContainer = base.Container;
                    RenderView(thead);
                }
                // Forces a layout pass so that ItemContainerGenerator has created TreeViewItems;
                // ContainerFromItem returns null for items whose containers are not generated.
                tree.InvalidateArrange();
                tree.InvalidateVisual();
                tree.UpdateLayout();
                if (tree.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                {
                    tree.UpdateLayout();
                }
                TreeViewItem selectTreeViewItem = null;
                // Clears IsSelected on every generated item and selects only the container whose
                // node is obj by reference; nodes without a generated container are skipped.
                this.FindTreeViewItem(tree.ItemContainerGenerator, tree.ItemsSource as ObservableCollection<JblrTreeNode>, (view, item) =>
                {
                    if (view == null || item == null) { return; }
                    view.IsSelected = false;
                    if (item == obj)
                    {
                        view.IsSelected = true;
                        selectTreeViewItem = view;
                    }
                });
                if (selectTreeViewItem != null) { SetSelectedDirectoryScrollToView(selectTreeViewItem); }
            }));
        }
        /// <summary>
        /// Depth-first walk that calls the handler for each node, even when its container is null.
        /// It descends only into generated containers, forcing their layout first, and stops at any
        /// level whose ItemsSource is not an ObservableCollection of JblrTreeNode.
        /// </summary>
        void FindTreeViewItem(ItemContainerGenerator generator, ObservableCollection<JblrTreeNode> items, Action<TreeViewItem, JblrTreeNode> actionHandler)
        {
            if (generator == null || items == null) { return; }
            for (int i = 0; i < items.Count; i++)
            {
                JblrTreeNode childNode = items[i];
                TreeViewItem view = generator.ContainerFromItem(childNode) as TreeViewItem;
                if (actionHandler != null)
                {
                    actionHandler(view, childNode);
                }
                if (view != null)
                {
                    if (view.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        view.UpdateLayout();
                    }
                    FindTreeViewItem(view.ItemContainerGenerator, view.ItemsSource as ObservableCollection<JblrTreeNode>, actionHandler);
                }
            }
        }
        /// <summary>
        /// Any previous table is dropped by replacing the child; null empties the pane.
        /// </summary>
        public void RenderView(JTableControl jtable)
        {
            // 清空右侧的内容
            if (jtable == null)
            {
                this.container.Child = null;
                return;
            }
            jtable.NotMdiWindow = true;
            this.container.Child = jtable;
        }
        /// <summary>
        /// Brings the tree's layout up to date and expands the matching container. Lookup goes
        /// through the tree's own generator, that is, the top-level items; if no container is found
        /// there, the method returns without change.
        /// </summary>
        void viewModel_OnNodeExpendHandler(JblrTreeNode obj)
        {
            tree.InvalidateArrange();
            tree.InvalidateVisual();
            tree.UpdateLayout();
            if (tree.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
            {
                tree.UpdateLayout();
            }
            TreeViewItem tvItem = tree.ItemContainerGenerator.ContainerFromItem(obj) as TreeViewItem;
            if (tvItem == null) { return; }
            tvItem.UpdateLayout();
            tvItem.IsExpanded = true;
        }
        #endregion
        /// <summary>
        /// Set once Show finds a valid region; JblrTree_Loaded checks it so that a Show made before
        /// loading is not overridden.
        /// </summary>
        public bool isShow = false;
        public void Show(string dqdm, string xxdm)
        {
            IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
            var level = regionDAL.Select(dqdm);
            // When the region code is unknown, a message is shown and isShow stays false.
            if (level == null)
            {
                MessageBox.Show("地区代码不存在");
                return;
            }
            isShow = true;
            JblrTreeNode root = viewModel.Load(level);
            // With no school code, the root region's table is opened.
            if (string.IsNullOrEmpty(xxdm))
            {
                viewModel.OpenDWJTable(root);
                return;
            }
            IDALSchool schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
            var school = schoolDAL.Select(xxdm);
            if (school != null)
            {
                try
                {
                    ModelRegionInfo xxRegionModel = regionDAL.Select(school.DQDM);
                    // Fast path: the school's region is a direct child of the root node.
                    var r1 = root.Childs.Find(itor => itor.IsRegion && itor.Region.DQDM == xxRegionModel.DQDM);
                    if (r1 == null) //如果第一层找不到，则多次逼近
                    {
                        // When the root and the school's region are on the same level, no
                        // ancestors are expanded and the school node is expanded directly.
                        if (level.levelNum != xxRegionModel.levelNum)
                        {
                            //针对顶层非国家，学校在海外的情况
                            List<ModelRegionInfo> lstRegionParent = new List<ModelRegionInfo>();
                            if (ReporterHelper.RegionOption(xxRegionModel.DQDM) == RegionAdministrationOptions.OverSeas)
                            {
                                // Overseas: the level-0 region matching the code's first two
                                // characters is expanded first, then the school's own region.
                                var index = xxRegionModel.DQDM.Substring(0, 2);
                                var regionParent = regionDAL.SelectEqual(index, 0);
                                lstRegionParent.Add(xxRegionModel);
                                lstRegionParent.AddRange(regionParent);
                            }
                            else
                            {
                                // Each pair gives a code-prefix length and the region level it
                                // identifies. The loop runs from the deepest pair upward, skips
                                // prefixes longer than the code, and stops above the root's level.
                                // Example: code 123456 with a root at level 1. Length 9 is
                                // skipped, prefix 123456 adds level 2, prefix 1234 adds level 1,
                                // and level 0 stops the loop.
                                int[,] levelParent = { { 2, 0 }, { 4, 1 }, { 6, 2 }, { 9, 3 } };
                                string dqdmParent = xxRegionModel.DQDM;
                                for (int i = levelParent.Length / 2 - 1; i >= 0; i--)
                                {
                                    var dwdmLength = levelParent[i, 0];
                                    var regionLength = levelParent[i, 1];
                                    if (regionLength < level.levelNum)
                                    {
                                        break;
                                    }
                                    if (dwdmLength > dqdmParent.Length)
                                    {
                                        continue;
                                    }
                                    var index = dqdmParent.Substring(0, dwdmLength);
                                    var regionParent = regionDAL.SelectEqual(index, regionLength);
                                    if (regionParent != null && regionParent.Count > 0)
                                    {
                                        lstRegionParent.AddRange(regionParent);
                                    }
                                }
                            }


                            // The parents were collected deepest first, so reversing them expands
                            // from the top down; in the example that is level 1 and then level 2.
                            lstRegionParent.Reverse();
                            for (int i = 0; i < lstRegionParent.Count; i++)
                            {
                                viewModel.ExpendNode(lstRegionParent[i]);
                            }
                        }
                        JblrTreeNode xxNode = viewModel.ExpendNode(school);
                       
                        viewModel.OpenDWJTable(xxNode);
                    }
                    else
                    {
                        viewModel.ExpendNode(xxRegionModel);
                        JblrTreeNode xxNode = viewModel.ExpendNode(school);
                       
                        viewModel.OpenDWJTable(xxNode);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("基表录入树结构没有定位到指定的学校", ex);
                    OpenDW(new JblrTreeNode() { School = school, IsRegion = false });
                }
            }
            else
            {
                // An unknown school code falls back to the root region's table.
                viewModel.OpenDWJTable(root);
            }
        }

        #region 选中目录滚动至中央位置
        /// <summary>
        /// Scrolls only when the item's top edge lies outside the viewport, placing that edge at
        /// the top. Example: offset 100, height 300, item at Y 450 gives a scroll to 450; an item
        /// at Y 350 causes no scroll.
        /// </summary>
        void SetSelectedDirectoryScrollToView(TreeViewItem item)
        {
            ScrollViewer scrollViewer = (ScrollViewer)FindVisual(tree, typeof(ScrollViewer));
            //目录树需要计算一级对多级目标坐标

            //得到子item相对于content区域的左上角坐标。
            Point p = item.TranslatePoint(new Point(0, 0), scrollViewer.Content as UIElement);

            //判断该坐标是否在可视范围中，如果不在滚动
            if (p.Y < scrollViewer.VerticalOffset ||
                p.Y > (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight))
            {
                scrollViewer.ScrollToVerticalOffset(p.Y);
            }

        }
        /// <summary>
        /// 根据同类型寻找可视对象
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="findType"></param>
        /// <returns></returns>
        DependencyObject FindVisual(DependencyObject depObj, Type findType)
        {
            // Searches children from last to first, depth-first, and returns the first match
            // found, or null.
            for (int i = VisualTreeHelper.GetChildrenCount(depObj); i > 0; i--)
            {
                DependencyObject childObj = VisualTreeHelper.GetChild(depObj, i - 1);
                if (childObj.GetType() == findType || childObj.GetType().IsInstanceOfType(findType))
                {
                    return childObj;
                }
                else
                {
                    DependencyObject v = FindVisual(childObj, findType);
                    if (v != null)
                    {
                        return v;
                    }
                }
            }
            return null;
        }
        #endregion

        #region 事件代理
        private void regionTree_OnItemSelectedHandler(object arg1, ModelRegionInfo arg2)
        {
            // A null pick is ignored. Otherwise the tree is rebuilt at the picked region with no
            // school, and the picker is collapsed.
            if (arg2 != null)
            {
                this.viewModel.DQDM = arg2.DQDM;
                this.viewModel.RegionTreeVisible = System.Windows.Visibility.Collapsed;
                this.Show(viewModel.DQDM, string.Empty);
            }

        }
        #endregion

        #region 搜素学校
        private void searchedList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Re-roots the tree at the current region and navigates to the chosen school, then
            // hides the result list.
            if (viewModel.SearchedSchool == null) { return; }
            this.Show(viewModel.DQDM, viewModel.SearchedSchool.XXDM);
            viewModel.SearchVisible = Visibility.Collapsed;
        }
        #endregion

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter runs the same search as the search command.
                StringArgCommandExecute("searchxx");
            }
        }

        private void searchClose_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SearchVisible = Visibility.Collapsed;
        }

        private void gridSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            //7代表7px
            jtable2.ColumnDefinitions[0].Width = new GridLength(7);

        }
    }
}
