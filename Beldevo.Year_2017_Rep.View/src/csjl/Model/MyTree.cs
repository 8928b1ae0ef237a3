/*
 * Represents one region in a checkable tree, holding its code (DQDM), name, level and child nodes.
 * Setting IsChecked passes a definite value down through the children, then has the parent
 * recompute its own state from its children, so a parent becomes null when they disagree.
 * Selecting a node rebuilds its children from the region data access layer, which is resolved on
 * first use, by querying a deeper level under the selected code. CreateTreeWithChildre links a
 * child both ways and then sets its check state, which also recomputes this node.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.View.csjl.ViemModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.csjl.Model
{
    public class MyTree : BaseTreeViewModel
    {
        /// <summary>
        /// Resolved on the first AddChild call and reused by later calls on the same node.
        /// </summary>
        private IDALRegion dalRegionInfo;
        /// <summary>
        /// 父节点
        /// </summary>
        public MyTree Parent { get; set; }
        /// <summary>
        /// 子节点集合
        /// </summary>
        public List<MyTree> Children { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM { get; set; }

        /// <summary>
        /// Null means mixed: some children are checked and some are not.
        /// </summary>
        private bool? _isChecked;
        /// <summary>
        /// 是否显示CheckBox被勾选
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            // Changes made from outside go both ways: down to the children and up to the parent.
            set { SetIsChecked(value, true, true); }
        }

        /// <summary>
        /// 设置被勾选的节点
        /// </summary>
        /// <param name="value"></param>
        /// <param name="checkedChildren"></param>
        /// <param name="checkedParent"></param>
        private void SetIsChecked(bool? value, bool checkedChildren, bool checkedParent)
        {
            // Returning on an unchanged value ends the recursion once a parent's recomputed state
            // matches its current one.
            if (_isChecked == value)
            {
                return;
            }
            // Children get a definite value with checkedParent off so they do not recompute this node
            // in turn. A null (mixed) state is never pushed down.
            _isChecked = value;
            //如果value不是null
            if (checkedChildren && value.HasValue)
            {
                // 对当前节点的所有子节点设置勾选
                Children.ForEach(ch => ch.SetIsChecked(value, true, false));
            }
            // Runs after the children are updated, so the parent's recompute sees their final
            // states.
            if (checkedParent)
            {
                // 设置其父节点的状态
                if (Parent != null)//如果不是根节点
                    Parent.CheckParentCheckState();
            }
            // 触发当前节点的状态变化
            this.RaisePropertyChanged(() => IsChecked);
        }
        /// <summary>
        /// Takes the first child's state and drops to null at the first child that differs:
        /// true,true gives true, and true,false gives null. With no children, temp stays null.
        /// </summary>
        private void CheckParentCheckState()
        {
            // 根据子节点的勾选状态判断当前节点的状态
            bool? temp = null;
            for (int i = 0; i < Children.Count(); i++)
            {
                // 如果是第一次，给temp赋值为新值
                // 如果子节点状态不一致, 则父节点及爷节点都设为null
                bool? current = Children[i].IsChecked;
                if (i == 0)
                {
                    temp = current;
                }
                else if (temp != current)
                {
                    temp = null;
                    break;
                }
            }
            // Children are not updated here, so a null result leaves mixed children as they are;
            // checking upward continues on to the root.
            SetIsChecked(temp, false, true);
        }

        //当前选中的treeItem
        public MyTree SelectedTreeItem { get; set; }

        private bool _isSelected;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                this.RaisePropertyChanged(() => IsSelected);

                // Selecting a node reloads its children from the database each time; deselecting
                // keeps the loaded children and only clears SelectedTreeItem.
                if (_isSelected)
                {
                    SelectedTreeItem = this;
                    AddChild(SelectedTreeItem);
                }
                else
                {
                    SelectedTreeItem = null;
                }
            }
        }
      

        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="item"></param>
        public void AddChild(MyTree item)
        {
            //每次添加前先清空。。。
            Children.Clear();
            // Children was cleared above, so the rows added below replace any earlier children.
            DataTable dtRegionInfo = null;
            if (dalRegionInfo == null)
            {
                dalRegionInfo = DALResolver.Instance.Resolve<IDALRegion>();
            }
            //查找下级节点
            int levelNumForget = item.levelNum + 1;
            // For these four codes the query goes two levels down instead of one: a node at
            // levelNum 1 queries level 3.
            if (item.DQDM == "11" || item.DQDM == "12" || item.DQDM == "31" || item.DQDM == "50")//特殊省市，需显示二层
            {
                levelNumForget = levelNumForget + 1;
            }
            else if (DQDM.Length == 2 && DQDM!="00")
            {
                // The query code is the two-character code followed by seven zeros. Only the first
                // returned row is used, and it is added ahead of the rows queried below.
                dtRegionInfo = dalRegionInfo.SelectByDQDM(item.DQDM + "0000000", 2);
                Children.Add(new MyTree
                {
                    Name = dtRegionInfo.Rows[0]["DQMC"].ToString(),
                    DQDM = dtRegionInfo.Rows[0]["DQDM"].ToString(),
                    Parent = item,
                    levelNum = int.Parse(dtRegionInfo.Rows[0]["levelNum"].ToString())
                });
            }

            // Each returned row becomes a child whose Parent is item. int.Parse throws if a
            // levelNum cell is not numeric.
            dtRegionInfo = dalRegionInfo.SelectByDQDM(item.DQDM, levelNumForget);
            for (int i = 0; i < dtRegionInfo.Rows.Count; i++)
            {
                Children.Add(new MyTree
                {
                    Name = dtRegionInfo.Rows[i]["DQMC"].ToString(),
                    DQDM = dtRegionInfo.Rows[i]["DQDM"].ToString(),
                    Parent = item,
                    levelNum = int.Parse(dtRegionInfo.Rows[i]["levelNum"].ToString())
                });
            }

        }
        //层级
        public int levelNum { get; set; }
        /// <summary>
        /// 是否被展开
        /// </summary>
        private bool isExpanded;
        /// <summary>
        /// The change is raised on every set, even when the value is unchanged.
        /// </summary>
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                this.RaisePropertyChanged(() => IsExpanded);
            }

        }
        /// <summary>
        /// 节点Tree构造
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dqdm"></param>
        public MyTree(string name, string dqdm)
        {
            // Both constructors create Children, so AddChild and SetIsChecked can use it without a
            // null check.
            DQDM = dqdm;
            Name = name;
            //实例化
            Children = new List<MyTree>();
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MyTree()
        {
            //实例化下子节点集合
            Children = new List<MyTree>();
        }
        /// <summary>
        /// 创建树形，自带子节点
        /// </summary>
        /// <param name="child"></param>
        /// <param name="isChecked"></param>
        public void CreateTreeWithChildre(MyTree child, bool? isChecked)
        {
            //指定children为传入的子节点
            Children.Add(child);
            //指定生成的子节点的父节点为当前节点
            child.Parent = this;
            //指定生成的子节点的状态
            child.IsChecked = isChecked;
        }

    }
}
