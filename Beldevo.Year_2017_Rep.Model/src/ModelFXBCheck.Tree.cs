/*
 * Adds the tree part of ModelFXBCheck: each node has a region, a child collection, an expand state
 * and a record count with its visibility. The Children, IsExpanded, TotalCount and
 * TotalCountVisible setters raise PropertyChanged so a bound tree updates; Region and IsLeafNode
 * do not raise it. Clone makes a shallow copy.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 分析表原因统计的地区树：一行即一个地区节点（下级在 Children，未展开时放一个空行占位）
    /// </summary>
    public partial class ModelFXBCheck : INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void Notify(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private ObservableCollection<ModelFXBCheck> _Children = new ObservableCollection<ModelFXBCheck>();
        /// <summary>下级节点</summary>
        public ObservableCollection<ModelFXBCheck> Children
        {
            get { return _Children; }
            // Replacing the whole collection raises a notification here; adding or removing
            // children is reported by the ObservableCollection itself.
            set { _Children = value; Notify("Children"); }
        }

        /// <summary>节点所代表的地区</summary>
        public ModelRegionInfo Region { get; set; }

        private bool _IsExpanded;
        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set { _IsExpanded = value; Notify("IsExpanded"); }
        }

        /// <summary>没有下级的节点</summary>
        public bool IsLeafNode { get; set; }

        private long _TotalCount;
        /// <summary>节点下的记录数</summary>
        public long TotalCount
        {
            get { return _TotalCount; }
            set { _TotalCount = value; Notify("TotalCount"); }
        }

        /// <summary>
        /// Counts are visible by default; a node must set another Visibility to hide its count.
        /// </summary>
        private Visibility _TotalCountVisible = Visibility.Visible;
        public Visibility TotalCountVisible
        {
            get { return _TotalCountVisible; }
            set { _TotalCountVisible = value; Notify("TotalCountVisible"); }
        }

        /// <summary>浅复制（下级集合、地区和变化类型与原行共用）</summary>
        public object Clone()
        {
            // MemberwiseClone also copies the PropertyChanged delegate, so handlers attached to
            // the original also run when the copy notifies. Children added to the copy also appear
            // under the original, because both share one collection.
            return MemberwiseClone();
        }
    }
}
