/*
 * Connects a region tree and an indicator tree to NewReasonStatisticsViewModel. The view model
 * raises string commands through StringArgCommandHandler, and OnStringArgCommandHandler turns them
 * into searches, exports and region-code dialogs. That handler is attached on Loaded and detached
 * on Unloaded. Two region codes live on the view model and both start as the logged-in account's
 * code: DQDqdm drives the region tree and region statistics, and ZBDqdm is set by the openDqdm
 * dialog. Search results appear in pop-up lists, and double-clicking an entry selects it in its
 * tree and reloads the matching statistics. Expanding a row loads statistics for that row.
 */
namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Beldevo.Year_2017_Rep.View.dqdm;
    using Beldevo.Year_2017_Rep.View.fxbjy.Model;
    using Beldevo.Year_2017_Rep.DataAccess;
    using Beldevo.Year_2017_Rep.Common;
    using Beldevo.Year_2017_Rep.DataAccess.Region;
    using IxvoLia.Model;
    using IxvoLia.Model.Enums;
    using IxvoLia.BusinessRelatedControl;
    using IxvoLia.Unity;
    using IxvoLia.CustomControl;
    using Beldevo.Year_2017_Rep.View.fxbjy.Utils;
    using Beldevo.Year_2017_Rep.View.jblr;
    using ReporterHelper = IxvoLia.Common.ReporterHelper;
    using Beldevo.Year_2017_Rep.Model;

    public partial class NewReasonStatistics
    {
        /// <summary>
        /// Created in the constructor and set as the DataContext, so the bindings and every handler
        /// below share this one instance.
        /// </summary>
        private NewReasonStatisticsViewModel ViewModel;

        public NewReasonStatistics()
        {
            InitializeComponent();
            if (ViewModel == null)
            {
                ViewModel = new NewReasonStatisticsViewModel();
            }

            this.DataContext = ViewModel;
            this.Loaded +=new RoutedEventHandler(NewReasonStatistics_Loaded);
            this.Unloaded += new RoutedEventHandler(NewReasonStatistics_Unloaded);
        }

        /// <summary>
        /// Detaching here stops the view model from calling back into a view that has left the
        /// visual tree.
        /// </summary>
        private void NewReasonStatistics_Unloaded(object sender, RoutedEventArgs e)
        {
            if(ViewModel == null)
            {
                return;
            }
            ViewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
        }

        private void NewReasonStatistics_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.Container = Container;
            // Removing before adding keeps a single subscription when Loaded fires again, as WPF
            // does when a view is re-added to a tree.
            ViewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            ViewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            ViewModel.DQDqdm = Configuration.UserContext.Instance.Account.DQDM;
            ViewModel.ZBDqdm = Configuration.UserContext.Instance.Account.DQDM;

            //验证分析表配置信息
            if (!IxvoLia.JTableLibUnity.DataState.Instance.isFxbjyEnabled())
            {
                MessageBox.Show("分析表数据发生变化，请进行分析表校验！");
                // On a failed check the view closes right after the message. The assignments above
                // have already run by then.
                this.Close();
            }
        }

        /// <summary>
        /// Reloads the region tree under dqdm and then selects ViewModel.SearchedRegionItem in it.
        /// If that region is not a direct child of the root, the intermediate levels are expanded
        /// first. If dqdm is not found in regioninfo, a message is shown and nothing loads.
        /// </summary>
        public void Show(string dqdm)
        {
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo regionModel = dalRegion.Select(dqdm, false, "regioninfo", "");
            if (regionModel == null)
            {
                MessageBox.Show("地区代码不存在");
                return;
            }
            JblrTreeNode root = ViewModel.Load(regionModel);

            // Every failure in the search and selection steps is swallowed by the empty catch
            // below, including a null SearchedRegionItem, and the tree stays as loaded.
            try
            {
                //根据地区代码找到搜索到的地区对应的JblrTreeNode
                ModelRegionInfo xxRegionModel = dalRegion.Select(ViewModel.SearchedRegionItem.DQDM, false, "regioninfo", "");
                // Only the root's direct children are checked here. A deeper region falls through
                // to the expansion below.
                JblrTreeNode searchedNode = root.Childs.Find(itor => itor.IsRegion && itor.Region.DQDM == xxRegionModel.DQDM);

                //如果搜索到的地区对应的JblrTreeNode不存在，查询在本次树中尚未展开的节点
                if (searchedNode == null)
                {
                    // When both regions are on the same level but the target is not a direct
                    // child, nothing is expanded and FindNode must locate the target on its own.
                    if (regionModel.levelNum != xxRegionModel.levelNum)
                    {
                        List<ModelRegionInfo> regionList = new List<ModelRegionInfo>();
                        RegionAdministrationOptions option = ReporterHelper.RegionOption(xxRegionModel.DQDM);
                        // For Level1 and Level2 regions the list holds the target itself, followed
                        // by the level-0 regions found for its first two characters.
                        if (option == RegionAdministrationOptions.Level1 || option == RegionAdministrationOptions.Level2)
                        {
                            string subDq = xxRegionModel.DQDM.Substring(0, 2);
                            ObservableCollection<ModelRegionInfo> subRegion = dalRegion.SelectEqual(subDq, 0);
                            regionList.Add(xxRegionModel);
                            regionList.AddRange(subRegion);
                        }
                        else
                        {
                            //必须为下级.
                            int[,] tempNum = new int[,] { { 2, 0 }, { 4, 1 }, { 6, 2 } };
                            string dqdm2 = xxRegionModel.DQDM;
                            // Walks prefix lengths 6, 4 and 2 with levels 2, 1 and 0, stopping
                            // below the root's level. Example: with a root at level 1, the loop
                            // queries the 6-character prefix at level 2 and the 4-character prefix
                            // at level 1, then breaks before level 0.
                            for (int n = 2; n >= 0; n--)
                            {
                                int level = tempNum[n, 0];
                                int levelNum = tempNum[n, 1];
                                if (levelNum < regionModel.levelNum)
                                    break;
                                string subDq = dqdm2.Substring(0, level);
                                ObservableCollection<ModelRegionInfo> subRegion = dalRegion.SelectEqual(subDq, levelNum);
                                if (subRegion != null && subRegion.Count > 0)
                                {
                                    regionList.AddRange(subRegion);
                                }
                            }
                        }

                        // Reversing puts the entries added last, those from the shortest prefixes
                        // and lowest level numbers, first, so they are expanded before the
                        // longer-prefix entries.
                        regionList.Reverse();
                        for (int i = 0; i < regionList.Count; i++)
                        {
                            ViewModel.ExpendNode(regionList[i]);
                        }
                    }
                }
                else
                {
                    ViewModel.ExpendNode(xxRegionModel);
                }

                //在层次树控件中选中搜索到的地区
                JblrTreeNode jblrTreeNode = ViewModel.FindNode(ViewModel.TreeNodes, xxRegionModel);
                TreeSearchItem.SelectItem(dqTree, jblrTreeNode);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispatches the string commands raised by the view model. Any exception is shown to the
        /// user in a message box.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                // A command string that matches no case does nothing.
                switch (args)
                {
                    case "searchBtn":
                        ViewModel.LoadZBItemSource();
                        break;
                    case "searchDQBtn":
                        ViewModel.LoadDQItemSource();
                        break;
                    case "searchxx":
                        //搜索地区
                        string dqmc = tbSearch.Text.Trim();
                        IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
                        // Finds regions under the current DQDqdm that match the trimmed name text,
                        // then shows the results list.
                        ObservableCollection<ModelRegionInfo> regions = dal.SelectAllByDQDMAndDQMC(ViewModel.DQDqdm, dqmc);
                        ViewModel.SearchedRegions = regions;
                        ViewModel.DQSearchVisible = Visibility.Visible;
                        break;
                    case "searchzb":    //点击指标树控件的搜索按钮
                        //搜索指标源条目
                        string searchText = txtZBSearch.Text.Trim();
                        // Matches are collected depth-first from beneath each top-level indicator
                        // item. The top-level items themselves are never tested.
                        List<Node> animalList = new List<Node>();
                        foreach (Node item in ViewModel.ZhiBiaoTreeDataSource)
                        {
                            FindZBNode(animalList, item, searchText);
                        }
                        ViewModel.SearchedZhiBiaoList = new ObservableCollection<Node>(animalList);
                        ViewModel.ZBSearchVisible = Visibility.Visible;
                        break;
                    case "exportBtn":
                        ViewModel.ZBExport();
                        break;
                    case "exportDQBtn":
                        ViewModel.DQExport();
                        break;
                    case "openDqdm":
                        // The dialog opens on the current indicator region code, or on the
                        // account's code when none is set. Its OK handler stores the chosen region
                        // in ZBDqdm.
                        string defaultDQDM = ReporterHelper.GetCurrectDQDM(ViewModel.ZBDefaulfDqdm, ViewModel.ZBDqdm);
                        if (string.IsNullOrEmpty(defaultDQDM))
                            defaultDQDM = Configuration.UserContext.Instance.Account.DQDM;
                        var dlg = new dqdm_2015() { IsModal = true, Width = 1000, Height = 600, BottomCtrlVisible = true, defaultDQDM = defaultDQDM };
                        dlg.OnOKHandler -= new Action<object, ModelRegionInfo>(OnDqdmDialogOKHandler);
                        dlg.OnOKHandler += new Action<object, ModelRegionInfo>(OnDqdmDialogOKHandler);
                        dlg.LoadData(defaultDQDM, false);
                        // The dialog is added as a child of Container rather than shown as a
                        // separate window.
                        Container.Children.Add(dlg);
                        break;
                    case "dqdm":
                        // This dialog writes its choice into DQDqdm instead, through
                        // OnDqdmDialogOKHandlerStatisticByDqdm.
                        string dqdm = string.IsNullOrEmpty(ViewModel.DQDqdm) ? Configuration.UserContext.Instance.Account.DQDM : ViewModel.DQDqdm;
                        dlg = new dqdm_2015() { IsModal = true, Width = 1000, Height = 600, BottomCtrlVisible = true, defaultDQDM = dqdm };
                        dlg.OnOKHandler += new Action<object, ModelRegionInfo>(OnDqdmDialogOKHandlerStatisticByDqdm);
                        dlg.LoadData(dqdm, false);
                        Container.Children.Add(dlg);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A null region leaves DQDqdm unchanged.
        /// </summary>
        private void OnDqdmDialogOKHandlerStatisticByDqdm(object pObj, ModelRegionInfo regionInfo)
        {
            if (regionInfo == null)
                return;

            ViewModel.DQDqdm = regionInfo.DQDM;
        }

        /// <summary>
        /// Appends every descendant of ZBItem whose DisplayName contains searchText, each parent
        /// before its children. The match is case-sensitive, and an empty searchText matches every
        /// descendant.
        /// </summary>
        private void FindZBNode(List<Node> list, Node ZBItem, string searchText)
        {
            if (ZBItem.Nodes != null && ZBItem.Nodes.Count > 0)
            {
                foreach (Node item in ZBItem.Nodes)
                {
                    if (item.DisplayName.Contains(searchText))
                    {
                        list.Add(item);
                    }
                    FindZBNode(list, item, searchText);
                }
            }
        }

        /// <summary>
        /// Handles a pick in the region tree. The chosen region becomes DQDqdm, the tree closes,
        /// and the tree is rebuilt for that region if it exists in regioninfo.
        /// </summary>
        private void regionTree_OnItemSelectedHandler(object arg1, ModelRegionInfo arg2)//地区搜索点击事件
        {
            if (arg2 == null)
                return;

            ViewModel.DQDqdm = arg2.DQDM;
            ViewModel.RegionTreeVisible = Visibility.Collapsed;

            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo regionModel = dalRegion.Select(ViewModel.DQDqdm, false, "regioninfo", "");
            if (regionModel == null)
            {
                MessageBox.Show("地区代码不存在");
                return;
            }
            ViewModel.Load(regionModel);
        }

        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pDqdmModel)
        {
            if (pDqdmModel == null)
                return;

            ViewModel.ZBDqdm = pDqdmModel.DQDM;
        }

        private void searchClose_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.DQSearchVisible = Visibility.Collapsed;
        }

        private void zbSearchClose_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ZBSearchVisible = Visibility.Collapsed;
        }

        private void searchedList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ViewModel.SearchedRegionItem == null)
                return;
            // Show gets DQDqdm as the root and looks for SearchedRegionItem beneath it. Region
            // statistics are reloaded afterward.
            Show(ViewModel.DQDqdm);
            ViewModel.DQSearchVisible = Visibility.Collapsed;
            ViewModel.LoadDQItemSource();
        }

        private void zbSearchedList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ViewModel.SearchedZhiBiao == null)
                return;

            // Selects the chosen indicator in zbTree before reloading indicator statistics.
            TreeSearchItem.SelectItem(zbTree, ViewModel.SearchedZhiBiao);
            ViewModel.ZBSearchVisible = Visibility.Collapsed;
            ViewModel.LoadZBItemSource();
        }

        /// <summary>
        /// Pressing Enter in the region search box takes the same path as the region search button.
        /// </summary>
        private void tbSearch_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                OnStringArgCommandHandler("searchxx");
            }
        }

        /// <summary>
        /// Pressing Enter in the indicator search box takes the same path as the indicator search
        /// button.
        /// </summary>
        private void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                OnStringArgCommandHandler("searchzb");
            }
        }

        /// <summary>
        /// Reloads indicator statistics only when a SearchedZhiBiao is set.
        /// </summary>
        private void TreeView_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ViewModel.SearchedZhiBiao == null)
                return;

            ViewModel.LoadZBItemSource();
        }

        /// <summary>
        /// Reloads region statistics only when a SearchedRegionItem is set.
        /// </summary>
        private void tree_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ViewModel.SearchedRegionItem == null)
                return;

            ViewModel.LoadDQItemSource();
        }

        /// <summary>
        /// Finds the tree-list row that owns the toggled expander and loads statistics by index for
        /// its item. A DataContext that is not a ModelFXBCheck is passed as null.
        /// </summary>
        private void Expander_CheckedStatisticByIndex(object sender, RoutedEventArgs e)
        {
            TreeListViewItem item = FindParent.FindVisualParent<TreeListViewItem>(e.Source as System.Windows.Controls.Primitives.ToggleButton);
            if (item == null) return;
            ViewModel.LoadNodeStatisticByIndex(item.DataContext as ModelFXBCheck);
        }

        /// <summary>
        /// Uses the same row lookup as the index handler, but loads statistics by region code.
        /// </summary>
        private void Expander_CheckedStatisticByDqdm(object sender, RoutedEventArgs e)
        {
            TreeListViewItem item = FindParent.FindVisualParent<TreeListViewItem>(e.Source as System.Windows.Controls.Primitives.ToggleButton);
            if (item == null) return;
            ViewModel.LoadNodeStatisticByDqdm(item.DataContext as ModelFXBCheck);
        }
    }
}
