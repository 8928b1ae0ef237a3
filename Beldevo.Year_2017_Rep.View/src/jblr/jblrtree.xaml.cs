/*
 * Hosts a tree of regions and schools next to a data-entry table; picking a node swaps the
 * JTableControl in the container for one keyed by that node's region or school code. The view
 * model owns the tree data and raises school-changed and node-expand events. This window answers
 * those events by opening the table, reselecting and scrolling to the node, or expanding it. Show
 * builds the tree from a region and, given a school code, expands the region chain down to that
 * school before opening its table. Loaded fills two filter lists and calls Show once unless it
 * already ran, and Unloaded checks the open table and detaches every handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using IxvoLia.JTableLib.Common;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using System.Windows;
using System.Windows.Input;
using WPF.MDI;
using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model.Enums;
using log4net;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.JTableLib;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using Beldevo.Year_2017_Rep.DataAccess;
using ReporterHelper = IxvoLia.Common.ReporterHelper;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// jblrtree.xaml 的交互逻辑
    /// </summary>
    public partial class JblrTree : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Bound as DataContext. Its events drive OpenDW and node expansion, and its DQDM is the
        /// region used by search and the region picker.
        /// </summary>
        JblrTreeViewModel viewModel;
        /// <summary>
        /// Raised on the UI thread inside OpenDW with the chosen node, before the old table is
        /// cleared and the new one is created.
        /// </summary>
        public event Action<object, JblrTreeNode> OnDWSelectedHandler;

        /// <summary>
        /// Fallback owner handed to a new table in OpenDW when this window's own Container is null.
        /// </summary>
        private MdiContainer _OwnerContainer;
        public MdiContainer OwnerContainer
        {
            get
            {
                return _OwnerContainer;
            }
            set { _OwnerContainer = value; }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(JblrTree));

        /// <summary>
        /// Both DefaultDQDM and DQDM start at the logged-in account's region. The command and event
        /// handlers are attached before the view model becomes the DataContext.
        /// </summary>
        public JblrTree()
        {
            InitializeComponent();

            viewModel = new JblrTreeViewModel();
            viewModel.StringArgCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(this.StringArgCommandExecute);
            viewModel.OnNodeExpendHandler += new Action<JblrTreeNode>(viewModel_OnNodeExpendHandler);
            viewModel.OnSchoolChangedHandler += new Action<JblrTreeNode>(viewModel_OnSchoolChangedHandler);
            viewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            viewModel.DQDM = UserContext.Instance.Account.DQDM;
            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            DataContext = viewModel;

            this.Loaded += new RoutedEventHandler(JblrTree_Loaded);
            this.Unloaded += new RoutedEventHandler(JblrTree_Unloaded);
        }


        /// <summary>
        /// 基表录入DW切换时，在关闭前保存录入的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void JblrTree_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.container.Child != null)
            {
                JTableControl tabcontrol = this.container.Child as JTableControl;
                if (tabcontrol != null)
                {
                    tabcontrol.CheckDirty();
                    tabcontrol.ClearView();
                }
            }
            // Removing a fresh delegate works because delegates with the same target and method
            // compare equal. Since Loaded is detached too, loading this same instance again
            // neither refills the filter lists nor calls Show.
            viewModel.OnNodeExpendHandler -= new Action<JblrTreeNode>(viewModel_OnNodeExpendHandler);
            viewModel.OnSchoolChangedHandler -= new Action<JblrTreeNode>(viewModel_OnSchoolChangedHandler);
            viewModel.PropertyChanged -= new PropertyChangedEventHandler(viewModel_PropertyChanged);
            this.Loaded -= new RoutedEventHandler(JblrTree_Loaded);
            this.Unloaded -= new RoutedEventHandler(JblrTree_Unloaded);
        }


        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Clearing the search text hides the result list; any other property change is
                // ignored here.
                case "SearchKey":
                    {
                        if (string.IsNullOrEmpty(viewModel.SearchKey) && viewModel.SearchVisible != Visibility.Collapsed)
                        {
                            viewModel.SearchVisible = Visibility.Collapsed;
                        }
                    }
                    break;
            }
        }

        void JblrTree_Loaded(object sender, RoutedEventArgs e)
        {
            var xxlb = DALResolver.Instance.Resolve<IDALXxlbdm>();
            ObservableCollection<ModelXxlbdmInfo> xxlbs = xxlb.Select();
            // A placeholder with code -1 goes first and is selected. The "searchxx" command treats
            // -1 as no filter on that field.
            xxlbs.Insert(0, new ModelXxlbdmInfo { XXLBDM = -1, XXLBMC = "不选" });
            viewModel.xxlbSource = xxlbs;
            viewModel.SelectedXxlb = xxlbs[0];

            var lsgx = DALResolver.Instance.Resolve<IDALLsgxdm>();
            ObservableCollection<ModelLsgxdmInfo> lsgxs = lsgx.Select();
            lsgxs.Insert(0, new ModelLsgxdmInfo { LSGXDM = -1, LSGXMC = "不选" });
            viewModel.lsgxSource = lsgxs;
            viewModel.SelectedLsgx = lsgxs[0];


            // Show sets isShow once a region is found, so if a caller already called Show before
            // the window loaded, its tree is kept. Account type 0 passes the account's DWDM as the
            // school code, so the tree opens on that unit; other types open at region level.
            if (!isShow)
            {
                Show(UserContext.Instance.Account.DQDM, UserContext.Instance.Account.Type == 0 ? UserContext.Instance.Account.DWDM : string.Empty);
            } 
        }



        void StringArgCommandExecute(string cmd)
        {
            switch (cmd)
            {
                // Toggles the region picker between Visible and Hidden, falls back to the account
                // region when DQDM is blank, and loads the picker at DQDM.
                case "dqdm":
                    {
                        if (viewModel.RegionTreeVisible == Visibility.Visible)
                        {
                            viewModel.RegionTreeVisible = Visibility.Hidden;
                        }
                        else
                        {
                            viewModel.RegionTreeVisible = Visibility.Visible;
                        }
                        if (string.IsNullOrWhiteSpace(viewModel.DQDM))
                        {
                            viewModel.DQDM = UserContext.Instance.Account.DQDM;
                        }
                        regionTree.LoadDQDM(viewModel.DQDM);
                    }
                    break;
                case "searchxx":
                    {
                        // Searches online schools within the current DQDM only. Each filter
                        // becomes a one-element array, or stays null when its placeholder is
                        // selected.
                        string key = viewModel.SearchKey;
                        IDALSchool isc = DALResolver.Instance.Resolve<IDALSchool>();
                        short[] lsgx = null;
                        if (viewModel.SelectedLsgx != null && viewModel.SelectedLsgx.LSGXDM != -1)
                        {
                            lsgx = new short[] { viewModel.SelectedLsgx.LSGXDM };
                        }
                        short[] xxlb = null;
                        if (viewModel.SelectedXxlb != null && viewModel.SelectedXxlb.XXLBDM != -1)
                        {
                            xxlb = new short[] { viewModel.SelectedXxlb.XXLBDM };
                        }
                        var schools = isc.SelectSchool(
                            new string[] { viewModel.DQDM }, key, string.Empty,
                             lsgx,
                            xxlb,
                            null, 0, Int32.MaxValue, string.Empty, string.Empty, false, string.Empty, Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions.OnLine);
                        viewModel.SearchedSchools = schools;
                        viewModel.SearchVisible = Visibility.Visible;
                    }
                    break;
            }
        }

        void viewModel_OnSchoolChangedHandler(JblrTreeNode obj)
        {
            OpenDW(obj);
        }

        /// <summary>
        /// The region check runs before the dispatcher call, so for an account of type 0 a region
        /// node only empties the container and raises no event.
        /// </summary>
        void OpenDW(JblrTreeNode obj)
        {

            //临时封住，把省级的单位填报都ban掉
            if (UserContext.Instance.Account.Type == 0 && obj.IsRegion)
            {
                this.RenderView(null);
                return;
            }

            // Dispatcher.Invoke runs the block synchronously on the UI thread, so a caller on
            // another thread waits until the table is swapped and the tree is reselected.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (OnDWSelectedHandler != null)
                {
                    OnDWSelectedHandler(this, obj);
                }
                if (this.container.Child != null)
                {
                    JTableControl tabcontrol = this.container.Child as JTableControl;
                    if (tabcontrol != null)
                    {
                        tabcontrol.ClearView();
                    }
                }
                // A region node keys the table by its DQDM and a school node by its XXDM; a null
                // result leaves the container empty.
                JTableControl jtable = JTableControl.Create(obj.IsRegion ? obj.Region.DQDM : obj.School.XXDM);
                if (jtable == null)
                {
                    RenderView(jtable);
                }
                else
                {
                    jtable.NotMdiWindow = true;
                    // The new table is owned by the MDI container this window sits in, or by
                    // OwnerContainer when the window is not inside one.
                    if (this.Container == null)
                    {
                        jtable.OwnerContainer = this.OwnerContainer;
                    }
                    else
                    {
                        jtable.OwnerContainer = this.Container;
                    }
                    RenderView(jtable);
                }
                // Layout is forced so the tree has generated its item containers before they are
                // looked up. A second UpdateLayout runs if generation is still unfinished.
                tree.InvalidateArrange();
                tree.InvalidateVisual();
                tree.UpdateLayout();
                if (tree.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                {
                    tree.UpdateLayout();
                }
                TreeViewItem selectTreeViewItem = null;
                FindTreeViewItem(tree.ItemContainerGenerator, tree.ItemsSource as ObservableCollection<JblrTreeNode>, (view, item) =>
                {
                    if (view == null || item == null)
                        return;
                    view.IsSelected = false;
                    // Matching is by reference, so only the tree's own node instance is selected.
                    // The node built in the catch block of Show is a new object, so it selects
                    // nothing.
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
        /// Walks the realized tree depth first and calls the handler for every node in items,
        /// passing a null view where no container exists. Recursion goes only into nodes that have
        /// a container, and stops where ItemsSource is not an ObservableCollection of JblrTreeNode.
        /// </summary>
        void FindTreeViewItem(ItemContainerGenerator generator, ObservableCollection<JblrTreeNode> items, Action<TreeViewItem, JblrTreeNode> actionHandler)
        {
            if (generator == null || items == null)
            {
                return;
            }
            for (int i = 0; i < items.Count; i++)
            {
                var node = items[i];
                TreeViewItem itemView = generator.ContainerFromItem(node) as TreeViewItem;
                if (actionHandler != null)
                {
                    actionHandler(itemView, node);
                }
                if (itemView != null)
                {
                    if (itemView.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        itemView.UpdateLayout();
                    }
                    FindTreeViewItem(itemView.ItemContainerGenerator, itemView.ItemsSource as ObservableCollection<JblrTreeNode>, actionHandler);
                }
            }
        }

        /// <summary>
        /// A null table empties the container. Otherwise the table is marked as not an MDI window
        /// and replaces whatever child the container held.
        /// </summary>
        public void RenderView(JTableControl jtable)
        {
            if (jtable == null)
            {
                container.Child = null;
                return;
            }
            jtable.NotMdiWindow = true;
            container.Child = jtable;
        }

        /// <summary>
        /// Only the tree's top-level generator is queried, so a node below the first level finds no
        /// container and nothing is expanded. A found item is laid out before IsExpanded is set.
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
            TreeViewItem item = tree.ItemContainerGenerator.ContainerFromItem(obj) as TreeViewItem;
            if (item == null)
            {
                return;
            }
            item.UpdateLayout();
            item.IsExpanded = true;
        }

        /// <summary>
        /// Show sets this to true after the region lookup succeeds, and nothing here resets it.
        /// JblrTree_Loaded skips its own Show when it is true.
        /// </summary>
        public bool isShow = false;

        /// <summary>
        /// An unknown region shows a message and returns without setting isShow. viewModel.Load
        /// builds the tree from the region and returns its node; without a school code, that node's
        /// table is opened.
        /// </summary>
        public void Show(string dqdm, string xxdm)
        {
            var iregion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo defaultRegion = iregion.Select(dqdm, false, "regioninfo", string.Empty);
            if (defaultRegion == null)
            {
                MessageBox.Show("地区代码不存在");
                return;
            }
            isShow = true;



            JblrTreeNode jcurNode = viewModel.Load(defaultRegion);
            if (string.IsNullOrEmpty(xxdm))
            {//用是否为省级单位处理打开对应的地区树结构
                viewModel.OpenDWJTable(jcurNode);
            }
            else
            {
                IDALSchool daschool = DALResolver.Instance.Resolve<IDALSchool>();
                ModelSchoolInfo school = daschool.Select(xxdm, false, string.Empty, "schoolinfo");
                if (school != null)
                {
                    try
                    {
                        ModelRegionInfo xxRegionModel = iregion.Select(school.DQDM, false, "regioninfo", string.Empty);
                        // Looks for the school's region among the direct children of the loaded
                        // node. When it is found, that region and then the school are expanded.
                        JblrTreeNode regionNode = jcurNode.Childs.Find(itor => itor.IsRegion && itor.Region.DQDM == xxRegionModel.DQDM);
                        if (regionNode == null)
                        {//表示地区未展开
                            // When the school's region sits at a different level from the loaded
                            // region, its ancestor regions are collected and expanded first. At
                            // the same level, the school is expanded directly.
                            if (defaultRegion.levelNum != xxRegionModel.levelNum)
                            {//不是一样的地区代码级别，
                                List<ModelRegionInfo> wantExpandRegions = new List<ModelRegionInfo>();
                                RegionAdministrationOptions option = ReporterHelper.RegionOption(xxRegionModel.DQDM);
                                // For a Xiang region, the list holds the region itself followed by
                                // the Sheng regions matched by its two-character prefix. After
                                // Reverse, those Sheng regions come first and the Xiang region
                                // comes last.
                                if (option == RegionAdministrationOptions.Xiang)
                                {
                                    var regionDQDM = xxRegionModel.DQDM.Substring(0, 2);
                                    var pRegions = iregion.SelectEqual(regionDQDM, (int)RegionAdministrationOptions.Sheng);
                                    wantExpandRegions.Add(xxRegionModel);
                                    wantExpandRegions.AddRange(pRegions);
                                }
                                else
                                {
                                    // Each row pairs a code prefix length with a level: 2 Sheng, 4
                                    // Shi, 6 Xian, 9 Xiang. Rows run deepest first, stop once a
                                    // level falls below defaultRegion.levelNum, and skip prefixes
                                    // longer than the code. For a six-character code, length 9 is
                                    // skipped and prefixes of 6, 4 and 2 select Xian, Shi and
                                    // Sheng regions, unless the level check stops earlier.
                                    int[,] options = new int[,] { { 2, (int)RegionAdministrationOptions.Sheng }, { 4, (int)RegionAdministrationOptions.Shi }, { 6, (int)RegionAdministrationOptions.Xian }, { 9, (int)RegionAdministrationOptions.Xiang } };
                                    string countyDQDM = xxRegionModel.DQDM;
                                    for (int i = options.GetLength(0) - 1; i >= 0; i--)
                                    {
                                        var num = options[i, 0];
                                        var levelmun = options[i, 1];
                                        if (levelmun < defaultRegion.levelNum)
                                        {
                                            break;
                                        }
                                        if (num > countyDQDM.Length)
                                        {
                                            continue;
                                        }
                                        var subDQDM = countyDQDM.Substring(0, num);
                                        var r = iregion.SelectEqual(subDQDM, levelmun);
                                        if (r != null && r.Count > 0)
                                        {
                                            wantExpandRegions.AddRange(r);
                                        }
                                    }
                                }
                                // Reverse turns the deepest-first list into top-down order, so
                                // each parent is expanded before its child, ending at the region
                                // nearest the school.
                                wantExpandRegions.Reverse();
                                for (int wi = 0; wi < wantExpandRegions.Count; wi++)
                                {
                                    viewModel.ExpendNode(wantExpandRegions[wi]);
                                }
                            }
                            JblrTreeNode schoolNode = viewModel.ExpendNode(school);
                            viewModel.OpenDWJTable(schoolNode);
                        }
                        else
                        {
                            viewModel.ExpendNode(xxRegionModel);
                            JblrTreeNode schoolNode = viewModel.ExpendNode(school);
                            viewModel.OpenDWJTable(schoolNode);
                        }
                    }
                    catch (Exception err)
                    {
                        log.Error("基表录入树结构没有定位到指定的学校", err);
                        OpenDW(new JblrTreeNode { School = school, IsRegion = false });
                    }
                }
                else
                {
                    viewModel.OpenDWJTable(jcurNode);//基表录入目录树没有找到指定的大学，这种情况采用展开省级单位的处理方式
                }
            }
        }

        /// <summary>
        /// The table sign is stored in JTableContext after Show returns, even when Show stopped
        /// early on an unknown region.
        /// </summary>
        public void Show(string dqdm, string xxdm, string tablesign)
        {
            Show(dqdm, xxdm);
            JTableContext.Instance.LastSelectedTableName = tablesign;
        }

        /// <summary>
        /// Uses the first ScrollViewer found in the tree's visual tree and maps the item's top-left
        /// point into its content. It scrolls only when the item's top lies outside the viewport.
        /// For example, with offset 100 and height 300, a top at 450 scrolls to 450, while a top at
        /// 250 is left alone.
        /// </summary>
        void SetSelectedDirectoryScrollToView(TreeViewItem item)
        {
            var scrollViewer = (ScrollViewer)FindVisual(tree, typeof(ScrollViewer));
            Point itemPostion = item.TranslatePoint(new Point(0, 0), scrollViewer.Content as UIElement);
            if (itemPostion.Y < scrollViewer.VerticalOffset || itemPostion.Y > scrollViewer.VerticalOffset + scrollViewer.ViewportHeight)
            {
                scrollViewer.ScrollToVerticalOffset(itemPostion.Y);
            }
        }

        /// <summary>
        /// Depth-first search over visual children, starting from the last child, that returns the
        /// first match or null.
        /// </summary>
        DependencyObject FindVisual(DependencyObject depObj, Type findType)
        {
            for (int i = VisualTreeHelper.GetChildrenCount(depObj); i > 0; i--)
            {
                DependencyObject visual = VisualTreeHelper.GetChild(depObj, i - 1);
                if (visual.GetType() == findType || visual.GetType().IsInstanceOfType(findType))
                {
                    return visual;
                }
                DependencyObject result = FindVisual(visual, findType);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// A region chosen in the picker becomes DQDM, the picker closes, and the tree is rebuilt
        /// at that region with no school. A null selection is ignored.
        /// </summary>
        void regionTree_OnItemSelectedHandler(object arg1, ModelRegionInfo arg2)
        {
            if (arg2 == null)
            {
                return;
            }

            this.viewModel.DQDM = arg2.DQDM;
            this.viewModel.RegionTreeVisible = Visibility.Collapsed;
            this.Show(this.viewModel.DQDM, string.Empty);
        }

        /// <summary>
        /// Opens the double-clicked result inside the current DQDM tree and hides the result list.
        /// Nothing happens if no result is selected.
        /// </summary>
        private void searchedList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (viewModel.SearchedSchool == null)
            {
                return;
            }
            Show(viewModel.DQDM, viewModel.SearchedSchool.XXDM);
            viewModel.SearchVisible = Visibility.Collapsed;
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.StringArgCommandExecute("searchxx");
            }
        }

        private void searchClose_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SearchVisible = Visibility.Collapsed;
        }

        private void gridSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the splitter sets the first column of jtable2 to 7
            // device-independent units.
            jtable2.ColumnDefinitions[0].Width = new GridLength(7);
        }
    }
}
