/*
 * Builds a tree of region nodes for browsing, starting from one region code and loading each level
 * as it is opened. LoadDQDM fetches the root record and calls Load. Load creates the root node,
 * fills its children with LoadNode and publishes the result as TreeNodes. A single click on a
 * node's button loads that node's children, and a double click reports the node's region through
 * OnItemSelectedHandler. GetNextLevel runs the region queries. The FindNode overloads search only
 * the nodes loaded so far, so ExpendNode finds a node only after its parent has been opened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using IxvoLia.Model;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.School;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TreeDQDM.xaml 的交互逻辑
    /// </summary>
    public partial class TreeDQDM : UserControl,INotifyPropertyChanged
    {
        /// <summary>
        /// Replaced as a whole by Load instead of being changed in place.
        /// </summary>
        private ObservableCollection<TreeNode> _TreeNodes;
        public event System.Action<object, ModelRegionInfo> OnItemSelectedHandler;
        /// <summary>
        /// Set by LoadDQDM to the code it was asked to load.
        /// </summary>
        private string dqdm = string.Empty;
        public TreeDQDM()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the code is unknown, a message box is shown and the current tree stays as it is.
        /// </summary>
        public void LoadDQDM(string dqdm)
        {
            this.dqdm = dqdm;
            var region = DALResolver.Instance.Resolve<IDALRegion>().Select(dqdm,false,"regioninfo");
            if (region == null)
            {
                MessageBox.Show("地区代码不存在");
                return;
            }
            Load(region);
        }

        public ObservableCollection<TreeNode> TreeNodes
        {
            get { return _TreeNodes; }
            // Notify is needed so that bindings see a collection that has been replaced.
            set { _TreeNodes = value; Notify("TreeNodes"); }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's Tag carries its node; any other kind of Tag is ignored.
            TreeNode node = (sender as Button).Tag as TreeNode;
            if (node != null)
            {
                LoadNode(node);
            }
        }

        private void Button_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TreeNode node = (sender as Button).Tag as TreeNode;
            if (node != null)
            {
                // A double click only reports the region; it does not load or expand the node.
                if (OnItemSelectedHandler != null)
                    OnItemSelectedHandler.Invoke(this, node.Region);
            }
        }


        /// <summary>
        /// 加载下级节点
        /// </summary>
        /// <param name="node">节点</param>
        public void LoadNode(TreeNode node)
        {
            // School nodes have no children to load and are skipped.
            if (node.IsRegion)
            {
                
                node.IsExpanded = true;
                ObservableCollection<TreeNode> childs = null;
                // Empty results raise levelNum and try again, with at most one call for each
                // levelNum up to 3 (levelNum 1 allows up to three calls, and levelNum 4 allows
                // none). GetNextLevel does not read its levelNum argument, so every retry runs the
                // same query. If every result is empty, Childs keeps its previous value.
                int levelNum = node.Region.levelNum;
                while (childs == null && levelNum <= 3)
                {
                    childs = GetNextLevel(node.Region, levelNum + 1);
                    if (childs == null || childs.Count == 0)
                    {
                        childs = null;
                        levelNum = levelNum + 1;
                    }
                    else
                    {
                        node.Childs = childs;
                    }
                }
            }

        }
        /// <summary>
        /// 打开指定节点
        /// </summary>
        /// <param name="region">节点</param>
        /// <returns>节点对象</returns>
        public TreeNode ExpendNode(ModelRegionInfo region)
        {
            // Returns null when the region is not among the loaded nodes; in that case nothing is
            // expanded.
            TreeNode node= FindNode(TreeNodes, region);
            if (node != null)
            {
                LoadNode(node);
            }
            return node;
        }

        /// <summary>
        /// 打开指定节点
        /// </summary>
        /// <param name="school">节点</param>
        /// <returns>节点对象</returns>
        public TreeNode ExpendNode(ModelSchoolInfo school)
        {
            TreeNode node = FindNode(TreeNodes, school);
            if (node != null)
            {
                LoadNode(node);
            }
            return node;
        }

        /// <summary>
        /// 加载根节点
        /// </summary>
        /// <param name="region">根节点信息</param>
        public TreeNode Load(ModelRegionInfo region)
        {
            ObservableCollection<TreeNode> treeNodes = new ObservableCollection<TreeNode>();

            // The root is filled with its children before it joins the collection and the
            // collection is published, so bindings see a tree that has already been opened once.
            TreeNode root = new TreeNode();
            root.IsRegion = true;
            root.Name = region.DQMC;
            
            root.Region = region;
            LoadNode(root);

            treeNodes.Add(root);

            TreeNodes = treeNodes;
            return root;
        }

        /// <summary>
        /// 查找指定节点
        /// </summary>
        /// <param name="nodes">节点集合</param>
        /// <param name="region">节点</param>
        /// <returns>节点对象</returns>
        private TreeNode FindNode(ObservableCollection<TreeNode> nodes, ModelRegionInfo region)
        {
            // Depth-first search, comparing DQDM without regard to case and going down through
            // region nodes only.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (string.Compare(nodes[i].Region.DQDM, region.DQDM, true) == 0)
                    {
                        return nodes[i];
                    }
                    else
                    {
                        if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                        {
                            TreeNode found = FindNode(nodes[i].Childs, region);
                            if (found != null)
                                return found;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 查找指定节点
        /// </summary>
        /// <param name="nodes">节点集合</param>
        /// <param name="school">节点</param>
        /// <returns>节点对象</returns>
        private TreeNode FindNode(ObservableCollection<TreeNode> nodes, ModelSchoolInfo school)
        {
            // Goes down through region nodes and matches school nodes by XXDM, without regard to
            // case.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                    {
                        TreeNode found = FindNode(nodes[i].Childs, school);
                        if (found != null)
                            return found;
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

        public ObservableCollection<TreeNode> GetNextLevel(ModelRegionInfo root, int? levelNum = null)
        {
            IDALRegion iDALRegion = DALResolver.Instance.Resolve<IDALRegion>();
            string dqdm = root.DQDM;
            // "00" is turned into an empty code before the queries below.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }

            ObservableCollection<TreeNode> treeNodes = new ObservableCollection<TreeNode>();
            List<ModelRegionInfo> infos = new List<ModelRegionInfo>();
            // A two-character code first adds the level-2 match for that code followed by seven
            // zeros; for example, "11" is queried as "110000000".
            if (dqdm.Length == 2)
            {
                ObservableCollection<ModelRegionInfo> infos2 = iDALRegion.SelectEqual(string.Format("{0}0000000", dqdm), 2);
                infos.AddRange(infos2);
            }
            ObservableCollection<ModelRegionInfo> childs = null;
            // Tries each level from the one below the root up to 3 and keeps the first result that
            // is not empty. For example, levelNum 1 tries 2 and then 3. A root at level 3 or
            // deeper runs no query, so childs stays null.
            for (int level = root.levelNum + 1; level <= 3; level++)
            {
                 childs = iDALRegion.SelectEqual(dqdm, level);
                 if (childs.Count !=  0)
                 {
                     break;
                 }
            }
            
            if (childs != null && childs.Count > 0)
            {
                foreach (ModelRegionInfo child in childs)
                {
                    // Removes duplicates by exact DQDM, so a record returned by both queries
                    // appears once, in the place of its first appearance.
                    if (!infos.Exists(itor => { return itor.DQDM == child.DQDM; }))
                    {
                        infos.Add(child);
                    }
                }
            }
           
            for (int i = 0; i < infos.Count; i++)
            {
                treeNodes.Add(new TreeNode() { Region = infos[i], IsRegion = true, Name = infos[i].DQMC});
            }
            return treeNodes;
        }

        /// <summary>
        /// Builds school nodes, named by XXMC, for every school under the node's DQDM; it does not
        /// attach them to the node.
        /// </summary>
        public ObservableCollection<TreeNode> GetNodeSchool(TreeNode node)
        {
            IDALSchool iDALSchool = DALResolver.Instance.Resolve<IDALSchool>();

            ObservableCollection<ModelSchoolInfo> schools = iDALSchool.SelectEqual(node.Region.DQDM);
            ObservableCollection<TreeNode> treeNodes = new ObservableCollection<TreeNode>();

            for (int i = 0; i < schools.Count; i++)
            {
                treeNodes.Add(new TreeNode() { School = schools[i], IsRegion = false, Name = schools[i].XXMC });
            }
            return treeNodes;
        }




        /// <summary>
        /// 通知界面改变事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 界面更新
        /// </summary>
        /// <param name="propertyName">属性名</param>
        public void Notify(string propertyName)
        {
            // Raises PropertyChanged with the given name so that bindings read the property again.
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
