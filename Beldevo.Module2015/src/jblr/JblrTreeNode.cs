/*
 * View model for one tree node, holding a region, a school, a display name, and expanded and
 * selected flags for binding. Its child collection is watched so that each child's SerialNumber
 * equals its 1-based position and ChildrenCount matches the collection after every change. Most
 * setters raise PropertyChanged through Notify, but School and IsRegion do not.
 */
using Beldevo.Model._2015;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// 表示基本录入序的树中的一个节点
    /// </summary>
    public class JblrTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// 当前节点表示的省
        /// </summary>
        private ModelRegionInfo _Region;

        private ModelSchoolInfo _School;

        /// <summary>
        /// 当前节点的子节点数
        /// </summary>
        private int _ChildrenCount;
        /// <summary>
        /// 当前节点的子节点
        /// </summary>
        private ObservableCollection<JblrTreeNode> _Childs;
        /// <summary>
        /// 树节点是否处于展开状态
        /// </summary>
        private bool _IsExpanded;
        /// <summary>
        /// 树节点是否被选中
        /// </summary>
        private bool _IsSelected;

        /// <summary>
        /// Starts at 1 and is rewritten with the node's 1-based position when it is placed in a
        /// parent's Childs collection and whenever that collection changes.
        /// </summary>
        private int _SerialNumber = 1;

        private string _Name;

        private bool _IsRegion;

        #region 属性
        /// <summary>
        /// 当前节点表示的省
        /// </summary>
        public ModelRegionInfo Region
        {
            get { return _Region; }
            set
            {
                _Region = value;
                Notify("Region");
            }
        }

        public ModelSchoolInfo School
        {
            get { return _School; }
            set
            {
                _School = value;
            }
        }

        /// <summary>
        /// 当前节点的子节点数
        /// </summary>
        public int ChildrenCount
        {
            get { return _ChildrenCount; }
            set
            {
                _ChildrenCount = value;
                Notify("ChildrenCount");
            }
        }
        /// <summary>
        /// 当前节点的子节点
        /// </summary>
        public ObservableCollection<JblrTreeNode> Childs
        {
            get { return _Childs; }
            set
            {
                // Unsubscribing from the old collection stops its later changes from renumbering
                // this node's children or altering ChildrenCount.
                if (_Childs != null)
                {
                    _Childs.CollectionChanged -= _Childs_CollectionChanged;
                }
                _Childs = value;
                if (_Childs != null)
                {
                    ChildrenCount = _Childs.Count;
                    // Numbering is 1-based by position, so three children get 1, 2 and 3.
                    // Assigning null resets ChildrenCount to 0.
                    for (int i = 0; i < _Childs.Count; i++)
                    {
                        _Childs[i].SerialNumber = i + 1;
                    }
                    _Childs.CollectionChanged += _Childs_CollectionChanged;
                }
                else
                {
                    ChildrenCount = 0;
                }
                Notify("Childs");
            }
        }

        void _Childs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove, move or reset recounts and renumbers every child. For example,
            // removing the first of three children leaves the other two numbered 1 and 2, with
            // ChildrenCount at 2.
            ChildrenCount = _Childs.Count;
            for (int i = 0; i < _Childs.Count; i++)
            {
                _Childs[i].SerialNumber = i + 1;
            }
        }
        /// <summary>
        /// 树节点是否处于展开状态
        /// </summary>
        public Boolean IsExpanded
        {
            get { return _IsExpanded; }
            set
            {
                _IsExpanded = value;
                Notify("IsExpanded");
            }
        }
        /// <summary>
        /// 树节点是否被选中
        /// </summary>
        public Boolean IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                Notify("IsSelected");
            }
        }

        public int SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                _SerialNumber = value;
                Notify("SerialNumber");
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                Notify("Name");
            }
        }

        public bool IsRegion
        {
            get { return _IsRegion; }
            set { _IsRegion = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Notify(string propertyName)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
