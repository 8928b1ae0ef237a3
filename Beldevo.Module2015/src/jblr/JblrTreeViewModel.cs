/*
 * Backs a lazily loaded tree of regions and schools used to open a unit's data-entry view. Load
 * makes a one-root tree. LoadNode fills a region node's Childs, first with sub-regions from
 * GetNextLevel and otherwise with schools from GetNodeSchool. Whenever it assigns a non-empty
 * child set it raises OnNodeExpendHandler. A node click first loads the node and then selects it
 * and raises OnSchoolChangedHandler. ExpendNode searches only nodes already loaded, by region code
 * or school code. The remaining properties are bindable filter and search state that call Notify
 * on each set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Windows;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess;
using Beldevo.DataAccess.School;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;
namespace Beldevo.Module2015.jblr
{
    public class JblrTreeViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// 树形结构临时变量
        /// </summary>
        private ObservableCollection<JblrTreeNode> _TreeNodes;

        #region 命令成员变量

        private RelayCommand<JblrTreeNode> _NodeClickCommand;

        #endregion

        #region 事件
        /// <summary>
        /// Raised by LoadNode each time a region node gets a non-empty set of children.
        /// </summary>
        public event Action<JblrTreeNode> OnNodeExpendHandler;

        /// <summary>
        /// Raised for any non-null clicked node, whether it is a region or a school, after the node
        /// is marked selected.
        /// </summary>
        public event Action<JblrTreeNode> OnSchoolChangedHandler;

        #endregion
        /// <summary>
        /// 树形节点
        /// </summary>
        public ObservableCollection<JblrTreeNode> TreeNodes
        {
            get { return _TreeNodes; }
            set
            {
                _TreeNodes = value;
                this.Notify("TreeNodes");
            }
        }
        /// <summary>
        /// Node点击事件命令
        /// </summary>
        public RelayCommand<JblrTreeNode> NodeClickCommand
        {
            get { return _NodeClickCommand; }
            set
            {
                _NodeClickCommand = value;
                this.Notify("NodeClickCommand");
            }
        }

        #region 快速搜索
        private ObservableCollection<ModelLsgxdmInfo> _lsgxSource;
        private ObservableCollection<ModelXxlbdmInfo> _xxlbSource;
        private ModelLsgxdmInfo _SelectedLsgx;
        private ModelXxlbdmInfo _SelectedXxlb;
        private string _DQDM;
        private string _DefaultDQDM;

        public ObservableCollection<ModelLsgxdmInfo> lsgxSource
        {
            get { return _lsgxSource; }
            set
            {
                _lsgxSource = value;
                this.Notify("lsgxSource");
            }
        }
        public ObservableCollection<ModelXxlbdmInfo> xxlbSource
        {
            get { return _xxlbSource; }
            set
            {
                _xxlbSource = value;
                this.Notify("xxlbSource");
            }
        }
        public ModelLsgxdmInfo SelectedLsgx
        {
            get { return _SelectedLsgx; }
            set
            {
                _SelectedLsgx = value;
                this.Notify("SelectedLsgx");
            }
        }
        public ModelXxlbdmInfo SelectedXxlb
        {
            get { return _SelectedXxlb; }
            set
            {
                _SelectedXxlb = value;
                this.Notify("SelectedXxlb");
            }
        }
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                this.Notify("DQDM");
            }
        }
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                this.Notify("DefaultDQDM");
            }
        }

        #endregion
        /// <summary>
        /// 区域树的显示
        /// </summary>
        public Visibility RegionTreeVisible
        {
            get { return _RegionTreeVisible; }
            set
            {
                _RegionTreeVisible = value;
                this.Notify("RegionTreeVisible");
            }
        }
        /// <summary>
        /// 检索的结果集是否显示
        /// </summary>
        public Visibility SearchVisible
        {
            get { return _SearchVisible; }
            set
            {
                _SearchVisible = value;
                this.Notify("SearchVisible");
            }
        }
        private Visibility _RegionTreeVisible = Visibility.Collapsed;
        private Visibility _SearchVisible = Visibility.Collapsed;

        #region 快速检索
        private ObservableCollection<ModelSchoolInfo> _SearchedSchools;
        private ModelSchoolInfo _SearchedSchool;
        private string _SearchKey;
        private int _SearchCount;
        public ObservableCollection<ModelSchoolInfo> SearchedSchools
        {
            get { return _SearchedSchools; }
            set
            {
                _SearchedSchools = value;
                this.Notify("SearchedSchools");
                // A null collection leaves SearchCount at its previous value.
                if (value != null)
                {
                    SearchCount = value.Count;
                }
            }
        }
        public ModelSchoolInfo SearchedSchool
        {
            get { return _SearchedSchool; }
            set
            {
                _SearchedSchool = value;
                this.Notify("SearchedSchool");
            }
        }
        public string SearchKey
        {
            get { return _SearchKey; }
            set
            {
                _SearchKey = value;
                this.Notify("SearchKey");
            }
        }
        public int SearchCount
        {
            get { return _SearchCount; }
            set
            {
                _SearchCount = value;
                this.Notify("SearchCount");
            }
        }
        #endregion
        public JblrTreeViewModel()
        {
            this.NodeClickCommand = new RelayCommand<JblrTreeNode>(NodeClickCommandExecute);
        }

        /// <summary>
        /// Loading comes first, so the handlers raised by OpenDWJTable see the node's children
        /// already filled in.
        /// </summary>
        public void NodeClickCommandExecute(JblrTreeNode node) {
            
            this.LoadNode(node);
            this.OpenDWJTable(node);

        }

        #region 打开单位机填报界面

        public void OpenDWJTable(JblrTreeNode node)
        {
            if (node==null)
            {
                return;
            }
            node.IsSelected = true;
            if (this.OnSchoolChangedHandler!=null)
            {
                this.OnSchoolChangedHandler(node);
            }
            
        }
        #endregion

        #region 加载树型节点
        /// <summary>
        /// Only region nodes are loaded; a school node is left unchanged. IsExpanded is set even
        /// when no children are found.
        /// </summary>
        public void LoadNode(JblrTreeNode node)
        {
            if (node.IsRegion)
            {
                node.IsExpanded = true;
                ObservableCollection<JblrTreeNode> nodes = null;
                int searchLevel = node.Region.levelNum;
                // The loop ends as soon as a non-empty set is assigned. A region at level 3 gets
                // one try (searchLevel 3); a region above level 3 gets none.
                while (nodes == null && searchLevel <= 3) {
                    nodes = this.GetNextLevel(node.Region, searchLevel+1);
                    // When there are no sub-regions, the region's schools are used as children.
                    if (nodes == null || nodes.Count == 0)
                    {
                        nodes = this.GetNodeSchool(node);
                    }
                    if (nodes != null && nodes.Count > 0)
                    {
                        node.Childs = nodes;
                        if (this.OnNodeExpendHandler != null)
                        {
                            this.OnNodeExpendHandler(node);
                        }
                    }
                    else {
                        // Reset so the loop condition tries again at the next level.
                        nodes = null;
                        searchLevel++;
                    }
                }
            }
        }

        /// <summary>
        /// 查找节点,并加载信息
        /// </summary>
        /// <param name="region">行政地区</param>
        /// <returns></returns>
        public JblrTreeNode ExpendNode(ModelRegionInfo region) {
            // Only nodes already loaded into Childs are searched, so a region below the loaded
            // depth is not found and null is returned.
            JblrTreeNode node=this.FindNode(TreeNodes,region);
            if (node!=null)
            {
                this.LoadNode(node);
            }
            return node;
        }

        /// <summary>
        /// 查找学校,如果有则加载学校所在的地区树信息
        /// </summary>
        /// <param name="school">学校基本信息</param>
        /// <returns></returns>
        public JblrTreeNode ExpendNode(ModelSchoolInfo school)
        {
            // A found school node has IsRegion false, so LoadNode leaves it unchanged and only the
            // node is returned.
            JblrTreeNode node = this.FindNode(TreeNodes,school);
            if (node != null)
            {
                this.LoadNode(node);
            }
            return node;
        }
        #endregion

        /// <summary>
        /// 加载指定的地区节点
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public JblrTreeNode Load(ModelRegionInfo region){
            // Replaces the whole tree with a single root whose first children are loaded before
            // TreeNodes is set.
            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();
            JblrTreeNode node = new JblrTreeNode();
            node.IsRegion = true;
            node.Name = region.DQMC;
            node.Region = region;
            this.LoadNode(node);
            nodes.Add(node);
            this.TreeNodes = nodes;
            return node;
        }
        /// <summary>
        /// 通过地区对象查找节点
        /// </summary>
        /// <param name="nodes">节点集合</param>
        /// <param name="region">要查找的地方对象</param>
        /// <returns></returns>
        JblrTreeNode FindNode(ObservableCollection<JblrTreeNode> nodes,ModelRegionInfo region ) {
            // The search is depth-first and returns the first region whose DQDM matches
            // case-insensitively. It descends only into non-matching region nodes that have loaded
            // children, and it skips school nodes.
            if (region == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (String.Compare(nodes[i].Region.DQDM, region.DQDM, true) == 0)
                    {
                        return nodes[i];
                    }
                    else
                    {
                        if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                        {
                            JblrTreeNode found = this.FindNode(nodes[i].Childs, region);
                            if (found != null)
                            {
                                return found;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 通过学校对象
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="school"></param>
        /// <returns></returns>
        JblrTreeNode FindNode(ObservableCollection<JblrTreeNode> nodes, ModelSchoolInfo school)
        {
            // School nodes are matched by XXDM case-insensitively. Region nodes are descended into
            // when they have loaded children, and the first match wins.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                    {
                        JblrTreeNode found = this.FindNode(nodes[i].Childs, school);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
                else {
                    if (String.Compare(nodes[i].School.XXDM, school.XXDM, true) == 0)
                    {
                        return nodes[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取下一级树形节点
        /// </summary>
        /// <param name="root">上级行政节点</param>
        /// <returns></returns>
        public ObservableCollection<JblrTreeNode> GetNextLevel(ModelRegionInfo root,int? levelNum=null)
        {
            IDALRegion dalregion = DALResolver.Instance.Resolve<IDALRegion>();
            string dqdm = root.DQDM;
            //字符串为00标识全国
            if (dqdm == "00")
            {
                // The empty code is what SelectEqual receives for the top of the tree.
                dqdm = String.Empty;
            }
            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();
            List<ModelRegionInfo> childs = new List<ModelRegionInfo>();
            // For a two-character code such as "11", regions matching "110000000" at level 2 are
            // queried and added first.
            if (dqdm.Length == 2)
            {
                ObservableCollection<ModelRegionInfo> others= dalregion.SelectEqual(dqdm + "0000000", 2);
                childs.AddRange(others);
            }
            ObservableCollection<ModelRegionInfo> rchilds = null;
            //查询其下级节点
            for (int i = root.levelNum + 1; i <= 3; i++)
            {
                rchilds = dalregion.SelectEqual(dqdm, i);
                if (rchilds.Count > 0)
                {
                    break;
                }
            }
            if (rchilds != null && rchilds.Count > 0)
            {
                foreach (ModelRegionInfo child in rchilds)
                {
                    //显示下一级节点
                    if (childs.Exists(itor=>itor.DQDM==child.DQDM)==false)
                        childs.Add(child);
                }
            }
            //需要呈现的树形节点加载到树上
            for (int i = 0; i < childs.Count; i++)
            {
                nodes.Add(new JblrTreeNode {Region=childs[i],IsRegion=true,Name=childs[i].DQMC});
            }
            return nodes;
        }
        /// <summary>
        /// 获取区域节点的下级学校
        /// </summary>
        /// <param name="node">区域节点对象</param>
        /// <returns>其学校集合</returns>
        public ObservableCollection<JblrTreeNode> GetNodeSchool(JblrTreeNode node)
        {
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            // Schools are selected by the region's DQDM.
            ObservableCollection<ModelSchoolInfo> schools = dalSchool.SelectEqual(node.Region.DQDM);
            ObservableCollection<JblrTreeNode> childs = new ObservableCollection<JblrTreeNode>();
            for (int i = 0; i < schools.Count; i++)
            {
                childs.Add(new JblrTreeNode {School=schools[i],IsRegion=false,Name=schools[i].XXMC });
            }
            return childs;
        }
    }
}
