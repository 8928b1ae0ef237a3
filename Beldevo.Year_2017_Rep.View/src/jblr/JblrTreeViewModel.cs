/*
 * Backs a lazily loaded tree of regions and schools for data entry. Load makes a single root node
 * for a region and fills its children through LoadNode. LoadNode first asks GetNextLevel for
 * sub-regions and falls back to GetNodeSchool for schools, moving down levels up to 3 until
 * something is found. Clicking a node runs NodeClickCommand, which loads the node's children and
 * then raises OnSchoolChangedHandler. ExpendNode searches only nodes already loaded, then reloads
 * the one it finds. The remaining properties hold filter, region and search state for the bound
 * view.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// Notify, inherited from ViewModelBaseWithCommand, is called in each setter below so the bound
    /// view refreshes.
    /// </summary>
    public class JblrTreeViewModel : ViewModelBaseWithCommand
    {
        //------------------------------
        // Model 事件
        //------------------------------
        public event Action<JblrTreeNode> OnNodeExpendHandler;
        /// <summary>
        /// Raised for whatever node was clicked, region or school, after it is marked selected.
        /// </summary>
        public event Action<JblrTreeNode> OnSchoolChangedHandler;

        private ObservableCollection<JblrTreeNode> _TreeNodes;
        public ObservableCollection<JblrTreeNode> TreeNodes
        {
            get { return _TreeNodes; }
            // Replacing the collection notifies the view; Load always replaces it with a new
            // single-root collection.
            set { _TreeNodes = value; Notify("TreeNodes"); }
        }
        private RelayCommand<JblrTreeNode> _NodeClickCommand;
        public RelayCommand<JblrTreeNode> NodeClickCommand
        {
            get { return _NodeClickCommand; }
            set { _NodeClickCommand = value; Notify("NodeClickCommand"); }
        }

        #region 全局参数

        private ObservableCollection<ModelLsgxdmInfo> _lsgxSource;
        public ObservableCollection<ModelLsgxdmInfo> lsgxSource
        {
            get
            {
                return _lsgxSource;
            }
            set
            {
                _lsgxSource = value; Notify("lsgxSource");
            }
        }

        private ObservableCollection<ModelXxlbdmInfo> _xxlbSource;
        public ObservableCollection<ModelXxlbdmInfo> xxlbSource
        {
            get
            {
                return _xxlbSource;
            }
            set
            {
                _xxlbSource = value; Notify("xxlbSource");
            }
        }
        private ModelLsgxdmInfo _SelectedLsgx;
        public ModelLsgxdmInfo SelectedLsgx
        {
            get { return _SelectedLsgx; }
            set
            {
                _SelectedLsgx = value;
                Notify("SelectedLsgx");

            }
        }
        private ModelXxlbdmInfo _SelectedXxlb;
        public ModelXxlbdmInfo SelectedXxlb
        {
            get { return _SelectedXxlb; }
            set
            {
                _SelectedXxlb = value;
                Notify("SelectedXxlb");

            }
        }
        /// <summary>
        /// 指定区域
        /// </summary>
        private string _DQDM;
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                Notify("DQDM");

            }
        }
        //全局区域
        private string _DefaultDQDM;
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                Notify("DefaultDQDM");
            }
        }

        //区域树
        private Visibility _RegionTreeVisible = Visibility.Collapsed;
        public Visibility RegionTreeVisible
        {
            get { return _RegionTreeVisible; }
            set
            {
                _RegionTreeVisible = value;
                Notify("RegionTreeVisible");
            }
        }

        //检索树
        private Visibility _SearchVisible = Visibility.Collapsed;
        public Visibility SearchVisible
        {
            get { return _SearchVisible; }
            set
            {
                _SearchVisible = value;
                Notify("SearchVisible");
            }
        }
        private ObservableCollection<ModelSchoolInfo> _SearchedSchools;
        public ObservableCollection<ModelSchoolInfo> SearchedSchools
        {
            get { return _SearchedSchools; }
            set
            {
                _SearchedSchools = value;
                Notify("SearchedSchools");
                // SearchCount follows the new list's size; assigning null leaves the previous
                // count in place.
                if (value != null)
                {
                    SearchCount = value.Count;
                }
            }
        }
        private ModelSchoolInfo _SearchedSchool;
        public ModelSchoolInfo SearchedSchool
        {
            get { return _SearchedSchool; }
            set
            {
                _SearchedSchool = value;
                Notify("SearchedSchool");
            }
        }
        private string _SearchKey;
        public string SearchKey
        {
            get { return _SearchKey; }
            set
            {
                _SearchKey = value;
                Notify("SearchKey");
            }
        }
        private int _SearchCount;
        public int SearchCount
        {
            get { return _SearchCount; }
            set
            {
                _SearchCount = value;
                Notify("SearchCount");
            }
        }

        #endregion

        public JblrTreeViewModel()
        {
            // The command passes the clicked node straight to NodeClickCommandExecute.
            NodeClickCommand = new RelayCommand<JblrTreeNode>(NodeClickCommandExecute);
        }

        /// <summary>
        /// 节点鼠标下击指令
        /// </summary>
        /// <param name="node"></param>
        public void NodeClickCommandExecute(JblrTreeNode node)
        {
            //查看节点
            LoadNode(node);
            //打开学校报表
            OpenDWJTable(node);
        }

        /// <summary>
        /// Marks the node selected before raising the event, so handlers see it as selected.
        /// </summary>
        public void OpenDWJTable(JblrTreeNode node)
        {
            if (node == null)
            {
                return;
            }
            node.IsSelected = true;
            if (OnSchoolChangedHandler != null)
            {
                OnSchoolChangedHandler(node);
            }
        }

        /// <summary>
        /// 按照地区层级加载下级节点，如果未获取到该地区的下级地区或者学校，则继续向更下一级查找
        /// </summary>
        /// <param name="node"></param>
        public void LoadNode(JblrTreeNode node)
        {
            // School nodes are left untouched; only region nodes are expanded and filled.
            if (node.IsRegion)
            {
                node.IsExpanded = true;
                ObservableCollection<JblrTreeNode> nodes = null;
                int initLevel = node.Region.levelNum;
                // Each pass tries sub-regions first and then schools, and stops at the first
                // non-empty result. Example: starting from levelNum 1, at most three passes run,
                // with initLevel 1, 2 and 3. If every pass is empty, Childs keeps its old value
                // but the node is still marked expanded.
                while (nodes == null && initLevel <= 3)
                {
                    nodes = GetNextLevel(node.Region, initLevel + 1);
                    if (nodes == null || nodes.Count == 0)
                    {
                        nodes = GetNodeSchool(node);
                    }

                    if (nodes != null && nodes.Count > 0)
                    {
                        // Children are replaced on every call, so reloading a node drops any
                        // grandchildren loaded earlier.
                        node.Childs = nodes;
                        //展开
                        if (OnNodeExpendHandler != null)
                        {
                            OnNodeExpendHandler(node);
                        }
                        break;
                    }
                    else
                    {
                        nodes = null;
                        initLevel++;//继续下级寻找
                    }
                }
            }
        }

        /// <summary>
        /// 查找并展开指定节点
        /// </summary>
        /// <param name="region"></param>
        public JblrTreeNode ExpendNode(ModelRegionInfo region)
        {
            // Searches only nodes whose children are already loaded; a region below an unexpanded
            // node is not found, and null is returned.
            JblrTreeNode findedNode = FindNode(TreeNodes, region);
            if (findedNode != null)
            {
                LoadNode(findedNode);
            }
            return findedNode;
        }

        public JblrTreeNode ExpendNode(ModelSchoolInfo school)
        {
            JblrTreeNode findedNode = FindNode(TreeNodes, school);
            if (findedNode != null)
            {
                LoadNode(findedNode);
            }
            return findedNode;
        }

        /// <summary>
        /// 以指定区域为根节点加载目录树
        /// </summary>
        /// <param name="region"></param>
        public JblrTreeNode Load(ModelRegionInfo region)
        {
            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();

            JblrTreeNode rootChild = new JblrTreeNode();
            rootChild.IsRegion = true;
            rootChild.Name = region.DQMC;
            rootChild.Region = region;
            // The root is filled before TreeNodes is set, so OnNodeExpendHandler fires while the
            // new root is not yet in TreeNodes.
            LoadNode(rootChild);

            nodes.Add(rootChild);
            TreeNodes = nodes;
            return rootChild;
        }

        /// <summary>
        /// A depth-first, case-insensitive match on DQDM; only region nodes are compared or
        /// descended into, and a null region returns null.
        /// </summary>
        private JblrTreeNode FindNode(ObservableCollection<JblrTreeNode> nodes, ModelRegionInfo region)
        {
            if (region == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (string.Compare(nodes[i].Region.DQDM, region.DQDM, true) == 0)
                    {
                        return nodes[i];
                    }
                    else if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                    {
                        JblrTreeNode found = FindNode(nodes[i].Childs, region);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Region nodes are only descended into; school nodes are matched by XXDM, ignoring case,
        /// and the first match wins.
        /// </summary>
        private JblrTreeNode FindNode(ObservableCollection<JblrTreeNode> nodes, ModelSchoolInfo school)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                    {
                        JblrTreeNode found = FindNode(nodes[i].Childs, school);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
                else
                {
                    if (string.Compare(nodes[i].School.XXDM, school.XXDM, true) == 0)
                    {
                        return nodes[i];
                    }
                }
            }
            return null;
        }

        public ObservableCollection<JblrTreeNode> GetNextLevel(ModelRegionInfo root, int? levelNum = null)
        {
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            string dqdm = root.DQDM;
            // The code "00" is treated as no code, and the data layer is queried with an empty
            // string.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }

            ObservableCollection<JblrTreeNode> items = new ObservableCollection<JblrTreeNode>();
            List<ModelRegionInfo> regionInfos = new List<ModelRegionInfo>();

            // For a two-character code, region rows for that code padded with "0000000" at level 2
            // are placed first. Example: "12" queries "120000000".
            if (dqdm.Length == 2)
            {
                ObservableCollection<ModelRegionInfo> selfs = dalRegion.SelectEqual(dqdm + "0000000", 2);
                regionInfos.AddRange(selfs);
            }

            ObservableCollection<ModelRegionInfo> childs = null;
            int initLevel = root.levelNum + 1;//继续下级寻找
            // Scans levels from one below root.levelNum up to 3 and keeps the first level that has
            // rows; when the start is already above 3, childs stays null and only the rows from
            // the earlier lookup are used.
            while (initLevel <= 3)
            {
                childs = dalRegion.SelectEqual(dqdm, initLevel);
                if (childs.Count != 0)
                {
                    break;
                }
                initLevel++;
            }

            if (childs != null && childs.Count > 0)
            {
                foreach (ModelRegionInfo child in childs)
                {
                    // Rows whose DQDM is already present, such as one also returned by the padded
                    // lookup, are added only once, keeping the first-found order.
                    if (!(regionInfos.Exists(itor => itor.DQDM == child.DQDM)))
                    {
                        regionInfos.Add(child);
                    }
                }
            }

            for (int j = 0; j < regionInfos.Count; j++)
            {
                items.Add(new JblrTreeNode
                 {
                     Region = regionInfos[j],
                     IsRegion = true,
                     Name = regionInfos[j].DQMC
                 });
            }

            return items;
        }

        /// <summary>
        /// 获取指定区域节点的下属学校
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public ObservableCollection<JblrTreeNode> GetNodeSchool(JblrTreeNode node)
        {
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            // Schools are looked up by the node's region code; the node must be a region node with
            // Region set.
            ObservableCollection<ModelSchoolInfo> schools = dalSchool.SelectEqual(node.Region.DQDM);
            ObservableCollection<JblrTreeNode> items = new ObservableCollection<JblrTreeNode>();

            string strCenter = "[{0}]";
            for (int i = 0; i < schools.Count; i++)
            {
                string strCenterHeBing = string.Empty;
                // ZXXLB 2 adds "[合并]", 1 adds "[中心]", and any other value adds nothing.
                if (schools[i].ZXXLB == 2)
                {
                    strCenterHeBing = string.Format(strCenter, "合并");
                }
                else if (schools[i].ZXXLB == 1)
                {
                    strCenterHeBing = string.Format(strCenter, "中心");
                }
                // Only SYQK 1 omits the status. Example: XXMC "一中" with ZXXLB 1 and SYQK 0 shows
                // "一中[中心]【" + UsingStatus + "】".
                string displayName = (schools[i].SYQK == 1) ? schools[i].XXMC + strCenterHeBing : string.Format("{0}{1}【{2}】", schools[i].XXMC, strCenterHeBing, schools[i].UsingStatus);
                items.Add(new JblrTreeNode
                {
                    School = schools[i],
                    IsRegion = false,
                    Name = displayName,
                    SYQK = schools[i].SYQK
                });
            }
            return items;
        }
    }
}
