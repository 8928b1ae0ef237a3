/*
 * Shows a region/school tree next to a data-entry table for whichever unit is picked, plus a
 * region picker and a school search panel. The constructor wires a JblrTreeViewModel as
 * DataContext and subscribes to its events. Show loads the tree for a region code, expands down to
 * a school if one is given, and asks the view model to open that unit. OpenDW is reached through
 * the view model's school-changed event. It builds a JTableControl for the unit, places it in the
 * container, then re-selects and scrolls to the matching tree item. The isShow flag keeps Loaded
 * from overriding a position that Show already set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Common;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.Xxlbdm;
using Beldevo.JTableLib;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using Beldevo.Configuration;
using IxvoLia.Unity;
using System.Windows.Input;
using WPF.MDI;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// 基表录入树
    /// </summary>
    public partial class JblrTree : MdiChild
    {
        /// <summary>
        /// Shared with the XAML bindings through DataContext; every handler here reads and writes
        /// its properties.
        /// </summary>
        private JblrTreeViewModel viewModel;
        /// <summary>
        /// Raised on the UI thread inside OpenDW before the table control is created, with the node
        /// that was opened.
        /// </summary>
        public event Action<object, JblrTreeNode> OnDWSelectedHandler;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(JblrTree));
        public JblrTree()
        {
            this.InitializeComponent();
            this.viewModel = new JblrTreeViewModel();
            this.viewModel.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            this.viewModel.OnNodeExpendHandler += new Action<JblrTreeNode>(viewModel_OnNodeExpendHandler);
            this.viewModel.OnSchoolChangedHandler += new Action<JblrTreeNode>(viewModel_OnSchoolChangedHandler);
            // DefaultDQDM and DQDM both start at the account's region; later, only DQDM changes
            // when another region is picked.
            this.viewModel.DefaultDQDM = Beldevo.Configuration.UserContext.Instance.Account.DQDM;
            this.viewModel.DQDM = Beldevo.Configuration.UserContext.Instance.Account.DQDM;
            this.viewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(viewModel_PropertyChanged);
            this.DataContext = this.viewModel;
            this.Loaded += new RoutedEventHandler(JblrTree_Loaded);
        }

        private void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SearchKey":
                    // Clearing the search box also hides the result list; a non-empty key leaves
                    // visibility alone until a search runs.
                    if (string.IsNullOrEmpty(viewModel.SearchKey))
                    {
                        if (viewModel.SearchVisible != Visibility.Collapsed)
                        {
                            viewModel.SearchVisible = Visibility.Collapsed;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The code lists must be loaded before any search, since searchxx reads SelectedLsgx and
        /// SelectedXxlb.
        /// </summary>
        private void JblrTree_Loaded(object sender, RoutedEventArgs e)
        {
            IDALXxlbdm xxlbdal = DALResolver.Instance.Resolve<IDALXxlbdm>();
            var xxlbSource = xxlbdal.Select();
            // A sentinel entry with code -1 is put first and selected by default; searchxx treats
            // -1 as "no filter".
            xxlbSource.Insert(0, new ModelXxlbdmInfo { XXLBDM = -1, XXLBMC = "不选" });
            this.viewModel.xxlbSource = xxlbSource;
            this.viewModel.SelectedXxlb = xxlbSource[0];

            IDALLsgxdm lsgxdal = DALResolver.Instance.Resolve<IDALLsgxdm>();
            var lsgxSource = lsgxdal.Select();
            lsgxSource.Insert(0, new ModelLsgxdmInfo { LSGXDM = -1, LSGXMC = "不选" });
            this.viewModel.lsgxSource = lsgxSource;
            this.viewModel.SelectedLsgx = lsgxSource[0];

            // Unless Show has already put the tree at a unit, it opens at the account: an account of
            // type 0 on its own unit (DWDM), other accounts on the region root.
            if (!isShow)
                Show(UserContext.Instance.Account.DQDM, UserContext.Instance.Account.Type == 0 ? UserContext.Instance.Account.DWDM : string.Empty);
        }

        /// <summary>
        /// "dqdm" opens the region picker at the current region; "searchxx" runs a school search
        /// within the current DQDM.
        /// </summary>
        private void StringArgCommandExecute(string cmd)
        {
            switch (cmd)
            {
                case "dqdm":
                    viewModel.RegionTreeVisible = Visibility.Visible;
                    regionTree.LoadDQDM(viewModel.DQDM);
                    break;
                case "searchxx":
                    string searchKey = viewModel.SearchKey;
                    IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
                    short[] lsgxdms = null;
                    // An empty or sentinel selection leaves the array null, so that filter is not
                    // applied; otherwise exactly one code is passed.
                    if (viewModel.SelectedLsgx != null && viewModel.SelectedLsgx.LSGXDM != -1)
                    {
                        lsgxdms = new short[] { viewModel.SelectedLsgx.LSGXDM };
                    }
                    short[] xxlbdms = null;
                    if (viewModel.SelectedXxlb != null && viewModel.SelectedXxlb.XXLBDM != -1)
                    {
                        xxlbdms = new short[] { viewModel.SelectedXxlb.XXLBDM };
                    }
                    // Offset 0 with int.MaxValue as the count asks for every matching school in
                    // one call.
                    var result = dal.SelectSchool(new string[] { viewModel.DQDM }, searchKey, string.Empty, lsgxdms,
                        xxlbdms, null, 0, int.MaxValue, string.Empty, string.Empty, false, string.Empty);
                    viewModel.SearchedSchools = result;
                    viewModel.SearchVisible = Visibility.Visible;
                    break;
            }
        }

        private void viewModel_OnSchoolChangedHandler(JblrTreeNode obj)
        {
            this.OpenDW(obj);
        }

        private void OpenDW(JblrTreeNode obj)
        {
            // A type-0 account that picks a region gets an empty panel instead of a region table.
            if (UserContext.Instance.Account.Type == 0 && obj.IsRegion)
            {
                RenderView(null);
                return;
            }

            // Invoke runs the delegate synchronously on the UI thread, so the table is in place
            // before OpenDW returns.
            Dispatcher.Invoke(new Action(() =>
            {
                if (OnDWSelectedHandler != null)
                {
                    OnDWSelectedHandler(this, obj);
                }
                // A region node keys the table by its DQDM and a school node by its XXDM; a null
                // result clears the panel through RenderView.
                JTableControl jtable = JTableControl.Create(obj.IsRegion ? obj.Region.DQDM : obj.School.XXDM);
                if (jtable == null)
                {
                    this.RenderView(jtable);
                }
                else
                {
                    jtable.NotMdiWindow = true;
                    jtable.OwnerContainer = this.Container;
                    RenderView(jtable);
                }
                // Layout is forced so item containers exist before the walk below; items whose
                // containers are still unrealized are not visited.
                tree.InvalidateArrange();
                tree.InvalidateVisual();
                tree.UpdateLayout();
                if (tree.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    tree.UpdateLayout();
                }
                TreeViewItem selectTreeViewItem = null;
                // Every realized item is deselected, and the one whose node is the same instance
                // as obj is selected. A node with equal data but a different instance stays
                // unselected.
                FindTreeViewItem(tree.ItemContainerGenerator, tree.ItemsSource as ObservableCollection<JblrTreeNode>, (view, item) =>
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
        /// Depth-first walk over realized containers. The handler is called even when an item has
        /// no container yet, which is why the lambda in OpenDW checks for null. Recursion stops at
        /// any level whose ItemsSource is not an ObservableCollection&lt;JblrTreeNode&gt;, because
        /// the cast then gives null.
        /// </summary>
        private void FindTreeViewItem(ItemContainerGenerator generator, ObservableCollection<JblrTreeNode> items, Action<TreeViewItem, JblrTreeNode> actionHandler)
        {
            if (generator == null || items == null)
            {
                return;
            }
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                var tvItem = generator.ContainerFromItem(item) as TreeViewItem;
                if (actionHandler != null)
                {
                    actionHandler(tvItem, item);
                }
                if (tvItem != null)
                {
                    if (tvItem.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        // Forces child containers to be generated so the recursive call can find
                        // them.
                        tvItem.UpdateLayout();
                    }
                    FindTreeViewItem(tvItem.ItemContainerGenerator, tvItem.ItemsSource as ObservableCollection<JblrTreeNode>, actionHandler);
                }
            }
        }

        /// <summary>
        /// Passing null empties the panel; otherwise the control is shown embedded, not as its own
        /// MDI window.
        /// </summary>
        public void RenderView(JTableControl jtable)
        {
            if (jtable == null)
            {
                this.container.Child = null;
                return;
            }
            jtable.NotMdiWindow = true;
            this.container.Child = jtable;
        }

        /// <summary>
        /// Only top-level nodes are reachable here, because ContainerFromItem on the tree's own
        /// generator does not look into nested items. A deeper node returns null and nothing is
        /// expanded.
        /// </summary>
        void viewModel_OnNodeExpendHandler(JblrTreeNode obj)
        {
            tree.InvalidateArrange();
            tree.InvalidateVisual();
            tree.UpdateLayout();
            if (tree.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                tree.UpdateLayout();
            }
            var container = tree.ItemContainerGenerator.ContainerFromItem(obj) as TreeViewItem;
            if (container == null)
            {
                return;
            }
            container.UpdateLayout();
            container.IsExpanded = true;
        }

        /// <summary>
        /// Set once Show finds the region, so a later Loaded event does not reopen the tree at the
        /// account's default unit.
        /// </summary>
        public bool isShow = false;
        /// <summary>
        /// An empty xxdm opens the region root itself. Otherwise the tree is expanded region by
        /// region down to the school, and the school's table is opened. If the school code is
        /// unknown, the root is opened instead.
        /// </summary>
        public void Show(string dqdm, string xxdm)
        {
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo region = dalRegion.Select(dqdm, false, "regioninfo", string.Empty);
            if (region == null)
            {
                MessageBox.Show("地区代码不存在");
                return;
            }
            isShow = true;
            var root = viewModel.Load(region);
            if (string.IsNullOrEmpty(xxdm))
            {
                viewModel.OpenDWJTable(root);
            }
            else
            {
                IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                ModelSchoolInfo school = dalSchool.Select(xxdm, false, string.Empty, "schoolinfo");
                if (school != null)
                {
                    try
                    {
                        ModelRegionInfo xxRegionModel = dalRegion.Select(school.DQDM, false, "regioninfo", string.Empty);
                        // If the school's region is a direct child of the root, that single region
                        // is expanded before the school.
                        var regionNode = (root.Childs.Find(itor => itor.IsRegion && itor.Region.DQDM == xxRegionModel.DQDM));
                        if (regionNode == null)
                        {
                            // With equal levels but no matching child, no ancestor chain is built
                            // and the school is expanded directly.
                            if (region.levelNum != xxRegionModel.levelNum)
                            {
                                List<ModelRegionInfo> regionInfoCollect = new List<ModelRegionInfo>();
                                RegionAdministrationOptions ro = ReporterHelper.RegionOption(xxRegionModel.DQDM);
                                // The None branch collects the school's own region first, then the
                                // level-0 regions sharing its first two code characters. After the
                                // reverse, the level-0 regions come first.
                                if (ro == RegionAdministrationOptions.None)
                                {
                                    string xx = xxRegionModel.DQDM.Substring(0, 2);
                                    var selectEqualList = dalRegion.SelectEqual(xx, 0);
                                    regionInfoCollect.Add(xxRegionModel);
                                    regionInfoCollect.AddRange(selectEqualList);
                                }
                                else
                                {
                                    // Each pair maps a code prefix length to the parent level
                                    // looked up with that prefix. Example: root level 1 and a
                                    // 9-character school region code. i=3 queries the full code at
                                    // level 3, i=2 queries the first 6 at level 2, i=1 queries the
                                    // first 4 at level 1. At i=0, level 0 is below 1, so the loop
                                    // stops.
                                    int[,] regionLevel = new int[,] { { 2, 0 }, { 4, 1 }, { 6, 2 }, { 9, 3 } };
                                    string xx = xxRegionModel.DQDM;
                                    for (int i = 3; i >= 0; i--)
                                    {
                                        int codeLength = regionLevel[i, 0];
                                        int parentLevel = regionLevel[i, 1];
                                        if (parentLevel < region.levelNum)
                                        {
                                            break;
                                        }
                                        // A shorter code skips prefix lengths it cannot hold. A
                                        // 6-character code skips the 9-length row.
                                        if (codeLength > xx.Length)
                                        {
                                            continue;
                                        }
                                        string substring = xx.Substring(0, codeLength);
                                        var selectEqualList = dalRegion.SelectEqual(substring, parentLevel);
                                        if (selectEqualList != null && selectEqualList.Count > 0)
                                        {
                                            regionInfoCollect.AddRange(selectEqualList);
                                        }
                                    }
                                }
                                // The results were gathered deepest first, so reversing them
                                // expands parents before their children.
                                regionInfoCollect.Reverse();
                                for (int i = 0; i < regionInfoCollect.Count; i++)
                                {
                                    viewModel.ExpendNode(regionInfoCollect[i]);
                                }
                            }
                            // ExpendNode returns the node it expanded to, and that node is what
                            // gets opened.
                            var schoolView = viewModel.ExpendNode(school);
                            viewModel.OpenDWJTable(schoolView);
                        }
                        else
                        {
                            viewModel.ExpendNode(xxRegionModel);
                            var schoolView = viewModel.ExpendNode(school);
                            viewModel.OpenDWJTable(schoolView);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("基表录入树结构没有定位到指定的学校", ex);
                        OpenDW(new JblrTreeNode { School = school, IsRegion = false });
                    }
                }
                else
                {
                    viewModel.OpenDWJTable(root);
                }
            }
        }

        /// <summary>
        /// 将选中的目录项滚动到可视区域.
        /// </summary>
        private void SetSelectedDirectoryScrollToView(TreeViewItem item)
        {
            // Uses the first ScrollViewer that FindVisual meets inside the tree. The item's origin
            // is mapped into that viewer's content coordinates.
            System.Windows.Controls.ScrollViewer sv = (System.Windows.Controls.ScrollViewer)FindVisual(tree, typeof(System.Windows.Controls.ScrollViewer));
            Point relativePoint = item.TranslatePoint(new Point(0, 0), sv.Content as UIElement);
            // Scrolls only when the item's top lies outside the visible band, and then puts the
            // item at the top of the viewport.
            if (relativePoint.Y < sv.VerticalOffset || relativePoint.Y > sv.VerticalOffset + sv.ViewportHeight)
            {
                sv.ScrollToVerticalOffset(relativePoint.Y);
            }
        }

        /// <summary>
        /// Depth-first search that visits children from last to first and returns the first match,
        /// or null when nothing matches.
        /// </summary>
        private DependencyObject FindVisual(DependencyObject depObj, Type findType)
        {
            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(depObj);
            for (int i = childrenCount; i > 0; i--)
            {
                DependencyObject tempObj = System.Windows.Media.VisualTreeHelper.GetChild(depObj, i - 1);
                if (tempObj.GetType() == findType || tempObj.GetType().IsInstanceOfType(findType))
                {
                    return tempObj;
                }
                DependencyObject newObj = FindVisual(tempObj, findType);
                if (newObj != null)
                {
                    return newObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Picking a region makes it current, hides the picker and reloads the tree at that
        /// region's root with no school.
        /// </summary>
        private void regionTree_OnItemSelectedHandler(object arg1, IxvoLia.Model.ModelRegionInfo arg2)
        {
            if (arg2 == null)
            {
                return;
            }
            viewModel.DQDM = arg2.DQDM;
            viewModel.RegionTreeVisible = Visibility.Collapsed;
            this.Show(viewModel.DQDM, string.Empty);
        }

        private void searchedList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (viewModel.SearchedSchool == null)
            {
                return;
            }
            // Opens the chosen school within the current region, then hides the result list.
            this.Show(viewModel.DQDM, viewModel.SearchedSchool.XXDM);
            viewModel.SearchVisible = Visibility.Collapsed;
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the search command.
            if (e.Key == Key.Return)
            {
                StringArgCommandExecute("searchxx");
            }
        }

        private void searchClose_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SearchVisible = Visibility.Collapsed;
        }

        private void gridSplitter_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Double-clicking the splitter shrinks the first column to 7 pixels, leaving the rest
            // of the width to the other columns.
            jtable2.ColumnDefinitions[0].Width = new GridLength(7);
        }
    }
}
