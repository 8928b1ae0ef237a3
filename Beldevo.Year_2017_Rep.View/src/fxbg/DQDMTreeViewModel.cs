/*
 * Builds and drives a region tree bound to a WPF view. Load turns a region into the single root of
 * TreeNodes and fills the whole tree below it at once: LoadNode asks GetNextLevel for each node's
 * children and recurses into them. GetNextLevel queries the region data layer by code and level
 * and merges the results without duplicate codes. A node click re-queries that node's subtree,
 * marks the node selected and raises OnSchoolChangedHandler. Subscribers to OnNodeExpendHandler
 * hear about every node that gains children.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.JTableLib;
using Microsoft.Win32;
using IxvoLia.CustomControl;
using IxvoLia.ExcelSpliter;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;

namespace Beldevo.Year_2017_Rep.View.fxbg
{
    public class DQDMTreeViewModel : ViewModelBaseWithCommand
    {
        private ObservableCollection<DQDMTreeNode> _TreeNodes;

        private string _DQDM;

        private RelayCommand<DQDMTreeNode> _NodeClickCommand;

        public ObservableCollection<DQDMTreeNode> TreeNodes
        {
            get
            {
                return _TreeNodes;
            }
            set
            {
                _TreeNodes = value;
                Notify("TreeNodes");
            }
        }

        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                _DQDM = value;
                Notify("DQDM");
            }
        }
        
        public RelayCommand<DQDMTreeNode> NodeClickCommand
        {
            get { return _NodeClickCommand; }
            set
            {
                _NodeClickCommand = value;
                Notify("NodeClickCommand");
            }
        }

        /// <summary>
        /// Raised by LoadNode for each node that receives a non-empty child collection, before
        /// those children are loaded in turn.
        /// </summary>
        public event Action<DQDMTreeNode> OnNodeExpendHandler;

        /// <summary>
        /// Raised by OpenDWJTable after the clicked node has been marked selected.
        /// </summary>
        public event Action<DQDMTreeNode> OnSchoolChangedHandler;
        
        public DQDMTreeViewModel() : base()
        {
            NodeClickCommand = new RelayCommand<DQDMTreeNode>(NodeClickCommandExecute);
        }

        /// <summary>
        /// A null node does nothing: LoadNode is skipped and OpenDWJTable returns at once. A
        /// non-null node has its subtree re-queried and is collapsed before it is selected.
        /// </summary>
        public void NodeClickCommandExecute(DQDMTreeNode node)
        {
            if (node != null)
            {
                LoadNode(node);
            }
            OpenDWJTable(node);
        }
                        
        public DQDMTreeNode Load(ModelRegionInfo region)
        {
            // TreeNodes is replaced by a one-item collection holding the new root, which is loaded
            // expanded together with its whole subtree. The region must not be null, since its
            // fields are read directly.
            ObservableCollection<DQDMTreeNode> nodes = new ObservableCollection<DQDMTreeNode>();

            DQDMTreeNode nodeRoot = new DQDMTreeNode();
            nodeRoot.Name = region.DQMC;
            nodeRoot.DQDM = region.DQDM;
            nodeRoot.Region = region;
            LoadNode(nodeRoot, true);

            nodes.Add(nodeRoot);

            TreeNodes = nodes;

            return nodeRoot;
        }

        public void LoadNode(DQDMTreeNode node, bool isFirst = false)
        {            
            // Only the root built by Load is expanded; every node reached by recursion or by a
            // click is collapsed.
            if (isFirst)
            {
                node.IsExpanded = true;
            }
            else
            {
                node.IsExpanded = false;
            }

            ObservableCollection<DQDMTreeNode> child = null;
            int index = node.Region.levelNum;
            // The loop stops at the first non-empty result or once index passes 2. If every result
            // is empty, Childs is left untouched.
            while (child == null && index <= 2)
            {
                child = GetNextLevel(node.Region, index + 1);
                if (child != null && child.Count > 0)
                {
                    node.Childs = child;
                    if (OnNodeExpendHandler != null)
                    {
                        OnNodeExpendHandler(node);
                    }
                    for (int indexChild = 0; indexChild < child.Count; indexChild++)
                    {
                        // The recursion makes loading eager: every descendant is queried from the
                        // data layer now, with one GetNextLevel call per node.
                        LoadNode(child[indexChild], false);
                    }
                }
                else
                {
                    child = null;
                    index++;
                }
            }
        }

        public void OpenDWJTable(DQDMTreeNode node)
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

        public ObservableCollection<DQDMTreeNode> GetNextLevel(ModelRegionInfo root, int? levelNum = null)
        {
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            string dqdm = root.DQDM;
            ObservableCollection<DQDMTreeNode> childs = new ObservableCollection<DQDMTreeNode>();
            List<ModelRegionInfo> listNext = new List<ModelRegionInfo>();
            // "00" is treated as an empty code. The suffixed query below is then skipped, and the
            // level queries run with an empty code.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            // A two-character code also pulls level-2 regions matching the code with "0000000"
            // appended. These are added to the list first.
            if (dqdm.Length == 2)
            {
                ObservableCollection<ModelRegionInfo> next = dalRegion.SelectEqual(dqdm + "0000000", 2);
                listNext.AddRange(next);
            }
            ObservableCollection<ModelRegionInfo> regionSameLevel = null;
            // This takes the first non-empty level from root.levelNum + 1 up to 2. When
            // root.levelNum is 2 or more, the loop never runs, and only the results gathered above
            // are used.
            for (int index = root.levelNum + 1; index <= 2; index++)
            {
                regionSameLevel = dalRegion.SelectEqual(dqdm, index);
                if (regionSameLevel.Count != 0)
                {
                    break;
                }
            }

            if (regionSameLevel != null && regionSameLevel.Count > 0)
            {
                foreach (var child in regionSameLevel)
                {
                    // Regions already in the list by DQDM are skipped, so a region returned by
                    // both queries appears once, in its first position.
                    if (!listNext.Exists(itor => itor.DQDM == child.DQDM))
                    {
                        listNext.Add(child);
                    }
                }
            }

            // Each region becomes a new node with Region, Name and DQDM copied. Its Childs are not
            // set here; LoadNode fills them later.
            for (int index = 0; index < listNext.Count; index++)
            {
                childs.Add(new DQDMTreeNode
                {
                    Region = listNext[index],
                    Name = listNext[index].DQMC,
                    DQDM = listNext[index].DQDM
                });
            }
            return childs;
        }
    }
}
